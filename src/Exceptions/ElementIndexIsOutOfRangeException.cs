using System;
using System.Globalization;
using LanneRen.Mathematics.LinearAlgebra.Properties;

namespace LanneRen.Exceptions
{
    /// <summary>
    /// The exception that is thrown when an element index is out of its acceptable range.
    /// </summary>
    public class ElementIndexIsOutOfRangeException : ArgumentOutOfRangeException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElementIndexIsOutOfRangeException"/> class.
        /// </summary>
        /// <param name="argumentName">Name of argument.</param>
        /// <param name="actualValue">Actual value of the index.</param>
        /// <param name="minAcceptableValue">Min acceptable value of the index.</param>
        /// <param name="maxAcceptableValue">Max acceptable value of the index.</param>
        public ElementIndexIsOutOfRangeException(String argumentName, Int32 actualValue, Int32 minAcceptableValue, Int32 maxAcceptableValue)
            : base(argumentName, actualValue, String.Format(CultureInfo.CurrentCulture, Resources.ElementIndexIsOutOfRange, argumentName, actualValue, minAcceptableValue, maxAcceptableValue))
        {
        }
    }
}

using System;
using System.Globalization;
using LanneRen.Mathematics.LinearAlgebra.Properties;

namespace LanneRen.Exceptions
{
    /// <summary>
    /// The exception that is thrown when a size is less than or equal to zero.
    /// </summary>
    public class NegativeOrZeroSizeException : ArgumentOutOfRangeException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NegativeOrZeroSizeException"/> class.
        /// </summary>
        /// <param name="argumentName">Name of argument.</param>
        /// <param name="argumentValue">Value of argument.</param>
        public NegativeOrZeroSizeException(String argumentName, Int32 argumentValue)
            : base(argumentName, argumentValue, String.Format(CultureInfo.CurrentCulture, Resources.LessThanOrEqualToZero, argumentName, argumentValue))
        {
        }
    }
}

using System;
using System.Globalization;
using LanneRen.Mathematics.LinearAlgebra.Properties;

namespace LanneRen.Mathematics.LinearAlgebra.Exceptions
{
    /// <summary>
    /// The exception that is thrown when a solver parameter has an unexpected type.
    /// </summary>
    public class SolverParameterTypeException : ArgumentException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SolverParameterTypeException"/> class.
        /// </summary>
        /// <param name="argumentName">Name of argument.</param>
        /// <param name="parameterName">Name of parameter.</param>
        /// <param name="actualType">Actual type of parameter.</param>
        /// <param name="expectedType">Expected type of parameter.</param>
        public SolverParameterTypeException(String argumentName, String parameterName, Type actualType, Type expectedType)
            : base(String.Format(CultureInfo.CurrentCulture, Resources.SolverParameterHasUnexpectedType, parameterName, actualType.FullName, expectedType.FullName), argumentName)
        {
        }
    }
}

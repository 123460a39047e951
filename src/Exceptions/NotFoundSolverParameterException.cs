using System;
using System.Globalization;
using LanneRen.Mathematics.LinearAlgebra.Properties;

namespace LanneRen.Mathematics.LinearAlgebra.Exceptions
{
    /// <summary>
    /// The exception that is thrown when a parameter that a solver needs is not provided.
    /// </summary>
    public class NotFoundSolverParameterException : ArgumentException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotFoundSolverParameterException"/> class.
        /// </summary>
        /// <param name="argumentName">Name of argument.</param>
        /// <param name="parameterName">Name of the missing parameter.</param>
        public NotFoundSolverParameterException(String argumentName, String parameterName)
            : base(String.Format(CultureInfo.CurrentCulture, Resources.SolverParameterIsNotProvided, parameterName), argumentName)
        {
        }
    }
}

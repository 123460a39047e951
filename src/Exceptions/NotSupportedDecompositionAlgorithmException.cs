using System;
using System.Globalization;
using LanneRen.Mathematics.LinearAlgebra.Properties;

namespace LanneRen.Mathematics.LinearAlgebra.Exceptions
{
    /// <summary>
    /// The exception that is thrown when a decomposition algorithm is not supported.
    /// </summary>
    public class NotSupportedDecompositionAlgorithmException : NotSupportedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotSupportedDecompositionAlgorithmException"/> class.
        /// </summary>
        /// <param name="argumentName">Name of argument.</param>
        /// <param name="algorithm">The unsupported algorithm.</param>
        public NotSupportedDecompositionAlgorithmException(String argumentName, DecompositionAlgorithm algorithm)
            : base(String.Format(CultureInfo.CurrentCulture, Resources.UnsupportedDecompositionAlgorithm, argumentName, algorithm))
        {
        }
    }
}

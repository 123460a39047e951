using System;
using System.Globalization;
using LanneRen.Mathematics.LinearAlgebra.Properties;

namespace LanneRen.Mathematics.LinearAlgebra.Exceptions
{
    /// <summary>
    /// The exception that is thrown when an operation needs a square matrix and gets another.
    /// </summary>
    public class NonSquareMatrixException : ArgumentException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NonSquareMatrixException"/> class.
        /// </summary>
        /// <param name="argumentName">Name of argument.</param>
        /// <param name="rowsCount">Number of matrix rows.</param>
        /// <param name="columnsCount">Number of matrix columns.</param>
        public NonSquareMatrixException(String argumentName, Int32 rowsCount, Int32 columnsCount)
            : base(String.Format(CultureInfo.CurrentCulture, Resources.NonSquareMatrixIsNotSupported, argumentName), argumentName)
        {
        }
    }
}

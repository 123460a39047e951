using System;
using System.Globalization;
using LanneRen.Mathematics.LinearAlgebra.Properties;

namespace LanneRen.Mathematics.LinearAlgebra.Exceptions
{
    /// <summary>
    /// The exception that is thrown when the dimensions of a matrix and a vector do not fit.
    /// </summary>
    public class IncompatibleMatrixVectorException : ArgumentException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IncompatibleMatrixVectorException"/> class.
        /// </summary>
        /// <param name="matrixName">Name of matrix.</param>
        /// <param name="matrixRowsCount">Number of matrix rows.</param>
        /// <param name="matrixColumnsCount">Number of matrix columns.</param>
        /// <param name="vectorName">Name of vector.</param>
        /// <param name="vectorLength">Length of vector.</param>
        /// <param name="expectedVectorLength">Length that the vector was expected to have.</param>
        public IncompatibleMatrixVectorException(String matrixName, Int32 matrixRowsCount, Int32 matrixColumnsCount, String vectorName, Int32 vectorLength, Int32 expectedVectorLength)
            : base(String.Format(CultureInfo.CurrentCulture, Resources.MatrixVectorDimensionsAreIncompatible, matrixName, matrixRowsCount, matrixColumnsCount, vectorName, vectorLength), matrixName + "_" + vectorName)
        {
        }
    }
}

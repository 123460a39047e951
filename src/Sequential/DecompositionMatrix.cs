using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a matrix that holds the factors of a decomposition, with the algorithm that
    /// produced them.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public class DecompositionMatrix<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DecompositionMatrix{T}"/> class.
        /// </summary>
        /// <param name="matrix">The matrix that holds the factors.</param>
        /// <param name="algorithm">The algorithm that produced the factors.</param>
        /// <exception cref="ArgumentNullException"><paramref name="matrix"/> equals to null.</exception>
        public DecompositionMatrix(Matrix<T> matrix, DecompositionAlgorithm algorithm)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            this.Matrix = matrix;
            this.Algorithm = algorithm;
        }

        /// <summary>
        /// Gets the matrix that holds the factors.
        /// </summary>
        public Matrix<T> Matrix { get; private set; }

        /// <summary>
        /// Gets the algorithm that produced the factors.
        /// </summary>
        public DecompositionAlgorithm Algorithm { get; private set; }
    }
}

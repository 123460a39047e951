using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a square diagonal matrix.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public class DiagonalMatrix<T> : Matrix<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiagonalMatrix{T}"/> class with elements of the default value.
        /// </summary>
        /// <param name="size">The number of rows and columns.</param>
        public DiagonalMatrix(Int32 size)
            : base(size, size)
        {
            this.Values = new T[size];
        }

        /// <summary>
        /// Gets the diagonal elements.
        /// </summary>
        public T[] Values { get; private set; }
    }
}

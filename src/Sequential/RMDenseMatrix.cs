using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a row major dense matrix: one array for each row.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public class RMDenseMatrix<T> : Matrix<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RMDenseMatrix{T}"/> class over the specified rows.
        /// </summary>
        /// <param name="values">The rows, each of the same length; the matrix keeps them.</param>
        /// <exception cref="ArgumentNullException"><paramref name="values"/> equals to null.</exception>
        public RMDenseMatrix(T[][] values)
            : base((values ?? throw new ArgumentNullException("values")).Length, values.Length == 0 ? 0 : values[0].Length)
        {
            this.Values = values;
        }

        /// <summary>
        /// Gets the elements as <c>Values[row][column]</c>.
        /// </summary>
        public T[][] Values { get; private set; }
    }
}

using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a column major dense matrix: one array for each column.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public class CMDenseMatrix<T> : Matrix<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CMDenseMatrix{T}"/> class over the specified columns.
        /// </summary>
        /// <param name="values">The columns, each of the same length; the matrix keeps them.</param>
        /// <exception cref="ArgumentNullException"><paramref name="values"/> equals to null.</exception>
        public CMDenseMatrix(T[][] values)
            : base((values ?? throw new ArgumentNullException("values")).Length == 0 ? 0 : values[0].Length, values.Length)
        {
            this.Values = values;
        }

        /// <summary>
        /// Gets the elements as <c>Values[column][row]</c>.
        /// </summary>
        public T[][] Values { get; private set; }
    }
}

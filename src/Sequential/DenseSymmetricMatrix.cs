using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a dense symmetric matrix that stores its lower triangle packed by rows.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public class DenseSymmetricMatrix<T> : Matrix<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DenseSymmetricMatrix{T}"/> class with elements of the default value.
        /// </summary>
        /// <param name="size">The number of rows and columns.</param>
        public DenseSymmetricMatrix(Int32 size)
            : base(size, size)
        {
            this.Values = new T[((size + 1) * size) >> 1];
        }

        /// <summary>
        /// Gets the lower triangle as <c>Values[row * (row + 1) / 2 + column]</c>, column &lt;= row.
        /// </summary>
        public T[] Values { get; private set; }
    }
}

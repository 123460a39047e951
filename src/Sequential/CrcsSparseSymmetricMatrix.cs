using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a square symmetric sparse matrix with a fixed pattern that stores its diagonal
    /// and its strict low triangle by rows.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public class CrcsSparseSymmetricMatrix<T> : Matrix<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CrcsSparseSymmetricMatrix{T}"/> class with stored elements of the default value.
        /// </summary>
        /// <param name="begins">The position of the first triangle element of each row, and one past the last row.</param>
        /// <param name="indexes">The column of each triangle element, ascending within a row.</param>
        /// <exception cref="ArgumentNullException"><paramref name="begins"/> or <paramref name="indexes"/> equals to null.</exception>
        public CrcsSparseSymmetricMatrix(Int32[] begins, Int32[] indexes)
            : base((begins ?? throw new ArgumentNullException("begins")).Length - 1, begins.Length - 1)
        {
            if (indexes == null)
                throw new ArgumentNullException("indexes");

            this.Begins = begins;
            this.Indexes = indexes;
            this.DiagonalValues = new T[this.RowsCount];
            this.TriangleValues = new T[indexes.Length];
        }

        /// <summary>
        /// Gets the position of the first triangle element of each row, and one past the last row.
        /// </summary>
        public Int32[] Begins { get; private set; }

        /// <summary>
        /// Gets the column of each triangle element.
        /// </summary>
        public Int32[] Indexes { get; private set; }

        /// <summary>
        /// Gets the diagonal elements.
        /// </summary>
        public T[] DiagonalValues { get; private set; }

        /// <summary>
        /// Gets the triangle elements.
        /// </summary>
        public T[] TriangleValues { get; private set; }
    }
}

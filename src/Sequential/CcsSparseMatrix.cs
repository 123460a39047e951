using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a sparse matrix in compressed column storage, with a fixed pattern.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public class CcsSparseMatrix<T> : Matrix<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CcsSparseMatrix{T}"/> class with stored elements of the default value.
        /// </summary>
        /// <param name="rowsCount">The number of rows.</param>
        /// <param name="columnsCount">The number of columns.</param>
        /// <param name="columnsBegins">The position of the first stored element of each column, and one past the last column.</param>
        /// <param name="rowsIndexes">The row of each stored element, ascending within a column.</param>
        /// <exception cref="ArgumentNullException"><paramref name="columnsBegins"/> or <paramref name="rowsIndexes"/> equals to null.</exception>
        public CcsSparseMatrix(Int32 rowsCount, Int32 columnsCount, Int32[] columnsBegins, Int32[] rowsIndexes)
            : base(rowsCount, columnsCount)
        {
            if (columnsBegins == null)
                throw new ArgumentNullException("columnsBegins");
            if (rowsIndexes == null)
                throw new ArgumentNullException("rowsIndexes");

            this.ColumnsBegins = columnsBegins;
            this.RowsIndexes = rowsIndexes;
            this.Values = new T[rowsIndexes.Length];
        }

        /// <summary>
        /// Gets the position of the first stored element of each column, and one past the last column.
        /// </summary>
        public Int32[] ColumnsBegins { get; private set; }

        /// <summary>
        /// Gets the row of each stored element.
        /// </summary>
        public Int32[] RowsIndexes { get; private set; }

        /// <summary>
        /// Gets the stored elements.
        /// </summary>
        public T[] Values { get; private set; }
    }
}

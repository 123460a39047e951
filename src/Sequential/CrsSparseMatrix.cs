using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a sparse matrix in compressed row storage, with a fixed pattern.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public class CrsSparseMatrix<T> : Matrix<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CrsSparseMatrix{T}"/> class with stored elements of the default value.
        /// </summary>
        /// <param name="rowsCount">The number of rows.</param>
        /// <param name="columnsCount">The number of columns.</param>
        /// <param name="rowsBegins">The position of the first stored element of each row, and one past the last row.</param>
        /// <param name="columnsIndexes">The column of each stored element, ascending within a row.</param>
        /// <exception cref="ArgumentNullException"><paramref name="rowsBegins"/> or <paramref name="columnsIndexes"/> equals to null.</exception>
        public CrsSparseMatrix(Int32 rowsCount, Int32 columnsCount, Int32[] rowsBegins, Int32[] columnsIndexes)
            : base(rowsCount, columnsCount)
        {
            if (rowsBegins == null)
                throw new ArgumentNullException("rowsBegins");
            if (columnsIndexes == null)
                throw new ArgumentNullException("columnsIndexes");

            this.RowsBegins = rowsBegins;
            this.ColumnsIndexes = columnsIndexes;
            this.Values = new T[columnsIndexes.Length];
        }

        /// <summary>
        /// Gets the position of the first stored element of each row, and one past the last row.
        /// </summary>
        public Int32[] RowsBegins { get; private set; }

        /// <summary>
        /// Gets the column of each stored element.
        /// </summary>
        public Int32[] ColumnsIndexes { get; private set; }

        /// <summary>
        /// Gets the stored elements.
        /// </summary>
        public T[] Values { get; private set; }
    }
}

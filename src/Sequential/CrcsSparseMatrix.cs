using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a sparse matrix with a fixed pattern that stores its diagonal, its strict low
    /// triangle by rows and its strict high triangle by columns.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public class CrcsSparseMatrix<T> : Matrix<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CrcsSparseMatrix{T}"/> class with stored elements of the default value.
        /// </summary>
        /// <param name="lowTriangleRowsBegins">The position of the first low triangle element of each row, and one past the last row.</param>
        /// <param name="lowTriangleColumnsIndexes">The column of each low triangle element, ascending within a row.</param>
        /// <param name="highTriangleColumnsBegins">The position of the first high triangle element of each column, and one past the last column.</param>
        /// <param name="highTriangleRowsIndexes">The row of each high triangle element, ascending within a column.</param>
        /// <exception cref="ArgumentNullException">One of the parameters equals to null.</exception>
        public CrcsSparseMatrix(Int32[] lowTriangleRowsBegins, Int32[] lowTriangleColumnsIndexes, Int32[] highTriangleColumnsBegins, Int32[] highTriangleRowsIndexes)
            : base((lowTriangleRowsBegins ?? throw new ArgumentNullException("lowTriangleRowsBegins")).Length - 1,
                   (highTriangleColumnsBegins ?? throw new ArgumentNullException("highTriangleColumnsBegins")).Length - 1)
        {
            if (lowTriangleColumnsIndexes == null)
                throw new ArgumentNullException("lowTriangleColumnsIndexes");
            if (highTriangleRowsIndexes == null)
                throw new ArgumentNullException("highTriangleRowsIndexes");

            this.LowTriangleRowsBegins = lowTriangleRowsBegins;
            this.LowTriangleColumnsIndexes = lowTriangleColumnsIndexes;
            this.HighTriangleColumnsBegins = highTriangleColumnsBegins;
            this.HighTriangleRowsIndexes = highTriangleRowsIndexes;
            this.DiagonalValues = new T[Math.Min(this.RowsCount, this.ColumnsCount)];
            this.LowTriangleValues = new T[lowTriangleColumnsIndexes.Length];
            this.HighTriangleValues = new T[highTriangleRowsIndexes.Length];
        }

        /// <summary>
        /// Gets the position of the first low triangle element of each row, and one past the last row.
        /// </summary>
        public Int32[] LowTriangleRowsBegins { get; private set; }

        /// <summary>
        /// Gets the column of each low triangle element.
        /// </summary>
        public Int32[] LowTriangleColumnsIndexes { get; private set; }

        /// <summary>
        /// Gets the position of the first high triangle element of each column, and one past the last column.
        /// </summary>
        public Int32[] HighTriangleColumnsBegins { get; private set; }

        /// <summary>
        /// Gets the row of each high triangle element.
        /// </summary>
        public Int32[] HighTriangleRowsIndexes { get; private set; }

        /// <summary>
        /// Gets the diagonal elements.
        /// </summary>
        public T[] DiagonalValues { get; private set; }

        /// <summary>
        /// Gets the low triangle elements.
        /// </summary>
        public T[] LowTriangleValues { get; private set; }

        /// <summary>
        /// Gets the high triangle elements.
        /// </summary>
        public T[] HighTriangleValues { get; private set; }
    }
}

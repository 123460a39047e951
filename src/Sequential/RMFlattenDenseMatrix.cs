using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a row major dense matrix in one array.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public class RMFlattenDenseMatrix<T> : Matrix<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RMFlattenDenseMatrix{T}"/> class with elements of the default value.
        /// </summary>
        /// <param name="rowsCount">The number of rows.</param>
        /// <param name="columnsCount">The number of columns.</param>
        public RMFlattenDenseMatrix(Int32 rowsCount, Int32 columnsCount)
            : base(rowsCount, columnsCount)
        {
            this.Values = new T[rowsCount * columnsCount];
        }

        /// <summary>
        /// Gets the elements as <c>Values[row * ColumnsCount + column]</c>.
        /// </summary>
        public T[] Values { get; private set; }
    }
}

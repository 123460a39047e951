using System;
using LanneRen.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra
{
    /// <summary>
    /// Represents the base class of all matrix formats.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public abstract class Matrix<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix{T}"/> class.
        /// </summary>
        /// <param name="rowsCount">The number of rows.</param>
        /// <param name="columnsCount">The number of columns.</param>
        /// <exception cref="NegativeOrZeroSizeException">
        /// <paramref name="rowsCount"/> or <paramref name="columnsCount"/> is less than or equal to zero.
        /// </exception>
        protected Matrix(Int32 rowsCount, Int32 columnsCount)
        {
            if (rowsCount <= 0)
                throw new NegativeOrZeroSizeException("rowsCount", rowsCount);
            if (columnsCount <= 0)
                throw new NegativeOrZeroSizeException("columnsCount", columnsCount);

            this.RowsCount = rowsCount;
            this.ColumnsCount = columnsCount;
            this.MatrixRegistrationIndex = Global.GetMatrixRegistrationIndex(this.GetType());
        }

        /// <summary>
        /// Gets the number of rows.
        /// </summary>
        public Int32 RowsCount { get; private set; }

        /// <summary>
        /// Gets the number of columns.
        /// </summary>
        public Int32 ColumnsCount { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the matrix has as many rows as columns.
        /// </summary>
        public Boolean IsSquare
        {
            get { return this.RowsCount == this.ColumnsCount; }
        }

        /// <summary>
        /// Gets the index that <see cref="Global"/> gives the class of this matrix, shared by all
        /// element types; the operations providers are looked up by it.
        /// </summary>
        public Int32 MatrixRegistrationIndex { get; private set; }
    }
}

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    using System;

    /// <summary>
    /// Provides methods that implement clearable operations with sparse matrices for the
    /// <see cref="ClearableMatrixOperations"/> class and
    /// to cast invoking of this operations from the common <see cref="MatrixExtensions"/> class.
    /// </summary>
    internal sealed class CcsSparseClearableMatrixOperationsProvider : IClearableMatrixOperationsProvider
    {
        /// <summary>
        /// Sets all elements of the <see cref="Matrix{T}"/> matrix to the element's default value.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        public void Clear<T>(Matrix<T> matrix)
        {
            // The cast relies on the dispatcher choosing this provider only for this matrix type;
            // for another type the call receives null.
            CcsSparseMatrix<T> sparseMatrix = matrix as CcsSparseMatrix<T>;
            sparseMatrix.Clear();
        }

        /// <summary>
        /// Sets elements of the <see cref="Matrix{T}"/> matrix from the row whose index is specified
        /// by <paramref name="rowIndex"/> to the element's default value.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        /// <param name="rowIndex">The zero-based row index.</param>
        public void ClearRow<T>(Matrix<T> matrix, Int32 rowIndex)
        {
            // The cast relies on the dispatcher choosing this provider only for this matrix type;
            // for another type the call receives null.
            CcsSparseMatrix<T> sparseMatrix = matrix as CcsSparseMatrix<T>;
            sparseMatrix.ClearRow(rowIndex);
        }

        /// <summary>
        /// Sets elements of the <see cref="Matrix{T}"/> matrix from the column whose index is specified
        /// by <paramref name="columnIndex"/> to the element's default value.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        /// <param name="columnIndex">The zero-based column index.</param>
        public void ClearColumn<T>(Matrix<T> matrix, Int32 columnIndex)
        {
            // The cast relies on the dispatcher choosing this provider only for this matrix type;
            // for another type the call receives null.
            CcsSparseMatrix<T> sparseMatrix = matrix as CcsSparseMatrix<T>;
            sparseMatrix.ClearColumn(columnIndex);
        }
    }
}

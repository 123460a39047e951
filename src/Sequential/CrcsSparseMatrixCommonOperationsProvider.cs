namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    using System;

    /// <summary>
    /// Provides methods that implement common operations with sparse matrices for the
    /// <see cref="MatrixExtensions"/> class.
    /// </summary>
    internal sealed class CrcsSparseMatrixCommonOperationsProvider : IMatrixOperationsProvider
    {
        /// <summary>
        /// Returns an element from a specified row and column of the specified <see cref="Matrix{T}"/> matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        /// <param name="rowIndex">The zero-based row index.</param>
        /// <param name="columnIndex">The zero-based column index.</param>
        /// <returns>
        /// The element of <paramref name="matrix"/> from the row whose index is specified
        /// by <paramref name="rowIndex"/> and from the column whose index is specified
        /// by <paramref name="columnIndex"/>.
        /// </returns>
        public T GetAt<T>(Matrix<T> matrix, Int32 rowIndex, Int32 columnIndex)
        {
            // This provider is reached only through the registration index of this matrix type,
            // which is what makes this cast meaningful.
            CrcsSparseMatrix<T> sparseMatrix = matrix as CrcsSparseMatrix<T>;
            return sparseMatrix.GetAt(rowIndex, columnIndex);
        }

        /// <summary>
        /// Sets an element from a specified row and column of the specified <see cref="Matrix{T}"/> matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        /// <param name="newValue">The new value of element.</param>
        /// <param name="rowIndex">The zero-based row index.</param>
        /// <param name="columnIndex">The zero-based column index.</param>
        public void SetAt<T>(Matrix<T> matrix, T newValue, Int32 rowIndex, Int32 columnIndex)
        {
            // The cast relies on registration-based dispatch; range checks and the sparsity
            // pattern rule are left to the extension method called here.
            CrcsSparseMatrix<T> sparseMatrix = matrix as CrcsSparseMatrix<T>;
            sparseMatrix.SetAt(newValue, rowIndex, columnIndex);
        }
    }
}

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Class CrsSparseMatrixCommonOperationsProvider.
    /// </summary>
    internal sealed class CrsSparseMatrixCommonOperationsProvider : IMatrixOperationsProvider
    {
        /// <summary>
        /// Gets value of matrix item.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <returns>Value of matrix item.</returns>
        public T GetAt<T>(Matrix<T> matrix, int rowIndex, int columnIndex)
        {
            // The as cast yields null for any other matrix type, and the following call then
            // throws NullReferenceException, so this provider must only receive CrsSparseMatrix
            // instances.
            var source = matrix as CrsSparseMatrix<T>;
            return source.GetAt(rowIndex, columnIndex);
        }

        /// <summary>
        /// Sets the value to element.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="matrix">The matrix.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="columnIndex">Index of the column.</param>
        public void SetAt<T>(Matrix<T> matrix, T newValue, int rowIndex, int columnIndex)
        {
            // Relies on the same rule as GetAt: any matrix that is not a CrsSparseMatrix of the
            // same T fails with NullReferenceException.
            var source = matrix as CrsSparseMatrix<T>;
            source.SetAt(newValue, rowIndex, columnIndex);
        }
    }
}

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// This is a System Private class in the interest of performance, implement the
    /// <see cref="IClearableMatrixOperationsProvider"/> for 
    /// <see cref="CMDenseMatrix{T}"/>.
    /// </summary>
    sealed class CMDenseClearableMatrixOperationsProvider : IClearableMatrixOperationsProvider
    {
        #region IClearableMatrixOperationsProvider Members

        /// <summary>
        /// See <see cref="IClearableMatrixOperationsProvider.Clear"/>.
        /// </summary>
        public void Clear<T>(Matrix<T> matrix)
        {
            // The "as" cast gives null for any other matrix type, and the call after it then
            // throws NullReferenceException instead of a typed argument error. Callers must pass
            // only CMDenseMatrix instances.
            CMDenseMatrix<T> source = matrix as CMDenseMatrix<T>;
            source.Clear();
        }

        /// <summary>
        /// See <see cref="IClearableMatrixOperationsProvider.ClearRow"/>.
        /// </summary>
        public void ClearRow<T>(Matrix<T> matrix, int rowIndex)
        {
            // This follows the same cast rule as Clear. Row index checks are left to the ClearRow
            // that is called.
            CMDenseMatrix<T> source = matrix as CMDenseMatrix<T>;
            source.ClearRow(rowIndex);
        }

        /// <summary>
        /// See <see cref="IClearableMatrixOperationsProvider.ClearColumn"/>.
        /// </summary>
        public void ClearColumn<T>(Matrix<T> matrix, int columnIndex)
        {
            // This follows the same cast rule as Clear. Column index checks are left to the
            // ClearColumn that is called.
            CMDenseMatrix<T> source = matrix as CMDenseMatrix<T>;
            source.ClearColumn(columnIndex);
        }

        #endregion
    }
}

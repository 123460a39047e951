namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// This is a System Private class in the interest of performance, implement the
    /// <see cref="IClearableMatrixOperationsProvider"/> for <see cref="RMFlattenDenseMatrix{T}"/>.
    /// </summary>
    sealed class RMFlattenDenseClearableMatrixOperationsProvider :
        IClearableMatrixOperationsProvider
    {
        #region IClearableMatrixOperationsProvider Members

        /// <summary>
        /// See <see cref="IClearableMatrixOperationsProvider.Clear"/>.
        /// </summary>
        public void Clear<T>(Matrix<T> matrix)
        {
            // The "as" cast gives null for any other matrix type, which causes a
            // NullReferenceException on the next line. This provider must be used only with
            // RMFlattenDenseMatrix instances.
            RMFlattenDenseMatrix<T> source = matrix as RMFlattenDenseMatrix<T>;
            source.Clear();
        }

        /// <summary>
        /// See <see cref="IClearableMatrixOperationsProvider.ClearRow"/>.
        /// </summary>
        public void ClearRow<T>(Matrix<T> matrix, int rowIndex)
        {
            // This follows the same cast rule as Clear. The rowIndex range is checked by the
            // ClearRow that is called, not here.
            RMFlattenDenseMatrix<T> source = matrix as RMFlattenDenseMatrix<T>;
            source.ClearRow(rowIndex);
        }

        /// <summary>
        /// See <see cref="IClearableMatrixOperationsProvider.ClearColumn"/>.
        /// </summary>
        public void ClearColumn<T>(Matrix<T> matrix, int columnIndex)
        {
            // This follows the same cast rule as Clear. The columnIndex range is checked by the
            // ClearColumn that is called, not here.
            RMFlattenDenseMatrix<T> source = matrix as RMFlattenDenseMatrix<T>;
            source.ClearColumn(columnIndex);
        }

        #endregion
    }
}

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Class CMFlattenDenseMatrixCommonOperationsProvider.
    /// </summary>
    internal sealed class CMFlattenDenseMatrixCommonOperationsProvider : IMatrixOperationsProvider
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
            // The as cast gives null for any other matrix type, so a wrong type fails with
            // NullReferenceException, not InvalidCastException.
            var typedMatrix = matrix as CMFlattenDenseMatrix<T>;
            return typedMatrix.GetAt(rowIndex, columnIndex);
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
            // Same rule as GetAt: only CMFlattenDenseMatrix instances of the same T may reach this
            // method.
            var typedMatrix = matrix as CMFlattenDenseMatrix<T>;
            typedMatrix.SetAt(newValue, rowIndex, columnIndex);
        }
    }

    /// <summary>
    /// Class CMFlattenDenseClearableMatrixOperationsProvider.
    /// </summary>
    internal sealed class CMFlattenDenseClearableMatrixOperationsProvider : IClearableMatrixOperationsProvider
    {
        /// <summary>
        /// Clears the current matrix.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="matrix">The matrix.</param>
        public void Clear<T>(Matrix<T> matrix)
        {
            // Each clear method casts with as and calls through the result at once, so passing
            // another matrix type throws NullReferenceException.
            var source = matrix as CMFlattenDenseMatrix<T>;
            source.Clear();
        }

        /// <summary>
        /// Clears the current matrix row.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rowIndex">Index of the row.</param>
        public void ClearRow<T>(Matrix<T> matrix, int rowIndex)
        {
            var source = matrix as CMFlattenDenseMatrix<T>;
            // The row index goes to the matrix unchecked, so any range check lives in the matrix's
            // own ClearRow.
            source.ClearRow(rowIndex);
        }

        /// <summary>
        /// Clears the current matrix column.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="matrix">The matrix.</param>
        /// <param name="columnIndex">Index of the column.</param>
        public void ClearColumn<T>(Matrix<T> matrix, int columnIndex)
        {
            var source = matrix as CMFlattenDenseMatrix<T>;
            // The column index is forwarded as given, with no range check at this level.
            source.ClearColumn(columnIndex);
        }
    }
}

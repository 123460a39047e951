namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Implements common methods of RM dense matrices.
    /// </summary>
    internal sealed class RMDenseMatrixCommonOperationsProvider : IMatrixOperationsProvider
    {
        /// <summary>
        /// Gets the value at the indicated location.
        /// </summary>
        /// <typeparam name="T">Item type of the matrix.</typeparam>
        /// <param name="matrix">The matrix instance.</param>
        /// <param name="rowIndex">The row index of the value to get.</param>
        /// <param name="columnIndex">The column index of the value to get.</param>
        /// <returns>The value at the indicated location.</returns>
        public T GetAt<T>(Matrix<T> matrix, int rowIndex, int columnIndex)
        {
            // The `as` cast yields null for any matrix that is not an RMDenseMatrix<T>, and the
            // call on the next line then fails. This provider must only be given row-major dense
            // matrices.
            RMDenseMatrix<T> target = matrix as RMDenseMatrix<T>;

            return target.GetAt(rowIndex, columnIndex);
        }

        /// <summary>
        /// Sets a new value to the indicated cell.
        /// </summary>
        /// <typeparam name="T">Item type of the matrix.</typeparam>
        /// <param name="matrix">The matrix instance.</param>
        /// <param name="newValue">The value to set.</param>
        /// <param name="rowIndex">The row index of the value to set.</param>
        /// <param name="columnIndex">The column index of the value to set.</param>
        public void SetAt<T>(Matrix<T> matrix, T newValue, int rowIndex, int columnIndex)
        {
            RMDenseMatrix<T> target = matrix as RMDenseMatrix<T>;

            // Same precondition as in GetAt: the matrix must be an RMDenseMatrix<T>, or the cast
            // yields null.
            target.SetAt<T>(newValue, rowIndex, columnIndex);
        }
    }
}

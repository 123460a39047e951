namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a (common) CM represented matrix operation provider.
    /// </summary>    
    internal sealed class CMDenseMatrixCommonOperationsProvider : IMatrixOperationsProvider
    {
        /// <summary>
        /// Provides a value from the <paramref name="matrix"/> element at <paramref name="rowIndex"/> x <paramref name="columnIndex"/> .
        /// </summary>
        /// <param name="matrix">
        ///    A matrix to operate on.
        /// </param>
        /// <param name="rowIndex">
        ///    A row index.
        /// </param>
        /// <param name="columnIndex">
        ///    A column index.
        /// </param>
        /// <returns>
        ///    A value from the <paramref name="matrix"/> element at <paramref name="rowIndex"/> x <paramref name="columnIndex"/> .
        /// </returns>
        public T GetAt<T>(Matrix<T> matrix, int rowIndex, int columnIndex)
        {
            // The 'as' cast gives null for a matrix that is not column-major dense, so the call
            // below then throws NullReferenceException.
            CMDenseMatrix<T> sourceMatrix = matrix as CMDenseMatrix<T>;
            // Range checks and the meaning of the indexes are left to the matrix's own GetAt.
            return sourceMatrix.GetAt(rowIndex, columnIndex);
        }

        /// <summary>
        /// Changes a value of the <paramref name="matrix"/> element at <paramref name="rowIndex"/> x <paramref name="columnIndex"/> to <paramref name="newValue"/>.
        /// </summary>
        /// <param name="matrix">
        ///    A matrix to operate on.
        /// </param>
        /// <param name="rowIndex">
        ///    A row index.
        /// </param>
        /// <param name="columnIndex">
        ///    A column index.
        /// </param>
        /// <param name="newValue">
        ///    A new value of the matrix element.
        /// </param>
        public void SetAt<T>(Matrix<T> matrix, T newValue, int rowIndex, int columnIndex)
        {
            // Note the argument order: the new value comes before the row and column indexes.
            CMDenseMatrix<T> sourceMatrix = matrix as CMDenseMatrix<T>;
            // The element is written in place on the passed matrix; no copy is made here.
            sourceMatrix.SetAt(newValue, rowIndex, columnIndex);
        }
    }
}

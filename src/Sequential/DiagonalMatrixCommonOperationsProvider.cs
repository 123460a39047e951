namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a diagonal matrix operation provider.
    /// </summary>    
    internal sealed class DiagonalMatrixCommonOperationsProvider : IMatrixOperationsProvider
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
            // A matrix that is not diagonal gives null from 'as', and the call below then throws
            // NullReferenceException.
            DiagonalMatrix<T> sourceMatrix = matrix as DiagonalMatrix<T>;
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
            DiagonalMatrix<T> sourceMatrix = matrix as DiagonalMatrix<T>;
            // What happens for an off-diagonal index is decided by DiagonalMatrix's own SetAt.
            sourceMatrix.SetAt(newValue, rowIndex, columnIndex);
        }
    }
}

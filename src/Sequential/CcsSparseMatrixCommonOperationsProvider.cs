/*
 * Reads and writes single elements of a CcsSparseMatrix<T> through IMatrixOperationsProvider: each
 * method casts the generic matrix with as and forwards the same value and indexes to the matching
 * CcsSparseMatrixExtensions method.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class CcsSparseMatrixCommonOperationsProvider : IMatrixOperationsProvider {
        #region IMatrixOperationsProvider Members

        public T GetAt<T>(Matrix<T> matrix, int rowIndex, int columnIndex) {
            // A matrix of another runtime type becomes null here and is forwarded as is.
            CcsSparseMatrix<T> matrixValue = matrix as CcsSparseMatrix<T>;
            return CcsSparseMatrixExtensions.GetAt<T>(matrixValue, rowIndex, columnIndex);
        }

        public void SetAt<T>(Matrix<T> matrix, T newValue, int rowIndex, int columnIndex) {
            CcsSparseMatrix<T> matrixValue = matrix as CcsSparseMatrix<T>;
            CcsSparseMatrixExtensions.SetAt<T>(matrixValue, newValue, rowIndex, columnIndex);
        }
        #endregion
    }
}

/*
 * Reads and writes single elements of a CrcsSparseSymmetricMatrix<T> through
 * IMatrixOperationsProvider. Both methods cast the generic matrix with as and pass the row and
 * column indexes, in the order received, to CrcsSparseSymmetricMatrixExtensions.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class CrcsSparseSymmetricMatrixCommonOperationsProvider : IMatrixOperationsProvider {
        #region IMatrixOperationsProvider Members

        public T GetAt<T>(Matrix<T> matrix, int rowIndex, int columnIndex) {
            CrcsSparseSymmetricMatrix<T> matrixValue = matrix as CrcsSparseSymmetricMatrix<T>;
            return CrcsSparseSymmetricMatrixExtensions.GetAt<T>(matrixValue, rowIndex, columnIndex);
        }

        public void SetAt<T>(Matrix<T> matrix, T newValue, int rowIndex, int columnIndex) {
            // The index pair is forwarded unchanged, so any handling of the symmetric layout is
            // left to the extension method.
            CrcsSparseSymmetricMatrix<T> matrixValue = matrix as CrcsSparseSymmetricMatrix<T>;
            CrcsSparseSymmetricMatrixExtensions.SetAt<T>(matrixValue, newValue, rowIndex, columnIndex);
        }
        #endregion
    }
}

/*
 * Clears all, one row, or one column of an RMDenseMatrix<T> by casting and delegating to
 * RMDenseMatrixExtensions. Whole rows are reset to default(T) with Array.Clear, and a column by a
 * loop over the rows.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class RMDenseClearableMatrixOperationsProvider : IClearableMatrixOperationsProvider {
        #region IClearableMatrixOperationsProvider Members

        public void Clear<T>(Matrix<T> matrix) {
            // A matrix of another type casts to null, and Clear then throws ArgumentNullException
            // naming matrix.
            RMDenseMatrix<T> matrixValue = matrix as RMDenseMatrix<T>;

            RMDenseMatrixExtensions.Clear<T>(matrixValue);
        }

        public void ClearRow<T>(Matrix<T> matrix, int rowIndex) {
            RMDenseMatrix<T> matrixValue = matrix as RMDenseMatrix<T>;

            RMDenseMatrixExtensions.ClearRow<T>(matrixValue, rowIndex);
        }

        public void ClearColumn<T>(Matrix<T> matrix, int columnIndex) {
            RMDenseMatrix<T> matrixValue = matrix as RMDenseMatrix<T>;

            // For a 3x4 matrix, columnIndex 2 resets Values[0][2] through Values[2][2]; a
            // columnIndex of 4 throws ElementIndexIsOutOfRangeException with range 0 to 3.
            RMDenseMatrixExtensions.ClearColumn<T>(matrixValue, columnIndex);
        }
        #endregion
    }
}

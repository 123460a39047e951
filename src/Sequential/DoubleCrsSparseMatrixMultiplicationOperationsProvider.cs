/*
 * Forwards matrix-by-vector multiplication for double CrsSparseMatrix to
 * DoubleCrsSparseMatrixExtensions.Multiply; the method is void, so output goes through the
 * caller's result vector.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class DoubleCrsSparseMatrixMultiplicationOperationsProvider
        : IMultiplicableMatrixOperationsProvider<double> {
        #region IMultiplicableMatrixOperationsProvider<double> Members

        public void Multiply(Matrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result) {
            // Other matrix types become null.
            CrsSparseMatrix<double> multiplicandValue = multiplicand as CrsSparseMatrix<double>;

            DoubleCrsSparseMatrixExtensions.Multiply(multiplicandValue, multiplier, result);
        }
        #endregion
    }
}

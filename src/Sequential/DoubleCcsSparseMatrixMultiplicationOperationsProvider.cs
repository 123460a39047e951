/*
 * Forwards matrix-by-vector multiplication for double CcsSparseMatrix to
 * DoubleCcsSparseMatrixExtensions.Multiply; the method is void, so output goes through the result
 * vector the caller supplies.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class DoubleCcsSparseMatrixMultiplicationOperationsProvider
        : IMultiplicableMatrixOperationsProvider<double> {
        #region IMultiplicableMatrixOperationsProvider<double> Members

        public void Multiply(Matrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result) {
            // Other matrix types become null here.
            CcsSparseMatrix<double> multiplicandValue = multiplicand as CcsSparseMatrix<double>;

            DoubleCcsSparseMatrixExtensions.Multiply(multiplicandValue, multiplier, result);
        }
        #endregion
    }
}

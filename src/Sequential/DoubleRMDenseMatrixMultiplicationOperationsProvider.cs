/*
 * Forwards matrix-by-vector multiplication for double RMDenseMatrix to
 * DoubleRMDenseMatrixExtensions.Multiply; being void, it leaves output to the result vector the
 * caller passes.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class DoubleRMDenseMatrixMultiplicationOperationsProvider
        : IMultiplicableMatrixOperationsProvider<double> {
        #region IMultiplicableMatrixOperationsProvider<double> Members

        public void Multiply(Matrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result) {
            // Other matrix types cast to null.
            RMDenseMatrix<double> multiplicandValue = multiplicand as RMDenseMatrix<double>;

            DoubleRMDenseMatrixExtensions.Multiply(multiplicandValue, multiplier, result);
        }
        #endregion
    }
}

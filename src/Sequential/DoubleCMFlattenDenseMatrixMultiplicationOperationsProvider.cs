/*
 * Forwards matrix-by-vector multiplication for double CMFlattenDenseMatrix to
 * DoubleCMFlattenDenseMatrixExtensions.Multiply; nothing is returned, so output travels through
 * the caller-supplied result vector.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class DoubleCMFlattenDenseMatrixMultiplicationOperationsProvider
        : IMultiplicableMatrixOperationsProvider<double> {
        #region IMultiplicableMatrixOperationsProvider<double> Members

        public void Multiply(Matrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result) {
            // A multiplicand of another type becomes null and is forwarded unchanged.
            CMFlattenDenseMatrix<double> multiplicandValue = multiplicand as CMFlattenDenseMatrix<double>;

            DoubleCMFlattenDenseMatrixExtensions.Multiply(multiplicandValue, multiplier, result);
        }
        #endregion
    }
}

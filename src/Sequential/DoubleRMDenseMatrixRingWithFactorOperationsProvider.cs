/*
 * Adds or multiplies a scalar factor into a double RMDenseMatrix through
 * IMatrixFactorRingOperationsProvider<double>. Both methods cast and delegate to
 * DoubleRMDenseMatrixExtensions and return nothing, so any change lands in the passed matrix.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class DoubleRMDenseMatrixRingWithFactorOperationsProvider
        : IMatrixFactorRingOperationsProvider<double> {
        #region IMatrixFactorRingOperationsProvider<double> Members

        public void Add(Matrix<double> matrix, double factor) {
            // A matrix of another type becomes null.
            RMDenseMatrix<double> matrixValue = matrix as RMDenseMatrix<double>;

            DoubleRMDenseMatrixExtensions.Add(matrixValue, factor);
        }

        public void Multiply(Matrix<double> matrix, double factor) {
            RMDenseMatrix<double> matrixValue = matrix as RMDenseMatrix<double>;

            DoubleRMDenseMatrixExtensions.Multiply(matrixValue, factor);
        }
        #endregion
    }
}

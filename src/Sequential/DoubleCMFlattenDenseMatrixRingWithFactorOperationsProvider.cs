/*
 * Adds or multiplies a scalar factor into a double CMFlattenDenseMatrix through
 * IMatrixFactorRingOperationsProvider<double>. Both methods cast and delegate to
 * DoubleCMFlattenDenseMatrixExtensions and return nothing, so any change lands in the passed
 * matrix.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class DoubleCMFlattenDenseMatrixRingWithFactorOperationsProvider
        : IMatrixFactorRingOperationsProvider<double> {
        #region IMatrixFactorRingOperationsProvider<double> Members

        public void Add(Matrix<double> matrix, double factor) {
            // Any other matrix type casts to null and is passed on as is.
            CMFlattenDenseMatrix<double> matrixValue = matrix as CMFlattenDenseMatrix<double>;

            DoubleCMFlattenDenseMatrixExtensions.Add(matrixValue, factor);
        }

        public void Multiply(Matrix<double> matrix, double factor) {
            CMFlattenDenseMatrix<double> matrixValue = matrix as CMFlattenDenseMatrix<double>;

            DoubleCMFlattenDenseMatrixExtensions.Multiply(matrixValue, factor);
        }
        #endregion
    }
}

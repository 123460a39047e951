/*
 * Adds or multiplies a scalar factor into a double DenseSymmetricMatrix through
 * IMatrixFactorRingOperationsProvider<double>. Each method casts with as and delegates to
 * DoubleDenseSymmetricMatrixExtensions; both are void, so any change is made to the passed matrix.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class DoubleDenseSymmetricMatrixRingWithFactorOperationsProvider
        : IMatrixFactorRingOperationsProvider<double> {
        #region IMatrixFactorRingOperationsProvider<double> Members

        public void Add(Matrix<double> matrix, double factor) {
            // Any other matrix type arrives at the extension as null.
            DenseSymmetricMatrix<double> matrixValue = matrix as DenseSymmetricMatrix<double>;

            DoubleDenseSymmetricMatrixExtensions.Add(matrixValue, factor);
        }

        public void Multiply(Matrix<double> matrix, double factor) {
            DenseSymmetricMatrix<double> matrixValue = matrix as DenseSymmetricMatrix<double>;

            DoubleDenseSymmetricMatrixExtensions.Multiply(matrixValue, factor);
        }
        #endregion
    }
}

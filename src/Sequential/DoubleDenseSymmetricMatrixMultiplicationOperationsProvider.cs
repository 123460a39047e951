/*
 * Forwards matrix-by-vector multiplication for double DenseSymmetricMatrix to
 * DoubleDenseSymmetricMatrixExtensions.Multiply; nothing is returned, so output goes through the
 * caller-supplied result vector.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class DoubleDenseSymmetricMatrixMultiplicationOperationsProvider
        : IMultiplicableMatrixOperationsProvider<double> {
        #region IMultiplicableMatrixOperationsProvider<double> Members

        public void Multiply(Matrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result) {
            // A multiplicand of another type becomes null and is forwarded.
            DenseSymmetricMatrix<double> multiplicandValue = multiplicand as DenseSymmetricMatrix<double>;

            DoubleDenseSymmetricMatrixExtensions.Multiply(multiplicandValue, multiplier, result);
        }
        #endregion
    }
}

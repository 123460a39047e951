/*
 * Forwards matrix-by-vector multiplication for double CrcsSparseSymmetricMatrix to
 * DoubleCrcsSparseSymmetricMatrixExtensions.Multiply; being void, it leaves output to the
 * caller-supplied result vector.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class DoubleCrcsSparseSymmetricMatrixMultiplicationOperationsProvider
        : IMultiplicableMatrixOperationsProvider<double> {
        #region IMultiplicableMatrixOperationsProvider<double> Members

        public void Multiply(Matrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result) {
            // A multiplicand of another type casts to null.
            CrcsSparseSymmetricMatrix<double> multiplicandValue = multiplicand as CrcsSparseSymmetricMatrix<double>;

            DoubleCrcsSparseSymmetricMatrixExtensions.Multiply(multiplicandValue, multiplier, result);
        }
        #endregion
    }
}

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Provide methods about <see cref="IMatrixFactorRingOperationsProvider{T}" /> for <see cref="CMDenseMatrix{T}" />.
    /// </summary>
    internal sealed class DoubleCMDenseMatrixRingWithFactorOperationsProvider : IMatrixFactorRingOperationsProvider<double>
    {
        /// <summary>
        /// Add factor to each element in matrix.
        /// </summary>
        /// <param name="matrix">Matrix.</param>
        /// <param name="factor">Factor.</param>
        public void Add(Matrix<double> matrix, double factor)
        {
            // The provider expects a CMDenseMatrix; for any other type, the as cast yields null
            // instead of throwing InvalidCastException.
            var denseMatrix = matrix as CMDenseMatrix<double>;

            denseMatrix.Add(factor);
        }


        /// <summary>
        /// Multiply each element of matrix on factor.
        /// </summary>
        /// <param name="matrix">Matrix.</param>
        /// <param name="factor">Factor.</param>
        public void Multiply(Matrix<double> matrix, double factor)
        {
            // The provider expects a CMDenseMatrix; for any other type, the as cast yields null
            // instead of throwing InvalidCastException.
            var denseMatrix = matrix as CMDenseMatrix<double>;

            denseMatrix.Multiply(factor);
        }
    }


    /// <summary>
    /// Provide methods about <see cref="IMultiplicableMatrixOperationsProvider{T}" /> for <see cref="CMDenseMatrix{T}" />.
    /// </summary>
    internal sealed class DoubleCMDenseMatrixMultiplicationOperationsProvider : IMultiplicableMatrixOperationsProvider<double>
    {
        /// <summary>
        /// Multiply <see cref="CMDenseMatrix{T}" /> by <see cref="DenseVector{T}" />.
        /// </summary>
        /// <param name="multiplicand">Multiplicand.</param>
        /// <param name="multiplier">Multiplier.</param>
        /// <param name="result">Result.</param>
        public void Multiply(Matrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result)
        {
            // Only a CMDenseMatrix is handled; for any other type, the as cast yields null.
            var denseMatrix = multiplicand as CMDenseMatrix<double>;

            denseMatrix.Multiply(multiplier, result);
        }
    }
}

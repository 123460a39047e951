namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Provides common linear multiplication operations for 
    /// <see cref="double"/> RM flatten dense matrices.
    /// </summary>
    internal sealed class DoubleRMFlattenDenseMatrixMultiplicationOperationsProvider : IMultiplicableMatrixOperationsProvider<double>
    {
        /// <summary>
        /// Multiplicates the indicated matrix by a vector and assigns the product to the indicated result vector.
        /// </summary>
        /// <param name="multiplicand">Multiplicand of the mutiplication.</param>
        /// <param name="multiplier">Multiplier vector of the multiplication.</param>
        /// <param name="result">Result vector.</param>
        /// <exception cref="MatrixNotMultiplicableByColumnVectorException"><c>multiplicand's</c> number of columns is not equal to <c>multiplier's</c> size.</exception>
        /// <exception cref="ResultVectorSizeNotUsableException"><c>result's</c> size is greater than multiplicand's row size.</exception>
        public void Multiply(Matrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result)
        {
            // The multiplicand must be an RMFlattenDenseMatrix<double>. Size checks on multiplier
            // and result happen inside target.Multiply, not in this method.
            RMFlattenDenseMatrix<double> target = multiplicand as RMFlattenDenseMatrix<double>;

            target.Multiply(multiplier, result);
        }
    }
}

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Provides common ring and factor operations for <see cref="double"/> RM flatten dense matrices.
    /// </summary>
    internal sealed class DoubleRMFlattenDenseMatrixRingWithFactorOperationsProvider : IMatrixFactorRingOperationsProvider<double>
    {
        /// <summary>
        /// Adds a number to <c>this</c> matrix.
        /// </summary>
        /// <param name="matrix"><c>This</c> matrix instance.</param>
        /// <param name="factor">The number to add.</param>
        public void Add(Matrix<double> matrix, double factor)
        {
            // Only RMFlattenDenseMatrix<double> instances work here. Any other Matrix<double>
            // makes the cast null before Add is called.
            RMFlattenDenseMatrix<double> target = matrix as RMFlattenDenseMatrix<double>;

            target.Add(factor);
        }

        /// <summary>
        /// Multiplicates <c>this</c> matrix by a number.
        /// </summary>
        /// <param name="matrix"><c>This</c> matrix instance.</param>
        /// <param name="factor">The number to multiplicate.</param>
        public void Multiply(Matrix<double> matrix, double factor)
        {
            // Scaling works in place on the flattened matrix, and the same type precondition as in
            // Add applies.
            RMFlattenDenseMatrix<double> target = matrix as RMFlattenDenseMatrix<double>;

            target.Multiply(factor);
        }
    }
}

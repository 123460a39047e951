namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents provider of the product of one matrix format and a dense vector.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public interface IMultiplicableMatrixOperationsProvider<T>
    {
        /// <summary>
        /// Writes the product <c>multiplicand * multiplier</c> into <paramref name="result"/>.
        /// </summary>
        /// <param name="multiplicand">The matrix.</param>
        /// <param name="multiplier">The vector.</param>
        /// <param name="result">The vector that receives the product.</param>
        void Multiply(Matrix<T> multiplicand, DenseVector<T> multiplier, DenseVector<T> result);
    }
}

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents provider of solves with the triangles and the diagonal of one matrix format;
    /// each solve overwrites the right hand part with the solution.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public interface ISolvableWithTriangularMatrixOperationsProvider<T>
    {
        /// <summary>
        /// Solves with the low triangle and a unit diagonal.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rightHandPart">The right hand part, replaced with the solution.</param>
        void SolveWithLowTriangle(Matrix<T> matrix, DenseVector<T> rightHandPart);

        /// <summary>
        /// Solves with the low triangle and the diagonal.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rightHandPart">The right hand part, replaced with the solution.</param>
        void SolveWithLowTriangleAndDiagonal(Matrix<T> matrix, DenseVector<T> rightHandPart);

        /// <summary>
        /// Solves with the diagonal.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rightHandPart">The right hand part, replaced with the solution.</param>
        void SolveWithDiagonal(Matrix<T> matrix, DenseVector<T> rightHandPart);

        /// <summary>
        /// Solves with the high triangle and a unit diagonal.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rightHandPart">The right hand part, replaced with the solution.</param>
        void SolveWithHighTriangle(Matrix<T> matrix, DenseVector<T> rightHandPart);

        /// <summary>
        /// Solves with the high triangle and the diagonal.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rightHandPart">The right hand part, replaced with the solution.</param>
        void SolveWithHighTriangleAndDiagonal(Matrix<T> matrix, DenseVector<T> rightHandPart);
    }
}

using System.Diagnostics;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents solver of matrix multiplication operations for the
    /// <see cref="CrcsSparseMatrix{T}"/> type.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    /// <preliminary/>
    internal sealed class DoubleCrcsSparseMatrixMultiplicationOperationsProvider : IMultiplicableMatrixOperationsProvider<double>
    {
        /// <summary>
        /// Performs the multiplication operation on the specified matrix by the specified vector (assuming that is column vector) and stores
        /// the result in the second parameter.
        /// </summary>
        /// <param name="multiplicand">
        /// A matrix to be multiplied by the vector <paramref name="multiplier"/>.
        /// </param>
        /// <param name="multiplier">
        /// A column vector to multiply by the <paramref name="multiplicand"/> parameter.
        /// </param>
        /// <param name="result">
        /// A vector where method will store the result.
        /// </param>
        /// <preliminary/>
        public void Multiply(Matrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result)
        {
            // The "as" cast yields null for any other matrix type instead of throwing.
            CrcsSparseMatrix<double> lowerTypedMatrix = multiplicand as CrcsSparseMatrix<double>;

            // Debug.Assert runs only in Debug builds. In Release, a wrong matrix type surfaces as
            // a NullReferenceException on the next line.
            Debug.Assert(lowerTypedMatrix != null);

            // The result is produced entirely by the typed Multiply, and this provider adds no
            // size or null checks of its own.
            lowerTypedMatrix.Multiply(multiplier, result);
        }
    }
}

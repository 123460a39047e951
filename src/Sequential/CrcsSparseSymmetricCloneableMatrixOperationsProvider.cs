namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Class CrcsSparseSymmetricCloneableMatrixOperationsProvider.
    /// </summary>
    internal sealed class CrcsSparseSymmetricCloneableMatrixOperationsProvider : ICloneableMatrixOperationsProvider
    {
        /// <summary>
        /// Clones the specified matrix.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <returns>Clone of matrix.</returns>
        public Matrix<T> Clone<T>(Matrix<T> source)
        {
            // Any source that is not a CrcsSparseSymmetricMatrix of the same T gives a null cast
            // and a NullReferenceException on the next line.
            var typedSource = source as CrcsSparseSymmetricMatrix<T>;
            return typedSource.Clone();
        }
    }
}

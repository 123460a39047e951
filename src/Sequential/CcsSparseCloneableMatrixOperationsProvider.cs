namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Class CcsSparseCloneableMatrixOperationsProvider.
    /// </summary>
    internal sealed class CcsSparseCloneableMatrixOperationsProvider : ICloneableMatrixOperationsProvider
    {
        /// <summary>
        /// Clones the specified matrix.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <returns>Clone of matrix.</returns>
        public Matrix<T> Clone<T>(Matrix<T> source)
        {
            // Any source that is not a CcsSparseMatrix of the same T gives a null cast, and Clone
            // then throws NullReferenceException.
            var typedSource = source as CcsSparseMatrix<T>;
            return typedSource.Clone();
        }
    }
}

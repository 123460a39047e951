namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a cloneable CRS compressed matrix representation type operation provider.
    /// </summary>
    internal sealed class CrsSparseCloneableMatrixOperationsProvider : ICloneableMatrixOperationsProvider
    {
        /// <summary>
        /// Clones a CRS compresses <paramref name="source"/> matrix and return the pointer to the clone.
        /// </summary>
        /// <param name="source">
        /// A matrix to clone.
        /// </param>
        /// <returns>
        /// A pointer to a CRS compressed matrix - cloned <paramref name="source"/>.
        /// </returns>
        public Matrix<T> Clone<T>(Matrix<T> source)
        {
            // The provider expects a CRS matrix; the 'as' cast gives null for any other type, and
            // the next call then throws NullReferenceException.
            CrsSparseMatrix<T> sourceMatrix = source as CrsSparseMatrix<T>;
            return sourceMatrix.Clone();
        }
    }
}

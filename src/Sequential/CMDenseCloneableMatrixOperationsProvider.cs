namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a cloneable CM dense matrix representation type operation provider.
    /// </summary>
    internal sealed class CMDenseCloneableMatrixOperationsProvider : ICloneableMatrixOperationsProvider
    {
        /// <summary>
        /// Clones a CM dense <paramref name="source"/> matrix and return the pointer to the clone.
        /// </summary>
        /// <param name="source">
        /// A matrix to clone.
        /// </param>
        /// <returns>
        /// A pointer to a CM dense - cloned <paramref name="source"/>.
        /// </returns>
        public Matrix<T> Clone<T>(Matrix<T> source)
        {
            // A non column-major dense source gives null from 'as', and the call below then throws
            // NullReferenceException.
            CMDenseMatrix<T> sourceMatrix = source as CMDenseMatrix<T>;
            return sourceMatrix.Clone();
        }
    }
}

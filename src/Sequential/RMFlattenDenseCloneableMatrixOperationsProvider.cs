namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a cloneable RM flatten dense matrix representation type operation provider.
    /// </summary>
    internal sealed class RMFlattenDenseCloneableMatrixOperationsProvider : ICloneableMatrixOperationsProvider
    {
        /// <summary>
        /// Clones a RM flatten dense <paramref name="source"/> matrix and return the pointer to the clone.
        /// </summary>
        /// <param name="source">
        /// A matrix to clone.
        /// </param>
        /// <returns>
        /// A pointer to a RM flatten - cloned <paramref name="source"/>.
        /// </returns>
        public Matrix<T> Clone<T>(Matrix<T> source)
        {
            // Only RM flatten dense matrices are accepted; any other type gives null from 'as' and
            // fails on the next call.
            RMFlattenDenseMatrix<T> sourceMatrix = source as RMFlattenDenseMatrix<T>;
            return sourceMatrix.Clone();
        }
    }
}

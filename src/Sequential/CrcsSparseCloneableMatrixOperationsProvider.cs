/*
 * Clones a CrcsSparseMatrix<T> passed as a Matrix<T> through its Clone extension. Any other type
 * becomes null under the as cast, and that extension rejects null with ArgumentNullException.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    sealed internal class CrcsSparseCloneableMatrixOperationsProvider : ICloneableMatrixOperationsProvider
    {
        #region ICloneableMatrixOperationsProvider members

        public Matrix<T> Clone<T>(Matrix<T> source)
        {
            CrcsSparseMatrix<T> srcTyped = source as CrcsSparseMatrix<T>;
            return srcTyped.Clone();
        }
        #endregion
    }
}

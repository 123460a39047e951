/*
 * Clones a CMFlattenDenseMatrix<T> through ICloneableMatrixOperationsProvider by casting the
 * generic matrix and returning whatever CMFlattenDenseMatrixExtensions.Clone produces.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class CMFlattenDenseCloneableMatrixOperationsProvider : ICloneableMatrixOperationsProvider {
        #region ICloneableMatrixOperationsProvider Members

        public Matrix<T> Clone<T>(Matrix<T> source) {
            // The as cast yields null for any other matrix type, and that null is handed to Clone
            // unchanged.
            CMFlattenDenseMatrix<T> sourceValue = source as CMFlattenDenseMatrix<T>;

            return CMFlattenDenseMatrixExtensions.Clone<T>(sourceValue);
        }
        #endregion
    }
}

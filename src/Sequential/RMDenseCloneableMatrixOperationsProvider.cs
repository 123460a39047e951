/*
 * Clones an RMDenseMatrix<T> by allocating a same-sized matrix with Create and copying each row
 * with Array.Copy, so reference-type elements are shared rather than duplicated.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class RMDenseCloneableMatrixOperationsProvider : ICloneableMatrixOperationsProvider {
        #region ICloneableMatrixOperationsProvider Members

        public Matrix<T> Clone<T>(Matrix<T> source) {
            RMDenseMatrix<T> sourceValue = source as RMDenseMatrix<T>;

            return RMDenseMatrixExtensions.Clone<T>(sourceValue);
        }
        #endregion
    }
}

/*
 * Serves IMatrixOperationsProvider element access for RMFlattenDenseMatrix<T>. Each call casts the
 * general Matrix<T> with as, then passes the indexes and value on to that type's own GetAt or
 * SetAt.
 */
using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    sealed internal class RMFlattenDenseMatrixCommonOperationsProvider : IMatrixOperationsProvider
    {
        #region IMatrixOperationsProvider members

        public T GetAt<T>(Matrix<T> matrix, Int32 rowIndex, Int32 columnIndex)
        {
            RMFlattenDenseMatrix<T> matrixTyped = matrix as RMFlattenDenseMatrix<T>;
            return matrixTyped.GetAt(rowIndex, columnIndex);
        }

        public void SetAt<T>(Matrix<T> matrix, T newValue, Int32 rowIndex, Int32 columnIndex)
        {
            RMFlattenDenseMatrix<T> matrixTyped = matrix as RMFlattenDenseMatrix<T>;
            matrixTyped.SetAt(newValue, rowIndex, columnIndex);
        }
        #endregion
    }

}

/*
 * Forwards element reads and writes on a dense symmetric matrix by casting the incoming Matrix<T>
 * and calling that matrix's own GetAt or SetAt with the same indexes.
 */
#region Using

using System;

#endregion Using

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    internal sealed class DenseSymmetricMatrixCommonOperationsProvider : IMatrixOperationsProvider
    {
        #region CommonMatrixOperationsProvider Members

        public T GetAt<T>(Matrix<T> matrix, Int32 rowIndex, Int32 columnIndex)
        {
            DenseSymmetricMatrix<T> dsm;

            // Callers must pass a DenseSymmetricMatrix<T>; for any other type the as-cast yields
            // null, and the next call is made on that null.
            dsm = matrix as DenseSymmetricMatrix<T>;

            return dsm.GetAt(rowIndex, columnIndex);
        }

        public void SetAt<T>(Matrix<T> matrix, T newValue, Int32 rowIndex, Int32 columnIndex)
        {
            DenseSymmetricMatrix<T> dsm;

            dsm = matrix as DenseSymmetricMatrix<T>;

            dsm.SetAt(newValue, rowIndex, columnIndex);
        }

        #endregion CommonMatrixOperationsProvider Members
    }
}

/*
 * Clones a matrix by casting it with 'as' to DenseSymmetricMatrix<T> and calling that type's
 * Clone, so the argument must be that type.
 */
using System.Diagnostics.CodeAnalysis;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    sealed class DenseSymmetricCloneableMatrixOperationsProvider : ICloneableMatrixOperationsProvider
    {
        public Matrix<T> Clone<T>(Matrix<T> source)
        {
            DenseSymmetricMatrix<T> dsmSource = source as DenseSymmetricMatrix<T>;

            return dsmSource.Clone<T>();
        }
    }
}

/*
 * UInt32 matrices, a non-CLS-compliant type, are assigned by block copy at four bytes per packed
 * element.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    public static partial class DenseSymmetricMatrixExtensions
    {
        [CLSCompliant(false)]
        public static void Assign(this DenseSymmetricMatrix<UInt32> target, DenseSymmetricMatrix<UInt32> source)
        {
            Assign(target, source, sizeof(UInt32));
        }
    }   
}

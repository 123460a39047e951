/*
 * UInt64 assignment block-copies eight bytes per packed element and is flagged non-CLS-compliant
 * like its element type.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    public static partial class DenseSymmetricMatrixExtensions
    {
        [CLSCompliant(false)]
        public static void Assign(this DenseSymmetricMatrix<UInt64> target, DenseSymmetricMatrix<UInt64> source)
        {
            Assign(target, source, sizeof(UInt64));
        }
    }   
}

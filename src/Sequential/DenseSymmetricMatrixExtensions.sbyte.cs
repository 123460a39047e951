/*
 * SByte assignment uses the block copy at one byte per element, and the overload is marked
 * non-CLS-compliant because SByte is.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    public static partial class DenseSymmetricMatrixExtensions
    {
        [CLSCompliant(false)]
        public static void Assign(this DenseSymmetricMatrix<SByte> target, DenseSymmetricMatrix<SByte> source)
        {
            Assign(target, source, sizeof(SByte));
        }
    }  
}

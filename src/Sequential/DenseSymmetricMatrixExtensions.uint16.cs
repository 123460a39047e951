/*
 * UInt16 assignment, marked non-CLS-compliant for its unsigned element type, block-copies two
 * bytes per packed element.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    public static partial class DenseSymmetricMatrixExtensions
    {
        [CLSCompliant(false)]
        public static void Assign(this DenseSymmetricMatrix<UInt16> target, DenseSymmetricMatrix<UInt16> source)
        {
            Assign(target, source, sizeof(UInt16));
        }
    }
}

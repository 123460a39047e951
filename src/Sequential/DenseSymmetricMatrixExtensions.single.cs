/*
 * Single matrices are assigned by block copy, each packed element counted as four bytes.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    public static partial class DenseSymmetricMatrixExtensions
    {
        public static void Assign(this DenseSymmetricMatrix<Single> target, DenseSymmetricMatrix<Single> source)
        {
            Assign(target, source, sizeof(Single));
        }
    }   
}

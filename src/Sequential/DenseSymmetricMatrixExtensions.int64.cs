/*
 * Copies Int64 symmetric matrices by block copy, counting eight bytes for each packed element.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    public static partial class DenseSymmetricMatrixExtensions
    {
        public static void Assign(this DenseSymmetricMatrix<Int64> target, DenseSymmetricMatrix<Int64> source)
        {
            Assign(target, source, sizeof(Int64));
        }
    }   
}

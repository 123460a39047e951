/*
 * Int32 matrices use the block-copy Assign, sizing the copy at four bytes per packed element.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    public static partial class DenseSymmetricMatrixExtensions
    {
        public static void Assign(this DenseSymmetricMatrix<Int32> target, DenseSymmetricMatrix<Int32> source)
        {
            Assign(target, source, sizeof(Int32));
        }
    }
}

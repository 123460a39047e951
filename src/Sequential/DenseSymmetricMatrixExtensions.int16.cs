/*
 * Int16 matrix assignment goes through the block copy with two bytes per packed element.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    public static partial class DenseSymmetricMatrixExtensions
    {
        public static void Assign(this DenseSymmetricMatrix<Int16> target, DenseSymmetricMatrix<Int16> source)
        {
            Assign(target, source, sizeof(Int16));
        }
    }
}

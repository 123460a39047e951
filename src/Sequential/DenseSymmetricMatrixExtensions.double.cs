/*
 * Routes Double matrix assignment to the block copy, where each packed element counts as eight
 * bytes.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    public static partial class DenseSymmetricMatrixExtensions
    {
        public static void Assign(this DenseSymmetricMatrix<Double> target, DenseSymmetricMatrix<Double> source)
        {
            Assign(target, source, sizeof(Double));
        }
    }   
}

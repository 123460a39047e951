/*
 * Char matrices are copied by the byte-counting block copy, each element taking two bytes.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    public static partial class DenseSymmetricMatrixExtensions
    {
        public static void Assign(this DenseSymmetricMatrix<Char> target, DenseSymmetricMatrix<Char> source)
        {
            Assign(target, source, sizeof(Char));
        }
    }   
}

/*
 * Byte matrices get the block-copy Assign at one byte per element, chosen ahead of the generic
 * Array.Copy overload.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{ 
    public static partial class DenseSymmetricMatrixExtensions
    {

        public static void Assign(this DenseSymmetricMatrix<Byte> target, DenseSymmetricMatrix<Byte> source)
        {
            Assign<Byte>(target, source, sizeof(Byte));
        }
    }
}

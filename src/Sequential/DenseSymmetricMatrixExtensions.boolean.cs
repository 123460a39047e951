/*
 * Gives Boolean symmetric matrices an Assign the compiler prefers over the generic one, passing a
 * one-byte item size to the block copy.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{ 
    public static partial class DenseSymmetricMatrixExtensions
    {

        public static void Assign(this DenseSymmetricMatrix<Boolean> target, DenseSymmetricMatrix<Boolean> source)
        {
            Assign<Boolean>(target, source, sizeof(Boolean));
        }
    }
}

/*
 * Exposes the double DiagonalMatrix solve operations through the generic triangular-solve provider
 * interface: each method casts the incoming Matrix<Double> to DiagonalMatrix<Double> and hands
 * rightHandPart to the same-named method on that matrix.
 */
#region Using

using System;

#endregion Using

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    internal sealed class DoubleDiagonalMatrixSolvableWithTriangularMatrixOperationsProvider :
        ISolvableWithTriangularMatrixOperationsProvider<Double>
    {
        #region SolvableWithTriangularMatrixOperationsProvider<Double> Members

        public void SolveWithLowTriangle(Matrix<Double> matrix, DenseVector<Double> rightHandPart)
        {
            DiagonalMatrix<Double> d;

            // Callers must pass a DiagonalMatrix<Double>; the as-cast yields null for any other
            // type, and that null is what the next call is made on. Every method here shares this
            // precondition.
            d = matrix as DiagonalMatrix<Double>;

            d.SolveWithLowTriangle(rightHandPart);
        }

        public void SolveWithLowTriangleAndDiagonal(Matrix<Double> matrix, DenseVector<Double> rightHandPart)
        {
            DiagonalMatrix<Double> d;

            d = matrix as DiagonalMatrix<Double>;

            d.SolveWithLowTriangleAndDiagonal(rightHandPart);
        }

        public void SolveWithDiagonal(Matrix<Double> matrix, DenseVector<Double> rightHandPart)
        {
            DiagonalMatrix<Double> d;

            // No argument checks are made here; rightHandPart is passed through as given,
            // including null.
            d = matrix as DiagonalMatrix<Double>;

            d.SolveWithDiagonal(rightHandPart);
        }

        public void SolveWithHighTriangle(Matrix<Double> matrix, DenseVector<Double> rightHandPart)
        {
            DiagonalMatrix<Double> d;

            d = matrix as DiagonalMatrix<Double>;

            d.SolveWithHighTriangle(rightHandPart);
        }

        public void SolveWithHighTriangleAndDiagonal(Matrix<Double> matrix, DenseVector<Double> rightHandPart)
        {
            DiagonalMatrix<Double> d;

            d = matrix as DiagonalMatrix<Double>;

            d.SolveWithHighTriangleAndDiagonal(rightHandPart);
        }

        #endregion SolvableWithTriangularMatrixOperationsProvider<Double> Members
    }
}

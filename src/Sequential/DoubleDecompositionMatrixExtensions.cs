/*
 * Solves a system with a stored decomposition of double values by checking the arguments and the
 * algorithm, then handing the right-hand vector to a fixed sequence of triangular and diagonal
 * steps from DoubleMatrixExtensions. The factors all come from the one matrix held in the
 * decomposition, so no separate lower or upper matrices are passed.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {

    using System;
    using LanneRen.Mathematics.LinearAlgebra.Exceptions;

    public static class DoubleDecompositionMatrixExtensions {

        /// <summary>
        /// A vector longer than the matrix's row count passes the length check. The switch needs no
        /// default because unsupported algorithms are rejected before it.
        /// </summary>
        public static void Solve(this DecompositionMatrix<double> matrix, DenseVector<double> rightHandPart) {

            // Check $matrix not NULL
            if (matrix == null) throw new ArgumentNullException("matrix");

            // Check rightHandPart not NULL
            if (rightHandPart == null) throw new ArgumentNullException("rightHandPart");

            // Check rightHandPart is long enough for the matrix
            if (rightHandPart.Length < matrix.Matrix.RowsCount) throw new IncompatibleMatrixVectorException("matrix", matrix.Matrix.RowsCount, matrix.Matrix.ColumnsCount, "rightHandPart", rightHandPart.Length, matrix.Matrix.ColumnsCount);

            // Check decomposition algorithm is supported
            if (matrix.Algorithm != DecompositionAlgorithm.DiagonalAlgorithm && matrix.Algorithm != DecompositionAlgorithm.IncompleteLU && matrix.Algorithm != DecompositionAlgorithm.IncompleteLdlt) throw new NotSupportedDecompositionAlgorithmException("matrix", matrix.Algorithm);

            // Solve accordingly to algorithm
            switch (matrix.Algorithm) {

                // Incomplete LU takes two steps on the stored matrix: the lower triangle with the
                // diagonal first, then the upper triangle.
                case DecompositionAlgorithm.IncompleteLU: {

                        DoubleMatrixExtensions.SolveWithLowTriangleAndDiagonal(matrix.Matrix, rightHandPart);
                        DoubleMatrixExtensions.SolveWithHighTriangle(matrix.Matrix, rightHandPart);
                        break;
                    }
                // LDLᵀ takes three separate steps, in this order: lower triangle, then diagonal,
                // then upper triangle.
                case DecompositionAlgorithm.IncompleteLdlt: {

                        DoubleMatrixExtensions.SolveWithLowTriangle(matrix.Matrix, rightHandPart);
                        DoubleMatrixExtensions.SolveWithDiagonal(matrix.Matrix, rightHandPart);
                        DoubleMatrixExtensions.SolveWithHighTriangle(matrix.Matrix, rightHandPart);
                        break;
                    }
                // The diagonal algorithm needs only the diagonal step.
                case DecompositionAlgorithm.DiagonalAlgorithm: {

                        DoubleMatrixExtensions.SolveWithDiagonal(matrix.Matrix, rightHandPart);
                        break;
                    }
            }
        }
    }
}

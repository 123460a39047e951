/*
 * Checks the Double solvers: triangular and diagonal solves of the CRCS and Diagonal formats, the
 * incomplete LU, LDLt and diagonal decompositions, and the GMRES solver with and without a
 * preconditioner. Each result is judged by the residual against the dense operator that the solve
 * is meant to invert, computed with Formats.MaxResidual, rather than by comparison with a fixed
 * answer. The remaining assertions check that mismatched sizes, an unknown algorithm, missing or
 * mistyped parameters and null arguments are refused.
 */
using System;
using System.Collections.Generic;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Sequential;
using Xunit;

namespace LanneRen.Mathematics.LinearAlgebra.Tests
{
    public class SolverTests
    {
        /// <summary>
        /// Every cell is nonzero, so the CRCS pattern that Formats.Crcs builds from it is full, and
        /// the incomplete factorization has no fill to drop.
        /// </summary>
        private static readonly Double[,] Full = { { 4, -1, 2 }, { 1, 5, -2 }, { -3, 2, 6 } };
        private static readonly Double[,] SymmetricFull = { { 4, 1, -2 }, { 1, 5, 2 }, { -2, 2, 6 } };

        /// <summary>
        /// A nonsymmetric system whose pattern misses cells that its LU factors fill, so the
        /// incomplete LU is only a preconditioner.
        /// </summary>
        private static readonly Double[,] Sparse =
        {
            { 4, -1, 0, 0, 1 },
            { -2, 5, -1, 0, 0 },
            { 0, -1, 6, 2, 0 },
            { 1, 0, -2, 5, -1 },
            { 0, 2, 0, -1, 4 },
        };

        public static TheoryData<String> TriangularFormats
        {
            get { return new TheoryData<String> { "CrcsSparse", "CrcsSparseSymmetric", "Diagonal" }; }
        }

        [Theory]
        [MemberData(nameof(TriangularFormats))]
        public void TriangularSolvesInvertTheirPartOfTheMatrix(String format)
        {
            // Each pair is a solve and a rule that gives the dense operator it inverts from the
            // row, the column and the matrix cell. The plain triangle variants use a unit
            // diagonal, the AndDiagonal variants use the matrix diagonal, and every other cell is
            // zero.
            var solves = new Tuple<Action<Matrix<Double>, DenseVector<Double>>, Func<Int32, Int32, Double, Double>>[]
            {
                Tuple.Create<Action<Matrix<Double>, DenseVector<Double>>, Func<Int32, Int32, Double, Double>>(DoubleMatrixExtensions.SolveWithLowTriangle, (r, c, m) => r > c ? m : r == c ? 1 : 0),
                Tuple.Create<Action<Matrix<Double>, DenseVector<Double>>, Func<Int32, Int32, Double, Double>>(DoubleMatrixExtensions.SolveWithLowTriangleAndDiagonal, (r, c, m) => r >= c ? m : 0),
                Tuple.Create<Action<Matrix<Double>, DenseVector<Double>>, Func<Int32, Int32, Double, Double>>(DoubleMatrixExtensions.SolveWithDiagonal, (r, c, m) => r == c ? m : 0),
                Tuple.Create<Action<Matrix<Double>, DenseVector<Double>>, Func<Int32, Int32, Double, Double>>(DoubleMatrixExtensions.SolveWithHighTriangle, (r, c, m) => r < c ? m : r == c ? 1 : 0),
                Tuple.Create<Action<Matrix<Double>, DenseVector<Double>>, Func<Int32, Int32, Double, Double>>(DoubleMatrixExtensions.SolveWithHighTriangleAndDiagonal, (r, c, m) => r <= c ? m : 0),
            };
            Matrix<Double> matrix = Formats.Filled(format);
            // Dense mirrors the upper cells of the symmetric format, so its high-triangle solves
            // are checked against the transposed lower triangle.
            Double[,] cells = Formats.Dense(matrix);

            foreach (var solve in solves)
            {
                var triangle = new Double[3, 3];
                for (Int32 row = 0; row < 3; row++)
                    for (Int32 column = 0; column < 3; column++)
                        triangle[row, column] = solve.Item2(row, column, cells[row, column]);
                // The solve overwrites its vector in place, so a fresh right-hand side is built
                // for each solve and a second copy is passed to the residual.
                DenseVector<Double> solution = Formats.Vector(1, -2, 3);

                solve.Item1(matrix, solution);

                Assert.True(Formats.MaxResidual(triangle, solution, Formats.Vector(1, -2, 3)) < 1e-12);
            }

            // CrsSparse has no provider for SolveWithDiagonal, so the call is refused instead of
            // computed.
            Assert.Throws<NotFoundOperationsProviderException>(() => Formats.Create("CrsSparse").SolveWithDiagonal(Formats.Vector(1, 2, 3)));
        }

        [Fact]
        public void DecompositionsOfAFullPatternSolveExactly()
        {
            DenseVector<Double> rightHandPart = Formats.Vector(1, -2, 3);
            // Each entry pairs a dense matrix with a factorization of the same values. With every
            // cell in the pattern, the residual must stay below 1e-12. The symmetric matrix uses
            // begins {0, 0, 1, 3}, the whole lower triangle, and From writes the lower half of
            // SymmetricFull into it.
            var decompositions = new Tuple<Double[,], DecompositionMatrix<Double>>[]
            {
                Tuple.Create(Full, Formats.Crcs(Full).DecomposeByIncompleteLU()),
                Tuple.Create(SymmetricFull, Formats.From(new CrcsSparseSymmetricMatrix<Double>(new[] { 0, 0, 1, 3 }, new[] { 0, 0, 1 }), SymmetricFull).DecomposeByIncompleteLdlt()),
                Tuple.Create(new Double[,] { { 2, 0, 0 }, { 0, 4, 0 }, { 0, 0, -5 } }, Formats.From(new DiagonalMatrix<Double>(3), new Double[,] { { 2, 0, 0 }, { 0, 4, 0 }, { 0, 0, -5 } }).DecomposeByDiagonal()),
            };

            foreach (var decomposition in decompositions)
            {
                // Solve works in place, so each decomposition gets its own clone of the right-hand
                // side.
                DenseVector<Double> solution = rightHandPart.Clone();
                decomposition.Item2.Solve(solution);
                Assert.True(Formats.MaxResidual(decomposition.Item1, solution, rightHandPart) < 1e-12);
            }

            Assert.Throws<IncompatibleMatrixVectorException>(() => decompositions[0].Item2.Solve(Formats.Vector(1, 2)));
            // 7 is cast to DecompositionAlgorithm; the constructor accepts it, and the refusal
            // comes from Solve.
            Assert.Throws<NotSupportedDecompositionAlgorithmException>(() => new DecompositionMatrix<Double>(Formats.Crcs(Full), (DecompositionAlgorithm)7).Solve(Formats.Vector(1, 2, 3)));
            // The low begins have three entries and the high begins four, so the two triangles
            // disagree on size and decomposition refuses the matrix as non-square.
            var rectangular = new CrcsSparseMatrix<Double>(new[] { 0, 0, 1 }, new[] { 0 }, new[] { 0, 0, 1, 3 }, new[] { 0, 0, 1 });
            Assert.Throws<NonSquareMatrixException>(() => rectangular.DecomposeByIncompleteLU());
        }

        /// <summary>
        /// The spatial dimension is passed as Object, so a test can give a value of the wrong type,
        /// such as an Int64, and see Initialize refuse it. Every other Initialize argument is the
        /// same in each test.
        /// </summary>
        private static GmresSolver Solver(Object spatialDimension)
        {
            var solver = new GmresSolver();
            var parameters = new Dictionary<String, Object> { [GmresSolver.SpatialDimensionParameterName] = spatialDimension };
            solver.Initialize(5, new IterationsStopCriterion<Double>(200, 1e-12), parameters);
            return solver;
        }

        [Fact]
        public void GmresSolvesWithAndWithoutPreconditioner()
        {
            CrcsSparseMatrix<Double> matrix = Formats.Crcs(Sparse);
            var system = new Slae<Double>(matrix, Formats.Vector(1, 2, 3, 4, 5));
            GmresSolver solver = Solver(2);

            var solution = new DenseVector<Double>(5);
            // The three-argument overload takes no preconditioner; null as its last argument means
            // no initial solution.
            solver.Solve(system, solution, null);
            Assert.True(Formats.MaxResidual(Sparse, solution, system.RightHandPart) < 1e-10);

            var preconditioned = new DenseVector<Double>(5);
            // The factors are built from a clone, so the system keeps its own matrix object. On
            // the Sparse pattern they only approximate the matrix, and GMRES must still reach a
            // residual below 1e-10.
            solver.Solve(system, preconditioned, matrix.Clone().DecomposeByIncompleteLU(), null);
            Assert.True(Formats.MaxResidual(Sparse, preconditioned, system.RightHandPart) < 1e-10);

            // An initial solution that solves the system exactly gives a zero starting residual.
            DenseVector<Double> exact = Formats.Vector(1, 2, 3, 4, 5), product = new DenseVector<Double>(5), again = new DenseVector<Double>(5);
            matrix.Multiply(exact, product);
            solver.Solve(new Slae<Double>(matrix, product), again, exact);
            // Equality is exact, not within a tolerance, so the solver must return the initial
            // solution unchanged.
            Assert.Equal(exact.Values, again.Values);

            // So does a zero right-hand side with no initial solution, here preconditioned.
            solver.Solve(new Slae<Double>(matrix, new DenseVector<Double>(5)), again, matrix.Clone().DecomposeByIncompleteLU(), null);
            // again held the previous result before this call, so the all-zero check also shows
            // that the solver overwrote it.
            Assert.Equal(new Double[5], again.Values);
        }

        [Fact]
        public void GmresRefusesMissingParametersAndSizesThatDoNotFit()
        {
            // An empty parameter dictionary lacks the spatial dimension, so Initialize refuses it
            // before any solve.
            Assert.Throws<NotFoundSolverParameterException>(() => new GmresSolver().Initialize(5, new IterationsStopCriterion<Double>(1, 0.1), new Dictionary<String, Object>()));
            var typeError = Assert.Throws<SolverParameterTypeException>(() => Solver(2L));
            // The message gives the parameter name in lower case and the full names of the actual
            // and expected types.
            Assert.Contains("'spatialdimension' is of type 'System.Int64', but 'System.Int32'", typeError.Message);

            GmresSolver solver = Solver(2);
            var system = new Slae<Double>(Formats.Crcs(Sparse), Formats.Vector(1, 2, 3, 4, 5));
            Assert.Throws<ArgumentNullException>(() => solver.Solve(null, new DenseVector<Double>(5), null));
            // In the four-argument overload a null preconditioner is refused, whereas a null
            // initial solution is accepted.
            Assert.Throws<ArgumentNullException>(() => solver.Solve(system, new DenseVector<Double>(5), null, null));
            // A length-4 solution for a 5x5 system is refused here, and the next line refuses a
            // length-5 solution for a 3x3 system.
            Assert.Throws<IncompatibleMatrixVectorException>(() => solver.Solve(system, new DenseVector<Double>(4), null));
            Assert.Throws<IncompatibleMatrixVectorException>(() => solver.Solve(new Slae<Double>(Formats.Crcs(Full), Formats.Vector(1, 2, 3)), new DenseVector<Double>(5), null));
        }
    }
}

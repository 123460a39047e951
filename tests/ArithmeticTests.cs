/*
 * Checks matrix arithmetic against plain arithmetic on two-dimensional cell snapshots. Each ring
 * operation runs on a matrix of each listed format, and every cell is compared with the same
 * formula applied to values taken before the call. It also checks that a format, or a pair of
 * formats, with no registered provider is refused. Last, it checks that the matrix-vector product
 * of each format in Formats.Names matches a row-by-row sum.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Sequential;
using Xunit;

namespace LanneRen.Mathematics.LinearAlgebra.Tests
{
    public class ArithmeticTests
    {
        public static TheoryData<String> RingFormats
        {
            // The six formats that take part in ring arithmetic; CrsSparse is left out, and the
            // refusal test below shows that it throws.
            get { return new TheoryData<String> { "CMDense", "RMDense", "CMFlattenDense", "RMFlattenDense", "DenseSymmetric", "Diagonal" }; }
        }

        [Theory]
        [MemberData(nameof(RingFormats))]
        public void RingArithmeticThroughMatrixMatchesDenseComputation(String format)
        {
            // Each pair holds the matrix call and the per-cell formula it must match, with x from
            // a and y from b. A scalar before b scales a and a scalar after b scales b, so
            // Add(2.0, b, 3.0) on x = 1, y = 0.5 gives 2 * 1 + 3 * 0.5 = 3.5.
            var operations = new Tuple<Action<Matrix<Double>, Matrix<Double>>, Func<Double, Double, Double>>[]
            {
                Tuple.Create<Action<Matrix<Double>, Matrix<Double>>, Func<Double, Double, Double>>((a, b) => a.Add(2.0), (x, y) => x + 2),
                Tuple.Create<Action<Matrix<Double>, Matrix<Double>>, Func<Double, Double, Double>>((a, b) => a.Multiply(3.0), (x, y) => 3 * x),
                Tuple.Create<Action<Matrix<Double>, Matrix<Double>>, Func<Double, Double, Double>>((a, b) => a.Add(b), (x, y) => x + y),
                Tuple.Create<Action<Matrix<Double>, Matrix<Double>>, Func<Double, Double, Double>>((a, b) => a.Add(2.0, b), (x, y) => 2 * x + y),
                Tuple.Create<Action<Matrix<Double>, Matrix<Double>>, Func<Double, Double, Double>>((a, b) => a.Add(b, 3.0), (x, y) => x + 3 * y),
                Tuple.Create<Action<Matrix<Double>, Matrix<Double>>, Func<Double, Double, Double>>((a, b) => a.Add(2.0, b, 3.0), (x, y) => 2 * x + 3 * y),
                Tuple.Create<Action<Matrix<Double>, Matrix<Double>>, Func<Double, Double, Double>>((a, b) => a.Subtract(b), (x, y) => x - y),
                Tuple.Create<Action<Matrix<Double>, Matrix<Double>>, Func<Double, Double, Double>>((a, b) => a.Subtract(2.0, b), (x, y) => 2 * x - y),
                Tuple.Create<Action<Matrix<Double>, Matrix<Double>>, Func<Double, Double, Double>>((a, b) => a.Subtract(b, 3.0), (x, y) => x - 3 * y),
                Tuple.Create<Action<Matrix<Double>, Matrix<Double>>, Func<Double, Double, Double>>((a, b) => a.Subtract(2.0, b, 3.0), (x, y) => 2 * x - 3 * y),
            };

            foreach (var operation in operations)
            {
                // Fresh matrices on each pass keep one operation's result from feeding into the
                // next.
                Matrix<Double> a = Formats.Filled(format);
                Matrix<Double> b = Formats.Filled(format, (row, column) => 0.5 - row + 2 * column);
                // The snapshots are taken before the call because the call changes a in place and
                // the formulas need its old values.
                Double[,] x = Formats.Dense(a), y = Formats.Dense(b);

                operation.Item1(a, b);

                // A diagonal matrix stores no cell off its diagonal, so those stay zero.
                for (Int32 row = 0; row < Formats.Size; row++)
                    for (Int32 column = 0; column < Formats.Size; column++)
                        Assert.Equal(a is DiagonalMatrix<Double> && row != column ? 0.0 : operation.Item2(x[row, column], y[row, column]), a.GetAt(row, column));
            }
        }

        [Fact]
        public void RingArithmeticOnAFormatWithoutProviderIsRefused()
        {
            Matrix<Double> sparse = Formats.Create("CrsSparse");

            // Both the scalar form and the matrix form are refused for the sparse format.
            Assert.Throws<NotFoundOperationsProviderException>(() => sparse.Add(1.0));
            Assert.Throws<NotFoundOperationsProviderException>(() => sparse.Add(sparse));
            // Two dense formats are refused as a pair even though each takes part in ring
            // arithmetic on its own.
            Assert.Throws<NotFoundOperationsProviderException>(() => Formats.Create("CMDense").Subtract(Formats.Create("RMDense")));
        }

        [Theory]
        [MemberData(nameof(Formats.Names), MemberType = typeof(Formats))]
        public void MatrixVectorProductMatchesDenseComputation(String format)
        {
            Matrix<Double> matrix = Formats.Filled(format);
            Double[,] cells = Formats.Dense(matrix);
            // The three multiplier entries pair with the three columns read from cells below, so
            // row r must equal cells[r, 0] * 1 + cells[r, 1] * -2 + cells[r, 2] * 0.5.
            var multiplier = new DenseVector<Double>(3);
            multiplier.Values[0] = 1;
            multiplier.Values[1] = -2;
            multiplier.Values[2] = 0.5;
            var result = new DenseVector<Double>(3);

            matrix.Multiply(multiplier, result);

            // Comparing to 12 decimal places lets a format sum the terms in a different order.
            for (Int32 row = 0; row < Formats.Size; row++)
                Assert.Equal(cells[row, 0] - 2 * cells[row, 1] + 0.5 * cells[row, 2], result.Values[row], 12);

            // A diagonal matrix may scale the multiplier in place.
            if (matrix is DiagonalMatrix<Double>)
            {
                matrix.Multiply(multiplier, multiplier);
                // The in-place product must equal exactly the product written to the separate
                // vector above.
                Assert.Equal(result.Values, multiplier.Values);
            }
        }
    }
}

/*
 * Checks clone, clear, row clear, column clear and assign on each matrix format through the shared
 * extension methods, comparing every cell of the Formats.Size square with its expected value.
 * Clone and clear are chained, so clearing the original must leave the clone intact; the row and
 * column clears then run on the clone. A matrix type with no registered providers checks that each
 * extension call is refused. Assign is checked per format, copying a smaller source into a filled
 * target.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Sequential;
using Xunit;

namespace LanneRen.Mathematics.LinearAlgebra.Tests
{
    public class ClearCloneAssignTests
    {
        private static void AssertCells(Matrix<Double> matrix, Func<Int32, Int32, Double> expected)
        {
            for (Int32 row = 0; row < Formats.Size; row++)
                for (Int32 column = 0; column < Formats.Size; column++)
                    Assert.Equal(expected(row, column), matrix.GetAt(row, column));
        }

        [Theory]
        [MemberData(nameof(Formats.Names), MemberType = typeof(Formats))]
        public void CloneAndClearsThroughMatrixWorkOnEveryFormat(String format)
        {
            Matrix<Double> matrix = Formats.Filled(format);
            Boolean symmetric = Formats.IsSymmetric(matrix);

            Matrix<Double> clone = matrix.Clone();
            // The clone must have the exact same runtime type, not merely be a Matrix<Double>.
            Assert.IsType(matrix.GetType(), clone);
            matrix.Clear();
            AssertCells(matrix, (row, column) => 0.0);
            // The clone keeps its filled values after the original is cleared, so the two do not
            // share storage.
            AssertCells(clone, (row, column) => Formats.Expected(clone, row, column));

            // In a symmetric format row k and column k are the same cells.
            clone.ClearRow(1);
            AssertCells(clone, (row, column) => row == 1 || (symmetric && column == 1) ? 0.0 : Formats.Expected(clone, row, column));
            clone.ClearColumn(2);
            // Row 1 stays cleared from the earlier call. In a symmetric format, clearing column 2
            // also clears row 2, so cell (2, 0) is zero there but keeps its value in the other
            // formats.
            AssertCells(clone, (row, column) => row == 1 || column == 2 || (symmetric && (column == 1 || row == 2)) ? 0.0 : Formats.Expected(clone, row, column));
        }

        /// <summary>
        /// A 1 by 1 format that the extension methods find no provider for.
        /// </summary>
        private sealed class UnregisteredMatrix : Matrix<Double>
        {
            public UnregisteredMatrix()
                : base(1, 1)
            {
            }
        }

        [Fact]
        public void FormatWithoutProvidersIsRefusedByMatrixExtensions()
        {
            var matrix = new UnregisteredMatrix();
            // Element access, clone and each kind of clear are all covered, and each must fail
            // with the same message prefix.
            Action[] calls = { () => matrix.GetAt(0, 0), () => matrix.SetAt(1.0, 0, 0), () => matrix.Clone(), matrix.Clear, () => matrix.ClearRow(0), () => matrix.ClearColumn(0) };

            foreach (Action call in calls)
                Assert.StartsWith("MatrixExtensions has no operations provider", Assert.Throws<NotFoundOperationsProviderException>(call).Message);
        }

        [Fact]
        public void AssignCopiesTheSharedLeadingBlock()
        {
            var cmSource = CMDenseMatrixExtensions.Create<Double>(2, 2);
            var rmSource = RMDenseMatrixExtensions.Create<Double>(2, 2);
            var cmFlattenSource = new CMFlattenDenseMatrix<Double>(2, 2);
            var rmFlattenSource = new RMFlattenDenseMatrix<Double>(2, 2);
            var symmetricSource = new DenseSymmetricMatrix<Double>(2);
            var diagonalSource = new DiagonalMatrix<Double>(2);
            // Every source is 2 by 2 and holds 5 at (1, 1); the final check expects its other
            // cells to be zero.
            Matrix<Double>[] sources = { cmSource, rmSource, cmFlattenSource, rmFlattenSource, symmetricSource, diagonalSource };
            foreach (Matrix<Double> source in sources)
                source.SetAt(5.0, 1, 1);

            var cm = (CMDenseMatrix<Double>)Formats.Filled("CMDense");
            cm.Assign(cmSource);
            var rm = (RMDenseMatrix<Double>)Formats.Filled("RMDense");
            rm.Assign(rmSource);
            var cmFlatten = (CMFlattenDenseMatrix<Double>)Formats.Filled("CMFlattenDense");
            cmFlatten.Assign(cmFlattenSource);
            var rmFlatten = (RMFlattenDenseMatrix<Double>)Formats.Filled("RMFlattenDense");
            rmFlatten.Assign(rmFlattenSource);
            var symmetric = (DenseSymmetricMatrix<Double>)Formats.Filled("DenseSymmetric");
            symmetric.Assign(symmetricSource);
            var diagonal = (DiagonalMatrix<Double>)Formats.Filled("Diagonal");
            diagonal.Assign(diagonalSource);

            // Assigning from the smaller source overwrites only the leading 2 by 2 block of the
            // filled target and leaves every other cell at its Formats.Expected value.
            foreach (Matrix<Double> target in new Matrix<Double>[] { cm, rm, cmFlatten, rmFlatten, symmetric, diagonal })
                AssertCells(target, (row, column) => row < 2 && column < 2 ? (row == 1 && column == 1 ? 5.0 : 0.0) : Formats.Expected(target, row, column));
        }
    }
}

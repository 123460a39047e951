/*
 * Checks operations that map a small block into a larger matrix through a row map and a column
 * map, so block cell (i, j) lands on target cell (rows[i], columns[j]). Check runs the add,
 * add-with-factor, subtract and subtract-with-factor variants of one format against the same dense
 * computation, so all formats share one definition of a correct result. Further tests cover
 * several cases: the symmetric formats, which take only the block's lower half and mirror it;
 * assignment with maps in descending order; cells outside a sparse pattern; and indexes beyond the
 * target's size.
 */
using System;
using LanneRen.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Sequential;
using Xunit;

namespace LanneRen.Mathematics.LinearAlgebra.Tests
{
    public class SubmatrixTests
    {
        /// <summary>
        /// Block is not symmetric, so a transposed scatter changes the result; SymmetricBlock is
        /// used where the block or target format is symmetric.
        /// </summary>
        private static readonly Double[,] Block = { { 1, 2 }, { 4, 3 } };
        private static readonly Double[,] SymmetricBlock = { { 1, 2 }, { 2, 3 } };

        /// <summary>
        /// Runs the four scatters of a format into a filled 3x3 target and compares every cell
        /// with the plain computation <c>target[rows[i], columns[j]] += factor * block[i, j]</c>.
        /// </summary>
        private static void Check<TMatrix, TBlock>(
            String format, Int32[] rows, Int32[] columns, TBlock block,
            Action<TMatrix, Int32[], Int32[], TBlock> add, Action<TMatrix, Int32[], Int32[], TBlock, Double> addWithFactor,
            Action<TMatrix, Int32[], Int32[], TBlock> subtract, Action<TMatrix, Int32[], Int32[], TBlock, Double> subtractWithFactor)
            where TMatrix : Matrix<Double>
            where TBlock : Matrix<Double>
        {
            // Item1 is the net factor each scatter applies: 1 and 2 for the additions, -1 and -2
            // for the subtractions, with both factored variants passing 2.
            var scatters = new Tuple<Double, Action<TMatrix>>[]
            {
                Tuple.Create<Double, Action<TMatrix>>(1, target => add(target, rows, columns, block)),
                Tuple.Create<Double, Action<TMatrix>>(2, target => addWithFactor(target, rows, columns, block, 2)),
                Tuple.Create<Double, Action<TMatrix>>(-1, target => subtract(target, rows, columns, block)),
                Tuple.Create<Double, Action<TMatrix>>(-2, target => subtractWithFactor(target, rows, columns, block, 2)),
            };
            // The block is read through the generic GetAt, so a packed symmetric block contributes
            // its mirrored upper cells as well.
            Double[,] blockCells = Formats.Dense(block);

            foreach (var scatter in scatters)
            {
                // A fresh target for each scatter keeps one run from feeding the next. Starting
                // from Value cells rather than zeros shows that existing entries are added to, not
                // overwritten.
                var target = (TMatrix)Formats.Filled(format);
                Double[,] expected = Formats.Dense(target);
                for (Int32 i = 0; i < rows.Length; i++)
                {
                    for (Int32 j = 0; j < columns.Length; j++)
                    {
                        // For a nonsymmetric target, each block cell is added at its mapped cell.
                        // With rows {2, 0}, columns {2, 1} and factor 2, block cell (0, 1) = 2
                        // goes to (2, 1), which rises from 22 to 26.
                        if (!Formats.IsSymmetric(target))
                            expected[rows[i], columns[j]] += scatter.Item1 * blockCells[i, j];
                        else if (j <= i)
                        {
                            // A symmetric target takes only the block's lower half, j <= i. An
                            // off-diagonal cell also lands on its mirror, because Dense reads
                            // upper cells from the lower ones. A diagonal cell must be counted
                            // only once.
                            expected[rows[i], columns[j]] += scatter.Item1 * blockCells[i, j];
                            if (rows[i] != columns[j])
                                expected[columns[j], rows[i]] += scatter.Item1 * blockCells[i, j];
                        }
                    }
                }

                scatter.Item2(target);

                // The whole 3x3 matrix is compared, so a write to an unmapped cell fails the check
                // as well.
                Assert.Equal(expected, Formats.Dense(target));
            }
        }

        [Fact]
        public void ScattersOfEveryFormatMatchDenseComputation()
        {
            // Neither map is ascending, so the scatters must follow the maps rather than rely on
            // sorted indexes.
            Int32[] rows = { 2, 0 };
            Int32[] columns = { 2, 1 };
            // A symmetric map uses one list for rows and columns. With {2, 0}, block cell (1, 0)
            // maps to (0, 2), above the diagonal.
            Int32[] symmetric = { 2, 0 };
            // From sets only nonzero stored cells; these blocks have no zeros, so every block cell
            // is set.
            var cm = Formats.From(CMDenseMatrixExtensions.Create<Double>(2, 2), Block);
            var rm = Formats.From(RMDenseMatrixExtensions.Create<Double>(2, 2), Block);
            var cmFlatten = Formats.From(new CMFlattenDenseMatrix<Double>(2, 2), Block);
            var rmFlatten = Formats.From(new RMFlattenDenseMatrix<Double>(2, 2), Block);
            var packed = Formats.From(new DenseSymmetricMatrix<Double>(2), SymmetricBlock);

            Check<CMDenseMatrix<Double>, CMDenseMatrix<Double>>("CMDense", rows, columns, cm,
                DoubleCMDenseMatrixExtensions.Add, DoubleCMDenseMatrixExtensions.Add, DoubleCMDenseMatrixExtensions.Subtract, DoubleCMDenseMatrixExtensions.Subtract);
            Check<RMDenseMatrix<Double>, RMDenseMatrix<Double>>("RMDense", rows, columns, rm,
                DoubleRMDenseMatrixExtensions.Add, DoubleRMDenseMatrixExtensions.Add, DoubleRMDenseMatrixExtensions.Subtract, DoubleRMDenseMatrixExtensions.Subtract);
            Check<CMFlattenDenseMatrix<Double>, CMFlattenDenseMatrix<Double>>("CMFlattenDense", rows, columns, cmFlatten,
                DoubleCMFlattenDenseMatrixExtensions.Add, DoubleCMFlattenDenseMatrixExtensions.Add, DoubleCMFlattenDenseMatrixExtensions.Subtract, DoubleCMFlattenDenseMatrixExtensions.Subtract);
            Check<RMFlattenDenseMatrix<Double>, RMFlattenDenseMatrix<Double>>("RMFlattenDense", rows, columns, rmFlatten,
                DoubleRMFlattenDenseMatrixExtensions.Add, DoubleRMFlattenDenseMatrixExtensions.Add, DoubleRMFlattenDenseMatrixExtensions.Subtract, DoubleRMFlattenDenseMatrixExtensions.Subtract);
            Check<DenseSymmetricMatrix<Double>, DenseSymmetricMatrix<Double>>("DenseSymmetric", symmetric, symmetric, packed,
                DoubleDenseSymmetricMatrixExtensions.Add, DoubleDenseSymmetricMatrixExtensions.Add, DoubleDenseSymmetricMatrixExtensions.Subtract, DoubleDenseSymmetricMatrixExtensions.Subtract);
            // Each sparse format is given blocks in the dense layouts that match its orientation:
            // row-major blocks for CRS, column-major ones for CCS, and a row-major flattened block
            // for CRCS.
            Check<CrsSparseMatrix<Double>, RMDenseMatrix<Double>>("CrsSparse", rows, columns, rm,
                DoubleCrsSparseMatrixExtensions.Add, DoubleCrsSparseMatrixExtensions.Add, DoubleCrsSparseMatrixExtensions.Subtract, DoubleCrsSparseMatrixExtensions.Subtract);
            Check<CrsSparseMatrix<Double>, RMFlattenDenseMatrix<Double>>("CrsSparse", rows, columns, rmFlatten,
                DoubleCrsSparseMatrixExtensions.Add, DoubleCrsSparseMatrixExtensions.Add, DoubleCrsSparseMatrixExtensions.Subtract, DoubleCrsSparseMatrixExtensions.Subtract);
            Check<CcsSparseMatrix<Double>, CMDenseMatrix<Double>>("CcsSparse", rows, columns, cm,
                DoubleCcsSparseMatrixExtensions.Add, DoubleCcsSparseMatrixExtensions.Add, DoubleCcsSparseMatrixExtensions.Subtract, DoubleCcsSparseMatrixExtensions.Subtract);
            Check<CcsSparseMatrix<Double>, CMFlattenDenseMatrix<Double>>("CcsSparse", rows, columns, cmFlatten,
                DoubleCcsSparseMatrixExtensions.Add, DoubleCcsSparseMatrixExtensions.Add, DoubleCcsSparseMatrixExtensions.Subtract, DoubleCcsSparseMatrixExtensions.Subtract);
            Check<CrcsSparseMatrix<Double>, RMFlattenDenseMatrix<Double>>("CrcsSparse", rows, columns, rmFlatten,
                DoubleCrcsSparseMatrixExtensions.Add, DoubleCrcsSparseMatrixExtensions.Add, DoubleCrcsSparseMatrixExtensions.Subtract, DoubleCrcsSparseMatrixExtensions.Subtract);
            // Symmetric CRCS refuses a mapped cell above the diagonal, so its rows ascend.
            Check<CrcsSparseSymmetricMatrix<Double>, DenseSymmetricMatrix<Double>>("CrcsSparseSymmetric", new[] { 0, 2 }, new[] { 0, 2 }, packed,
                DoubleCrcsSparseSymmetricMatrixExtensions.Add, DoubleCrcsSparseSymmetricMatrixExtensions.Add, DoubleCrcsSparseSymmetricMatrixExtensions.Subtract, DoubleCrcsSparseSymmetricMatrixExtensions.Subtract);
        }

        [Fact]
        public void PackedSymmetricAssignSwapsAMappedCellAboveTheDiagonal()
        {
            // The target starts with zeros in every cell, so the expected array shows only what
            // Assign writes.
            var target = new DenseSymmetricMatrix<Double>(3);

            // Block cell (0, 0) = 1 goes to (2, 2) and (1, 1) = 3 goes to (0, 0). Cell (1, 0) = 2
            // maps to (0, 2), above the diagonal, and is stored at (2, 0) instead, so both (0, 2)
            // and (2, 0) read 2.
            target.Assign(new[] { 2, 0 }, new[] { 2, 0 }, Formats.From(new DenseSymmetricMatrix<Double>(2), SymmetricBlock));

            Assert.Equal(new Double[,] { { 3, 0, 2 }, { 0, 0, 0 }, { 2, 0, 1 } }, Formats.Dense(target));
        }

        [Fact]
        public void SparseAssignTakesRowMapsInAnyOrder()
        {
            // Begins {0, 2} with indexes {0, 1} make a single column holding rows 0 and 1, so
            // every mapped cell is in the pattern.
            var target = new CcsSparseMatrix<Double>(2, 1, new[] { 0, 2 }, new[] { 0, 1 });
            // Rows {1, 0} reverse the block: 5 from block row 0 lands in row 1, and 7 lands in row
            // 0.
            target.Assign(new[] { 1, 0 }, new[] { 0 }, Formats.From(CMDenseMatrixExtensions.Create<Double>(2, 1), new Double[,] { { 5 }, { 7 } }));
            Assert.Equal(new Double[,] { { 7 }, { 5 } }, Formats.Dense(target));

            // A second Assign replaces the earlier values rather than adding to them, here from a
            // flattened column-major block.
            target.Assign(new[] { 1, 0 }, new[] { 0 }, Formats.From(new CMFlattenDenseMatrix<Double>(2, 1), new Double[,] { { 1 }, { 2 } }));
            Assert.Equal(new Double[,] { { 2 }, { 1 } }, Formats.Dense(target));

            var rowTarget = new CrsSparseMatrix<Double>(2, 2, new[] { 0, 2, 4 }, new[] { 0, 1, 0, 1 });
            // Both maps are reversed, so block cell (0, 1) = 2 goes to (1, 0) and (1, 0) = 4 goes
            // to (0, 1); the result is the block turned through half a turn.
            rowTarget.Assign(new[] { 1, 0 }, new[] { 1, 0 }, Formats.From(RMDenseMatrixExtensions.Create<Double>(2, 2), Block));
            Assert.Equal(new Double[,] { { 3, 4 }, { 2, 1 } }, Formats.Dense(rowTarget));

            var diagonalPattern = new CrsSparseMatrix<Double>(2, 2, new[] { 0, 1, 2 }, new[] { 0, 1 });
            // Cell (0, 1) lies outside a pattern that holds only the diagonal, so Assign refuses
            // it just as SetAt does.
            Assert.Throws<ReadOnlyMatrixElementException>(() => diagonalPattern.Assign(new[] { 0 }, new[] { 1 }, Formats.From(new RMFlattenDenseMatrix<Double>(1, 1), new Double[,] { { 1 } })));
        }

        [Fact]
        public void OutOfRangeMapsAreRefusedWithTheBadIndex()
        {
            // Create gives this format a 3x3 pattern, so 5 is past the last index, 2.
            var symmetric = (CrcsSparseSymmetricMatrix<Double>)Formats.Create("CrcsSparseSymmetric");
            var packed = Formats.From(new DenseSymmetricMatrix<Double>(2), SymmetricBlock);
            Action[] symmetricScatters =
            {
                () => symmetric.Add(new[] { 0, 2 }, new[] { 0, 5 }, packed),
                () => symmetric.Add(new[] { 0, 2 }, new[] { 0, 5 }, packed, 2),
                () => symmetric.Subtract(new[] { 0, 2 }, new[] { 0, 5 }, packed),
                () => symmetric.Subtract(new[] { 0, 2 }, new[] { 0, 5 }, packed, 2),
            };
            foreach (Action scatter in symmetricScatters)
            {
                // The exception carries the bad index as its ActualValue, and its message names
                // the index's position in the map, here element 1.
                var error = Assert.Throws<ElementIndexIsOutOfRangeException>(scatter);
                Assert.Equal(5, error.ActualValue);
                Assert.Contains("Indexes[1]' is 5", error.Message);
            }

            // A mapped cell above the diagonal stays refused.
            Assert.Throws<ReadOnlyMatrixElementException>(() => symmetric.Add(new[] { 2, 0 }, new[] { 2, 0 }, packed));

            // Row map {0, 3} sends block row 1 to row 3, one past the last row of the 3x3 target.
            var dense = (CMDenseMatrix<Double>)Formats.Create("CMDense");
            var rowError = Assert.Throws<ElementIndexIsOutOfRangeException>(() => dense.Add(new[] { 0, 3 }, new[] { 0, 1 }, Formats.From(CMDenseMatrixExtensions.Create<Double>(2, 2), Block)));
            Assert.Equal(3, rowError.ActualValue);
        }
    }
}

/*
 * Checks reading and writing single elements across the ten formats that Formats builds. One
 * theory fills every stored cell and reads all nine cells back through two routes, the format's
 * own GetAt overload and the generic one. Another checks that an index past either bound is
 * refused with a message naming the index and its range. A fact checks that sparse and diagonal
 * matrices accept writes inside their pattern and refuse them outside it.
 */
using System;
using LanneRen.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Sequential;
using Xunit;

namespace LanneRen.Mathematics.LinearAlgebra.Tests
{
    public class ElementAccessTests
    {
        [Theory]
        [MemberData(nameof(Formats.Names), MemberType = typeof(Formats))]
        public void SetAtThroughMatrixIsReadBackByTypedAndGenericGetAt(String format)
        {
            Matrix<Double> matrix = Formats.Filled(format);

            for (Int32 row = 0; row < Formats.Size; row++)
            {
                for (Int32 column = 0; column < Formats.Size; column++)
                {
                    // Expected mirrors lower values into the upper cells of symmetric formats and
                    // gives zero off the diagonal of a Diagonal matrix, so cell (0, 2) of
                    // DenseSymmetric must read Value(2, 0) = 21.
                    Double expected = Formats.Expected(matrix, row, column);
                    Assert.Equal(expected, Formats.TypedGetAt(matrix, row, column));
                    Assert.Equal(expected, matrix.GetAt(row, column));
                }
            }
        }

        [Theory]
        [MemberData(nameof(Formats.Names), MemberType = typeof(Formats))]
        public void IndexOutOfRangeNamesTheIndexAndBounds(String format)
        {
            Matrix<Double> matrix = Formats.Create(format);

            // Size is 3, so the valid range is 0 to 2 and 3 is the first row index past it.
            var rowError = Assert.Throws<ElementIndexIsOutOfRangeException>(() => matrix.GetAt(3, 0));
            Assert.Equal("rowIndex", rowError.ParamName);
            Assert.Contains("'rowIndex' is 3, but it must lie between 0 and 2", rowError.Message);

            var columnError = Assert.Throws<ElementIndexIsOutOfRangeException>(() => matrix.SetAt(1.0, 0, -1));
            Assert.Contains("'columnIndex' is -1, but it must lie between 0 and 2", columnError.Message);
        }

        [Fact]
        public void SparseSetAtOutsideThePatternIsRefused()
        {
            // Begins {0, 1, 2} with indexes {0, 1} give row 0 only column 0 and row 1 only column
            // 1, a 2x2 pattern holding just the diagonal.
            Int32[] diagonalOnly = { 0, 1, 2 };
            Int32[] diagonalIndexes = { 0, 1 };
            // Three zero begins with no indexes leave both triangles empty, so the two CRCS
            // matrices are 2x2 with only their diagonal writable.
            Int32[] noTriangle = { 0, 0, 0 };
            Matrix<Double>[] matrices =
            {
                new CrsSparseMatrix<Double>(2, 2, diagonalOnly, diagonalIndexes),
                new CcsSparseMatrix<Double>(2, 2, diagonalOnly, diagonalIndexes),
                new CrcsSparseMatrix<Double>(noTriangle, new Int32[0], noTriangle, new Int32[0]),
                new CrcsSparseSymmetricMatrix<Double>(noTriangle, new Int32[0]),
                new DiagonalMatrix<Double>(2),
            };

            foreach (Matrix<Double> matrix in matrices)
            {
                matrix.SetAt(4.0, 1, 1);
                Assert.Equal(4.0, matrix.GetAt(1, 1));
                // A cell outside the pattern still reads as zero; only writing to it is refused,
                // in both triangles.
                Assert.Equal(0.0, matrix.GetAt(1, 0));
                var error = Assert.Throws<ReadOnlyMatrixElementException>(() => matrix.SetAt(1.0, 1, 0));
                Assert.Contains("row 1 and column 0", error.Message);
                Assert.Throws<ReadOnlyMatrixElementException>(() => matrix.SetAt(1.0, 0, 1));
            }
        }
    }
}

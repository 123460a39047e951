/*
 * Updates, multiplies and factors a sparse double matrix whose diagonal, strict lower part and
 * strict upper part live in separate arrays. The lower part is packed row by row, with each row's
 * span given by LowTriangleRowsBegins and holding column indexes. The upper part is packed column
 * by column, with each span given by HighTriangleColumnsBegins and holding row indexes. The Add
 * and Subtract overloads scatter a row-major dense block into chosen rows and columns without
 * changing which entries exist, Multiply forms a matrix-vector product, and
 * DecomposeByIncompleteLU overwrites the values with Crout-style factors on the same pattern. The
 * forward and back solvers then rewrite a right-hand vector in place, so after a decomposition,
 * SolveWithLowTriangleAndDiagonal followed by SolveWithHighTriangle applies the inverse of the
 * stored factors.
 */
using System;
using System.Globalization;
using LanneRen.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Provide extensions for <see cref="CrcsSparseMatrix{T}" /> of <see cref="double" />.
    /// </summary>
    public static class DoubleCrcsSparseMatrixExtensions
    {
        #region Add

        /// <summary>
        /// Add dense matrix to sparse matrix.
        /// </summary>
        /// <param name="augend">Left matrix.</param>
        /// <param name="augendRowsIndexes">Rows indexes in the left matrix.</param>
        /// <param name="augendColumnsIndexes">Columns indexes in the left matrix.</param>
        /// <param name="addend">Right matrix.</param>
        /// <exception cref="ArgumentNullException">One of the parameters is null.</exception>
        /// <exception cref="ReadOnlyMatrixElementException" />
        /// <exception cref="ElementIndexIsOutOfRangeException">One of the indexes are out of matrice's range.</exception>
        public static void Add(this CrcsSparseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes,
                               RMFlattenDenseMatrix<double> addend)
        {
            // All four arguments are checked before any element is touched, so a null argument
            // leaves the augend unchanged.
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }

            if (augendRowsIndexes == null)
            {
                throw new ArgumentNullException("augendRowsIndexes");
            }

            if (augendColumnsIndexes == null)
            {
                throw new ArgumentNullException("augendColumnsIndexes");
            }

            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }

            int augendRowsCount = augend.RowsCount;
            int augendColumnsCount = augend.ColumnsCount;

            // The lower part is searched inside a row's span and the upper part inside a column's
            // span, which is why both kinds of begin arrays are taken here.
            var lowTriangleRowsBegins = augend.LowTriangleRowsBegins;
            var lowTriangleColumnsIndexes = augend.LowTriangleColumnsIndexes;
            var highTriangleColumnsBegins = augend.HighTriangleColumnsBegins;
            var highTriangleRowsIndexes = augend.HighTriangleRowsIndexes;

            var diagonalValues = augend.DiagonalValues;
            var lowTriangleValues = augend.LowTriangleValues;
            var highTriangleValues = augend.HighTriangleValues;

            // The addend is flat and row-major: element (r, c) sits at r * ColumnsCount + c.
            var addendArray = addend.Values;
            var addendColumnsCount = addend.ColumnsCount;

            // Only the overlap is processed: addend rows or columns beyond the index arrays, and
            // indexes beyond the addend's size, are ignored without error. For example, a 3 by 4
            // addend with 2 row indexes and 5 column indexes updates a 2 by 4 block.
            int maxRow = Math.Min(addend.RowsCount, augendRowsIndexes.Length);
            int maxColumn = Math.Min(addendColumnsCount, augendColumnsIndexes.Length);

            for (int row = 0; row < maxRow; row++)
            {
                int augendRow = augendRowsIndexes[row];

                // Each target row is validated just before its inner loop, so an out-of-range
                // index throws after earlier rows have already been added, and the augend stays
                // partly updated.
                if (augendRow < 0 || augendRowsCount <= augendRow)
                {
                    throw new ElementIndexIsOutOfRangeException(string.Format(CultureInfo.CurrentCulture,
                        "augendRowsIndexes[{0}]", row), augendRow, 0, augendRowsCount - 1);
                }

                // Start of this addend row in the flat array. The offset then advances by one per
                // column, so it stays aligned with column without being recomputed.
                int addendOffset = row * addendColumnsCount;

                for (int column = 0; column < maxColumn; column++)
                {
                    int augendColumn = augendColumnsIndexes[column];

                    // The column indexes are shared by every row, so validating them while on the
                    // first row covers all later rows; when maxRow is zero, no column index is
                    // checked at all.
                    if (row == 0 && (augendColumn < 0 || augendColumnsCount <= augendColumn))
                    {
                        throw new ElementIndexIsOutOfRangeException(string.Format(CultureInfo.CurrentCulture,
                            "augendColumnsIndexes[{0}]", column), augendColumn, 0, augendColumnsCount - 1);
                    }

                    // The target cell is routed by position: on the diagonal it goes to
                    // DiagonalValues, below it to the row-packed lower part, and above it to the
                    // column-packed upper part. Duplicate target indexes simply accumulate, since
                    // every write is an increment.
                    if (augendRow == augendColumn)
                    {
                        diagonalValues[augendRow] += addendArray[addendOffset];
                    }
                    else
                        if (augendColumn < augendRow)
                        {
                            // Linear scan over this row's lower-part entries that stops at the
                            // first column index not below the target. It finds the entry only if
                            // the indexes within a row are in ascending order.
                            int begin = lowTriangleRowsBegins[augendRow];
                            int end = lowTriangleRowsBegins[augendRow + 1];

                            while (begin < end && lowTriangleColumnsIndexes[begin] < augendColumn)
                            {
                                ++begin;
                            }

                            if (begin < end && lowTriangleColumnsIndexes[begin] == augendColumn)
                            {
                                lowTriangleValues[begin] += addendArray[addendOffset];
                            }
                            else
                            {
                                // The cell is not part of the stored pattern, so it cannot receive
                                // a value, and the pattern is never extended; increments made
                                // before this point remain.
                                throw new ReadOnlyMatrixElementException("augend", augendRow, augendColumn);
                            }
                        }
                        else
                        {
                            // Mirror of the lower search: the upper part is scanned down column
                            // augendColumn for the row index, with the same reliance on ascending
                            // order.
                            int begin = highTriangleColumnsBegins[augendColumn];
                            int end = highTriangleColumnsBegins[augendColumn + 1];

                            while (begin < end && highTriangleRowsIndexes[begin] < augendRow)
                            {
                                ++begin;
                            }

                            if (begin < end && highTriangleRowsIndexes[begin] == augendRow)
                            {
                                highTriangleValues[begin] += addendArray[addendOffset];
                            }
                            else
                            {
                                throw new ReadOnlyMatrixElementException("augend", augendRow, augendColumn);
                            }
                        }

                    ++addendOffset;
                }
            }
        }


        /// <summary>
        /// Add dense matrix multipled by scalar to sparse matrix.
        /// </summary>
        /// <param name="augend">Left matrix.</param>
        /// <param name="augendRowsIndexes">Rows indexes in the left matrix.</param>
        /// <param name="augendColumnsIndexes">Columns indexes in the left matrix.</param>
        /// <param name="addend">Right matrix.</param>
        /// <param name="addendFactor">Sacalar for the right matrix.</param>
        /// <exception cref="ArgumentNullException">One of the parameters is null.</exception>
        /// <exception cref="ReadOnlyMatrixElementException" />
        /// <exception cref="ElementIndexIsOutOfRangeException">One of the indexes are out of matrice's range.</exception>
        public static void Add(this CrcsSparseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes,
                               RMFlattenDenseMatrix<double> addend, double addendFactor)
        {
            // Same validation and routing as the unscaled overload, except that each addend
            // element is multiplied by addendFactor before being accumulated. A factor of 0.0
            // still requires every target cell to exist in the pattern.
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }

            if (augendRowsIndexes == null)
            {
                throw new ArgumentNullException("augendRowsIndexes");
            }

            if (augendColumnsIndexes == null)
            {
                throw new ArgumentNullException("augendColumnsIndexes");
            }

            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }

            int augendRowsCount = augend.RowsCount;
            int augendColumnsCount = augend.ColumnsCount;

            var lowTriangleRowsBegins = augend.LowTriangleRowsBegins;
            var lowTriangleColumnsIndexes = augend.LowTriangleColumnsIndexes;
            var highTriangleColumnsBegins = augend.HighTriangleColumnsBegins;
            var highTriangleRowsIndexes = augend.HighTriangleRowsIndexes;

            var diagonalValues = augend.DiagonalValues;
            var lowTriangleValues = augend.LowTriangleValues;
            var highTriangleValues = augend.HighTriangleValues;

            var addendArray = addend.Values;
            var addendColumnsCount = addend.ColumnsCount;

            // Example: row indexes {4, 1}, column indexes {1, 4, 6} and a 2 by 3 addend. Addend
            // element (1, 2) sits at offset 1 * 3 + 2 = 5 and lands on augend cell (1, 6), which
            // is above the diagonal and so is searched in column 6 of the upper part.
            int maxRow = Math.Min(addend.RowsCount, augendRowsIndexes.Length);
            int maxColumn = Math.Min(addendColumnsCount, augendColumnsIndexes.Length);

            for (int row = 0; row < maxRow; row++)
            {
                int augendRow = augendRowsIndexes[row];

                if (augendRow < 0 || augendRowsCount <= augendRow)
                {
                    throw new ElementIndexIsOutOfRangeException(string.Format(CultureInfo.CurrentCulture,
                        "augendRowsIndexes[{0}]", row), augendRow, 0, augendRowsCount - 1);
                }

                // The offset is built from the addend's own column count, not from maxColumn, so
                // when the column range is clipped each row still starts at the right element.
                int addendOffset = row * addendColumnsCount;

                for (int column = 0; column < maxColumn; column++)
                {
                    int augendColumn = augendColumnsIndexes[column];

                    if (row == 0 && (augendColumn < 0 || augendColumnsCount <= augendColumn))
                    {
                        throw new ElementIndexIsOutOfRangeException(string.Format(CultureInfo.CurrentCulture,
                            "augendColumnsIndexes[{0}]", column), augendColumn, 0, augendColumnsCount - 1);
                    }

                    if (augendRow == augendColumn)
                    {
                        // Scaling happens per element at the point of accumulation; the addend's
                        // values are only read.
                        diagonalValues[augendRow] += addendFactor * addendArray[addendOffset];
                    }
                    else
                        if (augendColumn < augendRow)
                        {
                            int begin = lowTriangleRowsBegins[augendRow];
                            int end = lowTriangleRowsBegins[augendRow + 1];

                            while (begin < end && lowTriangleColumnsIndexes[begin] < augendColumn)
                            {
                                ++begin;
                            }

                            if (begin < end && lowTriangleColumnsIndexes[begin] == augendColumn)
                            {
                                lowTriangleValues[begin] += addendFactor * addendArray[addendOffset];
                            }
                            else
                            {
                                throw new ReadOnlyMatrixElementException("augend", augendRow, augendColumn);
                            }
                        }
                        else
                        {
                            int begin = highTriangleColumnsBegins[augendColumn];
                            int end = highTriangleColumnsBegins[augendColumn + 1];

                            while (begin < end && highTriangleRowsIndexes[begin] < augendRow)
                            {
                                ++begin;
                            }

                            if (begin < end && highTriangleRowsIndexes[begin] == augendRow)
                            {
                                highTriangleValues[begin] += addendFactor * addendArray[addendOffset];
                            }
                            else
                            {
                                throw new ReadOnlyMatrixElementException("augend", augendRow, augendColumn);
                            }
                        }

                    ++addendOffset;
                }
            }
        }

        #endregion

        #region Subtract

        /// <summary>
        /// Subtract dense matrix from sparse matrix.
        /// </summary>
        /// <param name="minuend">Left matrix.</param>
        /// <param name="minuendRowsIndexes">Rows indexes in the left matrix.</param>
        /// <param name="minuendColumnsIndexes">Columns indexes in the left matrix.</param>
        /// <param name="subtrahend">Right matrix.</param>
        /// <exception cref="ArgumentNullException">One of the parameters is null.</exception>
        /// <exception cref="ReadOnlyMatrixElementException" />
        /// <exception cref="ElementIndexIsOutOfRangeException">One of the indexes are out of matrice's range.</exception>
        public static void Subtract(this CrcsSparseMatrix<double> minuend, int[] minuendRowsIndexes,
                                    int[] minuendColumnsIndexes, RMFlattenDenseMatrix<double> subtrahend)
        {
            // Mirrors the unscaled Add exactly, with each target decremented instead of
            // incremented; the same bounds, pattern and partial-update rules apply.
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }

            if (minuendRowsIndexes == null)
            {
                throw new ArgumentNullException("minuendRowsIndexes");
            }

            if (minuendColumnsIndexes == null)
            {
                throw new ArgumentNullException("minuendColumnsIndexes");
            }

            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }

            int minuendRowsCount = minuend.RowsCount;
            int minuendColumnsCount = minuend.ColumnsCount;

            var lowTriangleRowsBegins = minuend.LowTriangleRowsBegins;
            var lowTriangleColumnsIndexes = minuend.LowTriangleColumnsIndexes;
            var highTriangleColumnsBegins = minuend.HighTriangleColumnsBegins;
            var highTriangleRowsIndexes = minuend.HighTriangleRowsIndexes;

            var diagonalValues = minuend.DiagonalValues;
            var lowTriangleValues = minuend.LowTriangleValues;
            var highTriangleValues = minuend.HighTriangleValues;

            var subtrahendArray = subtrahend.Values;
            var subtrahendColumnsCount = subtrahend.ColumnsCount;

            // Overlap rule as in Add: a subtrahend of 2 rows with 5 row indexes processes only the
            // first 2 indexes, and the remaining 3 are neither used nor validated.
            int maxRow = Math.Min(subtrahend.RowsCount, minuendRowsIndexes.Length);
            int maxColumn = Math.Min(subtrahendColumnsCount, minuendColumnsIndexes.Length);

            for (int row = 0; row < maxRow; row++)
            {
                int minuendRow = minuendRowsIndexes[row];

                if (minuendRow < 0 || minuendRowsCount <= minuendRow)
                {
                    throw new ElementIndexIsOutOfRangeException(string.Format(CultureInfo.CurrentCulture,
                        "minuendRowsIndexes[{0}]", row), minuendRow, 0, minuendRowsCount - 1);
                }

                int subtrahendOffset = row * subtrahendColumnsCount;

                for (int column = 0; column < maxColumn; column++)
                {
                    int minuendColumn = minuendColumnsIndexes[column];

                    if (row == 0 && (minuendColumn < 0 || minuendColumnsCount <= minuendColumn))
                    {
                        throw new ElementIndexIsOutOfRangeException(string.Format(CultureInfo.CurrentCulture,
                            "minuendColumnsIndexes[{0}]", column), minuendColumn, 0, minuendColumnsCount - 1);
                    }

                    // A pair of minuend indexes that appears twice subtracts twice from the same
                    // cell.
                    if (minuendRow == minuendColumn)
                    {
                        diagonalValues[minuendRow] -= subtrahendArray[subtrahendOffset];
                    }
                    else
                        if (minuendColumn < minuendRow)
                        {
                            // Each row's span runs from its own begin to the next row's begin, so
                            // the begins array must hold one more element than there are rows.
                            int begin = lowTriangleRowsBegins[minuendRow];
                            int end = lowTriangleRowsBegins[minuendRow + 1];

                            while (begin < end && lowTriangleColumnsIndexes[begin] < minuendColumn)
                            {
                                ++begin;
                            }

                            if (begin < end && lowTriangleColumnsIndexes[begin] == minuendColumn)
                            {
                                lowTriangleValues[begin] -= subtrahendArray[subtrahendOffset];
                            }
                            else
                            {
                                // A cell outside the stored pattern cannot be decreased, and this
                                // is raised even when the subtrahend value there is zero.
                                throw new ReadOnlyMatrixElementException("minuend", minuendRow, minuendColumn);
                            }
                        }
                        else
                        {
                            int begin = highTriangleColumnsBegins[minuendColumn];
                            int end = highTriangleColumnsBegins[minuendColumn + 1];

                            while (begin < end && highTriangleRowsIndexes[begin] < minuendRow)
                            {
                                ++begin;
                            }

                            if (begin < end && highTriangleRowsIndexes[begin] == minuendRow)
                            {
                                highTriangleValues[begin] -= subtrahendArray[subtrahendOffset];
                            }
                            else
                            {
                                throw new ReadOnlyMatrixElementException("minuend", minuendRow, minuendColumn);
                            }
                        }

                    ++subtrahendOffset;
                }
            }
        }


        /// <summary>
        /// Subtract dense matrix multipled by scalar from sparse matrix.
        /// </summary>
        /// <param name="minuend">Left matrix.</param>
        /// <param name="minuendRowsIndexes">Rows indexes in the left matrix.</param>
        /// <param name="minuendColumnsIndexes">Columns indexes in the left matrix.</param>
        /// <param name="subtrahend">Right matrix.</param>
        /// <param name="subtrahendFactor">Sacalar for the right matrix.</param>
        /// <exception cref="ArgumentNullException">One of the parameters is null.</exception>
        /// <exception cref="ReadOnlyMatrixElementException" />
        /// <exception cref="ElementIndexIsOutOfRangeException">One of the indexes are out of matrice's range.</exception>
        public static void Subtract(this CrcsSparseMatrix<double> minuend, int[] minuendRowsIndexes,
                                    int[] minuendColumnsIndexes, RMFlattenDenseMatrix<double> subtrahend,
                                    double subtrahendFactor)
        {
            // Each target cell is decreased by subtrahendFactor times the matching subtrahend
            // element, which gives the same values as the scaled Add with the factor negated.
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }

            if (minuendRowsIndexes == null)
            {
                throw new ArgumentNullException("minuendRowsIndexes");
            }

            if (minuendColumnsIndexes == null)
            {
                throw new ArgumentNullException("minuendColumnsIndexes");
            }

            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }

            int minuendRowsCount = minuend.RowsCount;
            int minuendColumnsCount = minuend.ColumnsCount;

            var lowTriangleRowsBegins = minuend.LowTriangleRowsBegins;
            var lowTriangleColumnsIndexes = minuend.LowTriangleColumnsIndexes;
            var highTriangleColumnsBegins = minuend.HighTriangleColumnsBegins;
            var highTriangleRowsIndexes = minuend.HighTriangleRowsIndexes;

            var diagonalValues = minuend.DiagonalValues;
            var lowTriangleValues = minuend.LowTriangleValues;
            var highTriangleValues = minuend.HighTriangleValues;

            var subtrahendArray = subtrahend.Values;
            var subtrahendColumnsCount = subtrahend.ColumnsCount;

            int maxRow = Math.Min(subtrahend.RowsCount, minuendRowsIndexes.Length);
            int maxColumn = Math.Min(subtrahendColumnsCount, minuendColumnsIndexes.Length);

            for (int row = 0; row < maxRow; row++)
            {
                int minuendRow = minuendRowsIndexes[row];

                if (minuendRow < 0 || minuendRowsCount <= minuendRow)
                {
                    throw new ElementIndexIsOutOfRangeException(string.Format(CultureInfo.CurrentCulture,
                        "minuendRowsIndexes[{0}]", row), minuendRow, 0, minuendRowsCount - 1);
                }

                // Row r of the subtrahend starts at r times its column count; for a 3-column
                // subtrahend, row 2 starts at element 6.
                int subtrahendOffset = row * subtrahendColumnsCount;

                for (int column = 0; column < maxColumn; column++)
                {
                    int minuendColumn = minuendColumnsIndexes[column];

                    if (row == 0 && (minuendColumn < 0 || minuendColumnsCount <= minuendColumn))
                    {
                        throw new ElementIndexIsOutOfRangeException(string.Format(CultureInfo.CurrentCulture,
                            "minuendColumnsIndexes[{0}]", column), minuendColumn, 0, minuendColumnsCount - 1);
                    }

                    if (minuendRow == minuendColumn)
                    {
                        diagonalValues[minuendRow] -= subtrahendFactor * subtrahendArray[subtrahendOffset];
                    }
                    else
                        if (minuendColumn < minuendRow)
                        {
                            int begin = lowTriangleRowsBegins[minuendRow];
                            int end = lowTriangleRowsBegins[minuendRow + 1];

                            while (begin < end && lowTriangleColumnsIndexes[begin] < minuendColumn)
                            {
                                ++begin;
                            }

                            if (begin < end && lowTriangleColumnsIndexes[begin] == minuendColumn)
                            {
                                lowTriangleValues[begin] -= subtrahendFactor * subtrahendArray[subtrahendOffset];
                            }
                            else
                            {
                                throw new ReadOnlyMatrixElementException("minuend", minuendRow, minuendColumn);
                            }
                        }
                        else
                        {
                            int begin = highTriangleColumnsBegins[minuendColumn];
                            int end = highTriangleColumnsBegins[minuendColumn + 1];

                            while (begin < end && highTriangleRowsIndexes[begin] < minuendRow)
                            {
                                ++begin;
                            }

                            if (begin < end && highTriangleRowsIndexes[begin] == minuendRow)
                            {
                                highTriangleValues[begin] -= subtrahendFactor * subtrahendArray[subtrahendOffset];
                            }
                            else
                            {
                                throw new ReadOnlyMatrixElementException("minuend", minuendRow, minuendColumn);
                            }
                        }

                    ++subtrahendOffset;
                }
            }
        }

        #endregion

        #region Multiply

        /// <summary>
        /// Multiply <see cref="CrcsSparseMatrix{T}" /> by <see cref="DenseVector{T}" />.
        /// </summary>
        /// <param name="multiplicand">Multiplicand.</param>
        /// <param name="multiplier">Multiplier.</param>
        /// <param name="result">Result.</param>
        /// <exception cref="ArgumentNullException">One of the parameters is null.</exception>
        public static void Multiply(this CrcsSparseMatrix<double> multiplicand, DenseVector<double> multiplier,
                                    DenseVector<double> result)
        {
            // All three arguments are checked first, so nothing is written to result when one of
            // them is null.
            if (multiplicand == null)
            {
                throw new ArgumentNullException("multiplicand");
            }

            if (multiplier == null)
            {
                throw new ArgumentNullException("multiplier");
            }

            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            var diagonalValues = multiplicand.DiagonalValues;

            var multiplierValues = multiplier.Values;
            var resultValues = result.Values;

            // Shorter vectors clip the product: rows past result's length are not computed, and
            // columns past the multiplier's length contribute nothing.
            int maxRow = Math.Min(multiplicand.RowsCount, result.Length);
            int maxColumn = Math.Min(multiplicand.ColumnsCount, multiplier.Length);

            // A diagonal term exists only for indexes inside both clipped ranges.
            int maxMain = Math.Min(maxRow, maxColumn);

            // main
            for (int row = 0; row < maxMain; row++)
            {
                // This pass assigns rather than adds, so result needs no clearing beforehand, and
                // the later passes accumulate on top of it. Result is written here before the
                // multiplier is read again, so the two must be different vectors for the product
                // to be correct.
                resultValues[row] = diagonalValues[row] * multiplierValues[row];
            }

            // clear remain
            if (maxMain < maxRow)
            {
                // Rows whose diagonal column lies beyond the multiplier's length get no diagonal
                // term and are set to zero, so the triangle passes have a defined starting value.
                for (int row = maxMain; row < maxRow; row++)
                {
                    resultValues[row] = 0.0;
                }
            }

            // multiply on low triangle
            var lowTriangleRowsBegins = multiplicand.LowTriangleRowsBegins;
            var lowTriangleColumnsIndexes = multiplicand.LowTriangleColumnsIndexes;
            var lowTriangleValues = multiplicand.LowTriangleValues;
            // Lower part: each stored row is a dot product with the multiplier, gathered in a
            // local sum and added to result once.
            for (int row = 0; row < maxRow; row++)
            {
                double sum = 0.0;

                for (int begin = lowTriangleRowsBegins[row], end = lowTriangleRowsBegins[row + 1]; begin < end; ++begin)
                {
                    int column = lowTriangleColumnsIndexes[begin];

                    // Break rather than skip: with column indexes ascending within a row, every
                    // later entry is also out of range.
                    if (maxColumn <= column)
                    {
                        break;
                    }

                    sum += lowTriangleValues[begin] * multiplierValues[column];
                }

                resultValues[row] += sum;
            }

            // multiply on high triangle
            var highTriangleColumnsBegins = multiplicand.HighTriangleColumnsBegins;
            var highTriangleRowsIndexes = multiplicand.HighTriangleRowsIndexes;
            var highTriangleValues = multiplicand.HighTriangleValues;
            // Upper part: walked column by column and scattered, adding multiplier[column] times
            // each entry into that entry's row of result.
            for (int column = 0; column < maxColumn; column++)
            {
                double multiplierValue = multiplierValues[column];

                for (int begin = highTriangleColumnsBegins[column], end = highTriangleColumnsBegins[column + 1];
                     begin < end;
                     ++begin)
                {
                    int row = highTriangleRowsIndexes[begin];

                    // Ascending row indexes within a column let the scan stop at the first row
                    // beyond result's length.
                    if (maxRow <= row)
                    {
                        break;
                    }

                    // Example: diagonal (2, 3, 4), lower entry (2, 0) = 5, upper entry (0, 2) = 1
                    // and multiplier (1, 1, 1). The diagonal pass gives (2, 3, 4), the lower pass
                    // adds 5 to row 2 giving (2, 3, 9), and this pass adds 1 to row 0 giving (3,
                    // 3, 9).
                    resultValues[row] += multiplierValue * highTriangleValues[begin];
                }
            }
        }

        #endregion

        #region Decomposition

        /// <summary>
        /// Decompose <see cref="CrcsSparseMatrix{T}" /> by incomplete LU-decomposition.
        /// </summary>
        /// <param name="matrix">Sparse matrix.</param>
        /// <exception cref="ArgumentNullException">Matrix is null.</exception>
        /// <exception cref="NonSquareMatrixException">Matrix is not square.</exception>
        /// <returns>Decompostion of initial matrix.</returns>
        public static DecompositionMatrix<double> DecomposeByIncompleteLU(this CrcsSparseMatrix<double> matrix)
        {
            // Null and non-square input are rejected before any value changes.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            if (!matrix.IsSquare)
            {
                throw new NonSquareMatrixException("matrix", matrix.RowsCount, matrix.ColumnsCount);
            }

            // The factorization is in place: the lower values become L's strict part,
            // DiagonalValues becomes L's diagonal, and the upper values become a U whose diagonal
            // is implicitly 1, so the matrix is approximated by L times U. Only entries already in
            // the pattern are updated, and any fill-in the exact product would need is dropped.
            int rowsCount = matrix.RowsCount;

            var lRowsOffsetArray = matrix.LowTriangleRowsBegins;
            var lColumnsArray = matrix.LowTriangleColumnsIndexes;
            var lValuesArray = matrix.LowTriangleValues;

            var uColumnsOffsetArray = matrix.HighTriangleColumnsBegins;
            var uRowsArray = matrix.HighTriangleRowsIndexes;
            var uValuesArray = matrix.HighTriangleValues;

            var diagonalValues = matrix.DiagonalValues;

            // Running span starts. At step i, row i of L is read from beginL up to the begin of
            // row i + 1. This lines up because the strict lower part has no entries in row 0, so
            // the begins of rows 0 and 1 coincide; the same holds for column 0 of the upper part.
            int beginL = lRowsOffsetArray[0];
            int beginU = uColumnsOffsetArray[0];
            // Rows are processed in order from 1, since diagonal 0 has nothing to subtract. Within
            // each step, the diagonal update must come last because it reads the new L row i and U
            // column i. Those two read only factors from earlier steps and earlier entries of
            // their own row or column.
            for (int i = 1; i < rowsCount; i++)
            {
                //
                //  Begin with L
                //
                int beginRowL = beginL;

                int indexL = beginRowL;
                int endL = lRowsOffsetArray[i + 1];
                beginL = endL;

                // For each stored L(i, j), subtract the sum over k of L(i, k) times U(k, j), where
                // k runs over indexes present both in L's row i before this entry and in U's
                // column j.
                while (indexL < endL)
                {
                    double sum = 0.0;

                    int columnL = lColumnsArray[indexL];

                    int indexU1 = beginRowL;
                    int indexU2 = uColumnsOffsetArray[columnL];
                    int endU = uColumnsOffsetArray[columnL + 1];

                    // Sorted merge of two index lists, L row i (column indexes k below j) and U
                    // column j (row indexes k), in which only matching k contribute. Example: row
                    // entries at k = 0, 2 and column entries at k = 1, 2 yield one product, at k =
                    // 2.
                    while (indexU1 < indexL && indexU2 < endU)
                    {
                        var row1 = lColumnsArray[indexU1];
                        var row2 = uRowsArray[indexU2];

                        if (row1 == row2)
                        {
                            sum += lValuesArray[indexU1] * uValuesArray[indexU2];

                            ++indexU1;
                            ++indexU2;
                        }
                        else
                            if (row1 < row2)
                            {
                                ++indexU1;
                            }
                            else
                            {
                                ++indexU2;
                            }
                    }

                    // L entries are not divided by a pivot; the scaling is applied to U instead.
                    lValuesArray[indexL] -= sum;

                    ++indexL;
                }


                //
                // Then U
                //
                int beginColumnU = beginU;

                int indexRowU = beginColumnU;
                int endRowU = uColumnsOffsetArray[i + 1];
                beginU = endRowU;
                // For each stored U(k, i) with k below i, subtract the sum of U(m, i) times L(k,
                // m) over common m, then divide by the already final diagonal of row k, which is
                // what gives U its implicit unit diagonal.
                while (indexRowU < endRowU)
                {
                    double sum = 0.0;

                    var rowU = uRowsArray[indexRowU];

                    int indexL1 = beginColumnU;
                    int indexL2 = lRowsOffsetArray[rowU];
                    var endL2 = lRowsOffsetArray[rowU + 1];

                    while (indexL1 < indexRowU && indexL2 < endL2)
                    {
                        var row1 = uRowsArray[indexL1];
                        var row2 = lColumnsArray[indexL2];

                        if (row1 == row2)
                        {
                            sum += uValuesArray[indexL1] * lValuesArray[indexL2];

                            ++indexL1;
                            ++indexL2;
                        }
                        else
                            if (row1 < row2)
                            {
                                ++indexL1;
                            }
                            else
                            {
                                ++indexL2;
                            }
                    }

                    uValuesArray[indexRowU] -= sum;
                    // A zero diagonal gives an infinite or NaN double here instead of an
                    // exception.
                    uValuesArray[indexRowU] /= diagonalValues[rowU];

                    ++indexRowU;
                }


                //
                // And diagonal
                //
                double diagonalSum = 0.0;

                indexL = beginRowL;
                int indexU = beginColumnU;
                while (indexL < endL && indexU < endRowU)
                {
                    var column = lColumnsArray[indexL];
                    var row = uRowsArray[indexU];

                    if (column == row)
                    {
                        diagonalSum += lValuesArray[indexL] * uValuesArray[indexU];

                        ++indexL;
                        ++indexU;
                    }
                    else if (column < row)
                    {
                        ++indexL;
                    }
                    else
                    {
                        ++indexU;
                    }
                }

                // Example for [[4, 2], [2, 3]]: at i = 1, L(1, 0) stays 2, U(0, 1) becomes 2 / 4 =
                // 0.5, and diagonal 1 becomes 3 - 2 * 0.5 = 2. So L = [[4, 0], [2, 2]] and U =
                // [[1, 0.5], [0, 1]], which multiply back to the input.
                diagonalValues[i] -= diagonalSum;
            }

            // The decomposition is built from the same matrix object, which now holds the factors;
            // its original entries have been overwritten.
            return new DecompositionMatrix<double>(matrix, DecompositionAlgorithm.IncompleteLU);
        }

        #endregion

        #region Forward

        /// <summary>
        /// Solve system with low triangle matrix. Solve system L * U * x = b with initial L * U decomposition.
        /// <para>L * y = b</para>
        /// <para>U * x = y</para>
        /// </summary>
        /// <param name="matrix">L * U decomposition.</param>
        /// <param name="rightHandPart">Vector, temporary will be a middle L * y = b (y), then x.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>matrix is null.</para>
        /// <para>-or-</para>
        /// <para>rightHandPart is null.</para>
        /// </exception>
        /// <exception cref="NonSquareMatrixException">Matrix is non square.</exception>
        public static void SolveWithLowTriangle(this CrcsSparseMatrix<double> matrix, DenseVector<double> rightHandPart)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            if (rightHandPart == null)
            {
                throw new ArgumentNullException("rightHandPart");
            }

            if (!matrix.IsSquare)
            {
                throw new NonSquareMatrixException("matrix", matrix.RowsCount, matrix.ColumnsCount);
            }

            // Forward substitution with a unit lower factor: the lower values are used, but
            // DiagonalValues is never read, so each diagonal is treated as 1.
            var lRowsOffsetArray = matrix.LowTriangleRowsBegins;
            var lColumnsArray = matrix.LowTriangleColumnsIndexes;
            var lValuesArray = matrix.LowTriangleValues;

            var vector = rightHandPart.Values;

            // Row 0 of the strict lower part is empty, so vector[0] is already its own solution
            // and the walk begins at the first entry of row 1. The index is never reset because
            // rows are contiguous in the packed arrays, so one row's end is the next row's start.
            int index = lRowsOffsetArray[1];
            // Only the first max entries are solved: a vector shorter than the matrix gets its
            // leading block solved, and entries past the row count are left untouched.
            int max = Math.Min(matrix.RowsCount, rightHandPart.Length);
            for (int i = 1; i < max; i++)
            {
                int end = lRowsOffsetArray[i + 1];

                double sum = vector[i];

                // Every column read here is below i, so vector[column] already holds its solved
                // value, which is why the input can be overwritten in place.
                while (index < end)
                {
                    int column = lColumnsArray[index];

                    sum -= vector[column] * lValuesArray[index];

                    ++index;
                }

                vector[i] = sum;
            }
        }


        /// <summary>
        /// Solve system with low triangle and diagonal matrix. Solve system L * U * x = b with initial L * U decomposition.
        /// <para>L * y = b</para>
        /// <para>U * x = y</para>
        /// </summary>
        /// <param name="matrix">L * U decomposition.</param>
        /// <param name="rightHandPart">Vector, temporary will be a middle L * y = b (y), then x.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>matrix is null.</para>
        /// <para>-or-</para>
        /// <para>rightHandPart is null.</para>
        /// </exception>
        /// <exception cref="NonSquareMatrixException">Matrix is non square.</exception>
        public static void SolveWithLowTriangleAndDiagonal(this CrcsSparseMatrix<double> matrix,
                                                           DenseVector<double> rightHandPart)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            if (rightHandPart == null)
            {
                throw new ArgumentNullException("rightHandPart");
            }

            if (!matrix.IsSquare)
            {
                throw new NonSquareMatrixException("matrix", matrix.RowsCount, matrix.ColumnsCount);
            }

            // Forward substitution using DiagonalValues as L's diagonal, which matches the lower
            // factor left by DecomposeByIncompleteLU.
            var lRowsOffsetArray = matrix.LowTriangleRowsBegins;
            var lColumnsArray = matrix.LowTriangleColumnsIndexes;
            var lValuesArray = matrix.LowTriangleValues;

            var diagonal = matrix.DiagonalValues;

            var vector = rightHandPart.Values;

            int index = lRowsOffsetArray[1];

            // Row 0 has no off-diagonal lower entries, so its solution is just this division.
            vector[0] /= diagonal[0];

            int max = Math.Min(matrix.RowsCount, rightHandPart.Length);
            for (int i = 1; i < max; i++)
            {
                int end = lRowsOffsetArray[i + 1];

                double sum = vector[i];

                while (index < end)
                {
                    int column = lColumnsArray[index];

                    sum -= vector[column] * lValuesArray[index];

                    ++index;
                }

                // Example with L = [[4, 0], [2, 2]] and b = (8, 10): y0 = 8 / 4 = 2, then y1 = (10
                // - 2 * 2) / 2 = 3.
                vector[i] = sum / diagonal[i];
            }
        }


        /// <summary>
        /// Solve system with diagonal matrix. Solve system L * U * x = b with initial L * U decomposition.
        /// <para>L * y = b</para>
        /// </summary>
        /// <param name="matrix">L * U decomposition.</param>
        /// <param name="rightHandPart">Vector, temporary will be a L * y = b (y).</param>
        /// <exception cref="ArgumentNullException">
        /// <para>matrix is null.</para>
        /// <para>-or-</para>
        /// <para>rightHandPart is null.</para>
        /// </exception>
        /// <exception cref="NonSquareMatrixException">Matrix is non square.</exception>
        public static void SolveWithDiagonal(this CrcsSparseMatrix<double> matrix, DenseVector<double> rightHandPart)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            if (rightHandPart == null)
            {
                throw new ArgumentNullException("rightHandPart");
            }

            if (!matrix.IsSquare)
            {
                throw new NonSquareMatrixException("matrix", matrix.RowsCount, matrix.ColumnsCount);
            }

            // Only the diagonal is used and both triangles are ignored; a zero diagonal entry
            // produces an infinite or NaN element instead of an exception.
            var diagonal = matrix.DiagonalValues;
            var vector = rightHandPart.Values;

            // Elements past the shorter of the two lengths keep their values.
            int max = Math.Min(matrix.RowsCount, rightHandPart.Length);
            for (int i = 0; i < max; i++)
            {
                vector[i] /= diagonal[i];
            }
        }

        #endregion

        #region Back

        /// <summary>
        /// Solve system with high triangle matrix. Solve system L * U * x = b with initial L * U decomposition.
        /// <para>L * y = b</para>
        /// <para>U * x = y</para>
        /// </summary>
        /// <param name="matrix">L * U decomposition.</param>
        /// <param name="rightHandPart">Vector, temporary will be a middle L * y = b (y), then x.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>matrix is null.</para>
        /// <para>-or-</para>
        /// <para>rightHandPart is null.</para>
        /// </exception>
        /// <exception cref="NonSquareMatrixException">Matrix is non square.</exception>
        public static void SolveWithHighTriangle(this CrcsSparseMatrix<double> matrix, DenseVector<double> rightHandPart)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            if (rightHandPart == null)
            {
                throw new ArgumentNullException("rightHandPart");
            }

            if (!matrix.IsSquare)
            {
                throw new NonSquareMatrixException("matrix", matrix.RowsCount, matrix.ColumnsCount);
            }

            // Back substitution with a unit upper factor, organized by columns: once x_i is final,
            // its contribution is pushed out of column i into the rows above it. DiagonalValues is
            // not read, which matches the unit-diagonal U left by DecomposeByIncompleteLU.
            var rowsOffsetArray = matrix.HighTriangleColumnsBegins;
            var rowsArray = matrix.HighTriangleRowsIndexes;
            var valuesArray = matrix.HighTriangleValues;

            var vector = rightHandPart.Values;

            int rowsCount = Math.Min(matrix.RowsCount, rightHandPart.Length);

            // Start at the last stored entry of column rowsCount - 1 and walk backwards. Because
            // columns are contiguous, the same index moves from one column's span into the
            // previous one without being reset, and columns at or beyond rowsCount are skipped by
            // starting here.
            int index = rowsOffsetArray[rowsCount] - 1;

            // Column 0 holds no strict upper entries, so the loop stops at 1, and vector[0] is
            // final once all later columns have been subtracted from it.
            for (int i = rowsCount - 1; i > 0; i--)
            {
                int end = rowsOffsetArray[i];

                var value1 = vector[i];

                // Each entry's row lies above i, so the update touches only values that are not
                // yet final.
                while (end <= index)
                {
                    int row = rowsArray[index];

                    // Example with U = [[1, 0.5], [0, 1]] and y = (2, 3): at i = 1, x1 stays 3 and
                    // vector[0] becomes 2 - 0.5 * 3 = 0.5.
                    vector[row] -= valuesArray[index] * value1;

                    --index;
                }
            }
        }


        /// <summary>
        /// Solve system with high triangle and diagonal matrix. Solve system L * U * x = b with initial L * U decomposition.
        /// <para>L * y = b</para>
        /// <para>U * x = y</para>
        /// </summary>
        /// <param name="matrix">L * U decomposition.</param>
        /// <param name="rightHandPart">Vector, temporary will be a middle L * y = b (y), then x.</param>
        /// <exception cref="ArgumentNullException">
        /// <para>matrix is null.</para>
        /// <para>-or-</para>
        /// <para>rightHandPart is null.</para>
        /// </exception>
        /// <exception cref="NonSquareMatrixException">Matrix is non square.</exception>
        public static void SolveWithHighTriangleAndDiagonal(this CrcsSparseMatrix<double> matrix,
                                                            DenseVector<double> rightHandPart)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            if (rightHandPart == null)
            {
                throw new ArgumentNullException("rightHandPart");
            }

            if (!matrix.IsSquare)
            {
                throw new NonSquareMatrixException("matrix", matrix.RowsCount, matrix.ColumnsCount);
            }

            // Same column-oriented back substitution, but with DiagonalValues as U's diagonal:
            // each x_i is divided by its diagonal before it is stored and scattered.
            var rowsOffsetArray = matrix.HighTriangleColumnsBegins;
            var rowsArray = matrix.HighTriangleRowsIndexes;
            var valuesArray = matrix.HighTriangleValues;

            var diagonal = matrix.DiagonalValues;
            var vector = rightHandPart.Values;

            int rowsCount = Math.Min(matrix.RowsCount, rightHandPart.Length);

            int index = rowsOffsetArray[rowsCount] - 1;

            for (int i = rowsCount - 1; i > 0; i--)
            {
                int end = rowsOffsetArray[i];

                // The division must come before the scatter, because the rows above need the final
                // x_i, not the partial sum.
                var value1 = vector[i] / diagonal[i];

                vector[i] = value1;

                while (end <= index)
                {
                    int row = rowsArray[index];

                    vector[row] -= valuesArray[index] * value1;

                    --index;
                }
            }

            // The loop never visits column 0, so row 0 gets its division here, after every other
            // column has contributed.
            vector[0] /= diagonal[0];
        }

        #endregion
    }
}

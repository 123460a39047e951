/*
 * Extension methods that work directly on the raw arrays of a double CRS sparse matrix, where the
 * stored entries of row r sit at positions RowsBegins[r] up to but not including RowsBegins[r + 1]
 * of ColumnsIndexes and Values. Multiply forms the product with a dense vector and writes it into
 * a caller-supplied result vector. The Add and Subtract overloads scatter a small dense block,
 * either jagged (RMDenseMatrix) or flat row-major (RMFlattenDenseMatrix), into the sparse matrix
 * in place, optionally scaled by a factor, at the rows and columns named by two index lists. They
 * update only entries that are already stored: each target is found by scanning its row, and a
 * missing one raises ReadOnlyMatrixElementException, so the sparsity pattern never changes. The
 * methods share no state, and each call stands alone.
 */
using System;
using System.Linq;

using LanneRen.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Double CRS sparse matrix extensions.
    /// </summary>
    public static class DoubleCrsSparseMatrixExtensions
    {
        /// <summary>
        /// Multiplies CRS sparse matrix on dense vector.
        /// </summary>
        /// <remarks>
        /// Assumes that result length is equal to multiplicand rows count multiplied on multiplier multiplicator.
        /// </remarks>
        /// <param name="multiplicand">Multiplicand.</param>
        /// <param name="multiplier">Multiplier.</param>
        /// <param name="result">Result.</param>
        public static void Multiply(this CrsSparseMatrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result)
        {
            // Check arguments
            if (multiplicand == null) { throw new ArgumentNullException("multiplicand"); }
            // Like the multiplicand check, this runs before any property is read, so a missing
            // argument is reported by name rather than as a failure inside the array fetches
            // below.
            if (multiplier == null) { throw new ArgumentNullException("multiplier"); }
            if (result == null) { throw new ArgumentNullException("result"); }

            // copy data
            int[] multiplicandRowsBegins = multiplicand.RowsBegins;
            // The CRS arrays are read into locals once, so the loops index plain arrays instead of
            // going through properties on every element.
            int[] multiplicandColumnsIndexes = multiplicand.ColumnsIndexes;
            double[] multiplicandValues = multiplicand.Values;
            double[] multiplierValues = multiplier.Values;
            // Results are stored straight into this array, so computed rows of result are
            // overwritten, not accumulated into.
            double[] resultValues = result.Values;
            // Rows are clipped to the shorter of the matrix and the result. With 5 matrix rows and
            // a result of length 3, only rows 0 to 2 are computed, and a longer result keeps its
            // tail entries unchanged.
            int multiplicandRowsCount = Math.Min(multiplicand.RowsCount, result.Length);
            // Columns are clipped to the multiplier length, so stored entries at or beyond it are
            // left out of the sum, as if the multiplier were padded with zeros.
            int multiplicandColumnsCount = Math.Min(multiplicand.ColumnsCount, multiplier.Length);

            // Iterate on rows of multiciand
            for (int rowIndex = 0; multiplicandRowsCount > rowIndex; ++rowIndex)
            {
                // Calculate sum of products
                double sum = 0.0;
                int multiplicandValueIndex;
                int multiplicandRowBegin = multiplicandRowsBegins[rowIndex];
                // This needs RowsBegins to hold at least rowsCount + 1 entries. An empty row has
                // equal begins and yields a sum of 0.0.
                int nextMultiplicandRowBegin = multiplicandRowsBegins[rowIndex + 1];
                for (multiplicandValueIndex = multiplicandRowBegin; nextMultiplicandRowBegin > multiplicandValueIndex; ++multiplicandValueIndex)
                {
                    int multiplicandColumnIndex = multiplicandColumnsIndexes[multiplicandValueIndex];
                    // The loop stops at the first column outside the clipped range instead of
                    // skipping it. This drops exactly the out-of-range entries only when column
                    // indexes rise within each row. For example, stored columns 0, 2 and 5 with a
                    // multiplier of length 4 sum columns 0 and 2, then break at 5.
                    if (multiplicandColumnsCount <= multiplicandColumnIndex) { break; }
                    // Each stored value is paired with the multiplier element at its own column,
                    // so zero entries that are not stored cost nothing.
                    sum += multiplicandValues[multiplicandValueIndex] * multiplierValues[multiplicandColumnIndex];
                }

                // Result
                resultValues[rowIndex] = sum;
            }
        }

        #region Add CrsSparseMatrix subsets to matrices

        #region Add CrsSparseMatrix subsets to RMDenseMatrix

        /// <summary>
        /// Adds CRS sparse matrix subset to dense matrix.
        /// </summary>
        /// <remarks>
        /// Assumes that all values from dense matrix are added to small part of sparce matrix.
        /// </remarks>
        /// <param name="augend">Augend.</param>
        /// <param name="augendRowsIndexes">Augend rows indexes.</param>
        /// <param name="augendColumnsIndexes">Augend columns indexes.</param>
        /// <param name="addend">Addend.</param>
        public static void Add(this CrsSparseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, RMDenseMatrix<double> addend)
        {
            // Check arguments
            if (augend == null) { throw new ArgumentNullException("augend"); }
            // The index arrays may be any length; only the leading elements that match the addend
            // size are used.
            if (augendRowsIndexes == null) { throw new ArgumentNullException("augendRowsIndexes"); }
            if (augendColumnsIndexes == null) { throw new ArgumentNullException("augendColumnsIndexes"); }
            if (addend == null) { throw new ArgumentNullException("addend"); }

            // Copy data
            int augendRowsCount = augend.RowsCount;
            int augendColumnsCount = augend.ColumnsCount;
            int[] augendRowsBegins = augend.RowsBegins;
            int[] augendMatrixColumnsIndexes = augend.ColumnsIndexes;
            // The stored values are modified in place, so any other holder of this array sees the
            // changes.
            double[] augendValues = augend.Values;
            double[][] addendValues = addend.Values;
            // Only the block covered by both the index list and the addend is applied. With 3 row
            // indexes and a 2-row addend, two rows are added and the third index is ignored.
            // Columns are clipped the same way below.
            int addendRowsCount = Math.Min(augendRowsIndexes.Length, addend.RowsCount);
            int addendColumnsCount = Math.Min(augendColumnsIndexes.Length, addend.ColumnsCount);

            // Iterate addend rows
            for (int addendRowIndex = 0; addendRowsCount > addendRowIndex; ++addendRowIndex)
            {
                // Each addend row goes to the augend row named at the same position. A row index
                // listed twice adds two addend rows into one augend row.
                int augendRowIndex = augendRowsIndexes[addendRowIndex];
                // The row index is checked before it is used to read RowsBegins. A bad value
                // throws with its position in the list, the value itself and the range 0 to count
                // − 1, and rows handled before the throw keep their additions.
                if (augendRowIndex < 0 || augendRowsCount <= augendRowIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", addendRowIndex), augendRowIndex, 0, augendRowsCount - 1); }
                // augendValueIndex stays at the row start and is never advanced, so every column
                // search below restarts from the beginning of the row. This lets
                // augendColumnsIndexes come in any order, at the cost of one scan per element.
                int augendValueIndex = augendRowsBegins[augendRowIndex];
                int nextAugendRowBegin = augendRowsBegins[augendRowIndex + 1];
                // In jagged storage each addend row is its own array, indexed by addend column.
                double[] addendRow = addendValues[addendRowIndex];

                // Iterate addend values in row
                for (int addendColumnIndex = 0; addendColumnsCount > addendColumnIndex; ++addendColumnIndex)
                {
                    // The same column list is used for every addend row, mapping addend column k
                    // to augend column augendColumnsIndexes[k].
                    int augendColumnIndex = augendColumnsIndexes[addendColumnIndex];
                    // Because the column list is shared by all rows, each column index is
                    // validated only while the first addend row is handled; later rows reuse
                    // values already checked. If no addend row is processed, no column index is
                    // checked at all.
                    if (addendRowIndex == 0) { if (augendColumnIndex < 0 || augendColumnsCount <= augendColumnIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", addendColumnIndex), augendColumnIndex, 0, augendColumnsCount - 1); } }

                    #region Search augend value
                    int j;
                    // This is a linear scan over the row's stored entries up to the first column
                    // not below the target, and it needs ascending column order within the row.
                    // For example, with stored columns 1, 4 and 7 and a target of 4, j stops on
                    // the entry holding 4.
                    for (j = augendValueIndex; nextAugendRowBegin > j && augendMatrixColumnsIndexes[j] < augendColumnIndex; ++j) {}
                    // The end-of-row test comes first, so the column array is never read past the
                    // row when the target is larger than every stored column. A missing target
                    // throws: a target of 5 stops on 7 and fails the equality test, while 9 runs
                    // to the row end.
                    if (nextAugendRowBegin == j || augendMatrixColumnsIndexes[j] != augendColumnIndex) { throw new ReadOnlyMatrixElementException("augend", augendRowIndex, augendColumnIndex); }
                    #endregion
                    #region Add to augend value
                    // A column index repeated in the list adds twice into the same stored entry.
                    augendValues[j] += addendRow[addendColumnIndex];
                    #endregion
                }
            }
        }

        /// <summary>
        /// Adds CRS sparse matrix subset to dense matrix.
        /// </summary>
        /// <remarks>
        /// Assumes that all values from dense matrix are added to small part of sparce matrix.
        /// </remarks>
        /// <param name="augend">Augend.</param>
        /// <param name="augendRowsIndexes">Augend rows indexes.</param>
        /// <param name="augendColumnsIndexes">Augend columns indexes.</param>
        /// <param name="addend">Addend.</param>
        /// <param name="addendFactor">Addend factor.</param>
        public static void Add(this CrsSparseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, RMDenseMatrix<double> addend, double addendFactor)
        {
            // Check arguments
            if (augend == null) { throw new ArgumentNullException("augend"); }
            // The argument checks match the unscaled overload, and the factor itself needs no
            // check.
            if (augendRowsIndexes == null) { throw new ArgumentNullException("augendRowsIndexes"); }
            if (augendColumnsIndexes == null) { throw new ArgumentNullException("augendColumnsIndexes"); }
            if (addend == null) { throw new ArgumentNullException("addend"); }

            // Copy data
            int augendRowsCount = augend.RowsCount;
            int augendColumnsCount = augend.ColumnsCount;
            int[] augendRowsBegins = augend.RowsBegins;
            int[] augendMatrixColumnsIndexes = augend.ColumnsIndexes;
            double[] augendValues = augend.Values;
            double[][] addendValues = addend.Values;
            // The clipping is the same as in the unscaled overload; the factor has no effect on
            // which elements are touched.
            int addendRowsCount = Math.Min(augendRowsIndexes.Length, addend.RowsCount);
            int addendColumnsCount = Math.Min(augendColumnsIndexes.Length, addend.ColumnsCount);

            // Iterate addend rows
            for (int addendRowIndex = 0; addendRowsCount > addendRowIndex; ++addendRowIndex)
            {
                // The row index taken from the list is validated on the next line before
                // RowsBegins is read at it and at the following position.
                int augendRowIndex = augendRowsIndexes[addendRowIndex];
                if (augendRowIndex < 0 || augendRowsCount <= augendRowIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", addendRowIndex), augendRowIndex, 0, augendRowsCount - 1); }
                // The search start is fixed at the row start for every column of this addend row.
                int augendValueIndex = augendRowsBegins[augendRowIndex];
                int nextAugendRowBegin = augendRowsBegins[augendRowIndex + 1];
                // The jagged row is fetched once per addend row and reused across the inner loop.
                double[] addendRow = addendValues[addendRowIndex];

                // Iterate addend values in row
                for (int addendColumnIndex = 0; addendColumnsCount > addendColumnIndex; ++addendColumnIndex )
                {
                    int augendColumnIndex = augendColumnsIndexes[addendColumnIndex];
                    // Validation happens only on the first addend row. The check still fires
                    // before any element of that row is changed, so a bad column index throws
                    // after earlier columns of row 0 were already updated.
                    if(addendRowIndex == 0){ if (augendColumnIndex < 0 || augendColumnsCount <= augendColumnIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", addendColumnIndex), augendColumnIndex, 0, augendColumnsCount - 1); } }

                    #region Search augend value
                    int j;
                    // This scan stops at the first stored column greater than or equal to the
                    // target, relying on ascending order within the row.
                    for (j = augendValueIndex; nextAugendRowBegin > j && augendMatrixColumnsIndexes[j] < augendColumnIndex; ++j){ }
                    // A target that is not stored throws instead of being inserted, because the
                    // sparse structure has no room for new entries.
                    if (nextAugendRowBegin == j || augendMatrixColumnsIndexes[j] != augendColumnIndex) { throw new ReadOnlyMatrixElementException("augend", augendRowIndex, augendColumnIndex); }
                    #endregion
                    #region Apply factor to augend value to addend value
                    // Each element gets factor times the addend value. A factor of 0 leaves values
                    // unchanged but still requires every target to be stored, and a factor of −1
                    // gives the same result as Subtract.
                    augendValues[j] += addendFactor * addendRow[addendColumnIndex];
                    #endregion
                }
            }
        }

        #endregion

        #region Add CrsSparseMatrix subsets to RMFlattenDenseMatrix

        /// <summary>
        /// Adds CRS sparse matrix subset to flatten dense matrix.
        /// </summary>
        /// <remarks>
        /// Assumes that all values from dense matrix are added to small part of sparce matrix.
        /// This method implements fix when <paramref name="addend"/> become augend columns count inside of <see cref="Add"/> 
        /// (to prevent unnecessary properties, values and others invocations cause calculation of these properties and arrays is time intensive). 
        /// </remarks>
        /// <param name="augend">Augend.</param>
        /// <param name="augendRowsIndexes">Augend rows indexes.</param>
        /// <param name="augendColumnsIndexes">Augend columns indexes.</param>
        /// <param name="addend">Addend.</param>
        public static void Add(this CrsSparseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, RMFlattenDenseMatrix<double> addend)
        {
            // Check arguments
            if (augend == null) { throw new ArgumentNullException("augend"); }
            // The null checks mirror the jagged overloads; only the addend layout differs.
            if (augendRowsIndexes == null) { throw new ArgumentNullException("augendRowsIndexes"); }
            if (augendColumnsIndexes == null) { throw new ArgumentNullException("augendColumnsIndexes"); }
            if (addend == null) { throw new ArgumentNullException("addend"); }

            // Copy data
            int augendRowsCount = augend.RowsCount;
            int augendColumnsCount = augend.ColumnsCount;
            int[] augendRowsBegins = augend.RowsBegins;
            int[] augendMatrixColumnsIndexes = augend.ColumnsIndexes;
            double[] augendValues = augend.Values;
            // This is a single row-major array in which element (r, c) sits at r * ColumnsCount +
            // c.
            double[] addendValues = addend.Values;
            // The row stride is the full ColumnsCount, not the clipped count below, so rows stay
            // aligned when fewer column indexes than addend columns are given.
            int addendRowLength = addend.ColumnsCount;
            int addendRowsCount = Math.Min(augendRowsIndexes.Length, addend.RowsCount);
            // Because of this clipping, trailing addend columns with no matching index are skipped
            // but still counted in the stride above.
            int addendColumnsCount = Math.Min(augendColumnsIndexes.Length, addend.ColumnsCount);

            // Iterate addend rows
            for (int addendRowIndex = 0; addendRowsCount > addendRowIndex; ++addendRowIndex)
            {
                int augendRowIndex = augendRowsIndexes[addendRowIndex];
                // This throws before any element of this row is touched, while earlier rows stay
                // updated.
                if (augendRowIndex < 0 || augendRowsCount <= augendRowIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", addendRowIndex), augendRowIndex, 0, augendRowsCount - 1); }
                // The start of the augend row is reused for each column's search, so the target
                // columns need not be sorted.
                int augendValueIndex = augendRowsBegins[augendRowIndex];
                int nextAugendRowBegin = augendRowsBegins[augendRowIndex + 1];
                // This is the start of the current addend row in the flat array. For a 3-column
                // addend with 2 column indexes, row 1 reads positions 3 and 4 and skips position
                // 5.
                int addendValueIndex = addendRowIndex * addendRowLength;

                // Iterate addend values in row
                for (int addendColumnIndex = 0; addendColumnsCount > addendColumnIndex; ++addendColumnIndex)
                {
                    int augendColumnIndex = augendColumnsIndexes[addendColumnIndex];
                    // The column range is checked once, on the first addend row, since all rows
                    // share the list.
                    if (addendRowIndex == 0) { if (augendColumnIndex < 0 || augendColumnsCount <= augendColumnIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", addendColumnIndex), augendColumnIndex, 0, augendColumnsCount - 1); } }

                    #region Search augend value
                    int j;
                    // The same ordered linear search as the jagged overloads: it stops at the
                    // first stored column not below the target.
                    for (j = augendValueIndex; nextAugendRowBegin > j && augendMatrixColumnsIndexes[j] < augendColumnIndex; ++j) { }
                    // If the scan ran off the row or landed on a larger column, the element is not
                    // stored and the call throws.
                    if (nextAugendRowBegin == j || augendMatrixColumnsIndexes[j] != augendColumnIndex) { throw new ReadOnlyMatrixElementException("augend", augendRowIndex, augendColumnIndex); }
                    #endregion
                    #region Add to augend value
                    // This adds the flat element at the running index into the matched stored
                    // entry.
                    augendValues[j] += addendValues[addendValueIndex];
                    #endregion

                    // This advances in step with addendColumnIndex, so it always equals
                    // addendRowIndex * addendRowLength + addendColumnIndex.
                    ++addendValueIndex;
                }
            }
        }

        /// <summary>
        /// Adds CRS sparse matrix subset to dense matrix.
        /// </summary>
        /// <remarks>
        /// Assumes that all values from dense matrix are added to small part of sparce matrix.
        /// This method implements fix when <paramref name="addend"/> become augend columns count inside of <see cref="Add"/> 
        /// (to prevent unnecessary properties, values and others invocations cause calculation of these properties and arrays is time intensive). 
        /// </remarks>
        /// <param name="augend">Augend.</param>
        /// <param name="augendRowsIndexes">Augend rows indexes.</param>
        /// <param name="augendColumnsIndexes">Augend columns indexes.</param>
        /// <param name="addend">Addend.</param>
        /// <param name="addendFactor">Addend factor.</param>
        public static void Add(this CrsSparseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, RMFlattenDenseMatrix<double> addend, double addendFactor)
        {
            // Check arguments
            if (augend == null) { throw new ArgumentNullException("augend"); }
            // The checks match the unscaled flat overload.
            if (augendRowsIndexes == null) { throw new ArgumentNullException("augendRowsIndexes"); }
            if (augendColumnsIndexes == null) { throw new ArgumentNullException("augendColumnsIndexes"); }
            if (addend == null) { throw new ArgumentNullException("addend"); }

            // Copy data
            int augendRowsCount = augend.RowsCount;
            int augendColumnsCount = augend.ColumnsCount;
            int[] augendRowsBegins = augend.RowsBegins;
            int[] augendMatrixColumnsIndexes = augend.ColumnsIndexes;
            double[] augendValues = augend.Values;
            double[] addendValues = addend.Values;
            // The row stride is the addend's full width, independent of how many column indexes
            // are given.
            int addendRowLength = addend.ColumnsCount;
            int addendRowsCount = Math.Min(augendRowsIndexes.Length, addend.RowsCount);
            // Rows and columns are clipped to the shorter of the index list and the addend,
            // exactly as in the other Add overloads.
            int addendColumnsCount = Math.Min(augendColumnsIndexes.Length, addend.ColumnsCount);

            // Iterate addend rows
            for (int addendRowIndex = 0; addendRowsCount > addendRowIndex; ++addendRowIndex)
            {
                // The augend row named at this position receives the scaled addend row.
                int augendRowIndex = augendRowsIndexes[addendRowIndex];
                // A negative index or one at or past RowsCount throws here, before it can be used
                // to read RowsBegins out of bounds.
                if (augendRowIndex < 0 || augendRowsCount <= augendRowIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", addendRowIndex), augendRowIndex, 0, augendRowsCount - 1); }
                int augendValueIndex = augendRowsBegins[augendRowIndex];
                int nextAugendRowBegin = augendRowsBegins[augendRowIndex + 1];
                // This is the offset of the current addend row within the flat row-major array.
                int addendValueIndex = addendRowIndex * addendRowLength;

                // Iterate addend values in row
                for (int addendColumnIndex = 0; addendColumnsCount > addendColumnIndex; ++addendColumnIndex)
                {
                    int augendColumnIndex = augendColumnsIndexes[addendColumnIndex];
                    // The shared column list is validated on the first row only.
                    if(addendRowIndex == 0){ if (augendColumnIndex < 0 || augendColumnsCount <= augendColumnIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", addendColumnIndex), augendColumnIndex, 0, augendColumnsCount - 1); } }

                    #region Search augend value
                    int j;
                    // The scan restarts from the row start for each column, relying on sorted
                    // stored columns within the row.
                    for (j = augendValueIndex; nextAugendRowBegin > j && augendMatrixColumnsIndexes[j] < augendColumnIndex; ++j) { }
                    // Only existing entries can be updated, so an unstored target raises
                    // ReadOnlyMatrixElementException.
                    if (nextAugendRowBegin == j || augendMatrixColumnsIndexes[j] != augendColumnIndex) { throw new ReadOnlyMatrixElementException("augend", augendRowIndex, augendColumnIndex); }
                    #endregion
                    #region Apply factor to augend value to addend value
                    // This scales the flat element by the factor before adding it; a factor of 1
                    // matches the unscaled flat overload.
                    augendValues[j] += addendFactor * addendValues[addendValueIndex];
                    #endregion

                    // This keeps the flat read position aligned with the current column inside the
                    // row.
                    ++addendValueIndex;
                }
            }
        }

        #endregion

        #endregion

        #region Subtract CrsSparseMatrix from matrices

        #region Subtract CrsSparseMatrix subsets from RMDenseMatrix

        /// <summary>
        /// Subtract CRS sparse matrix subset from dense matrix.
        /// </summary>
        /// <remarks>
        /// Assumes that all values from dense matrix are added to small part of sparce matrix.
        /// </remarks>
        /// <param name="minuend">Minuend.</param>
        /// <param name="minuendRowsIndexes">Minuend rows indexes.</param>
        /// <param name="minuendColumnsIndexes">Minuend columns indexes.</param>
        /// <param name="subtrahend">Subtrahend.</param>
        public static void Subtract(this CrsSparseMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, RMDenseMatrix<double> subtrahend)
        {
            // Check arguments
            if (minuend == null) { throw new ArgumentNullException("minuend"); }
            // The subtraction overloads validate their arguments in the same way as the additions.
            if (minuendRowsIndexes == null) { throw new ArgumentNullException("minuendRowsIndexes"); }
            if (minuendColumnsIndexes == null) { throw new ArgumentNullException("minuendColumnsIndexes"); }
            if (subtrahend == null) { throw new ArgumentNullException("subtrahend"); }

            // Copy data
            int minuendRowsCount = minuend.RowsCount;
            int minuendColumnsCount = minuend.ColumnsCount;
            int[] minuendRowsBegins = minuend.RowsBegins;
            int[] minuendMatrixColumnsIndexes = minuend.ColumnsIndexes;
            // The minuend's stored values are changed in place.
            double[] minuendValues = minuend.Values;
            // The local named addendValues holds the subtrahend's jagged rows.
            double[][] addendValues = subtrahend.Values;
            int subtrahendRowsCount = Math.Min(minuendRowsIndexes.Length, subtrahend.RowsCount);
            // The block is clipped to the overlap of each index list and the subtrahend size, so
            // surplus indexes or subtrahend columns are ignored.
            int subtrahendColumnsCount = Math.Min(minuendColumnsIndexes.Length, subtrahend.ColumnsCount);

            // Iterate subtrahend rows
            for (int subtrahendRowIndex = 0; subtrahendRowsCount > subtrahendRowIndex; ++subtrahendRowIndex)
            {
                // Each subtrahend row is taken away from the minuend row named at the same
                // position; duplicates subtract twice.
                int minuendRowIndex = minuendRowsIndexes[subtrahendRowIndex];
                // The row is validated before RowsBegins is indexed with it, and rows handled
                // earlier keep their subtractions if this throws.
                if (minuendRowIndex < 0 || minuendRowsCount <= minuendRowIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", subtrahendRowIndex), minuendRowIndex, 0, minuendRowsCount - 1); }
                // The search start stays at the row start for every column of this row.
                int minuendValueIndex = minuendRowsBegins[minuendRowIndex];
                int nextMinuendRowBegin = minuendRowsBegins[minuendRowIndex + 1];
                // This is the jagged row of the subtrahend for this iteration.
                double[] addendRow = addendValues[subtrahendRowIndex];

                // Iterate subtrahend values in row
                for (int subtrahendColumnIndex = 0; subtrahendColumnsCount > subtrahendColumnIndex; ++subtrahendColumnIndex)
                {
                    int minuendColumnIndex = minuendColumnsIndexes[subtrahendColumnIndex];
                    // The column list is checked once, on the first subtrahend row, and reused
                    // unchanged for the remaining rows.
                    if (subtrahendRowIndex == 0) { if (minuendColumnIndex < 0 || minuendColumnsCount <= minuendColumnIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", subtrahendColumnIndex), minuendColumnIndex, 0, minuendColumnsCount - 1); } }

                    #region Search minuend value
                    int j;
                    // This scans stored columns in ascending order until one reaches the target
                    // column.
                    for (j = minuendValueIndex; nextMinuendRowBegin > j && minuendMatrixColumnsIndexes[j] < minuendColumnIndex; ++j) { }
                    // The row end is tested first, so the scan result is never read past the row;
                    // an absent element throws instead of being created.
                    if (nextMinuendRowBegin == j || minuendMatrixColumnsIndexes[j] != minuendColumnIndex) { throw new ReadOnlyMatrixElementException("minuend", minuendRowIndex, minuendColumnIndex); }
                    #endregion
                    #region Subtract from minuend value
                    // This mirrors Add with the sign flipped: each mapped stored entry loses the
                    // subtrahend value.
                    minuendValues[j] -= addendRow[subtrahendColumnIndex];
                    #endregion
                }
            }
        }

        /// <summary>
        /// Subtract CRS sparse matrix subset from dense matrix.
        /// </summary>
        /// <remarks>
        /// Assumes that all values from dense matrix are added to small part of sparce matrix.
        /// </remarks>
        /// <param name="minuend">Minuend.</param>
        /// <param name="minuendRowsIndexes">Minuend rows indexes.</param>
        /// <param name="minuendColumnsIndexes">Minuend columns indexes.</param>
        /// <param name="subtrahend">Subtrahend.</param>
        /// <param name="subtrahendFactor">Subtrahend factor.</param>
        public static void Subtract(this CrsSparseMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, RMDenseMatrix<double> subtrahend, double subtrahendFactor)
        {
            // Check arguments
            if (minuend == null) { throw new ArgumentNullException("minuend"); }
            // Same argument checks as the unscaled jagged subtraction.
            if (minuendRowsIndexes == null) { throw new ArgumentNullException("minuendRowsIndexes"); }
            if (minuendColumnsIndexes == null) { throw new ArgumentNullException("minuendColumnsIndexes"); }
            if (subtrahend == null) { throw new ArgumentNullException("subtrahend"); }

            // Copy data
            int minuendRowsCount = minuend.RowsCount;
            int minuendColumnsCount = minuend.ColumnsCount;
            int[] minuendRowsBegins = minuend.RowsBegins;
            int[] minuendMatrixColumnsIndexes = minuend.ColumnsIndexes;
            double[] minuendValues = minuend.Values;
            // The local named addendValues again holds the subtrahend's rows.
            double[][] addendValues = subtrahend.Values;
            int subtrahendRowsCount = Math.Min(minuendRowsIndexes.Length, subtrahend.RowsCount);
            // Column clipping matches the other overloads, so the factor never widens or narrows
            // the touched block.
            int subtrahendColumnsCount = Math.Min(minuendColumnsIndexes.Length, subtrahend.ColumnsCount);

            // Iterate subtrahend rows
            for (int subtrahendRowIndex = 0; subtrahendRowsCount > subtrahendRowIndex; ++subtrahendRowIndex)
            {
                // Each subtrahend row maps to the minuend row at the same position of the index
                // list.
                int minuendRowIndex = minuendRowsIndexes[subtrahendRowIndex];
                // An out-of-range row index throws with its list position and the valid range.
                if (minuendRowIndex < 0 || minuendRowsCount <= minuendRowIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", subtrahendRowIndex), minuendRowIndex, 0, minuendRowsCount - 1); }
                // Searches in this row begin at its first stored entry.
                int minuendValueIndex = minuendRowsBegins[minuendRowIndex];
                int nextMinuendRowBegin = minuendRowsBegins[minuendRowIndex + 1];
                // This row array is reused for each column of this subtrahend row.
                double[] addendRow = addendValues[subtrahendRowIndex];

                // Iterate subtrahend values in row
                for (int subtrahendColumnIndex = 0; subtrahendColumnsCount > subtrahendColumnIndex; ++subtrahendColumnIndex)
                {
                    int minuendColumnIndex = minuendColumnsIndexes[subtrahendColumnIndex];
                    // This range check runs only on the first subtrahend row, since the column
                    // list does not change between rows.
                    if (subtrahendRowIndex == 0) { if (minuendColumnIndex < 0 || minuendColumnsCount <= minuendColumnIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", subtrahendColumnIndex), minuendColumnIndex, 0, minuendColumnsCount - 1); } }

                    #region Search minuend value
                    int j;
                    // This finds the first stored column not below the target, which requires
                    // ascending order within the minuend row.
                    for (j = minuendValueIndex; nextMinuendRowBegin > j && minuendMatrixColumnsIndexes[j] < minuendColumnIndex; ++j) { }
                    // An unstored target throws, so the sparsity pattern of the minuend is never
                    // altered.
                    if (nextMinuendRowBegin == j || minuendMatrixColumnsIndexes[j] != minuendColumnIndex) { throw new ReadOnlyMatrixElementException("minuend", minuendRowIndex, minuendColumnIndex); }
                    #endregion
                    #region Apply factor to minuend value to addend value
                    // The minuend loses factor times the subtrahend value, so a negative factor
                    // adds instead and a factor of 0 changes nothing but still needs every target
                    // stored.
                    minuendValues[j] -= subtrahendFactor * addendRow[subtrahendColumnIndex];
                    #endregion
                }
            }
        }

        #endregion

        #region Subtract CrsSparseMatrix subsets from RMFlattenDenseMatrix

        /// <summary>
        /// Subtracts CRS sparse matrix subset from flatten dense matrix.
        /// </summary>
        /// <remarks>
        /// Assumes that all values from dense matrix are added to small part of sparce matrix.
        /// This method implements fix when <paramref name="subtrahend"/> become minuend columns count inside of <see cref="Subtract"/> 
        /// (to prevent unnecessary properties, values and others invocations cause calculation of these properties and arrays is time intensive). 
        /// </remarks>
        /// <param name="minuend">Minuend.</param>
        /// <param name="minuendRowsIndexes">Minuend rows indexes.</param>
        /// <param name="minuendColumnsIndexes">Minuend columns indexes.</param>
        /// <param name="subtrahend">Subtrahend.</param>
        public static void Subtract(this CrsSparseMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, RMFlattenDenseMatrix<double> subtrahend)
        {
            // Check arguments
            if (minuend == null) { throw new ArgumentNullException("minuend"); }
            // The flat subtraction overloads check their arguments like the jagged ones.
            if (minuendRowsIndexes == null) { throw new ArgumentNullException("minuendRowsIndexes"); }
            if (minuendColumnsIndexes == null) { throw new ArgumentNullException("minuendColumnsIndexes"); }
            if (subtrahend == null) { throw new ArgumentNullException("subtrahend"); }

            // Copy data
            int minuendRowsCount = minuend.RowsCount;
            int minuendColumnsCount = minuend.ColumnsCount;
            int[] minuendRowsBegins = minuend.RowsBegins;
            int[] minuendMatrixColumnsIndexes = minuend.ColumnsIndexes;
            double[] minuendValues = minuend.Values;
            // This is the flat row-major storage of the subtrahend, held in a local named
            // addendValues.
            double[] addendValues = subtrahend.Values;
            // The stride is the subtrahend's full width, so clipping the columns below does not
            // shift later rows.
            int subtrahendRowLength = subtrahend.ColumnsCount;
            int subtrahendRowsCount = Math.Min(minuendRowsIndexes.Length, subtrahend.RowsCount);
            // With fewer column indexes than subtrahend columns, only the leading columns of each
            // row are used.
            int subtrahendColumnsCount = Math.Min(minuendColumnsIndexes.Length, subtrahend.ColumnsCount);

            // Iterate subtrahend rows
            for (int subtrahendRowIndex = 0; subtrahendRowsCount > subtrahendRowIndex; ++subtrahendRowIndex)
            {
                // The minuend row is taken at the same position as the subtrahend row.
                int minuendRowIndex = minuendRowsIndexes[subtrahendRowIndex];
                // The row index is checked before any entry of this row is changed.
                if (minuendRowIndex < 0 || minuendRowsCount <= minuendRowIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", subtrahendRowIndex), minuendRowIndex, 0, minuendRowsCount - 1); }
                // The fixed search start lets the column indexes come in any order.
                int minuendValueIndex = minuendRowsBegins[minuendRowIndex];
                int nextMinuendRowBegin = minuendRowsBegins[minuendRowIndex + 1];
                // For subtrahend row r this is r * ColumnsCount, the first flat position of that
                // row.
                int addendValueIndex = subtrahendRowIndex * subtrahendRowLength;

                // Iterate subtrahend values in row
                for (int subtrahendColumnIndex = 0; subtrahendColumnsCount > subtrahendColumnIndex; ++subtrahendColumnIndex)
                {
                    int minuendColumnIndex = minuendColumnsIndexes[subtrahendColumnIndex];
                    // Column indexes are validated only during the first subtrahend row.
                    if (subtrahendRowIndex == 0) { if (minuendColumnIndex < 0 || minuendColumnsCount <= minuendColumnIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", subtrahendColumnIndex), minuendColumnIndex, 0, minuendColumnsCount - 1); } }

                    #region Search minuend value
                    int j;
                    // This is the linear search for the target column inside the stored entries of
                    // the minuend row.
                    for (j = minuendValueIndex; nextMinuendRowBegin > j && minuendMatrixColumnsIndexes[j] < minuendColumnIndex; ++j) { }
                    // Reaching the row end or a larger column means the element is not stored, and
                    // the call throws.
                    if (nextMinuendRowBegin == j || minuendMatrixColumnsIndexes[j] != minuendColumnIndex) { throw new ReadOnlyMatrixElementException("minuend", minuendRowIndex, minuendColumnIndex); }
                    #endregion
                    #region Subtract from minuend value
                    // This subtracts the flat element at the running position from the matched
                    // stored entry.
                    minuendValues[j] -= addendValues[addendValueIndex];
                    #endregion

                    // This keeps the flat position tied to the current column within the current
                    // row.
                    ++addendValueIndex;
                }
            }
        }

        /// <summary>
        /// Subtract CRS sparse matrix subset from dense matrix.
        /// </summary>
        /// <remarks>
        /// Assumes that all values from dense matrix are added to small part of sparce matrix.
        /// This method implements fix when <paramref name="subtrahend"/> become minuend columns count inside of <see cref="Subtract"/> 
        /// (to prevent unnecessary properties, values and others invocations cause calculation of these properties and arrays is time intensive). 
        /// </remarks>
        /// <param name="minuend">Minuend.</param>
        /// <param name="minuendRowsIndexes">Minuend rows indexes.</param>
        /// <param name="minuendColumnsIndexes">Minuend columns indexes.</param>
        /// <param name="subtrahend">Subtrahend.</param>
        /// <param name="subtrahendFactor">Subtrahend factor.</param>
        public static void Subtract(this CrsSparseMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, RMFlattenDenseMatrix<double> subtrahend, double subtrahendFactor)
        {
            // Check arguments
            if (minuend == null) { throw new ArgumentNullException("minuend"); }
            // The argument checks are the same as in the unscaled flat subtraction.
            if (minuendRowsIndexes == null) { throw new ArgumentNullException("minuendRowsIndexes"); }
            if (minuendColumnsIndexes == null) { throw new ArgumentNullException("minuendColumnsIndexes"); }
            if (subtrahend == null) { throw new ArgumentNullException("subtrahend"); }

            // Copy data
            int minuendRowsCount = minuend.RowsCount;
            int minuendColumnsCount = minuend.ColumnsCount;
            int[] minuendRowsBegins = minuend.RowsBegins;
            int[] minuendMatrixColumnsIndexes = minuend.ColumnsIndexes;
            double[] minuendValues = minuend.Values;
            double[] addendValues = subtrahend.Values;
            // The full subtrahend width serves as the flat row stride.
            int subtrahendRowLength = subtrahend.ColumnsCount;
            int subtrahendRowsCount = Math.Min(minuendRowsIndexes.Length, subtrahend.RowsCount);
            // The touched block is the overlap of the index lists and the subtrahend size.
            int subtrahendColumnsCount = Math.Min(minuendColumnsIndexes.Length, subtrahend.ColumnsCount);

            // Iterate subtrahend rows
            for (int subtrahendRowIndex = 0; subtrahendRowsCount > subtrahendRowIndex; ++subtrahendRowIndex)
            {
                // Duplicate row indexes subtract several scaled rows from one minuend row.
                int minuendRowIndex = minuendRowsIndexes[subtrahendRowIndex];
                // This throws before RowsBegins is read with an invalid row index.
                if (minuendRowIndex < 0 || minuendRowsCount <= minuendRowIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", subtrahendRowIndex), minuendRowIndex, 0, minuendRowsCount - 1); }
                int minuendValueIndex = minuendRowsBegins[minuendRowIndex];
                int nextMinuendRowBegin = minuendRowsBegins[minuendRowIndex + 1];
                // This is the flat offset of this subtrahend row.
                int addendValueIndex = subtrahendRowIndex * subtrahendRowLength;

                // Iterate subtrahend values in row
                for (int subtrahendColumnIndex = 0; subtrahendColumnsCount > subtrahendColumnIndex; ++subtrahendColumnIndex)
                {
                    int minuendColumnIndex = minuendColumnsIndexes[subtrahendColumnIndex];
                    // The shared column indexes are validated once, on the first subtrahend row.
                    if (subtrahendRowIndex == 0) { if (minuendColumnIndex < 0 || minuendColumnsCount <= minuendColumnIndex) { throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", subtrahendColumnIndex), minuendColumnIndex, 0, minuendColumnsCount - 1); } }

                    #region Search minuend value
                    int j;
                    // The search stops at the first stored column greater than or equal to the
                    // target, assuming ascending order.
                    for (j = minuendValueIndex; nextMinuendRowBegin > j && minuendMatrixColumnsIndexes[j] < minuendColumnIndex; ++j) { }
                    // A missing minuend element raises ReadOnlyMatrixElementException with its row
                    // and column.
                    if (nextMinuendRowBegin == j || minuendMatrixColumnsIndexes[j] != minuendColumnIndex) { throw new ReadOnlyMatrixElementException("minuend", minuendRowIndex, minuendColumnIndex); }
                    #endregion
                    #region Apply factor to minuend value to addend value
                    // This subtracts the scaled flat element; a factor of −1 gives the same result
                    // as the unscaled flat Add.
                    minuendValues[j] -= subtrahendFactor * addendValues[addendValueIndex];
                    #endregion

                    // This advances the flat read position to the next column of the current row.
                    ++addendValueIndex;
                }
            }
        }

        #endregion

        #endregion

    }
}

/*
 * Adds, subtracts and multiplies values in place on double matrices whose Values array is read in
 * column-major order, so that element (row, column) sits at column * RowsCount + row. One group of
 * methods changes every element by a single scalar. A second group combines two matrices over
 * their shared top-left block. A third multiplies a matrix by a dense vector into a separate
 * result vector. A fourth scatters a whole operand matrix onto chosen rows and columns of the
 * target. Each method writes only into its first argument or its result vector and keeps no state
 * between calls.
 */
using System;
using System.Linq;
using System.Globalization;

using LanneRen.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Presents extension methods for @double column-major flatten dense matrix.
    /// </summary>
    public static class DoubleCMFlattenDenseMatrixExtensions
    {
        #region Matrix Singulare-value to Matrix Element-Value Manipulation Methods
        /// <summary>
        /// Add <see cref="System.Double">double</see> value to all elements of the augend matrix.
        /// </summary>
        /// <param name="matrix">Matrix.</param>
        /// <param name="factor">Factor.</param>
        public static void Add(this CMFlattenDenseMatrix<double> matrix, double factor)
        {
            // A null matrix is rejected before its Values array is read, so the caller gets
            // ArgumentNullException naming the parameter instead of a NullReferenceException.
            if (matrix == null) { throw new ArgumentNullException("matrix"); }

            // The local copy refers to the same array the matrix exposes, so writing through it
            // changes the matrix itself.
            double[] values = matrix.Values;
            // Only the first RowsCount * ColumnsCount entries are visited, which bounds the loop
            // even if the array is longer. An empty matrix (zero rows or columns) gives a count of
            // zero and leaves the values untouched.
            int valuesCount = matrix.RowsCount * matrix.ColumnsCount;

            for (int i = 0; i < valuesCount; i++)
            {
                // The scalar is added to every covered entry; for example, adding 2.5 to a 2x2
                // matrix of ones gives four entries of 3.5.
                values[i] += factor;
            }
        }

        /// <summary>
        /// Multiply the matrix by a <see cref="System.Double">double</see> factor.
        /// </summary>
        /// <param name="matrix">The multiplicand matrix.</param>
        /// <param name="factor">Factor.</param>
        public static void Multiply(this CMFlattenDenseMatrix<double> matrix, double factor)
        {
            // The null check comes first, for the same reason as in the scalar Add above.
            if (matrix == null) { throw new ArgumentNullException("matrix"); }

            double[] values = matrix.Values;
            // The product of the dimensions covers exactly the logical elements in column-major
            // order, so element order does not matter for this element-wise scaling.
            int valuesCount = matrix.RowsCount * matrix.ColumnsCount;

            for (int i = 0; i < valuesCount; i++)
            {
                // Scaling by zero sets every covered entry to zero. Any non-finite value follows
                // normal IEEE double rules, for example infinity times zero gives NaN.
                values[i] *= factor;
            }
        }
        #endregion

        #region Matrix to Matrix Element-Value Manipulation Methods
        #region No Factor Methods
        /// <summary>
        /// Element values of the addend matrix are added to the elements of the augend matrix.
        /// <para></para>
        /// <para>Default augend start position: (0; 0).</para>
        /// <para>Default addend start position: (0; 0).</para>
        /// <para>Addend size: maximal.</para>
        /// </summary>
        /// <param name="augend">Augend matrix.</param>
        /// <param name="addend">Addend matrix.</param>
        public static void Add(this CMFlattenDenseMatrix<double> augend, CMFlattenDenseMatrix<double> addend)
        {
            // Both operands are checked before any element is changed, so a null addend never
            // leaves the augend partly updated.
            if (augend == null) { throw new ArgumentNullException("augend"); }
            if (addend == null) { throw new ArgumentNullException("addend"); }

            // Each operand keeps its own row count as its column stride, because the two matrices
            // may have different shapes.
            double[] augendValues = augend.Values, addendValues = addend.Values;
            int augendRowsCount = augend.RowsCount, addendRowsCount = addend.RowsCount;
            // Only the overlapping top-left block of rows and columns is combined, and elements
            // outside it in either matrix are ignored. For example, a 3x2 augend with a 2x3 addend
            // gives a 2x2 block.
            int manipulationRowsCount = Math.Min(augendRowsCount, addendRowsCount), addendColumnsCount = Math.Min(augend.ColumnsCount, addend.ColumnsCount);

            for (int columnIndex = 0; columnIndex < addendColumnsCount; columnIndex++)
            {
                // Each column begins at rowsCount * columnIndex in its own array. With a 3-row
                // augend and a 2-row addend, column 1 starts at augend index 3 and addend index 2.
                int addendIndex = addendRowsCount * columnIndex, augendIndex = augendRowsCount * columnIndex;
                // The limit is measured from the augend column start, so the inner loop stops
                // after manipulationRowsCount rows even when the augend column is taller.
                int augendIndexLimit = augendIndex + manipulationRowsCount;

                // Both indices advance together because rows are contiguous inside a column in
                // both arrays. In the 3x2 + 2x3 example, column 1 pairs augend indices 3 and 4
                // with addend indices 2 and 3.
                for (; augendIndex < augendIndexLimit; augendIndex++, addendIndex++)
                {
                    // The addend is only read, so passing the same matrix as both operands doubles
                    // each element of the block.
                    augendValues[augendIndex] += addendValues[addendIndex];
                }
            }
        }

        /// <summary>
        /// Element values of the addend matrix are added to the elements of the augend matrix.
        /// <para></para>
        /// <para>Default augend start position: (0; 0).</para>
        /// <para>Default addend start position: (0; 0).</para>
        /// <para>Addend size: maximal.</para>
        /// </summary>
        /// <param name="augend">Augend matrix.</param>
        /// <param name="augendFactor">Factor of the augend elements.</param>
        /// <param name="addend">Addend matrix.</param>
        public static void Add(this CMFlattenDenseMatrix<double> augend, double augendFactor, CMFlattenDenseMatrix<double> addend)
        {
            // The iteration over the shared block matches the plain Add above; only the
            // per-element formula differs.
            if (augend == null) { throw new ArgumentNullException("augend"); }
            if (addend == null) { throw new ArgumentNullException("addend"); }

            double[] augendValues = augend.Values, addendValues = addend.Values;
            int augendRowsCount = augend.RowsCount, addendRowsCount = addend.RowsCount;
            // Elements of the augend outside the shared block are not scaled by augendFactor. The
            // factor applies only inside the block.
            int manipulationRowsCount = Math.Min(augendRowsCount, addendRowsCount), addendColumnsCount = Math.Min(augend.ColumnsCount, addend.ColumnsCount);

            for (int columnIndex = 0; columnIndex < addendColumnsCount; columnIndex++)
            {
                int addendIndex = addendRowsCount * columnIndex, augendIndex = augendRowsCount * columnIndex;
                int augendIndexLimit = augendIndex + manipulationRowsCount;

                for (; augendIndex < augendIndexLimit; augendIndex++, addendIndex++)
                {
                    // Each element becomes augendFactor * augend + addend. For example, with
                    // augendFactor 2, augend element 3 and addend element 1, the result is 7.
                    augendValues[augendIndex] = (augendFactor * augendValues[augendIndex]) + addendValues[addendIndex];
                }
            }
        }

        /// <summary>
        /// Element values of the addend matrix are added to the elements of the augend matrix.
        /// <para></para>
        /// <para>Default augend start position: (0; 0).</para>
        /// <para>Default addend start position: (0; 0).</para>
        /// <para>Addend size: maximal.</para>
        /// </summary>
        /// <param name="augend">Augend matrix.</param>
        /// <param name="addend">Addend matrix.</param>
        /// <param name="addendFactor">Factor of the addend elements.</param>
        public static void Add(this CMFlattenDenseMatrix<double> augend, CMFlattenDenseMatrix<double> addend, double addendFactor)
        {
            // Apart from the argument order, this is the overload that scales the addend rather
            // than the augend.
            if (augend == null) { throw new ArgumentNullException("augend"); }
            if (addend == null) { throw new ArgumentNullException("addend"); }

            double[] augendValues = augend.Values, addendValues = addend.Values;
            int augendRowsCount = augend.RowsCount, addendRowsCount = addend.RowsCount;
            // The block size is the minimum of each dimension, so an empty operand makes the call
            // do nothing.
            int manipulationRowsCount = Math.Min(augendRowsCount, addendRowsCount), addendColumnsCount = Math.Min(augend.ColumnsCount, addend.ColumnsCount);

            for (int columnIndex = 0; columnIndex < addendColumnsCount; columnIndex++)
            {
                int addendIndex = addendRowsCount * columnIndex, augendIndex = augendRowsCount * columnIndex;
                int augendIndexLimit = augendIndex + manipulationRowsCount;

                for (; augendIndex < augendIndexLimit; augendIndex++, addendIndex++)
                {
                    // Each element receives augend + addendFactor * addend. For example, 3 + (-1)
                    // * 1 gives 2, and an addendFactor of -1 makes this behave like Subtract.
                    augendValues[augendIndex] += addendFactor * addendValues[addendIndex];
                }
            }
        }

        /// <summary>
        /// Element values of the addend matrix are added to the elements of the augend matrix.
        /// <para></para>
        /// <para>Default augend start position: (0; 0).</para>
        /// <para>Default addend start position: (0; 0).</para>
        /// <para>Addend size: maximal.</para>
        /// </summary>
        /// <param name="augend">Augend matrix.</param>
        /// <param name="augendFactor">Factor of the augend elements.</param>
        /// <param name="addend">Addend matrix.</param>
        /// <param name="addendFactor">Factor of the addend elements.</param>
        public static void Add(this CMFlattenDenseMatrix<double> augend, double augendFactor, CMFlattenDenseMatrix<double> addend, double addendFactor)
        {
            // This overload scales both operands. The other three Add overloads correspond to
            // setting one or both factors to 1.
            if (augend == null) { throw new ArgumentNullException("augend"); }
            if (addend == null) { throw new ArgumentNullException("addend"); }

            double[] augendValues = augend.Values, addendValues = addend.Values;
            int augendRowsCount = augend.RowsCount, addendRowsCount = addend.RowsCount;
            // As in the other overloads, the operation covers only min(rows) by min(columns) and
            // never reads beyond either matrix's logical size.
            int manipulationRowsCount = Math.Min(augendRowsCount, addendRowsCount), addendColumnsCount = Math.Min(augend.ColumnsCount, addend.ColumnsCount);

            for (int columnIndex = 0; columnIndex < addendColumnsCount; columnIndex++)
            {
                int addendIndex = addendRowsCount * columnIndex, augendIndex = augendRowsCount * columnIndex;
                int augendIndexLimit = augendIndex + manipulationRowsCount;

                for (; augendIndex < augendIndexLimit; augendIndex++, addendIndex++)
                {
                    // Each element receives augendFactor * augend + addendFactor * addend. With
                    // factors 0.5 and 0.5, augend 4 and addend 2, the element becomes 3, a linear
                    // blend of the two matrices.
                    augendValues[augendIndex] = (augendFactor * augendValues[augendIndex]) + (addendFactor * addendValues[addendIndex]);
                }
            }
        }

        /// <summary>
        /// Element values of the minuend matrix are subtracted by the elements of the subtrahend matrix.
        /// <para></para>
        /// <para>Default minuend start position: (0; 0).</para>
        /// <para>Default subtrahend start position: (0; 0).</para>
        /// <para>Subtrahend size: maximal.</para>
        /// </summary>
        /// <param name="minuend">Minuend matrix.</param>
        /// <param name="subtrahend">Subtrahend matrix.</param>
        public static void Subtract(this CMFlattenDenseMatrix<double> minuend, CMFlattenDenseMatrix<double> subtrahend)
        {
            // The subtraction overloads follow the same block traversal as the addition overloads,
            // with the first argument receiving the result.
            if (minuend == null) { throw new ArgumentNullException("minuend"); }
            if (subtrahend == null) { throw new ArgumentNullException("subtrahend"); }

            double[] minuendValues = minuend.Values, subtrahendValues = subtrahend.Values;
            int minuendRowsCount = minuend.RowsCount, subtrahendRowsCount = subtrahend.RowsCount;
            // The shared top-left block is used again. A 2x4 minuend with a 3x1 subtrahend changes
            // only minuend rows 0 to 1 of column 0.
            int manipulationRowsCount = Math.Min(minuendRowsCount, subtrahendRowsCount), subtrahendColumnsCount = Math.Min(minuend.ColumnsCount, subtrahend.ColumnsCount);

            for (int columnIndex = 0; columnIndex < subtrahendColumnsCount; columnIndex++)
            {
                // Separate strides are needed because the minuend and subtrahend columns have
                // different lengths whenever their row counts differ.
                int subtrahendIndex = subtrahendRowsCount * columnIndex, minuendIndex = minuendRowsCount * columnIndex;
                int minuendIndexLimit = minuendIndex + manipulationRowsCount;

                for (; minuendIndex < minuendIndexLimit; minuendIndex++, subtrahendIndex++)
                {
                    // Passing the same matrix as both operands sets every element of the block to
                    // zero, except NaN and infinite entries, which give NaN.
                    minuendValues[minuendIndex] -= subtrahendValues[subtrahendIndex];
                }
            }
        }

        /// <summary>
        /// Element values of the minuend matrix are subtracted by the elements of the subtrahend matrix.
        /// <para></para>
        /// <para>Default minuend start position: (0; 0).</para>
        /// <para>Default subtrahend start position: (0; 0).</para>
        /// <para>Subtrahend size: maximal.</para>
        /// </summary>
        /// <param name="minuend">Minuend matrix.</param>
        /// <param name="minuendFactor">Factor of the minuend elements.</param>
        /// <param name="subtrahend">Subtrahend matrix.</param>
        public static void Subtract(this CMFlattenDenseMatrix<double> minuend, double minuendFactor, CMFlattenDenseMatrix<double> subtrahend)
        {
            // Null checks run before any write, so a failed check leaves the minuend unchanged.
            if (minuend == null) { throw new ArgumentNullException("minuend"); }
            if (subtrahend == null) { throw new ArgumentNullException("subtrahend"); }

            double[] minuendValues = minuend.Values, subtrahendValues = subtrahend.Values;
            int minuendRowsCount = minuend.RowsCount, subtrahendRowsCount = subtrahend.RowsCount;
            // Minuend elements outside the shared block keep their old values and are not
            // multiplied by minuendFactor.
            int manipulationRowsCount = Math.Min(minuendRowsCount, subtrahendRowsCount), subtrahendColumnsCount = Math.Min(minuend.ColumnsCount, subtrahend.ColumnsCount);

            for (int columnIndex = 0; columnIndex < subtrahendColumnsCount; columnIndex++)
            {
                int subtrahendIndex = subtrahendRowsCount * columnIndex, minuendIndex = minuendRowsCount * columnIndex;
                int minuendIndexLimit = minuendIndex + manipulationRowsCount;

                for (; minuendIndex < minuendIndexLimit; minuendIndex++, subtrahendIndex++)
                {
                    // Each element becomes minuendFactor * minuend - subtrahend. For example, with
                    // minuendFactor 3, minuend 2 and subtrahend 5, the result is 1.
                    minuendValues[minuendIndex] = (minuendFactor * minuendValues[minuendIndex]) - subtrahendValues[subtrahendIndex];
                }
            }
        }

        /// <summary>
        /// Element values of the minuend matrix are subtracted by the elements of the subtrahend matrix.
        /// <para></para>
        /// <para>Default minuend start position: (0; 0).</para>
        /// <para>Default subtrahend start position: (0; 0).</para>
        /// <para>Subtrahend size: maximal.</para>
        /// </summary>
        /// <param name="minuend">Minuend matrix.</param>
        /// <param name="subtrahend">Subtrahend matrix.</param>
        /// <param name="subtrahendFactor">Factor of the subtrahend elements.</param>
        public static void Subtract(this CMFlattenDenseMatrix<double> minuend, CMFlattenDenseMatrix<double> subtrahend, double subtrahendFactor)
        {
            // Only the subtrahend is scaled here, by the factor given as the last argument.
            if (minuend == null) { throw new ArgumentNullException("minuend"); }
            if (subtrahend == null) { throw new ArgumentNullException("subtrahend"); }

            double[] minuendValues = minuend.Values, subtrahendValues = subtrahend.Values;
            int minuendRowsCount = minuend.RowsCount, subtrahendRowsCount = subtrahend.RowsCount;
            // The block bounds come from the smaller of each pair of dimensions, so an empty
            // operand makes the call do nothing.
            int manipulationRowsCount = Math.Min(minuendRowsCount, subtrahendRowsCount), subtrahendColumnsCount = Math.Min(minuend.ColumnsCount, subtrahend.ColumnsCount);

            for (int columnIndex = 0; columnIndex < subtrahendColumnsCount; columnIndex++)
            {
                int subtrahendIndex = subtrahendRowsCount * columnIndex, minuendIndex = minuendRowsCount * columnIndex;
                int minuendIndexLimit = minuendIndex + manipulationRowsCount;

                for (; minuendIndex < minuendIndexLimit; minuendIndex++, subtrahendIndex++)
                {
                    // Each element becomes minuend - subtrahendFactor * subtrahend. For example,
                    // 10 - 2 * 3 gives 4, and a factor of -1 turns this into an addition.
                    minuendValues[minuendIndex] -= subtrahendFactor * subtrahendValues[subtrahendIndex];
                }
            }
        }

        /// <summary>
        /// Element values of the minuend matrix are subtracted by the elements of the subtrahend matrix.
        /// <para></para>
        /// <para>Default minuend start position: (0; 0).</para>
        /// <para>Default subtrahend start position: (0; 0).</para>
        /// <para>Subtrahend size: maximal.</para>
        /// </summary>
        /// <param name="minuend">Minuend matrix.</param>
        /// <param name="minuendFactor">Factor of the minuend elements.</param>
        /// <param name="subtrahend">Subtrahend matrix.</param>
        /// <param name="subtrahendFactor">Factor of the subtrahend elements.</param>
        public static void Subtract(this CMFlattenDenseMatrix<double> minuend, double minuendFactor, CMFlattenDenseMatrix<double> subtrahend, double subtrahendFactor)
        {
            // Both operands are scaled here, which matches the four-argument Add with addendFactor
            // negated.
            if (minuend == null) { throw new ArgumentNullException("minuend"); }
            if (subtrahend == null) { throw new ArgumentNullException("subtrahend"); }

            double[] minuendValues = minuend.Values, subtrahendValues = subtrahend.Values;
            int minuendRowsCount = minuend.RowsCount, subtrahendRowsCount = subtrahend.RowsCount;
            // The traversal limits are the same as in the other block methods, so this overload
            // reaches exactly the same elements as they do.
            int manipulationRowsCount = Math.Min(minuendRowsCount, subtrahendRowsCount), subtrahendColumnsCount = Math.Min(minuend.ColumnsCount, subtrahend.ColumnsCount);

            for (int columnIndex = 0; columnIndex < subtrahendColumnsCount; columnIndex++)
            {
                int subtrahendIndex = subtrahendRowsCount * columnIndex, minuendIndex = minuendRowsCount * columnIndex;
                int minuendIndexLimit = minuendIndex + manipulationRowsCount;

                for (; minuendIndex < minuendIndexLimit; minuendIndex++, subtrahendIndex++)
                {
                    // For example, with minuendFactor 2 on 5 and subtrahendFactor 3 on 1, the
                    // element becomes 10 - 3 = 7.
                    minuendValues[minuendIndex] = (minuendFactor * minuendValues[minuendIndex]) - (subtrahendFactor * subtrahendValues[subtrahendIndex]);
                }
            }
        }
        #endregion
        #endregion

        #region Matrix to Vector and Vector to Matrix Manipulation Methods
        #region No Factor Methods
        /// <summary>
        /// Multiply the multiplicand matrix by the multiplier vector.
        /// </summary>
        /// <param name="multiplicand">The multiplicand matrix.</param>
        /// <param name="multiplier">The multiplier vector.</param>
        /// <param name="result">The result vector.</param>
        public static void Multiply(this CMFlattenDenseMatrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result)
        {
            // All three references are checked before result is cleared, so a null argument leaves
            // result intact.
            if (multiplicand == null) { throw new ArgumentNullException("multiplicand"); }
            if (multiplier == null) { throw new ArgumentNullException("multiplier"); }
            if (result == null) { throw new ArgumentNullException("result"); }

            double[] multiplicandValues = multiplicand.Values, multiplierValues = multiplier.Values, resultValues = result.Values;
            // Clearing has to happen before the loop, because the loop only adds into
            // resultValues. Result entries must start at zero for the sums to equal the product.
            // Entries at positions at or beyond RowsCount are cleared but never written afterward.
            result.Clear();

            // Extra columns of the matrix or extra entries of the multiplier are ignored by using
            // the shorter length. Rows beyond result.Length are not computed.
            int rowsCount = multiplicand.RowsCount, resultLength = Math.Min(rowsCount, result.Length), multiplierLength = Math.Min(multiplicand.ColumnsCount, multiplier.Length);

            // The loop runs column by column, so the matrix is read contiguously. Each pass adds
            // one column, scaled by one multiplier entry, into the result.
            for (int columnIndex = 0; columnIndex < multiplierLength; columnIndex++)
            {
                // Column c starts at c * RowsCount in the flat array, whatever the result length
                // is. If result is shorter than RowsCount, the tail of each column is simply
                // skipped.
                int multiplicandRowColumnIndex = columnIndex * rowsCount;
                // The multiplier entry is read once per column and reused for every row of that
                // column.
                double element = multiplierValues[columnIndex];

                for (int rowIndex = 0; rowIndex < resultLength; rowIndex++, multiplicandRowColumnIndex++)
                {
                    // For a 3x2 matrix and multiplier (v0, v1), result[r] ends as M[r] * v0 + M[3
                    // + r] * v1. This is the usual matrix-vector product built from column
                    // contributions.
                    resultValues[rowIndex] += multiplicandValues[multiplicandRowColumnIndex] * element;   
                }
            }
        }
        #endregion
        #endregion

        #region Matrix to Matrix Overlapping Manipulation Methods
        #region No Factor Methods
        /// <summary>
        /// Adds an addend matrix to an augend matrix.
        /// </summary>
        /// <param name="augend">Augend matrix.</param>
        /// <param name="augendRowsIndexes">Augend rows indexes.</param>
        /// <param name="augendColumnsIndexes">Augend columns indexes.</param>
        /// <param name="addend">Addend matrix.</param>
        public static void Add(this CMFlattenDenseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, CMFlattenDenseMatrix<double> addend)
        {
            // The index arrays are checked for null along with the matrices, before any element is
            // touched.
            if (augend == null) { throw new ArgumentNullException("augend"); }
            if (augendRowsIndexes == null) { throw new ArgumentNullException("augendRowsIndexes"); }
            if (augendColumnsIndexes == null) { throw new ArgumentNullException("augendColumnsIndexes"); }
            if (addend == null) { throw new ArgumentNullException("addend"); }

            // Each chosen index is bounds-checked against these counts, so every write stays
            // inside the logical augend even though the index values come from the caller.
            int augendRowsLength = augend.RowsCount, augendColumnsLength = augend.ColumnsCount;
            double[] augendValues = augend.Values, addendValues = addend.Values;
            int addendRowsCount = addend.RowsCount;
            // Only as many index entries are used as the addend has rows and columns, and surplus
            // index entries or surplus addend rows and columns are ignored. If no columns are
            // used, row indexes are never validated.
            int orientedManipulationRowsLength = Math.Min(augendRowsIndexes.Length, addendRowsCount), orientedManipulationColumnsLength = Math.Min(augendColumnsIndexes.Length, addend.ColumnsCount);

            for (int columnsIndexesIndex = 0; columnsIndexesIndex < orientedManipulationColumnsLength; columnsIndexesIndex++)
            {
                // The k-th column index chooses the augend column that receives addend column k.
                int augendColumnsIndex = augendColumnsIndexes[columnsIndexesIndex];

                // An index outside the augend's columns raises ElementIndexIsOutOfRangeException,
                // naming the offending array slot and the valid range 0 to ColumnsCount - 1.
                // Columns that were processed earlier keep their changes.
                if (augendColumnsIndex < 0 || augendColumnsLength <= augendColumnsIndex) { throw new ElementIndexIsOutOfRangeException(String.Format(CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", columnsIndexesIndex), augendColumnsIndex, 0, augendColumnsLength - 1); }

                // The addend is read contiguously from the start of its column, while the augend
                // target is the chosen column base plus each chosen row index.
                int augendColumn = augendColumnsIndex * augendRowsLength, addendColumn = columnsIndexesIndex * addendRowsCount;

                for (int rowsIndexesIndex = 0; rowsIndexesIndex < orientedManipulationRowsLength; rowsIndexesIndex++)
                {
                    // Row indexes are read again for every column, so they must be valid for each
                    // pass. A duplicate row index adds more than one addend value into the same
                    // augend element.
                    int augendRowsIndex = augendRowsIndexes[rowsIndexesIndex];

                    // An invalid row index is found only when it is reached. Elements already
                    // updated in this and earlier columns keep their new values when the exception
                    // is thrown.
                    if (augendRowsIndex < 0 || augendRowsLength <= augendRowsIndex) { throw new ElementIndexIsOutOfRangeException(String.Format(CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", rowsIndexesIndex), augendRowsIndex, 0, augendRowsLength - 1); }

                    // For example, with a 3-row augend, rows {2, 0}, columns {1} and a 2x1 addend,
                    // the augend at flat index 5 gets addend[0] and at index 3 gets addend[1].
                    augendValues[augendColumn + augendRowsIndex] += addendValues[addendColumn];

                    // The addend position advances one row at a time inside its own column,
                    // independent of the chosen augend row.
                    addendColumn++;
                }
            }
        }

        /// <summary>
        /// Adds an addend matrix to an augend matrix.
        /// </summary>
        /// <param name="augend">Augend matrix.</param>
        /// <param name="augendRowsIndexes">Augend rows indexes.</param>
        /// <param name="augendColumnsIndexes">Augend columns indexes.</param>
        /// <param name="addend">Addend matrix.</param>
        /// <param name="addendFactor">Factor of the addend elements.</param>
        public static void Add(this CMFlattenDenseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, CMFlattenDenseMatrix<double> addend, double addendFactor)
        {
            // This overload takes the same steps as the scatter Add above and scales each addend
            // value by addendFactor.
            if (augend == null) { throw new ArgumentNullException("augend"); }
            if (augendRowsIndexes == null) { throw new ArgumentNullException("augendRowsIndexes"); }
            if (augendColumnsIndexes == null) { throw new ArgumentNullException("augendColumnsIndexes"); }
            if (addend == null) { throw new ArgumentNullException("addend"); }

            int augendRowsLength = augend.RowsCount, augendColumnsLength = augend.ColumnsCount;
            double[] augendValues = augend.Values, addendValues = addend.Values;
            int addendRowsCount = addend.RowsCount;
            // The used region is min(row indexes, addend rows) by min(column indexes, addend
            // columns). Empty index arrays make the call do nothing.
            int orientedManipulationRowsLength = Math.Min(augendRowsIndexes.Length, addendRowsCount), orientedManipulationColumnsLength = Math.Min(augendColumnsIndexes.Length, addend.ColumnsCount);

            for (int columnsIndexesIndex = 0; columnsIndexesIndex < orientedManipulationColumnsLength; columnsIndexesIndex++)
            {
                int augendColumnsIndex = augendColumnsIndexes[columnsIndexesIndex];

                // A column index is validated before its column is processed, so a bad column
                // never writes into that column.
                if (augendColumnsIndex < 0 || augendColumnsLength <= augendColumnsIndex) { throw new ElementIndexIsOutOfRangeException(String.Format(CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", columnsIndexesIndex), augendColumnsIndex, 0, augendColumnsLength - 1); }

                // The addend column base uses the position within the index array, not the augend
                // column number, because the addend is read densely.
                int augendColumn = augendColumnsIndex * augendRowsLength, addendColumn = columnsIndexesIndex * addendRowsCount;

                for (int rowsIndexesIndex = 0; rowsIndexesIndex < orientedManipulationRowsLength; rowsIndexesIndex++)
                {
                    int augendRowsIndex = augendRowsIndexes[rowsIndexesIndex];

                    // A partial update is possible here too, since earlier rows and columns are
                    // written before a bad row index is found.
                    if (augendRowsIndex < 0 || augendRowsLength <= augendRowsIndex) { throw new ElementIndexIsOutOfRangeException(String.Format(CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", rowsIndexesIndex), augendRowsIndex, 0, augendRowsLength - 1); }

                    // For example, with an addendFactor of 0.5 and addend value 4, the chosen
                    // augend element gains 2. Duplicate target positions collect every scaled
                    // contribution.
                    augendValues[augendColumn + augendRowsIndex] += addendFactor * addendValues[addendColumn];

                    // The addend position advances even on the last row, but the next column
                    // resets it from columnsIndexesIndex.
                    addendColumn++;
                }
            }
        }

        /// <summary>
        /// Subtracts a subtrahend matrix from a minuend matrix.
        /// </summary>
        /// <param name="minuend">Minuend matrix.</param>
        /// <param name="minuendRowsIndexes">Minuend rows indexes.</param>
        /// <param name="minuendColumnsIndexes">Minuend columns indexes.</param>
        /// <param name="subtrahend">Subtrahend matrix.</param>
        public static void Subtract(this CMFlattenDenseMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, CMFlattenDenseMatrix<double> subtrahend)
        {
            // This is the scatter form of Subtract, mirroring the scatter Add with the sign
            // reversed.
            if (minuend == null) { throw new ArgumentNullException("minuend"); }
            if (minuendRowsIndexes == null) { throw new ArgumentNullException("minuendRowsIndexes"); }
            if (minuendColumnsIndexes == null) { throw new ArgumentNullException("minuendColumnsIndexes"); }
            if (subtrahend == null) { throw new ArgumentNullException("subtrahend"); }

            int minuendRowsLength = minuend.RowsCount, minuendColumnsLength = minuend.ColumnsCount;
            double[] minuendValues = minuend.Values, subtrahendValues = subtrahend.Values;
            int subtrahendRowsCount = subtrahend.RowsCount;
            // Surplus minuend indexes beyond the subtrahend's row or column count are ignored, as
            // are surplus subtrahend rows and columns.
            int orientedManipulationRowsLength = Math.Min(minuendRowsIndexes.Length, subtrahendRowsCount), orientedManipulationColumnsLength = Math.Min(minuendColumnsIndexes.Length, subtrahend.ColumnsCount);

            for (int columnsIndexesIndex = 0; columnsIndexesIndex < orientedManipulationColumnsLength; columnsIndexesIndex++)
            {
                int minuendColumnsIndex = minuendColumnsIndexes[columnsIndexesIndex];

                // The exception reports which entry of minuendColumnsIndexes is out of range and
                // the allowed span 0 to ColumnsCount - 1.
                if (minuendColumnsIndex < 0 || minuendColumnsLength <= minuendColumnsIndex) { throw new ElementIndexIsOutOfRangeException(String.Format(CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", columnsIndexesIndex), minuendColumnsIndex, 0, minuendColumnsLength - 1); }

                // For example, with a 4-row minuend, column index 2 and a 3-row subtrahend at its
                // second column, the target base is 8 and the source base is 3.
                int minuendColumn = minuendColumnsIndex * minuendRowsLength, subtrahendColumn = columnsIndexesIndex * subtrahendRowsCount;

                for (int rowsIndexesIndex = 0; rowsIndexesIndex < orientedManipulationRowsLength; rowsIndexesIndex++)
                {
                    int minuendRowsIndex = minuendRowsIndexes[rowsIndexesIndex];

                    // The row bound is RowsCount - 1. Subtractions already applied stay applied if
                    // this check fails partway through.
                    if (minuendRowsIndex < 0 || minuendRowsLength <= minuendRowsIndex) { throw new ElementIndexIsOutOfRangeException(String.Format(CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", rowsIndexesIndex), minuendRowsIndex, 0, minuendRowsLength - 1); }

                    // A repeated row index subtracts more than one subtrahend value from the same
                    // minuend element.
                    minuendValues[minuendColumn + minuendRowsIndex] -= subtrahendValues[subtrahendColumn];

                    // The source index moves to the next subtrahend row regardless of which
                    // minuend row was chosen, so the index array can list rows in any order.
                    subtrahendColumn++;
                }
            }
        }

        /// <summary>
        /// Subtracts a subtrahend matrix from a minuend matrix.
        /// </summary>
        /// <param name="minuend">Minuend matrix.</param>
        /// <param name="minuendRowsIndexes">Minuend rows indexes.</param>
        /// <param name="minuendColumnsIndexes">Minuend columns indexes.</param>
        /// <param name="subtrahend">Subtrahend matrix.</param>
        /// <param name="subtrahendFactor">Factor of the subtrahend elements.</param>
        public static void Subtract(this CMFlattenDenseMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, CMFlattenDenseMatrix<double> subtrahend, double subtrahendFactor)
        {
            // This overload follows the same scatter traversal, with every subtrahend value scaled
            // by subtrahendFactor.
            if (minuend == null) { throw new ArgumentNullException("minuend"); }
            if (minuendRowsIndexes == null) { throw new ArgumentNullException("minuendRowsIndexes"); }
            if (minuendColumnsIndexes == null) { throw new ArgumentNullException("minuendColumnsIndexes"); }
            if (subtrahend == null) { throw new ArgumentNullException("subtrahend"); }

            int minuendRowsLength = minuend.RowsCount, minuendColumnsLength = minuend.ColumnsCount;
            double[] minuendValues = minuend.Values, subtrahendValues = subtrahend.Values;
            int subtrahendRowsCount = subtrahend.RowsCount;
            // When the index arrays are longer than the subtrahend's dimensions, only their
            // leading entries are used.
            int orientedManipulationRowsLength = Math.Min(minuendRowsIndexes.Length, subtrahendRowsCount), orientedManipulationColumnsLength = Math.Min(minuendColumnsIndexes.Length, subtrahend.ColumnsCount);

            for (int columnsIndexesIndex = 0; columnsIndexesIndex < orientedManipulationColumnsLength; columnsIndexesIndex++)
            {
                int minuendColumnsIndex = minuendColumnsIndexes[columnsIndexesIndex];

                // Column validation happens per column as it is reached, not for all columns up
                // front.
                if (minuendColumnsIndex < 0 || minuendColumnsLength <= minuendColumnsIndex) { throw new ElementIndexIsOutOfRangeException(String.Format(CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", columnsIndexesIndex), minuendColumnsIndex, 0, minuendColumnsLength - 1); }

                // The target base comes from the chosen column number, and the source base comes
                // from the position within the index array.
                int minuendColumn = minuendColumnsIndex * minuendRowsLength, subtrahendColumn = columnsIndexesIndex * subtrahendRowsCount;

                for (int rowsIndexesIndex = 0; rowsIndexesIndex < orientedManipulationRowsLength; rowsIndexesIndex++)
                {
                    int minuendRowsIndex = minuendRowsIndexes[rowsIndexesIndex];

                    // Row indexes are validated on each column pass. An invalid one throws after
                    // earlier elements have already been changed.
                    if (minuendRowsIndex < 0 || minuendRowsLength <= minuendRowsIndex) { throw new ElementIndexIsOutOfRangeException(String.Format(CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", rowsIndexesIndex), minuendRowsIndex, 0, minuendRowsLength - 1); }

                    // For example, with subtrahendFactor 2 and subtrahend value 1.5, the chosen
                    // minuend element decreases by 3.
                    minuendValues[minuendColumn + minuendRowsIndex] -= subtrahendFactor * subtrahendValues[subtrahendColumn];

                    // The source advances densely down the subtrahend column, one step per index
                    // entry used.
                    subtrahendColumn++;
                }
            }
        }
        #endregion
        #endregion
    }
}

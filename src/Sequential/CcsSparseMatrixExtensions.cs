using System;
using System.Diagnostics.Contracts;
using System.Globalization;

using LanneRen.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Extension methods for a compressed column storage matrix. Column c holds its stored entries
    /// in [ColumnsBegins[c], ColumnsBegins[c + 1]), so ColumnsBegins has ColumnsCount + 1 entries.
    /// RowsIndexes gives the row of each stored entry in ascending order within a column, and
    /// Values holds its value. These methods never change that structure; they only read or write
    /// Values.
    /// </summary>
    public static class CcsSparseMatrixExtensions
    {
        #region Get - Set

        /// <summary>
        /// Gets the value at the given row and column index (rowIndex and columnIndex).
        /// Throws a ElementIndexIsOutOfRangeException if rowIndex or columnIndex are out of range.
        /// Throws a ArgumentNullException if matrix is equal to null.
        /// </summary>
        /// <typeparam name="T">Generic numeric type.</typeparam>
        /// <param name="matrix">The matrix that will be used to get the value at the given index. Can't be null.</param>
        /// <param name="rowIndex">The row index where the value is to get.</param>
        /// <param name="columnIndex">The column index where the value is to get.</param>
        /// <returns>The value at the given index, or the zero element of the type if it isn't stored.</returns>
        public static T GetAt<T>(this CcsSparseMatrix<T> matrix, Int32 rowIndex, Int32 columnIndex)
        {
            #region << Contracts Control >>

            if (matrix == null) { throw new ArgumentNullException("matrix"); }

            if ((rowIndex < 0) || (matrix.RowsCount <= rowIndex))
            {
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, (matrix.RowsCount - 1));
            }
            if ((columnIndex < 0) || (matrix.ColumnsCount <= columnIndex))
            {
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, (matrix.ColumnsCount - 1));
            }

            #endregion

            // Getting the row indexes, and the value at the given index
            Int32[] rowsIndexes = matrix.RowsIndexes;
            Int32 indexIterator = matrix.ColumnsBegins[columnIndex];
            Int32 errorBound = matrix.ColumnsBegins[(columnIndex + 1)];
            T retVal = default(T);

            #region << Searching >>

            // Linear scan that stops at the first stored row not below rowIndex. It relies on row
            // indexes being sorted within the column.
            while (indexIterator < errorBound && rowsIndexes[indexIterator] < rowIndex)
            {
                indexIterator++;
            }

            // The scan stopped either at the end of the column or at a larger row, so the element
            // is not stored and the zero element is returned.
            if (indexIterator != errorBound && rowsIndexes[indexIterator] == rowIndex)
            {
                retVal = matrix.Values[indexIterator];
            }

            #endregion

            return retVal;
        }
        /// <summary>
        /// Sets the value at the given matrix indexes [rowIndex, columnIndex]
        /// </summary>
        /// <typeparam name="T">Generic numeric type.</typeparam>
        /// <param name="matrix">The matrix that will be used to set the value at the given index. Can't be null.</param>
        /// <param name="newValue">The value that will be set to the given index.</param>
        /// <param name="rowIndex">The row index where the value is to set.</param>
        /// <param name="columnIndex">The column index where the value is to set.</param>
        /// <exception cref="ReadOnlyMatrixElementException">
        /// As the structure of the matrix isn't consecutive, values that was implicit and equal to 
        /// the zero element value of the type can't be changed, but elements that are already initialized 
        /// on the store can be changed.
        /// </exception>
        public static void SetAt<T>(this CcsSparseMatrix<T> matrix, T newValue, Int32 rowIndex, Int32 columnIndex)
        {
            #region << Contracts Control >>

            if (matrix == null) { throw new ArgumentNullException("matrix"); }

            if ((rowIndex < 0) || (matrix.RowsCount <= rowIndex))
            {
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, (matrix.RowsCount - 1));
            }
            if ((columnIndex < 0) || (matrix.ColumnsCount <= columnIndex))
            {
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, (matrix.ColumnsCount - 1));
            }

            #endregion

            // Getting the row indexes, and the index where to set at the given element
            Int32[] rowsIndexes = matrix.RowsIndexes;
            Int32 indexIterator = matrix.ColumnsBegins[columnIndex];
            Int32 errorBound = matrix.ColumnsBegins[(columnIndex + 1)];

            #region << Searching >>

            while (indexIterator < errorBound && rowsIndexes[indexIterator] < rowIndex)
            {
                indexIterator++;
            }

            // Only stored elements can be written. Adding an entry would mean shifting RowsIndexes
            // and Values and every later ColumnsBegins entry, which this method does not do.
            if (indexIterator == errorBound || rowsIndexes[indexIterator] != rowIndex)
            {
                throw new ReadOnlyMatrixElementException("matrix", rowIndex, columnIndex);
            }

            #endregion

            // Setting the value just as if it was a consecutive matrix
            matrix.Values[indexIterator] = newValue;
        }

        #endregion

        #region Clean

        /// <summary>
        /// Sets all element values to its type zero element. As it's a sparse matrix, it's assumed that
        /// this method clears the entire matrix, because the implicit definition of all elements in this
        /// type is zero.
        /// Throws a ArgumentNullException if matrix is equal to null.
        /// </summary>
        /// <typeparam name="T">Generic numeric type.</typeparam>
        /// <param name="matrix">Matrix to clean.</param>
        public static void Clear<T>(this CcsSparseMatrix<T> matrix)
        {
            #region << Contracts Control >>

            if (matrix == null) { throw new ArgumentNullException("matrix"); }

            #endregion

            // Clears every stored entry, from the start of the first column to the end of the
            // last. For example, with ColumnsBegins {0, 2, 5}, Values[0..4] are zeroed. The
            // sparsity structure is kept, so later SetAt calls on these elements still succeed.
            Array.Clear(
                    matrix.Values,
                    matrix.ColumnsBegins[0],
                    (matrix.ColumnsBegins[matrix.ColumnsCount] - matrix.ColumnsBegins[0]));
        }
        /// <summary>
        /// Sets the stored values of the specified row to its type zero element. As it's a sparse matrix, it's
        /// assumed that this method clears the entire row, because the implicit definition of all other elements
        /// in this type is zero.
        ///
        /// Throws a ArgumentNullException if matrix is null.
        /// Throws a ElementIndexIsOutOfRangeException if rowIndex is out of range.
        /// </summary>
        /// <typeparam name="T">Generic numeric type.</typeparam>
        /// <param name="matrix">Matrix to clean.</param>
        /// <param name="rowIndex">The index of the row to clean.</param>
        public static void ClearRow<T>(this CcsSparseMatrix<T> matrix, Int32 rowIndex)
        {
            #region << Contracts Control >>

            if (matrix == null) { throw new ArgumentNullException("matrix"); }

            if ((rowIndex < 0) || (matrix.RowsCount <= rowIndex))
            {
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, (matrix.RowsCount - 1));
            }

            #endregion

            #region << Configuring & Iterating >>

            Int32[] columnsBegins = matrix.ColumnsBegins;
            Int32[] rowsIndexes = matrix.RowsIndexes;
            T[] values = matrix.Values;
            Int32 indexIterator;
            Int32 columnsCount = matrix.ColumnsCount;
            Int32 errorBound;

            // Each column needs its own search for the row, because storage is by column. The cost
            // is proportional to the number of stored entries in the matrix.
            for (Int32 columnIt = 0; columnIt < columnsCount; columnIt++)
            {
                indexIterator = columnsBegins[columnIt];
                errorBound = columnsBegins[(columnIt + 1)];

                while (indexIterator < errorBound && rowsIndexes[indexIterator] < rowIndex)
                {
                    indexIterator++;
                }

                // Columns with no stored entry in this row are skipped; they are already
                // implicitly zero.
                if (indexIterator < errorBound && rowsIndexes[indexIterator] == rowIndex)
                {
                    values[indexIterator] = default(T);
                }
            }

            #endregion
        }
        /// <summary>
        /// Sets the stored values of the specified column to its type zero element.
        /// Throws a ArgumentNullException if matrix is null.
        /// Throws a ElementIndexIsOutOfRangeException if columnIndex is out of range.
        /// </summary>
        /// <typeparam name="T">Generic numeric type.</typeparam>
        /// <param name="matrix">Matrix to clean.</param>
        /// <param name="columnIndex">The index of the column to clean.</param>
        public static void ClearColumn<T>(this CcsSparseMatrix<T> matrix, Int32 columnIndex)
        {
            #region << Contracts Control >>

            if (matrix == null) { throw new ArgumentNullException("matrix"); }

            if ((columnIndex < 0) || (matrix.ColumnsCount <= columnIndex))
            {
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, (matrix.ColumnsCount - 1));
            }

            #endregion

            // A column's entries are contiguous, so one Array.Clear covers it. An empty column
            // gives a length of 0 and clears nothing.
            Array.Clear(
                    matrix.Values,
                    matrix.ColumnsBegins[columnIndex],
                    (matrix.ColumnsBegins[columnIndex + 1] - matrix.ColumnsBegins[columnIndex]));
        }

        #endregion

        #region Clone

        /// <summary>
        /// Creates an exact copy of the source matrix.
        /// Throws a ArgumentNullException if source is null.
        /// </summary>
        /// <typeparam name="T">Generic numeric type.</typeparam>
        /// <param name="source">Matrix to create the clone from.</param>
        /// <returns>A clone of the given matrix.</returns>
        public static CcsSparseMatrix<T> Clone<T>(this CcsSparseMatrix<T> source)
        {
            #region << Contracts Control >>

            if (source == null) { throw new ArgumentNullException("source"); }

            #endregion

            // Instantiating a new matrix from the source columns begins and row indexes
            CcsSparseMatrix<T> retMatrix = new CcsSparseMatrix<T>(source.RowsCount, source.ColumnsCount, source.ColumnsBegins, source.RowsIndexes);

            // Assigning the values of the source to the instantiated matrix
            Array.Copy(source.Values, retMatrix.Values, retMatrix.Values.Length);

            return retMatrix;
        }

        #endregion

        #region Assign

        /// <summary>
        /// Assigns the values of a dense matrix to the stored elements of the sparse matrix.
        /// 
        /// The indexes given at the parameters work as mapping structures for both the target and the source.
        /// In other words, the i'th meaning of targetRowsIndexes is the same as the i'th meaning of a
        /// rowIndex used at the source matrix.
        ///     
        /// Throws ArgumentNullException if the target, one of the indexes mappings or the source is equal to null.
        /// Throws ElementIndexIsOutOfRangeException if a mapped index is out of the target dimensions.
        /// Throws ReadOnlyMatrixElementException if a mapped element isn't stored in the target.
        /// </summary>
        /// <typeparam name="T">Generic numeric type.</typeparam>
        /// <param name="target">The matrix to assign the values to.</param>
        /// <param name="targetRowsIndexes">The target row index of each source row.</param>
        /// <param name="targetColumnsIndexes">The target column index of each source column.</param>
        /// <param name="source">The matrix to take the values from.</param>
        public static void Assign<T>(
            this CcsSparseMatrix<T> target, Int32[] targetRowsIndexes, Int32[] targetColumnsIndexes, CMDenseMatrix<T> source)
        {
            #region << Contracts Control >>

            if (target == null) { throw new ArgumentNullException("target"); }

            if (targetRowsIndexes == null) { throw new ArgumentNullException("targetRowsIndexes"); }
            if (targetColumnsIndexes == null) { throw new ArgumentNullException("targetColumnsIndexes"); }

            if (source == null) { throw new ArgumentNullException("source"); }

            #endregion

            // Local variable initialization
            Int32 targetRowsCount = target.RowsCount;
            Int32 targetColumnsCount = target.ColumnsCount;

            Int32[] targetColumnsBegins = target.ColumnsBegins;
            Int32[] targetMatrixRowsIndexes = target.RowsIndexes;
            T[] targetValues = target.Values;
            T[][] sourceValues = source.Values;

            Int32 targetColumnIndex;
            Int32 targetRowIndex;

            Int32 indexIterator;
            Int32 errorBound;
            T[] middleColumnSource;

            // Extra mapping entries or extra source rows and columns beyond the shorter length are
            // ignored without error. If either length is zero, nothing is written and no row index
            // is ever range checked.
            Int32 maxRowIteration = Math.Min(targetRowsIndexes.Length, source.RowsCount);
            Int32 maxColumnIteration = Math.Min(targetColumnsIndexes.Length, source.ColumnsCount);

            for (Int32 columnIt = 0; columnIt < maxColumnIteration; columnIt++)
            {
                targetColumnIndex = targetColumnsIndexes[columnIt];

                // Column indexes are checked before their ColumnsBegins lookup, which would
                // otherwise fail with a plain array index error.
                if (targetColumnIndex < 0 || targetColumnsCount <= targetColumnIndex)
                {
                    throw new ElementIndexIsOutOfRangeException(
                        String.Format(CultureInfo.CurrentCulture, "targetColumnsIndexes[{0}]", columnIt),
                        targetColumnIndex,
                        0,
                        (targetColumnsCount - 1));
                }

                // This is the range of stored entries in the mapped target column that the row
                // search walks through.
                errorBound = targetColumnsBegins[(targetColumnIndex + 1)];
                // Source column columnIt of the dense matrix, read by row in the inner loop.
                middleColumnSource = sourceValues[columnIt];

                for (Int32 rowIt = 0; rowIt < maxRowIteration; rowIt++)
                {
                    targetRowIndex = targetRowsIndexes[rowIt];

                    // The row mapping is the same for every column, so it is range checked only
                    // while filling the first column. Later columns reuse indexes that have
                    // already passed this check.
                    if (columnIt == 0 && (targetRowIndex < 0 || targetRowsCount <= targetRowIndex))
                    {
                        throw new ElementIndexIsOutOfRangeException(
                            String.Format(CultureInfo.CurrentCulture, "targetRowsIndexes[{0}]", rowIt),
                            targetRowIndex,
                            0,
                            (targetRowsCount - 1));
                    }

                    // The search restarts at the column start for each row, so the row indexes need
                    // not be ascending; a repeated row index finds the same slot again.
                    indexIterator = targetColumnsBegins[targetColumnIndex];
                    while (indexIterator < errorBound && targetMatrixRowsIndexes[indexIterator] < targetRowIndex)
                    {
                        indexIterator++;
                    }

                    if (indexIterator == errorBound || targetMatrixRowsIndexes[indexIterator] != targetRowIndex)
                    {
                        // Values written before this throw stay written, so a failed Assign can
                        // leave the target partly updated.
                        throw new ReadOnlyMatrixElementException("target", targetRowIndex, targetColumnIndex);
                    }

                    // The source element is read at its own position [rowIt, columnIt], and only
                    // its target position is mapped.
                    targetValues[indexIterator] = middleColumnSource[rowIt];
                }
            }
        }
        /// <summary>
        /// Assigns the values of a flatten dense matrix to the stored elements of the sparse matrix.
        /// 
        /// The indexes given at the parameters work as mapping structures for both the target and the source.
        /// In other words, the i'th meaning of targetRowsIndexes is the same as the i'th meaning of a
        /// rowIndex used at the source matrix.
        ///     
        /// Throws ArgumentNullException if the target, one of the indexes mappings or the source is equal to null.
        /// Throws ElementIndexIsOutOfRangeException if a mapped index is out of the target dimensions.
        /// Throws ReadOnlyMatrixElementException if a mapped element isn't stored in the target.
        /// </summary>
        /// <typeparam name="T">Generic numeric type.</typeparam>
        /// <param name="target">The matrix to assign the values to.</param>
        /// <param name="targetRowsIndexes">The target row index of each source row.</param>
        /// <param name="targetColumnsIndexes">The target column index of each source column.</param>
        /// <param name="source">The matrix to take the values from.</param>
        public static void Assign<T>(
            this CcsSparseMatrix<T> target, Int32[] targetRowsIndexes, Int32[] targetColumnsIndexes, CMFlattenDenseMatrix<T> source)
        {
            #region << Contracts Control >>

            if (target == null) { throw new ArgumentNullException("target"); }

            if (targetRowsIndexes == null) { throw new ArgumentNullException("targetRowsIndexes"); }
            if (targetColumnsIndexes == null) { throw new ArgumentNullException("targetColumnsIndexes"); }

            if (source == null) { throw new ArgumentNullException("source"); }

            #endregion

            // Local variable initialization
            Int32 targetRowsCount = target.RowsCount;
            Int32 targetColumnsCount = target.ColumnsCount;

            Int32[] targetColumnsBegins = target.ColumnsBegins;
            Int32[] targetMatrixRowsIndexes = target.RowsIndexes;
            T[] targetValues = target.Values;
            T[] sourceValues = source.Values;

            Int32 sourceRows = source.RowsCount;
            Int32 targetColumnIndex;
            Int32 targetRowIndex;

            Int32 indexIterator;
            Int32 errorBound;
            Int32 offsetBegin;

            Int32 maxRowIteration = Math.Min(targetRowsIndexes.Length, source.RowsCount);
            Int32 maxColumnIteration = Math.Min(targetColumnsIndexes.Length, source.ColumnsCount);

            for (Int32 columnIt = 0; columnIt < maxColumnIteration; columnIt++)
            {
                targetColumnIndex = targetColumnsIndexes[columnIt];

                if (targetColumnIndex < 0 || targetColumnsCount <= targetColumnIndex)
                {
                    throw new ElementIndexIsOutOfRangeException(
                        String.Format(CultureInfo.CurrentCulture, "targetColumnsIndexes[{0}]", columnIt),
                        targetColumnIndex,
                        0,
                        (targetColumnsCount - 1));
                }

                errorBound = targetColumnsBegins[(targetColumnIndex + 1)];
                // The source is flattened column by column, so column c starts at c * RowsCount.
                // With 3 source rows, column 2 starts at offset 6. RowsCount is used rather than
                // maxRowIteration, so skipped trailing source rows still count in the stride.
                offsetBegin = (columnIt * sourceRows);

                for (Int32 rowIt = 0; rowIt < maxRowIteration; rowIt++)
                {
                    targetRowIndex = targetRowsIndexes[rowIt];

                    // The row mapping is checked only on the first column, because later columns
                    // reuse the same indexes.
                    if (columnIt == 0 && (targetRowIndex < 0 || targetRowsCount <= targetRowIndex))
                    {
                        throw new ElementIndexIsOutOfRangeException(
                            String.Format(CultureInfo.CurrentCulture, "targetRowsIndexes[{0}]", rowIt),
                            targetRowIndex,
                            0,
                            (targetRowsCount - 1));
                    }

                    // The search restarts at the column start for each row, as in the dense overload.
                    indexIterator = targetColumnsBegins[targetColumnIndex];
                    while (indexIterator < errorBound && targetMatrixRowsIndexes[indexIterator] < targetRowIndex)
                    {
                        indexIterator++;
                    }

                    if (indexIterator == errorBound || targetMatrixRowsIndexes[indexIterator] != targetRowIndex)
                    {
                        // Values already written stay written when this throws.
                        throw new ReadOnlyMatrixElementException("target", targetRowIndex, targetColumnIndex);
                    }

                    // offsetBegin advances with rowIt, so it always points at source element
                    // [rowIt, columnIt].
                    targetValues[indexIterator] = sourceValues[offsetBegin];

                    offsetBegin++;
                }
            }
        }

        #endregion
    }
}

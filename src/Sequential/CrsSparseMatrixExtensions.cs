namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    using System;
    using LanneRen.Exceptions;
    using LanneRen.Mathematics.LinearAlgebra.Exceptions;

    /// <summary>
    /// Provides methods of extending of the <see cref="CrsSparseMatrix{T}"/> class.
    /// </summary>
    /// <remarks>All methods of this class performs checks of input parameters in each invoke
    /// and throw appropriate exceptions.</remarks>
    public static class CrsSparseMatrixExtensions
    {
        /// <summary>
        /// Returns an element from a specified row and column of the specified <see cref="CrsSparseMatrix{T}"/> matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        /// <param name="rowIndex">The zero-based row index.</param>
        /// <param name="columnIndex">The zero-based column index.</param>
        /// <returns>
        /// The element of <paramref name="matrix"/> from the row whose index is specified
        /// by <paramref name="rowIndex"/> and from the column whose index is specified
        /// by <paramref name="columnIndex"/>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="matrix"/> equals to null.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// <paramref name="rowIndex"/> is negative or greater than or equal
        /// to the number of rows in the specified matrix;
        /// or <paramref name="columnIndex"/> is negative or greater than or equal
        /// to the number of columns in the specified matrix;
        /// </exception>
        public static T GetAt<T>(this CrsSparseMatrix<T> matrix, Int32 rowIndex, Int32 columnIndex)
        {
            // The checks below run before any array access, so an invalid index surfaces as a
            // library exception rather than an IndexOutOfRangeException from the storage arrays.
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            // RowsCount bounds the row because RowsBegins[rowIndex + 1] is read below; a row equal
            // to RowsCount would step past the last row boundary.
            if ((rowIndex < 0) || (matrix.RowsCount <= rowIndex))
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, matrix.RowsCount - 1);

            if ((columnIndex < 0) || (matrix.ColumnsCount <= columnIndex))
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, matrix.ColumnsCount - 1);

            // The column indexes of one row are scanned in ascending order, so the search can stop
            // at the first index not below the wanted column.
            Int32[] columnsIndexes = matrix.ColumnsIndexes;

            // The stored entries of row r occupy positions RowsBegins[r] up to but not including
            // RowsBegins[r + 1]; for example, boundaries 3 and 6 mean positions 3, 4 and 5.
            Int32 columnIndexBegin = matrix.RowsBegins[rowIndex];
            Int32 columnIndexEnd = matrix.RowsBegins[rowIndex + 1];

            // A linear scan rather than a binary search: the row is walked until the wanted column
            // is reached or passed, which is enough for short rows.
            while ((columnIndexBegin < columnIndexEnd) && (columnsIndexes[columnIndexBegin] < columnIndex))
                columnIndexBegin++;

            // A column with no stored entry reads as default(T), zero for numeric types, because
            // it lies outside the sparsity pattern.
            return ((columnIndexBegin < columnIndexEnd) && (columnsIndexes[columnIndexBegin] == columnIndex))
                ? matrix.Values[columnIndexBegin] : default(T);
        }

        /// <summary>
        /// Sets an element from a specified row and column of the specified <see cref="CrsSparseMatrix{T}"/> matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        /// <param name="newValue">The new value of element.</param>
        /// <param name="rowIndex">The zero-based row index.</param>
        /// <param name="columnIndex">The zero-based column index.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="matrix"/> equals to null.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// <paramref name="rowIndex"/> is negative or greater than or equal
        /// to the number of rows in the specified matrix;
        /// or <paramref name="columnIndex"/> is negative or greater than or equal
        /// to the number of columns in the specified matrix;
        /// </exception>
        /// <exception cref="ReadOnlyMatrixElementException">
        /// A changing of element from <paramref name="matrix"/> by zero-based indexes
        /// <paramref name="rowIndex"/> and <paramref name="columnIndex"/> is not allowed
        /// because <paramref name="matrix"/> preallocated only for reading operations.
        /// </exception>
        public static void SetAt<T>(this CrsSparseMatrix<T> matrix, T newValue, Int32 rowIndex, Int32 columnIndex)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if ((rowIndex < 0) || (matrix.RowsCount <= rowIndex))
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, matrix.RowsCount - 1);

            if ((columnIndex < 0) || (matrix.ColumnsCount <= columnIndex))
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, matrix.ColumnsCount - 1);

            // The same sorted row scan as in GetAt locates the storage slot for the element.
            Int32[] columnsIndexes = matrix.ColumnsIndexes;

            Int32 columnIndexBegin = matrix.RowsBegins[rowIndex];
            Int32 columnIndexEnd = matrix.RowsBegins[rowIndex + 1];

            while ((columnIndexBegin < columnIndexEnd) && (columnsIndexes[columnIndexBegin] < columnIndex))
                columnIndexBegin++;

            // The sparsity pattern is fixed, so only already stored positions can be written; any
            // other position throws instead of inserting a new entry.
            if ((columnIndexBegin == columnIndexEnd) || (columnsIndexes[columnIndexBegin] != columnIndex))
                throw new ReadOnlyMatrixElementException("matrix", rowIndex, columnIndex);

            matrix.Values[columnIndexBegin] = newValue;
        }

        /// <summary>
        /// Sets all elements of the <see cref="CrsSparseMatrix{T}"/> matrix to the element's default value.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        public static void Clear<T>(this CrsSparseMatrix<T> matrix)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            // Only the range covered by the row boundaries is cleared, from RowsBegins[0] to
            // RowsBegins[RowsCount]; the pattern itself is kept and only the values become
            // default(T).
            Array.Clear(matrix.Values, matrix.RowsBegins[0], matrix.RowsBegins[matrix.RowsCount] - matrix.RowsBegins[0]);
        }

        /// <summary>
        /// Sets elements of the <see cref="CrsSparseMatrix{T}"/> matrix from the row whose index is specified
        /// by <paramref name="rowIndex"/> to the element's default value.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        /// <param name="rowIndex">The zero-based row index.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="matrix"/> equals to null.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// <paramref name="rowIndex"/> is negative or greater than or equal
        /// to the number of rows in the specified matrix;
        /// </exception>
        public static void ClearRow<T>(this CrsSparseMatrix<T> matrix, Int32 rowIndex)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if ((rowIndex < 0) || (matrix.RowsCount <= rowIndex))
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, matrix.RowsCount - 1);

            // Clears just the stored entries of the row; its column indexes stay, so the positions
            // remain writable with SetAt.
            Array.Clear(matrix.Values, matrix.RowsBegins[rowIndex], matrix.RowsBegins[rowIndex + 1] - matrix.RowsBegins[rowIndex]);
        }

        /// <summary>
        /// Sets elements of the <see cref="CrsSparseMatrix{T}"/> matrix from the column whose index is specified
        /// by <paramref name="columnIndex"/> to the element's default value.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        /// <param name="columnIndex">The zero-based column index.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="matrix"/> equals to null.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// <paramref name="columnIndex"/> is negative or greater than or equal
        /// to the number of columns in the specified matrix;
        /// </exception>
        public static void ClearColumn<T>(this CrsSparseMatrix<T> matrix, Int32 columnIndex)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if ((columnIndex < 0) || (matrix.ColumnsCount <= columnIndex))
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, matrix.ColumnsCount - 1);

            // The arrays are read into locals once so the loop does not fetch the properties for
            // every row.
            Int32[] rowsBegins = matrix.RowsBegins;
            Int32[] columnsIndexes = matrix.ColumnsIndexes;
            T[] values = matrix.Values;

            // Each row starts where the previous one ended, so only the end boundary is read from
            // RowsBegins per row.
            Int32 columnIndexEnd = rowsBegins[0];
            Int32 countOfRows = matrix.RowsCount;

            // Every row is scanned because a column's entries are spread across rows in this
            // layout; at most one entry per row matches.
            for (Int32 rowIndex = 0; rowIndex < countOfRows; rowIndex++)
            {
                Int32 columnIndexBegin = columnIndexEnd;
                columnIndexEnd = rowsBegins[rowIndex + 1];

                while ((columnIndexBegin < columnIndexEnd) && (columnsIndexes[columnIndexBegin] < columnIndex))
                    columnIndexBegin++;

                // Rows with no stored entry in the column are left untouched, since they already
                // read as default(T).
                if ((columnIndexBegin < columnIndexEnd) && (columnsIndexes[columnIndexBegin] == columnIndex))
                    values[columnIndexBegin] = default(T);
            }
        }

        /// <summary>
        /// Clones of the specified sparse <see cref="CrsSparseMatrix{T}"/> matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="source">The source <see cref="CrsSparseMatrix{T}"/>.</param>
        /// <returns>Clone of the <paramref name="source"/>.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="source"/> equals to null.
        /// </exception>
        public static CrsSparseMatrix<T> Clone<T>(this CrsSparseMatrix<T> source)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            // The clone is built from the source's RowsBegins and ColumnsIndexes, so it has the
            // same sparsity pattern; only the values are copied afterwards.
            CrsSparseMatrix<T> destination = new CrsSparseMatrix<T>(
                source.RowsCount, source.ColumnsCount, source.RowsBegins, source.ColumnsIndexes);
            // Values.Length of the destination decides how many values are copied, so the
            // destination must hold at least as many values as the source provides.
            Array.Copy(source.Values, destination.Values, destination.Values.Length);

            return destination;
        }

        /// <summary>
        /// Assigns the <see cref="RMDenseMatrix{T}"/> source matrix to a specified <see cref="CrsSparseMatrix{T}"/>
        /// target matrix using zero-based rows and columns indexes of target one.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="target">The target matrix <see cref="CrsSparseMatrix{T}"/>.</param>
        /// <param name="targetRowsIndexes">Sets of zero-based target matrix rows indexes.</param>
        /// <param name="targetColumnsIndexes">Sets of zero-based target matrix columns indexes.</param>
        /// <param name="source">The source <see cref="RMDenseMatrix{T}"/>.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="target"/> equals to a <c>null</c>;
        /// or <paramref name="targetRowsIndexes"/> equals to a <c>null</c>;
        /// or <paramref name="targetColumnsIndexes"/> equals to a <c>null</c>;
        /// or <paramref name="source"/> equals to a <c>null</c>.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// An element of the <paramref name="targetRowsIndexes"/> parameter
        /// is negative or greater than or equal to the number of rows in the specified <paramref name="target"/>;
        /// or an element of the <paramref name="targetColumnsIndexes"/> parameter
        /// is negative or greater than or equal to the number of columns in the specified <paramref name="target"/>.
        /// </exception>
        /// <exception cref="ReadOnlyMatrixElementException">
        /// A changing of element from <paramref name="target"/> by some of zero-based indexes from
        /// <paramref name="targetRowsIndexes"/> and <paramref name="targetColumnsIndexes"/> is not allowed
        /// because <paramref name="target"/> preallocated only for reading operations.
        /// </exception>
        public static void Assign<T>(
            this CrsSparseMatrix<T> target, Int32[] targetRowsIndexes, Int32[] targetColumnsIndexes, RMDenseMatrix<T> source)
        {
            // Checks correctness of input parameters.
            if (target == null)
                throw new ArgumentNullException("target");

            // All null checks come first, so nothing in target is changed when an argument is
            // null.
            if (targetRowsIndexes == null)
                throw new ArgumentNullException("targetRowsIndexes");

            if (targetColumnsIndexes == null)
                throw new ArgumentNullException("targetColumnsIndexes");

            if (source == null)
                throw new ArgumentNullException("source");

            // Performs the assigning.
            Int32 countOfTargetRows = target.RowsCount;
            Int32 countOfTargetColumns = target.ColumnsCount;
            Int32[] targetRowsBegins = target.RowsBegins;
            Int32[] targetMatrixColumnsIndexes = target.ColumnsIndexes;
            T[] targetValues = target.Values;

            T[][] sourceValues = source.Values;

            // Only the overlap is assigned: with 3 target row indexes and a source of 5 rows,
            // source rows 0 to 2 are copied and the rest are ignored.
            Int32 countOfRows = Math.Min(targetRowsIndexes.Length, source.RowsCount);
            Int32 countOfColumns = Math.Min(targetColumnsIndexes.Length, source.ColumnsCount);

            // Indexes are checked lazily inside the loops, so an invalid or read-only index found
            // late leaves the earlier elements already written.
            for (Int32 sourceRowIndex = 0; sourceRowIndex < countOfRows; sourceRowIndex++)
            {
                // Checks target row index.
                Int32 targetRowIndex = targetRowsIndexes[sourceRowIndex];
                // The message names the offending slot, such as "targetRowsIndexes[2]", so the
                // caller can find the bad entry.
                if ((targetRowIndex < 0) || (countOfTargetRows <= targetRowIndex))
                    throw new ElementIndexIsOutOfRangeException(
                        String.Format(System.Globalization.CultureInfo.CurrentCulture, "targetRowsIndexes[{0}]", sourceRowIndex),
                        targetRowIndex, 0, countOfTargetRows - 1);

                // The storage range of the target row is fixed for all columns of this source row.
                Int32 columnIndexBegin = targetRowsBegins[targetRowIndex];
                Int32 columnIndexEnd = targetRowsBegins[targetRowIndex + 1];

                // The dense source keeps one array per row, so the row array is fetched once and
                // indexed by source column.
                T[] sourceArray = sourceValues[sourceRowIndex];

                for (Int32 sourceColumnIndex = 0; sourceColumnIndex < countOfColumns; sourceColumnIndex++)
                {
                    // Checks target column index.
                    Int32 targetColumnIndex = targetColumnsIndexes[sourceColumnIndex];
                    // Column indexes are rechecked for every source row because the check sits
                    // inside the inner loop.
                    if ((targetColumnIndex < 0) || (countOfTargetColumns <= targetColumnIndex))
                        throw new ElementIndexIsOutOfRangeException(
                            String.Format(System.Globalization.CultureInfo.CurrentCulture, "targetColumnsIndexes[{0}]", sourceColumnIndex),
                            targetColumnIndex, 0, countOfTargetColumns - 1);

                    // The search restarts at the row start for each column, so the target column
                    // indexes need not be sorted and may repeat; a repeated index receives the
                    // later value.
                    Int32 valueIndex = columnIndexBegin;
                    while ((valueIndex < columnIndexEnd) && (targetMatrixColumnsIndexes[valueIndex] < targetColumnIndex))
                        valueIndex++;

                    // A target position outside the sparsity pattern aborts the assignment, since
                    // no entry can be inserted.
                    if ((valueIndex == columnIndexEnd) || (targetMatrixColumnsIndexes[valueIndex] != targetColumnIndex))
                        throw new ReadOnlyMatrixElementException("target", targetRowIndex, targetColumnIndex);

                    // Source element (sourceRowIndex, sourceColumnIndex) goes to target element
                    // (targetRowsIndexes[sourceRowIndex],
                    // targetColumnsIndexes[sourceColumnIndex]).
                    targetValues[valueIndex] = sourceArray[sourceColumnIndex];
                }
            }
        }

        /// <summary>
        /// Assigns the <see cref="RMFlattenDenseMatrix{T}"/> source matrix to a specified <see cref="CrsSparseMatrix{T}"/>
        /// target matrix using zero-based rows and columns indexes of target one.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="target">The target matrix <see cref="CrsSparseMatrix{T}"/>.</param>
        /// <param name="targetRowsIndexes">Sets of zero-based target matrix rows indexes.</param>
        /// <param name="targetColumnsIndexes">Sets of zero-based target matrix columns indexes.</param>
        /// <param name="source">The source <see cref="RMFlattenDenseMatrix{T}"/>.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="target"/> equals to a <c>null</c>;
        /// or <paramref name="targetRowsIndexes"/> equals to a <c>null</c>;
        /// or <paramref name="targetColumnsIndexes"/> equals to a <c>null</c>;
        /// or <paramref name="source"/> equals to a <c>null</c>.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// An element of the <paramref name="targetRowsIndexes"/> parameter
        /// is negative or greater than or equal to the number of rows in the specified <paramref name="target"/>;
        /// or an element of the <paramref name="targetColumnsIndexes"/> parameter
        /// is negative or greater than or equal to the number of columns in the specified <paramref name="target"/>.
        /// </exception>
        /// <exception cref="ReadOnlyMatrixElementException">
        /// A changing of element from <paramref name="target"/> by some of zero-based indexes from
        /// <paramref name="targetRowsIndexes"/> and <paramref name="targetColumnsIndexes"/> is not allowed
        /// because <paramref name="target"/> preallocated only for reading operations.
        /// </exception>
        public static void Assign<T>(
            this CrsSparseMatrix<T> target, Int32[] targetRowsIndexes, Int32[] targetColumnsIndexes, RMFlattenDenseMatrix<T> source)
        {
            // Checks correctness of input parameters.
            if (target == null)
                throw new ArgumentNullException("target");

            // All null checks come first, so nothing in target is changed when an argument is
            // null.
            if (targetRowsIndexes == null)
                throw new ArgumentNullException("targetRowsIndexes");

            if (targetColumnsIndexes == null)
                throw new ArgumentNullException("targetColumnsIndexes");

            if (source == null)
                throw new ArgumentNullException("source");

            // Performs the assigning.
            Int32 countOfTargetRows = target.RowsCount;
            Int32 countOfTargetColumns = target.ColumnsCount;
            Int32[] targetRowsBegins = target.RowsBegins;
            Int32[] targetMatrixColumnsIndexes = target.ColumnsIndexes;
            T[] targetValues = target.Values;

            T[] sourceValues = source.Values;

            // The full source column count is the row stride of the flat array, even when fewer
            // columns are copied.
            Int32 countOfSourceColumns = source.ColumnsCount;
            // Only the overlap of the index arrays and the source dimensions is assigned; surplus
            // entries on either side are ignored.
            Int32 countOfRows = Math.Min(targetRowsIndexes.Length, source.RowsCount);
            Int32 countOfColumns = Math.Min(targetColumnsIndexes.Length, source.ColumnsCount);

            for (Int32 sourceRowIndex = 0; sourceRowIndex < countOfRows; sourceRowIndex++)
            {
                // Checks target row index.
                Int32 targetRowIndex = targetRowsIndexes[sourceRowIndex];
                // A failure here leaves the rows already processed written, since checking happens
                // during the copy.
                if ((targetRowIndex < 0) || (countOfTargetRows <= targetRowIndex))
                    throw new ElementIndexIsOutOfRangeException(
                        String.Format(System.Globalization.CultureInfo.CurrentCulture, "targetRowsIndexes[{0}]", sourceRowIndex),
                        targetRowIndex, 0, countOfTargetRows - 1);

                Int32 columnIndexBegin = targetRowsBegins[targetRowIndex];
                Int32 columnIndexEnd = targetRowsBegins[targetRowIndex + 1];

                // Row-major flat storage puts element (i, j) at i * ColumnsCount + j; with 4
                // columns, row 2 starts at 8.
                Int32 sourceColumnIndexStart = sourceRowIndex * countOfSourceColumns;

                for (Int32 sourceColumnIndex = 0; sourceColumnIndex < countOfColumns; sourceColumnIndex++)
                {
                    // Checks target column index.
                    Int32 targetColumnIndex = targetColumnsIndexes[sourceColumnIndex];
                    if ((targetColumnIndex < 0) || (countOfTargetColumns <= targetColumnIndex))
                        throw new ElementIndexIsOutOfRangeException(
                            String.Format(System.Globalization.CultureInfo.CurrentCulture, "targetColumnsIndexes[{0}]", sourceColumnIndex),
                            targetColumnIndex, 0, countOfTargetColumns - 1);

                    // The search restarts at the row start for each column, so the target column
                    // indexes need not be sorted.
                    Int32 valueIndex = columnIndexBegin;
                    while ((valueIndex < columnIndexEnd) && (targetMatrixColumnsIndexes[valueIndex] < targetColumnIndex))
                        valueIndex++;

                    // Positions outside the target's sparsity pattern cannot be written, so the
                    // assignment stops here.
                    if ((valueIndex == columnIndexEnd) || (targetMatrixColumnsIndexes[valueIndex] != targetColumnIndex))
                        throw new ReadOnlyMatrixElementException("target", targetRowIndex, targetColumnIndex);

                    targetValues[valueIndex] = sourceValues[sourceColumnIndexStart];
                    // The offset advances by one per copied column, matching i * ColumnsCount + j
                    // for consecutive j.
                    sourceColumnIndexStart++;
                }
            }
        }
    }
}

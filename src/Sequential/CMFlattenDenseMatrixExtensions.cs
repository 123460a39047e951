using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    using Exceptions = LanneRen.Exceptions;

    /// <summary>
    /// This static class contains general methods that handle beteroginic flatten column major matrices.
    /// </summary>
    public static class CMFlattenDenseMatrixExtensions
    {
        /// <summary>
        /// Gets the value at specified position in specified 
        /// <see cref="CMFlattenDenseMatrix{T}"/> using row-based indexation.
        /// </summary>
        /// <typeparam name="T">Type of element of <paramref name="matrix"/>.</typeparam>
        /// <param name="matrix">
        /// The <see cref="CMFlattenDenseMatrix{T}"/> instance from which to get value.
        /// </param>
        /// <param name="rowIndex">
        /// An index that specifies a row from which to get the value.
        /// </param>
        /// <param name="columnIndex">
        /// An index that specifies a column from which to get the value.
        /// </param>
        /// <returns>
        /// Value at the intersection of specified <paramref name="rowIndex"/> 
        /// and specified <paramref name="columnIndex"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="matrix"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="Exceptions.ElementIndexIsOutOfRangeException">
        /// <paramref name="rowIndex"/> is not a valid position 
        /// for specified <paramref name="matrix"/>.
        /// <para/><paramref name="columnIndex"/> is not a valid position 
        /// for specified <paramref name="matrix"/>.
        /// </exception>
        public static T GetAt<T>(this CMFlattenDenseMatrix<T> matrix, int rowIndex, int columnIndex)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            // Both indexes are checked separately because the flat index alone cannot show a bad
            // pair: in a 3x4 matrix, (3, 0) and (0, 1) both map to 3.
            if (rowIndex < 0 || matrix.RowsCount <= rowIndex)
            {
                throw new Exceptions.ElementIndexIsOutOfRangeException(
                    "rowIndex", rowIndex, 0, (matrix.RowsCount - 1));
            }

            if (columnIndex < 0 || matrix.ColumnsCount <= columnIndex)
            {
                throw new Exceptions.ElementIndexIsOutOfRangeException(
                    "columnIndex", columnIndex, 0, (matrix.ColumnsCount - 1));
            }

            // Column-major layout: element (r, c) sits at c * RowsCount + r. For a 3x4 matrix, (2,
            // 1) maps to 1 * 3 + 2 = 5.
            return matrix.Values[(columnIndex * matrix.RowsCount) + rowIndex];
        }

        /// <summary>
        /// Sets the value at specified position in specified 
        /// <see cref="CMFlattenDenseMatrix{T}"/> using row-based indexation.
        /// </summary>
        /// <typeparam name="T">Type of element of <paramref name="matrix"/>.</typeparam>
        /// <param name="matrix">
        /// The <see cref="CMFlattenDenseMatrix{T}"/> instance in which to set value.
        /// </param>
        /// <param name="newValue">
        /// Value that must be set.
        /// </param>
        /// <param name="rowIndex">
        /// An index that specifies a row in which to set the value.
        /// </param>
        /// <param name="columnIndex">
        /// An index that specifies a column in which to set the value.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="matrix"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="Exceptions.ElementIndexIsOutOfRangeException">
        /// <paramref name="rowIndex"/> is not a valid position 
        /// for specified <paramref name="matrix"/>.
        /// <para/><paramref name="columnIndex"/> is not a valid position 
        /// for specified <paramref name="matrix"/>.
        /// </exception>
        public static void SetAt<T>(
            this CMFlattenDenseMatrix<T> matrix,
            T newValue,
            int rowIndex,
            int columnIndex)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            if (rowIndex < 0 || matrix.RowsCount <= rowIndex)
            {
                throw new Exceptions.ElementIndexIsOutOfRangeException(
                    "rowIndex", rowIndex, 0, (matrix.RowsCount - 1));
            }

            if (columnIndex < 0 || matrix.ColumnsCount <= columnIndex)
            {
                throw new Exceptions.ElementIndexIsOutOfRangeException(
                    "columnIndex", columnIndex, 0, (matrix.ColumnsCount - 1));
            }

            // Same column-major mapping as GetAt, so a value set at (r, c) is read back by GetAt
            // at (r, c).
            matrix.Values[(columnIndex * matrix.RowsCount) + rowIndex] = newValue;
        }

        /// <summary>
        /// Clears specified <see cref="CMFlattenDenseMatrix{T}"/>.
        /// </summary>
        /// <typeparam name="T">Type of elements of <paramref name="matrix"/>.</typeparam>
        /// <param name="matrix">
        /// The <see cref="CMFlattenDenseMatrix{T}"/> instance to clear.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="matrix"/> is <c>null</c>.
        /// </exception>
        public static void Clear<T>(this CMFlattenDenseMatrix<T> matrix)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            // Only the first RowsCount * ColumnsCount slots are cleared, so the count comes from
            // the dimensions rather than from the array length.
            Array.Clear(matrix.Values, 0, (matrix.RowsCount * matrix.ColumnsCount));
        }

        /// <summary>
        /// Clears specified <see cref="CMFlattenDenseMatrix{T}"/>  in specified row.
        /// </summary>
        /// <typeparam name="T">Type of elements of <paramref name="matrix"/>.</typeparam>
        /// <param name="matrix">
        /// The <see cref="CMFlattenDenseMatrix{T}"/>  instance in which to clear a row.
        /// </param>
        /// <param name="rowIndex">
        /// An index that specifies a row to be cleared.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="matrix"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="Exceptions.ElementIndexIsOutOfRangeException">
        /// <paramref name="rowIndex"/> is not a valid position 
        /// for specified <paramref name="matrix"/>.
        /// </exception>
        public static void ClearRow<T>(this CMFlattenDenseMatrix<T> matrix, int rowIndex)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            if (rowIndex < 0 || matrix.RowsCount <= rowIndex)
            {
                throw new Exceptions.ElementIndexIsOutOfRangeException(
                    "rowIndex", rowIndex, 0, (matrix.RowsCount - 1));
            }

            // The row count and array are cached in locals so the loop does not read the
            // properties again on every step.
            int matrixRowsCount = matrix.RowsCount;
            T[] values = matrix.Values;

            // A row is spread across every column, one stride of RowsCount apart. For a 3x4 matrix
            // and row 1, it clears indexes 1, 4, 7 and 10, then stops at the bound 12.
            for (int i = matrixRowsCount * matrix.ColumnsCount, j = rowIndex; j < i; j += matrixRowsCount)
            {
                values[j] = default(T);
            }
        }

        /// <summary>
        /// Clears specified <see cref="CMFlattenDenseMatrix{T}"/> in specified column.
        /// </summary>
        /// <typeparam name="T">Type of elements of <paramref name="matrix"/>.</typeparam>
        /// <param name="matrix">
        /// The <see cref="CMFlattenDenseMatrix{T}"/> instance in which to clear a column.
        /// </param>
        /// <param name="columnIndex">
        /// An index that specifies a column to be cleared.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="matrix"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="Exceptions.ElementIndexIsOutOfRangeException">
        /// <paramref name="columnIndex"/> is not a valid position 
        /// for specified <paramref name="matrix"/>.
        /// </exception>
        public static void ClearColumn<T>(this CMFlattenDenseMatrix<T> matrix, int columnIndex)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }

            if (columnIndex < 0 || matrix.ColumnsCount <= columnIndex)
            {
                throw new Exceptions.ElementIndexIsOutOfRangeException(
                    "columnIndex", columnIndex, 0, (matrix.ColumnsCount - 1));
            }

            // A column is one contiguous run of RowsCount slots, so a single Array.Clear covers
            // it. Column 2 of a 3x4 matrix is indexes 6 to 8.
            Array.Clear(matrix.Values, columnIndex * matrix.RowsCount, matrix.RowsCount);
        }

        /// <summary>
        /// Assigns <paramref name="source"/> instance to <paramref name="target"/> instance.
        /// </summary>
        /// <typeparam name="T">
        /// Type of elements of <paramref name="target"/> and <paramref name="source"/> matrices.
        /// </typeparam>
        /// <param name="target">The <see cref="CMFlattenDenseMatrix{T}"/> instance to be assigned.</param>
        /// <param name="source">The <see cref="CMFlattenDenseMatrix{T}"/> instance to assign.</param>
        /// <remarks>
        /// This method assigns as much elements of each column of <paramref name="source"/>
        /// as possible.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="target"/> is <c>null</c>.
        /// <para/>If <paramref name="source"/> is <c>null</c>.
        /// </exception>
        public static void Assign<T>(this CMFlattenDenseMatrix<T> target, CMFlattenDenseMatrix<T> source)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            T[] sourceValues = source.Values;
            T[] targetValues = target.Values;
            // Only the columns both matrices share are copied. Extra target columns keep their old
            // values, and extra source columns are ignored.
            int columnsCount = Math.Min(target.ColumnsCount, source.ColumnsCount);
            int sourceRowsCount = source.RowsCount;
            int targetRowsCount = target.RowsCount;

            // With equal row counts, the shared columns sit back to back in both arrays, so one
            // contiguous copy of columnsCount * rowsCount elements is enough.
            if (sourceRowsCount == targetRowsCount)
            {
                Array.Copy(sourceValues, 0, targetValues, 0, (columnsCount * sourceRowsCount));
            }
            else
            {
                // Each column copies only the rows both matrices share. Extra target rows keep
                // their old values.
                int copyLength = Math.Min(targetRowsCount, sourceRowsCount);
                int targetCopyFromIndex = 0;
                int sourceCopyFromIndex = 0;

                for (int i = 0; i < columnsCount; ++i)
                {
                    // The variable names are swapped: targetCopyFromIndex walks the source array
                    // and sourceCopyFromIndex walks the target array. Each one advances by its own
                    // matrix's row count.
                    Array.Copy(sourceValues, targetCopyFromIndex, targetValues, sourceCopyFromIndex, copyLength);
                    // Source column i starts at i * sourceRowsCount. For a 4-row source copied
                    // into a 2-row target, the source offsets are 0, 4, 8 and the target offsets
                    // are 0, 2, 4.
                    targetCopyFromIndex += sourceRowsCount;
                    sourceCopyFromIndex += targetRowsCount;
                }
            }
        }

        /// <summary>
        /// Assigns <paramref name="source"/> instance to <paramref name="target"/> instance.
        /// </summary>
        /// <param name="target">The <see cref="CMFlattenDenseMatrix{bool}"/> instance to be assigned.</param>
        /// <param name="source">The <see cref="CMFlattenDenseMatrix{bool}"/> instance to assign.</param>
        /// <remarks>
        /// This method assigns as much elements of each column of <paramref name="source"/>
        /// as possible.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="target"/> is <c>null</c>.
        /// <para/>If <paramref name="source"/> is <c>null</c>.
        /// </exception>
        public static void Assign(
            this CMFlattenDenseMatrix<bool> target,
            CMFlattenDenseMatrix<bool> source)
        {
            // These typed overloads go to the byte-based copy, which works only for primitive
            // element types. That is why each overload passes its sizeof.
            Assign(target, source, sizeof(bool));
        }

        /// <summary>
        /// Assigns <paramref name="source"/> instance to <paramref name="target"/> instance.
        /// </summary>
        /// <param name="target">The <see cref="CMFlattenDenseMatrix{byte}"/> instance to be assigned.</param>
        /// <param name="source">The <see cref="CMFlattenDenseMatrix{byte}"/> instance to assign.</param>
        /// <remarks>
        /// This method assigns as much elements of each column of <paramref name="source"/>
        /// as possible.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="target"/> is <c>null</c>.
        /// <para/>If <paramref name="source"/> is <c>null</c>.
        /// </exception>
        public static void Assign(
            this CMFlattenDenseMatrix<byte> target,
            CMFlattenDenseMatrix<byte> source)
        {
            Assign(target, source, sizeof(byte));
        }

        /// <summary>
        /// Assigns <paramref name="source"/> instance to <paramref name="target"/> instance.
        /// </summary>
        /// <param name="target">The <see cref="CMFlattenDenseMatrix{SByte}"/> instance to be assigned.</param>
        /// <param name="source">The <see cref="CMFlattenDenseMatrix{SByte}"/> instance to assign.</param>
        /// <remarks>
        /// This method assigns as much elements of each column of <paramref name="source"/>
        /// as possible.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="target"/> is <c>null</c>.
        /// <para/>If <paramref name="source"/> is <c>null</c>.
        /// </exception>
        [CLSCompliant(false)]
        public static void Assign(
            this CMFlattenDenseMatrix<SByte> target,
            CMFlattenDenseMatrix<SByte> source)
        {
            Assign(target, source, sizeof(SByte));
        }

        /// <summary>
        /// Assigns <paramref name="source"/> instance to <paramref name="target"/> instance.
        /// </summary>
        /// <param name="target">The <see cref="CMFlattenDenseMatrix{Char}"/> instance to be assigned.</param>
        /// <param name="source">The <see cref="CMFlattenDenseMatrix{Char}"/> instance to assign.</param>
        /// <remarks>
        /// This method assigns as much elements of each column of <paramref name="source"/>
        /// as possible.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="target"/> is <c>null</c>.
        /// <para/>If <paramref name="source"/> is <c>null</c>.
        /// </exception>
        public static void Assign(
            this CMFlattenDenseMatrix<Char> target,
            CMFlattenDenseMatrix<Char> source)
        {
            Assign(target, source, sizeof(Char));
        }

        /// <summary>
        /// Assigns <paramref name="source"/> instance to <paramref name="target"/> instance.
        /// </summary>
        /// <param name="target">The <see cref="CMFlattenDenseMatrix{Single}"/> instance to be assigned.</param>
        /// <param name="source">The <see cref="CMFlattenDenseMatrix{Single}"/> instance to assign.</param>
        /// <remarks>
        /// This method assigns as much elements of each column of <paramref name="source"/>
        /// as possible.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="target"/> is <c>null</c>.
        /// <para/>If <paramref name="source"/> is <c>null</c>.
        /// </exception>
        public static void Assign(
            this CMFlattenDenseMatrix<Single> target,
            CMFlattenDenseMatrix<Single> source)
        {
            Assign(target, source, sizeof(Single));
        }

        /// <summary>
        /// Assigns <paramref name="source"/> instance to <paramref name="target"/> instance.
        /// </summary>
        /// <param name="target">The <see cref="CMFlattenDenseMatrix{Double}"/> instance to be assigned.</param>
        /// <param name="source">The <see cref="CMFlattenDenseMatrix{Double}"/> instance to assign.</param>
        /// <remarks>
        /// This method assigns as much elements of each column of <paramref name="source"/>
        /// as possible.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="target"/> is <c>null</c>.
        /// <para/>If <paramref name="source"/> is <c>null</c>.
        /// </exception>
        public static void Assign(
            this CMFlattenDenseMatrix<Double> target,
            CMFlattenDenseMatrix<Double> source)
        {
            Assign(target, source, sizeof(Double));
        }

        /// <summary>
        /// Assigns <paramref name="source"/> instance to <paramref name="target"/> instance.
        /// </summary>
        /// <param name="target">The <see cref="CMFlattenDenseMatrix{Int16}"/> instance to be assigned.</param>
        /// <param name="source">The <see cref="CMFlattenDenseMatrix{Int16}"/> instance to assign.</param>
        /// <remarks>
        /// This method assigns as much elements of each column of <paramref name="source"/>
        /// as possible.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="target"/> is <c>null</c>.
        /// <para/>If <paramref name="source"/> is <c>null</c>.
        /// </exception>
        public static void Assign(
            this CMFlattenDenseMatrix<Int16> target,
            CMFlattenDenseMatrix<Int16> source)
        {
            Assign(target, source, sizeof(Int16));
        }

        /// <summary>
        /// Assigns <paramref name="source"/> instance to <paramref name="target"/> instance.
        /// </summary>
        /// <param name="target">The <see cref="CMFlattenDenseMatrix{UInt16}"/> instance to be assigned.</param>
        /// <param name="source">The <see cref="CMFlattenDenseMatrix{UInt16}"/> instance to assign.</param>
        /// <remarks>
        /// This method assigns as much elements of each column of <paramref name="source"/>
        /// as possible.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="target"/> is <c>null</c>.
        /// <para/>If <paramref name="source"/> is <c>null</c>.
        /// </exception>
        [CLSCompliant(false)]
        public static void Assign(
            this CMFlattenDenseMatrix<UInt16> target,
            CMFlattenDenseMatrix<UInt16> source)
        {
            Assign(target, source, sizeof(UInt16));
        }

        /// <summary>
        /// Assigns <paramref name="source"/> instance to <paramref name="target"/> instance.
        /// </summary>
        /// <param name="target">The <see cref="CMFlattenDenseMatrix{Int32}"/> instance to be assigned.</param>
        /// <param name="source">The <see cref="CMFlattenDenseMatrix{Int32}"/> instance to assign.</param>
        /// <remarks>
        /// This method assigns as much elements of each column of <paramref name="source"/>
        /// as possible.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="target"/> is <c>null</c>.
        /// <para/>If <paramref name="source"/> is <c>null</c>.
        /// </exception>
        public static void Assign(
            this CMFlattenDenseMatrix<Int32> target,
            CMFlattenDenseMatrix<Int32> source)
        {
            Assign(target, source, sizeof(Int32));
        }

        /// <summary>
        /// Assigns <paramref name="source"/> instance to <paramref name="target"/> instance.
        /// </summary>
        /// <param name="target">The <see cref="CMFlattenDenseMatrix{UInt32}"/> instance to be assigned.</param>
        /// <param name="source">The <see cref="CMFlattenDenseMatrix{UInt32}"/> instance to assign.</param>
        /// <remarks>
        /// This method assigns as much elements of each column of <paramref name="source"/>
        /// as possible.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="target"/> is <c>null</c>.
        /// <para/>If <paramref name="source"/> is <c>null</c>.
        /// </exception>
        [CLSCompliant(false)]
        public static void Assign(
            this CMFlattenDenseMatrix<UInt32> target,
            CMFlattenDenseMatrix<UInt32> source)
        {
            Assign(target, source, sizeof(UInt32));
        }

        /// <summary>
        /// Assigns <paramref name="source"/> instance to <paramref name="target"/> instance.
        /// </summary>
        /// <param name="target">The <see cref="CMFlattenDenseMatrix{Int64}"/> instance to be assigned.</param>
        /// <param name="source">The <see cref="CMFlattenDenseMatrix{Int64}"/> instance to assign.</param>
        /// <remarks>
        /// This method assigns as much elements of each column of <paramref name="source"/>
        /// as possible.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="target"/> is <c>null</c>.
        /// <para/>If <paramref name="source"/> is <c>null</c>.
        /// </exception>
        public static void Assign(
            this CMFlattenDenseMatrix<Int64> target,
            CMFlattenDenseMatrix<Int64> source)
        {
            Assign(target, source, sizeof(Int64));
        }

        /// <summary>
        /// Assigns <paramref name="source"/> instance to <paramref name="target"/> instance.
        /// </summary>
        /// <param name="target">The <see cref="CMFlattenDenseMatrix{UInt64}"/> instance to be assigned.</param>
        /// <param name="source">The <see cref="CMFlattenDenseMatrix{UInt64}"/> instance to assign.</param>
        /// <remarks>
        /// This method assigns as much elements of each column of <paramref name="source"/>
        /// as possible.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="target"/> is <c>null</c>.
        /// <para/>If <paramref name="source"/> is <c>null</c>.
        /// </exception>
        [CLSCompliant(false)]
        public static void Assign(
            this CMFlattenDenseMatrix<UInt64> target,
            CMFlattenDenseMatrix<UInt64> source)
        {
            Assign(target, source, sizeof(UInt64));
        }

        /// <summary>
        /// Assigns specified <paramref name="source"/> matrix to 
        /// specified matrix <paramref name="target"/> using specified 
        /// matrix row and column indexes <paramref name="targetRowsIndexes"/>,
        /// <paramref name="targetColumnsIndexes"/> accordingly.
        /// </summary>
        /// <typeparam name="T">
        /// Type of elements of <paramref name="target"/> 
        /// and <paramref name="source"/> matrices.
        /// </typeparam>
        /// <param name="target">
        /// The target <see cref="CMFlattenDenseMatrix{T}"/>.
        /// </param>
        /// <param name="targetRowsIndexes">
        /// An array of destination row indexes in <paramref name="target"/>.
        /// </param>
        /// <param name="targetColumnsIndexes">
        /// An array of destination column indexes in <paramref name="target"/>.
        /// </param>
        /// <param name="source">
        /// The <see cref="CMFlattenDenseMatrix{T}"/> to assign.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="target"/> is <c>null</c>.
        /// <para/>If <paramref name="targetRowsIndexes"/> is <c>null</c>.
        /// <para/>If <paramref name="targetColumnsIndexes"/> is <c>null</c>.
        /// <para/>If <paramref name="source"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="Exceptions.ElementIndexIsOutOfRangeException">
        /// If specified index of element isn't satisfy 
        /// index constrainsts of specified matrix.
        /// </exception>
        public static void Assign<T>(
            this CMFlattenDenseMatrix<T> target,
            int[] targetRowsIndexes,
            int[] targetColumnsIndexes,
            CMFlattenDenseMatrix<T> source)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (targetRowsIndexes == null)
            {
                throw new ArgumentNullException("targetRowsIndexes");
            }

            if (targetColumnsIndexes == null)
            {
                throw new ArgumentNullException("targetColumnsIndexes");
            }

            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            int rowsCount = target.RowsCount;
            int columnsCount = target.ColumnsCount;
            T[] targetValues = target.Values;
            T[] sourceValues = source.Values;
            int sourceRowsCount = source.RowsCount;
            // Copying stops at whichever is shorter, the index list or the source. Index entries
            // beyond the source size are ignored and are never checked.
            int rowsCountToAssign = Math.Min(targetRowsIndexes.Length, source.RowsCount);
            int columnsCountToAssign = Math.Min(targetColumnsIndexes.Length, source.ColumnsCount);

            for (int i = 0; i < columnsCountToAssign; ++i)
            {
                int colIndex = targetColumnsIndexes[i];

                // Each index is checked only when it is used, so an out-of-range entry can throw
                // after earlier columns have already been written. The target is then left partly
                // updated.
                if (colIndex < 0 || columnsCount <= colIndex)
                {
                    throw new Exceptions.ElementIndexIsOutOfRangeException(
                        String.Format(System.Globalization.CultureInfo.CurrentCulture, "targetColumnsIndexes[{0}]", i),
                        colIndex, 0, (columnsCount - 1));
                }

                // targetColumnOffset is where the destination column starts in the target array.
                int targetColumnOffset = colIndex * rowsCount;
                // Source column i starts at i * sourceRowsCount, and its rows are read in order 0,
                // 1, 2 and so on. Only the target positions are scattered.
                int sourceIndex = i * sourceRowsCount;

                for (int j = 0; j < rowsCountToAssign; ++j)
                {
                    int rowIndex = targetRowsIndexes[j];

                    // Row indexes are checked again for every column. If the same index appears
                    // twice, the later source row wins.
                    if (rowIndex < 0 || rowsCount <= rowIndex)
                    {
                        throw new Exceptions.ElementIndexIsOutOfRangeException(
                            String.Format(System.Globalization.CultureInfo.CurrentCulture, "targetRowsIndexes[{0}]", j),
                            rowIndex, 0, (rowsCount - 1));
                    }

                    targetValues[targetColumnOffset + rowIndex] = sourceValues[sourceIndex];
                    ++sourceIndex;
                }
            }
        }

        /// <summary>
        /// Clones specified <see cref="CMFlattenDenseMatrix{T}"/> instance.
        /// </summary>
        /// <typeparam name="T">Type of element of <paramref name="source"/> matrix.</typeparam>
        /// <param name="source">The <see cref="CMFlattenDenseMatrix{T}"/> instance to clone.</param>
        /// <returns>A new instance of <see cref="CMFlattenDenseMatrix{T}"/> that is a copy 
        /// of <paramref name="source"/>.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="source"/> is <c>null</c>.</exception>
        public static CMFlattenDenseMatrix<T> Clone<T>(this CMFlattenDenseMatrix<T> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // The new matrix has the same dimensions, so Assign takes the equal-rows path and
            // copies every element.
            CMFlattenDenseMatrix<T> clone = new CMFlattenDenseMatrix<T>(source.RowsCount, source.ColumnsCount);
            clone.Assign<T>(source);
            return clone;
        }

        /// <summary>
        /// This version works in bytes, because Buffer.BlockCopy takes offsets and counts in bytes,
        /// not elements. For a double matrix with 3 rows, each column is 3 * 8 = 24 bytes.
        /// </summary>
        private static void Assign<T>(CMFlattenDenseMatrix<T> target, CMFlattenDenseMatrix<T> source, int itemSize)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            T[] sourceValues = source.Values;
            T[] targetValues = target.Values;
            int columnsCount = Math.Min(target.ColumnsCount, source.ColumnsCount);
            // Rows are scaled to bytes before comparing, so the equal-size check and the column
            // strides are all byte counts.
            int sourceRowsCount = source.RowsCount * itemSize;
            int targetRowsCount = target.RowsCount * itemSize;

            if (sourceRowsCount == targetRowsCount)
            {
                // Buffer.BlockCopy only accepts arrays of primitive types, so this path cannot be
                // used for any other T.
                Buffer.BlockCopy(sourceValues, 0, targetValues, 0, (columnsCount * sourceRowsCount));
            }
            else
            {
                int copyLength = Math.Min(targetRowsCount, sourceRowsCount);
                int targetCopyFromIndex = 0;
                int sourceCopyFromIndex = 0;

                for (int i = 0; i < columnsCount; ++i)
                {
                    // The index names are swapped here as well: the first offset moves through the
                    // source and the second through the target, each by its own column size in
                    // bytes.
                    Buffer.BlockCopy(sourceValues, targetCopyFromIndex, targetValues, sourceCopyFromIndex, copyLength);
                    targetCopyFromIndex += sourceRowsCount;
                    sourceCopyFromIndex += targetRowsCount;
                }
            }
        }
    }
}

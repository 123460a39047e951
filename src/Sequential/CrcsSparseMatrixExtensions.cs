/*
 * Reads, writes, clones and zeroes elements of a CrcsSparseMatrix<T>. The matrix keeps its
 * diagonal in DiagonalValues, its below-diagonal entries row by row, and its above-diagonal
 * entries column by column. For the lower part, LowTriangleRowsBegins[r] to
 * LowTriangleRowsBegins[r + 1] bounds row r's slice of LowTriangleColumnsIndexes and
 * LowTriangleValues; the upper part mirrors this with HighTriangleColumnsBegins,
 * HighTriangleRowsIndexes and HighTriangleValues. Lookups scan one slice forward and stop at the
 * first index not below the target, so each slice's indexes must be ascending. The index pattern
 * is fixed: only the diagonal and stored positions can be written, and clearing resets values to
 * default(T) without removing positions.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using LanneRen.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public static partial class CrcsSparseMatrixExtensions
    {
        /// <summary>
        /// Returns default(T) for any in-bounds position the pattern does not store. Example: if
        /// row 3's lower slice holds columns {0, 2}, asking for (3, 1) stops the scan at column 2,
        /// which does not match, so default(T) is returned.
        /// </summary>
        public static T GetAt<T>(this CrcsSparseMatrix<T> matrix, Int32 rowIndex, Int32 columnIndex)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            // Valid indexes run from 0 to count - 1. The begins arrays are then read at index + 1,
            // so they need one entry more than there are rows or columns.
            if (!(rowIndex >= default(Int32) && matrix.RowsCount > rowIndex))
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, default(Int32), matrix.RowsCount - 1);

            if (!(columnIndex >= default(Int32) && matrix.ColumnsCount > columnIndex))
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, default(Int32), matrix.ColumnsCount - 1);

            // Diagonal elements live in their own array, indexed by the shared row and column
            // index.
            if(rowIndex == columnIndex)
                return matrix.DiagonalValues[rowIndex];

            if (columnIndex < rowIndex)
            {
                Int32[] columnsIndexes = matrix.LowTriangleColumnsIndexes;

                Int32 indexStart = matrix.LowTriangleRowsBegins[rowIndex];
                Int32 indexEnd = matrix.LowTriangleRowsBegins[rowIndex + 1];

                // Skips smaller column indexes; the loop ends at the slice end or at the first
                // index that is equal or greater.
                for (; indexStart < indexEnd && columnsIndexes[indexStart] < columnIndex; indexStart++)
                    continue;
                // The end test must come first, since at the slice end indexStart already points
                // at the next row's entries.
                return indexStart != indexEnd && columnsIndexes[indexStart] == columnIndex ? matrix.LowTriangleValues[indexStart] : default(T);
            }
            else
            {
                // Elements above the diagonal are found by scanning column columnIndex for
                // rowIndex, the mirror of the lower-triangle search.
                Int32[] rowsIndexes = matrix.HighTriangleRowsIndexes;

                Int32 indexStart = matrix.HighTriangleColumnsBegins[columnIndex];
                Int32 indexEnd = matrix.HighTriangleColumnsBegins[columnIndex + 1];
                for (; indexStart < indexEnd && rowsIndexes[indexStart] < rowIndex; indexStart++)
                    continue;
                return indexStart != indexEnd && rowsIndexes[indexStart] == rowIndex ? matrix.HighTriangleValues[indexStart] : default(T);
            }
        }

        /// <summary>
        /// Overwrites the diagonal or an already stored off-diagonal position. A position the
        /// pattern does not hold cannot be added, so ReadOnlyMatrixElementException is thrown
        /// instead of growing the arrays.
        /// </summary>
        public static void SetAt<T>(this CrcsSparseMatrix<T> matrix, T newValue, Int32 rowIndex, Int32 columnIndex)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if (!(rowIndex >= default(Int32) && matrix.RowsCount > rowIndex))
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, default(Int32), matrix.RowsCount - 1);

            if (!(columnIndex >= default(Int32) && matrix.ColumnsCount > columnIndex))
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, default(Int32), matrix.ColumnsCount - 1);

            if (rowIndex == columnIndex)
                matrix.DiagonalValues[rowIndex] = newValue;

            else if (columnIndex < rowIndex)
            {
                Int32[] columnsIndexes = matrix.LowTriangleColumnsIndexes;

                Int32 indexStart = matrix.LowTriangleRowsBegins[rowIndex];
                Int32 indexEnd = matrix.LowTriangleRowsBegins[rowIndex + 1];

                for (; indexStart < indexEnd && columnsIndexes[indexStart] < columnIndex; indexStart++)
                    continue;
                // Same match test as GetAt; a miss means the position is a structural zero.
                if (indexStart != indexEnd && columnsIndexes[indexStart] == columnIndex)
                    matrix.LowTriangleValues[indexStart] = newValue;
                else
                    throw new ReadOnlyMatrixElementException("matrix", rowIndex, columnIndex);
            }
            else
            {
                Int32[] rowsIndexes = matrix.HighTriangleRowsIndexes;

                Int32 indexStart = matrix.HighTriangleColumnsBegins[columnIndex];
                Int32 indexEnd = matrix.HighTriangleColumnsBegins[columnIndex + 1];
                for (; indexStart < indexEnd && rowsIndexes[indexStart] < rowIndex; indexStart++)
                    continue;
                if (indexStart != indexEnd && rowsIndexes[indexStart] == rowIndex)
                    matrix.HighTriangleValues[indexStart] = newValue;
                else
                    throw new ReadOnlyMatrixElementException("matrix", rowIndex, columnIndex);
            }
        }

        /// <summary>
        /// Passes the source's begins and index arrays to the constructor, then copies all three
        /// value arrays into the new matrix.
        /// </summary>
        public static CrcsSparseMatrix<T> Clone<T>(this CrcsSparseMatrix<T> source)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            CrcsSparseMatrix<T> result = new CrcsSparseMatrix<T>(source.LowTriangleRowsBegins, source.LowTriangleColumnsIndexes,
                                                                   source.HighTriangleColumnsBegins, source.HighTriangleRowsIndexes);

            // Copy lengths come from the result's arrays, so each source value array must be at
            // least that long.
            Array.Copy(source.LowTriangleValues, result.LowTriangleValues, result.LowTriangleValues.Length);
            Array.Copy(source.DiagonalValues, result.DiagonalValues, result.DiagonalValues.Length);
            Array.Copy(source.HighTriangleValues, result.HighTriangleValues, result.HighTriangleValues.Length);

            return result;
        }


        /// <summary>
        /// Sets every stored value to default(T) but keeps the pattern, so later SetAt calls on
        /// those positions still succeed.
        /// </summary>
        public static void Clear<T>(this CrcsSparseMatrix<T> matrix)
        {
            if(matrix == null)
                throw new ArgumentNullException("matrix");

            // Only the first min(RowsCount, ColumnsCount) diagonal entries are matrix elements.
            Array.Clear(matrix.DiagonalValues, default(Int32), Math.Min(matrix.RowsCount, matrix.ColumnsCount));

            // The lower values used by all rows span LowTriangleRowsBegins[0] up to
            // LowTriangleRowsBegins[RowsCount]; the upper block below is bounded the same way per
            // column.
            Int32 startIndex = matrix.LowTriangleRowsBegins[default(Int32)];
            Int32 length = matrix.LowTriangleRowsBegins[matrix.RowsCount] - startIndex;
            Array.Clear(matrix.LowTriangleValues, startIndex, length);

            startIndex = matrix.HighTriangleColumnsBegins[default(Int32)];
            length = matrix.HighTriangleColumnsBegins[matrix.ColumnsCount] - startIndex;
            Array.Clear(matrix.HighTriangleValues, startIndex, length);
        }

        /// <summary>
        /// Row rowIndex's lower part is one contiguous slice, but its upper part is spread over the
        /// columns to its right and must be searched column by column.
        /// </summary>
        public static void ClearRow<T>(this CrcsSparseMatrix<T> matrix, Int32 rowIndex)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if (!(rowIndex >= default(Int32) && matrix.RowsCount > rowIndex))
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, default(Int32), matrix.RowsCount - 1);

            Array.Clear(matrix.LowTriangleValues, matrix.LowTriangleRowsBegins[rowIndex], matrix.LowTriangleRowsBegins[rowIndex + 1] - matrix.LowTriangleRowsBegins[rowIndex]);

            // A row at or past the last column lies wholly below the diagonal, so the slice
            // cleared above was the whole row.
            if (matrix.ColumnsCount <= rowIndex)
                return;

            matrix.DiagonalValues[rowIndex] = default(T);

            Int32[] rowsBegins = matrix.HighTriangleColumnsBegins;
            Int32[] rowsIndexes = matrix.HighTriangleRowsIndexes;
            T[] values = matrix.HighTriangleValues;

            // Column c of the upper triangle holds only rows below c, so row rowIndex can appear
            // only from column rowIndex + 1 on. Each pass reuses the previous end as the next
            // start; for rowIndex 1 in a 4 x 4 matrix, columns 2 and 3 are scanned.
            Int32 indexEnd = rowsBegins[rowIndex + 1];
            for (Int32 c = rowIndex + 1, columnsCount = matrix.ColumnsCount; c < columnsCount; c++)
            {
                Int32 indexStart = indexEnd;
                indexEnd = rowsBegins[c + 1];
                for (; indexStart < indexEnd && rowsIndexes[indexStart] < rowIndex; indexStart++)
                    continue;
                // A column may not store this row; then nothing is written there.
                if (indexStart < indexEnd && rowsIndexes[indexStart] == rowIndex)
                    values[indexStart] = default(T);
            }
        }

        /// <summary>
        /// Mirrors ClearRow: the column's upper part is one slice, while its lower part is found by
        /// scanning each row below the diagonal for columnIndex.
        /// </summary>
        public static void ClearColumn<T>(this CrcsSparseMatrix<T> matrix, Int32 columnIndex)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if (!(columnIndex >= default(Int32) && matrix.ColumnsCount > columnIndex))
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, default(Int32), matrix.ColumnsCount - 1);

            Array.Clear(matrix.HighTriangleValues, matrix.HighTriangleColumnsBegins[columnIndex], matrix.HighTriangleColumnsBegins[columnIndex + 1] - matrix.HighTriangleColumnsBegins[columnIndex]);

            // A column at or past the last row lies wholly above the diagonal and was cleared by
            // the slice above.
            if (matrix.RowsCount <= columnIndex)
                return;

            matrix.DiagonalValues[columnIndex] = default(T);

            Int32[] rowsBegins = matrix.LowTriangleRowsBegins;
            Int32[] columnsIndexes = matrix.LowTriangleColumnsIndexes;
            T[] values = matrix.LowTriangleValues;


            // Row r of the lower triangle holds only columns below r, so only rows after
            // columnIndex are scanned; the loop variable c counts rows here.
            Int32 indexEnd = rowsBegins[columnIndex + 1];
            for (Int32 c = columnIndex + 1, rowsCount = matrix.RowsCount; c < rowsCount; c++)
            {
                Int32 indexStart = indexEnd;
                indexEnd = rowsBegins[c + 1];
                for (; indexStart < indexEnd && columnsIndexes[indexStart] < columnIndex; indexStart++)
                    continue;
                if (indexStart < indexEnd && columnsIndexes[indexStart] == columnIndex)
                    values[indexStart] = default(T);
            }
        }
    }
}

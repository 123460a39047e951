/*
 * Works on a DenseSymmetricMatrix<T>, which packs only the lower triangle, diagonal included, row
 * by row into Values. Element (r, c) with c <= r sits at r(r + 1)/2 + c, and (c, r) shares that
 * slot. GetAt and SetAt swap indexes above the diagonal onto this slot, and the other methods walk
 * the same packing. Assign copies a packed prefix, the mapped Assign scatters source entries to
 * target positions, and Clone is a new matrix filled by Assign. ClearRow and ClearColumn share one
 * helper, because in a symmetric matrix clearing row k also clears column k.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using LanneRen.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public static partial class DenseSymmetricMatrixExtensions
    {
        public static T GetAt<T>(this DenseSymmetricMatrix<T> matrix, Int32 rowIndex, Int32 columnIndex)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if (!(rowIndex >= default(Int32) && matrix.RowsCount > rowIndex))
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, default(Int32), matrix.RowsCount - 1);
            
            if (!(columnIndex >= default(Int32) && matrix.ColumnsCount > columnIndex))
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, default(Int32), matrix.ColumnsCount - 1);
            
            // The larger index picks the packed row. Example: (1, 3) gives 3 * 4 / 2 + 1 = 7, the
            // same slot as (3, 1).
            return columnIndex <= rowIndex ?
                    matrix.Values[(((rowIndex + 1) * rowIndex) >> 1) + columnIndex] :
                    matrix.Values[(((columnIndex + 1) * columnIndex) >> 1) + rowIndex];
        }

        /// <summary>
        /// Writing (r, c) also changes (c, r), since both map to one stored value.
        /// </summary>
        public static void SetAt<T>(this DenseSymmetricMatrix<T> matrix, T newValue, Int32 rowIndex, Int32 columnIndex)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if (!(rowIndex >= default(Int32) && matrix.RowsCount > rowIndex))
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, default(Int32), matrix.RowsCount - 1);
            
            if (!(columnIndex >= default(Int32) && matrix.ColumnsCount > columnIndex))
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, default(Int32), matrix.ColumnsCount - 1);

            if (columnIndex > rowIndex)
                matrix.Values[(((columnIndex + 1) * columnIndex) >> 1) + rowIndex] = newValue;
            else
                matrix.Values[(((rowIndex + 1) * rowIndex) >> 1) + columnIndex] = newValue;            
        }

        /// <summary>
        /// Clears all n(n + 1)/2 packed values, for example 10 for a 4 x 4 matrix.
        /// </summary>
        public static void Clear<T>(this DenseSymmetricMatrix<T> matrix)
        {
            if(matrix == null)
                throw new ArgumentNullException("matrix");

            Array.Clear(matrix.Values, default(Int32), ((matrix.RowsCount + 1) * matrix.RowsCount) >> 1);
        }

        /// <summary>
        /// Packing row by row means the first k(k + 1)/2 values of either matrix hold its leading k
        /// x k block, so copying that many values copies the block both sizes share. Example: a 3 x
        /// 3 target from a 5 x 5 source receives 6 values, rows 0 to 2, and the rest of the source
        /// is ignored.
        /// </summary>
        public static void Assign<T>(this DenseSymmetricMatrix<T> target, DenseSymmetricMatrix<T> source)
        {
            if (target == null)
                throw new ArgumentNullException("target");
            if (source == null)
                throw new ArgumentNullException("source");

            Int32 size = Math.Min(target.RowsCount, source.RowsCount);
            Int32 length = ((size + 1) * size) >> 1;
            Array.Copy(source.Values, target.Values, length);
        }

        /// <summary>
        /// Writes each source element (row, column) to target position (targetRowsIndexes[row],
        /// targetColumnsIndexes[column]). Only source rows below the smallest of the source size
        /// and the two map lengths are used; since column never exceeds row, it stays inside the
        /// column map. Values written before an out-of-range map entry is found keep their new
        /// values. When two source elements map to one target slot, the later write wins.
        /// </summary>
        public static void Assign<T>(this DenseSymmetricMatrix<T> target, Int32[] targetRowsIndexes, Int32[] targetColumnsIndexes, DenseSymmetricMatrix<T> source)
        {
            if (target == null)
                throw new ArgumentNullException("target");
            if (targetRowsIndexes == null)
                throw new ArgumentNullException("targetRowsIndexes");
            if (targetColumnsIndexes == null)
                throw new ArgumentNullException("targetColumnsIndexes");
            if (source == null)
                throw new ArgumentNullException("source");

            Int32 sourceSize = source.RowsCount;
            Int32 targetSize = target.RowsCount;

            T[] sourceValues = source.Values;
            T[] targetValues = target.Values;

            Int32 size = Math.Min(sourceSize, Math.Min(targetRowsIndexes.Length, targetColumnsIndexes.Length));

            for (Int32 row = default(Int32); row < size; row++)
            {
                Int32 targetRowIndex = targetRowsIndexes[row];
                if (!(targetRowIndex >= default(Int32) && targetSize > targetRowIndex))
                {
                    String paramName = String.Format(CultureInfo.InvariantCulture, "targetRowsIndexes[{0}]", row);
                    throw new ElementIndexIsOutOfRangeException(paramName, targetRowIndex, default(Int32), targetSize - 1);
                }
                // i walks the source's packed values in order, starting at the first value of
                // packed row row; iTarget is the start of the target's packed row.
                Int32 i = ((row + 1) * row) >> 1;
                Int32 iTarget = ((targetRowIndex + 1) * targetRowIndex) >> 1;
                for (Int32 column = default(Int32); column <= row; column++)
                {
                    Int32 targetColumnIndex = targetColumnsIndexes[column];
                    // Column map entries are checked again on every row that uses them.
                    if (!(targetColumnIndex >= default(Int32) && targetSize > targetColumnIndex))
                    {
                        String paramName = String.Format(CultureInfo.InvariantCulture, "targetColumnsIndexes[{0}]", column);
                        throw new ElementIndexIsOutOfRangeException(paramName, targetColumnIndex, default(Int32), targetSize - 1);
                    }
                    // A target column above the target row is swapped into the lower triangle, as
                    // SetAt does.
                    targetValues[targetColumnIndex <= targetRowIndex ? iTarget + targetColumnIndex : (((targetColumnIndex + 1) * targetColumnIndex) >> 1) + targetRowIndex] = sourceValues[i];
                    i++;
                }
            }
        }

        /// <summary>
        /// The new matrix has the source's size, so the generic Assign copies every packed value.
        /// Inside this generic method the element-type overloads are not candidates, so Array.Copy
        /// does the work.
        /// </summary>
        public static DenseSymmetricMatrix<T> Clone<T>(this DenseSymmetricMatrix<T> source)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            DenseSymmetricMatrix<T> result = new DenseSymmetricMatrix<T>(source.RowsCount);
            Assign(result, source);
            return result;
        }

        public static void ClearRow<T>(this DenseSymmetricMatrix<T> matrix, Int32 rowIndex)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if (!(rowIndex >= default(Int32) && matrix.RowsCount > rowIndex))
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, default(Int32), matrix.RowsCount - 1);


            ClearRowColumn(matrix, rowIndex);
        }

        public static void ClearColumn<T>(this DenseSymmetricMatrix<T> matrix, Int32 columnIndex)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if (!(columnIndex >= default(Int32) && matrix.ColumnsCount > columnIndex))
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, default(Int32), matrix.ColumnsCount - 1);


            ClearRowColumn(matrix, columnIndex);
        }

        /// <summary>
        /// Zeroes row k and column k, where k is rowAndColumnIndex. It first clears packed row k,
        /// entries (k, 0) to (k, k), then each (i, k) for i &gt; k, which sits in packed row i.
        /// </summary>
        private static void ClearRowColumn<T>(DenseSymmetricMatrix<T> matrix, Int32 rowAndColumnIndex)
        {
            Int32 indexTri = ((rowAndColumnIndex + 1) * rowAndColumnIndex) >> 1;

            Array.Clear(matrix.Values, indexTri, rowAndColumnIndex + 1);

            Int32 size = matrix.RowsCount;
            // The last row has no rows below it, so no column entries remain.
            if (rowAndColumnIndex == size - 1)
                return;

            T[] values = matrix.Values;


            // (k + 1)(k + 2)/2 + k equals indexTri + 2k + 1, the slot of (k + 1, k), and moving
            // from row i to row i + 1 adds i + 1. Example: k = 1 in a 4 x 4 matrix clears slots 1
            // and 2, then 4 for (2, 1) and 7 for (3, 1).
            Int32 index = indexTri + ((rowAndColumnIndex << 1) + 1);

            for (Int32 i = rowAndColumnIndex + 1; i < size; i++)
            {
                values[index] = default(T);
                index += i + 1;
            }
        } 

        /// <summary>
        /// Block-copy form used by the element-type overloads. Buffer.BlockCopy counts bytes, so
        /// the packed value count for the shared size is multiplied by itemSize. (size + 1) * size
        /// is always even, so halving after the multiply loses nothing; for size 3 and 8-byte
        /// elements the copy is 48 bytes.
        /// </summary>
        private static void Assign<T>(this DenseSymmetricMatrix<T> target, DenseSymmetricMatrix<T> source, Int32 itemSize)
        {
            if (target == null)
                throw new ArgumentNullException("target");
            if (source == null)
                throw new ArgumentNullException("source");

            Int32 size = Math.Min(target.RowsCount, source.RowsCount);
            Int32 length = ((size + 1) * size * itemSize) / 2;
            
            Buffer.BlockCopy(source.Values, 0, target.Values, 0, length);
        }
    }
}

#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using LanneRen.Exceptions;

#endregion

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Provides a set of extension methods for <see cref="RMFlattenDenseMatrix{T}"/>.
    /// </summary>
    public static class RMFlattenDenseMatrixExtensions
    {
        /// <summary>
        /// Gets the element at the specified position in the matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix items.</typeparam>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rowIndex">The row zero-based index.</param>
        /// <param name="columnIndex">The column zero-based index.</param>
        /// <returns>The element.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="matrix"/> is a null reference.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// <para><paramref name="rowIndex"/> is less than zero.</para>
        /// <para>- or -</para>
        /// <para><paramref name="rowIndex"/> is greater than or equal to <paramref name="matrix"/>.<see
        /// cref="Matrix{T}.RowsCount"/> property value.</para>
        /// <para>- or -</para>
        /// <para><paramref name="columnIndex"/> is less than zero.</para>
        /// <para>- or -</para>
        /// <para><paramref name="columnIndex"/> is greater than or equal to <paramref name="matrix"/>.<see
        /// cref="Matrix{T}.ColumnsCount"/> property value.</para></exception>
        public static T GetAt<T>(this RMFlattenDenseMatrix<T> matrix, int rowIndex, int columnIndex)
        {
            if (matrix is null)
                throw new ArgumentNullException(nameof(matrix));

            if (rowIndex < 0 || matrix.RowsCount <= rowIndex)
                throw new ElementIndexIsOutOfRangeException(nameof(rowIndex), rowIndex, 0, matrix.RowsCount - 1);

            if (columnIndex < 0 || matrix.ColumnsCount <= columnIndex)
                throw new ElementIndexIsOutOfRangeException(nameof(columnIndex), columnIndex, 0, matrix.ColumnsCount -
                    1);

            // Row-major layout. For example, in a 3 x 4 matrix, element (2, 1) is at 2 * 4 + 1 =
            // 9.
            return matrix.Values[rowIndex * matrix.ColumnsCount + columnIndex];
        }

        /// <summary>
        /// Sets the element at the specified position in the matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix items.</typeparam>
        /// <param name="matrix">The matrix.</param>
        /// <param name="newValue">The new value of the element.</param>
        /// <param name="rowIndex">The row zero-based index.</param>
        /// <param name="columnIndex">The column zero-based index.</param>
        /// <exception cref="ArgumentNullException"><paramref name="matrix"/> is a null reference.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// <para><paramref name="rowIndex"/> is less than zero.</para>
        /// <para>- or -</para>
        /// <para><paramref name="rowIndex"/> is greater than or equal to <paramref name="matrix"/>.<see
        /// cref="Matrix{T}.RowsCount"/> property value.</para>
        /// <para>- or -</para>
        /// <para><paramref name="columnIndex"/> is less than zero.</para>
        /// <para>- or -</para>
        /// <para><paramref name="columnIndex"/> is greater than or equal to <paramref name="matrix"/>.<see
        /// cref="Matrix{T}.ColumnsCount"/> property value.</para></exception>
        public static void SetAt<T>(this RMFlattenDenseMatrix<T> matrix, T newValue, int rowIndex, int columnIndex)
        {
            if (matrix is null)
                throw new ArgumentNullException(nameof(matrix));

            if (rowIndex < 0 || matrix.RowsCount <= rowIndex)
                throw new ElementIndexIsOutOfRangeException(nameof(rowIndex), rowIndex, 0, matrix.RowsCount - 1);

            if (columnIndex < 0 || matrix.ColumnsCount <= columnIndex)
                throw new ElementIndexIsOutOfRangeException(nameof(columnIndex), columnIndex, 0, matrix.ColumnsCount -
                    1);

            matrix.Values[rowIndex * matrix.ColumnsCount + columnIndex] = newValue;
        }

        /// <summary>
        /// Clears the matrix's items.
        /// </summary>
        /// <typeparam name="T">The type of matrix items.</typeparam>
        /// <param name="matrix">The matrix whose items are to be cleared.</param>
        /// <exception cref="ArgumentNullException"><paramref name="matrix"/> is a null reference.
        /// </exception>
        public static void Clear<T>(this RMFlattenDenseMatrix<T> matrix)
        {
            if (matrix is null)
                throw new ArgumentNullException(nameof(matrix));

            // Only RowsCount * ColumnsCount slots are cleared, even if Values is longer.
            Array.Clear(matrix.Values, 0, matrix.RowsCount * matrix.ColumnsCount);
        }

        /// <summary>
        /// Clears the row items located at the specified zero-based index in the matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix items.</typeparam>
        /// <param name="matrix">The matrix whose row items are to be cleared.</param>
        /// <param name="rowIndex">The zero-based row index.</param>
        /// <exception cref="ArgumentNullException"><paramref name="matrix"/> is a null reference.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// <para><paramref name="rowIndex"/> is less than zero.</para>
        /// <para>- or -</para>
        /// <para><paramref name="rowIndex"/> is greater than or equal to <paramref name="matrix"/>.<see
        /// cref="Matrix{T}.RowsCount"/> property value.</para></exception>
        public static void ClearRow<T>(this RMFlattenDenseMatrix<T> matrix, int rowIndex)
        {
            if (matrix is null)
                throw new ArgumentNullException(nameof(matrix));

            if (rowIndex < 0 || matrix.RowsCount <= rowIndex)
                throw new ElementIndexIsOutOfRangeException(nameof(rowIndex), rowIndex, 0, matrix.RowsCount - 1);

            // A row is a contiguous run of ColumnsCount slots, so a single Array.Clear covers it.
            Array.Clear(matrix.Values, rowIndex * matrix.ColumnsCount, matrix.ColumnsCount);
        }

        /// <summary>
        /// Clears the column items located at the specified zero-based index in the matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix items.</typeparam>
        /// <param name="matrix">The matrix whose column items are to be cleared.</param>
        /// <param name="columnIndex">The zero-based column index.</param>
        /// <exception cref="ArgumentNullException"><paramref name="matrix"/> is a null reference.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// <para><paramref name="columnIndex"/> is less than zero.</para>
        /// <para>- or -</para>
        /// <para><paramref name="columnIndex"/> is greater than or equal to <paramref name="matrix"/>.<see
        /// cref="Matrix{T}.ColumnsCount"/> property value.</para></exception>
        public static void ClearColumn<T>(this RMFlattenDenseMatrix<T> matrix, int columnIndex)
        {
            if (matrix is null)
                throw new ArgumentNullException(nameof(matrix));

            if (columnIndex < 0 || matrix.ColumnsCount <= columnIndex)
                throw new ElementIndexIsOutOfRangeException(nameof(columnIndex), columnIndex, 0, matrix.ColumnsCount -
                    1);

            int columnsCount = matrix.ColumnsCount;
            T[] values = matrix.Values;
            // The stride between rows is ColumnsCount. For example, with 3 x 4 and column 1, the
            // slots cleared are 1, 5 and 9; the loop stops before 12.
            for (int i = matrix.RowsCount * columnsCount, r = columnIndex; r < i; r += columnsCount)
                values[r] = default(T);
        }

        /// <summary>
        /// Assigns the values of the <paramref name="source"/> matrix items to the corresponding items of the
        /// <paramref name="target"/> matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix items.</typeparam>
        /// <param name="target">The matrix whose items are to be assigned values.</param>
        /// <param name="source">The matrix whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign<T>(this RMFlattenDenseMatrix<T> target, RMFlattenDenseMatrix<T> source)
        {
            if (target is null)
                throw new ArgumentNullException(nameof(target));

            if (source is null)
                throw new ArgumentNullException(nameof(source));

            T[] sourceValues = source.Values;
            T[] targetValues = target.Values;
            // Only the overlapping top-left block, min rows by min columns, is copied. Target
            // items outside that block keep their values.
            int copyingRowsCount = Math.Min(target.RowsCount, source.RowsCount);
            int sourceColumnsCount = source.ColumnsCount;
            int targetColumnsCount = target.ColumnsCount;
            // When the widths are equal, the overlapping rows form one contiguous prefix, so a
            // single copy is enough.
            if (sourceColumnsCount == targetColumnsCount)
            {
                // In this particular case - all source and target rows are of the same length.
                Array.Copy(sourceValues, targetValues, copyingRowsCount * sourceColumnsCount);
                return;
            }

            // In other cases - source and target rows may have different length.
            int rowCopyCount = Math.Min(targetColumnsCount, sourceColumnsCount);
            // With different widths, rows start at different offsets. For example, a 2 x 3 source
            // into a 2 x 5 target copies 3 items from offsets 0 and 3 to offsets 0 and 5.
            for (int sourceIndex = 0, targetIndex = 0, rowsCounter = 0; rowsCounter < copyingRowsCount;
                sourceIndex += sourceColumnsCount, targetIndex += targetColumnsCount, rowsCounter++)
                Array.Copy(sourceValues, sourceIndex, targetValues, targetIndex, rowCopyCount);
        }

        /// <summary>
        /// Assigns the bool values of the <paramref name="source"/> matrix items to the corresponding bool items
        /// of the <paramref name="target"/> matrix.
        /// </summary>
        /// <param name="target">The matrix whose items are to be assigned values.</param>
        /// <param name="source">The matrix whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this RMFlattenDenseMatrix<bool> target, RMFlattenDenseMatrix<bool> source)
        {
            // The item size in bytes, which turns column counts into byte widths in the private
            // Assign.
            Assign(target, source, sizeof(bool));
        }

        /// <summary>
        /// Assigns the byte values of the <paramref name="source"/> matrix items to the corresponding byte items
        /// of the <paramref name="target"/> matrix.
        /// </summary>
        /// <param name="target">The matrix whose items are to be assigned values.</param>
        /// <param name="source">The matrix whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this RMFlattenDenseMatrix<byte> target, RMFlattenDenseMatrix<byte> source)
        {
            Assign(target, source, sizeof(byte));
        }

        /// <summary>
        /// Assigns the sbyte values of the <paramref name="source"/> matrix items to the corresponding sbyte items
        /// of the <paramref name="target"/> matrix.
        /// </summary>
        /// <param name="target">The matrix whose items are to be assigned values.</param>
        /// <param name="source">The matrix whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        [CLSCompliant(false)]
        public static void Assign(this RMFlattenDenseMatrix<sbyte> target, RMFlattenDenseMatrix<sbyte> source)
        {
            Assign(target, source, sizeof(sbyte));
        }

        /// <summary>
        /// Assigns the char values of the <paramref name="source"/> matrix items to the corresponding char items
        /// of the <paramref name="target"/> matrix.
        /// </summary>
        /// <param name="target">The matrix whose items are to be assigned values.</param>
        /// <param name="source">The matrix whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this RMFlattenDenseMatrix<char> target, RMFlattenDenseMatrix<char> source)
        {
            Assign(target, source, sizeof(char));
        }

        /// <summary>
        /// Assigns the float values of the <paramref name="source"/> matrix items to the corresponding float
        /// items of the <paramref name="target"/> matrix.
        /// </summary>
        /// <param name="target">The matrix whose items are to be assigned values.</param>
        /// <param name="source">The matrix whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this RMFlattenDenseMatrix<float> target, RMFlattenDenseMatrix<float> source)
        {
            Assign(target, source, sizeof(float));
        }

        /// <summary>
        /// Assigns the double values of the <paramref name="source"/> matrix items to the corresponding double
        /// items of the <paramref name="target"/> matrix.
        /// </summary>
        /// <param name="target">The matrix whose items are to be assigned values.</param>
        /// <param name="source">The matrix whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this RMFlattenDenseMatrix<double> target, RMFlattenDenseMatrix<double> source)
        {
            // double is 8 bytes, so a row of 4 columns is 32 bytes wide.
            Assign(target, source, sizeof(double));
        }

        /// <summary>
        /// Assigns the short values of the <paramref name="source"/> matrix items to the corresponding short
        /// items of the <paramref name="target"/> matrix.
        /// </summary>
        /// <param name="target">The matrix whose items are to be assigned values.</param>
        /// <param name="source">The matrix whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this RMFlattenDenseMatrix<short> target, RMFlattenDenseMatrix<short> source)
        {
            Assign(target, source, sizeof(short));
        }

        /// <summary>
        /// Assigns the ushort values of the <paramref name="source"/> matrix items to the corresponding ushort
        /// items of the <paramref name="target"/> matrix.
        /// </summary>
        /// <param name="target">The matrix whose items are to be assigned values.</param>
        /// <param name="source">The matrix whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        [CLSCompliant(false)]
        public static void Assign(this RMFlattenDenseMatrix<ushort> target, RMFlattenDenseMatrix<ushort> source)
        {
            Assign(target, source, sizeof(ushort));
        }

        /// <summary>
        /// Assigns the int values of the <paramref name="source"/> matrix items to the corresponding int items of
        /// the <paramref name="target"/> matrix.
        /// </summary>
        /// <param name="target">The matrix whose items are to be assigned values.</param>
        /// <param name="source">The matrix whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this RMFlattenDenseMatrix<int> target, RMFlattenDenseMatrix<int> source)
        {
            Assign(target, source, sizeof(int));
        }

        /// <summary>
        /// Assigns the uint values of the <paramref name="source"/> matrix items to the corresponding uint items
        /// of the <paramref name="target"/> matrix.
        /// </summary>
        /// <param name="target">The matrix whose items are to be assigned values.</param>
        /// <param name="source">The matrix whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        [CLSCompliant(false)]
        public static void Assign(this RMFlattenDenseMatrix<uint> target, RMFlattenDenseMatrix<uint> source)
        {
            Assign(target, source, sizeof(uint));
        }

        /// <summary>
        /// Assigns the long values of the <paramref name="source"/> matrix items to the corresponding long items
        /// of the <paramref name="target"/> matrix.
        /// </summary>
        /// <param name="target">The matrix whose items are to be assigned values.</param>
        /// <param name="source">The matrix whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this RMFlattenDenseMatrix<long> target, RMFlattenDenseMatrix<long> source)
        {
            Assign(target, source, sizeof(long));
        }

        /// <summary>
        /// Assigns the ulong values of the <paramref name="source"/> matrix items to the corresponding ulong
        /// items of the <paramref name="target"/> matrix.
        /// </summary>
        /// <param name="target">The matrix whose items are to be assigned values.</param>
        /// <param name="source">The matrix whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        [CLSCompliant(false)]
        public static void Assign(this RMFlattenDenseMatrix<ulong> target, RMFlattenDenseMatrix<ulong> source)
        {
            Assign(target, source, sizeof(ulong));
        }

        /// <summary>
        /// Assigns the values of the <paramref name="source"/> matrix items to the items with the specified
        /// indexes of the <paramref name="target"/> matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix items.</typeparam>
        /// <param name="target">The matrix whose specified items are to be assigned values.</param>
        /// <param name="targetRowsIndexes">The indexes of the <paramref name="target"/> matrix rows for which the
        /// corresponding items of the <paramref name="source"/> matrix values are to be assigned.</param>
        /// <param name="targetColumnsIndexes">The indexes of the <paramref name="target"/> matrix columns for
        /// which the corresponding items of the <paramref name="source"/> matrix values are to be assigned.</param>
        /// <param name="source">The matrix whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="targetRowsIndexes"/> is a null reference.</para>
        /// <para>- or -</para>
        /// <para><paramref name="targetColumnsIndexes"/> is a null reference.</para>
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        /// <exception cref="ElementIndexIsOutOfRangeException"><paramref name="targetRowsIndexes"/> array
        /// contains a negative value.
        /// <para>- or -</para>
        /// <para><paramref name="targetRowsIndexes"/> array contains a value that is greater than or equal to
        /// the number of <paramref name="target"/> <see cref="Matrix{T}.RowsCount"/> rows.</para>
        /// <para>- or -</para>
        /// <para><paramref name="targetColumnsIndexes"/> array contains a negative value.</para>
        /// <para>- or -</para>
        /// <para><paramref name="targetColumnsIndexes"/> array contains a value that is greater than or equal to
        /// the number of <paramref name="target"/> <see cref="Matrix{T}.ColumnsCount"/> columns.</para></exception>
        public static void Assign<T>(this RMFlattenDenseMatrix<T> target, int[] targetRowsIndexes, int[]
            targetColumnsIndexes, RMFlattenDenseMatrix<T> source)
        {
            if (target is null)
                throw new ArgumentNullException(nameof(target));

            if (targetRowsIndexes is null)
                throw new ArgumentNullException(nameof(targetRowsIndexes));

            if (targetColumnsIndexes is null)
                throw new ArgumentNullException(nameof(targetColumnsIndexes));

            if (source is null)
                throw new ArgumentNullException(nameof(source));

            int targetRowsCount = target.RowsCount;
            int targetColumnsCount = target.ColumnsCount;
            T[] targetValues = target.Values;
            T[] sourceValues = source.Values;
            int sourceColumnsCount = source.ColumnsCount;
            // Source column j maps to targetColumnsIndexes[j], and source row i maps to
            // targetRowsIndexes[i]. Each dimension is truncated to the shorter length.
            int n1 = Math.Min(targetColumnsIndexes.Length, source.ColumnsCount);
            int n2 = Math.Min(targetRowsIndexes.Length, source.RowsCount);
            for (int i = 0; i < n2; i++)
            {
                int targetRowIndex = targetRowsIndexes[i];
                // Indexes are validated lazily. An invalid row or column index throws after
                // earlier elements were written, leaving the target partly updated.
                if (targetRowIndex < 0 || targetRowsCount <= targetRowIndex)
                    throw new ElementIndexIsOutOfRangeException(string.Format(CultureInfo.CurrentCulture,
                        "{0}[{1}]", nameof(targetRowsIndexes), i), targetRowIndex, 0, targetRowsCount - 1);

                int targetRowBegin = targetRowIndex * targetColumnsCount;
                int sourceRowBegin = i * sourceColumnsCount;
                for (int j = 0; j < n1; j++)
                {
                    int targetColumnIndex = targetColumnsIndexes[j];
                    if (targetColumnIndex < 0 || targetColumnsCount <= targetColumnIndex)
                        throw new ElementIndexIsOutOfRangeException(string.Format(CultureInfo.CurrentCulture,
                            "{0}[{1}]", nameof(targetColumnsIndexes), j), targetColumnIndex, 0, targetColumnsCount -
                            1);

                    targetValues[targetRowBegin + targetColumnIndex] = sourceValues[sourceRowBegin];
                    // Within a source row the columns are contiguous, so advancing by one walks
                    // columns 0 to n1 - 1 of row i.
                    sourceRowBegin++;
                }
            }
        }

        /// <summary>
        /// Clones the matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix items.</typeparam>
        /// <param name="source">The matrix being cloned.</param>
        /// <returns>The clone of the matrix.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="source"/> is a null reference.
        /// </exception>
        public static RMFlattenDenseMatrix<T> Clone<T>(this RMFlattenDenseMatrix<T> source)
        {
            if (source is null)
                throw new ArgumentNullException(nameof(source));

            RMFlattenDenseMatrix<T> clonedMatrix = new RMFlattenDenseMatrix<T>(source.RowsCount, source.ColumnsCount);
            // Dimensions match, so this takes the single-block path of the generic Assign.
            Assign(clonedMatrix, source);
            return clonedMatrix;
        }

        /// <summary>
        /// Byte-based twin of the generic Assign. All offsets and counts below are in bytes, so
        /// itemSize must be the size of T.
        /// </summary>
        private static void Assign<T>(RMFlattenDenseMatrix<T> target, RMFlattenDenseMatrix<T> source, int itemSize)
        {
            if (target is null)
                throw new ArgumentNullException(nameof(target));

            if (source is null)
                throw new ArgumentNullException(nameof(source));

            T[] sourceValues = source.Values;
            T[] targetValues = target.Values;
            int copyingRowsCount = Math.Min(target.RowsCount, source.RowsCount);
            // For example, 3 double columns become a row width of 24 bytes.
            int sourceColumnsCount = source.ColumnsCount * itemSize;
            int targetColumnsCount = target.ColumnsCount * itemSize;
            if (sourceColumnsCount == targetColumnsCount)
            {
                // In this particular case - all source and target rows are of the same length.
                Buffer.BlockCopy(sourceValues, 0, targetValues, 0, copyingRowsCount * sourceColumnsCount);
                return;
            }

            // In other cases - source and target rows may have different length.
            int rowCopyCount = Math.Min(targetColumnsCount, sourceColumnsCount);
            // The source and target indexes advance by their own byte widths. rowCopyCount is the
            // narrower width, also in bytes.
            for (int sourceIndex = 0, targetIndex = 0, rowsCounter = 0; rowsCounter < copyingRowsCount;
                sourceIndex += sourceColumnsCount, targetIndex += targetColumnsCount, rowsCounter++)
                Buffer.BlockCopy(sourceValues, sourceIndex, targetValues, targetIndex, rowCopyCount);
        }
    }
}

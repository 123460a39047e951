#region Using Directives

using System;

using LanneRen.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

#endregion

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Provides a set of extension methods for <see cref="CrcsSparseSymmetricMatrix{T}"/>.
    /// </summary>
    public static class CrcsSparseSymmetricMatrixExtensions
    {
        /// <summary>
        /// Gets the element at the specified location in the matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix items.</typeparam>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rowIndex">The zero-based index of matrix row containing the element.</param>
        /// <param name="columnIndex">The zero-based index of matrix column containing the element.</param>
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
        public static T GetAt<T>(this CrcsSparseSymmetricMatrix<T> matrix, int rowIndex, int columnIndex)
        {
            if (matrix is null)
                throw new ArgumentNullException(nameof(matrix));

            if (rowIndex < 0 || matrix.RowsCount <= rowIndex)
                throw new ElementIndexIsOutOfRangeException(nameof(rowIndex), rowIndex, 0, matrix.RowsCount - 1);

            if (columnIndex < 0 || matrix.ColumnsCount <= columnIndex)
                throw new ElementIndexIsOutOfRangeException(nameof(columnIndex), columnIndex, 0, matrix.ColumnsCount -
                    1);

            // Diagonal entries live in their own array and never appear in the triangle storage.
            if (rowIndex == columnIndex)
                return matrix.DiagonalValues[rowIndex];

            // Both (r, c) and (c, r) map to the lower-triangle entry, where the row index is the
            // larger of the two. For example, (1, 4) is looked up as row 4, column 1.
            if (rowIndex < columnIndex)
            {
                int sign = rowIndex;
                rowIndex = columnIndex;
                columnIndex = sign;
            }

            int[] indexes = matrix.Indexes;

            // Knowing that all matrix triangle elements above the diagonal have respective symmetric elements below the
            // diagonal we shall consider only elements below the diagonal.
            int triangleValueIndex = matrix.Begins[rowIndex];
            // Begins needs RowsCount + 1 entries. Row r's stored entries occupy [Begins[r],
            // Begins[r + 1]).
            int end = matrix.Begins[rowIndex + 1];
            // The scan stops at the first column index not less than the target. This relies on
            // each row's Indexes being sorted in ascending order.
            while (triangleValueIndex < end && indexes[triangleValueIndex] < columnIndex)
                triangleValueIndex++;

            // A position that is not stored is a structural zero, so default(T) is returned.
            return (triangleValueIndex == end) || (indexes[triangleValueIndex] != columnIndex) ?
                default(T) : matrix.TriangleValues[triangleValueIndex];
        }

        /// <summary>
        /// Sets the element at the specified location in the matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix items.</typeparam>
        /// <param name="matrix">The matrix.</param>
        /// <param name="newValue">The new value of the element.</param>
        /// <param name="rowIndex">The zero-based index of matrix row containing the element.</param>
        /// <param name="columnIndex">The zero-based index of matrix column containing the element.</param>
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
        /// <exception cref="ReadOnlyMatrixElementException">The matrix element is read-only.</exception>
        public static void SetAt<T>(this CrcsSparseSymmetricMatrix<T> matrix, T newValue, int rowIndex, int
            columnIndex)
        {
            if (matrix is null)
                throw new ArgumentNullException(nameof(matrix));

            if (rowIndex < 0 || matrix.RowsCount <= rowIndex)
                throw new ElementIndexIsOutOfRangeException(nameof(rowIndex), rowIndex, 0, matrix.RowsCount - 1);

            if (columnIndex < 0 || matrix.ColumnsCount <= columnIndex)
                throw new ElementIndexIsOutOfRangeException(nameof(columnIndex), columnIndex, 0, matrix.ColumnsCount -
                    1);

            if (rowIndex == columnIndex)
            {
                matrix.DiagonalValues[rowIndex] = newValue;
                return;
            }

            // Mirrors GetAt: an upper-triangle position writes the single shared lower-triangle
            // entry, so both symmetric positions change together.
            if (rowIndex < columnIndex)
            {
                int sign = rowIndex;
                rowIndex = columnIndex;
                columnIndex = sign;
            }

            int[] indexes = matrix.Indexes;
            int[] begins = matrix.Begins;

            // Knowing that all matrix triangle elements above the diagonal have respective symmetric elements below the
            // diagonal we shall consider only elements below the diagonal.
            int triangleValueIndex = begins[rowIndex];
            int end = begins[rowIndex + 1];
            while (triangleValueIndex < end && indexes[triangleValueIndex] < columnIndex)
                triangleValueIndex++;

            // The sparsity pattern is fixed, so only stored positions can take a value. Writing to
            // a structural zero throws rather than inserting a new entry.
            if ((triangleValueIndex == end) || (indexes[triangleValueIndex] != columnIndex))
                throw new ReadOnlyMatrixElementException(nameof(matrix), rowIndex, columnIndex);

            matrix.TriangleValues[triangleValueIndex] = newValue;
        }

        /// <summary>
        /// Clones the matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix items.</typeparam>
        /// <param name="source">The matrix being cloned.</param>
        /// <returns>The clone of the matrix.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="source"/> is a null reference.
        /// </exception>
        public static CrcsSparseSymmetricMatrix<T> Clone<T>(this CrcsSparseSymmetricMatrix<T> source)
        {
            if (source is null)
                throw new ArgumentNullException(nameof(source));

            // The clone is built from the source's Begins and Indexes, so it has the same pattern.
            // The value arrays are filled separately below.
            CrcsSparseSymmetricMatrix<T> clonedMatrix = new CrcsSparseSymmetricMatrix<T>(source.Begins, source.Indexes);
            Array.Copy(source.DiagonalValues, clonedMatrix.DiagonalValues, clonedMatrix.DiagonalValues.Length);
            Array.Copy(source.TriangleValues, clonedMatrix.TriangleValues, clonedMatrix.TriangleValues.Length);

            return clonedMatrix;
        }

        /// <summary>
        /// Clears the matrix's items.
        /// </summary>
        /// <typeparam name="T">The type of matrix items.</typeparam>
        /// <param name="matrix">The matrix whose items are to be cleared.</param>
        /// <exception cref="ArgumentNullException"><paramref name="matrix"/> is a null reference.
        /// </exception>
        public static void Clear<T>(this CrcsSparseSymmetricMatrix<T> matrix)
        {
            if (matrix is null)
                throw new ArgumentNullException(nameof(matrix));

            // Clears only the span covered by the row ranges, from Begins[0] up to
            // Begins[RowsCount]. The pattern itself is left unchanged.
            Array.Clear(matrix.TriangleValues, matrix.Begins[0], matrix.Begins[matrix.RowsCount] - matrix.Begins[0]);
            Array.Clear(matrix.DiagonalValues, 0, matrix.RowsCount);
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
        public static void ClearRow<T>(this CrcsSparseSymmetricMatrix<T> matrix, int rowIndex)
        {
            if (matrix is null)
                throw new ArgumentNullException(nameof(matrix));

            if (rowIndex < 0 || matrix.RowsCount <= rowIndex)
                throw new ElementIndexIsOutOfRangeException(nameof(rowIndex), rowIndex, 0, matrix.RowsCount - 1);

            // Because the matrix is symmetric, clearing row k also clears column k. ClearColumn
            // shares this path for the same reason.
            ClearRowColumn(matrix, rowIndex);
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
        public static void ClearColumn<T>(this CrcsSparseSymmetricMatrix<T> matrix, int columnIndex)
        {
            if (matrix is null)
                throw new ArgumentNullException(nameof(matrix));

            if (columnIndex < 0 || matrix.ColumnsCount <= columnIndex)
                throw new ElementIndexIsOutOfRangeException(nameof(columnIndex), columnIndex, 0, matrix.ColumnsCount -
                    1);

            ClearRowColumn(matrix, columnIndex);
        }

        // Use this method only for setting 0 in the row and column identified by the specified zero-based index.
        private static void ClearRowColumn<T>(CrcsSparseSymmetricMatrix<T> matrix, int rowColumnIndex)
        {
            // Precondition: rowColumnIndex has already been validated by the caller.
            int[] begins = matrix.Begins;
            int[] indexes = matrix.Indexes;
            T[] triangleValues = matrix.TriangleValues;
            int rowsCount = matrix.RowsCount;

            matrix.DiagonalValues[rowColumnIndex] = default(T);
            // Clears row k's stored lower-triangle entries, which are the elements (k, j) for j <
            // k.
            Array.Clear(triangleValues, begins[rowColumnIndex], begins[rowColumnIndex + 1] - begins[rowColumnIndex]);

            // The last row has no rows below it, so no column entries remain to clear.
            if (rowsCount - 1 <= rowColumnIndex)
                return;

            // Elements (i, k) with i > k are stored in the later rows i. rowColumnBegin carries
            // Begins[i] forward from the previous row's end, so each row is scanned once.
            for (int rowColumnBegin = begins[rowColumnIndex + 1], rowIndex = rowColumnIndex + 1; rowIndex < rowsCount;
                rowIndex++)
            {
                // Moving from the row begin to the position potentially containing the column.
                int rowBegin = rowColumnBegin;
                int rowEnd = rowColumnBegin = begins[rowIndex + 1];
                // As in GetAt, each row's Indexes must be ascending for this early stop to find
                // column k.
                while (rowBegin < rowEnd && indexes[rowBegin] < rowColumnIndex)
                    rowBegin++;

                if (rowBegin < rowEnd && indexes[rowBegin] == rowColumnIndex)
                    triangleValues[rowBegin] = default(T);
            }
        }
    }
}

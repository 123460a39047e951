using System;


using LanneRen.Exceptions;


namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Provides extension methods for column major dense matrices.
    /// </summary>
    public static class CMDenseMatrixExtensions
    {
        /// <summary>
        /// Gets the value at the indicated location of <c>this</c> matrix.
        /// </summary>
        /// <typeparam name="T">Item type of <c>this</c> matrix.</typeparam>
        /// <param name="matrix"><c>This</c> matrix instance.</param>
        /// <param name="rowIndex">The row index of the value to get.</param>
        /// <param name="columnIndex">The column index of the value to get.</param>
        /// <returns>The value at the indicated location.</returns>
        public static T GetAt<T>(this CMDenseMatrix<T> matrix, int rowIndex, int columnIndex)
        {
            if (Object.ReferenceEquals(matrix, null))
            {
                throw new ArgumentNullException("matrix");
            }
            if ((rowIndex < 0) || (matrix.RowsCount <= rowIndex))
            {
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, matrix.RowsCount - 1);
            }
            if ((columnIndex < 0) || (matrix.ColumnsCount <= columnIndex))
            {
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, matrix.ColumnsCount - 1);
            }

            // Values is column-major: the outer array is indexed by column and the inner by row,
            // so the indices go in reverse order from the parameters. For example, cell (row 2,
            // column 5) is Values[5][2].
            return matrix.Values[columnIndex][rowIndex];
        }

        /// <summary>
        /// Sets a new value to the indicated cell of <c>this</c> matrix.
        /// </summary>
        /// <typeparam name="T">Item type of <c>this</c> matrix.</typeparam>
        /// <param name="matrix"><c>This</c> matrix instance.</param>
        /// <param name="newValue">The value to set.</param>
        /// <param name="rowIndex">The row index of the value to set.</param>
        /// <param name="columnIndex">The column index of the value to set.</param>
        public static void SetAt<T>(this CMDenseMatrix<T> matrix, T newValue, int rowIndex, int columnIndex)
        {
            if (Object.ReferenceEquals(matrix, null))
            {
                throw new ArgumentNullException("matrix");
            }
            if ((rowIndex < 0) || (matrix.RowsCount <= rowIndex))
            {
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, matrix.RowsCount - 1);
            }
            if ((columnIndex < 0) || (matrix.ColumnsCount <= columnIndex))
            {
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, matrix.ColumnsCount - 1);
            }

            // Same column-then-row order as in GetAt. Swapping the indices would write into the
            // transposed cell, or would throw when the matrix is not square.
            matrix.Values[columnIndex][rowIndex] = newValue;
        }

        /// <summary>
        /// Creates a new column major dense matrix.
        /// </summary>
        /// <typeparam name="T">Item type of the new matrix.</typeparam>
        /// <param name="rowsCount">Rows count of the new matrix.</param>
        /// <param name="columnsCount">Columns count of the new matrix.</param>
        /// <returns>The created matrix.</returns>
        public static CMDenseMatrix<T> Create<T>(int rowsCount, int columnsCount)
        {
            // Zero sizes are refused as well as negative ones. Every matrix built here therefore
            // has at least one column array, each holding at least one row.
            if (rowsCount <= 0)
            {
                throw new NegativeOrZeroSizeException("rowsCount", rowsCount);
            }
            if (columnsCount <= 0)
            {
                throw new NegativeOrZeroSizeException("columnsCount", columnsCount);
            }

            // There is one array per column, each of length rowsCount. A 3x2 matrix is two arrays
            // of three items each.
            T[][] values = new T[columnsCount][];
            for (int index = 0; index < columnsCount; ++index)
            {
                values[index] = new T[rowsCount];
            }

            return new CMDenseMatrix<T>(values);
        }

        /// <summary>
        /// Clears all values of <c>this</c> matrix, <c>this</c> matrix full of the default value 
        /// of <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">Item type of <c>this</c> matrix.</typeparam>
        /// <param name="matrix"><c>This</c> matrix instance.</param>
        public static void Clear<T>(this CMDenseMatrix<T> matrix)
        {
            if (Object.ReferenceEquals(matrix, null))
            {
                throw new ArgumentNullException("matrix");
            }

            int rowsCount = matrix.RowsCount;
            T[][] values = matrix.Values;
            int columnsCount = matrix.ColumnsCount;

            for (int columnIndex = 0; columnIndex < columnsCount; ++columnIndex)
            {
                // Clearing runs column by column because every column is its own array.
                // Array.Clear sets each item to default(T), which is 0 for numbers, false for bool
                // and null for reference types.
                Array.Clear(values[columnIndex], 0, rowsCount);
            }
        }

        /// <summary>
        /// Clears all cells of the indicated row.
        /// </summary>
        /// <typeparam name="T">Item type of <c>this</c> matrix.</typeparam>
        /// <param name="matrix"><c>This</c> matrix instance.</param>
        /// <param name="rowIndex">Index of the row to clear.</param>
        public static void ClearRow<T>(this CMDenseMatrix<T> matrix, int rowIndex)
        {
            if (Object.ReferenceEquals(matrix, null))
            {
                throw new ArgumentNullException("matrix");
            }
            if ((rowIndex < 0) || (matrix.RowsCount <= rowIndex))
            {
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, matrix.RowsCount - 1);
            }

            T[][] values = matrix.Values;
            int columnsCount = matrix.ColumnsCount;

            // A row has no array of its own in column-major storage, so its cells are reset one
            // per column.
            for (int columnIndex = 0; columnIndex < columnsCount; ++columnIndex)
            {
                values[columnIndex][rowIndex] = default(T);
            }
        }

        /// <summary>
        /// Clears all cells of the indicated column.
        /// </summary>
        /// <typeparam name="T">Item type of <c>this</c> matrix.</typeparam>
        /// <param name="matrix"><c>This</c> matrix instance.</param>
        /// <param name="columnIndex">Index of the column to clear.</param>
        public static void ClearColumn<T>(this CMDenseMatrix<T> matrix, int columnIndex)
        {
            if (Object.ReferenceEquals(matrix, null))
            {
                throw new ArgumentNullException("matrix");
            }
            if ((columnIndex < 0) || (matrix.ColumnsCount <= columnIndex))
            {
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, matrix.ColumnsCount - 1);
            }

            // A column is one contiguous array, so a single Array.Clear resets the whole column.
            Array.Clear(matrix.Values[columnIndex], 0, matrix.RowsCount);
        }

        /// <summary>
        /// Clones <c>this</c> matrix.
        /// </summary>
        /// <typeparam name="T">Type of <c>this</c> matrix' items.</typeparam>
        /// <param name="source"><c>This</c> matrix instance.</param>
        /// <returns>Cloned new matrix.</returns>
        public static CMDenseMatrix<T> Clone<T>(this CMDenseMatrix<T> source)
        {
            if (Object.ReferenceEquals(source, null))
            {
                throw new ArgumentNullException("source");
            }

            int rowsCount = source.RowsCount;
            int columnsCount = source.ColumnsCount;
            // The clone gets new column arrays of the same size. Assign then copies the items, so
            // later writes to either matrix do not show in the other.
            CMDenseMatrix<T> clone = Create<T>(rowsCount, columnsCount);

            // This resolves to the generic Assign<T>, because T is open here. The typed
            // Buffer.BlockCopy overloads are not used by Clone.
            Assign(clone, source);

            return clone;
        }

        /// <summary>
        /// Assigns a CM dense matrix to <c>this</c> matrix.
        /// </summary>
        /// <typeparam name="T">Item type of <c>this</c> matrix.</typeparam>
        /// <param name="target"><c>This</c> matrix instance.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices.</para></remarks>
        public static void Assign<T>(this CMDenseMatrix<T> target, CMDenseMatrix<T> source)
        {
            if (Object.ReferenceEquals(target, null))
            {
                throw new ArgumentNullException("target");
            }
            if (Object.ReferenceEquals(source, null))
            {
                throw new ArgumentNullException("source");
            }

            T[][] sourceValues = source.Values;
            T[][] targetValues = target.Values;
            // Only the overlapping block is copied. For example, a 3x4 target and a 5x2 source
            // copy the top-left 3x2 cells, and the rest of the target keeps its values.
            int rowsCount = Math.Min(target.RowsCount, source.RowsCount);
            int columnsCount = Math.Min(target.ColumnsCount, source.ColumnsCount);

            for (int columnIndex = 0; columnIndex < columnsCount; ++columnIndex)
            {
                // Array.Copy takes an item count here, not a byte count. This differs from the
                // private overload, which passes a length in bytes.
                Array.Copy(sourceValues[columnIndex], 0, targetValues[columnIndex], 0, rowsCount);
            }
        }

        /// <summary>
        /// Assigns a CM dense matrix to <c>this</c> matrix.
        /// </summary>
        /// <param name="target"><c>This</c> matrix instance.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices.</para></remarks>
        public static void Assign(this CMDenseMatrix<bool> target, CMDenseMatrix<bool> source)
        {
            // The item size turns the row count into a byte count for Buffer.BlockCopy. It must
            // match the element type of each overload.
            Assign(target, source, sizeof(bool));
        }

        /// <summary>
        /// Assigns a CM dense matrix to <c>this</c> matrix.
        /// </summary>
        /// <param name="target"><c>This</c> matrix instance.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices.</para></remarks>
        public static void Assign(this CMDenseMatrix<byte> target, CMDenseMatrix<byte> source)
        {
            Assign(target, source, sizeof(byte));
        }

        /// <summary>
        /// Assigns a CM dense matrix to <c>this</c> matrix.
        /// </summary>
        /// <param name="target"><c>This</c> matrix instance.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices.</para></remarks>
        [CLSCompliant(false)]
        public static void Assign(this CMDenseMatrix<sbyte> target, CMDenseMatrix<sbyte> source)
        {
            Assign(target, source, sizeof(sbyte));
        }

        /// <summary>
        /// Assigns a CM dense matrix to <c>this</c> matrix.
        /// </summary>
        /// <param name="target"><c>This</c> matrix instance.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices.</para></remarks>
        public static void Assign(this CMDenseMatrix<char> target, CMDenseMatrix<char> source)
        {
            Assign(target, source, sizeof(char));
        }

        /// <summary>
        /// Assigns a CM dense matrix to <c>this</c> matrix.
        /// </summary>
        /// <param name="target"><c>This</c> matrix instance.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices.</para></remarks>
        public static void Assign(this CMDenseMatrix<float> target, CMDenseMatrix<float> source)
        {
            Assign(target, source, sizeof(float));
        }

        /// <summary>
        /// Assigns a CM dense matrix to <c>this</c> matrix.
        /// </summary>
        /// <param name="target"><c>This</c> matrix instance.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices.</para></remarks>
        public static void Assign(this CMDenseMatrix<double> target, CMDenseMatrix<double> source)
        {
            Assign(target, source, sizeof(double));
        }

        /// <summary>
        /// Assigns a CM dense matrix to <c>this</c> matrix.
        /// </summary>
        /// <param name="target"><c>This</c> matrix instance.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices.</para></remarks>
        public static void Assign(this CMDenseMatrix<short> target, CMDenseMatrix<short> source)
        {
            Assign(target, source, sizeof(short));
        }

        /// <summary>
        /// Assigns a CM dense matrix to <c>this</c> matrix.
        /// </summary>
        /// <param name="target"><c>This</c> matrix instance.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices.</para></remarks>
        [CLSCompliant(false)]
        public static void Assign(this CMDenseMatrix<ushort> target, CMDenseMatrix<ushort> source)
        {
            Assign(target, source, sizeof(ushort));
        }

        /// <summary>
        /// Assigns a CM dense matrix to <c>this</c> matrix.
        /// </summary>
        /// <param name="target"><c>This</c> matrix instance.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices.</para></remarks>
        public static void Assign(this CMDenseMatrix<int> target, CMDenseMatrix<int> source)
        {
            Assign(target, source, sizeof(int));
        }

        /// <summary>
        /// Assigns a CM dense matrix to <c>this</c> matrix.
        /// </summary>
        /// <param name="target"><c>This</c> matrix instance.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices.</para></remarks>
        [CLSCompliant(false)]
        public static void Assign(this CMDenseMatrix<uint> target, CMDenseMatrix<uint> source)
        {
            Assign(target, source, sizeof(uint));
        }

        /// <summary>
        /// Assigns a CM dense matrix to <c>this</c> matrix.
        /// </summary>
        /// <param name="target"><c>This</c> matrix instance.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices.</para></remarks>
        public static void Assign(this CMDenseMatrix<long> target, CMDenseMatrix<long> source)
        {
            Assign(target, source, sizeof(long));
        }

        /// <summary>
        /// Assigns a CM dense matrix to <c>this</c> matrix.
        /// </summary>
        /// <param name="target"><c>This</c> matrix instance.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices.</para></remarks>
        [CLSCompliant(false)]
        public static void Assign(this CMDenseMatrix<ulong> target, CMDenseMatrix<ulong> source)
        {
            Assign(target, source, sizeof(ulong));
        }

        /// <summary>
        /// Assigns a matrix of the matrices defined by the indices to the target matrix.
        /// </summary>
        /// <typeparam name="T">Item type of <c>this</c> matrix.</typeparam>
        /// <param name="target">Target matrix of assignment.</param>
        /// <param name="targetRowsIndexes">Row indices of the matrices of the target matrix to fill.</param>
        /// <param name="targetColumnsIndexes">Column indices of the matrices of the target matrix to fill.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices and row/column count of indices.</para></remarks>
        /// <exception cref="ArgumentNullException"><paramref name="targetRowsIndexes"/> or <paramref name="targetColumnsIndexes"/> is undefined. (Null)</exception>
        /// <exception cref="ElementIndexIsOutOfRangeException"><c>targetRowsIndexes/targetColumnsIndexes</c> contains an index which is not in range between 0 and the row/column count of <c>target</c>.</exception>
        public static void Assign<T>(this CMDenseMatrix<T> target, int[] targetRowsIndexes, int[] targetColumnsIndexes, CMDenseMatrix<T> source)
        {
            if (Object.ReferenceEquals(target, null))
            {
                throw new ArgumentNullException("target");
            }
            if (Object.ReferenceEquals(targetRowsIndexes, null))
            {
                throw new ArgumentNullException("targetRowsIndexes");
            }
            if (Object.ReferenceEquals(targetColumnsIndexes, null))
            {
                throw new ArgumentNullException("targetColumnsIndexes");
            }
            if (Object.ReferenceEquals(source, null))
            {
                throw new ArgumentNullException("source");
            }

            int targetRowsCount = target.RowsCount;
            int targetColumnsCount = target.ColumnsCount;
            T[][] targetValues = target.Values;
            T[][] sourceValues = source.Values;
            // Only as many source rows and columns are used as there are index entries. Extra
            // index entries or extra source cells are ignored, and an empty index array copies
            // nothing.
            int rowsCount = Math.Min(targetRowsIndexes.Length, source.RowsCount);
            int columnsCount = Math.Min(targetColumnsIndexes.Length, source.ColumnsCount);

            for (int columnIndex = 0; columnIndex < columnsCount; ++columnIndex)
            {
                // Source column i lands in target column targetColumnsIndexes[i], so target
                // positions may be scattered and repeated. When an index is repeated, the last
                // write wins.
                int columnIndexOfTarget = targetColumnsIndexes[columnIndex];

                // Indices are checked lazily while copying, so a bad index throws after earlier
                // cells were already written. The target is then left partly updated.
                if ((columnIndexOfTarget < 0) || (targetColumnsCount <= columnIndexOfTarget))
                {
                    String columnIndicesOfTargetName = String.Format(System.Globalization.CultureInfo.CurrentCulture, "targetColumnsIndexes[{0}]", columnIndex);

                    throw new ElementIndexIsOutOfRangeException(columnIndicesOfTargetName, columnIndexOfTarget, 0, targetColumnsCount - 1);
                }

                T[] columnOfTarget = targetValues[columnIndexOfTarget];
                T[] columnOfSource = sourceValues[columnIndex];

                for (int rowIndex = 0; rowIndex < rowsCount; ++rowIndex)
                {
                    int rowIndexOfTarget = targetRowsIndexes[rowIndex];

                    if ((rowIndexOfTarget < 0) || (targetRowsCount <= rowIndexOfTarget))
                    {
                        // The message names the offending position in the index array, for example
                        // "targetRowsIndexes[3]", not the bad value itself.
                        string columnIndicesOfTargetName = String.Format(System.Globalization.CultureInfo.CurrentCulture, "targetRowsIndexes[{0}]", rowIndex);

                        throw new ElementIndexIsOutOfRangeException(columnIndicesOfTargetName, rowIndexOfTarget, 0, targetRowsCount - 1);
                    }

                    columnOfTarget[rowIndexOfTarget] = columnOfSource[rowIndex];
                }
            }
        }

        /// <summary>
        /// Assigns a CM dense matrix to <c>this</c> matrix.
        /// </summary>
        /// <typeparam name="T">Item type of <c>this</c> matrix.</typeparam>
        /// <param name="target"><c>This</c> matrix instance.</param>
        /// <param name="source">The matrix to assign.</param>
        /// <param name="itemSize">Number of bytes a single item of the matrices takes.</param>
        /// <remarks><para>Assigns the minimum count of items of both matrices.</para></remarks>
        private static void Assign<T>(CMDenseMatrix<T> target, CMDenseMatrix<T> source, int itemSize)
        {
            if (Object.ReferenceEquals(target, null))
            {
                throw new ArgumentNullException("target");
            }
            if (Object.ReferenceEquals(source, null))
            {
                throw new ArgumentNullException("source");
            }

            T[][] sourceValues = source.Values;
            T[][] targetValues = target.Values;
            // Buffer.BlockCopy offsets and counts are in bytes. For double, 4 rows give 4 * 8 = 32
            // bytes per column. The multiply can overflow for very tall matrices.
            int rowsCount = Math.Min(target.RowsCount, source.RowsCount) * itemSize;
            int columnsCount = Math.Min(target.ColumnsCount, source.ColumnsCount);

            for (int columnIndex = 0; columnIndex < columnsCount; ++columnIndex)
            {
                // BlockCopy only accepts arrays of primitive types. This is why the byte-wise path
                // is reached only through the typed public overloads.
                Buffer.BlockCopy(sourceValues[columnIndex], 0, targetValues[columnIndex], 0, rowsCount);
            }
        }
    }
}

using System;
using LanneRen.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    /// <summary>Contains extension methods for <see cref="RMDenseMatrix&lt;T&gt;"/> object.</summary>
    public static class RMDenseMatrixExtensions {
        /// <summary>
        /// Returns the element at the given row and column; both indexes are checked against the
        /// matrix size before the jagged array is read, so a bad index raises
        /// ElementIndexIsOutOfRangeException rather than IndexOutOfRangeException.
        /// </summary>
        public static T GetAt<T>(this RMDenseMatrix<T> matrix, int rowIndex, int columnIndex) {
            if (matrix == null) {
                throw new ArgumentNullException("matrix");
            }

            // Valid rows are 0 through RowsCount - 1; for a 3 by 4 matrix, rowIndex 3 is rejected
            // and the exception reports the range 0 to 2.
            if (!(rowIndex >= 0 && matrix.RowsCount > rowIndex)) {
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, (matrix.RowsCount - 1));
            }

            if (!(columnIndex >= 0 && matrix.ColumnsCount > columnIndex)) {
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, (matrix.ColumnsCount - 1));
            }

            return matrix.Values[rowIndex][columnIndex];
        }

        /// <summary>
        /// Writes one element after the same null and range checks as GetAt; the new value comes
        /// before the indexes in the parameter list.
        /// </summary>
        public static void SetAt<T>(this RMDenseMatrix<T> matrix, T newValue, int rowIndex, int columnIndex) {
            if (matrix == null) {
                throw new ArgumentNullException("matrix");
            }

            if (!(rowIndex >= 0 && matrix.RowsCount > rowIndex)) {
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, (matrix.RowsCount - 1));
            }

            if (!(columnIndex >= 0 && matrix.ColumnsCount > columnIndex)) {
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, (matrix.ColumnsCount - 1));
            }

            matrix.Values[rowIndex][columnIndex] = newValue;
        }

        /// <summary>
        /// Builds a zero-filled matrix of the given size, one separate row array per row, so rows
        /// never share storage.
        /// </summary>
        public static RMDenseMatrix<T> Create<T>(int rowsCount, int columnsCount) {
            // Zero or negative sizes are rejected, so every matrix built here has at least one row
            // and one column.
            if (!(rowsCount > 0)) {
                throw new NegativeOrZeroSizeException("rowsCount", rowsCount);
            }

            if (!(columnsCount > 0)) {
                throw new NegativeOrZeroSizeException("columnsCount", columnsCount);
            }

            T[][] values = new T[rowsCount][];

            for (int a = 0; a < rowsCount; ++a) {
                values[a] = new T[columnsCount];
            }

            return new RMDenseMatrix<T>(values);
        }

        /// <param name="matrix">Specifies whose elements must be cleared.</param>
        public static void Clear<T>(this RMDenseMatrix<T> matrix) {
            if (matrix == null) {
                throw new ArgumentNullException("matrix");
            }

            T[][] values = matrix.Values;

            int columnsCount = matrix.ColumnsCount;

            int rowsCount = matrix.RowsCount;
            for (int a = 0; a < rowsCount; ++a) {
                // Only the first ColumnsCount entries of each row are cleared, so any longer row
                // keeps its extra entries.
                Array.Clear(values[a], 0, columnsCount);
            }
        }

        /// <param name="matrix">Specifies whose row must be cleared.</param>
        /// <param name="rowIndex">Specifies row's index.</param>
        public static void ClearRow<T>(this RMDenseMatrix<T> matrix, int rowIndex) {
            if (matrix == null) {
                throw new ArgumentNullException("matrix");
            }

            if (!(rowIndex >= 0 && matrix.RowsCount > rowIndex)) {
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, (matrix.RowsCount - 1));
            }

            Array.Clear(matrix.Values[rowIndex], 0, matrix.ColumnsCount);
        }

        /// <param name="matrix">Specifies whose column must be cleared.</param>
        /// <param name="columnIndex">Specifies column's index.</param>
        public static void ClearColumn<T>(this RMDenseMatrix<T> matrix, int columnIndex) {
            if (matrix == null) {
                throw new ArgumentNullException("matrix");
            }

            if (!(columnIndex >= 0 && matrix.ColumnsCount > columnIndex)) {
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, (matrix.ColumnsCount - 1));
            }

            T[][] values = matrix.Values;

            int rowsCount = matrix.RowsCount;
            for (int a = 0; a < rowsCount; ++a) {
                values[a][columnIndex] = default(T);
            }
        }

        /// <summary>
        /// Copies the overlap of the two matrices, from the top-left corner to the smaller row
        /// count and smaller column count; target elements outside that overlap are left unchanged
        /// and no size mismatch is reported. For a 2 by 5 target and a 3 by 4 source, a 2 by 4
        /// block is copied.
        /// </summary>
        public static void Assign<T>(this RMDenseMatrix<T> target, RMDenseMatrix<T> source) {
            if (target == null) {
                throw new ArgumentNullException("target");
            }

            if (source == null) {
                throw new ArgumentNullException("source");
            }

            T[][] sourceValues = source.Values;
            T[][] targetValues = target.Values;

            int columnsCount = Math.Min(target.ColumnsCount, source.ColumnsCount);
            int rowsCount = Math.Min(target.RowsCount, source.RowsCount);

            for (int rowIndex = 0; rowIndex < rowsCount; ++rowIndex) {
                // Array.Copy is used here because Buffer.BlockCopy only takes arrays of primitive
                // types, and T may be any type.
                Array.Copy(sourceValues[rowIndex], 0, targetValues[rowIndex], 0, columnsCount);
            }
        }

        /// <summary>Performs fast assignment by using <see cref="Buffer.BlockCopy(Array,int,Array,int,int)"/> method call.</summary>
        /// <param name="target">Specified destination of the assign operation.</param>
        /// <param name="source">Specifies source of the assignment.</param>
        /// <seealso cref="Buffer.BlockCopy(Array,int,Array,int,int)"/>
        public static void Assign(this RMDenseMatrix<bool> target, RMDenseMatrix<bool> source) {
            // The typed overloads pass the element size in bytes because Buffer.BlockCopy counts
            // bytes rather than elements.
            Assign(target, source, sizeof(bool));
        }

        /// <summary>Performs fast assignment by using <see cref="Buffer.BlockCopy(Array,int,Array,int,int)"/> method call.</summary>
        /// <param name="target">Specified destination of the assign operation.</param>
        /// <param name="source">Specifies source of the assignment.</param>
        /// <seealso cref="Buffer.BlockCopy(Array,int,Array,int,int)"/>
        public static void Assign(this RMDenseMatrix<byte> target, RMDenseMatrix<byte> source) {
            Assign(target, source, sizeof(byte));
        }

        /// <summary>Performs fast assignment by using <see cref="Buffer.BlockCopy(Array,int,Array,int,int)"/> method call.</summary>
        /// <param name="target">Specified destination of the assign operation.</param>
        /// <param name="source">Specifies source of the assignment.</param>
        /// <seealso cref="Buffer.BlockCopy(Array,int,Array,int,int)"/>
        [CLSCompliant(false)]
        public static void Assign(this RMDenseMatrix<sbyte> target, RMDenseMatrix<sbyte> source) {
            Assign(target, source, sizeof(sbyte));
        }

        /// <summary>Performs fast assignment by using <see cref="Buffer.BlockCopy(Array,int,Array,int,int)"/> method call.</summary>
        /// <param name="target">Specified destination of the assign operation.</param>
        /// <param name="source">Specifies source of the assignment.</param>
        /// <seealso cref="Buffer.BlockCopy(Array,int,Array,int,int)"/>
        public static void Assign(this RMDenseMatrix<char> target, RMDenseMatrix<char> source) {
            Assign(target, source, sizeof(char));
        }

        /// <summary>Performs fast assignment by using <see cref="Buffer.BlockCopy(Array,int,Array,int,int)"/> method call.</summary>
        /// <param name="target">Specified destination of the assign operation.</param>
        /// <param name="source">Specifies source of the assignment.</param>
        /// <seealso cref="Buffer.BlockCopy(Array,int,Array,int,int)"/>
        public static void Assign(this RMDenseMatrix<float> target, RMDenseMatrix<float> source) {
            Assign(target, source, sizeof(float));
        }

        /// <summary>Performs fast assignment by using <see cref="Buffer.BlockCopy(Array,int,Array,int,int)"/> method call.</summary>
        /// <param name="target">Specified destination of the assign operation.</param>
        /// <param name="source">Specifies source of the assignment.</param>
        /// <seealso cref="Buffer.BlockCopy(Array,int,Array,int,int)"/>
        public static void Assign(this RMDenseMatrix<double> target, RMDenseMatrix<double> source) {
            Assign(target, source, sizeof(double));
        }

        /// <summary>Performs fast assignment by using <see cref="Buffer.BlockCopy(Array,int,Array,int,int)"/> method call.</summary>
        /// <param name="target">Specified destination of the assign operation.</param>
        /// <param name="source">Specifies source of the assignment.</param>
        /// <seealso cref="Buffer.BlockCopy(Array,int,Array,int,int)"/>
        public static void Assign(this RMDenseMatrix<short> target, RMDenseMatrix<short> source) {
            Assign(target, source, sizeof(short));
        }

        /// <summary>Performs fast assignment by using <see cref="Buffer.BlockCopy(Array,int,Array,int,int)"/> method call.</summary>
        /// <param name="target">Specified destination of the assign operation.</param>
        /// <param name="source">Specifies source of the assignment.</param>
        /// <seealso cref="Buffer.BlockCopy(Array,int,Array,int,int)"/>
        [CLSCompliant(false)]
        public static void Assign(this RMDenseMatrix<ushort> target, RMDenseMatrix<ushort> source) {
            Assign(target, source, sizeof(ushort));
        }

        /// <summary>Performs fast assignment by using <see cref="Buffer.BlockCopy(Array,int,Array,int,int)"/> method call.</summary>
        /// <param name="target">Specified destination of the assign operation.</param>
        /// <param name="source">Specifies source of the assignment.</param>
        /// <seealso cref="Buffer.BlockCopy(Array,int,Array,int,int)"/>
        public static void Assign(this RMDenseMatrix<int> target, RMDenseMatrix<int> source) {
            Assign(target, source, sizeof(int));
        }

        /// <summary>Performs fast assignment by using <see cref="Buffer.BlockCopy(Array,int,Array,int,int)"/> method call.</summary>
        /// <param name="target">Specified destination of the assign operation.</param>
        /// <param name="source">Specifies source of the assignment.</param>
        /// <seealso cref="Buffer.BlockCopy(Array,int,Array,int,int)"/>
        [CLSCompliant(false)]
        public static void Assign(this RMDenseMatrix<uint> target, RMDenseMatrix<uint> source) {
            Assign(target, source, sizeof(uint));
        }

        /// <summary>Performs fast assignment by using <see cref="Buffer.BlockCopy(Array,int,Array,int,int)"/> method call.</summary>
        /// <param name="target">Specified destination of the assign operation.</param>
        /// <param name="source">Specifies source of the assignment.</param>
        /// <seealso cref="Buffer.BlockCopy(Array,int,Array,int,int)"/>
        public static void Assign(this RMDenseMatrix<long> target, RMDenseMatrix<long> source) {
            Assign(target, source, sizeof(long));
        }

        /// <summary>Performs fast assignment by using <see cref="Buffer.BlockCopy(Array,int,Array,int,int)"/> method call.</summary>
        /// <param name="target">Specified destination of the assign operation.</param>
        /// <param name="source">Specifies source of the assignment.</param>
        /// <seealso cref="Buffer.BlockCopy(Array,int,Array,int,int)"/>
        [CLSCompliant(false)]
        public static void Assign(this RMDenseMatrix<ulong> target, RMDenseMatrix<ulong> source) {
            Assign(target, source, sizeof(ulong));
        }

        /// <summary>Assigns <paramref name="source"/> that to <paramref name="target"/> only for particular indexes.</summary>
        /// <param name="target">Specifies destination of the assignment.</param>
        /// <param name="targetRowsIndexes">Specifies one dimensional array of type <see cref="System.Int32"/> that contains row's indexes of destination that will be affected during the assignment.</param>
        /// <param name="targetColumnsIndexes">Specifies one dimensional array of type <see cref="System.Int32"/> that contains columns's indexes of destination that will be affected during the assignment.</param>
        /// <param name="source">Specifies source of the assignment.</param>
        public static void Assign<T>(this RMDenseMatrix<T> target,
                                     int[] targetRowsIndexes, int[] targetColumnsIndexes,
                                     RMDenseMatrix<T> source) {
            if (target == null) {
                throw new ArgumentNullException("target");
            }

            if (targetRowsIndexes == null) {
                throw new ArgumentNullException("targetRowsIndexes");
            }

            if (targetColumnsIndexes == null) {
                throw new ArgumentNullException("targetColumnsIndexes");
            }

            if (source == null) {
                throw new ArgumentNullException("source");
            }

            int targetRowsCount = target.RowsCount;
            int targetColumnsCount = target.ColumnsCount;

            T[][] targetValues = target.Values;
            T[][] sourceValues = source.Values;

            int minColumnsCount = Math.Min(targetColumnsIndexes.Length, source.ColumnsCount);
            int minRowsCount = Math.Min(targetRowsIndexes.Length, source.RowsCount);
            for (int sourceRowIndex = 0; sourceRowIndex < minRowsCount; ++sourceRowIndex) {
                int targetRowIndex = targetRowsIndexes[sourceRowIndex];
                if (!(targetRowIndex >= 0 && targetRowsCount > targetRowIndex)) {
                    // The exception names the offending slot, for example "targetRowsIndexes[2]",
                    // so the caller can find which entry was bad.
                    throw new ElementIndexIsOutOfRangeException(String.Format(System.Globalization.CultureInfo.CurrentCulture,
                        "targetRowsIndexes[{0}]", sourceRowIndex),
                        targetRowIndex, 0, (targetRowsCount - 1));
                }

                T[] targetRow = targetValues[targetRowIndex];
                T[] sourceRow = sourceValues[sourceRowIndex];

                for (int sourceColumnIndex = 0; sourceColumnIndex < minColumnsCount; ++sourceColumnIndex) {
                    int targetColumnIndex = targetColumnsIndexes[sourceColumnIndex];
                    if (!(targetColumnIndex >= 0 && targetColumnsCount > targetColumnIndex)) {
                        throw new ElementIndexIsOutOfRangeException(String.Format(System.Globalization.CultureInfo.CurrentCulture,
                            "targetColumnsIndexes[{0}]", sourceColumnIndex),
                            targetColumnIndex, 0, (targetColumnsCount - 1));
                    }

                    targetRow[targetColumnIndex] = sourceRow[sourceColumnIndex];
                }
            }
        }

        /// <summary>
        /// Makes a new matrix of the same size and fills it from the source. Since the sizes match,
        /// the whole matrix is copied.
        /// </summary>
        public static RMDenseMatrix<T> Clone<T>(this RMDenseMatrix<T> source) {
            if (source == null) {
                throw new ArgumentNullException("source");
            }

            RMDenseMatrix<T> result = Create<T>(source.RowsCount, source.ColumnsCount);
            // This calls the generic Assign, which uses Array.Copy, even for primitive element
            // types.
            Assign(result, source);

            return result;
        }

        /// <summary>
        /// Shared body of the typed Assign overloads. itemSize must be the byte size of T, or the
        /// copy covers the wrong number of elements. For double, 4 columns make 4 * 8 = 32 bytes
        /// per row. It copies the same top-left overlap as the generic Assign.
        /// </summary>
        static void Assign<T>(RMDenseMatrix<T> target, RMDenseMatrix<T> source, int itemSize) {
            if (target == null) {
                throw new ArgumentNullException("target");
            }

            if (source == null) {
                throw new ArgumentNullException("source");
            }

            T[][] sourceValues = source.Values;
            T[][] targetValues = target.Values;

            int rowBytesCount = Math.Min(target.ColumnsCount, source.ColumnsCount) * itemSize;
            int rowsCount = Math.Min(target.RowsCount, source.RowsCount);

            for (int rowIndex = 0; rowIndex < rowsCount; ++rowIndex) {
                Buffer.BlockCopy(sourceValues[rowIndex], 0, targetValues[rowIndex], 0, rowBytesCount);
            }
        }
    }
}

using System;
using LanneRen.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents extension methods for instances of the <see cref="DiagonalMatrix{T}"/> class.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    /// <preliminary/>
    public static class DiagonalMatrixExtensions
    {
        /// <summary>
        /// Returns the first-type element on the specified indices common for the specified <see cref="DiagonalMatrix{T}"/> object.
        /// </summary>
        /// <typeparam name="T">The first-type value.</typeparam>
        /// <param name="matrix">The <see cref="DiagonalMatrix{T}"/> object to work with.</param>
        /// <param name="rowIndex">The row index of desirable element (zero based number form).</param>
        /// <param name="columnIndex">The column index of desirable element (zero based number form).</param>
        /// <returns>The element on the specified indices.</returns>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="matrix"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// The parameter <paramref name="rowIndex"/> has not value in range: from zero to a number is less matrix height or
        /// the parameter <paramref name="columnIndex"/> has not value in range: from zero to a number is less matrix width.
        /// </exception>
        /// <preliminary/>
        public static T GetAt<T>(this DiagonalMatrix<T> matrix, int rowIndex, int columnIndex)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            // Row and column are checked separately, so the exception names the argument that is
            // out of range.
            if (!(0 <= rowIndex && matrix.RowsCount > rowIndex))
            {
                // The reported range is inclusive: for 3 rows the valid indices are 0 to 2.
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, matrix.RowsCount - 1);
            }
            if (!(0 <= columnIndex && matrix.ColumnsCount > columnIndex))
            {
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, matrix.ColumnsCount - 1);
            }

            // Off-diagonal elements are not stored, so they read as default(T), which is zero for
            // numeric types. Only the diagonal uses the values array.
            return rowIndex == columnIndex ? matrix.Values[rowIndex] : default(T);
        }
        /// <summary>
        /// Assigns the specified value to the first-type specified matrix element.
        /// </summary>
        /// <typeparam name="T">The first-type value.</typeparam>
        /// <param name="matrix">The <see cref="DiagonalMatrix{T}"/> object to work with.</param>
        /// <param name="newValue">The value that to be assigned to the specified element.</param>
        /// <param name="rowIndex">The row index of desirable element (zero based number form).</param>
        /// <param name="columnIndex">The column index of desirable element (zero based number form).</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="matrix"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// The parameter <paramref name="rowIndex"/> has not value in range: from zero to a number is less matrix height or
        /// the parameter <paramref name="columnIndex"/> has not value in range: from zero to a number is less matrix width.
        /// </exception>
        /// <exception cref="ReadOnlyMatrixElementException">
        /// The assignment operation was performed to the nonzero element of the diagonal matrix,
        /// but the given element is always equals zero.
        /// </exception>
        /// <preliminary/>
        public static void SetAt<T>(this DiagonalMatrix<T> matrix, T newValue, int rowIndex, int columnIndex)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            if (!(0 <= rowIndex && matrix.RowsCount > rowIndex))
            {
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, matrix.RowsCount - 1);
            }
            if (!(0 <= columnIndex && matrix.ColumnsCount > columnIndex))
            {
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, matrix.ColumnsCount - 1);
            }

            // Off-diagonal elements have no storage, so any write to them throws, even a write of
            // zero.
            if (rowIndex != columnIndex)
            {
                throw new ReadOnlyMatrixElementException("matrix", rowIndex, columnIndex);
            }

            // When rowIndex equals columnIndex, that index is also the position in the diagonal
            // array.
            matrix.Values[rowIndex] = newValue;
        }
        /// <summary>
        /// Clears the specified <see cref="DiagonalMatrix{T}"/> object.
        /// </summary>
        /// <typeparam name="T">The first-type value.</typeparam>
        /// <param name="matrix">The <see cref="DiagonalMatrix{T}"/> object to work with.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="matrix"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Clear<T>(this DiagonalMatrix<T> matrix)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            // Only the first RowsCount values are reset to default(T), and the array itself keeps
            // its length.
            Array.Clear(matrix.Values, 0, matrix.RowsCount);
        }
        /// <summary>
        /// Clears the specified row of the specified <see cref="DiagonalMatrix{T}"/> object.
        /// </summary>
        /// <typeparam name="T">The first-type value.</typeparam>
        /// <param name="matrix">The <see cref="DiagonalMatrix{T}"/> object to work with.</param>
        /// <param name="rowIndex">The index of the row in matrix (zero-based number) to clear.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="matrix"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// The parameter <paramref name="rowIndex"/> has not value in range: from zero to a number is less matrix height.
        /// </exception>
        /// <preliminary/>
        public static void ClearRow<T>(this DiagonalMatrix<T> matrix, int rowIndex)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            if (!(0 <= rowIndex && matrix.RowsCount > rowIndex))
            {
                throw new ElementIndexIsOutOfRangeException("rowIndex", rowIndex, 0, matrix.RowsCount - 1);
            }

            // A row of a diagonal matrix has only one stored element, the one at the diagonal
            // position, so clearing the row resets just that entry.
            matrix.Values[rowIndex] = default(T);
        }
        /// <summary>
        /// Clears the specified column of the specified <see cref="DiagonalMatrix{T}"/> object.
        /// </summary>
        /// <typeparam name="T">The first-type value.</typeparam>
        /// <param name="matrix">The <see cref="DiagonalMatrix{T}"/> object to work with.</param>
        /// <param name="columnIndex">The index of the column in matrix (zero-based number) to clear.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="matrix"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// The parameter <paramref name="columnIndex"/> has not value in range: from zero to a number is less matrix width.
        /// </exception>
        /// <preliminary/>
        public static void ClearColumn<T>(this DiagonalMatrix<T> matrix, int columnIndex)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            if (!(0 <= columnIndex && matrix.ColumnsCount > columnIndex))
            {
                throw new ElementIndexIsOutOfRangeException("columnIndex", columnIndex, 0, matrix.ColumnsCount - 1);
            }

            // A column holds only its diagonal element, so clearing column j resets the same entry
            // that clearing row j would.
            matrix.Values[columnIndex] = default(T);
        }
        /// <summary>
        /// Assings the values of an one matrix to another.
        /// </summary>
        /// <typeparam name="T">The first-type value.</typeparam>
        /// <param name="target">The target matrix.</param>
        /// <param name="source">The source matrix.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="target"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="source"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Assign<T>(this DiagonalMatrix<T> target, DiagonalMatrix<T> source)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            // Only the common diagonal length is copied. Extra target entries keep their values,
            // and extra source entries are ignored.
            int minimumRowsCount = Math.Min(target.RowsCount, source.RowsCount);
            // Array.Copy is used here because the generic T may not be a primitive type.
            Array.Copy(source.Values, target.Values, minimumRowsCount);
        }
        /// <summary>
        /// Assings the values of an one matrix to another.
        /// </summary>
        /// <param name="target">The target matrix.</param>
        /// <param name="source">The source matrix.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="target"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="source"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Assign(this DiagonalMatrix<bool> target, DiagonalMatrix<bool> source)
        {
            // The byte size of the element type is passed on, because the private helper copies by
            // byte count rather than by element count.
            Assign(target, source, sizeof(bool));
        }
        /// <summary>
        /// Assings the values of an one matrix to another.
        /// </summary>
        /// <param name="target">The target matrix.</param>
        /// <param name="source">The source matrix.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="target"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="source"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Assign(this DiagonalMatrix<byte> target, DiagonalMatrix<byte> source)
        {
            Assign(target, source, sizeof(byte));
        }
        /// <summary>
        /// Assings the values of an one matrix to another.
        /// </summary>
        /// <param name="target">The target matrix.</param>
        /// <param name="source">The source matrix.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="target"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="source"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        [CLSCompliant(false)]
        public static void Assign(this DiagonalMatrix<sbyte> target, DiagonalMatrix<sbyte> source)
        {
            Assign(target, source, sizeof(sbyte));
        }
        /// <summary>
        /// Assings the values of an one matrix to another.
        /// </summary>
        /// <param name="target">The target matrix.</param>
        /// <param name="source">The source matrix.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="target"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="source"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Assign(this DiagonalMatrix<char> target, DiagonalMatrix<char> source)
        {
            Assign(target, source, sizeof(char));
        }
        /// <summary>
        /// Assings the values of an one matrix to another.
        /// </summary>
        /// <param name="target">The target matrix.</param>
        /// <param name="source">The source matrix.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="target"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="source"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Assign(this DiagonalMatrix<float> target, DiagonalMatrix<float> source)
        {
            Assign(target, source, sizeof(float));
        }
        /// <summary>
        /// Assings the values of an one matrix to another.
        /// </summary>
        /// <param name="target">The target matrix.</param>
        /// <param name="source">The source matrix.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="target"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="source"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Assign(this DiagonalMatrix<double> target, DiagonalMatrix<double> source)
        {
            Assign(target, source, sizeof(double));
        }
        /// <summary>
        /// Assings the values of an one matrix to another.
        /// </summary>
        /// <param name="target">The target matrix.</param>
        /// <param name="source">The source matrix.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="target"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="source"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Assign(this DiagonalMatrix<short> target, DiagonalMatrix<short> source)
        {
            Assign(target, source, sizeof(short));
        }
        /// <summary>
        /// Assings the values of an one matrix to another.
        /// </summary>
        /// <param name="target">The target matrix.</param>
        /// <param name="source">The source matrix.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="target"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="source"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        [CLSCompliant(false)]
        public static void Assign(this DiagonalMatrix<ushort> target, DiagonalMatrix<ushort> source)
        {
            Assign(target, source, sizeof(ushort));
        }
        /// <summary>
        /// Assings the values of an one matrix to another.
        /// </summary>
        /// <param name="target">The target matrix.</param>
        /// <param name="source">The source matrix.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="target"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="source"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Assign(this DiagonalMatrix<int> target, DiagonalMatrix<int> source)
        {
            Assign(target, source, sizeof(int));
        }
        /// <summary>
        /// Assings the values of an one matrix to another.
        /// </summary>
        /// <param name="target">The target matrix.</param>
        /// <param name="source">The source matrix.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="target"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="source"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        [CLSCompliant(false)]
        public static void Assign(this DiagonalMatrix<uint> target, DiagonalMatrix<uint> source)
        {
            Assign(target, source, sizeof(uint));
        }
        /// <summary>
        /// Assings the values of an one matrix to another.
        /// </summary>
        /// <param name="target">The target matrix.</param>
        /// <param name="source">The source matrix.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="target"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="source"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Assign(this DiagonalMatrix<long> target, DiagonalMatrix<long> source)
        {
            Assign(target, source, sizeof(long));
        }
        /// <summary>
        /// Assings the values of an one matrix to another.
        /// </summary>
        /// <param name="target">The target matrix.</param>
        /// <param name="source">The source matrix.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="target"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="source"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        [CLSCompliant(false)]
        public static void Assign(this DiagonalMatrix<ulong> target, DiagonalMatrix<ulong> source)
        {
            Assign(target, source, sizeof(ulong));
        }
        /// <summary>
        /// Returns a cloned copy of the specified value.
        /// </summary>
        /// <typeparam name="T">The first-type value.</typeparam>
        /// <param name="source">The  source object.</param>
        /// <returns>The clone of the specified value.</returns>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="source"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static DiagonalMatrix<T> Clone<T>(this DiagonalMatrix<T> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            // The new matrix has the same size as the source, so Assign copies every diagonal
            // entry.
            DiagonalMatrix<T> target = new DiagonalMatrix<T>(source.RowsCount);
            // This call binds to the generic Assign overload, so cloning does not use the
            // primitive BlockCopy path.
            Assign(target, source);
            return target;
        }

        /// <summary>
        /// Performs low-level buffer-memory operation of assigning source values to target.
        /// </summary>
        /// <typeparam name="T">The first-type value.</typeparam>
        /// <param name="target">The target matrix.</param>
        /// <param name="source">The source matrix.</param>
        /// <param name="itemSize">The byte-size of the first-type item.</param>
        private static void Assign<T>(DiagonalMatrix<T> target, DiagonalMatrix<T> source, int itemSize)
        {
            // The checks repeat here because the public typed overloads forward directly without
            // checking.
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            // Only the common diagonal length is copied, and the size is counted in elements.
            int minimumRowsCount = Math.Min(target.RowsCount, source.RowsCount);
            // Buffer.BlockCopy takes byte counts and works only on arrays of primitive types. For
            // example, 3 doubles take 3 * 8 = 24 bytes, and a wrong itemSize would copy too little
            // or throw.
            Buffer.BlockCopy(source.Values, 0, target.Values, 0, minimumRowsCount * itemSize);
        }
    }
}

/*
 * Builds one 3x3 matrix per format name for the theory tests, and supplies helpers that fill, read
 * and check those matrices. Create gives each sparse format a pattern covering all nine cells.
 * Filled and From write only the cells that Stores allows, and Expected predicts what GetAt then
 * returns, including mirrored upper cells of symmetric formats and zero off the diagonal. Dense
 * turns any matrix into a plain array so tests can compare whole matrices. Crcs builds a CRCS
 * pattern from an array's nonzeros, and MaxResidual measures how far a vector is from solving a
 * dense system.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Sequential;
using Xunit;

namespace LanneRen.Mathematics.LinearAlgebra.Tests
{
    /// <summary>
    /// Builds each of the ten formats as a 3x3 matrix whose pattern stores every cell, and calls
    /// the typed extension methods of a format through a <see cref="Matrix{T}"/> variable.
    /// </summary>
    internal static class Formats
    {
        public const Int32 Size = 3;

        /// <summary>
        /// The ten strings must match the case labels in Create; a name that matches no label there
        /// yields a CrcsSparseSymmetric matrix.
        /// </summary>
        public static TheoryData<String> Names
        {
            get
            {
                return new TheoryData<String>
                {
                    "CMDense", "RMDense", "CMFlattenDense", "RMFlattenDense", "DenseSymmetric",
                    "Diagonal", "CrsSparse", "CcsSparse", "CrcsSparse", "CrcsSparseSymmetric",
                };
            }
        }

        public static Matrix<Double> Create(String name)
        {
            // Begins {0, 3, 6, 9} give each of the three rows three entries, and the indexes list
            // columns 0, 1, 2 for each, so CRS and CCS store every cell.
            Int32[] full = { 0, 3, 6, 9 };
            Int32[] fullIndexes = { 0, 1, 2, 0, 1, 2, 0, 1, 2 };
            // Begins {0, 0, 1, 3} with indexes {0, 0, 1} give row 0 nothing, row 1 column 0 and
            // row 2 columns 0 and 1: the whole strict lower triangle. Used for both triangles of
            // CRCS, it covers every off-diagonal cell.
            Int32[] triangle = { 0, 0, 1, 3 };
            Int32[] triangleIndexes = { 0, 0, 1 };
            switch (name)
            {
                case "CMDense": return CMDenseMatrixExtensions.Create<Double>(Size, Size);
                case "RMDense": return RMDenseMatrixExtensions.Create<Double>(Size, Size);
                case "CMFlattenDense": return new CMFlattenDenseMatrix<Double>(Size, Size);
                case "RMFlattenDense": return new RMFlattenDenseMatrix<Double>(Size, Size);
                case "DenseSymmetric": return new DenseSymmetricMatrix<Double>(Size);
                case "Diagonal": return new DiagonalMatrix<Double>(Size);
                case "CrsSparse": return new CrsSparseMatrix<Double>(Size, Size, full, fullIndexes);
                case "CcsSparse": return new CcsSparseMatrix<Double>(Size, Size, full, fullIndexes);
                case "CrcsSparse": return new CrcsSparseMatrix<Double>(triangle, triangleIndexes, triangle, triangleIndexes);
                default: return new CrcsSparseSymmetricMatrix<Double>(triangle, triangleIndexes);
            }
        }

        /// <summary>
        /// Sets every cell that the format stores on its own to <c>Value(row, column)</c>.
        /// </summary>
        public static Matrix<Double> Filled(String name, Func<Int32, Int32, Double> value = null)
        {
            Matrix<Double> matrix = Create(name);
            // Cells for which Stores is false are skipped: the Diagonal format refuses
            // off-diagonal writes, and a symmetric format reads its upper cells from the lower
            // ones.
            for (Int32 row = 0; row < Size; row++)
                for (Int32 column = 0; column < Size; column++)
                    if (Stores(matrix, row, column))
                        matrix.SetAt((value ?? Value)(row, column), row, column);
            return matrix;
        }

        /// <summary>
        /// Reads every cell of a matrix through <see cref="MatrixExtensions.GetAt{T}"/>.
        /// </summary>
        public static Double[,] Dense(Matrix<Double> matrix)
        {
            var cells = new Double[matrix.RowsCount, matrix.ColumnsCount];
            // Reading through the generic GetAt returns mirrored upper cells for symmetric formats
            // and zero for cells outside a sparse pattern, so the array is the full matrix as the
            // tests see it.
            for (Int32 row = 0; row < matrix.RowsCount; row++)
                for (Int32 column = 0; column < matrix.ColumnsCount; column++)
                    cells[row, column] = matrix.GetAt(row, column);
            return cells;
        }

        /// <summary>
        /// Sets the nonzero cells of a matrix from an array; a symmetric format takes the lower triangle.
        /// </summary>
        public static TMatrix From<TMatrix>(TMatrix matrix, Double[,] cells) where TMatrix : Matrix<Double>
        {
            // Stores knows nothing of a sparse pattern, so the nonzero test is what keeps writes
            // inside one. A pattern built from the array's nonzeros, as Crcs builds, is written
            // only where it has entries. Zero cells are never written, so they keep whatever the
            // matrix already held.
            for (Int32 row = 0; row < matrix.RowsCount; row++)
                for (Int32 column = 0; column < matrix.ColumnsCount; column++)
                    if (Stores(matrix, row, column) && cells[row, column] != 0)
                        matrix.SetAt(cells[row, column], row, column);
            return matrix;
        }

        public static Double Value(Int32 row, Int32 column)
        {
            // Distinct for every cell of a 3x3 matrix and changed by transposition: (2, 1) gives
            // 22 and (1, 2) gives 13, so a swapped index or a missed mirror shows up in a
            // comparison.
            return 10 * row + column + 1;
        }

        public static Boolean IsSymmetric(Matrix<Double> matrix)
        {
            return matrix is DenseSymmetricMatrix<Double> || matrix is CrcsSparseSymmetricMatrix<Double>;
        }

        public static Boolean Stores(Matrix<Double> matrix, Int32 row, Int32 column)
        {
            // A Diagonal matrix stores only row == column and a symmetric format only column <=
            // row; every other format is taken to store all cells, which holds for the full
            // patterns Create builds.
            return matrix is DiagonalMatrix<Double> ? row == column : !(IsSymmetric(matrix) && column > row);
        }

        /// <summary>
        /// The value that a matrix made by <see cref="Filled"/> holds at a cell.
        /// </summary>
        public static Double Expected(Matrix<Double> matrix, Int32 row, Int32 column)
        {
            // For a symmetric format, (0, 2) has column > row, so it returns Value(2, 0) = 21, the
            // value Filled wrote to the mirrored lower cell.
            if (matrix is DiagonalMatrix<Double> && row != column)
                return 0;
            return IsSymmetric(matrix) && column > row ? Value(column, row) : Value(row, column);
        }

        public static Double TypedGetAt(Matrix<Double> matrix, Int32 row, Int32 column)
        {
            // Each case binds m to its concrete type, so the compiler picks that format's own
            // GetAt overload instead of the generic one. A matrix of none of the listed types
            // reaches the default cast, which throws InvalidCastException unless the matrix is
            // CrcsSparseSymmetric.
            switch (matrix)
            {
                case CMDenseMatrix<Double> m: return m.GetAt(row, column);
                case RMDenseMatrix<Double> m: return m.GetAt(row, column);
                case CMFlattenDenseMatrix<Double> m: return m.GetAt(row, column);
                case RMFlattenDenseMatrix<Double> m: return m.GetAt(row, column);
                case DenseSymmetricMatrix<Double> m: return m.GetAt(row, column);
                case DiagonalMatrix<Double> m: return m.GetAt(row, column);
                case CrsSparseMatrix<Double> m: return m.GetAt(row, column);
                case CcsSparseMatrix<Double> m: return m.GetAt(row, column);
                case CrcsSparseMatrix<Double> m: return m.GetAt(row, column);
                default: return ((CrcsSparseSymmetricMatrix<Double>)matrix).GetAt(row, column);
            }
        }

        /// <summary>
        /// Builds a CRCS matrix whose pattern is the nonzero cells of an array.
        /// </summary>
        public static CrcsSparseMatrix<Double> Crcs(Double[,] cells)
        {
            // Only the row count is read, so the array must be square.
            Int32 size = cells.GetLength(0);
            var lowBegins = new System.Collections.Generic.List<Int32> { 0 };
            var lowIndexes = new System.Collections.Generic.List<Int32>();
            var highBegins = new System.Collections.Generic.List<Int32> { 0 };
            var highIndexes = new System.Collections.Generic.List<Int32>();
            for (Int32 i = 0; i < size; i++)
            {
                // For step i, j runs below i: cells[i, j] adds column j to row i of the lower
                // triangle, and cells[j, i] adds row j to column i of the upper triangle, so the
                // upper part is indexed by columns. A fully nonzero 3x3 array gives begins {0, 0,
                // 1, 3} and indexes {0, 0, 1} for both, the same as triangle in Create.
                for (Int32 j = 0; j < i; j++)
                {
                    if (cells[i, j] != 0)
                        lowIndexes.Add(j);
                    if (cells[j, i] != 0)
                        highIndexes.Add(j);
                }
                // Each begins list gets the running count after step i, so entry i + 1 ends row or
                // column i, and the lists have size + 1 entries starting at 0.
                lowBegins.Add(lowIndexes.Count);
                highBegins.Add(highIndexes.Count);
            }
            // The diagonal appears in neither index list, yet From still writes it, since a CRCS
            // matrix with empty triangles accepts diagonal writes.
            return From(new CrcsSparseMatrix<Double>(lowBegins.ToArray(), lowIndexes.ToArray(), highBegins.ToArray(), highIndexes.ToArray()), cells);
        }

        public static DenseVector<Double> Vector(params Double[] values)
        {
            var vector = new DenseVector<Double>(values.Length);
            values.CopyTo(vector.Values, 0);
            return vector;
        }

        /// <summary>
        /// The largest |A x - b| over the rows, with A read through <see cref="MatrixExtensions.GetAt{T}"/>.
        /// </summary>
        public static Double MaxResidual(Double[,] a, DenseVector<Double> x, DenseVector<Double> b)
        {
            Double max = 0;
            for (Int32 row = 0; row < b.Length; row++)
            {
                // Starting each row sum at -b[row] and adding the row's products gives (A x -
                // b)[row]; the result is the largest absolute value over the rows, or 0 when b is
                // empty.
                Double sum = -b.Values[row];
                for (Int32 column = 0; column < x.Length; column++)
                    sum += a[row, column] * x.Values[column];
                max = Math.Max(max, Math.Abs(sum));
            }
            return max;
        }
    }
}

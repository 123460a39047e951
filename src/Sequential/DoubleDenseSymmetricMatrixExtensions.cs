/*
 * Does in-place arithmetic on symmetric double matrices stored as a packed lower triangle. Row r
 * holds columns 0..r starting at position r(r+1)/2 of Values, so an order-n matrix keeps n(n+1)/2
 * entries. Scalar and entry-wise operations run one loop over that packed array and overwrite the
 * first operand; when the two orders differ, only the leading block of the smaller order is
 * touched. The matrix-vector product reads each stored off-diagonal entry once and uses it for
 * both mirrored positions. The index-mapped Add and Subtract scatter a small packed matrix into a
 * larger one through row and column index arrays, folding each target cell into the lower
 * triangle.
 */
namespace LanneRen.Mathematics.LinearAlgebra.Sequential {

    using System;
    using LanneRen.Exceptions;

    public static class DoubleDenseSymmetricMatrixExtensions {

        /// <summary>
        /// Adds factor to every stored entry. Each off-diagonal stored entry stands for both (i, j)
        /// and (j, i), so every entry of the full matrix grows by factor.
        /// </summary>
        public static void Add(this DenseSymmetricMatrix<double> matrix, double factor) {

            double[] matrixElements;
            int elementsLength, elementIndex;

            // Checks matrix not NULL
            if (matrix == null) throw new ArgumentNullException("matrix");

            // Accesses internal array of matrix
            matrixElements = matrix.Values;

            // The packed length n(n+1)/2 is 4*3/2 = 6 for order 3; order 0 gives 0 and the loop
            // does nothing.
            elementsLength = ((matrix.RowsCount + 1) * matrix.RowsCount) / 2;
            for (elementIndex = 0; elementIndex < elementsLength; elementIndex++) matrixElements[elementIndex] += factor;
        }
        /// <summary>
        /// Scales every stored entry by factor, and so both halves of the full symmetric matrix.
        /// </summary>
        public static void Multiply(this DenseSymmetricMatrix<double> matrix, double factor) {

            double[] matrixElements;
            int elementsLength, elementIndex;

            // Checks matrix not NULL
            if (matrix == null) throw new ArgumentNullException("matrix");

            // Accesses internal array of matrix
            matrixElements = matrix.Values;

            elementsLength = ((matrix.RowsCount + 1) * matrix.RowsCount) / 2;
            for (elementIndex = 0; elementIndex < elementsLength; elementIndex++) matrixElements[elementIndex] *= factor;
        }
        
        /// <summary>
        /// Adds addend into augend entry by entry, overwriting augend; addend itself is not
        /// written.
        /// </summary>
        public static void Add(this DenseSymmetricMatrix<double> augend, DenseSymmetricMatrix<double> addend) {

            double[] augendElements, addendElements;
            int elementsLength, elementIndex;

            // Check augend not NULL
            if (augend == null) throw new ArgumentNullException("augend");

            // Check addend not NULL
            if (addend == null) throw new ArgumentNullException("addend");

            // Accessing internal arrays of matricies
            augendElements = augend.Values;
            addendElements = addend.Values;

            // Rows are stored in order, so the first m(m+1)/2 packed entries, with m the smaller
            // order, are exactly the leading m-by-m block of both matrices. For example, an
            // order-4 augend and an order-2 addend share entries 0..2, and augend rows 2 and 3 are
            // left as they were.
            elementsLength = ((Math.Min(augend.RowsCount, addend.RowsCount) + 1) * Math.Min(augend.RowsCount, addend.RowsCount)) / 2;
            for (elementIndex = 0; elementIndex < elementsLength; elementIndex++) augendElements[elementIndex] += addendElements[elementIndex];
        }
        /// <summary>
        /// Computes augend = augendFactor*augend + addend over the shared leading block. Augend
        /// entries past that block are not scaled by augendFactor.
        /// </summary>
        public static void Add(this DenseSymmetricMatrix<double> augend, double augendFactor, DenseSymmetricMatrix<double> addend) {

            double[] augendElements, addendElements;
            int elementsLength, elementIndex;

            // Check augend not NULL
            if (augend == null) throw new ArgumentNullException("augend");

            // Check addend not NULL
            if (addend == null) throw new ArgumentNullException("addend");

            // Accessing internal arrays of matricies
            augendElements = augend.Values;
            addendElements = addend.Values;

            elementsLength = ((Math.Min(augend.RowsCount, addend.RowsCount) + 1) * Math.Min(augend.RowsCount, addend.RowsCount)) / 2;
            for (elementIndex = 0; elementIndex < elementsLength; elementIndex++) augendElements[elementIndex] = augendFactor * augendElements[elementIndex] + addendElements[elementIndex];
        }
        /// <summary>
        /// Computes augend += addendFactor*addend over the shared leading block.
        /// </summary>
        public static void Add(this DenseSymmetricMatrix<double> augend, DenseSymmetricMatrix<double> addend, double addendFactor) {

            double[] augendElements, addendElements;
            int elementsLength, elementIndex;

            // Check augend not NULL
            if (augend == null) throw new ArgumentNullException("augend");

            // Check addend not NULL
            if (addend == null) throw new ArgumentNullException("addend");

            // Accessing internal arrays of matricies
            augendElements = augend.Values;
            addendElements = addend.Values;

            elementsLength = ((Math.Min(augend.RowsCount, addend.RowsCount) + 1) * Math.Min(augend.RowsCount, addend.RowsCount)) / 2;
            for (elementIndex = 0; elementIndex < elementsLength; elementIndex++) augendElements[elementIndex] += addendFactor * addendElements[elementIndex];
        }
        /// <summary>
        /// Computes augend = augendFactor*augend + addendFactor*addend. Entries outside the shared
        /// block keep their values unscaled.
        /// </summary>
        public static void Add(this DenseSymmetricMatrix<double> augend, double augendFactor, DenseSymmetricMatrix<double> addend, double addendFactor) {

            double[] augendElements, addendElements;
            int elementsLength, elementIndex;

            // Check augend not NULL
            if (augend == null) throw new ArgumentNullException("augend");

            // Check addend not NULL
            if (addend == null) throw new ArgumentNullException("addend");

            // Accessing internal arrays of matricies
            augendElements = augend.Values;
            addendElements = addend.Values;

            elementsLength = ((Math.Min(augend.RowsCount, addend.RowsCount) + 1) * Math.Min(augend.RowsCount, addend.RowsCount)) / 2;
            for (elementIndex = 0; elementIndex < elementsLength; elementIndex++) augendElements[elementIndex] = augendFactor * augendElements[elementIndex] + addendFactor * addendElements[elementIndex];
        }

        /// <summary>
        /// Subtracts subtrahend from minuend in place over the leading block of the smaller order.
        /// </summary>
        public static void Subtract(this DenseSymmetricMatrix<double> minuend, DenseSymmetricMatrix<double> subtrahend) {

            double[] matrix1Elements, matrix2Elements;
            int elementsLength, elementIndex;

            // Check minuend not NULL
            if (minuend == null) throw new ArgumentNullException("minuend");

            // Check subtrahend not NULL
            if (subtrahend == null) throw new ArgumentNullException("subtrahend");

            // Accessing internal arrays of matricies
            matrix1Elements = minuend.Values;
            matrix2Elements = subtrahend.Values;

            elementsLength = ((Math.Min(minuend.RowsCount, subtrahend.RowsCount) + 1) * Math.Min(minuend.RowsCount, subtrahend.RowsCount)) / 2;
            for (elementIndex = 0; elementIndex < elementsLength; elementIndex++) matrix1Elements[elementIndex] -= matrix2Elements[elementIndex];
        }
        /// <summary>
        /// Computes minuend = minuendFactor*minuend - subtrahend; only the shared block is scaled.
        /// </summary>
        public static void Subtract(this DenseSymmetricMatrix<double> minuend, double minuendFactor, DenseSymmetricMatrix<double> subtrahend) {

            double[] matrix1Elements, matrix2Elements;
            int elementsLength, elementIndex;

            // Check minuend not NULL
            if (minuend == null) throw new ArgumentNullException("minuend");

            // Check subtrahend not NULL
            if (subtrahend == null) throw new ArgumentNullException("subtrahend");

            // Accessing internal arrays of matricies
            matrix1Elements = minuend.Values;
            matrix2Elements = subtrahend.Values;

            elementsLength = ((Math.Min(minuend.RowsCount, subtrahend.RowsCount) + 1) * Math.Min(minuend.RowsCount, subtrahend.RowsCount)) / 2;
            for (elementIndex = 0; elementIndex < elementsLength; elementIndex++) matrix1Elements[elementIndex] = minuendFactor * matrix1Elements[elementIndex] - matrix2Elements[elementIndex];
        }
        /// <summary>
        /// Computes minuend -= subtrahendFactor*subtrahend over the shared leading block.
        /// </summary>
        public static void Subtract(this DenseSymmetricMatrix<double> minuend, DenseSymmetricMatrix<double> subtrahend, double subtrahendFactor) {

            double[] matrix1Elements, matrix2Elements;
            int elementsLength, elementIndex;

            // Check minuend not NULL
            if (minuend == null) throw new ArgumentNullException("minuend");

            // Check subtrahend not NULL
            if (subtrahend == null) throw new ArgumentNullException("subtrahend");

            // Accessing internal arrays of matricies
            matrix1Elements = minuend.Values;
            matrix2Elements = subtrahend.Values;

            elementsLength = ((Math.Min(minuend.RowsCount, subtrahend.RowsCount) + 1) * Math.Min(minuend.RowsCount, subtrahend.RowsCount)) / 2;
            for (elementIndex = 0; elementIndex < elementsLength; elementIndex++) matrix1Elements[elementIndex] -= subtrahendFactor * matrix2Elements[elementIndex];
        }
        /// <summary>
        /// Computes minuend = minuendFactor*minuend - subtrahendFactor*subtrahend; minuend entries
        /// outside the shared block are untouched.
        /// </summary>
        public static void Subtract(this DenseSymmetricMatrix<double> minuend, double minuendFactor, DenseSymmetricMatrix<double> subtrahend, double subtrahendFactor) {

            double[] matrix1Elements, matrix2Elements;
            int elementsLength, elementIndex;

            // Check minuend not NULL
            if (minuend == null) throw new ArgumentNullException("minuend");

            // Check subtrahend not NULL
            if (subtrahend == null) throw new ArgumentNullException("subtrahend");

            // Accessing internal arrays of matricies
            matrix1Elements = minuend.Values;
            matrix2Elements = subtrahend.Values;

            elementsLength = ((Math.Min(minuend.RowsCount, subtrahend.RowsCount) + 1) * Math.Min(minuend.RowsCount, subtrahend.RowsCount)) / 2;
            for (elementIndex = 0; elementIndex < elementsLength; elementIndex++) matrix1Elements[elementIndex] = minuendFactor * matrix1Elements[elementIndex] - subtrahendFactor * matrix2Elements[elementIndex];
        }

        /// <summary>
        /// Writes multiplicand times multiplier into result. In row r's pass, each stored entry
        /// A[r][c] with c &lt; r is used twice: times x[c] for result[r], and times x[r] for
        /// result[c], which stands in for the unstored upper half. Example: packed [a, b, c] is
        /// [[a, b], [b, c]]. With x = [x0, x1], row 0 gives result[0] = a*x0, and row 1 adds b*x1
        /// to result[0] and sets result[1] = b*x0 + c*x1.
        /// </summary>
        public static void Multiply(this DenseSymmetricMatrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result) {

            double[] multiplicandElements, multiplierElements, resultElements;
            double matrixElement, resultElement;
            int elementIndex, multipliedElementIndex;
            int rowIndex;
            int columnsCount, columnLimit;

            // Check matrix not NULL
            if (multiplicand == null) throw new ArgumentNullException("multiplicand");

            // Check multiplier vector not NULL
            if (multiplier == null) throw new ArgumentNullException("multiplier");

            // Check result vector not NULL
            if (result == null) throw new ArgumentNullException("result");

            // Accessing internal arrays of matrix and vectors
            multiplicandElements = multiplicand.Values;
            multiplierElements = multiplier.Values;
            resultElements = result.Values;

            // Set result vector to zeros
            result.Clear<double>();

            // Matrix elements traversal
            elementIndex = 0;
            multipliedElementIndex = 0;
            // The product uses the smallest of the matrix order and the two vector lengths. Result
            // entries at or past that count are not written by the loop, so they keep what the
            // clear above left.
            columnsCount = Math.Min(multiplicand.RowsCount, Math.Min(result.Length, multiplier.Length));
            for (rowIndex = 0; rowIndex < columnsCount; rowIndex++) {

                // elementIndex becomes the packed position of this row's diagonal, r(r+1)/2 + r,
                // giving 0, 2, 5 for rows 0, 1, 2. multipliedElementIndex already points at the
                // row's first entry. matrixElement holds the vector entry x[r], not a matrix
                // entry.
                elementIndex += rowIndex;
                matrixElement = multiplierElements[rowIndex];

                resultElement = 0.0;
                // columnLimit is the column c, running from 0 until the diagonal position is
                // reached. resultElement gathers row r's sum from the stored half, while the
                // second line pushes the mirrored term into the earlier result[c].
                for (columnLimit = 0; multipliedElementIndex < elementIndex; columnLimit++) {

                    resultElement += multiplicandElements[multipliedElementIndex] * multiplierElements[columnLimit];
                    resultElements[columnLimit] += matrixElement * multiplicandElements[multipliedElementIndex];

                    multipliedElementIndex += 1;
                }

                resultElement += matrixElement * multiplicandElements[multipliedElementIndex];
                // Plain assignment is right here: row r' only pushes into columns below r', so
                // result[r] gets pushed terms only from later rows, after this line.
                resultElements[rowIndex] = resultElement;
                elementIndex += 1;

                // Steps past the diagonal so that both indexes point at the start of the next row.
                multipliedElementIndex += 1;
            }
        }

        /// <summary>
        /// Adds each stored entry (i, j), j &lt;= i, of addend into augend at row
        /// augendRowsIndexes[i] and column augendColumnsIndexes[j]; entries mapped to the same cell
        /// are all summed there. Example with augend order 3 and both index arrays [2, 0]: addend
        /// entry 0 goes to (2,2) at position 5, entry 1 goes to (0,2), stored as (2,0) at position
        /// 3, and entry 2 goes to (0,0) at position 0.
        /// </summary>
        public static void Add(this DenseSymmetricMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, DenseSymmetricMatrix<double> addend) {
            
            double[] augendElements, addendElements;
            int rowsCount, columnsCount, maxRowsIndex, diagonalIndex, columnsIndex, index, columnIndex;

            // Check augend not NULL
            if (augend == null) throw new ArgumentNullException("augend");

            // Check augendRowsIndexes not NULL
            if (augendRowsIndexes == null) throw new ArgumentNullException("augendRowsIndexes");

            // Check augendColumnsIndexes not NULL
            if (augendColumnsIndexes == null) throw new ArgumentNullException("augendColumnsIndexes");

            // Check addend not NULL
            if (addend == null) throw new ArgumentNullException("addend");

            // Accessing internal arrays of matricies
            addendElements = addend.Values;
            augendElements = augend.Values;

            rowsCount = addend.RowsCount;
            columnsCount = augend.RowsCount;

            // Only the first k rows of addend are used, with k the least of its order and the two
            // index array lengths. The inner loop reads column indexes 0..i, which stay below k.
            maxRowsIndex = Math.Min(rowsCount, Math.Min(augendRowsIndexes.Length, augendColumnsIndexes.Length));
            for (index = 0; index < maxRowsIndex; index++) {

                // Start of addend row i in packed order; the inner loop moves it one step per
                // column.
                diagonalIndex = ((index + 1) * index) / 2;
                rowsCount = augendRowsIndexes[index];
                // Indexes are checked against augend's order only as they are met, so when one is
                // bad the exception leaves every earlier addition already made.
                if (rowsCount < 0 || columnsCount <= rowsCount) throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "augendRowsIndexes[{0}]", index), rowsCount, 0, columnsCount - 1);
                // rowsCount is reused here: it now holds the packed start of the mapped augend
                // row, for example 3 for mapped row 2.
                rowsCount = (rowsCount + 1) * rowsCount / 2;
                
                for (columnsIndex = 0; columnsIndex <= index; columnsIndex++) {

                    // Columns are mapped only through the column array and rows only through the
                    // row array, so the two arrays may differ.
                    columnIndex = augendColumnsIndexes[columnsIndex];
                    if (columnIndex < 0 || columnsCount <= columnIndex) throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "augendColumnsIndexes[{0}]", columnsIndex), columnIndex, 0, columnsCount - 1);

                    // The position is the packed cell of the mapped pair in the lower triangle, as
                    // GetAt takes it: row 3 and column 1 give 7, and so do row 1 and column 3.
                    augendElements[columnIndex <= augendRowsIndexes[index] ? rowsCount + columnIndex : (columnIndex + 1) * columnIndex / 2 + augendRowsIndexes[index]] += addendElements[diagonalIndex];

                    diagonalIndex += 1;
                }
            }
        }
        /// <summary>
        /// Same scatter as the unscaled overload, except that each addend entry is multiplied by
        /// addendFactor before it is added.
        /// </summary>
        public static void Add(this DenseSymmetricMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, DenseSymmetricMatrix<double> addend, double addendFactor) {

            double[] augendElements, addendElements;
            int rowsCount, columnsCount, maxRowsIndex, diagonalIndex, columnsIndex, index, columnIndex;

            // Check augend not NULL
            if (augend == null) throw new ArgumentNullException("augend");

            // Check augendRowsIndexes not NULL
            if (augendRowsIndexes == null) throw new ArgumentNullException("augendRowsIndexes");

            // Check augendColumnsIndexes not NULL
            if (augendColumnsIndexes == null) throw new ArgumentNullException("augendColumnsIndexes");

            // Check addend not NULL
            if (addend == null) throw new ArgumentNullException("addend");

            // Accessing internal arrays of matricies
            addendElements = addend.Values;
            augendElements = augend.Values;

            rowsCount = addend.RowsCount;
            columnsCount = augend.RowsCount;

            maxRowsIndex = Math.Min(rowsCount, Math.Min(augendRowsIndexes.Length, augendColumnsIndexes.Length));
            for (index = 0; index < maxRowsIndex; index++) {

                diagonalIndex = ((index + 1) * index) / 2;
                rowsCount = augendRowsIndexes[index];
                if (rowsCount < 0 || columnsCount <= rowsCount) throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "augendRowsIndexes[{0}]", index), rowsCount, 0, columnsCount - 1);
                rowsCount = (rowsCount + 1) * rowsCount / 2;

                for (columnsIndex = 0; columnsIndex <= index; columnsIndex++) {

                    columnIndex = augendColumnsIndexes[columnsIndex];
                    if (columnIndex < 0 || columnsCount <= columnIndex) throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "augendColumnsIndexes[{0}]", columnsIndex), columnIndex, 0, columnsCount - 1);

                    // When the mapped column lies above the mapped row, the cell is folded into
                    // the lower triangle, using that column's row start plus the mapped row.
                    augendElements[columnIndex <= augendRowsIndexes[index] ? rowsCount + columnIndex : (columnIndex + 1) * columnIndex / 2 + augendRowsIndexes[index]] += addendFactor * addendElements[diagonalIndex];
                    
                    diagonalIndex += 1;
                }
            }
        }

        /// <summary>
        /// Subtracts each stored entry (i, j) of subtrahend from minuend at row
        /// minuendRowsIndexes[i] and column minuendColumnsIndexes[j], with the same limits, checks
        /// and lower-triangle folding as the indexed Add.
        /// </summary>
        public static void Subtract(this DenseSymmetricMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, DenseSymmetricMatrix<double> subtrahend) {

            double[] subtrahendElements, minuendElements;
            int rowsCount, columnsCount, maxRowsIndex, diagonalIndex, columnsIndex, index, columnIndex;

            // Check $minuend not NULL
            if (minuend == null) throw new ArgumentNullException("minuend");

            // Check minuendRowsIndexes not NULL
            if (minuendRowsIndexes == null) throw new ArgumentNullException("minuendRowsIndexes");

            // Check minuendColumnsIndexes not NULL
            if (minuendColumnsIndexes == null) throw new ArgumentNullException("minuendColumnsIndexes");

            // Check $subtrahend not NULL
            if (subtrahend == null) throw new ArgumentNullException("subtrahend");

            // Accessing internal arrays of matricies
            subtrahendElements = subtrahend.Values;
            minuendElements = minuend.Values;

            rowsCount = subtrahend.RowsCount;
            // columnsCount is minuend's order, which bounds both the row and the column indexes.
            columnsCount = minuend.RowsCount;
            
            maxRowsIndex = Math.Min(rowsCount, Math.Min(minuendRowsIndexes.Length, minuendColumnsIndexes.Length));
            for (index = 0; index < maxRowsIndex; index++) {

                diagonalIndex = ((index + 1) * index) / 2;
                rowsCount = minuendRowsIndexes[index];
                if (rowsCount < 0 || columnsCount <= rowsCount) throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "minuendRowsIndexes[{0}]", index), rowsCount, 0, columnsCount - 1);
                // Packed start of the mapped minuend row; a row index that passed the check above
                // cannot give a negative start.
                rowsCount = (rowsCount + 1) * rowsCount / 2;

                for (columnsIndex = 0; columnsIndex <= index; columnsIndex++) {

                    columnIndex = minuendColumnsIndexes[columnsIndex];
                    if (columnIndex < 0 || columnsCount <= columnIndex) throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "minuendColumnsIndexes[{0}]", columnsIndex), columnIndex, 0, columnsCount - 1);

                    minuendElements[columnIndex <= minuendRowsIndexes[index] ? rowsCount + columnIndex : (columnIndex + 1) * columnIndex / 2 + minuendRowsIndexes[index]] -= subtrahendElements[diagonalIndex];
                    
                    diagonalIndex += 1;
                }
            }
        }
        /// <summary>
        /// Works as the indexed Subtract, but scales each subtrahend entry by subtrahendFactor
        /// first, so a negative factor makes it add.
        /// </summary>
        public static void Subtract(this DenseSymmetricMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, DenseSymmetricMatrix<double> subtrahend, double subtrahendFactor) {

            double[] subtrahendElements, minuendElements;
            int rowsCount, columnsCount, maxRowsIndex, diagonalIndex, columnsIndex, index, columnIndex;

            // Check $minuend not NULL
            if (minuend == null) throw new ArgumentNullException("minuend");

            // Check minuendRowsIndexes not NULL
            if (minuendRowsIndexes == null) throw new ArgumentNullException("minuendRowsIndexes");

            // Check minuendColumnsIndexes not NULL
            if (minuendColumnsIndexes == null) throw new ArgumentNullException("minuendColumnsIndexes");

            // Check $subtrahend not NULL
            if (subtrahend == null) throw new ArgumentNullException("subtrahend");

            // Accessing internal arrays of matricies
            subtrahendElements = subtrahend.Values;
            minuendElements = minuend.Values;

            rowsCount = subtrahend.RowsCount;
            columnsCount = minuend.RowsCount;
            
            maxRowsIndex = Math.Min(rowsCount, Math.Min(minuendRowsIndexes.Length, minuendColumnsIndexes.Length));
            for (index = 0; index < maxRowsIndex; index++) {

                diagonalIndex = ((index + 1) * index) / 2;
                rowsCount = minuendRowsIndexes[index];
                if (rowsCount < 0 || columnsCount <= rowsCount) throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "minuendRowsIndexes[{0}]", index), rowsCount, 0, columnsCount - 1);
                rowsCount = (rowsCount + 1) * rowsCount / 2;

                for (columnsIndex = 0; columnsIndex <= index; columnsIndex++) {

                    columnIndex = minuendColumnsIndexes[columnsIndex];
                    if (columnIndex < 0 || columnsCount <= columnIndex) throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "minuendColumnsIndexes[{0}]", columnsIndex), columnIndex, 0, columnsCount - 1);

                    // A mapped column above the mapped row is taken in the lower triangle.
                    minuendElements[columnIndex <= minuendRowsIndexes[index] ? rowsCount + columnIndex : (columnIndex + 1) * columnIndex / 2 + minuendRowsIndexes[index]] -= subtrahendFactor * subtrahendElements[diagonalIndex];
                    
                    // Moves to the next stored entry of subtrahend row i. After the last column it
                    // points at the next row's start, which the outer loop recomputes anyway.
                    diagonalIndex += 1;
                }
            }
        }
    }
}

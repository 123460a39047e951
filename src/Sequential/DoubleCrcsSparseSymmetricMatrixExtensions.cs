/*
 * Performs in-place arithmetic, incomplete LDLᵀ factorization and triangular solves on a double
 * sparse symmetric matrix. The matrix is stored as a row-pointer array Begins, read up to index
 * RowsCount, plus the column of each stored strictly-lower element (Indexes), their values
 * (TriangleValues) and a separate diagonal (DiagonalValues). Add and Subtract scatter a packed
 * dense symmetric block into stored positions picked by global index arrays, and they throw rather
 * than create new positions. DecomposeByIncompleteLdlt overwrites the same arrays with unit lower
 * L and D, which the solve methods read; SolveWithLowTriangle, SolveWithDiagonal and
 * SolveWithHighTriangle run in that order on a factored matrix solve L D Lᵀ x = b in place. The
 * searches and merges expect ascending column indexes within each row.
 */
#region Using

using System;
using System.Linq;
using System.Globalization;

using LanneRen.Mathematics.LinearAlgebra.Exceptions;
using LanneRen.Exceptions;

#endregion Using

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    public static class DoubleCrcsSparseSymmetricMatrixExtensions
    {
        #region Arithmetic

        /// <summary>
        /// Adds addend into augend in place: local row r and local column c of addend go to global
        /// element (augendRowsIndexes[r], augendColumnsIndexes[c]). Only addend's lower triangle is
        /// read, so every mapped pair must have global row &gt;= global column, and every
        /// off-diagonal target must already be stored; otherwise ReadOnlyMatrixElementException is
        /// thrown and the additions made before it stay applied. Example: both index arrays [2, 5]
        /// add addend's three values to diag[2], the stored (5, 2) entry and diag[5].
        /// </summary>
        public static void Add(
            this CrcsSparseSymmetricMatrix<Double> augend,
            Int32[] augendRowsIndexes,
            Int32[] augendColumnsIndexes,
            DenseSymmetricMatrix<Double> addend)
        {
            Int32 rowsCount;
            Int32[] begins, indexes;
            Double[] diag, triangle, addendValues;
            Int32 currentValuesIndexer, rowIndex, columnIndex;
            String parameterName;
            Int32 currentIndexesIndexer, begin, end, i;
            Int32 currentIndex, length;

            if (augend == null)
                throw new ArgumentNullException("augend");
            if (augendRowsIndexes == null)
                throw new ArgumentNullException("augendRowsIndexes");
            if (augendColumnsIndexes == null)
                throw new ArgumentNullException("augendColumnsIndexes");
            if (addend == null)
                throw new ArgumentNullException("addend");

            rowsCount = augend.RowsCount;

            begins = augend.Begins;
            indexes = augend.Indexes;
            diag = augend.DiagonalValues;
            triangle = augend.TriangleValues;

            addendValues = addend.Values;

            // addend.Values is consumed as a packed lower triangle, row by row with the diagonal
            // last in each row, so local row r starts at r(r+1)/2; values 0..5 map to (0,0),
            // (1,0), (1,1), (2,0), (2,1), (2,2).
            currentValuesIndexer = 0;
            // Local rows beyond the shortest of addend's row count and the two index array lengths
            // are skipped without error.
            for (rowIndex = 0, length = Math.Min(addend.RowsCount, Math.Min(augendRowsIndexes.Length, augendColumnsIndexes.Length));
                rowIndex < length;
                ++rowIndex)
            {
                currentIndex = augendRowsIndexes[rowIndex];

                if (currentIndex < 0 || rowsCount <= currentIndex)
                {
                    parameterName = String.Format(CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", rowIndex);
                    throw new ElementIndexIsOutOfRangeException(parameterName, currentIndex, 0, rowsCount - 1);
                }

                // This slice of Indexes and TriangleValues holds the stored lower entries of the
                // mapped global row.
                begin = begins[currentIndex];
                end = begins[currentIndex + 1];

                // i runs up to rowIndex inclusive, so only the lower triangle and diagonal of the
                // local block are visited.
                for (i = 0; i <= rowIndex; ++i)
                {
                    columnIndex = augendColumnsIndexes[i];

                    // Each column index is range-checked on the row where it is first read, the
                    // last column of that row; later rows read it again unchecked.
                    if (i == rowIndex && (columnIndex < 0 || rowsCount <= columnIndex))
                    {
                        parameterName = String.Format(CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", i);
                        throw new ElementIndexIsOutOfRangeException(parameterName, columnIndex, 0, rowsCount - 1);
                    }

                    // Upper-triangle targets are not stored, so index arrays in reversed order
                    // such as [5, 2] fail here on local row 1, where global row 2 meets global
                    // column 5.
                    if (currentIndex < columnIndex)
                        throw new ReadOnlyMatrixElementException("augend", currentIndex, columnIndex);

                    if (currentIndex == columnIndex)
                    {
                        diag[currentIndex] += addendValues[currentValuesIndexer++];
                    }
                    else
                    {
                        // A linear scan from the row start that stops at the first index not below
                        // columnIndex, which is correct only if the row's Indexes are ascending.
                        currentIndexesIndexer = begin;

                        while (currentIndexesIndexer < end && indexes[currentIndexesIndexer] < columnIndex)
                            ++currentIndexesIndexer;

                        // A column missing from the row's pattern throws instead of being
                        // inserted, so the sparsity pattern must already contain every target.
                        if (currentIndexesIndexer < end && indexes[currentIndexesIndexer] == columnIndex)
                            triangle[currentIndexesIndexer] += addendValues[currentValuesIndexer];
                        else
                            throw new ReadOnlyMatrixElementException("augend", currentIndex, columnIndex);

                        ++currentValuesIndexer;
                    }
                }
            }
        }

        /// <summary>
        /// Same traversal, index checks and exceptions as the unscaled Add, but each addend value
        /// is multiplied by addendFactor first; a factor of 1 gives the same result as that
        /// overload.
        /// </summary>
        public static void Add(
            this CrcsSparseSymmetricMatrix<double> augend,
            Int32[] augendRowsIndexes,
            Int32[] augendColumnsIndexes,
            DenseSymmetricMatrix<double> addend,
            double addendFactor)
        {
            Int32 rowsCount;
            Int32[] begins, indexes;
            Double[] diag, triangle, addendValues;
            Int32 currentValuesIndexer, rowIndex, columnIndex;
            String parameterName;
            Int32 currentIndexesIndexer, begin, end, i;
            Int32 currentIndex, length;

            if (augend == null)
                throw new ArgumentNullException("augend");
            if (augendRowsIndexes == null)
                throw new ArgumentNullException("augendRowsIndexes");
            if (augendColumnsIndexes == null)
                throw new ArgumentNullException("augendColumnsIndexes");
            if (addend == null)
                throw new ArgumentNullException("addend");

            rowsCount = augend.RowsCount;

            begins = augend.Begins;
            indexes = augend.Indexes;
            diag = augend.DiagonalValues;
            triangle = augend.TriangleValues;

            addendValues = addend.Values;

            currentValuesIndexer = 0;
            for (rowIndex = 0, length = Math.Min(addend.RowsCount, Math.Min(augendRowsIndexes.Length, augendColumnsIndexes.Length));
                rowIndex < length;
                ++rowIndex)
            {
                currentIndex = augendRowsIndexes[rowIndex];

                if (currentIndex < 0 || rowsCount <= currentIndex)
                {
                    parameterName = String.Format(CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", rowIndex);
                    throw new ElementIndexIsOutOfRangeException(parameterName, currentIndex, 0, rowsCount - 1);
                }

                begin = begins[currentIndex];
                end = begins[currentIndex + 1];

                for (i = 0; i <= rowIndex; ++i)
                {
                    columnIndex = augendColumnsIndexes[i];

                    if (i == rowIndex && (columnIndex < 0 || rowsCount <= columnIndex))
                    {
                        parameterName = String.Format(CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", i);
                        throw new ElementIndexIsOutOfRangeException(parameterName, columnIndex, 0, rowsCount - 1);
                    }

                    if (currentIndex < columnIndex)
                        throw new ReadOnlyMatrixElementException("augend", currentIndex, columnIndex);

                    if (currentIndex == columnIndex)
                    {
                        diag[currentIndex] += addendFactor * addendValues[currentValuesIndexer++];
                    }
                    else
                    {
                        currentIndexesIndexer = begin;

                        while (currentIndexesIndexer < end && indexes[currentIndexesIndexer] < columnIndex)
                            ++currentIndexesIndexer;

                        if (currentIndexesIndexer < end && indexes[currentIndexesIndexer] == columnIndex)
                            triangle[currentIndexesIndexer] += addendFactor * addendValues[currentValuesIndexer];
                        else
                            throw new ReadOnlyMatrixElementException("augend", currentIndex, columnIndex);

                        ++currentValuesIndexer;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of the unscaled Add with the values subtracted: the packed lower triangle of
        /// subtrahend is read in the same order, and upper or unstored targets throw
        /// ReadOnlyMatrixElementException with earlier subtractions left applied.
        /// </summary>
        public static void Subtract(
            this CrcsSparseSymmetricMatrix<Double> minuend,
            Int32[] minuendRowsIndexes,
            Int32[] minuendColumnsIndexes,
            DenseSymmetricMatrix<Double> subtrahend)
        {
            Int32 rowsCount;
            Int32[] begins, indexes;
            Double[] diag, triangle, subtrahendValues;
            Int32 currentValuesIndexer, rowIndex, columnIndex;
            String parameterName;
            Int32 currentIndexesIndexer, begin, end, i;
            Int32 currentIndex, length;

            if (minuend == null)
                throw new ArgumentNullException("minuend");
            if (minuendRowsIndexes == null)
                throw new ArgumentNullException("minuendRowsIndexes");
            if (minuendColumnsIndexes == null)
                throw new ArgumentNullException("minuendColumnsIndexes");
            if (subtrahend == null)
                throw new ArgumentNullException("subtrahend");

            rowsCount = minuend.RowsCount;

            begins = minuend.Begins;
            indexes = minuend.Indexes;
            diag = minuend.DiagonalValues;
            triangle = minuend.TriangleValues;

            subtrahendValues = subtrahend.Values;

            currentValuesIndexer = 0;
            for (rowIndex = 0, length = Math.Min(subtrahend.RowsCount, Math.Min(minuendRowsIndexes.Length, minuendColumnsIndexes.Length));
                rowIndex < length;
                ++rowIndex)
            {
                currentIndex = minuendRowsIndexes[rowIndex];

                if (currentIndex < 0 || rowsCount <= currentIndex)
                {
                    parameterName = String.Format(CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", rowIndex);
                    throw new ElementIndexIsOutOfRangeException(parameterName, currentIndex, 0, rowsCount - 1);
                }

                begin = begins[currentIndex];
                end = begins[currentIndex + 1];

                for (i = 0; i <= rowIndex; ++i)
                {
                    columnIndex = minuendColumnsIndexes[i];

                    if (i == rowIndex && (columnIndex < 0 || rowsCount <= columnIndex))
                    {
                        parameterName = String.Format(CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", i);
                        throw new ElementIndexIsOutOfRangeException(parameterName, columnIndex, 0, rowsCount - 1);
                    }

                    if (currentIndex < columnIndex)
                        throw new ReadOnlyMatrixElementException("minuend", currentIndex, columnIndex);

                    if (currentIndex == columnIndex)
                    {
                        diag[currentIndex] -= subtrahendValues[currentValuesIndexer++];
                    }
                    else
                    {
                        currentIndexesIndexer = begin;

                        while (currentIndexesIndexer < end && indexes[currentIndexesIndexer] < columnIndex)
                            ++currentIndexesIndexer;

                        if (currentIndexesIndexer < end && indexes[currentIndexesIndexer] == columnIndex)
                            triangle[currentIndexesIndexer] -= subtrahendValues[currentValuesIndexer];
                        else
                            throw new ReadOnlyMatrixElementException("minuend", currentIndex, columnIndex);

                        ++currentValuesIndexer;
                    }
                }
            }
        }

        /// <summary>
        /// Subtracts subtrahendFactor times each packed subtrahend value, with the same mapping and
        /// checks as the other Subtract; a negative factor amounts to a scaled addition.
        /// </summary>
        public static void Subtract(
            this CrcsSparseSymmetricMatrix<Double> minuend,
            Int32[] minuendRowsIndexes,
            Int32[] minuendColumnsIndexes,
            DenseSymmetricMatrix<Double> subtrahend,
            Double subtrahendFactor)
        {
            Int32 rowsCount;
            Int32[] begins, indexes;
            Double[] diag, triangle, subtrahendValues;
            Int32 currentValuesIndexer, rowIndex, columnIndex;
            String parameterName;
            Int32 currentIndexesIndexer, begin, end, i;
            Int32 currentIndex, length;

            if (minuend == null)
                throw new ArgumentNullException("minuend");
            if (minuendRowsIndexes == null)
                throw new ArgumentNullException("minuendRowsIndexes");
            if (minuendColumnsIndexes == null)
                throw new ArgumentNullException("minuendColumnsIndexes");
            if (subtrahend == null)
                throw new ArgumentNullException("subtrahend");

            rowsCount = minuend.RowsCount;

            begins = minuend.Begins;
            indexes = minuend.Indexes;
            diag = minuend.DiagonalValues;
            triangle = minuend.TriangleValues;

            subtrahendValues = subtrahend.Values;

            currentValuesIndexer = 0;
            for (rowIndex = 0, length = Math.Min(subtrahend.RowsCount, Math.Min(minuendRowsIndexes.Length, minuendColumnsIndexes.Length));
                rowIndex < length;
                ++rowIndex)
            {
                currentIndex = minuendRowsIndexes[rowIndex];

                if (currentIndex < 0 || rowsCount <= currentIndex)
                {
                    parameterName = String.Format(CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", rowIndex);
                    throw new ElementIndexIsOutOfRangeException(parameterName, currentIndex, 0, rowsCount - 1);
                }

                begin = begins[currentIndex];
                end = begins[currentIndex + 1];

                for (i = 0; i <= rowIndex; ++i)
                {
                    columnIndex = minuendColumnsIndexes[i];

                    if (i == rowIndex && (columnIndex < 0 || rowsCount <= columnIndex))
                    {
                        parameterName = String.Format(CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", i);
                        throw new ElementIndexIsOutOfRangeException(parameterName, columnIndex, 0, rowsCount - 1);
                    }

                    if (currentIndex < columnIndex)
                        throw new ReadOnlyMatrixElementException("minuend", currentIndex, columnIndex);

                    if (currentIndex == columnIndex)
                    {
                        diag[currentIndex] -= subtrahendFactor * subtrahendValues[currentValuesIndexer++];
                    }
                    else
                    {
                        currentIndexesIndexer = begin;

                        while (currentIndexesIndexer < end && indexes[currentIndexesIndexer] < columnIndex)
                            ++currentIndexesIndexer;

                        if (currentIndexesIndexer < end && indexes[currentIndexesIndexer] == columnIndex)
                            triangle[currentIndexesIndexer] -= subtrahendFactor * subtrahendValues[currentValuesIndexer];
                        else
                            throw new ReadOnlyMatrixElementException("minuend", currentIndex, columnIndex);

                        ++currentValuesIndexer;
                    }
                }
            }
        }

        /// <summary>
        /// Computes result = multiplicand · multiplier from the lower-triangle storage in one pass:
        /// each stored entry (i, k) counts toward result[i] as A[i][k] and toward result[k] as its
        /// mirror A[k][i]. result need not be zeroed beforehand, because each result[i] is assigned
        /// before any later row adds into it. Rows past the shortest of the row count and the two
        /// vector lengths are not computed.
        /// </summary>
        public static void Multiply(
            this CrcsSparseSymmetricMatrix<double> multiplicand,
            DenseVector<double> multiplier,
            DenseVector<double> result)
        {
            Int32[] begins, indexes;
            double[] triangle, diag, multiplierValues, resultValues;

            Int32 begin, end;
            double mv;
            Int32 i, j, _j;

            if (multiplicand == null)
                throw new ArgumentNullException("multiplicand");
            if (multiplier == null)
                throw new ArgumentNullException("multiplier");
            if (result == null)
                throw new ArgumentNullException("result");

            begins = multiplicand.Begins;
            indexes = multiplicand.Indexes;
            triangle = multiplicand.TriangleValues;
            diag = multiplicand.DiagonalValues;

            multiplierValues = multiplier.Values;
            resultValues = result.Values;

            for (i = 0, end = Math.Min(multiplicand.RowsCount, Math.Min(result.Length, multiplier.Length));
                i < end;
                ++i)
            {
                // mv collects row i's own lower part and diagonal term and is written to result
                // only at the end of the row.
                mv = 0;

                begin = begins[i];
                _j = begins[i + 1];

                for (j = begin; j < _j; ++j)
                {
                    mv += triangle[j] * multiplierValues[indexes[j]];
                    // The mirror term A[k][i]·x[i] goes to an earlier row k, whose value was
                    // already assigned; later rows may add to it again.
                    resultValues[indexes[j]] += multiplierValues[i] * triangle[j];
                }

                // Assigning rather than adding drops whatever result[i] held before. Example: diag
                // [4, 3], stored (1, 0) = 2, x = [1, 1]: row 0 sets result[0] = 4, row 1 adds 2 to
                // it and sets result[1] = 2 + 3, giving [6, 5].
                mv += multiplierValues[i] * diag[i];
                resultValues[i] = mv;
            }
        }

        #endregion Arithmetic

        #region Decompose

        /// <summary>
        /// Factors the matrix in place as L D Lᵀ restricted to its existing pattern, dropping any
        /// fill-in outside the stored positions. TriangleValues become the strictly-lower entries
        /// of unit lower L, and DiagonalValues become D; the returned DecompositionMatrix is built
        /// from the same matrix object. Example: diag [4, 3] with stored (1, 0) = 2 gives L[1][0] =
        /// 2 / 4 = 0.5 and D[1] = 3 − 0.5·4·0.5 = 2, so D = [4, 2].
        /// </summary>
        public static DecompositionMatrix<double> DecomposeByIncompleteLdlt(this CrcsSparseSymmetricMatrix<double> matrix)
        {
            Int32 rowsCount;
            Int32[] begins, indexes;
            Double[] triangle, diag;

            Int32 currentIndex;
            Double todiag;
            Double dotProduct;
            Int32 indexIndex, _j, jj, _jj;

            Double trti;
            Int32 index;

            if (matrix == null)
                throw new ArgumentNullException("matrix");

            rowsCount = matrix.RowsCount;

            begins = matrix.Begins;
            indexes = matrix.Indexes;
            triangle = matrix.TriangleValues;
            diag = matrix.DiagonalValues;

            // Row 0 can have no column below it, so its slice is empty, the first pass covers only
            // row 1's entries, and diag[0] stays as D[0].
            currentIndex = begins[0];
            for (int i = 1; i < rowsCount; ++i)
            {
                todiag = 0d;
                // _j keeps the start of row i's slice while currentIndex moves to its end, which
                // is also the next row's start.
                _j = currentIndex;
                currentIndex = begins[i + 1];

                // Row i's entries are handled in ascending column order, so the entries left of j
                // already hold final L values when the dot product reads them.
                for (int j = _j; j < currentIndex; ++j)
                {
                    dotProduct = 0d;
                    index = indexes[j];
                    jj = _j;
                    // Row k = index was finished in an earlier pass because k < i.
                    indexIndex = begins[index];
                    _jj = begins[index + 1];

                    // A sorted merge of row i's entries before j with all of row k, summing
                    // L[i][m]·D[m]·L[k][m] over their shared columns m.
                    while (jj < j && indexIndex < _jj)
                    {
                        if (indexes[jj] == indexes[indexIndex])
                        {
                            dotProduct += triangle[jj] * diag[indexes[jj]] * triangle[indexIndex];
                            ++jj;
                            ++indexIndex;
                        }
                        else if (indexes[jj] < indexes[indexIndex])
                            ++jj;
                        else
                            ++indexIndex;
                    }

                    // L[i][k] = (A[i][k] − dot) / D[k]; a zero D[k] gives infinity or NaN under
                    // double arithmetic rather than an exception.
                    trti = (triangle[j] - dotProduct) / diag[index];

                    triangle[j] = trti;
                    todiag += trti * diag[index] * trti;
                }

                // D[i] = A[i][i] − Σ L[i][k]²·D[k] over row i's stored entries.
                diag[i] -= todiag;
            }

            return new DecompositionMatrix<double>(matrix, DecompositionAlgorithm.IncompleteLdlt);
        }

        #endregion Decompose

        #region SolvableWithTriangularMatrixOperations

        /// <summary>
        /// Forward substitution with unit lower L from the stored triangle: x[i] = b[i] − Σ
        /// L[i][k]·x[k], overwriting rightHandPart. The diagonal is taken as 1 and not read, and
        /// x[0] = b[0] is left unchanged.
        /// </summary>
        public static void SolveWithLowTriangle(
            this CrcsSparseSymmetricMatrix<double> matrix,
            DenseVector<double> rightHandPart)
        {
            Int32[] begins, indexes;
            double[] triangle, rightHandPartValues;

            Int32 indexIndex, _j;
            double rhv;
            Int32 i, j;

            if (matrix == null)
                throw new ArgumentNullException("matrix");
            if (rightHandPart == null)
                throw new ArgumentNullException("rightHandPart");

            begins = matrix.Begins;
            indexes = matrix.Indexes;
            triangle = matrix.TriangleValues;

            rightHandPartValues = rightHandPart.Values;

            // indexIndex walks TriangleValues once across consecutive rows, starting with row 1's
            // slice.
            indexIndex = begins[1];

            for (i = 1, _j = Math.Min(matrix.RowsCount, rightHandPart.Length);
                i < _j;
                ++i)
            {
                j = begins[i + 1];

                rhv = rightHandPartValues[i];
                while (indexIndex < j)
                {
                    // indexes[indexIndex] is below i, so the component read here was already
                    // solved in this pass.
                    rhv -= rightHandPartValues[indexes[indexIndex]] * triangle[indexIndex];
                    ++indexIndex;
                }

                rightHandPartValues[i] = rhv;
            }
        }

        /// <summary>
        /// Forward substitution for the lower triangular matrix whose strictly-lower part is the
        /// stored triangle and whose diagonal is DiagonalValues: x[i] = (b[i] − Σ T[i][k]·x[k]) /
        /// d[i]. Example: d = [2, 4], stored (1, 0) = 1, b = [2, 5] gives x[0] = 1 and x[1] = (5 −
        /// 1) / 4 = 1.
        /// </summary>
        public static void SolveWithLowTriangleAndDiagonal(
            this CrcsSparseSymmetricMatrix<double> matrix,
            DenseVector<double> rightHandPart)
        {
            Int32[] begins, indexes;
            double[] triangle, diag, rightHandPartValues;

            Int32 indexIndex, _j;
            double rhv;
            Int32 i, j;

            if (matrix == null)
                throw new ArgumentNullException("matrix");
            if (rightHandPart == null)
                throw new ArgumentNullException("rightHandPart");

            begins = matrix.Begins;
            indexes = matrix.Indexes;
            triangle = matrix.TriangleValues;
            diag = matrix.DiagonalValues;

            rightHandPartValues = rightHandPart.Values;

            indexIndex = begins[1];

            // Row 0 has no terms below the diagonal, so it is solved by this division alone before
            // the loop.
            rightHandPartValues[0] /= diag[0];

            for (i = 1, _j = Math.Min(matrix.RowsCount, rightHandPart.Length);
                i < _j;
                ++i)
            {
                j = begins[i + 1];

                rhv = rightHandPartValues[i];
                while (indexIndex < j)
                {
                    rhv -= rightHandPartValues[indexes[indexIndex]] * triangle[indexIndex];
                    ++indexIndex;
                }

                rightHandPartValues[i] = rhv / diag[i];
            }
        }

        /// <summary>
        /// Divides each component by its diagonal value in place, solving D x = b; components past
        /// the shorter of RowsCount and the vector length stay as they are. A zero diagonal value
        /// yields infinity or NaN.
        /// </summary>
        public static void SolveWithDiagonal(
            this CrcsSparseSymmetricMatrix<double> matrix,
            DenseVector<double> rightHandPart)
        {
            Double[] diag, rightHandPartValues;

            Int32 i, j;

            if (matrix == null)
                throw new ArgumentNullException("matrix");
            if (rightHandPart == null)
                throw new ArgumentNullException("rightHandPart");

            diag = matrix.DiagonalValues;

            rightHandPartValues = rightHandPart.Values;

            for (i = 0, j = Math.Min(matrix.RowsCount, rightHandPart.Length);
                i < j;
                ++i)
            {
                rightHandPartValues[i] /= diag[i];
            }
        }

        /// <summary>
        /// Backward substitution with unit upper Lᵀ, done column by column: once x[i] is final,
        /// each stored L[i][k] subtracts L[i][k]·x[i] from x[k] with k &lt; i. Rows run from the
        /// last down to 1, so every x[i] has received all its updates before it is used; x[0] needs
        /// no division and is never used as tm.
        /// </summary>
        public static void SolveWithHighTriangle(
            this CrcsSparseSymmetricMatrix<double> matrix,
            DenseVector<double> rightHandPart)
        {
            Int32[] begins, indexes;
            double[] triangle, rightHandPartValues;

            Int32 indexIndex, column;
            Int32 i, j;
            double tm;

            if (matrix == null)
                throw new ArgumentNullException("matrix");
            if (rightHandPart == null)
                throw new ArgumentNullException("rightHandPart");

            begins = matrix.Begins;
            indexes = matrix.Indexes;
            triangle = matrix.TriangleValues;

            rightHandPartValues = rightHandPart.Values;

            // Starts at the last stored entry of the last processed row and moves backward across
            // rows, visiting each entry once.
            indexIndex = begins[Math.Min(matrix.RowsCount, rightHandPart.Length)] - 1;

            for (i = Math.Min(matrix.RowsCount, rightHandPart.Length) - 1;
                0 < i;
                --i)
            {
                // The entries from begins[i] up to indexIndex belong to row i, because later rows'
                // entries were already consumed.
                j = begins[i];
                tm = rightHandPartValues[i];

                while (j <= indexIndex)
                {
                    column = indexes[indexIndex];
                    rightHandPartValues[column] -= triangle[indexIndex] * tm;
                    --indexIndex;
                }
            }
        }

        /// <summary>
        /// Backward substitution with the transpose of the lower triangular matrix whose diagonal
        /// is DiagonalValues: x[i] is divided by d[i] once final, then scattered to earlier
        /// components. Example: d = [2, 4], stored (1, 0) = 1, b = [3, 4] gives x[1] = 1, then x[0]
        /// = (3 − 1) / 2 = 1.
        /// </summary>
        public static void SolveWithHighTriangleAndDiagonal(
            this CrcsSparseSymmetricMatrix<double> matrix,
            DenseVector<double> rightHandPart)
        {
            Int32[] begins, indexes;
            double[] triangle, diag, rightHandPartValues;

            Int32 indexIndex, column;
            Int32 i, j;
            double tm;

            if (matrix == null)
                throw new ArgumentNullException("matrix");
            if (rightHandPart == null)
                throw new ArgumentNullException("rightHandPart");

            begins = matrix.Begins;
            indexes = matrix.Indexes;
            triangle = matrix.TriangleValues;
            diag = matrix.DiagonalValues;

            rightHandPartValues = rightHandPart.Values;

            indexIndex = begins[Math.Min(matrix.RowsCount, rightHandPart.Length)] - 1;

            for (i = Math.Min(matrix.RowsCount, rightHandPart.Length) - 1;
                0 < i;
                --i)
            {
                j = begins[i];
                tm = rightHandPartValues[i] /= diag[i];

                while (j <= indexIndex)
                {
                    column = indexes[indexIndex];
                    rightHandPartValues[column] -= triangle[indexIndex] * tm;
                    --indexIndex;
                }
            }

            // x[0] is divided last, after every later row has subtracted its share from it.
            rightHandPartValues[0] /= diag[0];
        }

        #endregion SolvableWithTriangularMatrixOperations
    }
}

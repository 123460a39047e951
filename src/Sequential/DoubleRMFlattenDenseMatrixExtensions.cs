using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using LanneRen.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
/// <summary>
/// Extensions for <see cref="RMFlattenDenseMatrix{T}"/> with &quot;<see cref="System.Double">double</see>&quot; number-like type.
/// </summary>
/// <seealso cref="RMFlattenDenseMatrix{T}"/>
[SuppressMessage("Microsoft.Style", "StyleCop.CSharp.ReadabilityRules.SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "&quot;Gauss&quot;-elimination")]
[SuppressMessage("Microsoft.Style", "StyleCop.CSharp.ReadabilityRules.SA1629:DocumentationTextMustEndWithAPeriod", Justification = "Bug \"Reopened SA1629 for false positive\" http://code.google.com/p/stylecop/issues/detail?id=8#c8")]
public static class DoubleRMFlattenDenseMatrixExtensions
{
    #region .Add(factor); methods.

    /// <summary>
    /// Adds a factor to the <paramref name="matrix"/>&apos;s elements.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Add(new RMFlattenDenseMatrix(2,2) { 0, 0, 0, 0 }, 2); // Returns { 2, 2, 2 ,2 };
    /// </code>
    /// </example>
    /// <param name="matrix">An instance of extensible type.</param>
    /// <param name="factor">A factor that will be added to the <paramref name="matrix"/>&apos;s elements.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="matrix"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Add(this RMFlattenDenseMatrix<double> matrix, double factor)
    {
        // The matrix is updated in place, so callers that need the old values must copy them
        // first.
        if (matrix == null)
            throw new ArgumentNullException("matrix");

        var matrixValues = matrix.Values;

        // Only the first RowsCount * ColumnsCount entries of Values are touched, so any extra
        // capacity in the backing array is left as it is. For a 2 by 3 matrix that is indexes 0 to
        // 5.
        int matrixLength = matrix.RowsCount * matrix.ColumnsCount;
        for (int matrixValuesIndex = 0; matrixValuesIndex < matrixLength; matrixValuesIndex++)
            matrixValues[matrixValuesIndex] += factor;
    }

    #endregion

    #region .Multiply(factor); methods.

    /// <summary>
    /// Multiples the <paramref name="matrix"/>&apos;s elements by a factor.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Multiply(new RMFlattenDenseMatrix(2,2) { 0, 1, 0, 1 }, 2); // Returns { 0, 2, 0, 2 };
    /// </code>
    /// </example>
    /// <param name="matrix">An instance of extensible type.</param>
    /// <param name="factor">A factor of multiplication.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="matrix"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Multiply(this RMFlattenDenseMatrix<double> matrix, double factor)
    {
        // The matrix is scaled in place; a factor of zero clears every element, and a factor of
        // one leaves them as they are.
        if (matrix == null)
            throw new ArgumentNullException("matrix");

        var matrixValues = matrix.Values;

        // As in Add, the loop stops at RowsCount * ColumnsCount, so only the live part of the flat
        // row-major array is scaled.
        int matrixLength = matrix.RowsCount * matrix.ColumnsCount;
        for (int matrixValuesIndex = 0; matrixValuesIndex < matrixLength; matrixValuesIndex++)
            matrixValues[matrixValuesIndex] *= factor;
    }

    #endregion

    #region .Add(addend); methods.

    /// <summary>
    /// Adds an <paramref name="addend"/> to an <paramref name="augend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Add(new RMFlattenDenseMatrix(2,2) { 0, 0, 0, 1 }, new RMFlattenDenseMatrix(2,2) { 0, 1, 1, 0 }); // Returns { 0, 1, 1, 1 };
    /// </code>
    /// </example>
    /// <param name="augend">An instance of extensible type.</param>
    /// <param name="addend">An instance of another <see cref="RMFlattenDenseMatrix{T}"/>.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="augend"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="addend"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Add(this RMFlattenDenseMatrix<double> augend, RMFlattenDenseMatrix<double> addend)
    {
        // Both null checks run before anything is written, so a null argument leaves the augend
        // unchanged.
        if (augend == null)
            throw new ArgumentNullException("augend");
        if (addend == null)
            throw new ArgumentNullException("addend");

        var augendValues = augend.Values;
        var addendValues = addend.Values;

        int augendColumnsCount = augend.ColumnsCount;
        int addendColumnsCount = addend.ColumnsCount;

        // Sizes need not match: only the overlapping top-left block is added, and augend cells
        // outside it keep their values. A 3 by 4 augend and a 2 by 5 addend give a 2 by 4 block.
        int maximalNumberOfColumns = Math.Min(augendColumnsCount, addendColumnsCount);

        int maximalNumberOfRows = Math.Min(augend.RowsCount, addend.RowsCount);
        for (int rowIndex = 0; rowIndex < maximalNumberOfRows; rowIndex++)
        {
            // Each matrix uses its own column count as its row stride. With 4 augend columns and 5
            // addend columns, row 1 starts at 4 in the augend and at 5 in the addend.
            int addendRowOffset = addendColumnsCount * rowIndex;
            int augendRowOffset = augendColumnsCount * rowIndex;
            // This bound ends the row after the shared column count, so only the augend index is
            // compared while the addend index moves in step with it.
            int maxColumnIndex = augendRowOffset + maximalNumberOfColumns;

            for (int augendElementIndex = augendRowOffset, addendElementIndex = addendRowOffset; augendElementIndex < maxColumnIndex; augendElementIndex++, addendElementIndex++)
                augendValues[augendElementIndex] += addendValues[addendElementIndex];
        }
    }

    /// <summary>
    /// Adds an <paramref name="addend"></paramref> to an <paramref name="augend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Add(new RMFlattenDenseMatrix(2,2) { 0, 0, 0, 1 }, 1, new RMFlattenDenseMatrix(2,2) { 0, 1, 1, 0 }); // Returns { 0, 1, 1, 1 };
    /// </code>
    /// </example>
    /// <param name="augend">An instance of extensible type.</param>
    /// <param name="augendFactor">A factor value for <paramref name="augend"/>.</param>
    /// <param name="addend">An instance of another <see cref="RMFlattenDenseMatrix{T}"/>.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="augend"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="addend"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Add(this RMFlattenDenseMatrix<double> augend, double augendFactor, RMFlattenDenseMatrix<double> addend)
    {
        if (augend == null)
            throw new ArgumentNullException("augend");
        if (addend == null)
            throw new ArgumentNullException("addend");

        var augendValues = augend.Values;
        var addendValues = addend.Values;

        int augendColumnsCount = augend.ColumnsCount;
        int addendColumnsCount = addend.ColumnsCount;

        // The overlap rule matches the plain Add: only the common top-left block is changed, and
        // cells outside it are not scaled by augendFactor.
        int maximalNumberOfColumns = Math.Min(augendColumnsCount, addendColumnsCount);

        int maximalNumberOfRows = Math.Min(augend.RowsCount, addend.RowsCount);
        for (int rowIndex = 0; rowIndex < maximalNumberOfRows; rowIndex++)
        {
            int addendRowOffset = addendColumnsCount * rowIndex;
            int augendRowOffset = augendColumnsCount * rowIndex;
            int maxColumnIndex = augendRowOffset + maximalNumberOfColumns;

            for (int augendElementIndex = augendRowOffset, addendElementIndex = addendRowOffset; augendElementIndex < maxColumnIndex; augendElementIndex++, addendElementIndex++)
                augendValues[augendElementIndex] = (augendFactor * augendValues[augendElementIndex]) + addendValues[addendElementIndex];
        }
    }

    /// <summary>
    /// Adds an <paramref name="addend"></paramref> to an <paramref name="augend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Add(new RMFlattenDenseMatrix(2,2) { 0, 0, 0, 1 }, new RMFlattenDenseMatrix(2,2) { 0, 1, 1, 0 }, 2); // Returns { 0, 2, 2, 1 };
    /// </code>
    /// </example>
    /// <param name="augend">An instance of extensible type.</param>
    /// <param name="addend">An instance of another <see cref="RMFlattenDenseMatrix{T}"/>.</param>
    /// <param name="addendFactor">A factor value for <paramref name="addend"/>.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="augend"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="addend"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Add(this RMFlattenDenseMatrix<double> augend, RMFlattenDenseMatrix<double> addend, double addendFactor)
    {
        if (augend == null)
            throw new ArgumentNullException("augend");
        if (addend == null)
            throw new ArgumentNullException("addend");

        var augendValues = augend.Values;
        var addendValues = addend.Values;

        int augendColumnsCount = augend.ColumnsCount;
        int addendColumnsCount = addend.ColumnsCount;

        int maximalNumberOfColumns = Math.Min(augendColumnsCount, addendColumnsCount);

        int maximalNumberOfRows = Math.Min(augend.RowsCount, addend.RowsCount);
        for (int rowIndex = 0; rowIndex < maximalNumberOfRows; rowIndex++)
        {
            int addendRowOffset = addendColumnsCount * rowIndex;
            int augendRowOffset = augendColumnsCount * rowIndex;
            int maxColumnIndex = augendRowOffset + maximalNumberOfColumns;

            for (int augendElementIndex = augendRowOffset, addendElementIndex = addendRowOffset; augendElementIndex < maxColumnIndex; augendElementIndex++, addendElementIndex++)
                augendValues[augendElementIndex] = augendValues[augendElementIndex] + (addendFactor * addendValues[addendElementIndex]);
        }
    }

    /// <summary>
    /// Adds an <paramref name="addend"></paramref> to an <paramref name="augend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Add(new RMFlattenDenseMatrix(2,2) { 0, 0, 0, 1 }, 2, new RMFlattenDenseMatrix(2,2) { 0, 1, 1, 0 }, 2); // Returns { 0, 2, 2, 2 };
    /// </code>
    /// </example>
    /// <param name="augend">An instance of extensible type.</param>
    /// <param name="augendFactor">A factor value for <paramref name="augend"/>.</param>
    /// <param name="addend">An instance of another <see cref="RMFlattenDenseMatrix{T}"/>.</param>
    /// <param name="addendFactor">A factor value for <paramref name="addend"/>.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="augend"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="addend"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Add(this RMFlattenDenseMatrix<double> augend, double augendFactor, RMFlattenDenseMatrix<double> addend, double addendFactor)
    {
        if (augend == null)
            throw new ArgumentNullException("augend");
        if (addend == null)
            throw new ArgumentNullException("addend");

        var augendValues = augend.Values;
        var addendValues = addend.Values;

        int augendColumnsCount = augend.ColumnsCount;
        int addendColumnsCount = addend.ColumnsCount;

        // Same overlap and stride rules as the other Add overloads. Cells outside the common block
        // keep their old values, and augendFactor is not applied to them.
        int maximalNumberOfColumns = Math.Min(augendColumnsCount, addendColumnsCount);

        int maximalNumberOfRows = Math.Min(augend.RowsCount, addend.RowsCount);
        for (int rowIndex = 0; rowIndex < maximalNumberOfRows; rowIndex++)
        {
            int addendRowOffset = addendColumnsCount * rowIndex;
            int augendRowOffset = augendColumnsCount * rowIndex;
            int maxColumnIndex = augendRowOffset + maximalNumberOfColumns;

            for (int augendElementIndex = augendRowOffset, addendElementIndex = addendRowOffset; augendElementIndex < maxColumnIndex; augendElementIndex++, addendElementIndex++)
                augendValues[augendElementIndex] = (augendFactor * augendValues[augendElementIndex]) + (addendFactor * addendValues[addendElementIndex]);
        }
    }

    #endregion

    #region .Subtract(Matrix<T> subtrahend); methods.

    /// <summary>
    /// Subtracts a <paramref name="subtrahend"/> from a <paramref name="minuend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Subtract(new RMFlattenDenseMatrix(2,2) { 0, 0, 0, 1 }, new RMFlattenDenseMatrix(2,2) { 0, 1, 1, 0 }); // Returns { 0, -1, -1, 1 };
    /// </code>
    /// </example>
    /// <param name="minuend">An instance of extensible type.</param>
    /// <param name="subtrahend">An instance of another <see cref="RMFlattenDenseMatrix{T}"/>.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="minuend"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="subtrahend"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Subtract(this RMFlattenDenseMatrix<double> minuend, RMFlattenDenseMatrix<double> subtrahend)
    {
        if (minuend == null)
            throw new ArgumentNullException("minuend");
        if (subtrahend == null)
            throw new ArgumentNullException("subtrahend");

        var minuendValues = minuend.Values;
        var subtrahendValues = subtrahend.Values;

        int minuendColumnsCount = minuend.ColumnsCount;
        int subtrahendColumnsCount = subtrahend.ColumnsCount;

        // Only the shared top-left block is changed; minuend cells outside it are left as they
        // are.
        int maximalNumberOfColumns = Math.Min(minuendColumnsCount, subtrahendColumnsCount);

        int maximalNumberOfRows = Math.Min(minuend.RowsCount, subtrahend.RowsCount);
        for (int rowIndex = 0; rowIndex < maximalNumberOfRows; rowIndex++)
        {
            // The row offsets use each matrix's own column count, because the two flat arrays can
            // have different row lengths.
            int subtrahendRowOffset = subtrahendColumnsCount * rowIndex;
            int minuendRowOffset = minuendColumnsCount * rowIndex;
            int maxColumnIndex = minuendRowOffset + maximalNumberOfColumns;

            for (int minuendElementIndex = minuendRowOffset, subtrahendElementIndex = subtrahendRowOffset; minuendElementIndex < maxColumnIndex; minuendElementIndex++, subtrahendElementIndex++)
                minuendValues[minuendElementIndex] -= subtrahendValues[subtrahendElementIndex];
        }
    }

    /// <summary>
    /// Subtracts a <paramref name="subtrahend"/> from a <paramref name="minuend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Subtract(new RMFlattenDenseMatrix(2,2) { 0, 0, 0, 1 }, 1, new RMFlattenDenseMatrix(2,2) { 0, 1, 1, 0 }); // Returns { 0, -1, -1, 1 };
    /// </code>
    /// </example>
    /// <param name="minuend">An instance of extensible type.</param>
    /// <param name="minuendFactor">A factor value for <paramref name="minuend"/>.</param>
    /// <param name="subtrahend">An instance of another <see cref="RMFlattenDenseMatrix{T}"/>.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="minuend"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="subtrahend"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Subtract(this RMFlattenDenseMatrix<double> minuend, double minuendFactor, RMFlattenDenseMatrix<double> subtrahend)
    {
        if (minuend == null)
            throw new ArgumentNullException("minuend");
        if (subtrahend == null)
            throw new ArgumentNullException("subtrahend");

        var minuendValues = minuend.Values;
        var subtrahendValues = subtrahend.Values;

        int minuendColumnsCount = minuend.ColumnsCount;
        int subtrahendColumnsCount = subtrahend.ColumnsCount;

        int maximalNumberOfColumns = Math.Min(minuendColumnsCount, subtrahendColumnsCount);

        int maximalNumberOfRows = Math.Min(minuend.RowsCount, subtrahend.RowsCount);
        for (int rowIndex = 0; rowIndex < maximalNumberOfRows; rowIndex++)
        {
            int subtrahendRowOffset = subtrahendColumnsCount * rowIndex;
            int minuendRowOffset = minuendColumnsCount * rowIndex;
            int maxColumnIndex = minuendRowOffset + maximalNumberOfColumns;

            for (int minuendElementIndex = minuendRowOffset, subtrahendElementIndex = subtrahendRowOffset; minuendElementIndex < maxColumnIndex; minuendElementIndex++, subtrahendElementIndex++)
                minuendValues[minuendElementIndex] = (minuendFactor * minuendValues[minuendElementIndex]) - subtrahendValues[subtrahendElementIndex];
        }
    }

    /// <summary>
    /// Subtracts a <paramref name="subtrahend"/> from a <paramref name="minuend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Subtract(new RMFlattenDenseMatrix(2,2) { 0, 0, 0, 1 }, new RMFlattenDenseMatrix(2,2) { 0, 1, 1, 0 }, 1); // Returns { 0, -1, -1, 1 };
    /// </code>
    /// </example>
    /// <param name="minuend">An instance of extensible type.</param>
    /// <param name="subtrahend">An instance of another <see cref="RMFlattenDenseMatrix{T}"/>.</param>
    /// <param name="subtrahendFactor">A factor value for <paramref name="subtrahend"/>.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="minuend"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="subtrahend"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Subtract(this RMFlattenDenseMatrix<double> minuend, RMFlattenDenseMatrix<double> subtrahend, double subtrahendFactor)
    {
        if (minuend == null)
            throw new ArgumentNullException("minuend");
        if (subtrahend == null)
            throw new ArgumentNullException("subtrahend");

        var minuendValues = minuend.Values;
        var subtrahendValues = subtrahend.Values;

        int minuendColumnsCount = minuend.ColumnsCount;
        int subtrahendColumnsCount = subtrahend.ColumnsCount;

        int maximalNumberOfColumns = Math.Min(minuendColumnsCount, subtrahendColumnsCount);

        int maximalNumberOfRows = Math.Min(minuend.RowsCount, subtrahend.RowsCount);
        for (int rowIndex = 0; rowIndex < maximalNumberOfRows; rowIndex++)
        {
            int subtrahendRowOffset = subtrahendColumnsCount * rowIndex;
            int minuendRowOffset = minuendColumnsCount * rowIndex;
            int maxColumnIndex = minuendRowOffset + maximalNumberOfColumns;

            for (int minuendElementIndex = minuendRowOffset, subtrahendElementIndex = subtrahendRowOffset; minuendElementIndex < maxColumnIndex; minuendElementIndex++, subtrahendElementIndex++)
                minuendValues[minuendElementIndex] -= subtrahendFactor * subtrahendValues[subtrahendElementIndex];
        }
    }

    /// <summary>
    /// Subtracts a <paramref name="subtrahend"/> from a <paramref name="minuend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Subtract(new RMFlattenDenseMatrix(2,2) { 0, 0, 0, 1 }, 3, new RMFlattenDenseMatrix(2,2) { 0, 1, 1, 0 }, 2); // Returns { 0, -2, -2, 3 };
    /// </code>
    /// </example>
    /// <param name="minuend">An instance of extensible type.</param>
    /// <param name="minuendFactor">A factor value for <paramref name="minuend"/>.</param>
    /// <param name="subtrahend">An instance of another <see cref="RMFlattenDenseMatrix{T}"/>.</param>
    /// <param name="subtrahendFactor">A factor value for <paramref name="subtrahend"/>.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="minuend"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="subtrahend"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Subtract(this RMFlattenDenseMatrix<double> minuend, double minuendFactor, RMFlattenDenseMatrix<double> subtrahend, double subtrahendFactor)
    {
        if (minuend == null)
            throw new ArgumentNullException("minuend");
        if (subtrahend == null)
            throw new ArgumentNullException("subtrahend");

        var minuendValues = minuend.Values;
        var subtrahendValues = subtrahend.Values;

        int minuendColumnsCount = minuend.ColumnsCount;
        int subtrahendColumnsCount = subtrahend.ColumnsCount;

        int maximalNumberOfColumns = Math.Min(minuendColumnsCount, subtrahendColumnsCount);

        int maximalNumberOfRows = Math.Min(minuend.RowsCount, subtrahend.RowsCount);
        for (int rowIndex = 0; rowIndex < maximalNumberOfRows; rowIndex++)
        {
            int subtrahendRowOffset = subtrahendColumnsCount * rowIndex;
            int minuendRowOffset = minuendColumnsCount * rowIndex;
            int maxColumnIndex = minuendRowOffset + maximalNumberOfColumns;

            for (int minuendElementIndex = minuendRowOffset, subtrahendElementIndex = subtrahendRowOffset; minuendElementIndex < maxColumnIndex; minuendElementIndex++, subtrahendElementIndex++)
                minuendValues[minuendElementIndex] = (minuendFactor * minuendValues[minuendElementIndex]) - (subtrahendFactor * subtrahendValues[subtrahendElementIndex]);
        }
    }

    #endregion

    #region .Multiply(multiplicandRowVector, multiplierRowVector); methods.

    /// <summary>
    /// Multiplies a <paramref name="multiplicand"/> by a <paramref name="multiplier"/> and stores the product to <paramref name="result"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Multiply(new RMFlattenDenseMatrix(2,2) { 0, 1, 1, 0 }, new DenseVector{ 0, 1 }, new DenseVector{ 1, 0}); // Returns { 1, 0 };
    /// </code>
    /// </example>
    /// <param name="multiplicand">An instance of extensible type.</param>
    /// <param name="multiplier">An instance of <see cref="DenseVector{T}"/>. A multiplier.</param>
    /// <param name="result">An instance of <see cref="DenseVector{T}"/>. A result.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="multiplicand"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="multiplier"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="result"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Multiply(this RMFlattenDenseMatrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result)
    {
        if (multiplicand == null)
            throw new ArgumentNullException("multiplicand");
        if (multiplier == null)
            throw new ArgumentNullException("multiplier");
        if (result == null)
            throw new ArgumentNullException("result");

        var multiplicandValues = multiplicand.Values;
        var multiplierValues = multiplier.Values;
        var resultValues = result.Values;

        int multiplicandColumnsCount = multiplicand.ColumnsCount;

        // Only the first min(ColumnsCount, multiplier.Length) columns add to each dot product, so
        // a shorter vector acts as if the missing entries were zero.
        int maximalNumberOfColumns = Math.Min(multiplicandColumnsCount, multiplier.Length);

        // Only the first min(RowsCount, result.Length) rows are written. Any extra result entries
        // keep their previous values and are not reset to zero.
        int maximalNumberOfRows = Math.Min(multiplicand.RowsCount, result.Length);
        for (int rowIndex = 0; rowIndex < maximalNumberOfRows; rowIndex++)
        {
            int rowOffset = rowIndex * multiplicandColumnsCount;
            // The row sum is built in a local and written once at the end. Writing into result on
            // every step would give wrong sums if result shared storage with multiplier.
            double resultRowValue = default(double);
            // multiplicandElementIndex is the position in the multiplicand's flat array, starting
            // at the row offset. columnIndex is the position in the vector.
            for (int multiplicandElementIndex = rowOffset, columnIndex = 0; columnIndex < maximalNumberOfColumns; multiplicandElementIndex++, columnIndex++)
                resultRowValue += (multiplicandValues[multiplicandElementIndex] * multiplierValues[columnIndex]);

            resultValues[rowIndex] = resultRowValue;
        }
    }

    #endregion

    #region .Add(augend[.., ..], addend); methods.

    /// <summary>
    /// Adds a <paramref name="addend"/> to a <paramref name="augend"/> storing a result into <paramref name="augend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Add(new RMFlattenDenseMatrix(2,2) { 0, 0, 0, 0 }, new[]{ 0, 1 }, new[] { 0, 1 }, new RMFlattenDenseMatrix(2,2) { 0, 1, 0, 1 }); // Returns { 0, 1, 0, 1 };
    /// </code>
    /// </example>
    /// <param name="augend">An instance of extensible type.</param>
    /// <param name="augendRowsIndexes">An array of row indexes of the <paramref name="augend"/>.</param>
    /// <param name="augendColumnsIndexes">An array of rcolumn indexes of the <paramref name="augend"/>.</param>
    /// <param name="addend">An instance of another <see cref="RMFlattenDenseMatrix{T}"/>.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="augend"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="augendRowsIndexes"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="augendColumnsIndexes"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="addend"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Add(this RMFlattenDenseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, RMFlattenDenseMatrix<double> addend)
    {
        if (augend == null)
            throw new ArgumentNullException("augend");
        if (augendRowsIndexes == null)
            throw new ArgumentNullException("augendRowsIndexes");
        if (augendColumnsIndexes == null)
            throw new ArgumentNullException("augendColumnsIndexes");
        if (addend == null)
            throw new ArgumentNullException("addend");

        int augendRowsCount = augend.RowsCount;
        int augendColumnsCount = augend.ColumnsCount;

        var augendValues = augend.Values;
        var addendValues = addend.Values;
        int addendColumnsCount = addend.ColumnsCount;

        // The index arrays map row and column i of the addend onto augend row augendRowsIndexes[i]
        // and column augendColumnsIndexes[i]. Entries past the addend's size are ignored.
        int maximalNumberOfColumns = Math.Min(augendColumnsIndexes.Length, addendColumnsCount);
        int maximalNumberOfRows = Math.Min(augendRowsIndexes.Length, addend.RowsCount);
        for (int rowIndex = 0; rowIndex < maximalNumberOfRows; rowIndex++)
        {
            int augendRowIndex = augendRowsIndexes[rowIndex];
            // Row indexes are checked one at a time, just before their row is used. If one fails,
            // the rows already processed stay changed, so the update is not atomic.
            if (augendRowIndex < 0 || augendRowsCount <= augendRowIndex)
            {
                var message = String.Format(CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", rowIndex);
                throw new ElementIndexIsOutOfRangeException(message, augendRowIndex, 0, augendRowsCount - 1);
            }

            int augendRowOffset = augendRowIndex * augendColumnsCount;
            // The addend is read in plain order, row rowIndex. Only the augend side goes through
            // the index arrays.
            int addendRowOffset = rowIndex * addendColumnsCount;

            for (int columnIndex = 0, addendElementIndex = addendRowOffset; columnIndex < maximalNumberOfColumns; columnIndex++, addendElementIndex++)
            {
                int augendColumnIndex = augendColumnsIndexes[columnIndex];
                // Column indexes are checked again on every row, and a bad one fails only after
                // the earlier cells of that row have been written.
                if (augendColumnIndex < 0 || augendColumnsCount <= augendColumnIndex)
                {
                    var message = String.Format(CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", columnIndex);
                    throw new ElementIndexIsOutOfRangeException(message, augendColumnIndex, 0, augendColumnsCount - 1);
                }

                int augendElementIndex = augendRowOffset + augendColumnIndex;
                // If the same index appears twice, both addend cells land on the same augend cell
                // and are summed there.
                augendValues[augendElementIndex] += addendValues[addendElementIndex];
            }
        }
    }

    /// <summary>
    /// Adds a <paramref name="addend"/> to a <paramref name="augend"/> storing a result into <paramref name="augend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Add(new RMFlattenDenseMatrix(2,2) { 0, 0, 0, 0 }, new[]{ 0, 1 }, new[] { 0, 1 }, new RMFlattenDenseMatrix(2,2) { 0, 1, 0, 1 }, 1); // Returns { 0, 1, 0, 1 };
    /// </code>
    /// </example>
    /// <param name="augend">An instance of extensible type.</param>
    /// <param name="augendRowsIndexes">An array of row indexes of the <paramref name="augend"/>.</param>
    /// <param name="augendColumnsIndexes">An array of rcolumn indexes of the <paramref name="augend"/>.</param>
    /// <param name="addend">An instance of another <see cref="RMFlattenDenseMatrix{T}"/>.</param>
    /// <param name="addendFactor">A factor value for <paramref name="addend"/>.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="augend"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="augendRowsIndexes"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="augendColumnsIndexes"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="addend"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Add(this RMFlattenDenseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, RMFlattenDenseMatrix<double> addend, double addendFactor)
    {
        if (augend == null)
            throw new ArgumentNullException("augend");
        if (augendRowsIndexes == null)
            throw new ArgumentNullException("augendRowsIndexes");
        if (augendColumnsIndexes == null)
            throw new ArgumentNullException("augendColumnsIndexes");
        if (addend == null)
            throw new ArgumentNullException("addend");

        int augendRowsCount = augend.RowsCount;
        int augendColumnsCount = augend.ColumnsCount;

        var augendValues = augend.Values;
        var addendValues = addend.Values;
        int addendColumnsCount = addend.ColumnsCount;

        // Same mapping rules as the unscaled overload: addend cell (i, j) goes to augend cell
        // (augendRowsIndexes[i], augendColumnsIndexes[j]).
        int maximalNumberOfColumns = Math.Min(augendColumnsIndexes.Length, addendColumnsCount);
        int maximalNumberOfRows = Math.Min(augendRowsIndexes.Length, addend.RowsCount);
        for (int rowIndex = 0; rowIndex < maximalNumberOfRows; rowIndex++)
        {
            int augendRowIndex = augendRowsIndexes[rowIndex];
            if (augendRowIndex < 0 || augendRowsCount <= augendRowIndex)
            {
                var message = String.Format(CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", rowIndex);
                throw new ElementIndexIsOutOfRangeException(message, augendRowIndex, 0, augendRowsCount - 1);
            }

            int augendRowOffset = augendRowIndex * augendColumnsCount;
            int addendRowOffset = rowIndex * addendColumnsCount;

            for (int columnIndex = 0, addendElementIndex = addendRowOffset; columnIndex < maximalNumberOfColumns; columnIndex++, addendElementIndex++)
            {
                int augendColumnIndex = augendColumnsIndexes[columnIndex];
                if (augendColumnIndex < 0 || augendColumnsCount <= augendColumnIndex)
                {
                    var message = String.Format(CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", columnIndex);
                    throw new ElementIndexIsOutOfRangeException(message, augendColumnIndex, 0, augendColumnsCount - 1);
                }

                int augendElementIndex = augendRowOffset + augendColumnIndex;
                // With addendFactor 2 and an addend cell of 1, the mapped augend cell grows by 2.
                augendValues[augendElementIndex] += (addendFactor * addendValues[addendElementIndex]);
            }
        }
    }

    #endregion

    #region .Subtract(minuend[.., ..], Matrix<T> subtrahend); methods.

    /// <summary>
    /// Subtracts a <paramref name="subtrahend"/> from a <paramref name="minuend"/> storing a result into <paramref name="minuend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Subtract(new RMFlattenDenseMatrix(2,2) { 0, 0, 0, 0 }, new[]{ 0, 1 }, new[] { 0, 1 }, new RMFlattenDenseMatrix(2,2) { 0, 1, 0, 1 }); // Returns { 0, -1, 0, -1 };
    /// </code>
    /// </example>
    /// <param name="minuend">An instance of extensible type.</param>
    /// <param name="minuendRowsIndexes">An array of row indexes of the <paramref name="minuend"/>.</param>
    /// <param name="minuendColumnsIndexes">An array of rcolumn indexes of the <paramref name="minuend"/>.</param>
    /// <param name="subtrahend">An instance of another <see cref="RMFlattenDenseMatrix{T}"/>.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="minuend"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="minuendRowsIndexes"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="minuendColumnsIndexes"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="subtrahend"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Subtract(this RMFlattenDenseMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, RMFlattenDenseMatrix<double> subtrahend)
    {
        if (minuend == null)
            throw new ArgumentNullException("minuend");
        if (minuendRowsIndexes == null)
            throw new ArgumentNullException("minuendRowsIndexes");
        if (minuendColumnsIndexes == null)
            throw new ArgumentNullException("minuendColumnsIndexes");
        if (subtrahend == null)
            throw new ArgumentNullException("subtrahend");

        int minuendRowsCount = minuend.RowsCount;
        int minuendColumnsCount = minuend.ColumnsCount;

        var minuendValues = minuend.Values;
        var subtrahendValues = subtrahend.Values;
        int subtrahendColumnsCount = subtrahend.ColumnsCount;

        // Subtrahend cell (i, j) is subtracted from minuend cell (minuendRowsIndexes[i],
        // minuendColumnsIndexes[j]). Entries beyond the shorter size are ignored.
        int maximalNumberOfColumns = Math.Min(minuendColumnsIndexes.Length, subtrahendColumnsCount);
        int maximalNumberOfRows = Math.Min(minuendRowsIndexes.Length, subtrahend.RowsCount);
        for (int rowIndex = 0; rowIndex < maximalNumberOfRows; rowIndex++)
        {
            int minuendRowIndex = minuendRowsIndexes[rowIndex];
            // A bad row index throws only after the earlier rows have been updated, so the minuend
            // may be left partly changed.
            if (minuendRowIndex < 0 || minuendRowsCount <= minuendRowIndex)
            {
                var message = String.Format(CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", rowIndex);
                throw new ElementIndexIsOutOfRangeException(message, minuendRowIndex, 0, minuendRowsCount - 1);
            }

            int minuendRowOffset = minuendRowIndex * minuendColumnsCount;
            int subtrahendRowOffset = rowIndex * subtrahendColumnsCount;

            for (int columnIndex = 0, subtrahendElementIndex = subtrahendRowOffset; columnIndex < maximalNumberOfColumns; columnIndex++, subtrahendElementIndex++)
            {
                int minuendColumnIndex = minuendColumnsIndexes[columnIndex];
                if (minuendColumnIndex < 0 || minuendColumnsCount <= minuendColumnIndex)
                {
                    var message = String.Format(CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", columnIndex);
                    throw new ElementIndexIsOutOfRangeException(message, minuendColumnIndex, 0, minuendColumnsCount - 1);
                }

                int minuendElementIndex = minuendRowOffset + minuendColumnIndex;
                // A repeated index subtracts more than once from the same minuend cell.
                minuendValues[minuendElementIndex] -= subtrahendValues[subtrahendElementIndex];
            }
        }
    }

    /// <summary>
    /// Subtracts a <paramref name="subtrahend"/> from a <paramref name="minuend"/> storing a result into <paramref name="minuend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleRMFlattenDenseMatrixExtensions.Subtract(new RMFlattenDenseMatrix(2,2) { 0, 0, 0, 0 }, new[]{ 0, 1 }, new[] { 0, 1 }, new RMFlattenDenseMatrix(2,2) { 0, 1, 0, 1 }, 2); // Returns { 0, -2, 0, -2 };
    /// </code>
    /// </example>
    /// <param name="minuend">An instance of extensible type.</param>
    /// <param name="minuendRowsIndexes">An array of row indexes of the <paramref name="minuend"/>.</param>
    /// <param name="minuendColumnsIndexes">An array of rcolumn indexes of the <paramref name="minuend"/>.</param>
    /// <param name="subtrahend">An instance of another <see cref="RMFlattenDenseMatrix{T}"/>.</param>
    /// <param name="subtrahendFactor">A factor value for <paramref name="subtrahend"/>.</param>
    /// <exception cref="ArgumentNullException">
    /// <para>If <paramref name="minuend"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="minuendRowsIndexes"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="minuendColumnsIndexes"/> is a <see langword="null"/>-reference.</para>
    /// <para>-or-</para>
    /// <para>If <paramref name="subtrahend"/> is a <see langword="null"/>-reference.</para>
    /// </exception>
    public static void Subtract(this RMFlattenDenseMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, RMFlattenDenseMatrix<double> subtrahend, double subtrahendFactor)
    {
        if (minuend == null)
            throw new ArgumentNullException("minuend");
        if (minuendRowsIndexes == null)
            throw new ArgumentNullException("minuendRowsIndexes");
        if (minuendColumnsIndexes == null)
            throw new ArgumentNullException("minuendColumnsIndexes");
        if (subtrahend == null)
            throw new ArgumentNullException("subtrahend");

        int minuendRowsCount = minuend.RowsCount;
        int minuendColumnsCount = minuend.ColumnsCount;

        var minuendValues = minuend.Values;
        var subtrahendValues = subtrahend.Values;
        int subtrahendColumnsCount = subtrahend.ColumnsCount;

        // Same mapping and partial-update rules as the unscaled indexed Subtract.
        int maximalNumberOfColumns = Math.Min(minuendColumnsIndexes.Length, subtrahendColumnsCount);
        int maximalNumberOfRows = Math.Min(minuendRowsIndexes.Length, subtrahend.RowsCount);
        for (int rowIndex = 0; rowIndex < maximalNumberOfRows; rowIndex++)
        {
            int minuendRowIndex = minuendRowsIndexes[rowIndex];
            if (minuendRowIndex < 0 || minuendRowsCount <= minuendRowIndex)
            {
                var message = String.Format(CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", rowIndex);
                throw new ElementIndexIsOutOfRangeException(message, minuendRowIndex, 0, minuendRowsCount - 1);
            }

            int minuendRowOffset = minuendRowIndex * minuendColumnsCount;
            int subtrahendRowOffset = rowIndex * subtrahendColumnsCount;

            for (int columnIndex = 0, subtrahendElementIndex = subtrahendRowOffset; columnIndex < maximalNumberOfColumns; columnIndex++, subtrahendElementIndex++)
            {
                int minuendColumnIndex = minuendColumnsIndexes[columnIndex];
                if (minuendColumnIndex < 0 || minuendColumnsCount <= minuendColumnIndex)
                {
                    var message = String.Format(CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", columnIndex);
                    throw new ElementIndexIsOutOfRangeException(message, minuendColumnIndex, 0, minuendColumnsCount - 1);
                }

                int minuendElementIndex = minuendRowOffset + minuendColumnIndex;
                // With subtrahendFactor 2 and a subtrahend cell of 1, the mapped minuend cell
                // drops by 2.
                minuendValues[minuendElementIndex] -= (subtrahendFactor * subtrahendValues[subtrahendElementIndex]);
            }
        }
    }

    #endregion
}
}

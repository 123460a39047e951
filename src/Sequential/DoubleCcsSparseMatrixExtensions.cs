/*
 * Extension methods for a compressed-column sparse matrix of doubles. One method multiplies the
 * matrix by a dense vector, and the others add or subtract a dense submatrix in place, with or
 * without a scale factor, at positions chosen by a row index map and a column index map. All the
 * add and subtract methods work the same way. Each source column is mapped to a target column,
 * which gives that column's stored range. Each source row is then found in that range by a forward
 * scan, and a target outside the stored pattern raises ReadOnlyMatrixElementException. The two
 * dense layouts differ only in how a source element is addressed.
 */
using LanneRen.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;
using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
  /// <summary>
  /// Extension methods for class CcsSparseMatrix&lt;double&gt;.
  /// </summary>
  public static class DoubleCcsSparseMatrixExtensions
  {
    #region CcsSparseMatrix<double>*DenseVector extern multiplication

    /// <summary>
    /// Vynásobí matici vektorem.
    /// </summary>
    /// <param name="multiplicand">Násobenec.</param>
    /// <param name="multiplier">Násobitel.</param>
    /// <param name="result">Součin.</param>
    public static void Multiply(this CcsSparseMatrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result)
    {
      // All three arguments are checked before any is read, so a missing argument leaves result
      // untouched and uncleared.
      if (multiplicand == null)
      {
        throw new ArgumentNullException("multiplicand");
      }
      if (multiplier == null)
      {
        throw new ArgumentNullException("multiplier");
      }
      if (result == null)
      {
        throw new ArgumentNullException("result");
      }

      // For column c the stored entries sit at indexes ColumnsBegins[c] up to, but not including,
      // ColumnsBegins[c + 1] in RowsIndexes and Values. ColumnsBegins therefore needs at least one
      // more entry than there are columns.
      var columnsBegins = multiplicand.ColumnsBegins;
      var rowsIndexes = multiplicand.RowsIndexes;
      var multiplicandValues = multiplicand.Values;

      var multiplierValues = multiplier.Values;

      var resultValues = result.Values;
      // Clearing is required because the loop below only accumulates with +=. Without it, the
      // product would be added onto whatever result held before the call.
      result.Clear();

      // Both bounds are clipped to the vector lengths, so mismatched sizes never throw. Rows past
      // result.Length are dropped, and columns past multiplier.Length act as if multiplied by
      // zero. Example: a 4×5 matrix with a result of length 3 and a multiplier of length 2 uses
      // only rows 0–2 and columns 0–1.
      var multiplicandRowsCount = Math.Min(multiplicand.RowsCount, result.Length);
      var multiplicandColumnCount = Math.Min(multiplicand.ColumnsCount, multiplier.Length);
      // The matrix is walked column by column. Each stored entry of column c is scaled by
      // multiplier[c] and scattered into result at that entry's row, which follows the storage
      // order and needs no search.
      for (var columnIndex = 0; columnIndex < multiplicandColumnCount; columnIndex++)
      {
        var columnMultiplierValue = multiplierValues[columnIndex];

        var valueIndex = columnsBegins[columnIndex];
        var columnEnd = columnsBegins[columnIndex + 1];
        while (valueIndex < columnEnd)
        {
          var rowIndex = rowsIndexes[valueIndex];
          // The break assumes that row indexes within a column ascend, so the first row at or past
          // the limit ends that column. Example: a column storing rows {0, 2, 5} with
          // result.Length 3 accumulates rows 0 and 2, and row 5 stops the scan.
          if (multiplicandRowsCount <= rowIndex)
          {
            break;
          }

          // Example: multiplier[1] = 3 and column 1 stores 2.0 at row 4, so result[4] grows by
          // 6.0. Several columns with entries in the same row all add into that result element.
          resultValues[rowIndex] += (columnMultiplierValue * multiplicandValues[valueIndex]);

          valueIndex++;
        }
      }
    }

    #endregion

    #region CcsSparseMatrix<double>*CMDenseMatrix<double> Inner addition

    /// <summary>
    /// Přičte k matici specifikovanou submatici.
    /// </summary>
    /// <param name="augend">Sčítanec.</param>
    /// <param name="augendRowsIndexes">Indexy sítanců řádků pro sčítanou matici.</param>
    /// <param name="augendColumnsIndexes">Indexy sítanců sloupců pro sčítanou matici.</param>
    /// <param name="addend">Přičítaná matice.</param>
    public static void Add(this CcsSparseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, CMDenseMatrix<double> addend)
    {
      // Every argument is checked before anything is read or written. After these checks, a
      // failure raises an index-range or pattern exception partway through, and the entries
      // updated before it keep their new values.
      if (augend == null)
      {
        throw new ArgumentNullException("augend");
      } 
      if (augendRowsIndexes == null)
      {
        throw new ArgumentNullException("augendRowsIndexes");
      }
      if (augendColumnsIndexes == null)
      {
        throw new ArgumentNullException("augendColumnsIndexes");
      }
      if (addend == null)
      {
        throw new ArgumentNullException("addend");
      }

      // Source augend
      var augendRowsCount = augend.RowsCount;
      var augendColumnsCount = augend.ColumnsCount;
      var augendColumnsBegins = augend.ColumnsBegins;
      var augendMatrixRowsIndexes = augend.RowsIndexes;
      var augendValues = augend.Values;

      // Source addend
      var addendValues = addend.Values;
     
      // The submatrix size is the smaller of each index map's length and the addend's extent, so
      // surplus map entries or surplus addend rows and columns are ignored. Example: three row
      // indexes and a 2-row addend give maxrow 2, and the third row index is never used or
      // range-checked.
      var maxrow = Math.Min(augendRowsIndexes.Length, addend.RowsCount);
      var maxColumn = Math.Min(augendColumnsIndexes.Length, addend.ColumnsCount);
      // Addend column j goes to augend column augendColumnsIndexes[j], and addend row i goes to
      // augend row augendRowsIndexes[i]. A duplicate index in either map adds into the same stored
      // entry more than once.
      for (var columnIndex = 0; columnIndex < maxColumn; columnIndex++)
      {
        // Source augend
        var augendColumnIndex = augendColumnsIndexes[columnIndex];
        // The column index is checked before it is used to index ColumnsBegins. A bad value
        // therefore raises a range exception that names its position in the map, with the allowed
        // range 0 to ColumnsCount - 1.
        if ((0 > augendColumnIndex) || (augendColumnsCount <= augendColumnIndex))
        {
          throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", columnIndex), augendColumnIndex, 0, augendColumnsCount - 1);
        }

        // The target column's stored range is fixed once here and reused by every row lookup of
        // this addend column.
        var augendColumnBegin = augendColumnsBegins[augendColumnIndex];
        var augendColumnEnd = augendColumnsBegins[augendColumnIndex + 1];

        // CMDenseMatrix values are indexed first by column and then by row. This line takes addend
        // column j once, and the row loop indexes into it.
        var partResult = addendValues[columnIndex];

        // Source addend
        for (var rowIndex = 0; rowIndex < maxrow; rowIndex++)
        {
          // Source augend
          var augendRowIndex = augendRowsIndexes[rowIndex];
          // Row indexes are range-checked only on the first column's pass. The same row map serves
          // every later column, so one check covers all of them. With maxColumn 0 the loop never
          // runs and no row index is checked.
          if ((0 == columnIndex) && ((0 > augendRowIndex) || (augendRowsCount <= augendRowIndex)))
          {
            throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", rowIndex), augendRowIndex, 0, augendRowsCount - 1);
          }

          // A linear search starts at the column's first entry and stops at the first stored entry
          // whose row is not below the target. It relies on ascending row indexes within the
          // column. Example: with stored rows {1, 4, 7}, a target of 4 stops one entry past the
          // start and a target of 5 stops at 7.
          var augendValueIndex = augendColumnBegin;
          while ((augendValueIndex < augendColumnEnd) && (augendMatrixRowsIndexes[augendValueIndex] < augendRowIndex))
          {
            augendValueIndex++;
          }
          // Only positions already stored can change. If the scan ran off the column end or
          // stopped on a different row, the element lies outside the sparsity pattern, and the
          // method throws instead of inserting it. RowsIndexes and ColumnsBegins are never
          // modified. In the example above, a target of 5 stops on row 7 and throws.
          if ((augendValueIndex == augendColumnEnd) || (augendMatrixRowsIndexes[augendValueIndex] != augendRowIndex))
          {
            throw new ReadOnlyMatrixElementException("augend", augendRowIndex, augendColumnIndex);
          }

          // Each row lookup restarts at the column beginning, so the work per column is roughly
          // the number of mapped rows times the stored entries scanned.
          augendValues[augendValueIndex] += partResult[rowIndex];
        }
      }
    }

    /// <summary>
    /// Přičte k matici specifikovanou submatici, kterou vynásobí zadaným scíslem.
    /// </summary>
    /// <param name="augend">Sčítanec.</param>
    /// <param name="augendRowsIndexes">Indexy sítanců řádků pro sčítanou matici.</param>
    /// <param name="augendColumnsIndexes">Indexy sítanců sloupců pro sčítanou matici.</param>
    /// <param name="addend">Přičítaná matice.</param>
    /// <param name="addendFactor">Číslo, kterým se submatrice přičítané matice přenásobí před přičtením do sčítance.</param>
    public static void Add(this CcsSparseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, CMDenseMatrix<double> addend, double addendFactor)
    {
      // This follows the same path as the unscaled CMDenseMatrix overload, with the same argument
      // checks, clipping, index mapping and pattern lookup. Only the amount added to each stored
      // entry differs.
      if (augend == null)
      {
        throw new ArgumentNullException("augend");
      }
      if (augendRowsIndexes == null)
      {
        throw new ArgumentNullException("augendRowsIndexes");
      }
      if (augendColumnsIndexes == null)
      {
        throw new ArgumentNullException("augendColumnsIndexes");
      }
      if (addend == null)
      {
        throw new ArgumentNullException("addend");
      }

      // Source augend
      var augendRowsCount = augend.RowsCount;
      var augendColumnsCount = augend.ColumnsCount;
      var augendColumnsBegins = augend.ColumnsBegins;
      var augendMatrixRowsIndexes = augend.RowsIndexes;
      var augendValues = augend.Values;

      // Source addend
      var addendValues = addend.Values;

      // The clipping rule is the same as in the unscaled overload: the shorter of each map and the
      // matching addend dimension sets the loop bound.
      var maxrow = Math.Min(augendRowsIndexes.Length, addend.RowsCount);
      var maxColumn = Math.Min(augendColumnsIndexes.Length, addend.ColumnsCount);
      for (var columnIndex = 0; columnIndex < maxColumn; columnIndex++)
      {
        // Source augend
        var augendColumnIndex = augendColumnsIndexes[columnIndex];
        if ((0 > augendColumnIndex) || (augendColumnsCount <= augendColumnIndex))
        {
          throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", columnIndex), augendColumnIndex, 0, augendColumnsCount - 1);
        }

        var augendColumnBegin = augendColumnsBegins[augendColumnIndex];
        var augendColumnEnd = augendColumnsBegins[augendColumnIndex + 1];

        var partResult = addendValues[columnIndex];

        // Source addend
        for (var rowIndex = 0; rowIndex < maxrow; rowIndex++)
        {
          // Source augend
          var augendRowIndex = augendRowsIndexes[rowIndex];
          // Row indexes are validated once, on the first column's pass, because the row map does
          // not change between columns.
          if ((0 == columnIndex) && ((0 > augendRowIndex) || (augendRowsCount <= augendRowIndex)))
          {
            throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", rowIndex), augendRowIndex, 0, augendRowsCount - 1);
          }

          var augendValueIndex = augendColumnBegin;
          while ((augendValueIndex < augendColumnEnd) && (augendMatrixRowsIndexes[augendValueIndex] < augendRowIndex))
          {
            augendValueIndex++;
          }
          // A zero factor still requires every mapped target to exist in the pattern. A missing
          // entry throws even though nothing would be added to it.
          if ((augendValueIndex == augendColumnEnd) || (augendMatrixRowsIndexes[augendValueIndex] != augendRowIndex))
          {
            throw new ReadOnlyMatrixElementException("augend", augendRowIndex, augendColumnIndex);
          }

          // The scaling is applied per element at the moment of addition, so the addend itself is
          // not modified. Example: a factor of 0.5 and an addend value of 4.0 add 2.0 to the
          // stored entry.
          augendValues[augendValueIndex] += (addendFactor * partResult[rowIndex]);
        }
      }
    }
    #endregion

    #region CcsSparseMatrix<double>*CMFlattenDenseMatrix<double> Inner addition

    /// <summary>
    /// Přičte k matici specifikovanou submatici.
    /// </summary>
    /// <param name="augend">Sčítanec.</param>
    /// <param name="augendRowsIndexes">Indexy sítanců řádků pro sčítanou matici.</param>
    /// <param name="augendColumnsIndexes">Indexy sítanců sloupců pro sčítanou matici.</param>
    /// <param name="addend">Přičítaná matice.</param>
    public static void Add(this CcsSparseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, CMFlattenDenseMatrix<double> addend)
    {
      // This overload uses the same algorithm as the CMDenseMatrix version. The difference is that
      // the addend holds all its values in one array in column-major order.
      if (augend == null)
      {
        throw new ArgumentNullException("augend");
      } 
      if (augendRowsIndexes == null)
      {
        throw new ArgumentNullException("augendRowsIndexes");
      }
      if (augendColumnsIndexes == null)
      {
        throw new ArgumentNullException("augendColumnsIndexes");
      }
      if (addend == null)
      {
        throw new ArgumentNullException("addend");
      }

      // Source augend
      var augendRowsCount = augend.RowsCount;
      var augendColumnsCount = augend.ColumnsCount;
      var augendColumnsBegins = augend.ColumnsBegins;
      var augendMatrixRowsIndexes = augend.RowsIndexes;
      var augendValues = augend.Values;

      // Source addend
      var addendRowsCount = addend.RowsCount;
      // The addend's full row count, not maxrow, is the stride between columns in the flat array.
      // A shorter row map therefore still reads each column from the correct offset.
      var addendValues = addend.Values;
     
      var maxrow = Math.Min(augendRowsIndexes.Length, addend.RowsCount);
      var maxColumn = Math.Min(augendColumnsIndexes.Length, addend.ColumnsCount);
      for (var columnIndex = 0; columnIndex < maxColumn; columnIndex++)
      {
        // Source augend
        var augendColumnIndex = augendColumnsIndexes[columnIndex];
        if ((0 > augendColumnIndex) || (augendColumnsCount <= augendColumnIndex))
        {
          throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", columnIndex), augendColumnIndex, 0, augendColumnsCount - 1);
        }

        var augendColumnBegin = augendColumnsBegins[augendColumnIndex];
        var augendColumnEnd = augendColumnsBegins[augendColumnIndex + 1];

        // Source addend
        for (var rowIndex = 0; rowIndex < maxrow; rowIndex++)
        {
          // Source augend
          var augendRowIndex = augendRowsIndexes[rowIndex];
          if ((0 == columnIndex) && ((0 > augendRowIndex) || (augendRowsCount <= augendRowIndex)))
          {
            throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", rowIndex), augendRowIndex, 0, augendRowsCount - 1);
          }

          var augendValueIndex = augendColumnBegin;
          // This is the same ascending-row scan as in the other overloads, restarted from the
          // column beginning for each mapped row.
          while ((augendValueIndex < augendColumnEnd) && (augendMatrixRowsIndexes[augendValueIndex] < augendRowIndex))
          {
            augendValueIndex++;
          }
          if ((augendValueIndex == augendColumnEnd) || (augendMatrixRowsIndexes[augendValueIndex] != augendRowIndex))
          {
            throw new ReadOnlyMatrixElementException("augend", augendRowIndex, augendColumnIndex);
          }

          // The offset is column * RowsCount + row. Example: an addend with 3 rows, column 1 and
          // row 2 reads flat index 1 * 3 + 2 = 5.
          augendValues[augendValueIndex] += addendValues[(columnIndex * addendRowsCount) + rowIndex];
        }
      }
    }

    /// <summary>
    /// Přičte k matici specifikovanou submatici, kterou vynásobí zadaným scíslem.
    /// </summary>
    /// <param name="augend">Sčítanec.</param>
    /// <param name="augendRowsIndexes">Indexy sítanců řádků pro sčítanou matici.</param>
    /// <param name="augendColumnsIndexes">Indexy sítanců sloupců pro sčítanou matici.</param>
    /// <param name="addend">Přičítaná matice.</param>
    /// <param name="addendFactor">Číslo, kterým se submatrice přičítané matice přenásobí před přičtením do sčítance.</param>
    public static void Add(this CcsSparseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, CMFlattenDenseMatrix<double> addend, double addendFactor)
    {
      // This overload combines the flat column-major addressing of the previous one with the
      // per-element scaling of the scaled CMDenseMatrix overload.
      if (augend == null)
      {
        throw new ArgumentNullException("augend");
      } 
      if (augendRowsIndexes == null)
      {
        throw new ArgumentNullException("augendRowsIndexes");
      }
      if (augendColumnsIndexes == null)
      {
        throw new ArgumentNullException("augendColumnsIndexes");
      }
      if (addend == null)
      {
        throw new ArgumentNullException("addend");
      }

      // Source augend
      var augendRowsCount = augend.RowsCount;
      var augendColumnsCount = augend.ColumnsCount;
      var augendColumnsBegins = augend.ColumnsBegins;
      var augendMatrixRowsIndexes = augend.RowsIndexes;
      var augendValues = augend.Values;

      // Source addend
      var addendRowsCount = addend.RowsCount;
      // The stride is the addend's own row count, independent of how many rows the map selects.
      var addendValues = addend.Values;

      var maxrow = Math.Min(augendRowsIndexes.Length, addend.RowsCount);
      var maxColumn = Math.Min(augendColumnsIndexes.Length, addend.ColumnsCount);
      for (var columnIndex = 0; columnIndex < maxColumn; columnIndex++)
      {
        // Source augend
        var augendColumnIndex = augendColumnsIndexes[columnIndex];
        if ((0 > augendColumnIndex) || (augendColumnsCount <= augendColumnIndex))
        {
          throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", columnIndex), augendColumnIndex, 0, augendColumnsCount - 1);
        }

        var augendColumnBegin = augendColumnsBegins[augendColumnIndex];
        var augendColumnEnd = augendColumnsBegins[augendColumnIndex + 1];

        // Source addend
        for (var rowIndex = 0; rowIndex < maxrow; rowIndex++)
        {
          // Source augend
          var augendRowIndex = augendRowsIndexes[rowIndex];
          if ((0 == columnIndex) && ((0 > augendRowIndex) || (augendRowsCount <= augendRowIndex)))
          {
            throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", rowIndex), augendRowIndex, 0, augendRowsCount - 1);
          }

          var augendValueIndex = augendColumnBegin;
          while ((augendValueIndex < augendColumnEnd) && (augendMatrixRowsIndexes[augendValueIndex] < augendRowIndex))
          {
            augendValueIndex++;
          }
          if ((augendValueIndex == augendColumnEnd) || (augendMatrixRowsIndexes[augendValueIndex] != augendRowIndex))
          {
            throw new ReadOnlyMatrixElementException("augend", augendRowIndex, augendColumnIndex);
          }

          // Example: an addend with 2 rows, a factor of -1, column 2 and row 0 reads flat index 4,
          // and that value is subtracted from the target entry.
          augendValues[augendValueIndex] += (addendFactor * addendValues[(columnIndex * addendRowsCount) + rowIndex]);
        }
      }
    }

    #endregion

    #region CcsSparseMatrix<double>*CMDenseMatrix<double> Inner subtraction

    /// <summary>
    /// Odečte od matice specifikovanou submatici.
    /// </summary>
    /// <param name="minuend">Menšenec.</param>
    /// <param name="minuendRowsIndexes">Indexy řádků menšence.</param>
    /// <param name="minuendColumnsIndexes">Indexy sloupců menšence.</param>
    /// <param name="subtrahend">Odečítaná matice.</param>
    public static void Subtract(this CcsSparseMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, CMDenseMatrix<double> subtrahend)
    {
      // This mirrors the unscaled CMDenseMatrix addition with the minuend as the target and -= in
      // place of +=. The same clipping, range and pattern rules apply.
      if (minuend == null)
      {
        throw new ArgumentNullException("minuend");
      }
      if (minuendRowsIndexes == null)
      {
        throw new ArgumentNullException("minuendRowsIndexes");
      }
      if (minuendColumnsIndexes == null)
      {
        throw new ArgumentNullException("minuendColumnsIndexes");
      }
      if (subtrahend == null)
      {
        throw new ArgumentNullException("subtrahend");
      }

      // Source minuend
      var minuendRowsCount = minuend.RowsCount;
      var minuendColumnsCount = minuend.ColumnsCount;
      var minuendColumnsBegins = minuend.ColumnsBegins;
      var minuendMatrixRowsIndexes = minuend.RowsIndexes;
      var minuendValues = minuend.Values;

      // Source subtrahend
      var subtrahendValues = subtrahend.Values;

      // Surplus entries in either minuend index map, or surplus subtrahend rows and columns, fall
      // outside these bounds and are ignored.
      var maxrow = Math.Min(minuendRowsIndexes.Length, subtrahend.RowsCount);
      var maxColumn = Math.Min(minuendColumnsIndexes.Length, subtrahend.ColumnsCount);
      for (var columnIndex = 0; columnIndex < maxColumn; columnIndex++)
      {
        // Source minuend
        var minuendColumnIndex = minuendColumnsIndexes[columnIndex];
        if ((0 > minuendColumnIndex) || (minuendColumnsCount <= minuendColumnIndex))
        {
          throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", columnIndex), minuendColumnIndex, 0, minuendColumnsCount - 1);
        }

        var minuendColumnBegin = minuendColumnsBegins[minuendColumnIndex];
        var minuendColumnEnd = minuendColumnsBegins[minuendColumnIndex + 1];

        // This takes subtrahend column j once, using the same column-then-row indexing as the
        // CMDenseMatrix addition.
        var subtrahendColumnValues = subtrahendValues[columnIndex];
        // Source subtrahend
        for (var rowIndex = 0; rowIndex < maxrow; rowIndex++)
        {
          // Source minuend
          var minuendRowIndex = minuendRowsIndexes[rowIndex];
          // Row indexes are validated only while processing the first column, because the row map
          // is shared by every column.
          if ((0 == columnIndex) && ((0 > minuendRowIndex) || (minuendRowsCount <= minuendRowIndex)))
          {
            throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", rowIndex), minuendRowIndex, 0, minuendRowsCount - 1);
          }

          var minuendValueIndex = minuendColumnBegin;
          while ((minuendValueIndex < minuendColumnEnd) && (minuendMatrixRowsIndexes[minuendValueIndex] < minuendRowIndex))
          {
            minuendValueIndex++;
          }
          // Subtraction cannot create an entry either. A target outside the stored pattern throws,
          // naming the minuend and the target row and column.
          if ((minuendValueIndex == minuendColumnEnd) || (minuendMatrixRowsIndexes[minuendValueIndex] != minuendRowIndex))
          {
            throw new ReadOnlyMatrixElementException("minuend", minuendRowIndex, minuendColumnIndex);
          }

          // Example: a stored value of 5.0 and a subtrahend entry of 2.0 leave 3.0.
          minuendValues[minuendValueIndex] -= subtrahendColumnValues[rowIndex];
        }
      }
    }

    /// <summary>
    /// Odečte od matice specifikovanou submatici, kterou vynásobí zadaným scíslem.
    /// </summary>
    /// <param name="minuend">Menšenec.</param>
    /// <param name="minuendRowsIndexes">Indexy řádků menšence.</param>
    /// <param name="minuendColumnsIndexes">Indexy sloupců menšence.</param>
    /// <param name="subtrahend">Odečítaná matice.</param>
    /// <param name="subtrahendFactor">Číslo, kterým se submatrice odečítané matice přenásobí před odečtením od menšence.</param>
    public static void Subtract(this CcsSparseMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, CMDenseMatrix<double> subtrahend, double subtrahendFactor)
    {
      // This follows the same path as the unscaled CMDenseMatrix subtraction. The factor only
      // changes the amount removed from each stored entry.
      if (minuend == null)
      {
        throw new ArgumentNullException("minuend");
      }
      if (minuendRowsIndexes == null)
      {
        throw new ArgumentNullException("minuendRowsIndexes");
      }
      if (minuendColumnsIndexes == null)
      {
        throw new ArgumentNullException("minuendColumnsIndexes");
      }
      if (subtrahend == null)
      {
        throw new ArgumentNullException("subtrahend");
      }

      // Source minuend
      var minuendRowsCount = minuend.RowsCount;
      var minuendColumnsCount = minuend.ColumnsCount;
      var minuendColumnsBegins = minuend.ColumnsBegins;
      var minuendMatrixRowsIndexes = minuend.RowsIndexes;
      var minuendValues = minuend.Values;

      // Source subtrahend
      var subtrahendValues = subtrahend.Values;

      // The loop bounds come from the same clipping as the other overloads.
      var maxrow = Math.Min(minuendRowsIndexes.Length, subtrahend.RowsCount);
      var maxColumn = Math.Min(minuendColumnsIndexes.Length, subtrahend.ColumnsCount);
      for (var columnIndex = 0; columnIndex < maxColumn; columnIndex++)
      {
        // Source minuend
        var minuendColumnIndex = minuendColumnsIndexes[columnIndex];
        if ((0 > minuendColumnIndex) || (minuendColumnsCount <= minuendColumnIndex))
        {
          throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", columnIndex), minuendColumnIndex, 0, minuendColumnsCount - 1);
        }

        var minuendColumnBegin = minuendColumnsBegins[minuendColumnIndex];
        var minuendColumnEnd = minuendColumnsBegins[minuendColumnIndex + 1];

        var subtrahendColumnValues = subtrahendValues[columnIndex];
        // Source subtrahend
        for (var rowIndex = 0; rowIndex < maxrow; rowIndex++)
        {
          // Source minuend
          var minuendRowIndex = minuendRowsIndexes[rowIndex];
          if ((0 == columnIndex) && ((0 > minuendRowIndex) || (minuendRowsCount <= minuendRowIndex)))
          {
            throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", rowIndex), minuendRowIndex, 0, minuendRowsCount - 1);
          }

          var minuendValueIndex = minuendColumnBegin;
          while ((minuendValueIndex < minuendColumnEnd) && (minuendMatrixRowsIndexes[minuendValueIndex] < minuendRowIndex))
          {
            minuendValueIndex++;
          }
          // The exception is raised even with a zero factor, because the target must exist before
          // any value is applied.
          if ((minuendValueIndex == minuendColumnEnd) || (minuendMatrixRowsIndexes[minuendValueIndex] != minuendRowIndex))
          {
            throw new ReadOnlyMatrixElementException("minuend", minuendRowIndex, minuendColumnIndex);
          }

          // Example: a factor of 2.0 and a subtrahend entry of 1.5 reduce the stored value by 3.0.
          // A negative factor turns the step into an addition.
          minuendValues[minuendValueIndex] -= (subtrahendFactor * subtrahendColumnValues[rowIndex]);
        }
      }
    }

    #endregion

    #region CcsSparseMatrix<double>*CMFlattenDenseMatrix<double> Inner subtraction

    /// <summary>
    /// Odečte od matice specifikovanou submatici.
    /// </summary>
    /// <param name="minuend">Menšenec.</param>
    /// <param name="minuendRowsIndexes">Indexy řádků menšence.</param>
    /// <param name="minuendColumnsIndexes">Indexy sloupců menšence.</param>
    /// <param name="subtrahend">Odečítaná matice.</param>
    public static void Subtract(this CcsSparseMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, CMFlattenDenseMatrix<double> subtrahend)
    {
      // This is the flat column-major counterpart of the unscaled CMDenseMatrix subtraction,
      // sharing its lookup and its exceptions.
      if (minuend == null)
      {
        throw new ArgumentNullException("minuend");
      }
      if (minuendRowsIndexes == null)
      {
        throw new ArgumentNullException("minuendRowsIndexes");
      }
      if (minuendColumnsIndexes == null)
      {
        throw new ArgumentNullException("minuendColumnsIndexes");
      }
      if (subtrahend == null)
      {
        throw new ArgumentNullException("subtrahend");
      }

      // Source minuend
      var minuendRowsCount = minuend.RowsCount;
      var minuendColumnsCount = minuend.ColumnsCount;
      var minuendColumnsBegins = minuend.ColumnsBegins;
      var minuendMatrixRowsIndexes = minuend.RowsIndexes;
      var minuendValues = minuend.Values;

      // Source subtrahend
      var subtrahendRowsCount = subtrahend.RowsCount;
      // The subtrahend's full row count is the column stride in the flat array, independent of
      // maxrow.
      var subtrahendValues = subtrahend.Values;

      var maxrow = Math.Min(minuendRowsIndexes.Length, subtrahend.RowsCount);
      var maxColumn = Math.Min(minuendColumnsIndexes.Length, subtrahend.ColumnsCount);
      for (var columnIndex = 0; columnIndex < maxColumn; columnIndex++)
      {
        // Source minuend
        var minuendColumnIndex = minuendColumnsIndexes[columnIndex];
        if ((0 > minuendColumnIndex) || (minuendColumnsCount <= minuendColumnIndex))
        {
          throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", columnIndex), minuendColumnIndex, 0, minuendColumnsCount - 1);
        }

        var minuendColumnBegin = minuendColumnsBegins[minuendColumnIndex];
        var minuendColumnEnd = minuendColumnsBegins[minuendColumnIndex + 1];

        // Source subtrahend
        for (var rowIndex = 0; rowIndex < maxrow; rowIndex++)
        {
          // Source minuend
          var minuendRowIndex = minuendRowsIndexes[rowIndex];
          if ((0 == columnIndex) && ((0 > minuendRowIndex) || (minuendRowsCount <= minuendRowIndex)))
          {
            throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", rowIndex), minuendRowIndex, 0, minuendRowsCount - 1);
          }

          var minuendValueIndex = minuendColumnBegin;
          // This is the same ascending-row scan from the start of the target column, repeated for
          // each mapped row.
          while ((minuendValueIndex < minuendColumnEnd) && (minuendMatrixRowsIndexes[minuendValueIndex] < minuendRowIndex))
          {
            minuendValueIndex++;
          }
          if ((minuendValueIndex == minuendColumnEnd) || (minuendMatrixRowsIndexes[minuendValueIndex] != minuendRowIndex))
          {
            throw new ReadOnlyMatrixElementException("minuend", minuendRowIndex, minuendColumnIndex);
          }

          // Example: a subtrahend with 4 rows, column 2 and row 1 reads flat index 2 * 4 + 1 = 9.
          minuendValues[minuendValueIndex] -= subtrahendValues[(columnIndex * subtrahendRowsCount) + rowIndex];
        }
      }
    }

    /// <summary>
    /// Odečte od matice specifikovanou submatici, kterou vynásobí zadaným scíslem.
    /// </summary>
    /// <param name="minuend">Menšenec.</param>
    /// <param name="minuendRowsIndexes">Indexy řádků menšence.</param>
    /// <param name="minuendColumnsIndexes">Indexy sloupců menšence.</param>
    /// <param name="subtrahend">Odečítaná matice.</param>
    /// <param name="subtrahendFactor">Číslo, kterým se submatrice odečítané matice přenásobí před odečtením od menšence.</param>
    public static void Subtract(this CcsSparseMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, CMFlattenDenseMatrix<double> subtrahend, double subtrahendFactor)
    {
      // This overload combines flat column-major addressing with per-element scaling and removes
      // the result from the stored entries.
      if (minuend == null)
      {
        throw new ArgumentNullException("minuend");
      }
      if (minuendRowsIndexes == null)
      {
        throw new ArgumentNullException("minuendRowsIndexes");
      }
      if (minuendColumnsIndexes == null)
      {
        throw new ArgumentNullException("minuendColumnsIndexes");
      }
      if (subtrahend == null)
      {
        throw new ArgumentNullException("subtrahend");
      }

      // Source minuend
      var minuendRowsCount = minuend.RowsCount;
      var minuendColumnsCount = minuend.ColumnsCount;
      var minuendColumnsBegins = minuend.ColumnsBegins;
      var minuendMatrixRowsIndexes = minuend.RowsIndexes;
      var minuendValues = minuend.Values;

      // Source subtrahend
      var subtrahendRowsCount = subtrahend.RowsCount;
      // The stride between subtrahend columns is RowsCount, so a row map shorter than the
      // subtrahend still lines up each column correctly.
      var subtrahendValues = subtrahend.Values;

      var maxrow = Math.Min(minuendRowsIndexes.Length, subtrahend.RowsCount);
      var maxColumn = Math.Min(minuendColumnsIndexes.Length, subtrahend.ColumnsCount);
      for (var columnIndex = 0; columnIndex < maxColumn; columnIndex++)
      {
        // Source minuend
        var minuendColumnIndex = minuendColumnsIndexes[columnIndex];
        if ((0 > minuendColumnIndex) || (minuendColumnsCount <= minuendColumnIndex))
        {
          throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", columnIndex), minuendColumnIndex, 0, minuendColumnsCount - 1);
        }

        var minuendColumnBegin = minuendColumnsBegins[minuendColumnIndex];
        var minuendColumnEnd = minuendColumnsBegins[minuendColumnIndex + 1];

        // Source subtrahend
        for (var rowIndex = 0; rowIndex < maxrow; rowIndex++)
        {
          // Source minuend
          var minuendRowIndex = minuendRowsIndexes[rowIndex];
          if ((0 == columnIndex) && ((0 > minuendRowIndex) || (minuendRowsCount <= minuendRowIndex)))
          {
            throw new ElementIndexIsOutOfRangeException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", rowIndex), minuendRowIndex, 0, minuendRowsCount - 1);
          }

          var minuendValueIndex = minuendColumnBegin;
          while ((minuendValueIndex < minuendColumnEnd) && (minuendMatrixRowsIndexes[minuendValueIndex] < minuendRowIndex))
          {
            minuendValueIndex++;
          }
          // A missing target throws after the earlier columns and rows have already been reduced,
          // and those changes are kept.
          if ((minuendValueIndex == minuendColumnEnd) || (minuendMatrixRowsIndexes[minuendValueIndex] != minuendRowIndex))
          {
            throw new ReadOnlyMatrixElementException("minuend", minuendRowIndex, minuendColumnIndex);
          }
          
          // Example: a subtrahend with 3 rows, a factor of 0.5, column 1 and row 0 reads flat
          // index 3, and half of that value is removed from the target entry.
          minuendValues[minuendValueIndex] -= (subtrahendFactor * subtrahendValues[(columnIndex * subtrahendRowsCount) + rowIndex]);
        }
      }
    }

    #endregion
  }
}

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
  using LanneRen.Mathematics.LinearAlgebra;

  /// <summary>
  /// CRCS sparse matrix clearable matrix operations provider.
  /// </summary>
  internal sealed class CrcsSparseClearableMatrixOperationsProvider : IClearableMatrixOperationsProvider
  {
    #region Public methods

    /// <summary>
    /// Nastaví všechny hodnoty matice či počítadla matice na výchozí hodnotu.
    /// </summary>
    /// <typeparam name="T">Typ složek matice.</typeparam>
    /// <param name="matrix">Matice či počítadlo matice.</param>
    public void Clear<T>(Matrix<T> matrix)
    {
      // The cast uses "as", so a matrix that is not a CrcsSparseMatrix<T> gives null and Clear
      // throws NullReferenceException.
      var crcsSparseMatrix = matrix as CrcsSparseMatrix<T>;
      crcsSparseMatrix.Clear();
    }

    /// <summary>
    /// Nastaví všechny hodnoty specifikovaného řádku matice či počítadla matice na výchozí hodnotu.
    /// </summary>
    /// <typeparam name="T">Typ složek matice.</typeparam>
    /// <param name="matrix">Matice či počítadlo matice.</param>
    /// <param name="rowIndex">Index vymazávaného řádku.</param>
    public void ClearRow<T>(Matrix<T> matrix, int rowIndex)
    {
      // Same "as" cast rule: any other matrix type fails on the next line with
      // NullReferenceException.
      var crcsSparseMatrix = matrix as CrcsSparseMatrix<T>;
      crcsSparseMatrix.ClearRow(rowIndex);
    }

    /// <summary>
    /// Nastaví všechny hodnoty specifikovaného sloupce matice či počítadla matice na výchozí hodnotu.
    /// </summary>
    /// <typeparam name="T">Typ složek matice.</typeparam>
    /// <param name="matrix">Matice či počítadlo matice.</param>
    /// <param name="columnIndex">Index vymazávaného sloupce.</param>
    public void ClearColumn<T>(Matrix<T> matrix, int columnIndex)
    {
      // Same "as" cast rule: any other matrix type fails on the next line with
      // NullReferenceException.
      var crcsSparseMatrix = matrix as CrcsSparseMatrix<T>;
      crcsSparseMatrix.ClearColumn(columnIndex);
    }

    #endregion
  }
}

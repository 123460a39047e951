namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
  /// <summary>
  /// Double CRCS sparse matrix solvable with triangular matrix operations provider.
  /// </summary>
  internal sealed class DoubleCrcsSparseMatrixSolvableWithTriangularMatrixOperationsProvider : ISolvableWithTriangularMatrixOperationsProvider<double>
  {
    #region Public methods

    /// <summary>
    /// Vyřeší soustavu rovnic A⋅x=b, kde matice A je dolní trojúhelníková.
    /// </summary>
    /// <param name="matrix">Matice A soustavy rovnic.</param>
    /// <param name="rightHandPart">Pravá strana b soustavy rovnic.</param>
    public void SolveWithLowTriangle(Matrix<double> matrix, DenseVector<double> rightHandPart)
    {
      // The cast uses "as", so a matrix that is not a CrcsSparseMatrix<double> becomes null and
      // the next call throws NullReferenceException rather than InvalidCastException. The solve
      // works in place on rightHandPart.
      var crcsSparseMatrix = matrix as CrcsSparseMatrix<double>;
      crcsSparseMatrix.SolveWithLowTriangle(rightHandPart);
    }

    /// <summary>
    /// Vyřeší soustavu rovnic matica x = b, kde matice je dolní trojúhelníková s diagonálou s jedničkami.
    /// </summary>
    /// <param name="matrix">Matice matice položek soustavy.</param>
    /// <param name="rightHandPart">Vektor pravých stran soustavy.</param>
    public void SolveWithLowTriangleAndDiagonal(Matrix<double> matrix, DenseVector<double> rightHandPart)
    {
      // Same "as" cast rule: any other matrix type fails on the next line with
      // NullReferenceException. The solution is written into rightHandPart.
      var crcsSparseMatrix = matrix as CrcsSparseMatrix<double>;
      crcsSparseMatrix.SolveWithLowTriangleAndDiagonal(rightHandPart);
    }

    /// <summary>
    /// Vyřeší soustavu rovnic A⋅x=b, kde matice A je diagonální.
    /// </summary>
    /// <param name="matrix">Matice A soustavy rovnic.</param>
    /// <param name="rightHandPart">Pravá strana b soustavy rovnic.</param>
    public void SolveWithDiagonal(Matrix<double> matrix, DenseVector<double> rightHandPart)
    {
      // Same "as" cast rule: any other matrix type fails on the next line with
      // NullReferenceException.
      var crcsSparseMatrix = matrix as CrcsSparseMatrix<double>;
      crcsSparseMatrix.SolveWithDiagonal(rightHandPart);
    }

    /// <summary>
    /// Vyřeší soustavu rovnic A⋅x=b, kde matice A je horní trojúhelníková.
    /// </summary>
    /// <param name="matrix">Matice A soustavy rovnic.</param>
    /// <param name="rightHandPart">Pravá strana b soustavy rovnic.</param>
    public void SolveWithHighTriangle(Matrix<double> matrix, DenseVector<double> rightHandPart)
    {
      // Same "as" cast rule; rightHandPart holds the solution once the call returns.
      var crcsSparseMatrix = matrix as CrcsSparseMatrix<double>;
      crcsSparseMatrix.SolveWithHighTriangle(rightHandPart);
    }

    /// <summary>
    /// Vyřeší soustavu rovnic matica x = b, kde matice je horní trojúhelníková s diagonálou s jedničkami.
    /// </summary>
    /// <param name="matrix">Matice matice položek soustavy.</param>
    /// <param name="rightHandPart">Vektor pravých stran soustavy.</param>
    public void SolveWithHighTriangleAndDiagonal(Matrix<double> matrix, DenseVector<double> rightHandPart)
    {
      // Same "as" cast rule: any other matrix type fails on the next line with
      // NullReferenceException.
      var crcsSparseMatrix = matrix as CrcsSparseMatrix<double>;
      crcsSparseMatrix.SolveWithHighTriangleAndDiagonal(rightHandPart);
    }

    #endregion
  }
}

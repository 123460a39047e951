using System.Diagnostics.CodeAnalysis;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
/// <summary>
/// Defines provider for basic double-type matrix factor ring operations.
/// </summary>
[SuppressMessage("Microsoft.Style", "StyleCop.CSharp.ReadabilityRules.SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Extension suffix.")]
internal sealed class DoubleDiagonalMatrixRingWithFactorOperationsProvider : IMatrixFactorRingOperationsProvider<double>
{
    #region Implementation of IMatrixFactorRingOperationsProvider<T>.

    /// <summary>
    /// Adds the specified value to the each element of the <paramref name="matrix"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleDiagonalMatrixRingWithFactorOperationsProvider provider = new DoubleDiagonalMatrixRingWithFactorOperationsProvider();
    /// provider.Add(new DiagonalMatrix(2,2) { Diagonal = { 0, 0 } }, 2); // Returns { Diagonal = { 2, 2 } }
    /// </code>
    /// </example>
    /// <param name="matrix">An instance of <see cref="DiagonalMatrix{T}"/>.</param>
    /// <param name="factor">A factor that will be added to the <paramref name="matrix"/>&apos;s elements.</param>
    public void Add(Matrix<double> matrix, double factor)
    {
        // The matrix is expected to be a DiagonalMatrix<double>. Any other type makes the as cast
        // return null, so the next call fails on a null reference.
        DiagonalMatrix<double> diagonalMatrix = matrix as DiagonalMatrix<double>;
        diagonalMatrix.Add(factor);
    } 

    /// <summary>
    /// Multiplies each element of the <paramref name="matrix"/> by the specified factor value.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleDiagonalMatrixRingWithFactorOperationsProvider provider = new DoubleDiagonalMatrixRingWithFactorOperationsProvider();
    /// provider.Multiply(new DiagonalMatrix(2,2) { Diagonal = { 0, 0 } }, 2); // Returns { Diagonal = { 0, 0 } }
    /// </code>
    /// </example>
    /// <param name="matrix">An instance of <see cref="DiagonalMatrix{T}"/>.</param>
    /// <param name="factor">A factor of multiplication.</param>
    public void Multiply(Matrix<double> matrix, double factor)
    {
        // Same rule as Add: only a DiagonalMatrix<double> is accepted, and any other
        // Matrix<double> ends up as null.
        DiagonalMatrix<double> diagonalMatrix = matrix as DiagonalMatrix<double>;
        diagonalMatrix.Multiply(factor);
    }

    #endregion
}
}

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
/// <summary>
/// Provides methods to clone the <see cref="DiagonalMatrix{T}"/>.
/// </summary>
internal sealed class DiagonalCloneableMatrixOperationsProvider : ICloneableMatrixOperationsProvider
{
    #region Implementation of ICloneableMatrixOperationsProvider

    /// <summary>
    /// Creates new <paramref name="source">source</paramref> copy.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DiagonalCloneableMatrixOperationsProvider provider = new DiagonalCloneableMatrixOperationsProvider();
    /// Matrix&lt;double&gt; clone = provider.Clone(new DiagonalMatrix(2,2) { Diagonal = { 1, 2 } });
    /// </code>
    /// </example>
    /// <typeparam name="T">Number-like type.</typeparam>
    /// <param name="source">A source instance of <see cref="Matrix{T}"/>.</param>
    /// <returns>An instance of <see cref="Matrix{T}"/> as copy of a <paramref name="source"/>.</returns>
    public Matrix<T> Clone<T>(Matrix<T> source)
    {
        // Only a DiagonalMatrix<T> source works here; any other Matrix<T> becomes null through the
        // as cast, and calling Clone on it then throws.
        DiagonalMatrix<T> diagonalSource = source as DiagonalMatrix<T>;
        return diagonalSource.Clone();
    }

    #endregion
}
}

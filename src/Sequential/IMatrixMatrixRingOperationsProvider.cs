namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents provider of operations of ring of matrixes with matrix for one pair of matrix
    /// formats; the members are those of <see cref="IRingMatrixOperationsWithMatrixProvider{T}"/>.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public interface IMatrixMatrixRingOperationsProvider<T> : IRingMatrixOperationsWithMatrixProvider<T>
    {
    }
}

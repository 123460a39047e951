namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents provider of operations of ring of matrixes with factor for one matrix format;
    /// the members are those of <see cref="IRingMatrixOperationsWithFactorProvider{T}"/>.
    /// </summary>
    /// <typeparam name="T">The type of matrix elements.</typeparam>
    public interface IMatrixFactorRingOperationsProvider<T> : IRingMatrixOperationsWithFactorProvider<T>
    {
    }
}

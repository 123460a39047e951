namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents provider of cloning of one matrix format, for every element type.
    /// </summary>
    public interface ICloneableMatrixOperationsProvider
    {
        /// <summary>
        /// Returns a new matrix of the same format, size and values as the source.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="source">The matrix to clone.</param>
        /// <returns>The clone.</returns>
        Matrix<T> Clone<T>(Matrix<T> source);
    }
}

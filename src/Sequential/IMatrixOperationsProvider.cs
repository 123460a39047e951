using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents provider of element access to one matrix format, for every element type.
    /// </summary>
    public interface IMatrixOperationsProvider
    {
        /// <summary>
        /// Returns the element from the specified row and column of the matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rowIndex">The zero-based row index.</param>
        /// <param name="columnIndex">The zero-based column index.</param>
        /// <returns>The element.</returns>
        T GetAt<T>(Matrix<T> matrix, Int32 rowIndex, Int32 columnIndex);

        /// <summary>
        /// Sets the element in the specified row and column of the matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The matrix.</param>
        /// <param name="newValue">The new value of element.</param>
        /// <param name="rowIndex">The zero-based row index.</param>
        /// <param name="columnIndex">The zero-based column index.</param>
        void SetAt<T>(Matrix<T> matrix, T newValue, Int32 rowIndex, Int32 columnIndex);
    }
}

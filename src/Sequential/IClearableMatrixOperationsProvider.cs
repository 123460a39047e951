using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents provider of clearing of one matrix format, for every element type.
    /// </summary>
    public interface IClearableMatrixOperationsProvider
    {
        /// <summary>
        /// Sets all elements of the matrix to the default value.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The matrix.</param>
        void Clear<T>(Matrix<T> matrix);

        /// <summary>
        /// Sets all elements of the specified row to the default value.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rowIndex">The zero-based row index.</param>
        void ClearRow<T>(Matrix<T> matrix, Int32 rowIndex);

        /// <summary>
        /// Sets all elements of the specified column to the default value.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The matrix.</param>
        /// <param name="columnIndex">The zero-based column index.</param>
        void ClearColumn<T>(Matrix<T> matrix, Int32 columnIndex);
    }
}

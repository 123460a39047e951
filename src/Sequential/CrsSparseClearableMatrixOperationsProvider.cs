using System.Diagnostics;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents solver of clear operations for the
    /// <see cref="CrsSparseMatrix{T}"/> type.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    /// <preliminary/>
    internal sealed class CrsSparseClearableMatrixOperationsProvider : IClearableMatrixOperationsProvider
    {
        /// <summary>
        /// Clears the specified matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="CrsSparseMatrix{T}"/> object to work with.</param>
        /// <preliminary/>
        public void Clear<T>(Matrix<T> matrix)
        {
            // The "as" cast yields null when the matrix is not a CrsSparseMatrix of the same
            // element type.
            CrsSparseMatrix<T> lowerTypedMatrix = matrix as CrsSparseMatrix<T>;

            // This assert is compiled only into Debug builds. In Release, a wrong type fails with
            // a NullReferenceException on the next call.
            Debug.Assert(lowerTypedMatrix != null);

            lowerTypedMatrix.Clear();
        }
        /// <summary>
        /// Clears the specified row of the specified <see cref="CrsSparseMatrix{T}"/> object.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="CrsSparseMatrix{T}"/> object to work with.</param>
        /// <param name="rowIndex">The index of the row in matrix (zero-based number) to clear.</param>
        /// <preliminary/>
        public void ClearRow<T>(Matrix<T> matrix, int rowIndex)
        {
            // Index checks are left to the typed ClearRow, and none are made here.
            CrsSparseMatrix<T> lowerTypedMatrix = matrix as CrsSparseMatrix<T>;

            Debug.Assert(lowerTypedMatrix != null);

            // The row index is passed through unchanged.
            lowerTypedMatrix.ClearRow(rowIndex);
        }
        /// <summary>
        /// Clears the specified column of the specified <see cref="CrsSparseMatrix{T}"/> object.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="CrsSparseMatrix{T}"/> object to work with.</param>
        /// <param name="columnIndex">The index of the column in matrix (zero-based number) to clear.</param>
        /// <preliminary/>
        public void ClearColumn<T>(Matrix<T> matrix, int columnIndex)
        {
            // Index checks are left to the typed ClearColumn, and none are made here.
            CrsSparseMatrix<T> lowerTypedMatrix = matrix as CrsSparseMatrix<T>;

            Debug.Assert(lowerTypedMatrix != null);

            lowerTypedMatrix.ClearColumn(columnIndex);
        }
    }
}

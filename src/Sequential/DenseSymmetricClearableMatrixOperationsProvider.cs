namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a clearable dense symmetric matrix representation type operation provider.
    /// </summary>
    internal sealed class DenseSymmetricClearableMatrixOperationsProvider : IClearableMatrixOperationsProvider
    {        
         /// <summary>
         /// Clears a dense symmetric <paramref name="matrix"/>.
         /// </summary>
         /// <param name="matrix">
         /// A matrix to clear.
         /// </param>         
         public void Clear<T>(Matrix<T> matrix)
         {
             // A matrix that is not dense symmetric gives null from 'as', and the call below then
             // throws NullReferenceException.
             DenseSymmetricMatrix<T> sourceMatrix = matrix as DenseSymmetricMatrix<T>;
             sourceMatrix.Clear();
         }
         
         /// <summary>
         /// Clears a dense symmetric <paramref name="matrix"/> row at <paramref name="rowIndex"/>.
         /// </summary>
         /// <param name="matrix">
         /// A matrix to clear.
         /// </param>
         /// <param name="rowIndex">
         /// A row to clear index.
         /// </param>
         public void ClearRow<T>(Matrix<T> matrix, int rowIndex)
         {
             DenseSymmetricMatrix<T> sourceMatrix = matrix as DenseSymmetricMatrix<T>;
             // Clearing a row of a symmetric matrix is handled by the matrix itself, which may
             // also clear the matching column.
             sourceMatrix.ClearRow(rowIndex);                        
         }         
         
         /// <summary>
         /// Clears a dense symmetric <paramref name="matrix"/> column at <paramref name="columnIndex"/>.
         /// </summary>
         /// <param name="matrix">
         /// A matrix to clear.
         /// </param>
         /// <param name="columnIndex">
         /// A column to clear index.
         /// </param>
         public void ClearColumn<T>(Matrix<T> matrix, int columnIndex)
         {             
             DenseSymmetricMatrix<T> sourceMatrix = matrix as DenseSymmetricMatrix<T>;
             // The column index is passed unchecked; its range is validated by the matrix's own
             // ClearColumn.
             sourceMatrix.ClearColumn(columnIndex);             
         }
    }
}

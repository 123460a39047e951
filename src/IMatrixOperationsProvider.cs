/*
 * Contract for element reads, writes and clearing on a Matrix<T>.
 */
namespace LanneRen.Mathematics.LinearAlgebra
{
	public interface IMatrixOperationsProvider<T>
	{
		T GetAt(Matrix<T> matrix, int rowIndex, int columnIndex);
		/// <summary>
		/// The new value precedes the row and column indices here.
		/// </summary>
		void SetAt(Matrix<T> matrix, T newValue, int rowIndex, int columnIndex);
		void Clear(Matrix<T> matrix);
	}
}

namespace LanneRen.Mathematics.LinearAlgebra
{
	/// <summary>
	/// Represents provider of operations of ring of matrixes over field with factor.
	/// </summary>
	/// <typeparam name="T">
	/// Type of element of matrix.
	/// </typeparam>
	public interface IRingMatrixOperationsWithFactorProvider<T>
	{
		/// <summary>
		/// Multiplies matrix by factor.
		/// </summary>
		/// <param name="matrix">
		/// Matrix to apply multiplication.
		/// </param>
		/// <param name="factor">
		/// Factor of multiplication.
		/// </param>
		void Multiply(Matrix<T> matrix, T factor);

		/// <summary>
		/// Adds <paramref name="factor"/> to each element of <paramref name="matrix"/>.
		/// </summary>
		/// <param name="matrix">
		/// Matrix to apply addition.
		/// </param>
		/// <param name="factor">
		/// Factor of addition.
		/// </param>
		void Add(Matrix<T> matrix, T factor);
	}
}

namespace LanneRen.Mathematics.LinearAlgebra
{
	/// <summary>
	/// Represents provider of operations of ring of matrixes over field with matrix.
	/// </summary>
	/// <typeparam name="T">
	/// Type of element of matrix.
	/// </typeparam>
	public interface IRingMatrixOperationsWithMatrixProvider<T>
	{
		/// <summary>
		/// Adds augend and addend as result of <c>augend + addend</c> expression.
		/// </summary>
		/// <param name="augend">
		/// Augend that will be replaced with result of addition.
		/// </param>
		/// <param name="addend">
		/// Addend.
		/// </param>
		void Add(Matrix<T> augend, Matrix<T> addend);

		/// <summary>
		/// Adds augend and addend as result of <c>augend * augendFactor + addend</c> expression.
		/// </summary>
		/// <param name="augend">
		/// Augend that will be replaced with result of addition.
		/// </param>
		/// <param name="augendFactor">
		/// Factor of augend.
		/// </param>
		/// <param name="addend">
		/// Addend.
		/// </param>
		void Add(Matrix<T> augend, T augendFactor, Matrix<T> addend);

		/// <summary>
		/// Adds augend and addend as result of <c>augend + addend * addendFactor</c> expression.
		/// </summary>
		/// <param name="augend">
		/// Augend that will be replaced with result of addition.
		/// </param>
		/// <param name="addend">
		/// Addend.
		/// </param>
		/// <param name="addendFactor">
		/// Factor of addend.
		/// </param>
		void Add(Matrix<T> augend, Matrix<T> addend, T addendFactor);

		/// <summary>
		/// Adds augend and addend as result of <c>augend * augendFactor + addend * addendFactor</c> expression.
		/// </summary>
		/// <param name="augend">
		/// Augend that will be replaced with result of addition.
		/// </param>
		/// <param name="augendFactor">
		/// Factor of augend.
		/// </param>
		/// <param name="addend">
		/// Addend.
		/// </param>
		/// <param name="addendFactor">
		/// Factor of addend.
		/// </param>
		void Add(Matrix<T> augend, T augendFactor, Matrix<T> addend, T addendFactor);

		/// <summary>
		/// Subtracts subtrahend from minuend as result of <c>minuend - subtrahend</c> expression.
		/// </summary>
		/// <param name="minuend">
		/// Minuend that will be replaced with result of subtraction.
		/// </param>
		/// <param name="subtrahend">
		/// Subtrahend.
		/// </param>
		void Subtract(Matrix<T> minuend, Matrix<T> subtrahend);

		/// <summary>
		/// Subtracts subtrahend from minuend as result of <c>minuend * minuendFactor - subtrahend</c> expression.
		/// </summary>
		/// <param name="minuend">
		/// Minuend that will be replaced with result of subtraction.
		/// </param>
		/// <param name="minuendFactor">
		/// Factor of minuend.
		/// </param>
		/// <param name="subtrahend">
		/// Subtrahend.
		/// </param>
		void Subtract(Matrix<T> minuend, T minuendFactor, Matrix<T> subtrahend);

		/// <summary>
		/// Subtracts subtrahend from minuend as result of <c>minuend - subtrahend * subtrahendFactor</c> expression.
		/// </summary>
		/// <param name="minuend">
		/// Minuend that will be replaced with result of subtraction.
		/// </param>
		/// <param name="subtrahend">
		/// Subtrahend.
		/// </param>
		/// <param name="subtrahendFactor">
		/// Factor of subtrahend.
		/// </param>
		void Subtract(Matrix<T> minuend, Matrix<T> subtrahend, T subtrahendFactor);

		/// <summary>
		/// Subtracts subtrahend from minuend as result of <c>minuend * minuendFactor - subtrahend * subtrahendFactor</c> expression.
		/// </summary>
		/// <param name="minuend">
		/// Minuend that will be replaced with result of subtraction.
		/// </param>
		/// <param name="minuendFactor">
		/// Factor of minuend.
		/// </param>
		/// <param name="subtrahend">
		/// Subtrahend.
		/// </param>
		/// <param name="subtrahendFactor">
		/// Factor of subtrahend.
		/// </param>
		void Subtract(Matrix<T> minuend, T minuendFactor, Matrix<T> subtrahend, T subtrahendFactor);
	}
}

/*
 * Contract for producing a copy of a given Matrix<T>.
 */
namespace LanneRen.Mathematics.LinearAlgebra
{
	public interface ICloneableMatrixOperationsProvider<T>
	{
		Matrix<T> Clone(Matrix<T> source);
	}
}

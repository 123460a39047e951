using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a system of linear algebraic equations <c>Matrix * x = RightHandPart</c>.
    /// </summary>
    /// <typeparam name="T">The type of elements.</typeparam>
    public class Slae<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Slae{T}"/> class.
        /// </summary>
        /// <param name="matrix">The matrix of the system.</param>
        /// <param name="rightHandPart">The right hand part of the system.</param>
        /// <exception cref="ArgumentNullException"><paramref name="matrix"/> or <paramref name="rightHandPart"/> equals to null.</exception>
        public Slae(Matrix<T> matrix, DenseVector<T> rightHandPart)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");
            if (rightHandPart == null)
                throw new ArgumentNullException("rightHandPart");

            this.Matrix = matrix;
            this.RightHandPart = rightHandPart;
        }

        /// <summary>
        /// Gets the matrix of the system.
        /// </summary>
        public Matrix<T> Matrix { get; private set; }

        /// <summary>
        /// Gets the right hand part of the system.
        /// </summary>
        public DenseVector<T> RightHandPart { get; private set; }
    }
}

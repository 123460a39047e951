using System;
using LanneRen.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a dense vector.
    /// </summary>
    /// <typeparam name="T">The type of vector elements.</typeparam>
    public class DenseVector<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DenseVector{T}"/> class with elements of the default value.
        /// </summary>
        /// <param name="length">The number of elements.</param>
        /// <exception cref="NegativeOrZeroSizeException"><paramref name="length"/> is less than or equal to zero.</exception>
        public DenseVector(Int32 length)
        {
            if (length <= 0)
                throw new NegativeOrZeroSizeException("length", length);

            this.Values = new T[length];
        }

        /// <summary>
        /// Gets the elements.
        /// </summary>
        public T[] Values { get; private set; }

        /// <summary>
        /// Gets the number of elements.
        /// </summary>
        public Int32 Length
        {
            get { return this.Values.Length; }
        }
    }
}

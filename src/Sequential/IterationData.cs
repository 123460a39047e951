using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents the state of an iterative solver that its stop criterion reads.
    /// </summary>
    /// <typeparam name="T">The type of elements.</typeparam>
    public class IterationData<T>
    {
        /// <summary>
        /// Gets or sets the number of iterations done.
        /// </summary>
        public Int32 IterationIndex { get; set; }

        /// <summary>
        /// Gets or sets the residual relative to the starting residual.
        /// </summary>
        public T Residual { get; set; }
    }
}

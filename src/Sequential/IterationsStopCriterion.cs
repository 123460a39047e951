using System;
using System.Collections.Generic;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents the stop criterion of an iterative solver: a maximum number of iterations and
    /// a relative residual to reach.
    /// </summary>
    /// <typeparam name="T">The type of elements.</typeparam>
    public class IterationsStopCriterion<T>
    {
        /// <summary>
        /// The maximum number of iterations.
        /// </summary>
        private readonly Int32 maxIterationsCount;

        /// <summary>
        /// The relative residual to reach.
        /// </summary>
        private readonly T targetResidual;

        /// <summary>
        /// Initializes a new instance of the <see cref="IterationsStopCriterion{T}"/> class.
        /// </summary>
        /// <param name="maxIterationsCount">The maximum number of iterations.</param>
        /// <param name="targetResidual">The relative residual to reach.</param>
        public IterationsStopCriterion(Int32 maxIterationsCount, T targetResidual)
        {
            this.maxIterationsCount = maxIterationsCount;
            this.targetResidual = targetResidual;
        }

        /// <summary>
        /// Returns whether the solver should stop: the maximum number of iterations is reached or
        /// the residual is no longer above the target.
        /// </summary>
        /// <param name="iterationData">The state of the solver.</param>
        /// <returns><c>true</c> if the solver should stop; otherwise, <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="iterationData"/> equals to null.</exception>
        public Boolean ShouldStop(IterationData<T> iterationData)
        {
            if (iterationData == null)
                throw new ArgumentNullException("iterationData");

            // The default comparer orders NaN below every number, so a NaN residual stops at once.
            return iterationData.IterationIndex >= this.maxIterationsCount ||
                Comparer<T>.Default.Compare(iterationData.Residual, this.targetResidual) <= 0;
        }
    }
}

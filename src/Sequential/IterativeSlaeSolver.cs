using System;
using System.Collections.Generic;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents the base class of iterative solvers of systems of linear algebraic equations.
    /// </summary>
    /// <typeparam name="T">The type of elements.</typeparam>
    public abstract class IterativeSlaeSolver<T>
    {
        /// <summary>
        /// Gets the size of the systems that the solver is initialized for.
        /// </summary>
        public Int32 TargetSize { get; private set; }

        /// <summary>
        /// Gets the stop criterion of the solver.
        /// </summary>
        public IterationsStopCriterion<T> StopCriterion { get; private set; }

        /// <summary>
        /// Initializes the solver with the size of target systems, the stop criterion and the solver parameters.
        /// </summary>
        /// <param name="targetSize">Size of target systems.</param>
        /// <param name="stopCriterion">Stop criterion of the solver.</param>
        /// <param name="parameters">Parameters of the solver.</param>
        /// <exception cref="ArgumentNullException"><paramref name="stopCriterion"/> equals to null.</exception>
        public virtual void Initialize(Int32 targetSize, IterationsStopCriterion<T> stopCriterion, Dictionary<String, Object> parameters)
        {
            if (stopCriterion == null)
                throw new ArgumentNullException("stopCriterion");

            this.TargetSize = targetSize;
            this.StopCriterion = stopCriterion;
        }

        /// <summary>
        /// Solves the system with the specified initial solution.
        /// </summary>
        /// <param name="system">The system to solve.</param>
        /// <param name="solution">The vector that receives the solution.</param>
        /// <param name="initialSolution">The initial solution; null stands for the zero vector.</param>
        /// <exception cref="ArgumentNullException"><paramref name="system"/> or <paramref name="solution"/> equals to null.</exception>
        /// <exception cref="IncompatibleMatrixVectorException">The matrix or a vector does not fit <see cref="TargetSize"/>.</exception>
        public void Solve(Slae<T> system, DenseVector<T> solution, DenseVector<T> initialSolution)
        {
            this.Verify(system, solution, initialSolution);
            this.SolveSystem(system, solution, initialSolution);
        }

        /// <summary>
        /// Solves the system with the specified preconditioner and initial solution.
        /// </summary>
        /// <param name="system">The system to solve.</param>
        /// <param name="solution">The vector that receives the solution.</param>
        /// <param name="preconditioningMatrix">The decomposition used as preconditioner.</param>
        /// <param name="initialSolution">The initial solution; null stands for the zero vector.</param>
        /// <exception cref="ArgumentNullException"><paramref name="system"/>, <paramref name="solution"/> or <paramref name="preconditioningMatrix"/> equals to null.</exception>
        /// <exception cref="IncompatibleMatrixVectorException">The matrix or a vector does not fit <see cref="TargetSize"/>.</exception>
        public void Solve(Slae<T> system, DenseVector<T> solution, DecompositionMatrix<T> preconditioningMatrix, DenseVector<T> initialSolution)
        {
            if (preconditioningMatrix == null)
                throw new ArgumentNullException("preconditioningMatrix");

            this.Verify(system, solution, initialSolution);
            this.SolveSystem(system, solution, preconditioningMatrix, initialSolution);
        }

        /// <summary>
        /// Solves the system with the specified initial solution; the parameters are verified.
        /// </summary>
        /// <param name="system">The system to solve.</param>
        /// <param name="solution">The vector that receives the solution.</param>
        /// <param name="initialSolution">The initial solution; null stands for the zero vector.</param>
        protected abstract void SolveSystem(Slae<T> system, DenseVector<T> solution, DenseVector<T> initialSolution);

        /// <summary>
        /// Solves the system with the specified preconditioner and initial solution; the parameters are verified.
        /// </summary>
        /// <param name="system">The system to solve.</param>
        /// <param name="solution">The vector that receives the solution.</param>
        /// <param name="preconditioningMatrix">The decomposition used as preconditioner.</param>
        /// <param name="initialSolution">The initial solution; null stands for the zero vector.</param>
        protected abstract void SolveSystem(Slae<T> system, DenseVector<T> solution, DecompositionMatrix<T> preconditioningMatrix, DenseVector<T> initialSolution);

        /// <summary>
        /// Verifies that the system and the vectors are given and fit <see cref="TargetSize"/>.
        /// </summary>
        /// <param name="system">The system to solve.</param>
        /// <param name="solution">The vector that receives the solution.</param>
        /// <param name="initialSolution">The initial solution, or null.</param>
        private void Verify(Slae<T> system, DenseVector<T> solution, DenseVector<T> initialSolution)
        {
            if (system == null)
                throw new ArgumentNullException("system");
            if (solution == null)
                throw new ArgumentNullException("solution");

            this.VerifySize(system.Matrix, "system.RightHandPart", system.RightHandPart);
            this.VerifySize(system.Matrix, "solution", solution);
            if (initialSolution != null)
                this.VerifySize(system.Matrix, "initialSolution", initialSolution);
        }

        /// <summary>
        /// Verifies that the matrix is square of <see cref="TargetSize"/> and the vector of that length.
        /// </summary>
        /// <param name="matrix">The matrix of the system.</param>
        /// <param name="vectorName">Name of vector.</param>
        /// <param name="vector">The vector.</param>
        private void VerifySize(Matrix<T> matrix, String vectorName, DenseVector<T> vector)
        {
            if (matrix.RowsCount != this.TargetSize || matrix.ColumnsCount != this.TargetSize || vector.Length != this.TargetSize)
                throw new IncompatibleMatrixVectorException("system.Matrix", matrix.RowsCount, matrix.ColumnsCount, vectorName, vector.Length, this.TargetSize);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents the iterative GMRES solver for SLAE (system of linear algebraic equations).
    /// </summary>
    public sealed class GmresSolver : IterativeSlaeSolver<double>
    {
        /// <summary>
        /// Gets the name of the parameter that represents spatial dimension for GMRES method.
        /// </summary>
        public const String SpatialDimensionParameterName = "spatialdimension";

        /// <summary>
        /// Represents the minimal under diagonal element of upper Hessenberg matrix H.
        /// </summary>
        private const double MinimalUnderDiagonalElement = 1e-15;

        /// <summary>
        /// Vector of residual R.
        /// </summary>
        private DenseVector<double> vectorR;

        /// <summary>
        /// Vector W, that represent an intermediate result of algorithm.
        /// </summary>
        private DenseVector<double> vectorW;

        /// <summary>
        /// Upper Hessenberg matrix H, represented as array of dense vectors.
        /// </summary>
        private DenseVector<double>[] matrixH;

        /// <summary>
        /// Orthogonal matrix V, represented as array of dense vectors.
        /// </summary>
        private DenseVector<double>[] matrixV;

        /// <summary>
        /// Vector MV, that represent an intermediate result of algorithm.
        /// </summary>
        private DenseVector<double> vectorMV;

        /// <summary>
        /// Vector D.
        /// </summary>
        private DenseVector<double> vectorD;

        /// <summary>
        /// Vector Z, that represent an intermediate result of algorithm.
        /// </summary>
        private DenseVector<double> vectorZ;

        /// <summary>
        /// Gets or sets spatial dimension of GMRES method.
        /// </summary>
        public int SpatialDimension { get; private set; }

        /// <summary>
        /// Initializes iterative SLAE solver with specified size of target SLAE, stop criterion and solver parameters.
        /// </summary>
        /// <param name="targetSize">Size of target SLAE.</param>
        /// <param name="stopCriterion">Stop criterion of iterative SLAE solver.</param>
        /// <param name="parameters">Paramaters that used in SLAE solver for internal use.</param>
        public override void Initialize(int targetSize, IterationsStopCriterion<double> stopCriterion, Dictionary<String, Object> parameters)
        {
            if (parameters == null || !parameters.ContainsKey(SpatialDimensionParameterName))
            {
                throw new NotFoundSolverParameterException("parameters", SpatialDimensionParameterName);
            }

            // The value must be a boxed Int32 exactly; other numeric types such as Int64 or Double
            // are rejected even when they hold a whole number.
            if (!(parameters[SpatialDimensionParameterName] is Int32))
            {
                throw new SolverParameterTypeException("parameters", SpatialDimensionParameterName,
                    parameters[SpatialDimensionParameterName].GetType(), typeof(Int32));
            }

            // The base is initialised before any buffer is allocated; every work vector is sized
            // from targetSize and SpatialDimension, so both must be known before the first solve.
            base.Initialize(targetSize, stopCriterion, parameters);
            this.SpatialDimension = (Int32)parameters[SpatialDimensionParameterName];
            this.vectorR = new DenseVector<Double>(targetSize);
            this.vectorW = new DenseVector<Double>(targetSize);
            this.vectorMV = new DenseVector<Double>(targetSize);

            // D needs one entry more than Z because the rotated right-hand side keeps the residual
            // estimate in its last position.
            this.vectorD = new DenseVector<Double>(this.SpatialDimension + 1);
            this.vectorZ = new DenseVector<Double>(this.SpatialDimension);

            this.matrixV = new DenseVector<Double>[this.SpatialDimension];
            this.matrixH = new DenseVector<Double>[this.SpatialDimension];
            for (Int32 i = 0; i < this.SpatialDimension; i++)
            {
                this.matrixV[i] = new DenseVector<Double>(targetSize);
                // Column i of the Hessenberg matrix holds i + 1 projections plus one sub-diagonal
                // entry, so with SpatialDimension 3 the columns have lengths 2, 3 and 4.
                this.matrixH[i] = new DenseVector<Double>(i + 2);
            }
        }

        /// <summary>
        /// Solves SLAE with the GMRES method with the specified initial solution.
        /// </summary>
        /// <param name="system">SLAE that will be solved.</param>
        /// <param name="solution">Represents vector in which solution will be written.</param>
        /// <param name="initialSolution">The initial solution, that will be used in the iterative method.
        /// If initialSolution is null, it will be considered as zero vector.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "All parameters are verified in the caller method.")]
        protected override void SolveSystem(Slae<Double> system, DenseVector<Double> solution, DenseVector<Double> initialSolution)
        {
            if (initialSolution != null)
            {
                solution.Assign(initialSolution);
            }
            else
            {
                solution.Clear();
            }

            // vectorR = system.RightHandPart - system.Matrix * solution
            system.Matrix.Multiply(solution, this.vectorMV);
            this.vectorR.Assign(system.RightHandPart);
            this.vectorR.Subtract(this.vectorMV);

            Double norm = Math.Sqrt(this.vectorR.DotProduct());
            Double normR = norm;

            // Residual is reported relative to the starting residual, so the first value is 1
            // unless the starting residual is zero: the start then solves the system, and the
            // residual is reported as 0 rather than 0/0.
            IterationData<Double> iterationData = new IterationData<Double>() { IterationIndex = 0, Residual = norm == 0.0 ? 0.0 : normR / norm };
            while (!this.StopCriterion.ShouldStop(iterationData))
            {
                // Each restart begins from the true residual recomputed after the previous update,
                // not from the estimate in D.
                this.matrixV[0].Assign(this.vectorR);
                this.matrixV[0].Multiply(1.0 / normR);

                Int32 spatialDimension;
                for (spatialDimension = 0; spatialDimension < this.SpatialDimension;)
                {
                    // vectorW = system.Matrix * matrixV[spatialDimension]
                    system.Matrix.Multiply(this.matrixV[spatialDimension], this.vectorW);
                    Double[] matrixH = this.matrixH[spatialDimension].Values;

                    // Modified Gram-Schmidt: each projection is taken against the already-reduced
                    // vectorW, not the original product, which keeps the basis closer to
                    // orthogonal in floating point.
                    for (Int32 iIndex = 0; iIndex <= spatialDimension; iIndex++)
                    {
                        matrixH[iIndex] = this.vectorW.DotProduct(this.matrixV[iIndex]);
                        this.vectorW.Subtract(this.matrixV[iIndex], matrixH[iIndex]);
                    }

                    ++spatialDimension;
                    matrixH[spatialDimension] = Math.Sqrt(this.vectorW.DotProduct());

                    // A sub-diagonal below the threshold means the Krylov space has become
                    // invariant (a lucky breakdown); the cycle ends with the columns built so far,
                    // and normalising by this value would divide by a near-zero number.
                    if (matrixH[spatialDimension] < MinimalUnderDiagonalElement)
                    {
                        break;
                    }

                    // No basis vector is stored after the last column because matrixV has only
                    // SpatialDimension slots; matrixH, with i + 2 entries per column, still keeps
                    // the final sub-diagonal needed by the rotations.
                    if (spatialDimension < this.SpatialDimension)
                    {
                        this.matrixV[spatialDimension].Assign(this.vectorW);
                        this.matrixV[spatialDimension].Multiply(1.0 / matrixH[spatialDimension]);
                    }
                }

                // The Givens pass works in place: after it, the first spatialDimension entries of
                // each column of H form an upper triangle and D holds the rotated right-hand side,
                // so the least-squares residual of this cycle is the magnitude of
                // D[spatialDimension].
                this.vectorD.Values[0] = normR;
                Double[] currentMatrixH;
                for (Int32 i = 0; i < spatialDimension; i++)
                {
                    // cosine and sine zero the sub-diagonal entry of column i, for example entries
                    // 3 and 4 give hypotenuse = 5, cosine = 0.6, sine = 0.8.
                    Double diagonal = this.matrixH[i].Values[i];
                    Double subDiagonal = this.matrixH[i].Values[i + 1];
                    Double hypotenuse = Math.Sqrt(diagonal * diagonal + subDiagonal * subDiagonal);
                    Double cosine = diagonal / hypotenuse;
                    Double sine = subDiagonal / hypotenuse;

                    // Column i itself is rotated first, which turns its diagonal into hypotenuse and
                    // its sub-diagonal into zero; the same rotation is then carried across every later
                    // column, which still holds the original row pair.
                    for (Int32 iIndex = i; iIndex < spatialDimension; iIndex++)
                    {
                        currentMatrixH = this.matrixH[iIndex].Values;
                        Double tmp4 = currentMatrixH[i];
                        Double tmp5 = currentMatrixH[i + 1];
                        currentMatrixH[i] = cosine * tmp4 + sine * tmp5;
                        currentMatrixH[i + 1] = cosine * tmp5 - sine * tmp4;
                    }

                    Double tmp = this.vectorD.Values[i];
                    this.vectorD.Values[i] = cosine * tmp;
                    // D[i + 1] is written rather than accumulated because before this step it has
                    // never been set in this cycle; only D[0] is initialised.
                    this.vectorD.Values[i + 1] = -sine * tmp;
                }

                this.vectorZ.Clear();
                // Back substitution on the triangle left by the rotations, from the last column
                // upward; each solved coefficient is removed from the earlier entries of D, so D
                // is consumed and is rebuilt from normR on the next cycle.
                for (Int32 index = spatialDimension - 1; index >= 0; index--)
                {
                    currentMatrixH = this.matrixH[index].Values;
                    Double tmp1 = this.vectorD.Values[index] / currentMatrixH[index];

                    this.vectorZ.Values[index] = tmp1;
                    for (Int32 jIndex = 0; jIndex < index; jIndex++)
                    {
                        this.vectorD.Values[jIndex] -= currentMatrixH[jIndex] * tmp1;
                    }
                }

                // vectorW is reused here as the correction V * Z; its Arnoldi contents are no
                // longer needed once the cycle has ended.
                this.vectorW.Clear();
                for (Int32 jIndex = 0; jIndex < spatialDimension; jIndex++)
                {
                    Double[] currentMatrixV = this.matrixV[jIndex].Values;
                    Double tmp1 = this.vectorZ.Values[jIndex];
                    for (Int32 iIndex = 0; iIndex < this.TargetSize; iIndex++)
                    {
                        this.vectorW.Values[iIndex] += tmp1 * currentMatrixV[iIndex];
                    }
                }

                solution.Add(this.vectorW);

                // vectorR = system.RightHandPart - system.Matrix * solution

                system.Matrix.Multiply(solution, this.vectorMV);
                this.vectorR.Assign(system.RightHandPart);
                this.vectorR.Subtract(this.vectorMV);

                normR = Math.Sqrt(this.vectorR.DotProduct());
                // The iteration index counts restart cycles, not inner Arnoldi steps.
                iterationData.IterationIndex += 1;
                iterationData.Residual = normR / norm;
            }
        }

        /// <summary>
        /// Solves SLAE with the GMRES method with the specified initial solution.
        /// </summary>
        /// <param name="system">SLAE that will be solved.</param>
        /// <param name="solution">Represents vector in which solution will be written.</param>
        /// <param name="preconditioningMatrix">Preconditioning matrix for GMRES solver.</param>
        /// <param name="initialSolution">The initial solution, that will be used in the iterative method.
        /// If initialSolution is null, it will be considered as zero vector.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "All parameters are verified in the caller method.")]
        protected override void SolveSystem(Slae<Double> system, DenseVector<Double> solution, DecompositionMatrix<Double> preconditioningMatrix,
            DenseVector<Double> initialSolution)
        {
            if (initialSolution != null)
            {
                solution.Assign(initialSolution);
            }
            else
            {
                solution.Clear();
            }

            // vectorR = system.RightHandPart - system.Matrix * solution
            system.Matrix.Multiply(solution, this.vectorMV);
            this.vectorR.Assign(system.RightHandPart);
            this.vectorR.Subtract(this.vectorMV);

            Double norm = Math.Sqrt(this.vectorR.DotProduct());
            Double normR = norm;

            IterationData<Double> iterationData = new IterationData<Double>() { IterationIndex = 0, Residual = norm == 0.0 ? 0.0 : normR / norm };
            while (!this.StopCriterion.ShouldStop(iterationData))
            {
                this.matrixV[0].Assign(this.vectorR);
                this.matrixV[0].Multiply(1.0 / normR);

                Int32 spatialDimension;
                for (spatialDimension = 0; spatialDimension < this.SpatialDimension;)
                {
                    // Right preconditioning: the basis vector is passed through the preconditioner
                    // before the matrix product, so the Krylov space is built for A times the
                    // inverse of M while the residual keeps its unpreconditioned meaning.
                    this.vectorMV.Assign(this.matrixV[spatialDimension]);
                    preconditioningMatrix.Solve(this.vectorMV);

                    // vectorW = system.Matrix * vectorMV
                    system.Matrix.Multiply(this.vectorMV, this.vectorW);
                    Double[] matrixH = this.matrixH[spatialDimension].Values;

                    for (Int32 iIndex = 0; iIndex <= spatialDimension; iIndex++)
                    {
                        matrixH[iIndex] = this.vectorW.DotProduct(this.matrixV[iIndex]);
                        this.vectorW.Subtract(this.matrixV[iIndex], matrixH[iIndex]);
                    }

                    ++spatialDimension;
                    matrixH[spatialDimension] = Math.Sqrt(this.vectorW.DotProduct());

                    if (matrixH[spatialDimension] < MinimalUnderDiagonalElement)
                    {
                        break;
                    }

                    if (spatialDimension < this.SpatialDimension)
                    {
                        this.matrixV[spatialDimension].Assign(this.vectorW);
                        this.matrixV[spatialDimension].Multiply(1.0 / matrixH[spatialDimension]);
                    }
                }

                this.vectorD.Values[0] = normR;
                Double[] currentMatrixH;
                for (Int32 i = 0; i < spatialDimension; i++)
                {
                    Double diagonal = this.matrixH[i].Values[i];
                    Double subDiagonal = this.matrixH[i].Values[i + 1];
                    Double hypotenuse = Math.Sqrt(diagonal * diagonal + subDiagonal * subDiagonal);
                    Double cosine = diagonal / hypotenuse;
                    Double sine = subDiagonal / hypotenuse;

                    for (Int32 iIndex = i; iIndex < spatialDimension; iIndex++)
                    {
                        currentMatrixH = this.matrixH[iIndex].Values;
                        Double tmp4 = currentMatrixH[i];
                        Double tmp5 = currentMatrixH[i + 1];
                        currentMatrixH[i] = cosine * tmp4 + sine * tmp5;
                        currentMatrixH[i + 1] = cosine * tmp5 - sine * tmp4;
                    }

                    Double tmp = this.vectorD.Values[i];
                    this.vectorD.Values[i] = cosine * tmp;
                    this.vectorD.Values[i + 1] = -sine * tmp;
                }

                // В векторе vectorZ хранится решение системы H[n - 1]*y[n - 1] = D[n - 1]
                this.vectorZ.Clear();
                for (Int32 index = spatialDimension - 1; index >= 0; index--)
                {
                    currentMatrixH = this.matrixH[index].Values;
                    Double tmp1 = this.vectorD.Values[index] / currentMatrixH[index];

                    this.vectorZ.Values[index] = tmp1;
                    for (Int32 jIndex = 0; jIndex < index; jIndex++)
                    {
                        this.vectorD.Values[jIndex] -= currentMatrixH[jIndex] * tmp1;
                    }
                }

                this.vectorW.Clear();
                for (Int32 jIndex = 0; jIndex < spatialDimension; jIndex++)
                {
                    Double[] currentMatrixV = this.matrixV[jIndex].Values;
                    Double tmp1 = this.vectorZ.Values[jIndex];
                    for (Int32 iIndex = 0; iIndex < this.TargetSize; iIndex++)
                    {
                        this.vectorW.Values[iIndex] += tmp1 * currentMatrixV[iIndex];
                    }
                }

                // Because of right preconditioning, the combination of basis vectors is in the
                // preconditioned variable and must pass through the preconditioner once more
                // before it is added to the solution.
                this.vectorMV.Assign(this.vectorW);
                preconditioningMatrix.Solve(this.vectorMV);
                solution.Add(this.vectorMV);

                // vectorR = system.RightHandPart - system.Matrix * solution
                system.Matrix.Multiply(solution, this.vectorMV);
                this.vectorR.Assign(system.RightHandPart);
                this.vectorR.Subtract(this.vectorMV);

                normR = Math.Sqrt(this.vectorR.DotProduct());
                iterationData.IterationIndex += 1;
                iterationData.Residual = normR / norm;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LanneRen.Mathematics.LinearAlgebra.Sequential;

// Solves a small nonsymmetric sparse system A x = b with restarted GMRES, preconditioned by the
// incomplete LU decomposition of a clone of A (decompositions work in place).
Double[,] cells =
{
    { 4, -1, 0, 1 },
    { -2, 5, -1, 0 },
    { 0, -1, 6, 2 },
    { 1, 0, -2, 5 },
};

// The pattern: the strict low triangle by rows, the strict high triangle by columns.
var matrix = new CrcsSparseMatrix<Double>(new[] { 0, 0, 1, 2, 4 }, new[] { 0, 1, 0, 2 }, new[] { 0, 0, 1, 2, 4 }, new[] { 0, 1, 0, 2 });
var rightHandPart = new DenseVector<Double>(4);
for (Int32 row = 0; row < 4; row++)
{
    rightHandPart.SetAt(row + 1, row);
    for (Int32 column = 0; column < 4; column++)
        if (cells[row, column] != 0)
            matrix.SetAt(cells[row, column], row, column);
}

const Double tolerance = 1e-10;
var solver = new GmresSolver();
solver.Initialize(4, new IterationsStopCriterion<Double>(100, tolerance), new Dictionary<String, Object> { [GmresSolver.SpatialDimensionParameterName] = 2 });
var solution = new DenseVector<Double>(4);
solver.Solve(new Slae<Double>(matrix, rightHandPart), solution, matrix.Clone().DecomposeByIncompleteLU(), null);

// residual = A x - b
var residual = new DenseVector<Double>(4);
matrix.Multiply(solution, residual);
residual.Subtract(rightHandPart);
Double relativeResidual = Math.Sqrt(residual.DotProduct() / rightHandPart.DotProduct());

Console.WriteLine("solution: " + String.Join(", ", solution.Values.Select(value => value.ToString("F10", CultureInfo.InvariantCulture))));
Console.WriteLine("relative residual |b - A x| / |b|: " + relativeResidual.ToString("E2", CultureInfo.InvariantCulture) + " (tolerance " + tolerance.ToString("E0", CultureInfo.InvariantCulture) + ")");
Console.WriteLine("largest |A x - b|: " + residual.Values.Max(value => Math.Abs(value)).ToString("E2", CultureInfo.InvariantCulture));
return relativeResidual <= tolerance ? 0 : 1;

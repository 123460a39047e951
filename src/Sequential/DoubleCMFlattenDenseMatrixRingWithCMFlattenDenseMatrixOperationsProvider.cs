namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
/// <summary>
/// Implementation of the ring matrix-matrix operations provider for "double" number-like type.
/// </summary>
internal sealed class DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider : IMatrixMatrixRingOperationsProvider<double>
{
    #region Implementation of IMatrixRingOperationsProvider<T>

    /// <summary>
    /// Adds the <paramref name="addend"/> to the <paramref name="augend"/> and places a result into the <paramref name="augend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider provider = new DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider();
    /// var augend = new CMFlattenDenseMatrix(2, 2) { 1, 1, 1, 1 };
    /// var addend = new CMFlattenDenseMatrix(2, 2) { 1, 0, 0, 0 };
    /// provider.Add(augend, addend); // Assumes 'augend' should be modified to { 2, 1, 1, 1 } and 'addend' is { 1, 0, 0, 0 };
    /// </code>
    /// </example>
    /// <param name="augend">The augmented matrix.</param>
    /// <param name="addend">The addend matrix.</param>
    public void Add(Matrix<double> augend, Matrix<double> addend)
    {
        // Both arguments are expected to be CMFlattenDenseMatrix<double>. A matrix of another kind
        // becomes null through the as cast, and the call below then receives null.
        CMFlattenDenseMatrix<double> augendMatrix = augend as CMFlattenDenseMatrix<double>;
        CMFlattenDenseMatrix<double> addendMatrix = addend as CMFlattenDenseMatrix<double>;
        augendMatrix.Add(addendMatrix);
    }

    /// <summary>
    /// Adds the <paramref name="addend"/> to the <paramref name="augend"/> and places a result into the <paramref name="augend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider provider = new DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider();
    /// var augend = new CMFlattenDenseMatrix(2, 2) { 1, 1, 1, 1 };
    /// var addend = new CMFlattenDenseMatrix(2, 2) { 1, 0, 0, 0 };
    /// provider.Add(augend, 2, addend); // Assumes 'augend' should be modified to { 3, 2, 2, 2 } and 'addend' is { 1, 0, 0, 0 };
    /// </code>
    /// </example>
    /// <param name="augend">The augmented matrix.</param>
    /// <param name="augendFactor">A factor value for <paramref name="augend"/>.</param>
    /// <param name="addend">The addend matrix.</param>
    public void Add(Matrix<double> augend, double augendFactor, Matrix<double> addend)
    {
        // The work is passed on to the column-major Add overload that takes an augend factor; its
        // exact formula is set by that overload.
        CMFlattenDenseMatrix<double> augendMatrix = augend as CMFlattenDenseMatrix<double>;
        CMFlattenDenseMatrix<double> addendMatrix = addend as CMFlattenDenseMatrix<double>;
        augendMatrix.Add(augendFactor, addendMatrix);
    }

    /// <summary>
    /// Adds the <paramref name="addend"/> to the <paramref name="augend"/> and places a result into the <paramref name="augend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider provider = new DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider();
    /// var augend = new CMFlattenDenseMatrix(2, 2) { 1, 1, 1, 1 };
    /// var addend = new CMFlattenDenseMatrix(2, 2) { 1, 0, 0, 0 };
    /// provider.Add(augend, addend, 2); // Assumes 'augend' should be modified to { 3, 1, 1, 1 } and 'addend' is { 1, 0, 0, 0 };
    /// </code>
    /// </example>
    /// <param name="augend">The augmented matrix.</param>
    /// <param name="addend">The addend matrix.</param>
    /// <param name="addendFactor">A factor value for <paramref name="addend"/>.</param>
    public void Add(Matrix<double> augend, Matrix<double> addend, double addendFactor)
    {
        // The call is passed on to the column-major Add overload that takes an addend factor, with
        // the same cast rules as above.
        CMFlattenDenseMatrix<double> augendMatrix = augend as CMFlattenDenseMatrix<double>;
        CMFlattenDenseMatrix<double> addendMatrix = addend as CMFlattenDenseMatrix<double>;
        augendMatrix.Add(addendMatrix, addendFactor);
    }

    /// <summary>
    /// Adds the <paramref name="addend"/> to the <paramref name="augend"/> and places a result into the <paramref name="augend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider provider = new DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider();
    /// var augend = new CMFlattenDenseMatrix(2, 2) { 1, 1, 1, 1 };
    /// var addend = new CMFlattenDenseMatrix(2, 2) { 1, 0, 0, 0 };
    /// provider.Add(augend, 2, addend, 3); // Assumes 'augend' should be modified to { 5, 2, 2, 2 } and 'addend' is { 1, 0, 0, 0 };
    /// </code>
    /// </example>
    /// <param name="augend">The augmented matrix.</param>
    /// <param name="augendFactor">A factor value for <paramref name="augend"/>.</param>
    /// <param name="addend">The addend matrix.</param>
    /// <param name="addendFactor">A factor value for <paramref name="addend"/>.</param>
    public void Add(Matrix<double> augend, double augendFactor, Matrix<double> addend, double addendFactor)
    {
        // Both factors are passed through unchanged; the augend must be a
        // CMFlattenDenseMatrix<double> for the call to reach that overload.
        CMFlattenDenseMatrix<double> augendMatrix = augend as CMFlattenDenseMatrix<double>;
        CMFlattenDenseMatrix<double> addendMatrix = addend as CMFlattenDenseMatrix<double>;
        augendMatrix.Add(augendFactor, addendMatrix, addendFactor);
    }

    /// <summary>
    /// Subtracts a <paramref name="subtrahend"/> from a <paramref name="minuend"/> placing the result into the <paramref name="minuend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider provider = new DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider();
    /// var minuend = new CMFlattenDenseMatrix(2, 2) { 1, 1, 1, 1 };
    /// var subtrahend = new CMFlattenDenseMatrix(2, 2) { 1, 0, 0, 0 };
    /// provider.Subtract(minuend, subtrahend); // Assumes 'minuend' should be modified to { 0, 1, 1, 1 } and 'subtrahend' is { 1, 0, 0, 0 };
    /// </code>
    /// </example>
    /// <param name="minuend">The minuend matrix.</param>
    /// <param name="subtrahend">The subtrahend matrix.</param>
    public void Subtract(Matrix<double> minuend, Matrix<double> subtrahend)
    {
        // Both arguments are cast as CMFlattenDenseMatrix<double>; any other Matrix<double>
        // arrives as null at the Subtract call.
        CMFlattenDenseMatrix<double> minuendMatrix = minuend as CMFlattenDenseMatrix<double>;
        CMFlattenDenseMatrix<double> subtrahendMatrix = subtrahend as CMFlattenDenseMatrix<double>;
        minuendMatrix.Subtract(subtrahendMatrix);
    }

    /// <summary>
    /// Subtracts a <paramref name="subtrahend"/> from a <paramref name="minuend"/> placing the result into the <paramref name="minuend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider provider = new DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider();
    /// var minuend = new CMFlattenDenseMatrix(2, 2) { 1, 1, 1, 1 };
    /// var subtrahend = new CMFlattenDenseMatrix(2, 2) { 1, 0, 0, 0 };
    /// provider.Subtract(minuend, 2, subtrahend); // Assumes 'minuend' should be modified to { 1, 2, 2, 2 } and 'subtrahend' is { 1, 0, 0, 0 };
    /// </code>
    /// </example>
    /// <param name="minuend">The minuend matrix.</param>
    /// <param name="minuendFactor">A factor value for <paramref name="minuend"/>.</param>
    /// <param name="subtrahend">The subtrahend matrix.</param>
    public void Subtract(Matrix<double> minuend, double minuendFactor, Matrix<double> subtrahend)
    {
        // The call is passed on to the column-major Subtract overload that takes a minuend factor.
        CMFlattenDenseMatrix<double> minuendMatrix = minuend as CMFlattenDenseMatrix<double>;
        CMFlattenDenseMatrix<double> subtrahendMatrix = subtrahend as CMFlattenDenseMatrix<double>;
        minuendMatrix.Subtract(minuendFactor, subtrahendMatrix);
    }

    /// <summary>
    /// Subtracts a <paramref name="subtrahend"/> from a <paramref name="minuend"/> placing the result into the <paramref name="minuend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider provider = new DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider();
    /// var minuend = new CMFlattenDenseMatrix(2, 2) { 1, 1, 1, 1 };
    /// var subtrahend = new CMFlattenDenseMatrix(2, 2) { 1, 0, 0, 0 };
    /// provider.Subtract(minuend, subtrahend, 2); // Assumes 'minuend' should be modified to { -1, 1, 1, 1 } and 'subtrahend' is { 1, 0, 0, 0 };
    /// </code>
    /// </example>
    /// <param name="minuend">The minuend matrix.</param>
    /// <param name="subtrahend">The subtrahend matrix.</param>
    /// <param name="subtrahendFactor">A factor value for <paramref name="subtrahend"/>.</param>
    public void Subtract(Matrix<double> minuend, Matrix<double> subtrahend, double subtrahendFactor)
    {
        // The call is passed on to the column-major Subtract overload that takes a subtrahend
        // factor.
        CMFlattenDenseMatrix<double> minuendMatrix = minuend as CMFlattenDenseMatrix<double>;
        CMFlattenDenseMatrix<double> subtrahendMatrix = subtrahend as CMFlattenDenseMatrix<double>;
        minuendMatrix.Subtract(subtrahendMatrix, subtrahendFactor);
    }

    /// <summary>
    /// Subtracts a <paramref name="subtrahend"/> from a <paramref name="minuend"/> placing the result into the <paramref name="minuend"/>.
    /// </summary>
    /// <example>
    /// This sample shows how to use this method.
    /// <code language="cs">
    /// DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider provider = new DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider();
    /// var minuend = new CMFlattenDenseMatrix(2, 2) { 1, 1, 1, 1 };
    /// var subtrahend = new CMFlattenDenseMatrix(2, 2) { 0, 0, 0, 1 };
    /// provider.Subtract(minuend, 2, subtrahend, 2); // Assumes 'minuend' should be modified to { 2, 2, 2, 0 } and 'subtrahend' is { 0, 0, 0, 1 };
    /// </code>
    /// </example>
    /// <param name="minuend">The minuend matrix.</param>
    /// <param name="minuendFactor">A factor value for <paramref name="minuend"/>.</param>
    /// <param name="subtrahend">The subtrahend matrix.</param>
    /// <param name="subtrahendFactor">A factor value for <paramref name="subtrahend"/>.</param>
    public void Subtract(Matrix<double> minuend, double minuendFactor, Matrix<double> subtrahend, double subtrahendFactor)
    {
        // Both factors are passed through unchanged to the column-major Subtract overload, with
        // the same cast rule as the other methods.
        CMFlattenDenseMatrix<double> minuendMatrix = minuend as CMFlattenDenseMatrix<double>;
        CMFlattenDenseMatrix<double> subtrahendMatrix = subtrahend as CMFlattenDenseMatrix<double>;
        minuendMatrix.Subtract(minuendFactor, subtrahendMatrix, subtrahendFactor);
    }

    #endregion
}
}

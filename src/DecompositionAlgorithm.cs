namespace LanneRen.Mathematics.LinearAlgebra
{
    /// <summary>
    /// Specifies the algorithm by which a <c>DecompositionMatrix</c> was produced.
    /// </summary>
    public enum DecompositionAlgorithm
    {
        /// <summary>
        /// Incomplete LU decomposition: the low triangle with the diagonal holds L, the high
        /// triangle holds the unit upper factor.
        /// </summary>
        IncompleteLU,

        /// <summary>
        /// Incomplete LDLT decomposition: unit low factor, diagonal, and its transpose.
        /// </summary>
        IncompleteLdlt,

        /// <summary>
        /// Diagonal decomposition: the matrix is its own diagonal.
        /// </summary>
        DiagonalAlgorithm,
    }
}

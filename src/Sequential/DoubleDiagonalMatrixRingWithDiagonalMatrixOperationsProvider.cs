namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents a set of linear ring operations involving other diagonal matrices.
    /// </summary>
    internal sealed class DoubleDiagonalMatrixRingWithDiagonalMatrixOperationsProvider : IMatrixMatrixRingOperationsProvider<double>
    {
        /// <summary>
        /// Adds a diagonal matrix to <c>this</c> diagonal matrix and assigns the sum to <c>this</c> matrix.
        /// </summary>
        /// <param name="augend">Augend and target matrix of the addition.</param>
        /// <param name="addend">Addend matrix of the addition.</param>
        public void Add(Matrix<double> augend, Matrix<double> addend)
        {
            // Both operands must be DiagonalMatrix<double>. A non-diagonal augend gives a null
            // target, and a non-diagonal addend is passed on as null.
            DiagonalMatrix<double> target = augend as DiagonalMatrix<double>;
            DiagonalMatrix<double> source = addend as DiagonalMatrix<double>;

            // The sum is written into the augend, which is therefore changed. The addend is only
            // read.
            target.Add(source);
        }

        /// <summary>
        /// Adds a factorized diagonal matrix to <c>this</c> diagonal matrix and assigns the sum to <c>this</c> matrix.
        /// </summary>
        /// <param name="augend">Augend and target matrix of the addition.</param>
        /// <param name="augendFactor">Augend's factor of the addition.</param>
        /// <param name="addend">Addend matrix of the addition.</param>
        public void Add(Matrix<double> augend, double augendFactor, Matrix<double> addend)
        {
            DiagonalMatrix<double> target = augend as DiagonalMatrix<double>;
            DiagonalMatrix<double> source = addend as DiagonalMatrix<double>;

            // The factor scales the augend, that is augend = augendFactor * augend + addend, per
            // the method's documentation.
            target.Add(augendFactor, source);
        }

        /// <summary>
        /// Adds a diagonal matrix to <c>this</c> factorized diagonal matrix and assigns the sum to <c>this</c> matrix.
        /// </summary>
        /// <param name="augend">Augend and target matrix of the addition.</param>
        /// <param name="addend">Addend matrix of the addition.</param>
        /// <param name="addendFactor">Addend's factor of the addition.</param>
        public void Add(Matrix<double> augend, Matrix<double> addend, double addendFactor)
        {
            DiagonalMatrix<double> target = augend as DiagonalMatrix<double>;
            DiagonalMatrix<double> source = addend as DiagonalMatrix<double>;

            // Here the factor scales the addend instead, so augend = augend + addendFactor *
            // addend.
            target.Add(source, addendFactor);
        }

        /// <summary>
        /// Adds a factorized diagonal matrix to <c>this</c> factorized diagonal matrix and assigns the sum to <c>this</c> matrix.
        /// </summary>
        /// <param name="augend">Augend and target matrix of the addition.</param>
        /// <param name="augendFactor">Augend's factor of the addition.</param>
        /// <param name="addend">Addend matrix of the addition.</param>
        /// <param name="addendFactor">Addend's factor of the addition.</param>
        public void Add(Matrix<double> augend, double augendFactor, Matrix<double> addend, double addendFactor)
        {
            DiagonalMatrix<double> target = augend as DiagonalMatrix<double>;
            DiagonalMatrix<double> source = addend as DiagonalMatrix<double>;

            // Both factors apply: augend = augendFactor * augend + addendFactor * addend. With
            // factors 2 and 3 and diagonals 1 and 1, the result diagonal is 5.
            target.Add(augendFactor, source, addendFactor);
        }

        /// <summary>
        /// Subtracts a diagonal matrix from <c>this</c> diagonal matrix and assigns the difference to <c>this</c> matrix.
        /// </summary>
        /// <param name="minuend">Minuend and target matrix of the subtraction.</param>
        /// <param name="subtrahend">Subtrahend matrix of the subtraction.</param>
        public void Subtract(Matrix<double> minuend, Matrix<double> subtrahend)
        {
            // Same type precondition as Add: both operands must be diagonal, or the cast yields
            // null.
            DiagonalMatrix<double> target = minuend as DiagonalMatrix<double>;
            DiagonalMatrix<double> source = subtrahend as DiagonalMatrix<double>;

            target.Subtract(source);
        }

        /// <summary>
        /// Subtracts a factorized diagonal matrix from <c>this</c> diagonal matrix 
        /// and assigns the difference to <c>this</c> matrix.
        /// </summary>
        /// <param name="minuend">Minuend and target matrix of the subtraction.</param>
        /// <param name="minuendFactor">Minuend's factor of the subtraction.</param>
        /// <param name="subtrahend">Subtrahend matrix of the subtraction.</param>
        public void Subtract(Matrix<double> minuend, double minuendFactor, Matrix<double> subtrahend)
        {
            DiagonalMatrix<double> target = minuend as DiagonalMatrix<double>;
            DiagonalMatrix<double> source = subtrahend as DiagonalMatrix<double>;

            // The factor scales the minuend: minuend = minuendFactor * minuend - subtrahend.
            target.Subtract(minuendFactor, source);
        }

        /// <summary>
        /// Subtracts a diagonal matrix from <c>this</c> factorized diagonal matrix 
        /// and assigns the difference to <c>this</c> matrix.
        /// </summary>
        /// <param name="minuend">Minuend and target matrix of the subtraction.</param>
        /// <param name="subtrahend">Subtrahend matrix of the subtraction.</param>
        /// <param name="subtrahendFactor">Subtrahend's factor of the subtraction.</param>
        public void Subtract(Matrix<double> minuend, Matrix<double> subtrahend, double subtrahendFactor)
        {
            DiagonalMatrix<double> target = minuend as DiagonalMatrix<double>;
            DiagonalMatrix<double> source = subtrahend as DiagonalMatrix<double>;

            // The factor scales the subtrahend: minuend = minuend - subtrahendFactor * subtrahend.
            target.Subtract(source, subtrahendFactor);
        }

        /// <summary>
        /// Subtracts a factorized diagonal matrix from <c>this</c> factorized diagonal matrix 
        /// and assigns the difference to <c>this</c> matrix.
        /// </summary>
        /// <param name="minuend">Minuend and target matrix of the subtraction.</param>
        /// <param name="minuendFactor">Minuend's factor of the subtraction.</param>
        /// <param name="subtrahend">Subtrahend matrix of the subtraction.</param>
        /// <param name="subtrahendFactor">Subtrahend's factor of the subtraction.</param>
        public void Subtract(Matrix<double> minuend, double minuendFactor, Matrix<double> subtrahend, double subtrahendFactor)
        {
            DiagonalMatrix<double> target = minuend as DiagonalMatrix<double>;
            DiagonalMatrix<double> source = subtrahend as DiagonalMatrix<double>;

            // Both factors apply: minuend = minuendFactor * minuend - subtrahendFactor *
            // subtrahend. With factors 2 and 3 and diagonals 4 and 1, the result diagonal is 5.
            target.Subtract(minuendFactor, source, subtrahendFactor);
        }
    }
}

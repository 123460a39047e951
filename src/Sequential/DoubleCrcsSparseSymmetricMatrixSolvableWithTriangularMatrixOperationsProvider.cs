namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// The double CRCS matrix solvable with triangular matrix operations provider.
    /// </summary>
    internal sealed class DoubleCrcsSparseSymmetricMatrixSolvableWithTriangularMatrixOperationsProvider: ISolvableWithTriangularMatrixOperationsProvider<double>
    {

        #region ISolvableWithTriangularMatrixOperationsProvider<double> Members

        /// <summary>
        /// Solves system of linear equations where <paramref name="matrix"/> is low (diagonal is not included) triangular matrix and <paramref name="rightHandPart"/> is right hand part of system of linear equations. 
        /// </summary>
        /// <param name="matrix">Square left hand matrix (size matrixSize x matrixSize) - contains coefficients of left hand parts of linear equations.</param>
        /// <param name="rightHandPart">Right hand part (size matrixSize) - contains coefficients of right hand parts of linear equations.</param>
        public void SolveWithLowTriangle(Matrix<double> matrix, DenseVector<double> rightHandPart)
        {
            // Only a CrcsSparseSymmetricMatrix is handled. For any other matrix type the as-cast
            // gives null, and the next call is made on null.
            CrcsSparseSymmetricMatrix<double> m = matrix as CrcsSparseSymmetricMatrix<double>;
            // The solve works in place on rightHandPart, and the matrix type does the work; this
            // provider only routes the call.
            m.SolveWithLowTriangle(rightHandPart);
        }

        /// <summary>
        /// Solves system of linear equations where <paramref name="matrix"/> is low triangular matrix and <paramref name="rightHandPart"/> is right hand part of system of linear equations. 
        /// </summary>
        /// <param name="matrix">Square left hand matrix (size matrixSize x matrixSize) - contains coefficients of left hand parts of linear equations.</param>
        /// <param name="rightHandPart">Right hand part (size matrixSize) - contains coefficients of right hand parts of linear equations.</param>
        public void SolveWithLowTriangleAndDiagonal(Matrix<double> matrix, DenseVector<double> rightHandPart)
        {
            // Expects a CrcsSparseSymmetricMatrix; any other type makes the as-cast give null.
            CrcsSparseSymmetricMatrix<double> m = matrix as CrcsSparseSymmetricMatrix<double>;
            // The lower triangle including the diagonal is solved by the matrix type itself,
            // working on rightHandPart.
            m.SolveWithLowTriangleAndDiagonal(rightHandPart);
        }

        /// <summary>
        /// Solves system of linear equations where <paramref name="matrix"/> is diagonal matrix and <paramref name="rightHandPart"/> is right hand part of system of linear equations. 
        /// </summary>
        /// <param name="matrix">Square left hand matrix (size matrixSize x matrixSize) - contains coefficients of left hand parts of linear equations.</param>
        /// <param name="rightHandPart">Right hand part (size matrixSize) - contains coefficients of right hand parts of linear equations.</param>
        public void SolveWithDiagonal(Matrix<double> matrix, DenseVector<double> rightHandPart)
        {
            // Expects a CrcsSparseSymmetricMatrix; any other type makes the as-cast give null.
            CrcsSparseSymmetricMatrix<double> m = matrix as CrcsSparseSymmetricMatrix<double>;
            // The diagonal solve is left to the matrix type, which works on rightHandPart.
            m.SolveWithDiagonal(rightHandPart);
        }

        /// <summary>
        /// Solves system of linear equations where <paramref name="matrix"/> is upper (diagonal is not included) triangular matrix and <paramref name="rightHandPart"/> is right hand part of system of linear equations. 
        /// </summary>
        /// <param name="matrix">Square left hand matrix (size matrixSize x matrixSize) - contains coefficients of left hand parts of linear equations.</param>
        /// <param name="rightHandPart">Right hand part (size matrixSize) - contains coefficients of right hand parts of linear equations.</param>
        public void SolveWithHighTriangle(Matrix<double> matrix, DenseVector<double> rightHandPart)
        {
            // Expects a CrcsSparseSymmetricMatrix; any other type makes the as-cast give null.
            CrcsSparseSymmetricMatrix<double> m = matrix as CrcsSparseSymmetricMatrix<double>;
            // The upper triangle is read by the matrix type itself, from the symmetric storage.
            m.SolveWithHighTriangle(rightHandPart);
        }

        /// <summary>
        /// Solves system of linear equations where <paramref name="matrix"/> is upper triangular matrix and <paramref name="rightHandPart"/> is right hand part of system of linear equations. 
        /// </summary>
        /// <param name="matrix">Square left hand matrix (size matrixSize x matrixSize) - contains coefficients of left hand parts of linear equations.</param>
        /// <param name="rightHandPart">Right hand part (size matrixSize) - contains coefficients of right hand parts of linear equations.</param>
        public void SolveWithHighTriangleAndDiagonal(Matrix<double> matrix, DenseVector<double> rightHandPart)
        {
            // Expects a CrcsSparseSymmetricMatrix; any other type makes the as-cast give null.
            CrcsSparseSymmetricMatrix<double> m = matrix as CrcsSparseSymmetricMatrix<double>;
            // The upper triangle and diagonal solve is done by the matrix type, working on
            // rightHandPart.
            m.SolveWithHighTriangleAndDiagonal(rightHandPart);
        }

        #endregion
    }
}

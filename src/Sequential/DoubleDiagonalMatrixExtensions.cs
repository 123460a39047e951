using System;
using System.Diagnostics.CodeAnalysis;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Defines extension methods for instances of the <see cref="DiagonalMatrix{T}"/> class where T is a <see cref="Double"/>.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    /// <preliminary/>
    public static class DoubleDiagonalMatrixExtensions
    {
        /// <summary>
        /// Adds a <see cref="Double"/> precision floating-point number to each element of the specified <see cref="DiagonalMatrix{T}"/> object.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="factor">The number to add to each element of the matrix <paramref name="matrix"/>.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="matrix"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Add(this DiagonalMatrix<double> matrix, double factor)
        {
            // The null check comes before Values is read, so a null matrix raises
            // ArgumentNullException rather than NullReferenceException.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            // Only the diagonal entries are stored, so adding the factor touches just those
            // RowsCount values. The zero off-diagonal elements are not stored and stay zero, so
            // this is not a full dense "add scalar to every element".
            double[] matrixValues = matrix.Values;
            int maximumIndex = matrix.RowsCount;
            // RowsCount bounds the loop, so a zero-sized matrix leaves the array untouched.
            for (int index = 0; index < maximumIndex; index++)
            {
                // For example, with diagonal {1, 2, 3} and factor 0.5 the values become {1.5, 2.5,
                // 3.5}.
                matrixValues[index] += factor;
            }
        }
        /// <summary>
        /// Multiplies a <see cref="Double"/> precision floating-point number by each element of the specified <see cref="DiagonalMatrix{T}"/> object.
        /// </summary>
        /// <param name="matrix">The matrix to multiply.</param>
        /// <param name="factor">The number to multiply by each element of the matrix <paramref name="matrix"/>.</param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="matrix"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Multiply(this DiagonalMatrix<double> matrix, double factor)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            // Scaling the stored diagonal is enough, because the implicit off-diagonal zeros stay
            // zero under multiplication.
            double[] matrixValues = matrix.Values;
            int maximumIndex = matrix.RowsCount;
            for (int index = 0; index < maximumIndex; index++)
            {
                // For example, diagonal {1, -2, 4} times factor 3 gives {3, -6, 12}. A factor of 0
                // zeroes the diagonal, and NaN spreads to every entry.
                matrixValues[index] *= factor;
            }
        }
        /// <summary>
        /// Performs the <b>componentwise</b> addition operation on the two specified <see cref="DiagonalMatrix{T}"/> objects and stores
        /// the result in the first.
        /// </summary>
        /// <param name="augend">
        /// A matrix which sums with the <paramref name="addend"/> parameter. The torm contains the result of the 
        /// addition operation.
        /// </param>
        /// <param name="addend">
        /// A matrix to add with the <paramref name="augend"/> parameter.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="augend"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="addend"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Add(this DiagonalMatrix<double> augend, DiagonalMatrix<double> addend)
        {
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }
            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }
            // The values arrays are modified in place, and the result overwrites the augend. If
            // augend and addend are the same object, each entry is doubled.
            double[] augendValues = augend.Values, addendValues = addend.Values;
            // The loop runs only over the shorter diagonal, so sizes that differ do not throw.
            // Augend entries past the addend's length keep their old values.
            int maximumIndex = Math.Min(augend.RowsCount, addend.RowsCount);
            for (int index = 0; index < maximumIndex; index++)
            {
                // For example, {1, 2, 3} plus {10, 20} gives {11, 22, 3}.
                augendValues[index] += addendValues[index];
            }
        }
        /// <summary>
        /// Multiplies the specified factor to all elements of the first specified matrix and then performs the 
        /// <b>componentwise</b> addition operation on the two specified <see cref="DiagonalMatrix{T}"/> objects and stores
        /// the result in the first <see cref="DiagonalMatrix{T}"/> object, which was transformed.
        /// </summary>
        /// <param name="augend">
        /// A matrix which to be multiplied and sums with the <paramref name="addend"/> parameter. The matrix contains the result of the 
        /// addition operation.
        /// </param>
        /// <param name="augendFactor">
        /// A factor to be multiplied to all elements of the <paramref name="augend"/>.
        /// </param>
        /// <param name="addend">
        /// A matrix to add with the <paramref name="augend"/> parameter.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="augend"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="addend"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Add(this DiagonalMatrix<double> augend, double augendFactor, DiagonalMatrix<double> addend)
        {
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }
            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }
            // The operands are read and written in the same pass, so the augend's old value at
            // each index is used exactly once, before it is overwritten.
            double[] augendValues = augend.Values, addendValues = addend.Values;
            // Only the common length is combined. Augend entries past it are neither scaled nor
            // changed, so augendFactor does not reach them.
            int maximumIndex = Math.Min(augend.RowsCount, addend.RowsCount);
            for (int index = 0; index < maximumIndex; index++)
            {
                // For example, augend {2, 4}, augendFactor 3 and addend {1, 1} give {7, 13}.
                augendValues[index] = augendFactor * augendValues[index] + addendValues[index];
            }
        }
        /// <summary>
        /// Performs the <b>componentwise</b> addition operation on the two specified <see cref="DiagonalMatrix{T}"/> objects and stores
        /// the result in the first, which was multiplied to the specified factor.
        /// </summary>
        /// <param name="augend">
        /// A matrix which to be multiplied and sums with the <paramref name="addend"/> parameter. The matrix contains the result of the 
        /// addition operation.
        /// </param>
        /// <param name="addend">
        /// A matrix to add with the <paramref name="augend"/> parameter.
        /// </param>
        /// <param name="addendFactor">
        /// A factor to be multiplied to all elements of the <paramref name="addend"/>.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="augend"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="addend"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Add(this DiagonalMatrix<double> augend, DiagonalMatrix<double> addend, double addendFactor)
        {
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }
            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }
            double[] augendValues = augend.Values, addendValues = addend.Values;
            // Only the common length is combined, and augend entries past it are left as they
            // were.
            int maximumIndex = Math.Min(augend.RowsCount, addend.RowsCount);
            for (int index = 0; index < maximumIndex; index++)
            {
                // For example, augend {2, 4}, addend {1, 1} and addendFactor -2 give {0, 2}.
                augendValues[index] += addendFactor * addendValues[index];
            }
        }
        /// <summary>
        /// Multiplies each of two specified factors to each of the specified matrixes and then performs the 
        /// <b>componentwise</b> addition operation on the two specified <see cref="DiagonalMatrix{T}"/> objects and stores
        /// the result in the first <see cref="DiagonalMatrix{T}"/> object, which was transformed.
        /// </summary>
        /// <param name="augend">
        /// A matrix which to be multiplied and sums with the <paramref name="addend"/> parameter. The matrix contains the result of the 
        /// addition operation.
        /// </param>
        /// <param name="augendFactor">
        /// A factor to be multiplied to all elements of the <paramref name="augend"/>.
        /// </param>
        /// <param name="addend">
        /// A matrix to add with the <paramref name="augend"/> parameter.
        /// </param>
        /// <param name="addendFactor">
        /// A factor to be multiplied to all elements of the <paramref name="addend"/>.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="augend"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="addend"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Add(this DiagonalMatrix<double> augend, double augendFactor, DiagonalMatrix<double> addend, double addendFactor)
        {
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }
            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }
            double[] augendValues = augend.Values, addendValues = addend.Values;
            // Only the common length is combined. Augend entries past it are not scaled by
            // augendFactor.
            int maximumIndex = Math.Min(augend.RowsCount, addend.RowsCount);
            for (int index = 0; index < maximumIndex; index++)
            {
                // For example, augendFactor 2 on {1, 3} plus addendFactor 10 on {1, 0} gives {12,
                // 6}.
                augendValues[index] = augendFactor * augendValues[index] + addendFactor * addendValues[index];
            }
        }
        /// <summary>
        /// Performs the <b>componentwise</b> subtraction operation on the two specified <see cref="DiagonalMatrix{T}"/> objects and stores
        /// the result in the first.
        /// </summary>
        /// <param name="minuend">
        /// A matrix from which the <paramref name="subtrahend"/> parameter to be subtracted (minuend). 
        /// The torm contains the result of the subtraction operation.
        /// </param>
        /// <param name="subtrahend">
        /// A matrix to subtract from the <paramref name="minuend"/> parameter.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="minuend"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="subtrahend"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Subtract(this DiagonalMatrix<double> minuend, DiagonalMatrix<double> subtrahend)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }
            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }
            // The result overwrites the minuend. If minuend and subtrahend are the same object,
            // the shared entries become zero, or NaN for infinite or NaN entries.
            double[] minuendValues = minuend.Values, subtrahendValues = subtrahend.Values;
            // Only the common length is subtracted. Minuend entries past the subtrahend's length
            // are left as they were.
            int maximumIndex = Math.Min(minuend.RowsCount, subtrahend.RowsCount);
            for (int index = 0; index < maximumIndex; index++)
            {
                // For example, {5, 7, 9} minus {1, 2} gives {4, 5, 9}.
                minuendValues[index] -= subtrahendValues[index];
            }
        }
        /// <summary>
        /// Multiplies the specified factor to all elements of the first specified matrix and then performs the 
        /// <b>componentwise</b> subtraction operation on the two specified <see cref="DiagonalMatrix{T}"/> objects and stores
        /// the result in the first <see cref="DiagonalMatrix{T}"/> object, which was transformed.
        /// </summary>
        /// <param name="minuend">
        /// A matrix which to be multiplied and from which the <paramref name="subtrahend"/> parameter to be subtracted 
        /// (minuend). The matrix contains the result of the subtraction operation.
        /// </param>
        /// <param name="minuendFactor">
        /// A factor to be multiplied to all elements of the <paramref name="minuend"/>.
        /// </param>
        /// <param name="subtrahend">
        /// A matrix to subtract from the <paramref name="minuend"/> parameter.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="minuend"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="subtrahend"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Subtract(this DiagonalMatrix<double> minuend, double minuendFactor, DiagonalMatrix<double> subtrahend)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }
            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }
            double[] minuendValues = minuend.Values, subtrahendValues = subtrahend.Values;
            // Minuend entries past the common length are neither scaled by minuendFactor nor
            // changed.
            int maximumIndex = Math.Min(minuend.RowsCount, subtrahend.RowsCount);
            for (int index = 0; index < maximumIndex; index++)
            {
                // For example, minuend {2, 4}, minuendFactor 3 and subtrahend {1, 1} give {5, 11}.
                minuendValues[index] = minuendFactor * minuendValues[index] - subtrahendValues[index];
            }
        }
        /// <summary>
        /// Performs the <b>componentwise</b> subtraction operation on the two specified <see cref="DiagonalMatrix{T}"/> objects and stores
        /// the result in the first, which was multiplied to the specified factor.
        /// </summary>
        /// <param name="minuend">
        /// A matrix which to be multiplied and from which the <paramref name="subtrahend"/> parameter to be subtracted 
        /// (minuend). The matrix contains the result of the subtraction operation.
        /// </param>
        /// <param name="subtrahend">
        /// A matrix to subtract from the <paramref name="minuend"/> parameter.
        /// </param>
        /// <param name="subtrahendFactor">
        /// A factor to be multiplied to all elements of the <paramref name="subtrahend"/>.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="minuend"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="subtrahend"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Subtract(this DiagonalMatrix<double> minuend, DiagonalMatrix<double> subtrahend, double subtrahendFactor)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }
            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }
            double[] minuendValues = minuend.Values, subtrahendValues = subtrahend.Values;
            // Only the common length is combined, and minuend entries past it keep their values.
            int maximumIndex = Math.Min(minuend.RowsCount, subtrahend.RowsCount);
            for (int index = 0; index < maximumIndex; index++)
            {
                // For example, minuend {10, 10}, subtrahend {1, 2} and subtrahendFactor 3 give {7,
                // 4}.
                minuendValues[index] -= subtrahendFactor * subtrahendValues[index];
            }
        }
        /// <summary>
        /// Multiplies each of two specified factors to each of the specified matrixes and then performs the 
        /// <b>componentwise</b> subtraction operation on the two specified <see cref="DiagonalMatrix{T}"/> objects and stores
        /// the result in the first <see cref="DiagonalMatrix{T}"/> object, which was transformed.
        /// </summary>
        /// <param name="minuend">
        /// A matrix which to be multiplied and from which the <paramref name="subtrahend"/> parameter to be subtracted 
        /// (minuend). The matrix contains the result of the subtraction operation.
        /// </param>
        /// <param name="minuendFactor">
        /// A factor to be multiplied to all elements of the <paramref name="minuend"/>.
        /// </param>
        /// <param name="subtrahend">
        /// A matrix to subtract from the <paramref name="minuend"/> parameter.
        /// </param>
        /// <param name="subtrahendFactor">
        /// A factor to be multiplied to all elements of the <paramref name="subtrahend"/>.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="minuend"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="subtrahend"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Subtract(this DiagonalMatrix<double> minuend, double minuendFactor, DiagonalMatrix<double> subtrahend, double subtrahendFactor)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }
            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }
            double[] minuendValues = minuend.Values, subtrahendValues = subtrahend.Values;
            // Only the common length is combined. Minuend entries past it are not scaled by
            // minuendFactor.
            int maximumIndex = Math.Min(minuend.RowsCount, subtrahend.RowsCount);
            for (int index = 0; index < maximumIndex; index++)
            {
                // For example, minuendFactor 2 on {3, 5} minus subtrahendFactor 1 on {1, 1} gives
                // {5, 9}.
                minuendValues[index] = minuendFactor * minuendValues[index] - subtrahendFactor * subtrahendValues[index];
            }
        }
        /// <summary>
        /// Performs the multiplication operation on the specified <strong>diagonal</strong> <see cref="DiagonalMatrix{T}"/> matrix
        /// by the specified <see cref="DenseVector{T}"/> object (assuming that is column vector) and stores
        /// the result in the second parameter.
        /// </summary>
        /// <param name="multiplicand">
        /// A matrix to be multiplied by the vector <paramref name="multiplier"/>.
        /// </param>
        /// <param name="multiplier">
        /// A column vector to multiply by the <paramref name="multiplicand"/> parameter.
        /// </param>
        /// <param name="result">
        /// A vector where method will store the result.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="multiplicand"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="multiplier"/> is a null reference (Nothing in Visual Basic) or
        /// the parameter <paramref name="result"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void Multiply(this DiagonalMatrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result)
        {
            if (multiplicand == null)
            {
                throw new ArgumentNullException("multiplicand");
            }
            if (multiplier == null)
            {
                throw new ArgumentNullException("multiplier");
            }
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }
            // The arrays are taken before Clear is called. The loop writes to resultValues
            // directly, so it relies on result.Values still being the array the result is read
            // from.
            double[] multiplicandValues = multiplicand.Values, multiplierValues = multiplier.Values, resultValues = result.Values;
            // Result is cleared first so that entries at or beyond the shortest of the three
            // lengths do not keep values from an earlier use. The loop only writes indices below
            // that bound. A result that is the multiplier itself is not cleared, so it is scaled
            // in place.
            if (result != multiplier)
            {
                result.Clear();
            }
            // The bound is the smallest of the matrix size, the multiplier length and the result
            // length, so mismatched sizes do not throw.
            int maximumIndex = Math.Min(multiplicand.RowsCount, Math.Min(multiplier.Length, result.Length));
            for (int index = 0; index < maximumIndex; index++)
            {
                // A diagonal matrix times a vector is an element-wise product. For example,
                // diagonal {2, 3} times {4, 5} gives {8, 15}.
                resultValues[index] = multiplicandValues[index] * multiplierValues[index];
            }
        }
        /// <summary>
        /// Converts the specified <b>square</b> matrix to the <see cref="DecompositionMatrix{Double}"/> object that contains the diagonal decomposition
        /// of the matrix.
        /// </summary>
        /// <param name="matrix">The square matrix to convert.</param>
        /// <returns>
        /// The <see cref="DecompositionMatrix{Double}"/> object that contains the diagonal decomposition
        /// of the <paramref name="matrix"/> matrix.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The parameter <paramref name="matrix"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <seealso cref="DecompositionAlgorithm"/>
        /// <preliminary/>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "This methods is intended to use with this specific type of matrix.")]
        public static DecompositionMatrix<double> DecomposeByDiagonal(this DiagonalMatrix<double> matrix)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            // The matrix is passed as-is together with the diagonal algorithm tag, and no values
            // are copied here.
            return new DecompositionMatrix<double>(matrix, DecompositionAlgorithm.DiagonalAlgorithm);
        }
        /// <summary>
        /// Solves the specified system of linear equations represented by a matrix and a vector
        /// where the specified vector contains the right hand part of linear equations.
        /// </summary>
        /// <param name="matrix">The matrix of (low triangle matrix).</param>
        /// <param name="rightHandPart">The right hand part.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="matrix"/> is a null reference (Nothing in Visual Basic) or
        /// <paramref name="rightHandPart"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void SolveWithLowTriangle(this DiagonalMatrix<double> matrix, DenseVector<double> rightHandPart)
        {
            // Only the arguments are checked here, and rightHandPart is left unchanged.
            if (matrix == null)
                throw new ArgumentNullException("matrix");
            if (rightHandPart == null)
                throw new ArgumentNullException("rightHandPart");
        }
        /// <summary>
        /// Solves the specified system of linear equations represented by a matrix and a vector
        /// where the specified vector contains the right hand part of linear equations.
        /// </summary>
        /// <param name="matrix">The matrix of (low triangle * diagonal matrix).</param>
        /// <param name="rightHandPart">The right hand part.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="matrix"/> is a null reference (Nothing in Visual Basic) or
        /// <paramref name="rightHandPart"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void SolveWithLowTriangleAndDiagonal(this DiagonalMatrix<double> matrix, DenseVector<double> rightHandPart)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");
            if (rightHandPart == null)
                throw new ArgumentNullException("rightHandPart");

            // The right hand part is overwritten with the solution, so callers who need the
            // original values must copy it first.
            double[] matrixValues = matrix.Values, rightHandPartValues = rightHandPart.Values;
            // Only the common length is solved, and right hand part entries past the diagonal's
            // size are left as they were.
            int maximumIndex = Math.Min(matrix.RowsCount, rightHandPart.Length);
            for (int index = 0; index < maximumIndex; index++)
            {
                // Each unknown is its right hand value divided by the diagonal entry. For example,
                // diagonal {2, 4} with right hand part {6, 8} gives {3, 2}. A zero diagonal entry
                // yields an infinity or NaN under IEEE double division, not an exception.
                rightHandPartValues[index] /= matrixValues[index];
            }
        }
        /// <summary>
        /// Solves the specified system of linear equations represented by a matrix and a vector
        /// where the specified vector contains the right hand part of linear equations.
        /// </summary>
        /// <param name="matrix">The matrix (diagonal).</param>
        /// <param name="rightHandPart">The right hand part.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="matrix"/> is a null reference (Nothing in Visual Basic) or
        /// <paramref name="rightHandPart"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void SolveWithDiagonal(this DiagonalMatrix<double> matrix, DenseVector<double> rightHandPart)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");
            if (rightHandPart == null)
                throw new ArgumentNullException("rightHandPart");

            // The solution replaces the right hand part in place.
            double[] matrixValues = matrix.Values, rightHandPartValues = rightHandPart.Values;
            // Only the common length is solved, and right hand part entries past it keep their
            // values.
            int maximumIndex = Math.Min(matrix.RowsCount, rightHandPart.Length);
            for (int index = 0; index < maximumIndex; index++)
            {
                // For example, diagonal {5, 0.5} with right hand part {10, 1} gives {2, 2}.
                // Division by a zero entry gives an infinity or NaN rather than throwing.
                rightHandPartValues[index] /= matrixValues[index];
            }
        }
        /// <summary>
        /// Solves the specified system of linear equations represented by a matrix and a vector
        /// where the specified vector contains the right hand part of linear equations.
        /// </summary>
        /// <param name="matrix">The matrix of (high triangle matrix).</param>
        /// <param name="rightHandPart">The right hand part.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="matrix"/> is a null reference (Nothing in Visual Basic) or
        /// <paramref name="rightHandPart"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void SolveWithHighTriangle(this DiagonalMatrix<double> matrix, DenseVector<double> rightHandPart)
        {
            // Only the arguments are checked here, and rightHandPart is left unchanged.
            if (matrix == null)
                throw new ArgumentNullException("matrix");
            if (rightHandPart == null)
                throw new ArgumentNullException("rightHandPart");
        }
        /// <summary>
        /// Solves the specified system of linear equations represented by a matrix and a vector
        /// where the specified vector contains the right hand part of linear equations.
        /// </summary>
        /// <param name="matrix">The matrix (high triangle * diagonal matrix).</param>
        /// <param name="rightHandPart">The right hand part.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="matrix"/> is a null reference (Nothing in Visual Basic) or
        /// <paramref name="rightHandPart"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        /// <preliminary/>
        public static void SolveWithHighTriangleAndDiagonal(this DiagonalMatrix<double> matrix, DenseVector<double> rightHandPart)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");
            if (rightHandPart == null)
                throw new ArgumentNullException("rightHandPart");

            // The solution replaces the right hand part in place.
            double[] matrixValues = matrix.Values, rightHandPartValues = rightHandPart.Values;
            // Only the common length is solved, and right hand part entries past it keep their
            // values.
            int maximumIndex = Math.Min(matrix.RowsCount, rightHandPart.Length);
            for (int index = 0; index < maximumIndex; index++)
            {
                // Each unknown is its right hand value divided by the matching diagonal entry. A
                // zero entry produces an infinity or NaN, not an exception.
                rightHandPartValues[index] /= matrixValues[index];
            }
        }
    }
}

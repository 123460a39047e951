using System;
using System.Diagnostics;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Represents solver of ring operations between <see cref="CMDenseMatrix{Double}"/> and
    /// <see cref="CMDenseMatrix{Double}"/> types which represent ring set.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    /// <preliminary/>
    internal sealed class DoubleCMDenseMatrixRingWithCMDenseMatrixOperationsProvider : IMatrixMatrixRingOperationsProvider<double>
    {
        /// <summary>
        /// Performs the <b>componentwise</b> addition operation on the two specified matrixes and stores
        /// the result in the first.
        /// </summary>
        /// <param name="augend">
        /// A matrix which sums with the <paramref name="addend"/> parameter. The matrix contains the result of the 
        /// addition operation.
        /// </param>
        /// <param name="addend">
        /// A matrix to add with the <paramref name="augend"/> parameter.
        /// </param>
        /// <preliminary/>
        public void Add(Matrix<double> augend, Matrix<double> addend)
        {
            // The "as" cast yields null when either matrix is not a CMDenseMatrix, instead of
            // throwing.
            CMDenseMatrix<double> lowerAugend = augend as CMDenseMatrix<double>;
            CMDenseMatrix<double> lowerAddend = addend as CMDenseMatrix<double>;

            // These asserts are compiled only into Debug builds. In Release, a wrong type fails
            // with a NullReferenceException at the typed call below.
            Debug.Assert(lowerAugend != null);
            Debug.Assert(lowerAddend != null);

            // The typed Add does the work, and its result is stored in the augend.
            lowerAugend.Add(lowerAddend);
        }
        /// <summary>
        /// Multiplies the specified factor to all elements of the first specified matrix and then performs the 
        /// <b>componentwise</b> addition operation on the two specified matrixes and stores
        /// the result in the first matrix, which was transformed.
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
        /// <preliminary/>
        public void Add(Matrix<double> augend, double augendFactor, Matrix<double> addend)
        {
            // Both operands must be CMDenseMatrix. Any other type becomes null here.
            CMDenseMatrix<double> lowerAugend = augend as CMDenseMatrix<double>;
            CMDenseMatrix<double> lowerAddend = addend as CMDenseMatrix<double>;

            // These asserts exist only in Debug builds, and Release relies on the caller passing
            // the right types.
            Debug.Assert(lowerAugend != null);
            Debug.Assert(lowerAddend != null);

            // The factor is passed through unchanged, and the typed overload applies it to the
            // augend.
            lowerAugend.Add(augendFactor, lowerAddend);
        }
        /// <summary>
        /// Performs the <b>componentwise</b> addition operation on the two specified matrixes and stores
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
        /// <preliminary/>
        public void Add(Matrix<double> augend, Matrix<double> addend, double addendFactor)
        {
            // Both operands must be CMDenseMatrix. Any other type becomes null here.
            CMDenseMatrix<double> lowerAugend = augend as CMDenseMatrix<double>;
            CMDenseMatrix<double> lowerAddend = addend as CMDenseMatrix<double>;

            // These asserts exist only in Debug builds, and Release relies on the caller passing
            // the right types.
            Debug.Assert(lowerAugend != null);
            Debug.Assert(lowerAddend != null);

            // The argument order matters: a factor after the matrix selects the overload that
            // scales the addend, not the augend.
            lowerAugend.Add(lowerAddend, addendFactor);
        }
        /// <summary>
        /// Multiplies each of two specified factors to each of the specified matrixes and then performs the 
        /// <b>componentwise</b> addition operation on the two specified matrixes and stores
        /// the result in the first matrix, which was transformed.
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
        /// <preliminary/>
        public void Add(Matrix<double> augend, double augendFactor, Matrix<double> addend, double addendFactor)
        {
            // Both operands must be CMDenseMatrix. Any other type becomes null here.
            CMDenseMatrix<double> lowerAugend = augend as CMDenseMatrix<double>;
            CMDenseMatrix<double> lowerAddend = addend as CMDenseMatrix<double>;

            // These asserts exist only in Debug builds, and Release relies on the caller passing
            // the right types.
            Debug.Assert(lowerAugend != null);
            Debug.Assert(lowerAddend != null);

            // Both factors are passed straight to the typed overload, in the order augend factor
            // first, addend factor second.
            lowerAugend.Add(augendFactor, lowerAddend, addendFactor);
        }

        /// <summary>
        /// Performs the <b>componentwise</b> subtraction operation on the two specified matrixes and stores
        /// the result in the first.
        /// </summary>
        /// <param name="minuend">
        /// A matrix from which the <paramref name="subtrahend"/> parameter to be subtracted (minuend). 
        /// The torm contains the result of the subtraction operation.
        /// </param>
        /// <param name="subtrahend">
        /// A matrix to subtract from the <paramref name="minuend"/> parameter.
        /// </param>
        /// <preliminary/>
        public void Subtract(Matrix<double> minuend, Matrix<double> subtrahend)
        {
            // Both operands must be CMDenseMatrix. Any other type becomes null here.
            CMDenseMatrix<double> lowerMinuend = minuend as CMDenseMatrix<double>;
            CMDenseMatrix<double> lowerSubtrahend = subtrahend as CMDenseMatrix<double>;

            // These asserts exist only in Debug builds, and Release relies on the caller passing
            // the right types.
            Debug.Assert(lowerMinuend != null);
            Debug.Assert(lowerSubtrahend != null);

            // The typed Subtract does the work, and its result is stored in the minuend.
            lowerMinuend.Subtract(lowerSubtrahend);
        }
        /// <summary>
        /// Multiplies the specified factor to all elements of the first specified matrix and then performs the 
        /// <b>componentwise</b> subtraction operation on the two specified matrixes and stores
        /// the result in the first matrix, which was transformed.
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
        /// <preliminary/>
        public void Subtract(Matrix<double> minuend, double minuendFactor, Matrix<double> subtrahend)
        {
            // Both operands must be CMDenseMatrix. Any other type becomes null here.
            CMDenseMatrix<double> lowerMinuend = minuend as CMDenseMatrix<double>;
            CMDenseMatrix<double> lowerSubtrahend = subtrahend as CMDenseMatrix<double>;

            // These asserts exist only in Debug builds, and Release relies on the caller passing
            // the right types.
            Debug.Assert(lowerMinuend != null);
            Debug.Assert(lowerSubtrahend != null);

            // A factor placed before the matrix selects the overload that scales the minuend.
            lowerMinuend.Subtract(minuendFactor, lowerSubtrahend);
        }
        /// <summary>
        /// Performs the <b>componentwise</b> subtraction operation on the two specified matrixes and stores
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
        /// <preliminary/>
        public void Subtract(Matrix<double> minuend, Matrix<double> subtrahend, double subtrahendFactor)
        {
            // Both operands must be CMDenseMatrix. Any other type becomes null here.
            CMDenseMatrix<double> lowerMinuend = minuend as CMDenseMatrix<double>;
            CMDenseMatrix<double> lowerSubtrahend = subtrahend as CMDenseMatrix<double>;

            // These asserts exist only in Debug builds, and Release relies on the caller passing
            // the right types.
            Debug.Assert(lowerMinuend != null);
            Debug.Assert(lowerSubtrahend != null);

            // A factor placed after the matrix selects the overload that scales the subtrahend.
            lowerMinuend.Subtract(lowerSubtrahend, subtrahendFactor);
        }
        /// <summary>
        /// Multiplies each of two specified factors to each of the specified matrixes and then performs the 
        /// <b>componentwise</b> subtraction operation on the two specified matrixes and stores
        /// the result in the first matrix, which was transformed.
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
        /// <preliminary/>
        public void Subtract(Matrix<double> minuend, double minuendFactor, Matrix<double> subtrahend, double subtrahendFactor)
        {
            // Both operands must be CMDenseMatrix. Any other type becomes null here.
            CMDenseMatrix<double> lowerMinuend = minuend as CMDenseMatrix<double>;
            CMDenseMatrix<double> lowerSubtrahend = subtrahend as CMDenseMatrix<double>;

            // These asserts exist only in Debug builds, and Release relies on the caller passing
            // the right types.
            Debug.Assert(lowerMinuend != null);
            Debug.Assert(lowerSubtrahend != null);

            // Both factors are passed straight to the typed overload, in the order minuend factor
            // first, subtrahend factor second.
            lowerMinuend.Subtract(minuendFactor, lowerSubtrahend, subtrahendFactor);
        }
    }
}

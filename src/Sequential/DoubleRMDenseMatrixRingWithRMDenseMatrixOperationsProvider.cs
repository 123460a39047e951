/*
 * Carries out double-precision addition and subtraction for pairs of RMDenseMatrix<double> values
 * behind the generic ring-operations interface. Each method downcasts both arguments with 'as' and
 * calls the same-shaped Add or Subtract overload on the first. Each factor stays beside the
 * operand it accompanies in the signature. No state is kept between calls. Any argument that is
 * not an RMDenseMatrix<double> becomes null after the cast and is forwarded as null.
 */
using System.Diagnostics.CodeAnalysis;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    sealed class DoubleRMDenseMatrixRingWithRMDenseMatrixOperationsProvider : IMatrixMatrixRingOperationsProvider<double>
    {
        /// <summary>
        /// Unscaled case: the augend is the receiver and the addend is passed as is.
        /// </summary>
        public void Add(Matrix<double> augend, Matrix<double> addend)
        {
            RMDenseMatrix<double> rmdmAugend = augend as RMDenseMatrix<double>;
            RMDenseMatrix<double> rmdmAddend = addend as RMDenseMatrix<double>;

            rmdmAugend.Add(rmdmAddend);
        }

        public void Add(Matrix<double> augend, double augendFactor, Matrix<double> addend)
        {
            RMDenseMatrix<double> rmdvAugend = augend as RMDenseMatrix<double>;
            RMDenseMatrix<double> rmdvAddend = addend as RMDenseMatrix<double>;

            rmdvAugend.Add(augendFactor, rmdvAddend);
        }

        /// <summary>
        /// A factor after the matrix argument is routed to the overload with the factor last,
        /// keeping it attached to the addend.
        /// </summary>
        public void Add(Matrix<double> augend, Matrix<double> addend, double addendFactor)
        {
            RMDenseMatrix<double> rmdvAugend = augend as RMDenseMatrix<double>;
            RMDenseMatrix<double> rmdvAddend = addend as RMDenseMatrix<double>;

            rmdvAugend.Add(rmdvAddend, addendFactor);
        }

        public void Add(Matrix<double> augend, double augendFactor, Matrix<double> addend, double addendFactor)
        {
            RMDenseMatrix<double> rmdvAugend = augend as RMDenseMatrix<double>;
            RMDenseMatrix<double> rmdvAddend = addend as RMDenseMatrix<double>;

            rmdvAugend.Add(augendFactor, rmdvAddend, addendFactor);
        }

        public void Subtract(Matrix<double> minuend, Matrix<double> subtrahend)
        {
            RMDenseMatrix<double> rmdmMinuend = minuend as RMDenseMatrix<double>;
            RMDenseMatrix<double> rmdmSubtrahend = subtrahend as RMDenseMatrix<double>;

            rmdmMinuend.Subtract(rmdmSubtrahend);
        }

        /// <summary>
        /// A factor before the subtrahend stays before it in the forwarded call, pairing it with
        /// the minuend.
        /// </summary>
        public void Subtract(Matrix<double> minuend, double minuendFactor, Matrix<double> subtrahend)
        {
            RMDenseMatrix<double> rmdvMinuend = minuend as RMDenseMatrix<double>;
            RMDenseMatrix<double> rmdvSubtrahend = subtrahend as RMDenseMatrix<double>;

            rmdvMinuend.Subtract(minuendFactor, rmdvSubtrahend);
        }

        public void Subtract(Matrix<double> minuend, Matrix<double> subtrahend, double subtrahendFactor)
        {
            RMDenseMatrix<double> rmvMinuend = minuend as RMDenseMatrix<double>;
            RMDenseMatrix<double> rmvSubtrahend = subtrahend as RMDenseMatrix<double>;

            rmvMinuend.Subtract(rmvSubtrahend, subtrahendFactor);
        }

        /// <summary>
        /// Both factors keep their positions on either side of the subtrahend when forwarded.
        /// </summary>
        public void Subtract(Matrix<double> minuend, double minuendFactor, Matrix<double> subtrahend, double
            subtrahendFactor)
        {
            RMDenseMatrix<double> rmdvMinuend = minuend as RMDenseMatrix<double>;
            RMDenseMatrix<double> rmdvSubtrahend = subtrahend as RMDenseMatrix<double>;

            rmdvMinuend.Subtract(minuendFactor, rmdvSubtrahend, subtrahendFactor);
        }
    }
}

/*
 * Carries out double-precision addition and subtraction for pairs of dense symmetric matrices
 * behind the generic ring-operations interface. Every method downcasts both Matrix<double>
 * arguments with 'as' to DenseSymmetricMatrix<double>. It then calls the matching overload on the
 * first one, passing any scale factors through in the same positions. The class holds no state, so
 * calls need no order and one instance can be shared. Callers must pass
 * DenseSymmetricMatrix<double> instances; for any other type the cast yields null, and that null
 * is what gets used.
 */
using System.Diagnostics.CodeAnalysis;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    sealed class DoubleDenseSymmetricMatrixRingWithDenseSymmetricMatrixOperationsProvider :
        IMatrixMatrixRingOperationsProvider<double>
    {
        /// <summary>
        /// Plain form with no factors; the augend is the receiver of the Add call.
        /// </summary>
        public void Add(Matrix<double> augend, Matrix<double> addend)
        {
            DenseSymmetricMatrix<double> dsmAugend = augend as DenseSymmetricMatrix<double>;
            DenseSymmetricMatrix<double> dsmAddend = addend as DenseSymmetricMatrix<double>;

            dsmAugend.Add(dsmAddend);
        }

        public void Add(Matrix<double> augend, double augendFactor, Matrix<double> addend)
        {
            DenseSymmetricMatrix<double> dsmAugend = augend as DenseSymmetricMatrix<double>;
            DenseSymmetricMatrix<double> dsmAddend = addend as DenseSymmetricMatrix<double>;

            dsmAugend.Add(augendFactor, dsmAddend);
        }

        /// <summary>
        /// The factor follows the addend here, so it is handed to the overload that takes it after
        /// the matrix, pairing it with the addend rather than the augend.
        /// </summary>
        public void Add(Matrix<double> augend, Matrix<double> addend, double addendFactor)
        {
            DenseSymmetricMatrix<double> dsmAugend = augend as DenseSymmetricMatrix<double>;
            DenseSymmetricMatrix<double> dsmAddend = addend as DenseSymmetricMatrix<double>;

            dsmAugend.Add(dsmAddend, addendFactor);
        }

        public void Add(Matrix<double> augend, double augendFactor, Matrix<double> addend, double addendFactor)
        {
            DenseSymmetricMatrix<double> dsmAugend = augend as DenseSymmetricMatrix<double>;
            DenseSymmetricMatrix<double> dsmAddend = addend as DenseSymmetricMatrix<double>;

            dsmAugend.Add(augendFactor, dsmAddend, addendFactor);
        }

        /// <summary>
        /// Subtraction overloads mirror the four Add shapes: no factor, minuend factor, subtrahend
        /// factor, and both.
        /// </summary>
        public void Subtract(Matrix<double> minuend, Matrix<double> subtrahend)
        {
            DenseSymmetricMatrix<double> dsmMinuend = minuend as DenseSymmetricMatrix<double>;
            DenseSymmetricMatrix<double> dsmSubtrahend = subtrahend as DenseSymmetricMatrix<double>;

            dsmMinuend.Subtract(dsmSubtrahend);
        }

        public void Subtract(Matrix<double> minuend, double minuendFactor, Matrix<double> subtrahend)
        {
            DenseSymmetricMatrix<double> dsmMinuend = minuend as DenseSymmetricMatrix<double>;
            DenseSymmetricMatrix<double> dsmSubtrahend = subtrahend as DenseSymmetricMatrix<double>;

            dsmMinuend.Subtract(minuendFactor, dsmSubtrahend);
        }

        public void Subtract(Matrix<double> minuend, Matrix<double> subtrahend, double subtrahendFactor)
        {
            DenseSymmetricMatrix<double> dsmMinuend = minuend as DenseSymmetricMatrix<double>;
            DenseSymmetricMatrix<double> dsmSubtrahend = subtrahend as DenseSymmetricMatrix<double>;

            dsmMinuend.Subtract(dsmSubtrahend, subtrahendFactor);
        }

        /// <summary>
        /// Both factors are forwarded in their original order around the subtrahend, so swapping
        /// them here would pair each with the other operand.
        /// </summary>
        public void Subtract(Matrix<double> minuend, double minuendFactor, Matrix<double> subtrahend, double
            subtrahendFactor)
        {
            DenseSymmetricMatrix<double> dsmMinuend = minuend as DenseSymmetricMatrix<double>;
            DenseSymmetricMatrix<double> dsmSubtrahend = subtrahend as DenseSymmetricMatrix<double>;

            dsmMinuend.Subtract(minuendFactor, dsmSubtrahend, subtrahendFactor);
        }
    }
}

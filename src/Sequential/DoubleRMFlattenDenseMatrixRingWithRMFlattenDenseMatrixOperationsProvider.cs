/*
 * Exposes matrix-matrix addition and subtraction for double RMFlattenDenseMatrix through
 * IMatrixMatrixRingOperationsProvider<double>. Each of the eight methods casts both operands with
 * as and forwards them, with any scale factors, to the DoubleRMFlattenDenseMatrixExtensions
 * overload of the same parameter shape. All are void, so the extensions must report their result
 * by changing an operand. Warning 1591 for missing XML documentation is disabled here and restored
 * after the namespace.
 */
#pragma warning disable 1591

namespace LanneRen.Mathematics.LinearAlgebra.Sequential {
    internal sealed class DoubleRMFlattenDenseMatrixRingWithRMFlattenDenseMatrixOperationsProvider : IMatrixMatrixRingOperationsProvider<double> {
        #region IMatrixMatrixRingOperationsProvider<double> Members

        public void Add(Matrix<double> augend, Matrix<double> addend) {
            // The two casts are independent: if only one operand is not an
            // RMFlattenDenseMatrix<double>, that operand alone arrives as null.
            RMFlattenDenseMatrix<double> augendValue = augend as RMFlattenDenseMatrix<double>;
            RMFlattenDenseMatrix<double> addendValue = addend as RMFlattenDenseMatrix<double>;

            DoubleRMFlattenDenseMatrixExtensions.Add(augendValue, addendValue);
        }

        /// <summary>
        /// The factor's position picks the overload: here it follows the augend, so it is passed
        /// right after augendValue to stay tied to the augend rather than the addend.
        /// </summary>
        public void Add(Matrix<double> augend, double augendFactor, Matrix<double> addend) {
            RMFlattenDenseMatrix<double> augendValue = augend as RMFlattenDenseMatrix<double>;
            RMFlattenDenseMatrix<double> addendValue = addend as RMFlattenDenseMatrix<double>;

            DoubleRMFlattenDenseMatrixExtensions.Add(augendValue, augendFactor, addendValue);
        }

        /// <summary>
        /// Mirror of the previous overload: the factor follows the addend, so it is passed after
        /// addendValue.
        /// </summary>
        public void Add(Matrix<double> augend, Matrix<double> addend, double addendFactor) {
            RMFlattenDenseMatrix<double> augendValue = augend as RMFlattenDenseMatrix<double>;
            RMFlattenDenseMatrix<double> addendValue = addend as RMFlattenDenseMatrix<double>;

            DoubleRMFlattenDenseMatrixExtensions.Add(augendValue, addendValue, addendFactor);
        }

        /// <summary>
        /// With both factors, each is passed directly after its own operand; swapping them would
        /// scale the wrong matrix.
        /// </summary>
        public void Add(Matrix<double> augend, double augendFactor, Matrix<double> addend, double addendFactor) {
            RMFlattenDenseMatrix<double> augendValue = augend as RMFlattenDenseMatrix<double>;
            RMFlattenDenseMatrix<double> addendValue = addend as RMFlattenDenseMatrix<double>;

            DoubleRMFlattenDenseMatrixExtensions.Add(augendValue, augendFactor, addendValue, addendFactor);
        }

        /// <summary>
        /// The four Subtract overloads repeat the Add shapes: no factor, minuend factor, subtrahend
        /// factor, or both.
        /// </summary>
        public void Subtract(Matrix<double> minuend, Matrix<double> subtrahend) {
            RMFlattenDenseMatrix<double> minuendValue = minuend as RMFlattenDenseMatrix<double>;
            RMFlattenDenseMatrix<double> subtrahendValue = subtrahend as RMFlattenDenseMatrix<double>;

            DoubleRMFlattenDenseMatrixExtensions.Subtract(minuendValue, subtrahendValue);
        }

        public void Subtract(Matrix<double> minuend, double minuendFactor, Matrix<double> subtrahend) {
            RMFlattenDenseMatrix<double> minuendValue = minuend as RMFlattenDenseMatrix<double>;
            RMFlattenDenseMatrix<double> subtrahendValue = subtrahend as RMFlattenDenseMatrix<double>;

            DoubleRMFlattenDenseMatrixExtensions.Subtract(minuendValue, minuendFactor, subtrahendValue);
        }

        public void Subtract(Matrix<double> minuend, Matrix<double> subtrahend, double subtrahendFactor) {
            RMFlattenDenseMatrix<double> minuendValue = minuend as RMFlattenDenseMatrix<double>;
            RMFlattenDenseMatrix<double> subtrahendValue = subtrahend as RMFlattenDenseMatrix<double>;

            DoubleRMFlattenDenseMatrixExtensions.Subtract(minuendValue, subtrahendValue, subtrahendFactor);
        }

        /// <summary>
        /// As with Add, each factor must stay next to its own operand in the forwarded call.
        /// </summary>
        public void Subtract(Matrix<double> minuend, double minuendFactor, Matrix<double> subtrahend, double subtrahendFactor) {
            RMFlattenDenseMatrix<double> minuendValue = minuend as RMFlattenDenseMatrix<double>;
            RMFlattenDenseMatrix<double> subtrahendValue = subtrahend as RMFlattenDenseMatrix<double>;

            DoubleRMFlattenDenseMatrixExtensions.Subtract(minuendValue, minuendFactor, subtrahendValue, subtrahendFactor);
        }
        #endregion
    }
}
#pragma warning restore 1591

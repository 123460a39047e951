/*
 * Routes double-valued matrix operations (scalar add and multiply, matrix-matrix add and subtract
 * with optional factors, matrix-vector product, and triangular and diagonal solves) to provider
 * objects chosen by the matrix's concrete storage type. The static constructor runs once, before
 * any public member is used, and fills four private lookup tables by passing each provider to an
 * overloaded RegisterOperationsProvider, which places it at the index
 * Global.GetMatrixRegistrationIndex returns for the matrix type. Each public extension method
 * null-checks its matrix arguments, reads MatrixRegistrationIndex from the matrix, and calls the
 * provider in that slot. If the slot is out of range or empty, the method throws
 * NotFoundOperationsProviderException. Defining CODE_ANALYSIS keeps the SuppressMessage attributes
 * below in the compiled output, because that attribute is conditional on this symbol.
 */
#define CODE_ANALYSIS

using System;
using System.Diagnostics.CodeAnalysis;
using LanneRen.Mathematics.LinearAlgebra.Exceptions;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Class DoubleMatrixExtensions.
    /// </summary>
    public static class DoubleMatrixExtensions
    {
        /// <summary>
        /// The multiplication operations providers
        /// </summary>
        private static IMultiplicableMatrixOperationsProvider<double>[] MultiplicationOperationsProviders;
        /// <summary>
        /// The ring with factor operations providers
        /// </summary>
        private static IMatrixFactorRingOperationsProvider<double>[] RingWithFactorOperationsProviders;
        /// <summary>
        /// The ring with matrix operations providers
        /// </summary>
        private static IMatrixMatrixRingOperationsProvider<double>[][] RingWithMatrixOperationsProviders;
        /// <summary>
        /// The triangular solvable matrix operations providers
        /// </summary>
        private static ISolvableWithTriangularMatrixOperationsProvider<double>[] TriangularSolvableMatrixOperationsProviders;
        /// <summary>
        /// Initializes static members of the <see cref="DoubleMatrixExtensions"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This class uses internal providers to hide them from external code.")]
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Initialization is too complex.")]
        static DoubleMatrixExtensions()
        {
            // Each table starts at length zero and grows only inside RegisterOperationsProvider.
            // Its final length is therefore one more than the highest index registered into it,
            // and any slot between registered types stays null, which is why every lookup tests
            // both the length and the slot.
            MultiplicationOperationsProviders = new IMultiplicableMatrixOperationsProvider<double>[0];
            RingWithFactorOperationsProviders = new IMatrixFactorRingOperationsProvider<double>[0];
            // The matrix-matrix table is jagged. The outer array is indexed by the registration
            // index of the matrix that is modified (augend or minuend), and each inner array is
            // indexed by the index of the other operand. An inner array exists only once a
            // provider has been registered for that outer slot.
            RingWithMatrixOperationsProviders = new IMatrixMatrixRingOperationsProvider<double>[0][];
            TriangularSolvableMatrixOperationsProviders = new ISolvableWithTriangularMatrixOperationsProvider<double>[0];

            // The provider argument's static interface type picks which RegisterOperationsProvider
            // overload runs, and so which table the provider goes into. The multiplication table
            // has the widest coverage: ten storage types, including the four sparse layouts, get a
            // matrix-vector provider.
            RegisterOperationsProvider(typeof(CcsSparseMatrix<double>), new DoubleCcsSparseMatrixMultiplicationOperationsProvider());
            RegisterOperationsProvider(typeof(CrsSparseMatrix<double>), new DoubleCrsSparseMatrixMultiplicationOperationsProvider());
            RegisterOperationsProvider(typeof(CrcsSparseMatrix<double>), new DoubleCrcsSparseMatrixMultiplicationOperationsProvider());
            RegisterOperationsProvider(typeof(CrcsSparseSymmetricMatrix<double>), new DoubleCrcsSparseSymmetricMatrixMultiplicationOperationsProvider());
            RegisterOperationsProvider(typeof(RMDenseMatrix<double>), new DoubleRMDenseMatrixMultiplicationOperationsProvider());
            RegisterOperationsProvider(typeof(RMFlattenDenseMatrix<double>), new DoubleRMFlattenDenseMatrixMultiplicationOperationsProvider());
            RegisterOperationsProvider(typeof(CMDenseMatrix<double>), new DoubleCMDenseMatrixMultiplicationOperationsProvider());
            RegisterOperationsProvider(typeof(CMFlattenDenseMatrix<double>), new DoubleCMFlattenDenseMatrixMultiplicationOperationsProvider());
            RegisterOperationsProvider(typeof(DenseSymmetricMatrix<double>), new DoubleDenseSymmetricMatrixMultiplicationOperationsProvider());
            RegisterOperationsProvider(typeof(DiagonalMatrix<double>), new DoubleDiagonalMatrixMultiplicationOperationsProvider());

            // The scalar table covers only the four dense layouts, the dense symmetric type and
            // the diagonal type. A sparse matrix passed to Add(double) or Multiply(double) finds
            // no slot and raises NotFoundOperationsProviderException, even though the same matrix
            // multiplies by a vector without error.
            RegisterOperationsProvider(typeof(RMDenseMatrix<double>), new DoubleRMDenseMatrixRingWithFactorOperationsProvider());
            RegisterOperationsProvider(typeof(RMFlattenDenseMatrix<double>), new DoubleRMFlattenDenseMatrixRingWithFactorOperationsProvider());
            RegisterOperationsProvider(typeof(CMDenseMatrix<double>), new DoubleCMDenseMatrixRingWithFactorOperationsProvider());
            RegisterOperationsProvider(typeof(CMFlattenDenseMatrix<double>), new DoubleCMFlattenDenseMatrixRingWithFactorOperationsProvider());
            RegisterOperationsProvider(typeof(DenseSymmetricMatrix<double>), new DoubleDenseSymmetricMatrixRingWithFactorOperationsProvider());
            RegisterOperationsProvider(typeof(DiagonalMatrix<double>), new DoubleDiagonalMatrixRingWithFactorOperationsProvider());

            // Only same-type pairs are registered. Adding a CMDenseMatrix to an RMDenseMatrix
            // therefore fails the lookup although both are dense, and no sparse type can take part
            // in matrix-matrix add or subtract.
            RegisterOperationsProvider(typeof(RMDenseMatrix<double>), typeof(RMDenseMatrix<double>), new DoubleRMDenseMatrixRingWithRMDenseMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(RMFlattenDenseMatrix<double>), typeof(RMFlattenDenseMatrix<double>), new DoubleRMFlattenDenseMatrixRingWithRMFlattenDenseMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(CMDenseMatrix<double>), typeof(CMDenseMatrix<double>), new DoubleCMDenseMatrixRingWithCMDenseMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(CMFlattenDenseMatrix<double>), typeof(CMFlattenDenseMatrix<double>), new DoubleCMFlattenDenseMatrixRingWithCMFlattenDenseMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(DenseSymmetricMatrix<double>), typeof(DenseSymmetricMatrix<double>), new DoubleDenseSymmetricMatrixRingWithDenseSymmetricMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(DiagonalMatrix<double>), typeof(DiagonalMatrix<double>), new DoubleDiagonalMatrixRingWithDiagonalMatrixOperationsProvider());

            // Solve providers exist for the two row-column sparse types and for the diagonal type
            // only; dense and other sparse matrices have no entry in this table.
            RegisterOperationsProvider(typeof(CrcsSparseMatrix<double>), new DoubleCrcsSparseMatrixSolvableWithTriangularMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(CrcsSparseSymmetricMatrix<double>), new DoubleCrcsSparseSymmetricMatrixSolvableWithTriangularMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(DiagonalMatrix<double>), new DoubleDiagonalMatrixSolvableWithTriangularMatrixOperationsProvider());
        }
        /// <summary>
        /// Adds the specified number to current matrix.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="factor">The number.</param>
        /// <exception cref="System.ArgumentNullException">matrix</exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void Add(this Matrix<double> matrix, double factor)
        {
            // This check must come before the table lookup, because reading
            // MatrixRegistrationIndex on a null matrix would raise NullReferenceException instead
            // of an ArgumentNullException that names the parameter.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            // The && stops at the first false test, so the array element is read only after the
            // length test passes. For example, if a matrix reported index 9 while the scalar table
            // had length 8, evaluation would stop at the length comparison and the method would
            // throw the named exception rather than IndexOutOfRangeException.
            if (!(RingWithFactorOperationsProviders.Length > matrix.MatrixRegistrationIndex && RingWithFactorOperationsProviders[matrix.MatrixRegistrationIndex] != null))
            {
                // The exception carries the provider interface that was missing and this class, so
                // a caller can tell which of the four tables lacked the matrix's type.
                throw new NotFoundOperationsProviderException(typeof(IMatrixFactorRingOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // Nothing is returned, and how the scalar is combined with the entries is left wholly
            // to the provider registered for the matrix's storage type.
            RingWithFactorOperationsProviders[matrix.MatrixRegistrationIndex].Add(matrix, factor);
        }

        /// <summary>
        /// Multiplies the current matrix by the set number.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="factor">The number.</param>
        /// <exception cref="System.ArgumentNullException">matrix</exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void Multiply(this Matrix<double> matrix, double factor)
        {
            // Same null guard as Add(double), needed for the same reason: the index read below
            // would otherwise fail on a null reference.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            // Scalar multiplication shares the scalar table with Add(double). A type that passes
            // this test for one operation passes it for the other, so the two cannot be enabled
            // separately.
            if (!(RingWithFactorOperationsProviders.Length > matrix.MatrixRegistrationIndex && RingWithFactorOperationsProviders[matrix.MatrixRegistrationIndex] != null))
            {
                throw new NotFoundOperationsProviderException(typeof(IMatrixFactorRingOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // The same provider object that serves Add(double) does the multiplication here,
            // through its Multiply method.
            RingWithFactorOperationsProviders[matrix.MatrixRegistrationIndex].Multiply(matrix, factor);
        }

        /// <summary>
        /// Adds the specified matrix to current matrix.
        /// </summary>
        /// <param name="augend">The matrix.</param>
        /// <param name="addend">The matrix.</param>
        /// <exception cref="System.ArgumentNullException">
        /// augend
        /// or
        /// addend
        /// </exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void Add(this Matrix<double> augend, Matrix<double> addend)
        {
            // The augend is tested first, so when both arguments are null the exception names
            // augend.
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }
            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }
            // The lookup has two levels: the outer length and a non-null row for the augend's
            // index, then the row length and a non-null entry for the addend's index. Every row
            // was registered with its own type only, so its length is that type's index plus one.
            // An addend with a higher index therefore fails the row-length test, and one with a
            // lower index fails the final null test.
            if (!(RingWithMatrixOperationsProviders.Length > augend.MatrixRegistrationIndex && RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex] != null &&
                RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex].Length > addend.MatrixRegistrationIndex &&
                RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex][addend.MatrixRegistrationIndex] != null))
            {
                // This is the same exception type as the single-table lookups, but it names the
                // matrix-matrix provider interface. It does not say which of the two operand types
                // was unsupported.
                throw new NotFoundOperationsProviderException(typeof(IMatrixMatrixRingOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // The augend both chooses the outer slot and comes first in the call. Swapping the
            // operands selects a different row and reverses which matrix the provider treats as
            // the one being added to.
            RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex][addend.MatrixRegistrationIndex].Add(augend, addend);
        }

        /// <summary>
        /// Adds the specified matrix to current matrix with set multiplex.
        /// </summary>
        /// <param name="augend">The matrix.</param>
        /// <param name="augendFactor">The factor of augend.</param>
        /// <param name="addend">The matrix.</param>
        /// <exception cref="System.ArgumentNullException">
        /// augend
        /// or
        /// addend
        /// </exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void Add(this Matrix<double> augend, double augendFactor, Matrix<double> addend)
        {
            // Same argument order and null handling as the two-matrix Add. Only the extra double
            // differs, and it is not validated here.
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }
            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }
            // This is the same two-level test as the plain Add, so the factor overloads are
            // available for exactly the same type pairs.
            if (!(RingWithMatrixOperationsProviders.Length > augend.MatrixRegistrationIndex && RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex] != null &&
                RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex].Length > addend.MatrixRegistrationIndex &&
                RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex][addend.MatrixRegistrationIndex] != null))
            {
                throw new NotFoundOperationsProviderException(typeof(IMatrixMatrixRingOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // The double sits between the two matrices, so the provider's overload that takes
            // augendFactor is called. How that factor combines with the matrices is decided in the
            // provider, and a factor of zero or one gets no special handling here.
            RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex][addend.MatrixRegistrationIndex].Add(augend, augendFactor, addend);
        }

        /// <summary>
        /// Adds the specified matrix to current matrix with set multiplex.
        /// </summary>
        /// <param name="augend">The matrix.</param>
        /// <param name="addend">The matrix.</param>
        /// <param name="addendFactor">The factor of addend.</param>
        /// <exception cref="System.ArgumentNullException">
        /// augend
        /// or
        /// addend
        /// </exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void Add(this Matrix<double> augend, Matrix<double> addend, double addendFactor)
        {
            // Null checks again run augend first, then addend.
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }
            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }
            // This lookup repeats the other Add overloads exactly, so all four Add forms share one
            // provider per type pair.
            if (!(RingWithMatrixOperationsProviders.Length > augend.MatrixRegistrationIndex && RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex] != null &&
                RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex].Length > addend.MatrixRegistrationIndex &&
                RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex][addend.MatrixRegistrationIndex] != null))
            {
                throw new NotFoundOperationsProviderException(typeof(IMatrixMatrixRingOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // With the double after the addend, the provider overload that takes addendFactor is
            // chosen. Moving the factor before the addend would change which matrix the provider
            // applies it to.
            RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex][addend.MatrixRegistrationIndex].Add(augend, addend, addendFactor);
        }

        /// <summary>
        /// Adds the specified matrix to current matrix with set multiplexes.
        /// </summary>
        /// <param name="augend">The matrix.</param>
        /// <param name="augendFactor">The factor of augend.</param>
        /// <param name="addend">The matrix.</param>
        /// <param name="addendFactor">The factor of addend.</param>
        /// <exception cref="System.ArgumentNullException">
        /// augend
        /// or
        /// addend
        /// </exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void Add(this Matrix<double> augend, double augendFactor, Matrix<double> addend, double addendFactor)
        {
            // Both factors are left unchecked; only the two matrices must be non-null.
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }
            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }
            // The same pair lookup as the other overloads is repeated inline rather than shared,
            // so any change to the lookup rules must be made in every copy.
            if (!(RingWithMatrixOperationsProviders.Length > augend.MatrixRegistrationIndex && RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex] != null &&
                RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex].Length > addend.MatrixRegistrationIndex &&
                RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex][addend.MatrixRegistrationIndex] != null))
            {
                throw new NotFoundOperationsProviderException(typeof(IMatrixMatrixRingOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // Both factors go to the provider unchanged, in the order augendFactor, addend,
            // addendFactor.
            RingWithMatrixOperationsProviders[augend.MatrixRegistrationIndex][addend.MatrixRegistrationIndex].Add(augend, augendFactor, addend, addendFactor);
        }

        /// <summary>
        /// Subtracts the specified matrix from current matrix.
        /// </summary>
        /// <param name="minuend">The matrix.</param>
        /// <param name="subtrahend">The matrix.</param>
        /// <exception cref="System.ArgumentNullException">
        /// minuend
        /// or
        /// subtrahend
        /// </exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void Subtract(this Matrix<double> minuend, Matrix<double> subtrahend)
        {
            // The minuend is checked first, so it is the parameter named when both arguments are
            // null.
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }
            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }
            // Subtract reads the same jagged table as Add, keyed by the minuend first. One
            // provider per type pair therefore serves both operations, and a pair cannot support
            // addition without subtraction.
            if (!(RingWithMatrixOperationsProviders.Length > minuend.MatrixRegistrationIndex && RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex] != null &&
                RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex].Length > subtrahend.MatrixRegistrationIndex &&
                RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex][subtrahend.MatrixRegistrationIndex] != null))
            {
                // This is the same exception as in the Add overloads, so from the exception alone
                // a caller cannot tell which operation was attempted.
                throw new NotFoundOperationsProviderException(typeof(IMatrixMatrixRingOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // The minuend is the modified operand and the outer key; the provider's Subtract
            // receives it first.
            RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex][subtrahend.MatrixRegistrationIndex].Subtract(minuend, subtrahend);
        }

        /// <summary>
        /// Subtracts the specified matrix from current matrix with set multiplex.
        /// </summary>
        /// <param name="minuend">The matrix.</param>
        /// <param name="minuendFactor">The factor of minuend.</param>
        /// <param name="subtrahend">The matrix.</param>
        /// <exception cref="System.ArgumentNullException">
        /// minuend
        /// or
        /// subtrahend
        /// </exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void Subtract(this Matrix<double> minuend, double minuendFactor, Matrix<double> subtrahend)
        {
            // The null checks match the plain Subtract; the factor argument is a value type and
            // needs none.
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }
            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }
            // This lookup is identical to the plain Subtract, so the factor form works for exactly
            // the same pairs.
            if (!(RingWithMatrixOperationsProviders.Length > minuend.MatrixRegistrationIndex && RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex] != null &&
                RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex].Length > subtrahend.MatrixRegistrationIndex &&
                RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex][subtrahend.MatrixRegistrationIndex] != null))
            {
                throw new NotFoundOperationsProviderException(typeof(IMatrixMatrixRingOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // With the double before the subtrahend, the provider overload that takes
            // minuendFactor is selected.
            RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex][subtrahend.MatrixRegistrationIndex].Subtract(minuend, minuendFactor, subtrahend);
        }

        /// <summary>
        /// Subtracts the specified matrix from current matrix with set multiplex.
        /// </summary>
        /// <param name="minuend">The matrix.</param>
        /// <param name="subtrahend">The matrix.</param>
        /// <param name="subtrahendFactor">The factor of subtrahend.</param>
        /// <exception cref="System.ArgumentNullException">
        /// minuend
        /// or
        /// subtrahend
        /// </exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void Subtract(this Matrix<double> minuend, Matrix<double> subtrahend, double subtrahendFactor)
        {
            // Minuend first, subtrahend second, as in the other Subtract overloads.
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }
            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }
            // The two-level table is consulted again, with the subtrahend's index as the inner
            // key.
            if (!(RingWithMatrixOperationsProviders.Length > minuend.MatrixRegistrationIndex && RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex] != null &&
                RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex].Length > subtrahend.MatrixRegistrationIndex &&
                RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex][subtrahend.MatrixRegistrationIndex] != null))
            {
                throw new NotFoundOperationsProviderException(typeof(IMatrixMatrixRingOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // With the factor after the subtrahend, the provider overload that takes
            // subtrahendFactor is chosen instead.
            RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex][subtrahend.MatrixRegistrationIndex].Subtract(minuend, subtrahend, subtrahendFactor);
        }

        /// <summary>
        /// Subtracts the specified matrix from current matrix with set multiplexes.
        /// </summary>
        /// <param name="minuend">The matrix.</param>
        /// <param name="minuendFactor">The factor of minuend.</param>
        /// <param name="subtrahend">The matrix.</param>
        /// <param name="subtrahendFactor">The factor of subtrahend.</param>
        /// <exception cref="System.ArgumentNullException">
        /// minuend
        /// or
        /// subtrahend
        /// </exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void Subtract(this Matrix<double> minuend, double minuendFactor, Matrix<double> subtrahend, double subtrahendFactor)
        {
            // Only the two matrices are checked; neither factor is validated at this level.
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }
            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }
            // This is the last copy of the pair lookup, with the same length and null tests as in
            // Add.
            if (!(RingWithMatrixOperationsProviders.Length > minuend.MatrixRegistrationIndex && RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex] != null &&
                RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex].Length > subtrahend.MatrixRegistrationIndex &&
                RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex][subtrahend.MatrixRegistrationIndex] != null))
            {
                throw new NotFoundOperationsProviderException(typeof(IMatrixMatrixRingOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // Both factors are forwarded in position, so the provider sees minuendFactor,
            // subtrahend and subtrahendFactor exactly as the caller passed them.
            RingWithMatrixOperationsProviders[minuend.MatrixRegistrationIndex][subtrahend.MatrixRegistrationIndex].Subtract(minuend, minuendFactor, subtrahend, subtrahendFactor);
        }

        /// <summary>
        /// Multiplies the current matrix by the specified vector.
        /// </summary>
        /// <param name="multiplicand">The matrix.</param>
        /// <param name="multiplier">The dense vector.</param>
        /// <param name="result">The dense vector for store result.</param>
        /// <exception cref="System.ArgumentNullException">multiplicand</exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void Multiply(this Matrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result)
        {
            // Only the matrix is checked here. The multiplier and result vectors are handed to the
            // provider as received, and any check on them, including whether their lengths fit the
            // matrix, is left to the provider.
            if (multiplicand == null)
            {
                throw new ArgumentNullException("multiplicand");
            }
            // This looks only at the multiplication table, which is independent of the scalar and
            // pair tables. A sparse matrix that fails Add(double) passes this test.
            if (!(MultiplicationOperationsProviders.Length > multiplicand.MatrixRegistrationIndex && MultiplicationOperationsProviders[multiplicand.MatrixRegistrationIndex] != null))
            {
                throw new NotFoundOperationsProviderException(typeof(IMultiplicableMatrixOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // The method returns nothing, so the product reaches the caller only through the
            // result vector that the caller supplied.
            MultiplicationOperationsProviders[multiplicand.MatrixRegistrationIndex].Multiply(multiplicand, multiplier, result);
        }

        /// <summary>
        /// Solves the current matrix with low triangle equations.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rightHandPart">The right hand part of equation.</param>
        /// <exception cref="System.ArgumentNullException">matrix</exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void SolveWithLowTriangle(this Matrix<double> matrix, DenseVector<double> rightHandPart)
        {
            // The null check comes before reading MatrixRegistrationIndex, as in every public
            // method here.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            // All five solve methods share one table, so a single registration enables every
            // triangular and diagonal variant for that type, and a type without it supports none
            // of them.
            if (!(TriangularSolvableMatrixOperationsProviders.Length > matrix.MatrixRegistrationIndex && TriangularSolvableMatrixOperationsProviders[matrix.MatrixRegistrationIndex] != null))
            {
                throw new NotFoundOperationsProviderException(typeof(ISolvableWithTriangularMatrixOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // rightHandPart is passed on unchecked and nothing is returned; the provider decides
            // where the solution is left.
            TriangularSolvableMatrixOperationsProviders[matrix.MatrixRegistrationIndex].SolveWithLowTriangle(matrix, rightHandPart);
        }

        /// <summary>
        /// Solves the current matrix with low triangle equations with diagonal.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rightHandPart">The right hand part of equation.</param>
        /// <exception cref="System.ArgumentNullException">matrix</exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void SolveWithLowTriangleAndDiagonal(this Matrix<double> matrix, DenseVector<double> rightHandPart)
        {
            // This guard is identical to the one in SolveWithLowTriangle.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            // The same solver table is used, so this variant is available for exactly the same
            // three types.
            if (!(TriangularSolvableMatrixOperationsProviders.Length > matrix.MatrixRegistrationIndex && TriangularSolvableMatrixOperationsProviders[matrix.MatrixRegistrationIndex] != null))
            {
                throw new NotFoundOperationsProviderException(typeof(ISolvableWithTriangularMatrixOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // The provider's SolveWithLowTriangleAndDiagonal is called with the right-hand vector
            // exactly as the caller gave it.
            TriangularSolvableMatrixOperationsProviders[matrix.MatrixRegistrationIndex].SolveWithLowTriangleAndDiagonal(matrix, rightHandPart);
        }

        /// <summary>
        /// Solves the current matrix with diagonal equations.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rightHandPart">The right hand part of equation.</param>
        /// <exception cref="System.ArgumentNullException">matrix</exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void SolveWithDiagonal(this Matrix<double> matrix, DenseVector<double> rightHandPart)
        {
            // The null matrix is rejected before any table access.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            // The diagonal solve uses the triangular solver table too, so the diagonal-only
            // variant is unavailable for a type that lacks the full solver provider.
            if (!(TriangularSolvableMatrixOperationsProviders.Length > matrix.MatrixRegistrationIndex && TriangularSolvableMatrixOperationsProviders[matrix.MatrixRegistrationIndex] != null))
            {
                throw new NotFoundOperationsProviderException(typeof(ISolvableWithTriangularMatrixOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // The provider's SolveWithDiagonal handles the vector; nothing here checks that its
            // length matches the matrix.
            TriangularSolvableMatrixOperationsProviders[matrix.MatrixRegistrationIndex].SolveWithDiagonal(matrix, rightHandPart);
        }

        /// <summary>
        /// Solves the current matrix with high triangle equations.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rightHandPart">The right hand part of equation.</param>
        /// <exception cref="System.ArgumentNullException">matrix</exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void SolveWithHighTriangle(this Matrix<double> matrix, DenseVector<double> rightHandPart)
        {
            // As in the low-triangle variants, the matrix is checked before its index is read.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            // The same three registered types pass this test; any other storage type throws.
            if (!(TriangularSolvableMatrixOperationsProviders.Length > matrix.MatrixRegistrationIndex && TriangularSolvableMatrixOperationsProviders[matrix.MatrixRegistrationIndex] != null))
            {
                throw new NotFoundOperationsProviderException(typeof(ISolvableWithTriangularMatrixOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // The matrix and vector go unchanged to the provider's SolveWithHighTriangle.
            TriangularSolvableMatrixOperationsProviders[matrix.MatrixRegistrationIndex].SolveWithHighTriangle(matrix, rightHandPart);
        }

        /// <summary>
        /// Solves the current matrix with high triangle equations with diagonal.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="rightHandPart">The right hand part of equation.</param>
        /// <exception cref="System.ArgumentNullException">matrix</exception>
        /// <exception cref="NotFoundOperationsProviderException"></exception>
        public static void SolveWithHighTriangleAndDiagonal(this Matrix<double> matrix, DenseVector<double> rightHandPart)
        {
            // This is the last of the five solver guards and has the same behaviour as the others.
            if (matrix == null)
            {
                throw new ArgumentNullException("matrix");
            }
            // Passing this test means the provider found here also serves the other four solve
            // methods.
            if (!(TriangularSolvableMatrixOperationsProviders.Length > matrix.MatrixRegistrationIndex && TriangularSolvableMatrixOperationsProviders[matrix.MatrixRegistrationIndex] != null))
            {
                throw new NotFoundOperationsProviderException(typeof(ISolvableWithTriangularMatrixOperationsProvider<double>), typeof(DoubleMatrixExtensions));
            }

            // The call goes to SolveWithHighTriangleAndDiagonal with no further checks at this
            // level.
            TriangularSolvableMatrixOperationsProviders[matrix.MatrixRegistrationIndex].SolveWithHighTriangleAndDiagonal(matrix, rightHandPart);
        }

        /// <summary>
        /// Registers the operations provider.
        /// </summary>
        /// <param name="matrixType">Type of the matrix.</param>
        /// <param name="provider">The provider.</param>
        /// <exception cref="System.ArgumentNullException">
        /// matrixType
        /// or
        /// provider
        /// </exception>
        private static void RegisterOperationsProvider(Type matrixType, IMultiplicableMatrixOperationsProvider<double> provider)
        {
            // In the static constructor these checks cannot fire, because typeof never yields null
            // and every provider comes from new. They apply only if this method is called with
            // other arguments.
            if (matrixType == null)
            {
                throw new ArgumentNullException("matrixType");
            }
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }

            // Registration and lookup use different sources for the index: Global here,
            // matrix.MatrixRegistrationIndex in the public methods. A provider is found only when
            // both give the same number for a type.
            int matrixRegistrationIndex = Global.GetMatrixRegistrationIndex(matrixType);
            // The array grows to exactly index plus one. For example, registering index 2 gives
            // length 3 with slots 0 and 1 null. Registering index 5 next gives length 6, keeps the
            // provider at 2 and leaves slots 3 and 4 null. A later lower index needs no resize.
            if (MultiplicationOperationsProviders.Length <= matrixRegistrationIndex)
            {
                // Array.Resize copies the existing entries into the larger array and replaces the
                // field's reference, so providers registered earlier stay in place.
                Array.Resize<IMultiplicableMatrixOperationsProvider<double>>(ref MultiplicationOperationsProviders, matrixRegistrationIndex + 1);
            }
            // This is a plain assignment, so if the same type were registered twice in this table,
            // only the later provider would be kept, and the order of calls in the static
            // constructor would decide which one.
            MultiplicationOperationsProviders[matrixRegistrationIndex] = provider;
        }

        /// <summary>
        /// Registers the operations provider.
        /// </summary>
        /// <param name="matrixType">Type of the matrix.</param>
        /// <param name="provider">The provider.</param>
        /// <exception cref="System.ArgumentNullException">
        /// matrixType
        /// or
        /// provider
        /// </exception>
        private static void RegisterOperationsProvider(Type matrixType, IMatrixFactorRingOperationsProvider<double> provider)
        {
            // These guards mirror the multiplication overload; for the same reasons they cannot
            // fire for the static constructor's arguments.
            if (matrixType == null)
            {
                throw new ArgumentNullException("matrixType");
            }
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }

            // The scalar table is indexed by the same Global numbering as the other tables, so one
            // type keeps the same slot in every table it appears in.
            int matrixRegistrationIndex = Global.GetMatrixRegistrationIndex(matrixType);
            // The scalar table grows the same way as the multiplication table: only when the index
            // falls beyond the current end, and then to exactly index plus one.
            if (RingWithFactorOperationsProviders.Length <= matrixRegistrationIndex)
            {
                Array.Resize<IMatrixFactorRingOperationsProvider<double>>(ref RingWithFactorOperationsProviders, matrixRegistrationIndex + 1);
            }
            // The provider is stored as both the Add(double) and the Multiply(double) handler for
            // this type, since both methods read this one slot.
            RingWithFactorOperationsProviders[matrixRegistrationIndex] = provider;
        }

        /// <summary>
        /// Registers the operations provider.
        /// </summary>
        /// <param name="baseMatrixType">Type of the base matrix.</param>
        /// <param name="parameterMatrixType">Type of the parameter matrix.</param>
        /// <param name="provider">The provider.</param>
        /// <exception cref="System.ArgumentNullException">
        /// baseMatrixType
        /// or
        /// parameterMatrixType
        /// or
        /// provider
        /// </exception>
        private static void RegisterOperationsProvider(Type baseMatrixType, Type parameterMatrixType,
                                                       IMatrixMatrixRingOperationsProvider<double> provider)
        {
            // All three arguments are checked before any table is touched, so a failed check
            // leaves both levels unchanged.
            if (baseMatrixType == null)
            {
                throw new ArgumentNullException("baseMatrixType");
            }
            if (parameterMatrixType == null)
            {
                throw new ArgumentNullException("parameterMatrixType");
            }
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }

            // The base type's index selects the outer row; it belongs to the matrix that is
            // modified in Add and Subtract.
            int baseMatrixRegistrationIndex = Global.GetMatrixRegistrationIndex(baseMatrixType);
            if (RingWithMatrixOperationsProviders.Length <= baseMatrixRegistrationIndex)
            {
                // Resizing the outer array keeps the existing row references, so rows built for
                // earlier base types are preserved. The new outer slots stay null until a provider
                // for that base type is registered.
                Array.Resize<IMatrixMatrixRingOperationsProvider<double>[]>(ref RingWithMatrixOperationsProviders, baseMatrixRegistrationIndex + 1);
            }

            // The parameter type's index selects the column within the row; the public methods
            // compare it with the second operand's MatrixRegistrationIndex.
            int parameterMatrixRegistrationIndex = Global.GetMatrixRegistrationIndex(parameterMatrixType);
            // A null row means no pair with this base type has been registered yet. The row is
            // created just large enough for the parameter index; for example, parameter index 3
            // gives length 4 with slots 0 to 2 null.
            if (RingWithMatrixOperationsProviders[baseMatrixRegistrationIndex] == null)
            {
                RingWithMatrixOperationsProviders[baseMatrixRegistrationIndex] = new IMatrixMatrixRingOperationsProvider<double>[parameterMatrixRegistrationIndex + 1];
            }
            else
            {
                // An existing row grows only when the new parameter index falls beyond its end, so
                // a row only ever gets longer.
                if (RingWithMatrixOperationsProviders[baseMatrixRegistrationIndex].Length <= parameterMatrixRegistrationIndex)
                {
                    // Passing the array element by ref lets Array.Resize store the grown row
                    // directly into the outer array, without a separate assignment.
                    Array.Resize<IMatrixMatrixRingOperationsProvider<double>>(ref RingWithMatrixOperationsProviders[baseMatrixRegistrationIndex], parameterMatrixRegistrationIndex + 1);
                }
            }
            // After a same-type registration at index 3, for example, row 3 has length 4 and only
            // its last slot is filled; registering the same pair again would replace that
            // provider.
            RingWithMatrixOperationsProviders[baseMatrixRegistrationIndex][parameterMatrixRegistrationIndex] = provider;
        }

        /// <summary>
        /// Registers the operations provider.
        /// </summary>
        /// <param name="matrixType">Type of the matrix.</param>
        /// <param name="provider">The provider.</param>
        /// <exception cref="System.ArgumentNullException">
        /// matrixType
        /// or
        /// provider
        /// </exception>
        private static void RegisterOperationsProvider(Type matrixType, ISolvableWithTriangularMatrixOperationsProvider<double> provider)
        {
            // As in the other overloads, these checks reject a null type or provider before any
            // table change.
            if (matrixType == null)
            {
                throw new ArgumentNullException("matrixType");
            }
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }

            // The solver table uses the same index for a type as the other three tables.
            int matrixRegistrationIndex = Global.GetMatrixRegistrationIndex(matrixType);
            // For the three registered solver types, this table grows only as far as the largest
            // of their indexes.
            if (TriangularSolvableMatrixOperationsProviders.Length <= matrixRegistrationIndex)
            {
                // Growth copies the existing solver providers into the new array, as for the other
                // single-level tables.
                Array.Resize<ISolvableWithTriangularMatrixOperationsProvider<double>>(ref TriangularSolvableMatrixOperationsProviders, matrixRegistrationIndex + 1);
            }
            // The stored provider serves all five solve methods for this type, and a later
            // registration for the same type would replace it.
            TriangularSolvableMatrixOperationsProviders[matrixRegistrationIndex] = provider;
        }
    }
}

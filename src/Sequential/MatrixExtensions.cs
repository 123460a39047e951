namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using LanneRen.Mathematics.LinearAlgebra.Exceptions;
    /// <summary>
    /// Provides methods of extending of the <see cref="Matrix{T}"/> class.
    /// </summary>
    /// <remarks>All methods of this class performs checks of input parameters in each invoke
    /// and throw appropriate exceptions.</remarks>
    public static class MatrixExtensions
    {
        #region Static fields.

        /// <summary>
        /// Each table is indexed by a matrix registration index and starts empty; registration
        /// grows it to fit, so unregistered slots hold null.
        /// </summary>
        private static IMatrixOperationsProvider[] CommonOperationsProviders = new IMatrixOperationsProvider[0];
        private static ICloneableMatrixOperationsProvider[] CloneOperationsProviders = new ICloneableMatrixOperationsProvider[0];
        private static IClearableMatrixOperationsProvider[] ClearOperationsProviders = new IClearableMatrixOperationsProvider[0];

        #endregion

        #region Construction.

        /// <summary>
        /// Initializes the <see cref="MatrixExtensions"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Initialization is too complex.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This class uses internal providers to hide them from external code.")]
        static MatrixExtensions()
        {
            // Registration of common operations providers.
            RegisterOperationsProvider(typeof(CcsSparseMatrix<Object>), new CcsSparseMatrixCommonOperationsProvider());
            // Each type is registered with an Object element type; the registration index is
            // expected to be shared by all element types of a matrix class, so one provider serves
            // every T.
            RegisterOperationsProvider(typeof(CMDenseMatrix<Object>), new CMDenseMatrixCommonOperationsProvider());
            RegisterOperationsProvider(typeof(CMFlattenDenseMatrix<Object>), new CMFlattenDenseMatrixCommonOperationsProvider());
            RegisterOperationsProvider(typeof(CrcsSparseMatrix<Object>), new CrcsSparseMatrixCommonOperationsProvider());
            RegisterOperationsProvider(typeof(CrcsSparseSymmetricMatrix<Object>), new CrcsSparseSymmetricMatrixCommonOperationsProvider());
            RegisterOperationsProvider(typeof(CrsSparseMatrix<Object>), new CrsSparseMatrixCommonOperationsProvider());
            RegisterOperationsProvider(typeof(DenseSymmetricMatrix<Object>), new DenseSymmetricMatrixCommonOperationsProvider());
            RegisterOperationsProvider(typeof(DiagonalMatrix<Object>), new DiagonalMatrixCommonOperationsProvider());
            RegisterOperationsProvider(typeof(RMDenseMatrix<Object>), new RMDenseMatrixCommonOperationsProvider());
            RegisterOperationsProvider(typeof(RMFlattenDenseMatrix<Object>), new RMFlattenDenseMatrixCommonOperationsProvider());

            // Registration of clone operations providers.
            RegisterOperationsProvider(typeof(CcsSparseMatrix<Object>), new CcsSparseCloneableMatrixOperationsProvider());
            // Overload resolution on the provider's interface decides which table each of these
            // calls fills.
            RegisterOperationsProvider(typeof(CMDenseMatrix<Object>), new CMDenseCloneableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(CMFlattenDenseMatrix<Object>), new CMFlattenDenseCloneableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(CrcsSparseMatrix<Object>), new CrcsSparseCloneableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(CrcsSparseSymmetricMatrix<Object>), new CrcsSparseSymmetricCloneableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(CrsSparseMatrix<Object>), new CrsSparseCloneableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(DenseSymmetricMatrix<Object>), new DenseSymmetricCloneableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(DiagonalMatrix<Object>), new DiagonalCloneableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(RMDenseMatrix<Object>), new RMDenseCloneableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(RMFlattenDenseMatrix<Object>), new RMFlattenDenseCloneableMatrixOperationsProvider());

            // Registration of clearing operations providers.
            RegisterOperationsProvider(typeof(CcsSparseMatrix<Object>), new CcsSparseClearableMatrixOperationsProvider());
            // A type with no entry in this table has no clearing provider, and lookups for it find
            // null.
            RegisterOperationsProvider(typeof(CMDenseMatrix<Object>), new CMDenseClearableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(CMFlattenDenseMatrix<Object>), new CMFlattenDenseClearableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(CrcsSparseMatrix<Object>), new CrcsSparseClearableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(CrcsSparseSymmetricMatrix<Object>), new CrcsSparseSymmetricClearableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(CrsSparseMatrix<Object>), new CrsSparseClearableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(DenseSymmetricMatrix<Object>), new DenseSymmetricClearableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(DiagonalMatrix<Object>), new DiagonalClearableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(RMDenseMatrix<Object>), new RMDenseClearableMatrixOperationsProvider());
            RegisterOperationsProvider(typeof(RMFlattenDenseMatrix<Object>), new RMFlattenDenseClearableMatrixOperationsProvider());            
        }

        #endregion

        /// <summary>
        /// Returns an element from a specified row and column of the specified <see cref="Matrix{T}"/> matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        /// <param name="rowIndex">The zero-based row index.</param>
        /// <param name="columnIndex">The zero-based column index.</param>
        /// <returns>
        /// The element of <paramref name="matrix"/> from the row whose index is specified
        /// by <paramref name="rowIndex"/> and from the column whose index is specified
        /// by <paramref name="columnIndex"/>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="matrix"/> equals to null.
        /// </exception>
        /// <exception cref="NotFoundOperationsProviderException">
        /// Used provider of common operations for the <paramref name="matrix"/> not found.
        /// </exception>
        public static T GetAt<T>(this Matrix<T> matrix, Int32 rowIndex, Int32 columnIndex)
        {
            // Checks correctness of input parameters.
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            // The index may exceed the table length or hit an unfilled slot; both mean no provider
            // was registered, and both are reported as the same exception.
            if (!((CommonOperationsProviders.Length > matrix.MatrixRegistrationIndex) &&
                (CommonOperationsProviders[matrix.MatrixRegistrationIndex] != null)))
                throw new NotFoundOperationsProviderException(typeof(IMatrixOperationsProvider), typeof(MatrixExtensions));

            // Index checking is left to the provider, so the error raised for a bad index depends
            // on the matrix type.
            return CommonOperationsProviders[matrix.MatrixRegistrationIndex].GetAt(matrix, rowIndex, columnIndex);
        }

        /// <summary>
        /// Sets an element from a specified row and column of the specified <see cref="Matrix{T}"/> matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        /// <param name="newValue">The new value of element.</param>
        /// <param name="rowIndex">The zero-based row index.</param>
        /// <param name="columnIndex">The zero-based column index.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="matrix"/> equals to null.
        /// </exception>
        /// <exception cref="NotFoundOperationsProviderException">
        /// Used provider of common operations for the <paramref name="matrix"/> not found.
        /// </exception>
        public static void SetAt<T>(this Matrix<T> matrix, T newValue, Int32 rowIndex, Int32 columnIndex)
        {
            // Checks correctness of input parameters.
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            // The same lookup as in GetAt: a short table or a null slot means no provider is
            // registered.
            if (!((CommonOperationsProviders.Length > matrix.MatrixRegistrationIndex) &&
                (CommonOperationsProviders[matrix.MatrixRegistrationIndex] != null)))
                throw new NotFoundOperationsProviderException(typeof(IMatrixOperationsProvider), typeof(MatrixExtensions));

            // Whether the element can be written depends on the provider; sparse types may refuse
            // positions outside their pattern.
            CommonOperationsProviders[matrix.MatrixRegistrationIndex].SetAt(matrix, newValue, rowIndex, columnIndex);
        }

        /// <summary>
        /// Returns a new matrix of the same format, size and elements as the specified <see cref="Matrix{T}"/> matrix.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        /// <returns>The clone of <paramref name="matrix"/>.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="matrix"/> equals to null.
        /// </exception>
        /// <exception cref="NotFoundOperationsProviderException">
        /// Used provider of cloning operations for the <paramref name="matrix"/> not found.
        /// </exception>
        public static Matrix<T> Clone<T>(this Matrix<T> matrix)
        {
            // Checks correctness of input parameters.
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if (!((CloneOperationsProviders.Length > matrix.MatrixRegistrationIndex) &&
                (CloneOperationsProviders[matrix.MatrixRegistrationIndex] != null)))
                throw new NotFoundOperationsProviderException(typeof(ICloneableMatrixOperationsProvider), typeof(MatrixExtensions));

            return CloneOperationsProviders[matrix.MatrixRegistrationIndex].Clone(matrix);
        }

        /// <summary>
        /// Sets all elements of the specified <see cref="Matrix{T}"/> matrix to the element's default value.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="matrix"/> equals to null.
        /// </exception>
        /// <exception cref="NotFoundOperationsProviderException">
        /// Used provider of clearing operations for the <paramref name="matrix"/> not found.
        /// </exception>
        public static void Clear<T>(this Matrix<T> matrix)
        {
            // Checks correctness of input parameters.
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if (!((ClearOperationsProviders.Length > matrix.MatrixRegistrationIndex) &&
                (ClearOperationsProviders[matrix.MatrixRegistrationIndex] != null)))
                throw new NotFoundOperationsProviderException(typeof(IClearableMatrixOperationsProvider), typeof(MatrixExtensions));

            ClearOperationsProviders[matrix.MatrixRegistrationIndex].Clear(matrix);
        }

        /// <summary>
        /// Sets elements of the specified <see cref="Matrix{T}"/> matrix from the row whose index is specified
        /// by <paramref name="rowIndex"/> to the element's default value.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        /// <param name="rowIndex">The zero-based row index.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="matrix"/> equals to null.
        /// </exception>
        /// <exception cref="NotFoundOperationsProviderException">
        /// Used provider of clearing operations for the <paramref name="matrix"/> not found.
        /// </exception>
        public static void ClearRow<T>(this Matrix<T> matrix, Int32 rowIndex)
        {
            // Checks correctness of input parameters.
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if (!((ClearOperationsProviders.Length > matrix.MatrixRegistrationIndex) &&
                (ClearOperationsProviders[matrix.MatrixRegistrationIndex] != null)))
                throw new NotFoundOperationsProviderException(typeof(IClearableMatrixOperationsProvider), typeof(MatrixExtensions));

            ClearOperationsProviders[matrix.MatrixRegistrationIndex].ClearRow(matrix, rowIndex);
        }

        /// <summary>
        /// Sets elements of the specified <see cref="Matrix{T}"/> matrix from the column whose index is specified
        /// by <paramref name="columnIndex"/> to the element's default value.
        /// </summary>
        /// <typeparam name="T">The type of matrix elements.</typeparam>
        /// <param name="matrix">The <see cref="Matrix{T}"/>.</param>
        /// <param name="columnIndex">The zero-based column index.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="matrix"/> equals to null.
        /// </exception>
        /// <exception cref="NotFoundOperationsProviderException">
        /// Used provider of clearing operations for the <paramref name="matrix"/> not found.
        /// </exception>
        public static void ClearColumn<T>(this Matrix<T> matrix, Int32 columnIndex)
        {
            // Checks correctness of input parameters.
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if (!((ClearOperationsProviders.Length > matrix.MatrixRegistrationIndex) &&
                (ClearOperationsProviders[matrix.MatrixRegistrationIndex] != null)))
                throw new NotFoundOperationsProviderException(typeof(IClearableMatrixOperationsProvider), typeof(MatrixExtensions));

            ClearOperationsProviders[matrix.MatrixRegistrationIndex].ClearColumn(matrix, columnIndex);
        }

        #region Registration of providers.

        /// <summary>
        /// Registers provider of common operations in the specified matrix.
        /// </summary>
        /// <param name="matrixType">The type of matrix as property of matrix.</param>
        /// <param name="provider">Common provider of matrix operations..</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="provider"/> equals to a null;
        /// or <paramref name="matrixType"/> equals to a null.
        /// </exception>
        private static void RegisterOperationsProvider(Type matrixType, IMatrixOperationsProvider provider)
        {
            // Checks correctness of input parameters.
            if (matrixType == null)
                throw new ArgumentNullException("matrixType");
        
            if (provider == null)
                throw new ArgumentNullException("provider");

            // Registration indexes need not be contiguous; the table grows to the largest index
            // seen, and the gaps stay null.
            Int32 matrixIndex = Global.GetMatrixRegistrationIndex(matrixType);
            // Resizing keeps the existing entries; registering the same index again replaces the
            // earlier provider.
            if (CommonOperationsProviders.Length <= matrixIndex)
                Array.Resize(ref CommonOperationsProviders, matrixIndex + 1);
            CommonOperationsProviders[matrixIndex] = provider;
        }

        /// <summary>
        /// Registers provider of cloning operations in the specified matrix.
        /// </summary>
        /// <param name="matrixType">The type of matrix as property of matrix.</param>
        /// <param name="provider">Cloning provider of matrix operations..</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="provider"/> equals to a null;
        /// or <paramref name="matrixType"/> equals to a null.
        /// </exception>
        private static void RegisterOperationsProvider(Type matrixType, ICloneableMatrixOperationsProvider provider)
        {
            // Checks correctness of input parameters.
            if (matrixType == null)
                throw new ArgumentNullException("matrixType");

            if (provider == null)
                throw new ArgumentNullException("provider");

            // The same growth rule as for common providers applies, but to the separate cloning
            // table.
            Int32 matrixIndex = Global.GetMatrixRegistrationIndex(matrixType);
            if (CloneOperationsProviders.Length <= matrixIndex)
                Array.Resize(ref CloneOperationsProviders, matrixIndex + 1);
            CloneOperationsProviders[matrixIndex] = provider;
        }

        /// <summary>
        /// Registers provider of clearing operations in the specified matrix.
        /// </summary>
        /// <param name="matrixType">The type of matrix as property of matrix.</param>
        /// <param name="provider">Clearing provider of matrix operations..</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="provider"/> equals to a null;
        /// or <paramref name="matrixType"/> equals to a null.
        /// </exception>
        private static void RegisterOperationsProvider(Type matrixType, IClearableMatrixOperationsProvider provider)
        {
            // Checks correctness of input parameters.
            if (matrixType == null)
                throw new ArgumentNullException("matrixType");

            if (provider == null)
                throw new ArgumentNullException("provider");

            // The same growth rule applies to the clearing table; the three tables are sized
            // independently.
            Int32 matrixIndex = Global.GetMatrixRegistrationIndex(matrixType);
            if (ClearOperationsProviders.Length <= matrixIndex)
                Array.Resize(ref ClearOperationsProviders, matrixIndex + 1);
            ClearOperationsProviders[matrixIndex] = provider;
        }

        #endregion
    }
}

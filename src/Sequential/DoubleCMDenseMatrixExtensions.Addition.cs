namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    using System;

    /// <summary>
    /// Represents set of <see cref="double"/> specific <see cref="CMDenseMatrix{T}"/> extension methods.
    /// </summary>
    public static partial class DoubleCMDenseMatrixExtensions
    {
        /// <summary>
        /// Computes the addition: <paramref name="matrix"/> += <paramref name="factor"/>.
        /// </summary>
        /// <param name="matrix">
        ///    A matrix to operate on.
        /// </param>
        /// <param name="factor">
        ///    The factor to add.
        /// </param>        
        /// <exception cref="ArgumentNullException">
        ///    No matrix was specified
        /// </exception>          
        public static void Add(this CMDenseMatrix<double> matrix, double factor)
        {            
            if (null == matrix)
            {
                throw new ArgumentNullException("matrix");
            }

            // The jagged array is indexed as values[column][row], so each inner array holds one
            // whole column.
            double[][] values = matrix.Values;
            int rowsCount     = matrix.RowsCount;

            // Adds the scalar to every element, including zeros; with no columns or rows the loops
            // do nothing.
            for (int j = 0; j < matrix.ColumnsCount; ++j)
            {
                double[] column = values[j];
                for (int i = 0; i < rowsCount; ++i)
                {
                    // Each element changes in place, for example 2.0 plus a factor of 0.5 stores
                    // 2.5.
                    column[i] += factor;
                }
            }
        }
        
        /// <summary>
        /// Computes the multiplication: <paramref name="matrix"/> = <paramref name="factor"/> x <paramref name="matrix"/>.
        /// </summary>
        /// <param name="matrix">
        ///    A matrix to operate on.
        /// </param>
        /// <param name="factor">
        ///    The factor to multiply by.
        /// </param>             
		/// <exception cref="ArgumentNullException">
        ///    No matrix was specified
        /// </exception>
        public static void Multiply(this CMDenseMatrix<double> matrix, double factor)
        {
            if (null == matrix)
            {
                throw new ArgumentNullException("matrix");
            }

            // Every element is scaled in place; a factor of 0 sets all finite elements to zero,
            // while NaN or infinite elements stay NaN.
            double[][] values = matrix.Values;
            int rowsCount     = matrix.RowsCount;

            // The column loop is outermost so the inner loop walks one contiguous column array.
            for (int j = 0; j < matrix.ColumnsCount; ++j)
            {
                double[] column = values[j];
                for (int i = 0; i < rowsCount; ++i)
                {
                    column[i] *= factor;
                }
            }
        }

        /// <summary>
        /// Computes the addition: <paramref name="augend"/> = <paramref name="augend"/> + <paramref name="addend"/>.
        /// </summary>
        /// <param name="augend">
        ///    The matrix to add a matrix to.
        /// </param>
        /// <param name="addend">
        ///    The matrix to add to a matrix.
        /// </param>        
        /// <exception cref="ArgumentNullException">
        ///    No matrix was specified.
        /// </exception>          
        public static void Add(this CMDenseMatrix<double> augend, CMDenseMatrix<double> addend)
        {
            if (null == augend)
            {
                throw new ArgumentNullException("augend");
            }
            if (null == addend)
            {
                throw new ArgumentNullException("addend");
            }

            // Only the augend is written; the addend is read and left unchanged.
            double[][] augendValues = augend.Values;
            double[][] addendValues = addend.Values;

            // The common dimensions, which may be less than the total matrices dimensions
            int commonRowsCount    = Math.Min(augend.RowsCount, addend.RowsCount);
            // Mismatched sizes raise no error: a 3x4 augend plus a 2x5 addend updates only the
            // top-left 2x4 block and leaves the rest as it was.
            int commonColumnsCount = Math.Min(augend.ColumnsCount, addend.ColumnsCount);

            for (int j = 0; j < commonColumnsCount; ++j)
            {
                double[] augendColumn = augendValues[j];
                double[] addendColumn = addendValues[j];
                for (int i = 0; i < commonRowsCount; i++)
                {
                    // If augend and addend are the same matrix, each element is read before it is
                    // written, so the result is twice the original.
                    augendColumn[i] += addendColumn[i];
                }
            }
        }

        /// <summary>
        /// Computes the addition: <paramref name="augend"/> = <paramref name="augendFactor"/> x <paramref name="augend"/>+ <paramref name="addend"/>.
        /// </summary>
        /// <param name="augend">
        ///    The matrix to add a matrix to.
        /// </param>
        /// <param name="augendFactor">
        ///    The factor to multiply by <paramref name="augend"/> by.
        /// </param>
        /// <param name="addend">
        ///    The matrix to add to a matrix.
        /// </param>        
        /// <exception cref="ArgumentNullException">
        ///    No matrix was specified.
        /// </exception>          
        public static void Add(this CMDenseMatrix<double> augend, double augendFactor, CMDenseMatrix<double> addend)
        {
            if (null == augend)
            {
                throw new ArgumentNullException("augend");
            }
            if (null == addend)
            {
                throw new ArgumentNullException("addend");
            }

            // The augend factor scales only the overlapping block; augend elements outside it are
            // neither scaled nor changed.
            double[][] augendValues = augend.Values;
            double[][] addendValues = addend.Values;

            // The common dimensions, which may be less than the total matrices dimensions
            int commonRowsCount    = Math.Min(augend.RowsCount, addend.RowsCount);
            int commonColumnsCount = Math.Min(augend.ColumnsCount, addend.ColumnsCount);

            for (int j = 0; j < commonColumnsCount; ++j)
            {
                double[] augendColumn = augendValues[j];
                double[] addendColumn = addendValues[j];
                for (int i = 0; i < commonRowsCount; i++)
                {
                    // Worked example: a factor of 2, augend element 3 and addend element 1 store
                    // 7.
                    augendColumn[i] = augendFactor * augendColumn[i] + addendColumn[i];
                }
            }
        }

        /// <summary>
        /// Computes the addition: <paramref name="augend"/> = <paramref name="augend"/> + <paramref name="addendFactor"/> x <paramref name="addend"/>.
        /// </summary>
        /// <param name="augend">
        ///    The matrix to add a matrix to.
        /// </param>        
        /// <param name="addend">
        ///    The matrix to add to a matrix.
        /// </param>
        /// <param name="addendFactor">
        ///    The factor to multiply by <paramref name="addend"/>.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///    No matrix was specified.
        /// </exception>          
        public static void Add(this CMDenseMatrix<double> augend, CMDenseMatrix<double> addend, double addendFactor)
        {
            if (null == augend)
            {
                throw new ArgumentNullException("augend");
            }
            if (null == addend)
            {
                throw new ArgumentNullException("addend");
            }

            // The addend stays unchanged; only its scaled value is added into the augend.
            double[][] augendValues = augend.Values;
            double[][] addendValues = addend.Values;

            // The common dimensions, which may be less than the total matrices dimensions
            int commonRowsCount    = Math.Min(augend.RowsCount, addend.RowsCount);
            int commonColumnsCount = Math.Min(augend.ColumnsCount, addend.ColumnsCount);

            for (int j = 0; j < commonColumnsCount; ++j)
            {
                double[] augendColumn = augendValues[j];
                double[] addendColumn = addendValues[j];
                for (int i = 0; i < commonRowsCount; i++)
                {
                    // Worked example: augend element 3, a factor of 2 and addend element 1 store
                    // 5.
                    augendColumn[i] += addendFactor * addendColumn[i];
                }
            }
        }

        /// <summary>
        /// Computes the addition: <paramref name="augend"/> = <paramref name="augendFactor"/> x <paramref name="augend"/> + <paramref name="addendFactor"/> x <paramref name="addend"/>.
        /// </summary>
        /// <param name="augend">
        ///    The matrix to add a matrix to.
        /// </param>
        /// <param name="augendFactor">
        ///    The factor to multiply by <paramref name="augend"/> by.
        /// </param>
        /// <param name="addend">
        ///    The matrix to add to a matrix.
        /// </param>
		/// <param name="addendFactor">
        ///    The factor to multiply by <paramref name="addend"/> by.
        /// </param>  		
        /// <exception cref="ArgumentNullException">
        ///    No matrix was specified.
        /// </exception>          
        public static void Add(this CMDenseMatrix<double> augend, double augendFactor, CMDenseMatrix<double> addend, double addendFactor)
        {
            if (null == augend)
            {
                throw new ArgumentNullException("augend");
            }
            if (null == addend)
            {
                throw new ArgumentNullException("addend");
            }

            // Both factors apply only inside the overlapping block, so elements outside it keep
            // their old values.
            double[][] augendValues = augend.Values;
            double[][] addendValues = addend.Values;

            // The common dimensions, which may be less than the total matrices dimensions
            int commonRowsCount    = Math.Min(augend.RowsCount, addend.RowsCount);
            int commonColumnsCount = Math.Min(augend.ColumnsCount, addend.ColumnsCount);

            for (int j = 0; j < commonColumnsCount; ++j)
            {
                double[] augendColumn = augendValues[j];
                double[] addendColumn = addendValues[j];
                for (int i = 0; i < commonRowsCount; i++)
                {
                    // Worked example: factors 2 and 3, augend element 1 and addend element 4 store
                    // 14.
                    augendColumn[i] = augendFactor * augendColumn[i] + addendFactor * addendColumn[i];
                }
            }
        }
    }
}

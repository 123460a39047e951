namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    using System;
    using System.Globalization;
    using LanneRen.Exceptions;

    /// <summary>
    /// Represents set of <see cref="double"/> specific <see cref="CMDenseMatrix{T}"/> extension methods.
    /// </summary>
    public static partial class DoubleCMDenseMatrixExtensions
    {        
        /// <summary>
        /// Computes the addition: <paramref name="augend"/>[<paramref name="augendRowsIndexes"/>, <paramref name="augendColumnsIndexes"/>] =
        ///                        <paramref name="augend"/>[<paramref name="augendRowsIndexes"/>, <paramref name="augendColumnsIndexes"/>] + <paramref name="addend"/>.
        /// </summary>
        /// <param name="augend">
        ///    The matrix to add a matrix to.
        /// </param>
        /// <param name="augendRowsIndexes">
        ///    The rows indexes of submatrix of augend to add to.
        /// </param>
        /// <param name="augendColumnsIndexes">
        ///    The columns indexes of submatrix of augend to add to.
        /// </param>
        /// <param name="addend">
        ///    The matrix to add to a matrix.
        /// </param>                
        /// <exception cref="ArgumentNullException">
        ///    No matrix or indexes collection was specified.
        /// </exception>          
        /// <exception cref="ElementIndexIsOutOfRangeException">
        ///    One of the elements of the indexes collection was out of range.
        /// </exception>                  
        public static void Add(this CMDenseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, CMDenseMatrix<double> addend)
        {
            if (null == augend)
            {
                throw new ArgumentNullException("augend");
            }
            if (null == augendRowsIndexes)
            {
                throw new ArgumentNullException("augendRowsIndexes");
            }
            if (null == augendColumnsIndexes)
            {
                throw new ArgumentNullException("augendColumnsIndexes");
            }
            if (null == addend)
            {
                throw new ArgumentNullException("addend");
            }

            // Augend bounds are captured to check every index before it is used.
            int augendRowsCount     = augend.RowsCount;
            int augendColumnsCount  = augend.ColumnsCount;

            double[][] augendValues = augend.Values;
            double[][] addendValues = addend.Values;

            // The common dimensions, which may be less than the total matrices dimensions
            int commonRowsCount     = Math.Min(augendRowsIndexes.Length, addend.RowsCount);
            int commonColumnsCount  = Math.Min(augendColumnsIndexes.Length, addend.ColumnsCount);

            for (int j = 0; j < commonColumnsCount; ++j)
            {
                int augendColumnIndex = augendColumnsIndexes[j];
                // Column indexes are validated lazily, one column at a time, so an invalid index
                // later in the array throws only after earlier columns have already been updated.
                if (augendColumnIndex < 0 || augendColumnsCount <= augendColumnIndex)
                {
                    string argumentName = string.Format(CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", j);
                    // The argument name includes the position, such as augendColumnsIndexes[2],
                    // and the valid range is reported as 0 to count minus 1.
                    throw new ElementIndexIsOutOfRangeException(argumentName, augendColumnIndex, 0, augendColumnsCount - 1);
                }

                double[] augendColumn = augendValues[augendColumnIndex];
                double[] addendColumn = addendValues[j];
                for (int i = 0; i < commonRowsCount; i++)
                {
                    int augendRowIndex = augendRowsIndexes[i];
                    // Each row index is rechecked for every column; an invalid one throws partway
                    // through, leaving earlier elements already modified.
                    if (augendRowIndex < 0 || augendRowsCount <= augendRowIndex)
                    {
                        string argumentName = string.Format(CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", i);
                        throw new ElementIndexIsOutOfRangeException(argumentName, augendRowIndex, 0, augendRowsCount - 1);
                    }

                    // Addend element (i, j) goes to augend position (augendRowsIndexes[i],
                    // augendColumnsIndexes[j]); duplicate indexes add several addend elements into
                    // the same target.
                    augendColumn[augendRowIndex] += addendColumn[i];
                }
            }
        }
        
        /// <summary>
        /// Computes the addition: <paramref name="augend"/>[<paramref name="augendRowsIndexes"/>, <paramref name="augendColumnsIndexes"/>] =
        ///                        <paramref name="augend"/>[<paramref name="augendRowsIndexes"/>, <paramref name="augendColumnsIndexes"/>] +
        ///                        <paramref name="addendFactor"/> x <paramref name="addend"/>.
        /// </summary>
        /// <param name="augend">
        ///    The matrix to add a matrix to.
        /// </param>
        /// <param name="augendRowsIndexes">
        ///    The rows indexes of submatrix of augend to add to.
        /// </param>
        /// <param name="augendColumnsIndexes">
        ///    The columns indexes of submatrix of augend to add to.
        /// </param>
		/// <param name="addend">
        ///    The matrix to add to a matrix.
        /// </param> 
        /// <param name="addendFactor">
        ///    The factor to multiply by <paramref name="addend"/> by.
        /// </param>		
        /// <exception cref="ArgumentNullException">
        ///    No matrix or indexes collection was specified.
        /// </exception>          
        /// <exception cref="ElementIndexIsOutOfRangeException">
        ///    One of the elements of the indexes collection was out of range.
        /// </exception>                  
        public static void Add(this CMDenseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes, CMDenseMatrix<double> addend, double addendFactor)
        {
            if (null == augend)
            {
                throw new ArgumentNullException("augend");
            }
            if (null == augendRowsIndexes)
            {
                throw new ArgumentNullException("augendRowsIndexes");
            }
            if (null == augendColumnsIndexes)
            {
                throw new ArgumentNullException("augendColumnsIndexes");
            }
            if (null == addend)
            {
                throw new ArgumentNullException("addend");
            }

            int augendRowsCount     = augend.RowsCount;
            int augendColumnsCount  = augend.ColumnsCount;

            double[][] augendValues = augend.Values;
            double[][] addendValues = addend.Values;

            // The common dimensions, which may be less than the total matrices dimensions
            int commonRowsCount     = Math.Min(augendRowsIndexes.Length, addend.RowsCount);
            int commonColumnsCount  = Math.Min(augendColumnsIndexes.Length, addend.ColumnsCount);

            for (int j = 0; j < commonColumnsCount; ++j)
            {
                int augendColumnIndex = augendColumnsIndexes[j];
                // An invalid column index throws only after earlier columns were updated, so the
                // augend may be partly changed.
                if (augendColumnIndex < 0 || augendColumnsCount <= augendColumnIndex)
                {
                    string argumentName = string.Format(CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", j);
                    throw new ElementIndexIsOutOfRangeException(argumentName, augendColumnIndex, 0, augendColumnsCount - 1);
                }

                double[] augendColumn = augendValues[augendColumnIndex];
                double[] addendColumn = addendValues[j];
                for (int i = 0; i < commonRowsCount; i++)
                {
                    int augendRowIndex = augendRowsIndexes[i];
                    // An invalid row index throws mid-column, leaving earlier rows of this and
                    // previous columns already updated.
                    if (augendRowIndex < 0 || augendRowsCount <= augendRowIndex)
                    {
                        string argumentName = string.Format(CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", i);
                        throw new ElementIndexIsOutOfRangeException(argumentName, augendRowIndex, 0, augendRowsCount - 1);
                    }

                    // Duplicate target indexes accumulate; for example row indexes (1, 1) with
                    // factor 2 and addend entries 1 and 3 add 8 to row 1.
                    augendColumn[augendRowIndex] += addendFactor * addendColumn[i];
                }
            }
        }
    }
}

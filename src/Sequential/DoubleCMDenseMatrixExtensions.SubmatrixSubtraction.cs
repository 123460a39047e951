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
        /// Computes the substraction: <paramref name="minuend"/>[<paramref name="minuendRowsIndexes"/>, <paramref name="minuendColumnsIndexes"/>] =
        ///                            <paramref name="minuend"/>[<paramref name="minuendRowsIndexes"/>, <paramref name="minuendColumnsIndexes"/>] - <paramref name="subtrahend"/>.
        /// </summary>
        /// <param name="minuend">
        ///    The matrix to substract from.
        /// </param>
        /// <param name="minuendRowsIndexes">
        ///    The rows indexes of submatrix of minuend to substract from.
        /// </param>
        /// <param name="minuendColumnsIndexes">
        ///    The columns indexes of submatrix of minuend to substract from.
        /// </param>
        /// <param name="subtrahend">
        ///    The matrix to substract.
        /// </param>        
        /// <exception cref="ArgumentNullException">
        ///    No matrix or indexes collection was specified.
        /// </exception>          
        /// <exception cref="ElementIndexIsOutOfRangeException">
        ///    One of the elements of the indexes collection was out of range.
        /// </exception>                  
        public static void Subtract(this CMDenseMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, CMDenseMatrix<double> subtrahend)
        {
            if (null == minuend)
            {
                throw new ArgumentNullException("minuend");
            }
            if (null == minuendRowsIndexes)
            {
                throw new ArgumentNullException("minuendRowsIndexes");
            }
            if (null == minuendColumnsIndexes)
            {
                throw new ArgumentNullException("minuendColumnsIndexes");
            }
            if (null == subtrahend)
            {
                throw new ArgumentNullException("subtrahend");
            }

            int minuendRowsCount     = minuend.RowsCount;
            int minuendColumnsCount  = minuend.ColumnsCount;

            double[][] minuendValues    = minuend.Values;
            double[][] subtrahendValues = subtrahend.Values;

            // The common dimensions, which may be less than the total matrices dimensions
            int commonRowsCount         = Math.Min(minuendRowsIndexes.Length, subtrahend.RowsCount);
            int commonColumnsCount      = Math.Min(minuendColumnsIndexes.Length, subtrahend.ColumnsCount);

            for (int j = 0; j < commonColumnsCount; ++j)
            {
                int minuendColumnIndex = minuendColumnsIndexes[j];
                // Column indexes are checked as they are reached, so an exception can leave the
                // minuend partly updated.
                if (minuendColumnIndex < 0 || minuendColumnsCount <= minuendColumnIndex)
                {
                    string argumentName = string.Format(CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", j);
                    throw new ElementIndexIsOutOfRangeException(argumentName, minuendColumnIndex, 0, minuendColumnsCount - 1);
                }

                double[] minuendColumn    = minuendValues[minuendColumnIndex];
                double[] subtrahendColumn = subtrahendValues[j];
                for (int i = 0; i < commonRowsCount; i++)
                {
                    int minuendRowIndex = minuendRowsIndexes[i];
                    // Row indexes are rechecked for each column, and a failure stops after earlier
                    // elements were already subtracted.
                    if (minuendRowIndex < 0 || minuendRowsCount <= minuendRowIndex)
                    {
                        string argumentName = string.Format(CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", i);
                        throw new ElementIndexIsOutOfRangeException(argumentName, minuendRowIndex, 0, minuendRowsCount - 1);
                    }

                    // Subtrahend element (i, j) is subtracted at (minuendRowsIndexes[i],
                    // minuendColumnsIndexes[j]); duplicate indexes subtract several times from one
                    // element.
                    minuendColumn[minuendRowIndex] -= subtrahendColumn[i];
                }
            }
        }
        
        /// <summary>
        /// Computes the substraction: <paramref name="minuend"/>[<paramref name="minuendRowsIndexes"/>, <paramref name="minuendColumnsIndexes"/>] =
        ///                            <paramref name="minuend"/>[<paramref name="minuendRowsIndexes"/>, <paramref name="minuendColumnsIndexes"/>] -
        ///                            <paramref name="subtrahendFactor"/> x <paramref name="subtrahend"/>.
        /// </summary>
        /// <param name="minuend">
        ///    The matrix to substract from.
        /// </param>
        /// <param name="minuendRowsIndexes">
        ///    The rows indexes of submatrix of minuend to substract from.
        /// </param>
        /// <param name="minuendColumnsIndexes">
        ///    The columns indexes of submatrix of minuend to substract from.
        /// </param>
		/// <param name="subtrahend">
        ///    The matrix to substract.
        /// </param> 
        /// <param name="subtrahendFactor">
        ///    The factor to multiply by <paramref name="subtrahend"/> by.
        /// </param>		
        /// <exception cref="ArgumentNullException">
        ///    No matrix or indexes collection was specified.
        /// </exception>          
        /// <exception cref="ElementIndexIsOutOfRangeException">
        ///    One of the elements of the indexes collection was out of range.
        /// </exception>                  
        public static void Subtract(this CMDenseMatrix<double> minuend, int[] minuendRowsIndexes, int[] minuendColumnsIndexes, CMDenseMatrix<double> subtrahend, double subtrahendFactor)
        {
            if (null == minuend)
            {
                throw new ArgumentNullException("minuend");
            }
            if (null == minuendRowsIndexes)
            {
                throw new ArgumentNullException("minuendRowsIndexes");
            }
            if (null == minuendColumnsIndexes)
            {
                throw new ArgumentNullException("minuendColumnsIndexes");
            }
            if (null == subtrahend)
            {
                throw new ArgumentNullException("subtrahend");
            }

            int minuendRowsCount     = minuend.RowsCount;
            int minuendColumnsCount  = minuend.ColumnsCount;

            double[][] minuendValues    = minuend.Values;
            double[][] subtrahendValues = subtrahend.Values;

            // The common dimensions, which may be less than the total matrices dimensions
            int commonRowsCount         = Math.Min(minuendRowsIndexes.Length, subtrahend.RowsCount);
            int commonColumnsCount      = Math.Min(minuendColumnsIndexes.Length, subtrahend.ColumnsCount);

            for (int j = 0; j < commonColumnsCount; ++j)
            {
                int minuendColumnIndex = minuendColumnsIndexes[j];
                // An invalid column index throws after earlier columns were changed, so updates
                // are not all-or-nothing.
                if (minuendColumnIndex < 0 || minuendColumnsCount <= minuendColumnIndex)
                {
                    string argumentName = string.Format(CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", j);
                    throw new ElementIndexIsOutOfRangeException(argumentName, minuendColumnIndex, 0, minuendColumnsCount - 1);
                }

                double[] minuendColumn    = minuendValues[minuendColumnIndex];
                double[] subtrahendColumn = subtrahendValues[j];
                for (int i = 0; i < commonRowsCount; i++)
                {
                    int minuendRowIndex = minuendRowsIndexes[i];
                    // An invalid row index throws partway through a column, leaving earlier rows
                    // modified.
                    if (minuendRowIndex < 0 || minuendRowsCount <= minuendRowIndex)
                    {
                        string argumentName = string.Format(CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", i);
                        throw new ElementIndexIsOutOfRangeException(argumentName, minuendRowIndex, 0, minuendRowsCount - 1);
                    }

                    // Worked example: minuend element 5, factor 2 and subtrahend element 1 store
                    // 3; duplicate targets subtract once per occurrence.
                    minuendColumn[minuendRowIndex] -= subtrahendFactor * subtrahendColumn[i];
                }
            }
        }
    }
}

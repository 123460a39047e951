namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    using System;

    /// <summary>
    /// Represents set of <see cref="double"/> specific <see cref="CMDenseMatrix{T}"/> extension methods.
    /// </summary>
    public static partial class DoubleCMDenseMatrixExtensions
    {
        /// <summary>
        /// Computes the substraction: <paramref name="minuend"/> = <paramref name="minuend"/> - <paramref name="subtrahend"/>.
        /// </summary>
        /// <param name="minuend">
        ///    The matrix to substract from.
        /// </param>
        /// <param name="subtrahend">
        ///    The matrix to substract.
        /// </param>        
        /// <exception cref="ArgumentNullException">
        ///    No matrix was specified.
        /// </exception>          
        public static void Subtract(this CMDenseMatrix<double> minuend, CMDenseMatrix<double> subtrahend)
        {
            if (null == minuend)
            {
                throw new ArgumentNullException("minuend");
            }
            if (null == subtrahend)
            {
                throw new ArgumentNullException("subtrahend");
            }

            // Only the minuend is written; the subtrahend is read and left unchanged.
            double[][] minuendValues    = minuend.Values;
            double[][] subtrahendValues = subtrahend.Values;
                        
            // The common dimensions, which may be less than the total matrices dimensions
            int commonRowsCount    = Math.Min(minuend.RowsCount, subtrahend.RowsCount);
            // Mismatched sizes raise no error; only the overlapping top-left block of the minuend
            // is updated.
            int commonColumnsCount = Math.Min(minuend.ColumnsCount, subtrahend.ColumnsCount);

            for (int j = 0; j < commonColumnsCount; ++j)
            {
                double[] minuendColumn       = minuendValues[j];
                double[] subtrahendColumn    = subtrahendValues[j];
                for (int i = 0; i < commonRowsCount; i++)
                {
                    // If minuend and subtrahend are the same matrix, the overlapping block becomes
                    // zero for finite values.
                    minuendColumn[i] -= subtrahendColumn[i];
                }
            }
        }
        
        /// <summary>
        /// Computes the substraction: <paramref name="minuend"/> = <paramref name="minuendFactor"/> x <paramref name="minuend"/> - <paramref name="subtrahend"/>.
        /// </summary>        
        /// <param name="minuend">
        ///    The matrix to substract from.
        /// </param>
        /// <param name="minuendFactor">
        ///    The factor to multiply by <paramref name="minuend"/> by.
        /// </param>  		
        /// <param name="subtrahend">
        ///    The matrix to substract.
        /// </param>        
        /// <exception cref="ArgumentNullException">
        ///    No matrix was specified.
        /// </exception>          
        public static void Subtract(this CMDenseMatrix<double> minuend, double minuendFactor, CMDenseMatrix<double> subtrahend)
        {
            if (null == minuend)
            {
                throw new ArgumentNullException("minuend");
            }
            if (null == subtrahend)
            {
                throw new ArgumentNullException("subtrahend");
            }

            // The minuend factor scales only the overlapping block, not the whole minuend.
            double[][] minuendValues    = minuend.Values;
            double[][] subtrahendValues = subtrahend.Values;
                        
            // The common dimensions, which may be less than the total matrices dimensions
            int commonRowsCount    = Math.Min(minuend.RowsCount, subtrahend.RowsCount);
            int commonColumnsCount = Math.Min(minuend.ColumnsCount, subtrahend.ColumnsCount);

            for (int j = 0; j < commonColumnsCount; ++j)
            {
                double[] minuendColumn       = minuendValues[j];
                double[] subtrahendColumn    = subtrahendValues[j];
                for (int i = 0; i < commonRowsCount; i++)
                {
                    // Worked example: a factor of 2, minuend element 5 and subtrahend element 1
                    // store 9.
                    minuendColumn[i] = minuendFactor * minuendColumn[i] - subtrahendColumn[i];
                }
            }
        }
        
        /// <summary>
        /// Computes the substraction: <paramref name="minuend"/> = <paramref name="minuend"/> - <paramref name="subtrahendFactor"/> x <paramref name="subtrahend"/>.
        /// </summary>        
        /// <param name="minuend">
        ///    The matrix to substract from.
        /// </param>
        /// <param name="subtrahend">
        ///    The matrix to substract.
        /// </param>
		/// <param name="subtrahendFactor">
        ///    The factor to multiply by <paramref name="subtrahend"/> by.
        /// </param>  				
        /// <exception cref="ArgumentNullException">
        ///    No matrix was specified.
        /// </exception>          
        public static void Subtract(this CMDenseMatrix<double> minuend, CMDenseMatrix<double> subtrahend, double subtrahendFactor)
        {
            if (null == minuend)
            {
                throw new ArgumentNullException("minuend");
            }
            if (null == subtrahend)
            {
                throw new ArgumentNullException("subtrahend");
            }

            double[][] minuendValues    = minuend.Values;
            double[][] subtrahendValues = subtrahend.Values;
                        
            // The common dimensions, which may be less than the total matrices dimensions
            int commonRowsCount    = Math.Min(minuend.RowsCount, subtrahend.RowsCount);
            // Elements of the minuend outside the overlapping block keep their old values.
            int commonColumnsCount = Math.Min(minuend.ColumnsCount, subtrahend.ColumnsCount);

            for (int j = 0; j < commonColumnsCount; ++j)
            {
                double[] minuendColumn       = minuendValues[j];
                double[] subtrahendColumn    = subtrahendValues[j];
                for (int i = 0; i < commonRowsCount; i++)
                {
                    // Worked example: minuend element 5, a factor of 2 and subtrahend element 1
                    // store 3.
                    minuendColumn[i] -= subtrahendFactor * subtrahendColumn[i];
                }
            }
        }

        /// <summary>
        /// Computes the substraction: <paramref name="minuend"/> = <paramref name="minuendFactor"/> x <paramref name="minuend"/> - <paramref name="subtrahendFactor"/> x <paramref name="subtrahend"/>.
        /// </summary>        
        /// <param name="minuend">
        ///    The matrix to substract from.
        /// </param>
        /// <param name="minuendFactor">
        ///    The factor to multiply by <paramref name="minuend"/> by.
        /// </param>  						
        /// <param name="subtrahend">
        ///    The matrix to substract.
        /// </param>
		/// <param name="subtrahendFactor">
        ///    The factor to multiply by <paramref name="subtrahend"/> by.
        /// </param>  				
        /// <exception cref="ArgumentNullException">
        ///    No matrix was specified.
        /// </exception>          
        public static void Subtract(this CMDenseMatrix<double> minuend, double minuendFactor, CMDenseMatrix<double> subtrahend, double subtrahendFactor)
        {
            if (null == minuend)
            {
                throw new ArgumentNullException("minuend");
            }
            if (null == subtrahend)
            {
                throw new ArgumentNullException("subtrahend");
            }

            double[][] minuendValues    = minuend.Values;
            double[][] subtrahendValues = subtrahend.Values;
                        
            // The common dimensions, which may be less than the total matrices dimensions
            int commonRowsCount    = Math.Min(minuend.RowsCount, subtrahend.RowsCount);
            // Both factors apply only inside the overlapping block.
            int commonColumnsCount = Math.Min(minuend.ColumnsCount, subtrahend.ColumnsCount);

            for (int j = 0; j < commonColumnsCount; ++j)
            {
                double[] minuendColumn       = minuendValues[j];
                double[] subtrahendColumn    = subtrahendValues[j];
                for (int i = 0; i < commonRowsCount; i++)
                {
                    // Worked example: factors 2 and 3, minuend element 5 and subtrahend element 1
                    // store 7.
                    minuendColumn[i] = minuendFactor * minuendColumn[i] - subtrahendFactor * subtrahendColumn[i];
                }
            }
        }
    }
}

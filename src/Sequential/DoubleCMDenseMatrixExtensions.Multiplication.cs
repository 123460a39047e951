namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    using System;

    /// <summary>
    /// Represents set of <see cref="double"/> specific <see cref="CMDenseMatrix{T}"/> extension methods.
    /// </summary>
    public static partial class DoubleCMDenseMatrixExtensions
    {   
        /// <summary>
        /// Computes the matrix-vector multiplication: <paramref name="multiplicand"/> x <paramref name="multiplier"/> = <paramref name="result"/>.
        /// </summary>
        /// <param name="multiplicand">
        ///    The matrix to multiply.
        /// </param>
        /// <param name="multiplier">
        ///    The vector to multiply by.
        /// </param>
        /// <param name="result">
        ///    The vector to keep the result of the computations in.
        /// </param>       
        /// <exception cref="ArgumentNullException">
        ///    No matrix or vector was specified. 
        /// </exception>         
	    public static void Multiply(this CMDenseMatrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result)
	    {
	        if (null == multiplicand)
	        {
	            throw new ArgumentNullException("multiplicand");
	        }
	        if (null == multiplier)
	        {
	            throw new ArgumentNullException("multiplier");
	        }
	        if (null == result)
	        {
	            throw new ArgumentNullException("result");
	        }

	        double[][] matrixValues     = multiplicand.Values;
	        double[] multiplierValues   = multiplier.Values;
	        double[] resultValues       = result.Values;
	        // The result is cleared first because the loop below only accumulates into it; stale
	        // values would otherwise be added to the product.
	        result.Clear();

	        // Rows are limited by the result length and columns by the multiplier length, so extra
	        // entries are ignored and no error is raised for a mismatch.
	        int commonRowsCount = Math.Min(multiplicand.RowsCount, result.Length);
	        int commonColumnsCount = Math.Min(multiplicand.ColumnsCount, multiplier.Length);

	        // Column-oriented product: each matrix column is scaled by one multiplier entry and
	        // accumulated into the result, which suits column-major storage.
	        for (int j = 0; j < commonColumnsCount; ++j)
	        {
	            double[] column = matrixValues[j];
	            double factor = multiplierValues[j];

	            for (int i = 0; i < commonRowsCount; ++i)
	            {
	                // Worked example: column (1, 2) and factor 3 add (3, 6) to the result.
	                resultValues[i] += column[i] * factor;
	            }
	        }	       
	    }
    }
}

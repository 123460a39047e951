using System;
using System.Globalization;
using LanneRen.Mathematics.LinearAlgebra.Properties;

namespace LanneRen.Mathematics.LinearAlgebra.Exceptions
{
    /// <summary>
    /// The exception that is thrown when an element outside the portrait of a sparse matrix is changed.
    /// </summary>
    public class ReadOnlyMatrixElementException : ArgumentException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReadOnlyMatrixElementException"/> class.
        /// </summary>
        /// <param name="argumentName">Name of argument.</param>
        /// <param name="rowIndex">Row index of element.</param>
        /// <param name="columnIndex">Column index of element.</param>
        public ReadOnlyMatrixElementException(String argumentName, Int32 rowIndex, Int32 columnIndex)
            : base(String.Format(CultureInfo.CurrentCulture, Resources.ElementInNotInMatrixPortrait, rowIndex, columnIndex, argumentName), argumentName)
        {
        }
    }
}

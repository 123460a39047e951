using System;
using System.Globalization;
using LanneRen.Mathematics.LinearAlgebra.Properties;

namespace LanneRen.Mathematics.LinearAlgebra.Exceptions
{
    /// <summary>
    /// The exception that is thrown when no operations provider is registered for the format of a matrix.
    /// </summary>
    public class NotFoundOperationsProviderException : ArgumentException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotFoundOperationsProviderException"/> class.
        /// </summary>
        /// <param name="providerType">Type of the provider that was looked for.</param>
        /// <param name="extensionsType">Type of the extensions class that looked for it.</param>
        public NotFoundOperationsProviderException(Type providerType, Type extensionsType)
            : base(String.Format(CultureInfo.CurrentCulture, Resources.ProviderForSpecifiedTypeOfMatrixIsNotSpecified, extensionsType.Name, providerType.FullName))
        {
        }
    }
}

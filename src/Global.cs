using System;
using System.Collections.Generic;

namespace LanneRen.Mathematics.LinearAlgebra
{
    /// <summary>
    /// Gives each matrix class its registration index.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// The registration indexes by matrix class; a generic class is keyed by its definition.
        /// </summary>
        private static readonly Dictionary<Type, Int32> RegistrationIndexes = new Dictionary<Type, Int32>();

        /// <summary>
        /// Returns the registration index of the specified matrix class, the same for every
        /// element type; a class seen for the first time gets the next free index.
        /// </summary>
        /// <param name="matrixType">The type of matrix.</param>
        /// <returns>The registration index.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="matrixType"/> equals to null.</exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="matrixType"/> is a generic type definition or does not derive from <see cref="Matrix{T}"/>.
        /// </exception>
        public static Int32 GetMatrixRegistrationIndex(Type matrixType)
        {
            if (matrixType == null)
                throw new ArgumentNullException("matrixType");

            if (matrixType.IsGenericTypeDefinition)
                throw ThrowHelper.GenericTypeDefinitionIsNotSupportedForRegistration("matrixType", matrixType);

            Type baseType = matrixType.BaseType;
            while (baseType != null && !(baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(Matrix<>)))
                baseType = baseType.BaseType;

            if (baseType == null)
                throw ThrowHelper.TypeIsNotDescendantOfMatrix("matrixType", matrixType, typeof(Matrix<>).FullName);

            Type key = matrixType.IsGenericType ? matrixType.GetGenericTypeDefinition() : matrixType;
            lock (RegistrationIndexes)
            {
                Int32 index;
                if (!RegistrationIndexes.TryGetValue(key, out index))
                {
                    index = RegistrationIndexes.Count;
                    RegistrationIndexes.Add(key, index);
                }

                return index;
            }
        }
    }
}

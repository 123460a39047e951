namespace LanneRen.Mathematics.LinearAlgebra
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;

	using LanneRen.Mathematics.LinearAlgebra.Properties;

	/// <summary>
	/// Provides helper methods for creation and throwing general exceptions in assemblies of this library.
	/// </summary>
	public static class ThrowHelper
	{
		/// <summary>
		/// Creates exception when parameter value of method or constructor equals to null reference.
		/// </summary>
		/// <param name="argumentName">
		/// Name of argument.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		public static ArgumentNullException ArgumentIsNull(string argumentName)
		{
			// No message is supplied, so the framework's default localized null-argument text is
			// used.
			return new ArgumentNullException(argumentName);
		}

		/// <summary>
		/// Creates exception when value length of parameter is less or equals to zero.
		/// </summary>
		/// <param name="argumentName">
		/// Name of argument.
		/// </param>
		/// <param name="argumentValue">
		/// Value of argument.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		public static ArgumentOutOfRangeException SizeLessThanOrEqualToZero(string argumentName, int argumentValue)
		{
			// The message is formatted with the current culture, so the number's digits and
			// separators follow the caller's locale. The raw value is also stored in the exception
			// as ActualValue.
			string message = string.Format(CultureInfo.CurrentCulture, Resources.LessThanOrEqualToZero, argumentName, argumentValue);

			// This overload takes the parameter name, the actual value and the message in that
			// order. Swapping them would put the message into ParamName.
			return new ArgumentOutOfRangeException(argumentName, argumentValue, message);
		}

		/// <summary>
		/// Creates exception when collection has no enough elements.
		/// </summary>
		/// <param name="argumentName">
		/// Name of argument.
		/// </param>
		/// <param name="actualLength">
		/// Actual length of argument.
		/// </param>
		/// <param name="minAcceptableLength">
		/// Min acceptable length of argument.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		public static ArgumentException CollectionHasNoEnoughElements(string argumentName, int actualLength, int minAcceptableLength)
		{
			// The two extra arguments are plural suffixes for the resource text: a count of 1
			// gives an empty string and any other count, including 0, gives "s". The resource
			// format must keep five placeholders in this order, or string.Format throws
			// FormatException.
			string message = string.Format(
				CultureInfo.CurrentCulture, 
				Resources.CollectionHasNoEnoughElements, 
				argumentName, 
				actualLength, 
				actualLength != 1 ? "s" : string.Empty, 
				minAcceptableLength, 
				minAcceptableLength != 1 ? "s" : string.Empty);
			// Note the argument order: ArgumentException takes the message first and the parameter
			// name second, the reverse of ArgumentOutOfRangeException and ArgumentNullException.
			return new ArgumentException(message, argumentName);
		}

		/// <summary>
		/// Creates exception when element index of sequence is out of acceptable range.
		/// </summary>
		/// <param name="argumentName">
		/// Name of argument.
		/// </param>
		/// <param name="actualValue">
		/// Actual value.
		/// </param>
		/// <param name="minAcceptableValue">
		/// Min acceptable value of argument.
		/// </param>
		/// <param name="maxAcceptableValue">
		/// Max acceptable value of argument.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		public static ArgumentOutOfRangeException ElementIndexIsOutOfRange(string argumentName, int actualValue, int minAcceptableValue, int maxAcceptableValue)
		{
			// The message carries both bounds, and callers decide whether the maximum is
			// inclusive. The exception itself records only the offending index as ActualValue.
			string message = string.Format(CultureInfo.CurrentCulture, Resources.ElementIndexIsOutOfRange, argumentName, actualValue, minAcceptableValue, maxAcceptableValue);

			// The minimum and maximum bounds appear only in the message text; they are not stored
			// on the exception.
			return new ArgumentOutOfRangeException(argumentName, actualValue, message);
		}

		/// <summary>
		/// Creates exception when collection is empty.
		/// </summary>
		/// <param name="argumentName">
		/// Name of argument.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		public static ArgumentException CollectionIsEmpty(string argumentName)
		{
			string message = string.Format(CultureInfo.CurrentCulture, Resources.CollectionIsEmpty, argumentName);

			return new ArgumentException(message, argumentName);
		}

		/// <summary>
		/// Creates exception when row or column index of matrix element is incorrect.
		/// </summary>
		/// <param name="argumentName">
		/// Name of argument.
		/// </param>
		/// <param name="rowIndex">
		/// Row index of element.
		/// </param>
		/// <param name="columnIndex">
		/// Column index of element.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		public static ArgumentException ElementIsNotInMatrixPortrait(string argumentName, int rowIndex, int columnIndex)
		{
			// Unlike the other helpers, the argument name is passed last here, after the row and
			// column indexes. The resource text must number its placeholders to match this order.
			string message = string.Format(CultureInfo.CurrentCulture, Resources.ElementInNotInMatrixPortrait, rowIndex, columnIndex, argumentName);

			return new ArgumentException(message, argumentName);
		}

		/// <summary>
		/// Creates exception when type is represented by generic type definition and is not supported for registration.
		/// </summary>
		/// <param name="argumentName">
		/// Name of argument.
		/// </param>
		/// <param name="argumentValue">
		/// Type that is invalid for registration.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Design", 
			"CA1062:Validate arguments of public methods", 
			MessageId = "1", 
			Justification = "Verification of parameters is not required, because this method is helper method.")]
		public static ArgumentException GenericTypeDefinitionIsNotSupportedForRegistration(string argumentName, Type argumentValue)
		{
			// argumentValue is read without a check, so a null type ends in NullReferenceException
			// instead of an argument exception. Callers must pass a non-null type.
			string message = string.Format(CultureInfo.CurrentCulture, Resources.TypeIsGenericTypeDefinition, argumentName, argumentValue.FullName);

			return new ArgumentException(message, argumentName);
		}

		/// <summary>
		/// Creates exception when type does not support specified behavior.
		/// </summary>
		/// <param name="argumentName">
		/// Name of argument.
		/// </param>
		/// <param name="argumentValue">
		/// Value of argument.
		/// </param>
		/// <param name="expectedBaseTypeName">
		/// Name of expected match class that represents matrix.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Design", 
			"CA1062:Validate arguments of public methods", 
			MessageId = "1", 
			Justification = "Verification of parameters is not required, because this method is helper method.")]
		public static ArgumentException TypeIsNotDescendantOfMatrix(string argumentName, Type argumentValue, string expectedBaseTypeName)
		{
			// Both argumentValue and expectedBaseTypeName go into the message. Only argumentValue
			// is dereferenced, so only it must be non-null.
			string message = string.Format(CultureInfo.CurrentCulture, Resources.TypeIsNotDescendantOfMatrix, argumentName, argumentValue.FullName, expectedBaseTypeName);

			return new ArgumentException(message, argumentName);
		}

		/// <summary>
		/// Creates exception when provider for specified type of matrix is not specified.
		/// </summary>
		/// <param name="argumentName">
		/// Name of argument.
		/// </param>
		/// <param name="matrixType">
		/// Type of matrix.
		/// </param>
		/// <param name="extensionClassName">
		/// Name of extension class for matrix.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Design", 
			"CA1062:Validate arguments of public methods", 
			MessageId = "1", 
			Justification = "Verification of parameters is not required, because this method is helper method.")]
		public static ArgumentException ProviderForSpecifiedTypeOfMatrixIsNotSpecified(string argumentName, Type matrixType, string extensionClassName)
		{
			// The argument name is not passed to the message, and the extension class name comes
			// before the type name. The resource placeholders must follow this order.
			string message = string.Format(CultureInfo.CurrentCulture, Resources.ProviderForSpecifiedTypeOfMatrixIsNotSpecified, extensionClassName, matrixType.FullName);

			return new ArgumentException(message, argumentName);
		}

		/// <summary>
		/// Creates exception when matrix is not square and not supported.
		/// </summary>
		/// <param name="argumentName">
		/// Name of argument.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		public static ArgumentException NonSquareMatrixIsNotSupported(string argumentName)
		{
			string message = string.Format(CultureInfo.CurrentCulture, Resources.NonSquareMatrixIsNotSupported, argumentName);

			return new ArgumentException(message, argumentName);
		}

		/// <summary>
		/// Creates exception when dimension of matrix is incompatible with dimension of vector.
		/// </summary>
		/// <param name="matrixName">
		/// Name of matrix.
		/// </param>
		/// <param name="matrixRowsCount">
		/// Number of matrix rows.
		/// </param>
		/// <param name="matrixColumnsCount">
		/// Number of matrix columns.
		/// </param>
		/// <param name="vectorName">
		/// Name of vector.
		/// </param>
		/// <param name="vectorLength">
		/// Length of vector.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		public static ArgumentException MatrixVectorDimensionsAreIncompatible(
			string matrixName, 
			int matrixRowsCount, 
			int matrixColumnsCount, 
			string vectorName, 
			int vectorLength)
		{
			string message = string.Format(
				CultureInfo.CurrentCulture, 
				Resources.MatrixVectorDimensionsAreIncompatible, 
				matrixName, 
				matrixRowsCount, 
				matrixColumnsCount, 
				vectorName, 
				vectorLength);

			// The exception is tied to two arguments, so the parameter name is built by joining
			// both names with an underscore. For example, "matrix" and "vector" give
			// "matrix_vector". Callers that match ParamName must expect this combined form.
			return new ArgumentException(message, matrixName + "_" + vectorName);
		}

		/// <summary>
		/// Creates exception when dimensions of matrixes are incompatible.
		/// </summary>
		/// <param name="matrixOneName">
		/// Name of first matrix.
		/// </param>
		/// <param name="matrixOneRowsCount">
		/// Number of first matrix rows.
		/// </param>
		/// <param name="matrixOneColumnsCount">
		/// Number of first matrix columns.
		/// </param>
		/// <param name="matrixTwoName">
		/// Name of second matrix.
		/// </param>
		/// <param name="matrixTwoRowsCount">
		/// Number of second matrix rows.
		/// </param>
		/// <param name="matrixTwoColumnsCount">
		/// Number of second matrix columns.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		public static ArgumentException MatrixMatrixDimensionsAreIncompatible(
			string matrixOneName, 
			int matrixOneRowsCount, 
			int matrixOneColumnsCount, 
			string matrixTwoName, 
			int matrixTwoRowsCount, 
			int matrixTwoColumnsCount)
		{
			string message = string.Format(
				CultureInfo.CurrentCulture, 
				Resources.MatrixMatrixDimensionsAreIncompatible, 
				matrixOneName, 
				matrixOneRowsCount, 
				matrixOneColumnsCount, 
				matrixTwoName, 
				matrixTwoRowsCount, 
				matrixTwoColumnsCount);

			// As with the matrix-vector case, ParamName joins both matrix names with an
			// underscore. For example, "left" and "right" give "left_right".
			return new ArgumentException(message, matrixOneName + "_" + matrixTwoName);
		}

		/// <summary>
		/// Creates exception when linear solver parameter is not provided.
		/// </summary>
		/// <param name="argumentName">
		/// Name of argument.
		/// </param>
		/// <param name="expectedParameterName">
		/// Name of expected parameter.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		public static ArgumentException SolverParameterIsNotProvided(string argumentName, string expectedParameterName)
		{
			// Only the expected parameter name goes into the message. The argument name is used
			// only as the exception's ParamName.
			string message = string.Format(CultureInfo.CurrentCulture, Resources.SolverParameterIsNotProvided, expectedParameterName);

			return new ArgumentException(message, argumentName);
		}

		/// <summary>
		/// Creates exception when linear solver parameter has unexpected type.
		/// </summary>
		/// <param name="argumentName">
		/// Name of argument.
		/// </param>
		/// <param name="parameterName">
		/// Name of parameter.
		/// </param>
		/// <param name="actualTypeName">
		/// Name of actual type.
		/// </param>
		/// <param name="expectedTypeName">
		/// Name of expected type.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Design", 
			"CA1062:Validate arguments of public methods", 
			MessageId = "2", 
			Justification = "Verification of parameters is not required, because this method is helper method.")]
		[SuppressMessage(
			"Microsoft.Design", 
			"CA1062:Validate arguments of public methods", 
			MessageId = "3", 
			Justification = "Verification of parameters is not required, because this method is helper method.")]
		public static ArgumentException SolverParameterHasUnexpectedType(string argumentName, string parameterName, Type actualTypeName, Type expectedTypeName)
		{
			// Both type arguments are dereferenced for FullName, so neither may be null. The
			// argument name appears only as ParamName, not in the text.
			string message = string.Format(CultureInfo.CurrentCulture, Resources.SolverParameterHasUnexpectedType, parameterName, actualTypeName.FullName, expectedTypeName.FullName);

			return new ArgumentException(message, argumentName);
		}

		/// <summary>
		/// Creates exception when decomposition algorithm is unsupported.
		/// </summary>
		/// <param name="argumentName">
		/// Name of argument.
		/// </param>
		/// <param name="actualValue">
		/// Actual value.
		/// </param>
		/// <returns>
		/// Exception.
		/// </returns>
		public static NotSupportedException DecompositionAlgorithmIsUnsupported(string argumentName, DecompositionAlgorithm actualValue)
		{
			// NotSupportedException has no ParamName, so the argument name survives only inside
			// the message. An enum value not defined in DecompositionAlgorithm is formatted as its
			// number.
			string message = string.Format(CultureInfo.CurrentCulture, Resources.UnsupportedDecompositionAlgorithm, argumentName, actualValue);

			// This is the only helper that returns a type outside the ArgumentException family.
			// Catch blocks for ArgumentException will not catch it.
			return new NotSupportedException(message);
		}
	}
}

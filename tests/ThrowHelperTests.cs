/*
 * Checks the message of each exception that ThrowHelper builds. Each helper returns its exception
 * rather than throwing it, so a dictionary pairs an expected message fragment with an exception
 * built from sample arguments. The loop then asserts that every message contains its fragment.
 */
using System;
using System.Collections.Generic;
using LanneRen.Mathematics.LinearAlgebra.Sequential;
using Xunit;

namespace LanneRen.Mathematics.LinearAlgebra.Tests
{
    public class ThrowHelperTests
    {
        [Fact]
        public void EveryHelperFormatsItsMessage()
        {
            // Keys are set through the indexer, so a repeated fragment would replace an earlier
            // case without any error. The fragments cover singular and plural wording (1 element,
            // 0 elements, at least 1 element), and they show types by full name, an open generic
            // one with its backtick arity suffix.
            var messages = new Dictionary<String, Exception>
            {
                ["'size' is -2, but it must be greater than zero"] = ThrowHelper.SizeLessThanOrEqualToZero("size", -2),
                ["'items' has 1 element, but at least 2 elements"] = ThrowHelper.CollectionHasNoEnoughElements("items", 1, 2),
                ["'items' has 0 elements, but at least 1 element are"] = ThrowHelper.CollectionHasNoEnoughElements("items", 0, 1),
                ["'index' is 7, but it must lie between 0 and 3"] = ThrowHelper.ElementIndexIsOutOfRange("index", 7, 0, 3),
                ["'items' is empty"] = ThrowHelper.CollectionIsEmpty("items"),
                ["row 1 and column 2 is not in the portrait of the matrix 'matrix'"] = ThrowHelper.ElementIsNotInMatrixPortrait("matrix", 1, 2),
                ["generic type definition 'LanneRen.Mathematics.LinearAlgebra.Sequential.CMDenseMatrix`1'"] =
                    ThrowHelper.GenericTypeDefinitionIsNotSupportedForRegistration("type", typeof(CMDenseMatrix<>)),
                ["'System.String', which does not derive from 'Matrix'"] = ThrowHelper.TypeIsNotDescendantOfMatrix("type", typeof(String), "Matrix"),
                ["MatrixExtensions has no operations provider specified for 'System.String'"] =
                    ThrowHelper.ProviderForSpecifiedTypeOfMatrixIsNotSpecified("matrix", typeof(String), "MatrixExtensions"),
                ["'matrix' is not square"] = ThrowHelper.NonSquareMatrixIsNotSupported("matrix"),
                ["'a' of 2 rows and 3 columns and the vector 'v' of length 4"] = ThrowHelper.MatrixVectorDimensionsAreIncompatible("a", 2, 3, "v", 4),
                ["'a' of 2 rows and 3 columns and the matrix 'b' of 4 rows and 5 columns"] = ThrowHelper.MatrixMatrixDimensionsAreIncompatible("a", 2, 3, "b", 4, 5),
                ["parameter 'depth' is not provided"] = ThrowHelper.SolverParameterIsNotProvided("parameters", "depth"),
                ["'depth' is of type 'System.String', but 'System.Int32'"] =
                    ThrowHelper.SolverParameterHasUnexpectedType("parameters", "depth", typeof(String), typeof(Int32)),
                ["'matrix' uses the decomposition algorithm IncompleteLU"] = ThrowHelper.DecompositionAlgorithmIsUnsupported("matrix", DecompositionAlgorithm.IncompleteLU),
            };

            // Only containment is asserted, so each key needs to be part of the message, not all
            // of it.
            foreach (KeyValuePair<String, Exception> pair in messages)
                Assert.Contains(pair.Key, pair.Value.Message);
        }
    }
}

/*
 * Checks the matrix registration index that Global keeps. The index is the same for one generic
 * matrix class whatever its element type, it differs between classes, and the lookup raises
 * argument errors for null, an open generic definition and a type outside the matrix hierarchy.
 */
using System;
using LanneRen.Mathematics.LinearAlgebra.Sequential;
using Xunit;

namespace LanneRen.Mathematics.LinearAlgebra.Tests
{
    public class GlobalTests
    {
        [Fact]
        public void RegistrationIndexIsSharedByElementTypesOfOneClassOnly()
        {
            Int32 index = Global.GetMatrixRegistrationIndex(typeof(CMDenseMatrix<Object>));

            Assert.Equal(index, Global.GetMatrixRegistrationIndex(typeof(CMDenseMatrix<Double>)));
            // The instance property must agree with the lookup by type, here for an Int32 element
            // type.
            Assert.Equal(index, CMDenseMatrixExtensions.Create<Int32>(1, 1).MatrixRegistrationIndex);
            Assert.NotEqual(index, Global.GetMatrixRegistrationIndex(typeof(RMDenseMatrix<Double>)));
        }

        [Fact]
        public void TypesThatAreNotMatrixClassesAreRefused()
        {
            Assert.Throws<ArgumentNullException>(() => Global.GetMatrixRegistrationIndex(null));
            var definition = Assert.Throws<ArgumentException>(() => Global.GetMatrixRegistrationIndex(typeof(CMDenseMatrix<>)));
            Assert.Contains("generic type definition", definition.Message);
            var notMatrix = Assert.Throws<ArgumentException>(() => Global.GetMatrixRegistrationIndex(typeof(DenseVector<Double>)));
            Assert.Contains("does not derive from", notMatrix.Message);
        }
    }
}

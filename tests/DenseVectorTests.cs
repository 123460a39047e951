using System;
using LanneRen.Exceptions;
using LanneRen.Mathematics.LinearAlgebra.Sequential;
using Xunit;

namespace LanneRen.Mathematics.LinearAlgebra.Tests
{
    public class DenseVectorTests
    {
        [Fact]
        public void SetAtGetAtAssignCloneAndClearWorkOnElements()
        {
            var vector = new DenseVector<Double>(3);
            vector.SetAt(5.0, 1);
            vector.SetAt(7.0, 2);
            Assert.Equal(new[] { 0.0, 5.0, 7.0 }, new[] { vector.GetAt(0), vector.GetAt(1), vector.GetAt(2) });

            var clone = vector.Clone();
            vector.SetAt(9.0, 1);
            Assert.Equal(new[] { 0.0, 5.0, 7.0 }, clone.Values);

            var target = new DenseVector<Double>(3);
            target.Assign(vector);
            Assert.Equal(new[] { 0.0, 9.0, 7.0 }, target.Values);

            var scattered = new DenseVector<Double>(3);
            scattered.Assign(new[] { 2, 0 }, clone);
            Assert.Equal(new[] { 5.0, 0.0, 0.0 }, scattered.Values);

            target.Clear();
            Assert.Equal(new[] { 0.0, 0.0, 0.0 }, target.Values);
        }

        [Fact]
        public void IndexOutOfRangeIsRefusedWithTheIndexAndBounds()
        {
            var vector = new DenseVector<Double>(3);

            var getError = Assert.Throws<ElementIndexIsOutOfRangeException>(() => vector.GetAt(3));
            Assert.Contains("'index' is 3, but it must lie between 0 and 2", getError.Message);
            Assert.Throws<ElementIndexIsOutOfRangeException>(() => vector.SetAt(1.0, -1));

            var assignError = Assert.Throws<ElementIndexIsOutOfRangeException>(() => vector.Assign(new[] { 0, 4 }, new DenseVector<Double>(2)));
            Assert.Contains("targetIndexes[1]", assignError.Message);
            Assert.Contains(" 4,", assignError.Message);
        }
    }
}

/*
 * Checks dense vector element access, copying, clearing and arithmetic on small hand-worked
 * vectors, along with the exceptions for out-of-range indexes. Each arithmetic case starts from
 * the vector (1, 2, 3) with the operand (4, 5, 6) and compares against precomputed results. In the
 * indexed forms, the index at position k gives the target in a for operand element k.
 */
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
            // The clone keeps 5 at index 1 after the source changes to 9, so it holds its own copy
            // of the elements.
            Assert.Equal(new[] { 0.0, 5.0, 7.0 }, clone.Values);

            var target = new DenseVector<Double>(3);
            target.Assign(vector);
            Assert.Equal(new[] { 0.0, 9.0, 7.0 }, target.Values);

            var scattered = new DenseVector<Double>(3);
            // Index k names the target of clone element k, so scattered[2] = clone[0] = 0 and
            // scattered[0] = clone[1] = 5. Clone[2] is not copied because only two indexes are
            // given.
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
            // The message names the parameter, the bad value and the inclusive bounds 0 to Length
            // - 1.
            Assert.Contains("'index' is 3, but it must lie between 0 and 2", getError.Message);
            Assert.Throws<ElementIndexIsOutOfRangeException>(() => vector.SetAt(1.0, -1));

            var assignError = Assert.Throws<ElementIndexIsOutOfRangeException>(() => vector.Assign(new[] { 0, 4 }, new DenseVector<Double>(2)));
            Assert.Contains("targetIndexes[1]", assignError.Message);
            // For the indexed assign, the message names the failing array position and the
            // rejected value 4.
            Assert.Contains(" 4,", assignError.Message);
        }
        [Fact]
        public void DoubleArithmeticMatchesElementwiseComputation()
        {
            // A scalar before b scales a and a scalar after b scales b, so Add(2.0, b, 3.0) gives
            // 2 * 1 + 3 * 4 = 14 in the first place.
            var operations = new Tuple<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>[]
            {
                Tuple.Create<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>((a, b) => a.Add(1.0), new[] { 2.0, 3, 4 }),
                Tuple.Create<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>((a, b) => a.Multiply(2.0), new[] { 2.0, 4, 6 }),
                Tuple.Create<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>((a, b) => a.Add(b), new[] { 5.0, 7, 9 }),
                Tuple.Create<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>((a, b) => a.Add(2.0, b), new[] { 6.0, 9, 12 }),
                Tuple.Create<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>((a, b) => a.Add(b, 3.0), new[] { 13.0, 17, 21 }),
                Tuple.Create<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>((a, b) => a.Add(2.0, b, 3.0), new[] { 14.0, 19, 24 }),
                Tuple.Create<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>((a, b) => a.Subtract(b), new[] { -3.0, -3, -3 }),
                Tuple.Create<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>((a, b) => a.Subtract(2.0, b), new[] { -2.0, -1, 0 }),
                Tuple.Create<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>((a, b) => a.Subtract(b, 3.0), new[] { -11.0, -13, -15 }),
                Tuple.Create<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>((a, b) => a.Subtract(2.0, b, 3.0), new[] { -10.0, -11, -12 }),
                Tuple.Create<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>((a, b) => a.Add(new[] { 2, 0 }, b), new[] { 6.0, 2, 7 }),
                Tuple.Create<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>((a, b) => a.Add(new[] { 2, 0 }, b, 2.0), new[] { 11.0, 2, 11 }),
                Tuple.Create<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>((a, b) => a.Subtract(new[] { 2, 0 }, b), new[] { -4.0, 2, -1 }),
                Tuple.Create<Action<DenseVector<Double>, DenseVector<Double>>, Double[]>((a, b) => a.Subtract(new[] { 2, 0 }, b, 2.0), new[] { -9.0, 2, -5 }),
            };

            foreach (var operation in operations)
            {
                // Fresh vectors are needed because every operation changes a in place. For the
                // indexed Add with indexes { 2, 0 }: a[2] = 3 + 4 = 7 and a[0] = 1 + 5 = 6, and
                // b[2] is not used.
                DenseVector<Double> a = Formats.Vector(1, 2, 3);
                operation.Item1(a, Formats.Vector(4, 5, 6));
                Assert.Equal(operation.Item2, a.Values);
            }

            // With no argument the dot product is taken with the vector itself, 1 + 4 + 9 = 14;
            // with (4, 5, 6) it is 4 + 10 + 18 = 32.
            Assert.Equal(14.0, Formats.Vector(1, 2, 3).DotProduct());
            Assert.Equal(32.0, Formats.Vector(1, 2, 3).DotProduct(Formats.Vector(4, 5, 6)));
        }

        [Fact]
        public void IndexedArithmeticRefusesTheBadIndexValue()
        {
            // b has two elements, so two indexes are read; index 7 at position 1 lies outside a,
            // and the message reports a's bounds of 0 to 2.
            DenseVector<Double> a = Formats.Vector(1, 2, 3), b = Formats.Vector(4, 5);
            Action[] operations =
            {
                () => a.Add(new[] { 0, 7 }, b),
                () => a.Add(new[] { 0, 7 }, b, 2.0),
                () => a.Subtract(new[] { 0, 7 }, b),
                () => a.Subtract(new[] { 0, 7 }, b, 2.0),
            };

            foreach (Action operation in operations)
            {
                var error = Assert.Throws<ElementIndexIsOutOfRangeException>(operation);
                // ActualValue carries the rejected index itself, not its position in the index
                // array.
                Assert.Equal(7, error.ActualValue);
                Assert.Contains("Indexes[1]' is 7, but it must lie between 0 and 2", error.Message);
            }
        }
    }
}

#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using LanneRen.Exceptions;

#endregion

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Provides a set of extension methods for <see cref="DenseVector{T}"/>.
    /// </summary>
    public static class DenseVectorExtensions
    {
        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        /// <typeparam name="T">The type of vector items.</typeparam>
        /// <param name="vector">The vector.</param>
        /// <param name="index">The index of element.</param>
        /// <returns>The element.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="vector"/> is a null reference.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// <para><paramref name="index"/> is less than zero.</para>
        /// <para>- or -</para>
        /// <para><paramref name="index"/> is greater than or equal to <paramref name="vector"/>.<see
        /// cref="Vector{T}.Length"/> property value.</para></exception>
        public static T GetAt<T>(this DenseVector<T> vector, int index)
        {
            if (vector is null)
                throw new ArgumentNullException(nameof(vector));

            if (index < 0 || vector.Length <= index)
                throw new ElementIndexIsOutOfRangeException(nameof(index), index, 0, vector.Length - 1);

            // Values may be longer than Length, so the range check uses Length rather than the
            // array bounds.
            return vector.Values[index];
        }

        /// <summary>
        /// Sets the element at the specified index.
        /// </summary>
        /// <typeparam name="T">The type of vector items.</typeparam>
        /// <param name="vector">The vector.</param>
        /// <param name="newValue">The new value of the element.</param>
        /// <param name="index">The index of element.</param>
        /// <exception cref="ArgumentNullException"><paramref name="vector"/> is a null reference.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// <para><paramref name="index"/> is less than zero.</para>
        /// <para>- or -</para>
        /// <para><paramref name="index"/> is greater than or equal to <paramref name="vector"/>.<see
        /// cref="Vector{T}.Length"/> property value.</para></exception>
        public static void SetAt<T>(this DenseVector<T> vector, T newValue, int index)
        {
            if (vector is null)
                throw new ArgumentNullException(nameof(vector));

            // Checked against Length rather than Values.Length, so slots beyond the logical length
            // can never be written here.
            if (index < 0 || vector.Length <= index)
                throw new ElementIndexIsOutOfRangeException(nameof(index), index, 0, vector.Length - 1);

            vector.Values[index] = newValue;
        }

        /// <summary>
        /// Clears the vector's items.
        /// </summary>
        /// <typeparam name="T">The type of vector items.</typeparam>
        /// <param name="vector">The vector whose items are to be cleared.</param>
        /// <exception cref="ArgumentNullException"><paramref name="vector"/> is a null reference.
        /// </exception>
        public static void Clear<T>(this DenseVector<T> vector)
        {
            if (vector is null)
                throw new ArgumentNullException(nameof(vector));

            // Only the first Length slots are reset to default(T). Any tail beyond Length in
            // Values keeps its contents.
            Array.Clear(vector.Values, 0, vector.Length);
        }

        /// <summary>
        /// Assigns the values of the <paramref name="source"/> vector items to the corresponding items of the
        /// <paramref name="target"/> vector.
        /// </summary>
        /// <typeparam name="T">The type of vector items.</typeparam>
        /// <param name="target">The vector whose items are to be assigned values.</param>
        /// <param name="source">The vector whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign<T>(this DenseVector<T> target, DenseVector<T> source)
        {
            if (target is null)
                throw new ArgumentNullException(nameof(target));

            if (source is null)
                throw new ArgumentNullException(nameof(source));

            // Copies only the shorter of the two backing arrays. When the target is longer, its
            // tail keeps its old values. When the source is longer, the extra items are ignored.
            // Neither case throws.
            Array.Copy(source.Values, target.Values, Math.Min(target.Values.Length, source.Values.Length));
        }

        /// <summary>
        /// Assigns the bool values of the <paramref name="source"/> vector items to the corresponding bool items
        /// of the <paramref name="target"/> vector.
        /// </summary>
        /// <param name="target">The vector whose items are to be assigned values.</param>
        /// <param name="source">The vector whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this DenseVector<bool> target, DenseVector<bool> source)
        {
            // The last argument is the item size in bytes, because the private overload copies
            // with Buffer.BlockCopy, which counts bytes rather than elements.
            Assign(target, source, sizeof(bool));
        }

        /// <summary>
        /// Assigns the byte values of the <paramref name="source"/> vector items to the corresponding byte items
        /// of the <paramref name="target"/> vector.
        /// </summary>
        /// <param name="target">The vector whose items are to be assigned values.</param>
        /// <param name="source">The vector whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this DenseVector<byte> target, DenseVector<byte> source)
        {
            Assign(target, source, sizeof(byte));
        }

        /// <summary>
        /// Assigns the char values of the <paramref name="source"/> vector items to the corresponding char items
        /// of the <paramref name="target"/> vector.
        /// </summary>
        /// <param name="target">The vector whose items are to be assigned values.</param>
        /// <param name="source">The vector whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this DenseVector<char> target, DenseVector<char> source)
        {
            // char is 2 bytes, so copying 3 chars moves 6 bytes.
            Assign(target, source, sizeof(char));
        }

        /// <summary>
        /// Assigns the double values of the <paramref name="source"/> vector items to the corresponding double
        /// items of the <paramref name="target"/> vector.
        /// </summary>
        /// <param name="target">The vector whose items are to be assigned values.</param>
        /// <param name="source">The vector whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this DenseVector<double> target, DenseVector<double> source)
        {
            // double is 8 bytes, so copying 5 items moves 40 bytes.
            Assign(target, source, sizeof(double));
        }

        /// <summary>
        /// Assigns the short values of the <paramref name="source"/> vector items to the corresponding short
        /// items of the <paramref name="target"/> vector.
        /// </summary>
        /// <param name="target">The vector whose items are to be assigned values.</param>
        /// <param name="source">The vector whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this DenseVector<short> target, DenseVector<short> source)
        {
            Assign(target, source, sizeof(short));
        }

        /// <summary>
        /// Assigns the int values of the <paramref name="source"/> vector items to the corresponding int items of
        /// the <paramref name="target"/> vector.
        /// </summary>
        /// <param name="target">The vector whose items are to be assigned values.</param>
        /// <param name="source">The vector whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this DenseVector<int> target, DenseVector<int> source)
        {
            // int is 4 bytes, so the byte count is four times the item count.
            Assign(target, source, sizeof(int));
        }

        /// <summary>
        /// Assigns the long values of the <paramref name="source"/> vector items to the corresponding long items
        /// of the <paramref name="target"/> vector.
        /// </summary>
        /// <param name="target">The vector whose items are to be assigned values.</param>
        /// <param name="source">The vector whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this DenseVector<long> target, DenseVector<long> source)
        {
            Assign(target, source, sizeof(long));
        }

        /// <summary>
        /// Assigns the sbyte values of the <paramref name="source"/> vector items to the corresponding sbyte items
        /// of the <paramref name="target"/> vector.
        /// </summary>
        /// <param name="target">The vector whose items are to be assigned values.</param>
        /// <param name="source">The vector whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        [CLSCompliant(false)]
        public static void Assign(this DenseVector<sbyte> target, DenseVector<sbyte> source)
        {
            Assign(target, source, sizeof(sbyte));
        }

        /// <summary>
        /// Assigns the float values of the <paramref name="source"/> vector items to the corresponding float
        /// items of the <paramref name="target"/> vector.
        /// </summary>
        /// <param name="target">The vector whose items are to be assigned values.</param>
        /// <param name="source">The vector whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        public static void Assign(this DenseVector<float> target, DenseVector<float> source)
        {
            Assign(target, source, sizeof(float));
        }

        /// <summary>
        /// Assigns the ushort values of the <paramref name="source"/> vector items to the corresponding ushort
        /// items of the <paramref name="target"/> vector.
        /// </summary>
        /// <param name="target">The vector whose items are to be assigned values.</param>
        /// <param name="source">The vector whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        [CLSCompliant(false)]
        public static void Assign(this DenseVector<ushort> target, DenseVector<ushort> source)
        {
            Assign(target, source, sizeof(ushort));
        }

        /// <summary>
        /// Assigns the uint values of the <paramref name="source"/> vector items to the corresponding uint items
        /// of the <paramref name="target"/> vector.
        /// </summary>
        /// <param name="target">The vector whose items are to be assigned values.</param>
        /// <param name="source">The vector whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        [CLSCompliant(false)]
        public static void Assign(this DenseVector<uint> target, DenseVector<uint> source)
        {
            Assign(target, source, sizeof(uint));
        }

        /// <summary>
        /// Assigns the ulong values of the <paramref name="source"/> vector items to the corresponding ulong
        /// items of the <paramref name="target"/> vector.
        /// </summary>
        /// <param name="target">The vector whose items are to be assigned values.</param>
        /// <param name="source">The vector whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        [CLSCompliant(false)]
        public static void Assign(this DenseVector<ulong> target, DenseVector<ulong> source)
        {
            Assign(target, source, sizeof(ulong));
        }

        /// <summary>
        /// Assigns the values of the <paramref name="source"/> vector items to the items with the specified
        /// indexes of the <paramref name="target"/> vector.
        /// </summary>
        /// <typeparam name="T">The type of vector items.</typeparam>
        /// <param name="target">The vector whose items are to be assigned values.</param>
        /// <param name="targetIndexes">The indexes of the <paramref name="target"/> vector for which the
        /// corresponding items of the <paramref name="source"/> vector values are to be assigned.</param>
        /// <param name="source">The vector whose items are to be copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> is a null reference.
        /// <para>- or -</para>
        /// <para><paramref name="targetIndexes"/> is a null reference.</para>
        /// <para>- or -</para>
        /// <para><paramref name="source"/> is a null reference.</para></exception>
        /// <exception cref="ElementIndexIsOutOfRangeException"><paramref name="targetIndexes"/> array contains a
        /// negative value.
        /// <para>- or -</para>
        /// <para><paramref name="targetIndexes"/> array contains a value that is greater than or equal to
        /// <paramref name="target"/> <see cref="Vector{T}.Length"/> property value.</para></exception>
        public static void Assign<T>(this DenseVector<T> target, int[] targetIndexes, DenseVector<T> source)
        {
            if (target is null)
                throw new ArgumentNullException(nameof(target));

            if (targetIndexes is null)
                throw new ArgumentNullException(nameof(targetIndexes));

            if (source is null)
                throw new ArgumentNullException(nameof(source));

            T[] targetValues = target.Values;
            T[] sourceValues = source.Values;

            // Source item i goes to targetIndexes[i]. Pairing stops at whichever is shorter, so
            // surplus indexes or surplus source items are skipped without error.
            int n = Math.Min(targetIndexes.Length, source.Length);
            for (int i = 0; i < n; i++)
            {
                int targetIndex = targetIndexes[i];
                // Each index is validated only when it is reached. An invalid index throws after
                // all earlier pairs have already been written, leaving the target partly updated.
                // If an index repeats, the later pair overwrites the earlier one.
                if (targetIndex < 0 || target.Length <= targetIndex)
                    throw new ElementIndexIsOutOfRangeException(string.Format(CultureInfo.CurrentCulture,
                        "{0}[{1}]", nameof(targetIndexes), i), targetIndex, 0, target.Length - 1);

                targetValues[targetIndex] = sourceValues[i];
            }
        }

        /// <summary>
        /// Clones the vector.
        /// </summary>
        /// <typeparam name="T">The type of vector items.</typeparam>
        /// <param name="source">The vector being cloned.</param>
        /// <returns>The clone of the vector.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="source"/> is a null reference.
        /// </exception>
        public static DenseVector<T> Clone<T>(this DenseVector<T> source)
        {
            if (source is null)
                throw new ArgumentNullException(nameof(source));

            DenseVector<T> clonedVector = new DenseVector<T>(source.Length);
            // This is the generic Assign<T>. The new vector has the same Length, so every item
            // within Length is copied.
            Assign(clonedVector, source);
            return clonedVector;
        }

        /// <summary>
        /// Byte-wise variant for primitive item types. itemSize must equal the size of T in bytes;
        /// otherwise the byte count no longer matches the element count.
        /// </summary>
        private static void Assign<T>(DenseVector<T> target, DenseVector<T> source, int itemSize)
        {
            if (target is null)
                throw new ArgumentNullException(nameof(target));

            if (source is null)
                throw new ArgumentNullException(nameof(source));

            // Example: 4 ints in each array gives 4 * 4 = 16 bytes copied. The shorter array
            // limits the copy, as in the generic overload.
            Buffer.BlockCopy(source.Values, 0, target.Values, 0, itemSize * Math.Min(target.Values.Length,
                source.Values.Length));
        }
    }
}

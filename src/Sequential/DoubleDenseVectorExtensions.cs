using System;

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Klasa grupująca metody rozszerzające działania na wektorach.
    /// </summary>
    public static class DoubleDenseVectorExtensions
    {
        /// <summary>
        /// Metoda dodaje do każdego elementu wektora vector wskazaną wielkość.
        /// </summary>
        /// <param name="vector">Wektor elementów.</param>
        /// <param name="factor">Wielkość dodawana do wszystkich składowych wektora.</param>
        public static void Add(this DenseVector<double> vector, double factor)
        {
            if (vector == null)
            {
                throw new ArgumentNullException("vector");
            }

            // Only the first Length entries are visited. The loop bound comes from Length rather
            // than from the size of the Values array.
            int n = vector.Length;
            double[] values = vector.Values;

            for (int i = 0; i < n; i++)
            {
                // Every element gets the same factor in place, so {1,2} with factor 0.5 becomes
                // {1.5,2.5}.
                values[i] += factor;
            }
        }

        /// <summary>
        /// Metoda mnoży każdy element wektora vector przez wskazaną wielkość.
        /// </summary>
        /// <param name="vector">Wektor elementów.</param>
        /// <param name="factor">Wielkość, przez którą mnożone są wszystkie składowe wektora.</param>
        public static void Multiply(this DenseVector<double> vector, double factor)
        {
            if (vector == null)
            {
                throw new ArgumentNullException("vector");
            }

            double[] values = vector.Values;
            int n = vector.Length;

            for (int i = 0; i < n; i++)
            {
                // A factor of 0 zeroes the vector and -1 negates it, both in place.
                values[i] *= factor;
            }
        }

        /// <summary>
        /// Metoda dodaje do siebie kolejne składowe dwóch wektorów.
        /// (do poszczególnej składowej wektora augend dodawana jest odpowiednia składowa wektora addend).
        /// </summary>
        /// <param name="augend">Pierwszy wektor dodawany.</param>
        /// <param name="addend">Drugi wektor dodawany.</param>
        public static void Add(this DenseVector<double> augend, DenseVector<double> addend)
        {
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }

            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }

            // When lengths differ, only the common prefix is updated and the tail of the longer
            // vector is left as it was. For example, augend {1,2,3} plus addend {10,20} gives
            // {11,22,3}. Nothing throws on a length mismatch.
            int n = Math.Min(augend.Length, addend.Length);

            double[] augendValues = augend.Values;
            double[] addendValues = addend.Values;

            for (int i = 0; i < n; i++)
            {
                // The update is in place through the array taken from Values, so augend's caller
                // sees the result and nothing new is allocated.
                augendValues[i] += addendValues[i];
            }
        }

        /// <summary>
        /// Metoda dodaje do siebie kolejne składowe dwóch wektorów po ich odpowiednim przeskalowaniu.
        /// (każdy element wektora augend jest mnożony przez wielkość augendFactor a następnie
        /// dodawana jest do niego odpowiadająca mu składowa wektora addend)
        /// Inaczej: augend = augendFactor * augend + addend.
        /// </summary>
        /// <param name="augend">Pierwszy wektor dodawany.</param>
        /// <param name="augendFactor">Współczynnik mnożenia pierwszego wektora.</param>
        /// <param name="addend">Drugi wektor dodawany.</param>
        public static void Add(this DenseVector<double> augend, double augendFactor, DenseVector<double> addend)
        {
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }

            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }

            double[] augendValues = augend.Values;
            double[] addendValues = addend.Values;

            // The shorter length limits the loop. Augend elements beyond it are not scaled by
            // augendFactor, so with augendFactor 2, {1,2,3} and {1,1} give {3,5,3}, not {3,5,6}.
            int n = Math.Min(augend.Length, addend.Length);

            for (int i = 0; i < n; i++)
            {
                // Each element is scaled and added in one assignment. Passing the same vector as
                // both arguments gives (augendFactor + 1) times each element, because each element
                // is read before it is written.
                augendValues[i] = augendFactor * augendValues[i] + addendValues[i];
            }
        }

        /// <summary>
        /// Metoda dodaje do siebie kolejne składowe dwóch wektorów po przeskalowaniu jednego z nich.
        /// (do poszczególnej składowej wektora augend dodawany jest odpowiedni element wektora addend
        /// wymnożony przez wartość dodatkowego współczynnika addendFactor). Inaczej: augend = augend + addend * addendFactor.
        /// </summary>
        /// <param name="augend">Pierwszy wektor dodawany.</param>
        /// <param name="addend">Drugi wektor dodawany.</param>
        /// <param name="addendFactor">Współczynnik mnożenia drugiego wektora.</param>
        public static void Add(this DenseVector<double> augend, DenseVector<double> addend, double addendFactor)
        {
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }

            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }

            double[] augendValues = augend.Values;
            double[] addendValues = addend.Values;

            // Augend elements past the shorter length stay unchanged.
            int n = Math.Min(augend.Length, addend.Length);

            for (int i = 0; i < n; i++)
            {
                augendValues[i] += addendFactor * addendValues[i];
            }
        }

        /// <summary>
        /// <para>Metoda dodaje do siebie kolejne składowe dwóch wektorów po ich odpowiednim przeskalowaniu.</para>
        /// <para>Każdy element wektora augend jest mnożony przez wielkość augendFactor, natomiast bezpośrednio przed dodaniem
        /// poszczególnych składowych wektorów każdy element wektora addend jest mnożony przez wielkość addendFactor.
        /// Inaczej: augend = augendFactor * augend + addendFactor * addend.</para>
        /// </summary>
        /// <param name="augend">Pierwszy wektor dodawany.</param>
        /// <param name="augendFactor">Współczynnik mnożenia pierwszego wektora.</param>
        /// <param name="addend">Drugi wektor dodawany.</param>
        /// <param name="addendFactor">Współczynnik mnożenia drugiego wektora.</param>
        public static void Add(this DenseVector<double> augend, double augendFactor, DenseVector<double> addend, double addendFactor)
        {
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }

            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }

            double[] augendValues = augend.Values;
            double[] addendValues = addend.Values;

            // Past the shorter length augend is neither scaled nor added to, so its tail keeps its
            // old values.
            int n = Math.Min(augend.Length, addend.Length);

            for (int i = 0; i < n; i++)
            {
                // With augendFactor 1 and addendFactor 1 this equals the plain two-vector Add.
                augendValues[i] = augendFactor * augendValues[i] + addendFactor * addendValues[i];
            }
        }

        /// <summary>
        /// Metoda odejmuje od siebie kolejne składowe dwóch wektorów.
        /// (do poszczególnej składowej wektora minuend odejmowana jest odpowiednia składowa wektora subtrahend).
        /// </summary>
        /// <param name="minuend">Wektor, od którego nastąpi odejmowanie.</param>
        /// <param name="subtrahend">Wektor, który nastąpi odejmowany od wektora minuend.</param>
        public static void Subtract(this DenseVector<double> minuend, DenseVector<double> subtrahend)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }

            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }

            double[] minuendValues = minuend.Values;
            double[] subtrahendValues = subtrahend.Values;

            // Minuend elements past the shorter length stay unchanged, and a length mismatch does
            // not throw.
            int n = Math.Min(minuend.Length, subtrahend.Length);

            for (int i = 0; i < n; i++)
            {
                // Passing the same vector as both arguments zeroes every element.
                minuendValues[i] -= subtrahendValues[i];
            }
        }

        /// <summary>
        /// <para>Metoda odejmuje kolejne składowe dwóch wektorów po ich odpowiednim przeskalowaniu.</para>
        /// <para>Każdy element wektora minuend jest mnożony przez wielkość minuendFactor przed odjęciem od niego
        /// składowej wektora subtrahend.
        /// Inaczej: minuend = minuendFactor * minuend - subtrahend.</para>
        /// </summary>
        /// <param name="minuend">Wektor, od którego nastąpi odejmowanie.</param>
        /// <param name="minuendFactor">Czynnik mnożenia poszczególnych składowych wektora minuend.</param>
        /// <param name="subtrahend">Wektor, który nastąpi odejmowany od wektora minuend.</param>
        public static void Subtract(this DenseVector<double> minuend, double minuendFactor, DenseVector<double> subtrahend)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }

            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }

            double[] minuendValues = minuend.Values;
            double[] subtrahendValues = subtrahend.Values;

            // Minuend elements beyond the shorter length are not multiplied by minuendFactor. For
            // example, with factor 2, {1,2,3} minus {1,1} gives {1,3,3}.
            int n = Math.Min(minuend.Length, subtrahend.Length);

            for (int i = 0; i < n; i++)
            {
                minuendValues[i] = minuendFactor * minuendValues[i] - subtrahendValues[i];
            }
        }

        /// <summary>
        /// Metoda odejmuje od siebie kolejne składowe dwóch wektorów po przeskalowaniu jednego z nich.
        /// (do poszczególnej składowej wektora minuend odejmowany jest odpowiedni element wektora subtrahend
        /// wymnożony przez wartość dodatkowego współczynnika subtrahendFactor).
        /// Inaczej: minuend = minuend - subtrahendFactor * subtrahend.
        /// </summary>
        /// <param name="minuend">Wektor, od którego nastąpi odejmowanie.</param>
        /// <param name="subtrahend">Wektor, który nastąpi odejmowany od wektora minuend.</param>
        /// <param name="subtrahendFactor">Czynnik mnożenia poszczególnych składowych wektora subtrahend.</param>
        public static void Subtract(this DenseVector<double> minuend, DenseVector<double> subtrahend, double subtrahendFactor)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }

            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }

            double[] minuendValues = minuend.Values;
            double[] subtrahendValues = subtrahend.Values;

            // Only the common prefix is changed.
            int n = Math.Min(minuend.Length, subtrahend.Length);

            for (int i = 0; i < n; i++)
            {
                minuendValues[i] -= subtrahendFactor * subtrahendValues[i];
            }
        }

        /// <summary>
        /// <para>Metoda odejmuje kolejne składowe dwóch wektorów po ich odpowiednim przeskalowaniu.</para>
        /// <para>Każdy element wektora minuend jest mnożony przez wielkość minuendFactor przed odjęciem, natomiast
        ///  bezpośrednio przed odjęciem poszczególnych składowych wektorów każdy element wektora subtrahend
        ///  jest mnożony przez wielkość subtrahendFactor.
        ///  Inaczej: minuend = minuendFactor * minuend - subtrahendFactor * subtrahend.</para>
        /// </summary>
        /// <param name="minuend">Wektor, od którego nastąpi odejmowanie.</param>
        /// <param name="minuendFactor">Czynnik mnożenia poszczególnych składowych wektora minuend.</param>
        /// <param name="subtrahend">Wektor, który nastąpi odejmowany od wektora minuend.</param>
        /// <param name="subtrahendFactor">Czynnik mnożenia poszczególnych składowych wektora subtrahend.</param>
        public static void Subtract(this DenseVector<double> minuend, double minuendFactor, DenseVector<double> subtrahend, double subtrahendFactor)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }

            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }

            double[] minuendValues = minuend.Values;
            double[] subtrahendValues = subtrahend.Values;

            // Past the shorter length minuend is neither scaled nor reduced.
            int n = Math.Min(minuend.Length, subtrahend.Length);

            for (int i = 0; i < n; i++)
            {
                minuendValues[i] = minuendFactor * minuendValues[i] - subtrahendFactor * subtrahendValues[i];
            }
        }

        /// <summary>
        /// Metoda ewlicza iloczyn skalarny wektora sam z sobą.
        /// </summary>
        /// <param name="vector">Wektor.</param>
        /// <returns>Iloczyn skalarny wektora sam z sobą.</returns>
        public static double DotProduct(this DenseVector<double> vector)
        {
            if (vector == null)
            {
                throw new ArgumentNullException("vector");
            }

            double[] values = vector.Values;
            // An empty vector gives 0, which is the sum of squares of no elements.
            double result = 0;
            int n = vector.Length;

            for (int i = 0; i < n; i++)
            {
                double tmp = values[i];
                // This is the squared Euclidean norm. For example, {3,4} gives 25. Its square root
                // is the length of the vector.
                result += tmp * tmp;
            }

            return result;
        }

        /// <summary>
        /// Metoda dokonuje przemnożenia dwóch wektorów poprzez iloczyn skalarny, zwracając uzyskaną wartość jako wynik metody.
        /// Przy różnych długościach wektorów uwzględniane są składowe do długości krótszego z nich.
        /// </summary>
        /// <param name="multiplicand">Obiekt przechowujący sekwencyjnie zapisaną wartość dla wektora x (mnożna).</param>
        /// <param name="multiplier">Obiekt przechowujący sekwencyjnie zapisaną wartość dla wektora y (mnożnik)</param>
        /// <returns>Wynik przemnożenia dwóch wektorów przez siebie poprzez iloczyn skalarny.</returns>
        public static double DotProduct(this DenseVector<double> multiplicand, DenseVector<double> multiplier)
        {
            if (multiplicand == null)
            {
                throw new ArgumentNullException("multiplicand");
            }

            if (multiplier == null)
            {
                throw new ArgumentNullException("multiplier");
            }

            double[] x = multiplicand.Values;
            double[] y = multiplier.Values;
            double result = 0;
            // Components beyond the shorter vector are ignored. For example, {1,2,3}·{4,5} = 4 +
            // 10 = 14. If either vector is empty the result is 0.
            int n = Math.Min(multiplicand.Length, multiplier.Length);

            for (int i = 0; i < n; i++)
            {
                result += x[i] * y[i];
            }

            return result;
        }

        /// <summary>
        /// Metoda dodaje składowe drugiego wektora do składowych pierwszego wektora na wskazanych w tablicy pozycjach.
        /// </summary>
        /// <param name="augend">Wektor, do którego następuje dodawanie.</param>
        /// <param name="augendIndexes">Indeksy elementów wektora augend, do których nastąpi dodawanie.</param>
        /// <param name="addend">Wektor, którego elementy są dodawane do wektora augend.</param>
        public static void Add(this DenseVector<double> augend, int[] augendIndexes, DenseVector<double> addend)
        {
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }

            if (augendIndexes == null)
            {
                throw new ArgumentNullException("augendIndexes");
            }

            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }

            double[] augendValues = augend.Values;
            double[] addendValues = addend.Values;

            // Only the first min(augendIndexes.Length, addend.Length) pairs are used, and any
            // extra indexes or addend elements are ignored. The same index may appear more than
            // once, and then its element receives every matching addend value. For example,
            // indexes {1, 1} with addend {2, 3} add 5 to augend[1].
            int n = Math.Min(augendIndexes.Length, addend.Length);

            for (int i = 0; i < n; i++)
            {
                int index = augendIndexes[i];
                // Each position is checked just before it is used, not all up front. With
                // augend.Length 4, an index of 4 or -1 throws, while 0 to 3 pass.
                if (index < 0 || augend.Length <= index)
                {
                    string argName = string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendIndexes[{0}]", i);
                    // Elements before index i have already been updated when this throws, so the
                    // vector is left partly modified. The exception gets the bad index value, with
                    // the allowed range 0 to augend.Length - 1.
                    throw new LanneRen.Exceptions.ElementIndexIsOutOfRangeException(argName, index, 0, augend.Length - 1);
                }
                // The i-th addend element goes to position augendIndexes[i], not position i. For
                // example, indexes {2, 0} with addend {5, 7} add 5 to augend[2] and 7 to
                // augend[0].
                augendValues[index] += addendValues[i];
            }
        }

        /// <summary>
        /// <para>Metoda dodaje składowe drugiego wektora przemnożone przez wskazany czynnik do składowych pierwszego wektora na wskazanych w tablicy pozycjach.</para>
        /// <para>(do elementu wektora augend o wskazanym indeksie dodawany jest odpowiadający element wektora addend
        /// wymnożony przez wielkość addendFactor).
        /// Inaczej: augend[augendIndexes[i]] = augend[augendIndexes[i]] + addendFactor * addend[i].</para>
        /// </summary>
        /// <param name="augend">Wektor, do którego następuje dodawanie.</param>
        /// <param name="augendIndexes">Indeksy elementów wektora augend, do których nastąpi dodawanie.</param>
        /// <param name="addend">Wektor, którego elementy są dodawane do wektora augend.</param>
        /// <param name="addendFactor">Czynnik mnożenia poszczególnych składowych wektora addend.</param>
        public static void Add(this DenseVector<double> augend, int[] augendIndexes, DenseVector<double> addend, double addendFactor)
        {
            if (augend == null)
            {
                throw new ArgumentNullException("augend");
            }

            if (augendIndexes == null)
            {
                throw new ArgumentNullException("augendIndexes");
            }

            if (addend == null)
            {
                throw new ArgumentNullException("addend");
            }

            double[] augendValues = augend.Values;
            double[] addendValues = addend.Values;

            // As in the unscaled overload, the pair count is the shorter of the index array and
            // addend, and repeated indexes accumulate.
            int n = Math.Min(augendIndexes.Length, addend.Length);

            for (int i = 0; i < n; i++)
            {
                int index = augendIndexes[i];
                if (index < 0 || augend.Length <= index)
                {
                    string argName = string.Format(System.Globalization.CultureInfo.CurrentCulture, "augendIndexes[{0}]", i);
                    // Earlier positions have already been changed when this throws; nothing is
                    // rolled back.
                    throw new LanneRen.Exceptions.ElementIndexIsOutOfRangeException(argName, index, 0, augend.Length - 1);
                }
                // With addendFactor -1 this matches the indexed Subtract without a factor.
                augendValues[index] += addendFactor * addendValues[i];
            }
        }

        /// <summary>
        /// Metoda odejmuje składowe drugiego wektora od składowych pierwszego wektora na wskazanych w tablicy pozycjach.
        /// </summary>
        /// <param name="minuend">Wektor, od którego nastąpi odejmowanie.</param>
        /// <param name="minuendIndexes">Indeksy elementów wektora minuend, od których nastąpi odejmowanie.</param>
        /// <param name="subtrahend">Wektor, którego elementy są odejmowane od wektora minuend.</param>
        public static void Subtract(this DenseVector<double> minuend, int[] minuendIndexes, DenseVector<double> subtrahend)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }

            if (minuendIndexes == null)
            {
                throw new ArgumentNullException("minuendIndexes");
            }

            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }

            double[] minuendValues = minuend.Values;
            double[] subtrahendValues = subtrahend.Values;

            // Only min(minuendIndexes.Length, subtrahend.Length) pairs are used. A repeated index
            // has every matching subtrahend value taken from it.
            int n = Math.Min(minuendIndexes.Length, subtrahend.Length);

            for (int i = 0; i < n; i++)
            {
                int index = minuendIndexes[i];
                if (index < 0 || minuend.Length <= index)
                {
                    string argName = string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendIndexes[{0}]", i);
                    // Positions before i have already been decreased when this throws.
                    throw new LanneRen.Exceptions.ElementIndexIsOutOfRangeException(argName, index, 0, minuend.Length - 1);
                }
                minuendValues[index] -= subtrahendValues[i];
            }
        }

        /// <summary>
        /// <para>Metoda odejmuje składowe drugiego wektora przemnożone przez wskazany czynnik od składowych pierwszego wektora na wskazanych w tablicy pozycjach.</para>
        /// <para>(od elementu wektora minuend o wskazanym indeksie odejmowany jest odpowiadający mu element wektora subtrahend
        /// wymnożony przez wielkość subtrahendFactor).
        /// Inaczej: minuend[minuendIndexes[i]] = minuend[minuendIndexes[i]] - subtrahendFactor * subtrahend[i].</para>
        /// </summary>
        /// <param name="minuend">Wektor, od którego nastąpi odejmowanie.</param>
        /// <param name="minuendIndexes">Indeksy elementów wektora minuend, od których nastąpi odejmowanie.</param>
        /// <param name="subtrahend">Wektor, którego elementy są odejmowane od wektora minuend.</param>
        /// <param name="subtrahendFactor">Czynnik mnożenia poszczególnych składowych wektora subtrahend.</param>
        public static void Subtract(this DenseVector<double> minuend, int[] minuendIndexes, DenseVector<double> subtrahend, double subtrahendFactor)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException("minuend");
            }

            if (minuendIndexes == null)
            {
                throw new ArgumentNullException("minuendIndexes");
            }

            if (subtrahend == null)
            {
                throw new ArgumentNullException("subtrahend");
            }

            double[] minuendValues = minuend.Values;
            double[] subtrahendValues = subtrahend.Values;

            // The pair count is the shorter of the index array and subtrahend, and repeated
            // indexes accumulate.
            int n = Math.Min(minuendIndexes.Length, subtrahend.Length);

            for (int i = 0; i < n; i++)
            {
                int index = minuendIndexes[i];
                if (index < 0 || minuend.Length <= index)
                {
                    string argName = string.Format(System.Globalization.CultureInfo.CurrentCulture, "minuendIndexes[{0}]", i);
                    // Earlier positions keep their new values when this throws.
                    throw new LanneRen.Exceptions.ElementIndexIsOutOfRangeException(argName, index, 0, minuend.Length - 1);
                }
                minuendValues[index] -= subtrahendFactor * subtrahendValues[i];
            }
        }
    }
}

namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    using System;
    using System.Globalization;
    using LanneRen.Exceptions;

    /// <summary>
    /// Every method here works in place on the jagged Values array of the first matrix. Any other
    /// array it takes is only read.
    /// </summary>
    public static class DoubleRMDenseMatrixExtensions
    {

        #region Добавление матрицы размерности N x M с другой матрицей аналогичной размерности.

        #region Добавление матрицы размерности N x M со скаляром.

        /// <summary>
        /// Прибавляет ко всем элементам матрицы заданный скаляр.
        /// </summary>
        /// <param name="matrix">Матрица.</param>
        /// <param name="factor">Скаляр.</param>
        public static void Add(this RMDenseMatrix<double> matrix, double factor)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException(nameof(matrix));
            }

            // Rows are reached through Values directly, so each write lands in the matrix's own
            // storage and no copy is made.
            double[][] array = matrix.Values;

            int columnsCount = matrix.ColumnsCount;
            int rowsCount = matrix.RowsCount;

            // With zero rows or zero columns the loops do not run and the matrix stays unchanged.
            for (int i = 0; i < rowsCount; i = i + 1)
            {
                double[] a = array[i];
                
                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    // Adding NaN or an infinity spreads it to every element. Adding a very small
                    // factor to a large element may change nothing because of double rounding.
                    a[j] = a[j] + factor;
                }
            }
        }

        #endregion

        #region Умножение матрицы размерности N x M со скаляром.

        /// <summary>
        /// Умножает все элементы матрицы на заданный скаляр.
        /// </summary>
        /// <param name="matrix">Матрица.</param>
        /// <param name="factor">Скаляр.</param>
        public static void Multiply(this RMDenseMatrix<double> matrix, double factor)
        {
            if (matrix == null)
            {
                throw new ArgumentNullException(nameof(matrix));
            }

            double[][] array = matrix.Values;

            int columnsCount = matrix.ColumnsCount;
            int rowsCount = matrix.RowsCount;

            for (int i = 0; i < rowsCount; i = i + 1)
            {
                double[] a = array[i];

                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    // A factor of 0 sets finite elements to 0, but an infinite or NaN element
                    // becomes NaN. A factor of -1 negates every element.
                    a[j] = a[j] * factor;
                }
            }
        }

        #endregion

        #region Выполняет сложение матрицы размерности N x M с матрицей размерности N x M.

        /// <summary>
        /// Выполняет сложение первой матрицы (слагаемого) со второй матрицей (добавляемым) и сохраняет результат
        /// в первую матрицу (слагаемое).
        /// </summary>
        /// <param name="augend">Первая матрица. Слагаемое. Результат сложения записывается в нее.</param>
        /// <param name="addend">Вторая матрица. Добавляемое.</param>
        public static void Add(this RMDenseMatrix<double> augend, RMDenseMatrix<double> addend)
        {
            if (augend == null)
            {
                throw new ArgumentNullException(nameof(augend));
            }

            if (addend == null)
            {
                throw new ArgumentNullException(nameof(addend));
            }

            double[][] augendArray = augend.Values;
            double[][] addendArray = addend.Values;

            // Only the shared top-left block is processed. A larger augend keeps its extra rows
            // and columns unchanged, and a larger addend has its extra part ignored. For example,
            // a 3x4 augend and a 2x5 addend give a 2x4 block, so no size mismatch ever throws
            // here.
            int columnsCount = Math.Min(augend.ColumnsCount, addend.ColumnsCount);
            int rowsCount = Math.Min(augend.RowsCount, addend.RowsCount);

            for (int i = 0; i < rowsCount; i = i + 1)
            {
                // Row arrays are taken from Values by index, which assumes every row array holds
                // at least columnsCount elements.
                double[] augendRowArray = augendArray[i];
                double[] addendRowArray = addendArray[i];

                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    // If augend and addend are the same object, each element is read before it is
                    // written, so the result is twice the original.
                    augendRowArray[j] = augendRowArray[j] + addendRowArray[j];
                }
            }
        }

        /// <summary>
        /// Выполняет сложение первой матрицы (слагаемого) со второй матрицей (добавляемым), умноженной на заданный
        /// скаляр, и сохраняет результат в первую матрицу (слагаемое).
        /// </summary>
        /// <param name="augend">Первая матрица. Слагаемое. Результат сложения записывается в нее.</param>
        /// <param name="addend">Вторая матрица. Добавляемое.</param>
        /// <param name="addendFactor">Множитель второй матрицы.</param>
        public static void Add(this RMDenseMatrix<double> augend, RMDenseMatrix<double> addend, double addendFactor)
        {
            if (augend == null)
            {
                throw new ArgumentNullException(nameof(augend));
            }

            if (addend == null)
            {
                throw new ArgumentNullException(nameof(addend));
            }

            double[][] augendArray = augend.Values;
            double[][] addendArray = addend.Values;

            // The block is the common top-left part of both matrices, as in the plain Add above.
            // Addend elements outside it are never read.
            int columnsCount = Math.Min(augend.ColumnsCount, addend.ColumnsCount);
            int rowsCount = Math.Min(augend.RowsCount, addend.RowsCount);

            for (int i = 0; i < rowsCount; i = i + 1)
            {
                double[] augendRowArray = augendArray[i];
                double[] addendRowArray = addendArray[i];

                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    // An addendFactor of -1 makes this a subtraction. A factor of 0 leaves augend
                    // unchanged for finite addend values.
                    augendRowArray[j] = augendRowArray[j] + addendFactor * addendRowArray[j];
                }
            }
        }

        /// <summary>
        /// Выполняет сложение первой матрицы (слагаемого), умноженной на заданный скаляр, со второй матрицей
        /// (добавляемым) и сохраняет результат в первую матрицу (слагаемое).
        /// </summary>
        /// <param name="augend">Первая матрица. Слагаемое. Результат сложения записывается в нее.</param>
        /// <param name="augendFactor">Множитель первой матрицы.</param>
        /// <param name="addend">Вторая матрица. Добавляемое.</param>
        public static void Add(this RMDenseMatrix<double> augend, double augendFactor, RMDenseMatrix<double> addend)
        {
            if (augend == null)
            {
                throw new ArgumentNullException(nameof(augend));
            }

            if (addend == null)
            {
                throw new ArgumentNullException(nameof(addend));
            }

            double[][] augendArray = augend.Values;
            double[][] addendArray = addend.Values;

            // The augend is scaled only inside the common block. Augend elements outside it keep
            // their old values and are not multiplied by augendFactor.
            int columnsCount = Math.Min(augend.ColumnsCount, addend.ColumnsCount);
            int rowsCount = Math.Min(augend.RowsCount, addend.RowsCount);

            for (int i = 0; i < rowsCount; i = i + 1)
            {
                double[] augendRowArray = augendArray[i];
                double[] addendRowArray = addendArray[i];

                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    // For example, with augendFactor 2, an augend element of 3 and an addend
                    // element of 4, the result is 2*3+4 = 10.
                    augendRowArray[j] = augendFactor * augendRowArray[j] + addendRowArray[j];
                }
            }
        }

        /// <summary>
        /// Выполняет сложение первой матрицы (слагаемого), умноженной на заданный скаляр, со второй матрицей
        /// (добавляемым), умноженной на второй заданный скаляр, и сохраняет результат в первую матрицу (слагаемое).
        /// </summary>
        /// <param name="augend">Первая матрица. Слагаемое. Результат сложения записывается в нее.</param>
        /// <param name="augendFactor">Множитель первой матрицы.</param>
        /// <param name="addend">Вторая матрица. Добавляемое.</param>
        /// <param name="addendFactor">Множитель второй матрицы.</param>
        public static void Add(this RMDenseMatrix<double> augend, double augendFactor, RMDenseMatrix<double> addend,
            double addendFactor)
        {
            if (augend == null)
            {
                throw new ArgumentNullException(nameof(augend));
            }

            if (addend == null)
            {
                throw new ArgumentNullException(nameof(addend));
            }

            double[][] augendArray = augend.Values;
            double[][] addendArray = addend.Values;

            // Only the common top-left block is computed and written, so any rows or columns of
            // augend outside it stay unscaled.
            int columnsCount = Math.Min(augend.ColumnsCount, addend.ColumnsCount);
            int rowsCount = Math.Min(augend.RowsCount, addend.RowsCount);

            for (int i = 0; i < rowsCount; i = i + 1)
            {
                double[] augendRowArray = augendArray[i];
                double[] addendRowArray = addendArray[i];

                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    // Each element is read once before it is overwritten, so passing the same
                    // matrix as both arguments gives (augendFactor + addendFactor) times the
                    // element.
                    augendRowArray[j] = augendFactor * augendRowArray[j] + addendFactor * addendRowArray[j];
                }
            }
        }

        #endregion

        #region Выполняет вычитание матрицы размерности N x M из матрицы размерности N x M.

        /// <summary>
        /// Выполняет вычитание второй матрицы (вычитаемого) из первой матрицы (уменьшаемого) и сохраняет результат в
        /// первую матрицу (уменьшаемое).
        /// </summary>
        /// <param name="minuend">Первая матрица. Уменьшаемое. Результат вычитания записывается в нее.</param>
        /// <param name="subtrahend">Вторая матрица. Вычитаемое.</param>
        public static void Subtract(this RMDenseMatrix<double> minuend, RMDenseMatrix<double> subtrahend)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException(nameof(minuend));
            }

            if (subtrahend == null)
            {
                throw new ArgumentNullException(nameof(subtrahend));
            }

            double[][] minuendArray = minuend.Values;
            double[][] subtrahendArray = subtrahend.Values;

            // As with addition, only the shared top-left block is changed. A size mismatch shrinks
            // the work done and never raises an error.
            int columnsCount = Math.Min(minuend.ColumnsCount, subtrahend.ColumnsCount);
            int rowsCount = Math.Min(minuend.RowsCount, subtrahend.RowsCount);

            for (int i = 0; i < rowsCount; i = i + 1)
            {
                double[] minuendRowArray = minuendArray[i];
                double[] subtrahendRowArray = subtrahendArray[i];

                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    // If minuend and subtrahend are the same matrix, the shared block becomes all
                    // zeros, or NaN where an element is infinite or NaN.
                    minuendRowArray[j] = minuendRowArray[j] - subtrahendRowArray[j];
                }
            }
        }

        /// <summary>
        /// Выполняет вычитание второй матрицы (вычитаемого) из первой матрицы (уменьшаемого), умноженной на заданный
        /// скаляр, и сохраняет результат в первую матрицу (уменьшаемое).
        /// </summary>
        /// <param name="minuend">Первая матрица. Уменьшаемое. Результат вычитания записывается в нее.</param>
        /// <param name="minuendFactor">Заданный скаляр.</param>
        /// <param name="subtrahend">Вторая матрица. Вычитаемое.</param>
        public static void Subtract(this RMDenseMatrix<double> minuend, double minuendFactor,
            RMDenseMatrix<double> subtrahend)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException(nameof(minuend));
            }

            if (subtrahend == null)
            {
                throw new ArgumentNullException(nameof(subtrahend));
            }

            double[][] minuendArray = minuend.Values;
            double[][] subtrahendArray = subtrahend.Values;

            // The factor applies only to minuend elements inside the common block. Elements
            // outside it are neither scaled nor changed.
            int columnsCount = Math.Min(minuend.ColumnsCount, subtrahend.ColumnsCount);
            int rowsCount = Math.Min(minuend.RowsCount, subtrahend.RowsCount);

            for (int i = 0; i < rowsCount; i = i + 1)
            {
                double[] minuendRowArray = minuendArray[i];
                double[] subtrahendRowArray = subtrahendArray[i];

                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    // The factor multiplies only the minuend. For example, with minuendFactor 2, a
                    // minuend element of 5 and a subtrahend element of 1, the result is 2*5-1 = 9.
                    minuendRowArray[j] = minuendFactor * minuendRowArray[j] - subtrahendRowArray[j];
                }
            }
        }

        /// <summary>
        /// Выполняет вычитание второй матрицы (вычитаемого), умноженной на заданный скаляр, из первой матрицы
        /// (уменьшаемого) и сохраняет результат в первую матрицу (уменьшаемое).
        /// </summary>
        /// <param name="minuend">Первая матрица. Уменьшаемое. Результат вычитания записывается в нее.</param>
        /// <param name="subtrahend">Вторая матрица. Вычитаемое.</param>
        /// <param name="subtrahendFactor">Заданный скаляр.</param>
        public static void Subtract(this RMDenseMatrix<double> minuend, RMDenseMatrix<double> subtrahend,
            double subtrahendFactor)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException(nameof(minuend));
            }

            if (subtrahend == null)
            {
                throw new ArgumentNullException(nameof(subtrahend));
            }

            double[][] minuendArray = minuend.Values;
            double[][] subtrahendArray = subtrahend.Values;

            int columnsCount = Math.Min(minuend.ColumnsCount, subtrahend.ColumnsCount);
            int rowsCount = Math.Min(minuend.RowsCount, subtrahend.RowsCount);

            for (int i = 0; i < rowsCount; i = i + 1)
            {
                double[] minuendRowArray = minuendArray[i];
                double[] subtrahendRowArray = subtrahendArray[i];

                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    // For example, with subtrahendFactor 3, a minuend element of 10 and a
                    // subtrahend element of 2, the result is 10-3*2 = 4.
                    minuendRowArray[j] = minuendRowArray[j] - subtrahendFactor * subtrahendRowArray[j];
                }
            }
        }

        /// <summary>
        /// Выполняет вычитание второй матрицы (вычитаемого), умноженной на заданный скаляр, из первой матрицы
        /// (уменьшаемого), умноженной на второй заданный скаляр, и сохраняет результат в первую матрицу (уменьшаемое).
        /// </summary>
        /// <param name="minuend">Первая матрица. Уменьшаемое. Результат вычитания записывается в нее.</param>
        /// <param name="minuendFactor">Первый заданный скаляр.</param>
        /// <param name="subtrahend">Вторая матрица. Вычитаемое.</param>
        /// <param name="subtrahendFactor">Второй заданный скаляр. </param>
        public static void Subtract(this RMDenseMatrix<double> minuend, double minuendFactor,
            RMDenseMatrix<double> subtrahend, double subtrahendFactor)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException(nameof(minuend));
            }

            if (subtrahend == null)
            {
                throw new ArgumentNullException(nameof(subtrahend));
            }

            double[][] minuendArray = minuend.Values;
            double[][] subtrahendArray = subtrahend.Values;

            // The common top-left block bounds the work, so minuend elements outside it are not
            // scaled by minuendFactor.
            int columnsCount = Math.Min(minuend.ColumnsCount, subtrahend.ColumnsCount);
            int rowsCount = Math.Min(minuend.RowsCount, subtrahend.RowsCount);

            for (int i = 0; i < rowsCount; i = i + 1)
            {
                double[] minuendRowArray = minuendArray[i];
                double[] subtrahendRowArray = subtrahendArray[i];

                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    // For example, with minuendFactor 2, a minuend element of 5, subtrahendFactor
                    // 3 and a subtrahend element of 1, the result is 2*5-3*1 = 7.
                    minuendRowArray[j] = minuendFactor * minuendRowArray[j] - subtrahendFactor * subtrahendRowArray[j];
                }
            }
        }

        #endregion

        #endregion

        #region Умножение матрицы размерности N x M на вектор размерности M.

        /// <summary>
        /// Умножает первую матрицу (множимое) на второй вектор (множитель) и сохраняет результат в
        /// заданный вектор.
        /// </summary>
        /// <param name="multiplicand">Первая матрица. Множимое.</param>
        /// <param name="multiplier">Второй вектор. Множитель.</param>
        /// <param name="result">Вектор результата. Результат умножения записывается в него.</param>
        public static void Multiply(this RMDenseMatrix<double> multiplicand, DenseVector<double> multiplier,
            DenseVector<double> result)
        {
            if (multiplicand == null)
            {
                throw new ArgumentNullException(nameof(multiplicand));
            }
            
            if (multiplier == null)
            {
                throw new ArgumentNullException(nameof(multiplier));
            }

            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }
            
            double[][] multiplicandArray = multiplicand.Values;

            double[] multiplierArray = multiplier.Values;
            double[] resultArray = result.Values;            

            // Matrix columns beyond the length of multiplier are ignored, so a shorter vector
            // works like a vector padded with zeros.
            int columnsCount = Math.Min(multiplicand.ColumnsCount, multiplier.Length);
            // Only the first rowsCount entries of result are written. If result is longer than the
            // number of rows, its remaining entries keep their old values and are not cleared.
            int rowsCount = Math.Min(multiplicand.RowsCount, result.Length);

            for (int i = 0; i < rowsCount; i = i + 1)
            {
                double[] multiplicandRowArray = multiplicandArray[i];

                // The sum is kept in a local variable and stored only after the row is done. This
                // keeps result from being read in the middle of a row, but if result and
                // multiplier share storage, earlier rows overwrite entries that later rows still
                // read.
                double sum = 0.0;
                
                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    sum = sum + multiplicandRowArray[j] * multiplierArray[j];
                }
                
                // Every row inside the bound is overwritten, not added to. Any earlier content of
                // result at these positions is lost.
                resultArray[i] = sum;
            }
        }

        #endregion

        #region Инструментарий для добавления и вычитания матриц определенных формой указания элементов.

        /// <summary>
        /// Проводит сложение элементов добавляемой матрицы к элементам слагаемой матрицы, указанным посредством
        /// массивов индексов.
        /// </summary>
        /// <param name="augend">Слагаемая матрица.</param>
        /// <param name="augendRowsIndexes">Массив, указывающий номера строк слагаемой матрицы, к которым необходимо
        /// прибавить элементы добавляемой матрицы соответствующих строк.</param>
        /// <param name="augendColumnsIndexes">Массив, указывающий номера столбцов слагаемой матрицы, к которым
        /// необходимо прибавить элементы добавляемой матрицы соответствующих столбцов.</param>
        /// <param name="addend">Добавляемая матрица.</param>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// augendRowsIndexes[i] меньше 0 или больше последнего номера строки слагаемой матрицы.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// augendColumnsIndexes[i] меньше 0 или больше последнего номера столбца слагаемой матрицы.
        /// </exception>
        public static void Add(this RMDenseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes,
            RMDenseMatrix<double> addend)
        {
            if (augend == null)
            {
                throw new ArgumentNullException(nameof(augend));
            }

            if (augendRowsIndexes == null)
            {
                throw new ArgumentNullException(nameof(augendRowsIndexes));
            }

            if (augendColumnsIndexes == null)
            {
                throw new ArgumentNullException(nameof(augendColumnsIndexes));
            }

            if (addend == null)
            {
                throw new ArgumentNullException(nameof(addend));
            }

            int augendRowsCount = augend.RowsCount;
            int augendColumnsCount = augend.ColumnsCount;

            double[][] augendArray = augend.Values;
            double[][] addendArray = addend.Values;

            // Each addend element (i, j) goes to augend position (augendRowsIndexes[i],
            // augendColumnsIndexes[j]). An index array longer than the addend's size is cut to
            // fit, and a shorter one limits how much of the addend is used.
            int columnsCount = Math.Min(augendColumnsIndexes.Length, addend.ColumnsCount);
            int rowsCount = Math.Min(augendRowsIndexes.Length, addend.RowsCount);

            for (int i = 0; i < rowsCount; i = i + 1)
            {
                int augendRowIndex = augendRowsIndexes[i];
                // The row index is checked before its row is touched. Rows handled earlier in the
                // loop are already changed when this throws, so a failure leaves the augend partly
                // updated.
                if (!(augendRowIndex >= 0 && augendRowsCount > augendRowIndex))
                {
                    string errMsg = string.Format(CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", i);
                    throw new ElementIndexIsOutOfRangeException(errMsg, augendRowIndex, 0, augendRowsCount - 1);
                }

                double[] augendRowArray = augendArray[augendRowIndex];
                double[] addendRowArray = addendArray[i];

                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    int augendColumnIndex = augendColumnsIndexes[j];
                    // The column check runs again for every row. A bad column index can therefore
                    // throw after several rows have already been changed.
                    if (!(augendColumnIndex >= 0 && augendColumnsCount > augendColumnIndex))
                    {
                        string errMsg = string.Format(CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", j);
                        throw new ElementIndexIsOutOfRangeException(errMsg, augendColumnIndex, 0,
                            augendColumnsCount - 1);
                    }

                    // Repeated indexes are allowed and their contributions add up. For example,
                    // augendRowsIndexes {1,1} adds addend rows 0 and 1 both into augend row 1.
                    augendRowArray[augendColumnIndex] = augendRowArray[augendColumnIndex] + addendRowArray[j];
                }
            }
        }

        /// <summary>
        /// Проводит сложение, умноженных на заданный скаляр, элементов добавляемой матрицы с элементами слагаемой
        /// матрицы, указанными посредством массивов индексов.
        /// </summary>
        /// <param name="augend">Слагаемая матрица.</param>
        /// <param name="augendRowsIndexes">Массив, указывающий номера строк слагаемой матрицы, к которым необходимо
        /// прибавить элементы добавляемой матрицы соответствующих строк.</param>
        /// <param name="augendColumnsIndexes">Массив, указывающий номера столбцов слагаемой матрицы, к которым
        /// необходимо прибавить элементы добавляемой матрицы соответствующих столбцов.</param>
        /// <param name="addend">Добавляемая матрица.</param>
        /// <param name="addendFactor">Заданный скаляр (множитель добавляемой матрицы).</param>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// augendRowsIndexes[i] меньше 0 или больше последнего номера строки слагаемой матрицы.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// augendColumnsIndexes[i] меньше 0 или больше последнего номера столбца слагаемой матрицы.
        /// </exception>
        public static void Add(this RMDenseMatrix<double> augend, int[] augendRowsIndexes, int[] augendColumnsIndexes,
            RMDenseMatrix<double> addend, double addendFactor)
        {
            if (augend == null)
            {
                throw new ArgumentNullException(nameof(augend));
            }

            if (augendRowsIndexes == null)
            {
                throw new ArgumentNullException(nameof(augendRowsIndexes));
            }

            if (augendColumnsIndexes == null)
            {
                throw new ArgumentNullException(nameof(augendColumnsIndexes));
            }

            if (addend == null)
            {
                throw new ArgumentNullException(nameof(addend));
            }

            int augendRowsCount = augend.RowsCount;
            int augendColumnsCount = augend.ColumnsCount;

            double[][] augendArray = augend.Values;
            double[][] addendArray = addend.Values;

            // This uses the same index mapping and truncation as the indexed Add above.
            int columnsCount = Math.Min(augendColumnsIndexes.Length, addend.ColumnsCount);
            int rowsCount = Math.Min(augendRowsIndexes.Length, addend.RowsCount);

            for (int i = 0; i < rowsCount; i = i + 1)
            {
                int augendRowIndex = augendRowsIndexes[i];
                // If this throws, rows written earlier in the call keep their new values, so the
                // augend is left partly updated.
                if (!(augendRowIndex >= 0 && augendRowsCount > augendRowIndex))
                {
                    string errMsg = string.Format(CultureInfo.CurrentCulture, "augendRowsIndexes[{0}]", i);
                    throw new ElementIndexIsOutOfRangeException(errMsg, augendRowIndex, 0, augendRowsCount - 1);
                }

                double[] augendRowArray = augendArray[augendRowIndex];
                double[] addendRowArray = addendArray[i];

                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    int augendColumnIndex = augendColumnsIndexes[j];
                    if (!(augendColumnIndex >= 0 && augendColumnsCount > augendColumnIndex))
                    {
                        string errMsg = string.Format(CultureInfo.CurrentCulture, "augendColumnsIndexes[{0}]", j);
                        throw new ElementIndexIsOutOfRangeException(errMsg, augendColumnIndex, 0,
                            augendColumnsCount - 1);
                    }

                    // Repeated target indexes add up, each with addendFactor applied. For example,
                    // two addend entries of 1 mapped to the same cell with factor 2 add 4 in
                    // total.
                    augendRowArray[augendColumnIndex] =
                        augendRowArray[augendColumnIndex] + addendFactor * addendRowArray[j];
                }
            }
        }

        /// <summary>
        /// Проводит вычитание элементов вычитаемой матрицы из элементов уменьшаемой матрицы, указанным посредством
        /// массивов индексов.
        /// </summary>
        /// <param name="minuend">Уменьшаемая матрица.</param>
        /// <param name="minuendRowsIndexes">Массив, указывающий номера строк уменьшаемой матрицы, из которых
        /// необходимо вычесть элементы вычитаемой матрицы соответствующих строк.</param>
        /// <param name="minuendColumnsIndexes">Массив, указывающий номера столбцов уменьшаемой матрицы, из которых
        /// необходимо вычесть элементы вычитаемой матрицы соответствующих столбцов.</param>
        /// <param name="subtrahend">Вычитаемая матрица.</param>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// minuendRowsIndexes[i] меньше 0 или больше последнего номера строки уменьшаемой матрицы.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// minuendColumnsIndexes[i] меньше 0 или больше последнего номера столбца уменьшаемой матрицы.
        /// </exception>
        public static void Subtract(this RMDenseMatrix<double> minuend, int[] minuendRowsIndexes,
            int[] minuendColumnsIndexes, RMDenseMatrix<double> subtrahend)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException(nameof(minuend));
            }

            if (minuendRowsIndexes == null)
            {
                throw new ArgumentNullException(nameof(minuendRowsIndexes));
            }

            if (minuendColumnsIndexes == null)
            {
                throw new ArgumentNullException(nameof(minuendColumnsIndexes));
            }

            if (subtrahend == null)
            {
                throw new ArgumentNullException(nameof(subtrahend));
            }

            int minuendRowsCount = minuend.RowsCount;
            int minuendColumnsCount = minuend.ColumnsCount;

            double[][] minuendArray = minuend.Values;
            double[][] subtrahendArray = subtrahend.Values;

            // Subtrahend element (i, j) is taken away from minuend position
            // (minuendRowsIndexes[i], minuendColumnsIndexes[j]). Lengths are cut to the smaller of
            // the index array and the subtrahend size.
            int columnsCount = Math.Min(minuendColumnsIndexes.Length, subtrahend.ColumnsCount);
            int rowsCount = Math.Min(minuendRowsIndexes.Length, subtrahend.RowsCount);

            for (int i = 0; i < rowsCount; i = i + 1)
            {
                int minuendRowIndex = minuendRowsIndexes[i];
                // The error message names the position in the index array that failed. The range
                // reported is 0 to the minuend row count minus 1.
                if (!(minuendRowIndex >= 0 && minuendRowsCount > minuendRowIndex))
                {
                    string errMsg = string.Format(CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", i);
                    throw new ElementIndexIsOutOfRangeException(errMsg, minuendRowIndex, 0, minuendRowsCount - 1);
                }

                double[] minuendRowArray = minuendArray[minuendRowIndex];
                double[] subtrahendRowArray = subtrahendArray[i];

                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    int minuendColumnIndex = minuendColumnsIndexes[j];
                    // A bad column index throws here after earlier rows and columns have already
                    // been subtracted, so the minuend is left partly updated.
                    if (!(minuendColumnIndex >= 0 && minuendColumnsCount > minuendColumnIndex))
                    {
                        string errMsg = string.Format(CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", j);
                        throw new ElementIndexIsOutOfRangeException(errMsg, minuendColumnIndex, 0,
                            minuendColumnsCount - 1);
                    }

                    // If the same target index appears more than once, each matching subtrahend
                    // element is subtracted from that one cell.
                    minuendRowArray[minuendColumnIndex] =
                        minuendRowArray[minuendColumnIndex] - subtrahendRowArray[j];
                }
            }
        }

        /// <summary>
        /// Проводит вычитание, умноженных на заданный скаляр, элементов вычитаемой матрицы из элементов уменьшаемой
        /// матрицы, указанных посредством массивов индексов.
        /// </summary>
        /// <param name="minuend">Уменьшаемая матрица.</param>
        /// <param name="minuendRowsIndexes">Массив, указывающий номера строк уменьшаемой матрицы, из которых
        /// необходимо вычесть элементы вычитаемой матрицы соответствующих строк.</param>
        /// <param name="minuendColumnsIndexes">Массив, указывающий номера столбцов уменьшаемой матрицы, из которых
        /// необходимо вычесть элементы вычитаемой матрицы соответствующих столбцов.</param>
        /// <param name="subtrahend">Вычитаемая матрица.</param>
        /// <param name="subtrahendFactor">Заданный скаляр (множитель вычитаемой матрицы).</param>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// minuendRowsIndexes[i] меньше 0 или больше последнего номера строки уменьшаемой матрицы.
        /// </exception>
        /// <exception cref="ElementIndexIsOutOfRangeException">
        /// minuendColumnsIndexes[i] меньше 0 или больше последнего номера столбца уменьшаемой матрицы.
        /// </exception>
        public static void Subtract(this RMDenseMatrix<double> minuend, int[] minuendRowsIndexes,
            int[] minuendColumnsIndexes, RMDenseMatrix<double> subtrahend, double subtrahendFactor)
        {
            if (minuend == null)
            {
                throw new ArgumentNullException(nameof(minuend));
            }

            if (minuendRowsIndexes == null)
            {
                throw new ArgumentNullException(nameof(minuendRowsIndexes));
            }

            if (minuendColumnsIndexes == null)
            {
                throw new ArgumentNullException(nameof(minuendColumnsIndexes));
            }

            if (subtrahend == null)
            {
                throw new ArgumentNullException(nameof(subtrahend));
            }

            int minuendRowsCount = minuend.RowsCount;
            int minuendColumnsCount = minuend.ColumnsCount;

            double[][] minuendArray = minuend.Values;
            double[][] subtrahendArray = subtrahend.Values;

            // This uses the same index mapping and truncation as the indexed Subtract above.
            int columnsCount = Math.Min(minuendColumnsIndexes.Length, subtrahend.ColumnsCount);
            int rowsCount = Math.Min(minuendRowsIndexes.Length, subtrahend.RowsCount);

            for (int i = 0; i < rowsCount; i = i + 1)
            {
                int minuendRowIndex = minuendRowsIndexes[i];
                if (!(minuendRowIndex >= 0 && minuendRowsCount > minuendRowIndex))
                {
                    string errMsg = string.Format(CultureInfo.CurrentCulture, "minuendRowsIndexes[{0}]", i);
                    throw new ElementIndexIsOutOfRangeException(errMsg, minuendRowIndex, 0, minuendRowsCount - 1);
                }

                double[] minuendRowArray = minuendArray[minuendRowIndex];
                double[] subtrahendRowArray = subtrahendArray[i];

                for (int j = 0; j < columnsCount; j = j + 1)
                {
                    int minuendColumnIndex = minuendColumnsIndexes[j];
                    if (!(minuendColumnIndex >= 0 && minuendColumnsCount > minuendColumnIndex))
                    {
                        string errMsg = string.Format(CultureInfo.CurrentCulture, "minuendColumnsIndexes[{0}]", j);
                        throw new ElementIndexIsOutOfRangeException(errMsg, minuendColumnIndex, 0,
                            minuendColumnsCount - 1);
                    }

                    // Repeated target indexes add up, with each matching subtrahend element scaled
                    // by subtrahendFactor before it is subtracted.
                    minuendRowArray[minuendColumnIndex] =
                        minuendRowArray[minuendColumnIndex] - subtrahendFactor * subtrahendRowArray[j];
                }
            }
        }

        #endregion

    }

}

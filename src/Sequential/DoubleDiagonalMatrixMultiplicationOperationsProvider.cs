namespace LanneRen.Mathematics.LinearAlgebra.Sequential
{
    /// <summary>
    /// Провайдер операций умножения диагональной матрицы вещественных чисел на вектор вещественных чисел. В вычислениях
    /// применен алгоритм с последовательным перебором элементов матрицы и вектора. 
    /// </summary>
    internal sealed class DoubleDiagonalMatrixMultiplicationOperationsProvider : 
        IMultiplicableMatrixOperationsProvider<double>
    {

        /// <summary>
        /// Выполняет умножение диагональной матрицы вещественных чисел (множимое) на вектор вещественных чисел
        /// (множитель) с сохранением результата в заданный вектор вещественных чисел.
        /// </summary>
        /// <param name="multiplicand">Множимое.</param>
        /// <param name="multiplier">Множитель.</param>
        /// <param name="result">Результат.</param>
        public void Multiply(Matrix<double> multiplicand, DenseVector<double> multiplier, DenseVector<double> result)
        {
            // The as operator gives null for a matrix that is not diagonal, so no cast exception
            // is raised here.
            DiagonalMatrix<double> diagonalMultiplicand = multiplicand as DiagonalMatrix<double>;
            
            // Any failure for a non-diagonal or null matrix comes from
            // DoubleDiagonalMatrixExtensions.Multiply, not from this method.
            DoubleDiagonalMatrixExtensions.Multiply(diagonalMultiplicand, multiplier, result);
        }
    }
}

using System;

namespace DrabeNo
{
    /// <summary>
    /// A matrix of doubles, indexed [row, column] from 0.
    /// </summary>
    public class Matrix
    {
        /// <summary>
        /// Differences smaller than this are treated as zero, for example a flat contour edge.
        /// </summary>
        public static double ZeroTolerance = 1e-10;

        private readonly double[,] m_data;

        /// <summary>
        /// A rows by cols matrix of zeros.
        /// </summary>
        public Matrix(int rows, int cols)
        {
            m_data = new double[rows, cols];
        }

        public Matrix(Matrix m)
        {
            m_data = (double[,])m.m_data.Clone();
        }

        public int Nrows => m_data.GetLength(0);

        public int Ncols => m_data.GetLength(1);

        public double this[int row, int col]
        {
            get { return m_data[row, col]; }
            set { m_data[row, col] = value; }
        }

        public double Min => m_data.Cast<double>().Min();

        public double Max => m_data.Cast<double>().Max();
    }
}

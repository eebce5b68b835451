using System;

namespace DrabeNo
{
    /// <summary>
    /// A vector of doubles, indexed from 0.
    /// </summary>
    public class Vector
    {
        private readonly double[] m_data;

        /// <summary>
        /// A vector of n zeros.
        /// </summary>
        public Vector(int n)
        {
            m_data = new double[n];
        }

        public Vector(Vector v)
        {
            m_data = (double[])v.m_data.Clone();
        }

        public int Dim => m_data.Length;

        public double this[int i]
        {
            get { return m_data[i]; }
            set { m_data[i] = value; }
        }

        public double Min => m_data.Min();

        public double Max => m_data.Max();

        /// <summary>
        /// Euclidean length.
        /// </summary>
        public double Modulus
        {
            get
            {
                double sum = 0;
                foreach (double d in m_data) sum += d * d;
                return Math.Sqrt(sum);
            }
        }

        public Vector UnitVector
        {
            get
            {
                double modulus = Modulus;
                var unit = new Vector(Dim);
                for (int i = 0; i < Dim; i++) unit[i] = m_data[i] / modulus;
                return unit;
            }
        }

        /// <summary>
        /// True when each element is larger than the one before it.
        /// </summary>
        public bool IsMonotonic()
        {
            for (int i = 1; i < Dim; i++)
                if (m_data[i] <= m_data[i - 1]) return false;
            return true;
        }

        /// <summary>
        /// True when every element is zero.
        /// </summary>
        public bool IsZero()
        {
            foreach (double d in m_data) if (d != 0) return false;
            return true;
        }

        /// <summary>
        /// This vector and other are the points (x0, y0) and (x1, y1); returns y at x on the line
        /// through them.
        /// </summary>
        public double LinearInterpolation(Vector other, double x)
        {
            return m_data[1] + (x - m_data[0]) * (other[1] - m_data[1]) / (other[0] - m_data[0]);
        }

        public static Vector operator -(Vector a, Vector b)
        {
            var result = new Vector(a.Dim);
            for (int i = 0; i < a.Dim; i++) result[i] = a[i] - b[i];
            return result;
        }
    }
}

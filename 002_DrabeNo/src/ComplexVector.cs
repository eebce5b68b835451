using System;

namespace DrabeNo
{
    /// <summary>
    /// A vector of complex numbers, indexed from 0.
    /// </summary>
    public class ComplexVector
    {
        private readonly Complex[] m_data;

        /// <summary>
        /// A vector of n zeros.
        /// </summary>
        public ComplexVector(int n)
        {
            m_data = new Complex[n];
        }

        public int Dim => m_data.Length;

        public Complex this[int i]
        {
            get { return m_data[i]; }
            set { m_data[i] = value; }
        }
    }
}

using System;

namespace DrabeNo
{
    /// <summary>
    /// A complex number. A value type, so copies of it are independent.
    /// </summary>
    public struct Complex
    {
        public Complex(double real, double imaginary)
        {
            Real = real;
            Imaginary = imaginary;
        }

        public double Real { get; set; }

        public double Imaginary { get; set; }

        public double Magnitude => Math.Sqrt(Real * Real + Imaginary * Imaginary);

        /// <summary>
        /// Copies the parts of c into this number.
        /// </summary>
        public void Assign(Complex c)
        {
            Real = c.Real;
            Imaginary = c.Imaginary;
        }
    }
}

using System;

namespace Utilities
{
    /// <summary>
    /// A complex number (re + j im): the element of the node equations and of every phasor the
    /// circuit analysis gives (voltages, currents, impedances, powers).
    /// </summary>
    public struct TComplex
    {
        public enum TAngleType { angleInDegrees, angleInRadians }

        public double re;
        public double im;

        public TComplex(double _re) { re = _re; im = 0.0; }

        public TComplex(TComplex c) { re = c.re; im = c.im; }

        public TComplex(double _re, double _im) { re = _re; im = _im; }

        /// <summary>From polar form: magnitude and angle (in degrees or radians).</summary>
        public TComplex(double mag, double angle, TAngleType angleType)
        {
            if (angleType == TAngleType.angleInDegrees) angle = angle * Math.PI / 180.0;
            re = mag * Math.Cos(angle);
            im = mag * Math.Sin(angle);
        }

        public static implicit operator TComplex(double d) { return new TComplex(d); }

        public bool IsReal { get { return im == 0.0; } }

        public double Abs { get { return ValueOfAbs(this); } }

        public static double ValueOfAbs(TComplex c)
        {
            double x = Math.Abs(c.re), y = Math.Abs(c.im);
            if (x == 0.0) return y;
            if (y == 0.0) return x;
            return x > y ? x * Math.Sqrt(1.0 + (y / x) * (y / x)) : y * Math.Sqrt(1.0 + (x / y) * (x / y));
        }

        public void MagnitudeAndAngleOf(ref double mag, ref double angle, TAngleType angleType)
        {
            mag = Abs;
            angle = (re == 0.0 && im == 0.0) ? 0.0 : Math.Atan2(im, re);
            if (angleType == TAngleType.angleInDegrees) angle = angle * 180.0 / Math.PI;
        }

        /// <summary>Orders by real part, then by imaginary part, so that real values keep their
        /// natural order (a two-terminal voltage is the higher node voltage less the lower).</summary>
        public static int Compare(TComplex left, TComplex right)
        {
            if (left.re != right.re) return left.re < right.re ? -1 : 1;
            if (left.im != right.im) return left.im < right.im ? -1 : 1;
            return 0;
        }

        /// <summary>a / b, or 0 where b is 0.</summary>
        public static TComplex SafeDivision(TComplex a, TComplex b)
        {
            if (b.re == 0.0 && b.im == 0.0) return new TComplex(0.0, 0.0);
            return a / b;
        }

        /// <summary>a / (j x): the current through a reactance x for a voltage a.</summary>
        public static TComplex DivideByImaginary(TComplex a, double x)
        {
            return new TComplex(a.im / x, -a.re / x);
        }

        public static TComplex operator +(TComplex a, TComplex b) { return new TComplex(a.re + b.re, a.im + b.im); }

        public static TComplex operator -(TComplex a, TComplex b) { return new TComplex(a.re - b.re, a.im - b.im); }

        public static TComplex operator *(TComplex a, TComplex b)
        {
            return new TComplex(a.re * b.re - a.im * b.im, a.re * b.im + a.im * b.re);
        }

        public static TComplex operator /(TComplex a, TComplex b)
        {
            // Smith's method keeps the intermediate values in range.
            if (Math.Abs(b.re) >= Math.Abs(b.im))
            {
                double r = b.im / b.re, d = b.re + r * b.im;
                return new TComplex((a.re + a.im * r) / d, (a.im - a.re * r) / d);
            }
            else
            {
                double r = b.re / b.im, d = b.im + r * b.re;
                return new TComplex((a.re * r + a.im) / d, (a.im * r - a.re) / d);
            }
        }

        public static TComplex operator /(TComplex a, double d) { return new TComplex(a.re / d, a.im / d); }

        public static bool operator ==(TComplex a, double d) { return a.re == d && a.im == 0.0; }

        public static bool operator !=(TComplex a, double d) { return !(a == d); }

        public static bool operator >(TComplex a, TComplex b) { return Compare(a, b) > 0; }

        public static bool operator <(TComplex a, TComplex b) { return Compare(a, b) < 0; }

        public override bool Equals(object obj) { return obj is TComplex c && c.re == re && c.im == im; }

        public override int GetHashCode() { return HashCode.Combine(re, im); }

        /// <summary>For the analysis log, e.g. "3-j4" for 3 - 4j.</summary>
        public override string ToString() { return re + (im < 0.0 ? "-j" : "+j") + Math.Abs(im); }
    }
}

using System;
using Utilities;

namespace DrawToolsLib
{
    /// <summary>
    /// Turns device and meter values into short display strings: the number scaled to an SI
    /// prefix, then the unit symbol, e.g. 4700 ohms as "4.7kΩ" and 0.000022 farads as "22µF".
    /// </summary>
    public static class ValueFormatter
    {
        // Index 5 is the unscaled entry; each step is a factor of 1000.
        private static readonly string[] prefixStr = { "f", "p", "n", "µ", "m", "", "k", "M", "G", "T" };
        private const int unscaledPrefix = 5;

        // Indexed by TObjectValueType, from resistanceValueType to powerValueType.
        private static readonly string[] unitStr = { "Ω", "F", "H", "V", "A", "", "Hz", "W" };

        /// <summary>
        /// digits is the number of significant digits, trailing zeros dropped; 0 or less shows the
        /// value as it is. A phase is shown unscaled and without a unit, as it may be in degrees or
        /// radians.
        /// </summary>
        public static void MakeNumberAndUnitsString(ref string s, double value, TObjectValueType type, int digits)
        {
            string format = "G" + (digits > 0 ? digits : 15);
            string unit = (type >= TObjectValueType.firstValueType && type <= TObjectValueType.lastValueType) ? unitStr[(int)type] : "";
            if (type == TObjectValueType.phaseValueType || double.IsNaN(value) || double.IsInfinity(value))
            {
                s = value.ToString(format) + unit;
                return;
            }
            // Rounding first lets 999.99 at 4 digits become "1k" rather than "1000".
            double rounded = double.Parse(value.ToString(format));
            int group = rounded == 0.0 ? 0 : (int)Math.Floor(Math.Log10(Math.Abs(rounded)) / 3.0);
            group = Math.Max(-unscaledPrefix, Math.Min(prefixStr.Length - 1 - unscaledPrefix, group));
            double scaled = group < 0 ? rounded * Math.Pow(1000.0, -group) : rounded / Math.Pow(1000.0, group);
            s = scaled.ToString(format) + prefixStr[group + unscaledPrefix] + unit;
        }

        /// <summary>
        /// s1 gets the magnitude with its units and s2 the angle, marked ° or rad.
        /// </summary>
        public static void MakeComplexPhasorMagPhaseString(ref string s1, ref string s2, TComplex c, TObjectValueType type, TComplex.TAngleType angleType)
        {
            double magnitude = 0.0;
            double angle = 0.0;
            c.MagnitudeAndAngleOf(ref magnitude, ref angle, angleType);
            MakeNumberAndUnitsString(ref s1, magnitude, type, 4);
            s2 = angle.ToString("G4") + (angleType == TComplex.TAngleType.angleInDegrees ? "°" : " rad");
        }

        /// <summary>
        /// s1 gets the real part and s2 the signed imaginary part behind the indicator, e.g. "3"
        /// and "-j4" for 3 - 4j; neither carries a unit.
        /// </summary>
        public static void MakeComplexPhasorRealImString(ref string s1, ref string s2, TComplex c, string indicator)
        {
            string im = "";
            MakeNumberAndUnitsString(ref s1, c.re, TObjectValueType.nilObjectValueType, 4);
            MakeNumberAndUnitsString(ref im, Math.Abs(c.im), TObjectValueType.nilObjectValueType, 4);
            s2 = (c.im < 0.0 ? "-" : "+") + indicator + im;
        }
    }
}

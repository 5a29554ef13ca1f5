/*
 * Turns a number into text with an SI prefix, either one the caller names or the first one that
 * keeps the rounded number below 1000.
 */
using System;

namespace Bom_Schematic
{
    public static class CircuitPartValueFormatter
    {
        public enum scale:int
        {
            pico = 0,
            nano,
            micro,
            milli, m = milli, mili = milli,
            unit,
            kilo,
            mega
        }

        static string[] scaleSymbol = { "p", "n", "μ", "m", "", "k", "M" };

        static string m_Ohm = "Ω";

        public static string Ohm
        {
            get 
            {
                return m_Ohm;
            }
        }
        
        /// <summary>
        /// s counts prefixes up from pico, so the factor is 10^(12-3s): s=0 multiplies by 1e12 and
        /// s=4 (unit) by 1.
        /// </summary>
        static double scaleValue(double v, int s)
        {
            return v * Math.Pow(10, 
                +12 - 3 * ((int)s));
        }

        public static string FormatValue(double value, scale _scale, string unit)
        {
            return string.Format("{0} {1}{2}", scaleValue(value, (int)_scale), scaleSymbol[(int)_scale], unit);
        }

        public static string FormatValue(double value, string unit)
        {
            double v = 0;
            int i = 0;
            // For 4700 Ω this gives 4.7e15 at pico and 4700 at unit, then about 4.7 at kilo, the
            // first below 1000.
            for (; i < scaleSymbol.Length; i++)
            {
                v = scaleValue(value, i);
                if (Math.Round(v, 0) < 1000)
                    break;
            }
            // When nothing fits, the loop ends one past mega; stepping back keeps the index in
            // range, and v still holds the mega value.
            if (i == scaleSymbol.Length)
            {
                i--;
            }
            return string.Format("{0} {1}{2}", v, scaleSymbol[i], unit);
        }
    }
}

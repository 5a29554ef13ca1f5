using System;

namespace Lighting_Solution
{
    /// <summary>
    /// Snaps values to preferred-number series. Each series covers one decade, from 10 up to 100,
    /// and the decade scale is put back afterwards.
    /// </summary>
    public class BaseStdValues
    {
        #region Methods

        // if value 'r' doesn't exist on the serie, the next highest value is returned
        public static double Ceil(double r, double[] serie)
        {
            // ScaleNumber throws for zero or negative input, or when the value is out of range.
            // The catch then returns 'r' unchanged.
            try
            {
                double n = r;

                // The value is normalised into [10, 100]. For example, 4700 becomes 47 with scale
                // 2, so the lookup runs on 47.
                int scale = ScaleNumber(ref n);
                int serie_index;

                for (serie_index = 0; serie_index < serie.Length; serie_index++)
                {
                    if (serie[serie_index] >= n)
                    {
                        break;
                    }
                }

                // The loop always stops inside the array because every series ends at 100 and n
                // never exceeds 100.
                return serie[serie_index] * Math.Pow(10, scale);
            }
            catch
            {
                return r;
            }
        }

        // if value 'r' doesn't exist on the serie, the next lowest value is returned
        public static double Floor(double r, double[] serie)
        {
            try
            {
                double n = r;

                int scale = ScaleNumber(ref n);
                int serie_index;

                // Scans downward. n is at least 10, and every series starts at 10, so index 0
                // always matches.
                for (serie_index = serie.Length - 1; serie_index >= 0; serie_index--)
                {
                    if (serie[serie_index] <= n)
                    {
                        break;
                    }
                }

                return serie[serie_index] * Math.Pow(10, scale);
            }
            catch
            {
                return r;
            }
        }

        // if value 'r' doesn't exist on the serie, the nearest value is returned
        public static double Round(double r, double[] serie)
        {
            try
            {
                double n = r;

                int scale = ScaleNumber(ref n);
                int serie_index;

                for (serie_index = 0; serie_index < serie.Length; serie_index++)
                {
                    if (serie[serie_index] >= n)
                    {
                        break;
                    }
                }

                // A tie goes to the higher value. In E24, 14 sits equally between 13 and 15 and
                // gives 15.
                if (serie_index != 0 && ((n - serie[serie_index - 1]) < (serie[serie_index] - n)))
                {
                    return serie[serie_index - 1] * Math.Pow(10, scale);
                }

                return serie[serie_index] * Math.Pow(10, scale);
            }
            catch
            {
                return r;
            }
        }

        // return the next serie value based on the value of 'r'.
        // if 'r' is not in the serie, then 'r' is ceiled
        public static double Next(double r, double[] serie)
        {
            try
            {
                double n = r;

                int scale = ScaleNumber(ref n);
                int serie_index;

                for (serie_index = 0; serie_index < serie.Length; serie_index++)
                {
                    // A strict comparison is used, so a value already in the series moves on to
                    // the following one. For example, 47 gives 51 in E24.
                    if (serie[serie_index] > n)
                    {
                        break;
                    }
                }

                // For n = 100 no entry is greater, so the result wraps into the next decade. 100
                // gives 110 in E24. Index 1 is used because index 0 (10) equals the 100 just left
                // behind.
                if (serie_index == serie.Length)
                {
                    scale++;
                    serie_index = 1;
                }

                return serie[serie_index] * Math.Pow(10, scale);
            }
            catch
            {
                return r;
            }
        }

        /// <summary>
        /// Scales 'r' in place into [10, 100] and returns the power of ten that was removed. For
        /// example, 0.0033 becomes 33 with a return of -4.
        /// </summary>
        protected static int ScaleNumber(ref double r)
        {
            // Zero or negative values have no logarithmic position, and zero would make the loop
            // below never end.
            if (r <= 0)
            {
                throw new Exception();
            }

            int scale = 0;

            while (r < 10)
            {
                r *= 10;
                scale--;

                // This caps the search at 20 decades either way, so tiny values cannot loop for
                // long.
                if (scale == -20)
                {
                    throw new Exception();
                }
            }

            while (r > 100)
            {
                r /= 10;
                scale++;

                if (scale == 20)
                {
                    throw new Exception();
                }
            }

            // Each step by ten leaves a rounding error, so 6.8e-9 would give 68.00000000000001;
            // rounding to ten decimals brings an exact series value back onto its entry.
            r = Math.Round(r, 10);

            return scale;
        }
        #endregion
    }
}

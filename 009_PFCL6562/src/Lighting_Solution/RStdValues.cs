namespace Lighting_Solution
{
    /// <summary>
    /// Resistor preferred values. Each array holds one decade plus the closing 100, which the
    /// lookup relies on.
    /// </summary>
    public class RStdValues : BaseStdValues
    {
        #region Enums
        /// <summary>
        /// SetSerie applies this choice to the overloads that take no series argument.
        /// </summary>
        public enum SeriesE
        {
            E12, E24, E48, E96, E24_small = E24
        }
        #endregion

        #region Attributes

        private static readonly double[] m_E12 = { 10, 12, 15, 18, 22, 27, 33, 39, 47, 56, 68, 82, 100 };
        private static readonly double[] m_E24 = { 10, 11, 12, 13, 15, 16, 18, 20, 22, 24, 27, 30, 33, 36, 39, 43, 47, 51, 56, 62, 68, 75, 82, 91, 100 };
        private static readonly double[] m_E48 = { 10, 10.5, 11, 11.5, 12.1, 12.7, 13.3, 14, 14.7, 15.4, 16.2, 16.9, 17.8, 18.7, 19.6, 20.5, 21.5, 22.6, 23.7, 24.9, 26.1, 27.4, 28.7, 30.1, 31.6, 33.2, 34.8, 36.5, 38.3, 40.2, 42.2, 44.2, 46.4, 48.7, 51.1, 53.6, 56.2, 59, 61.9, 64.9, 68.1, 71.5, 75, 78.7, 82.5, 86.6, 90.9, 95.3, 100 };
        private static readonly double[] m_E96 = { 10, 10.2, 10.5, 10.7, 11, 11.3, 11.5, 11.8, 12.1, 12.4, 12.7, 13, 13.3, 13.7, 14, 14.3, 14.7, 15, 15.4, 15.8, 16.2, 16.5, 16.9, 17.4, 17.8, 18.2, 18.7, 19.1, 19.6, 20, 20.5, 21, 21.5, 22.1, 22.6, 23.2, 23.7, 24.3, 24.9, 25.5, 26.1, 26.7, 27.4, 28, 28.7, 29.4, 30.1, 30.9, 31.6, 32.4, 33.2, 34, 34.8, 35.7, 36.5, 37.4, 38.3, 39.2, 40.2, 41.2, 42.2, 43.2, 44.2, 45.3, 46.4, 47.5, 48.7, 49.9, 51.1, 52.3, 53.6, 54.9, 56.2, 57.6, 59, 60.4, 61.9, 63.4, 64.9, 66.5, 68.1, 69.8, 71.5, 73.2, 75, 76.8, 78.7, 80.6, 82.5, 84.5, 86.6, 88.7, 90.9, 93.1, 95.3, 97.6, 100 };

        /// <summary>
        /// The default series for the single-argument overloads is E24. The field is static, so
        /// SetSerie changes it for every caller in the process.
        /// </summary>
        private static double[] m_serie = m_E24;
        #endregion

        #region Methods

        public static void SetSerie(SeriesE serie)
        {
            switch(serie)
            {
                case SeriesE.E12:
                    m_serie = m_E12;
                    break;

                case SeriesE.E24:
                    m_serie = m_E24;
                    break;

                case SeriesE.E48:
                    m_serie = m_E48;
                    break;

                case SeriesE.E96:
                    m_serie = m_E96;
                    break;

                // Any enum value outside the listed ones falls back to E24.
                default:
                    m_serie = m_E24;
                    break;
            }

            return;
        }

        // if value 'r' doesn't exist on the serie, the next highest value is returned
        public static double Ceil(double r)
        {
            // This uses the series last chosen through SetSerie, not a series passed in.
            return Ceil(r, m_serie);
        }

        // if value 'r' doesn't exist on the serie, the next lowest value is returned
        public static double Floor(double r)
        {
            return Floor(r, m_serie);
        }

        // if value 'r' doesn't exist on the serie, the nearest value is returned
        public static double Round(double r)
        {
            return Round(r, m_serie);
        }

        // return the next serie value based on the value of 'r'.
        // if 'r' is not in the serie, then 'r' is ceiled
        public static double Next(double r)
        {
            return Next(r, m_serie);
        }

        // if value 'r' doesn't exist on the serie, the next highest value is returned
        public static double Ceil(double r, SeriesE serie)
        {
            // These overloads ignore SetSerie and use the series given, with E24 for unknown
            // values.
            switch (serie)
            {
                case SeriesE.E12:
                    return Ceil(r, m_E12);

                case SeriesE.E24:
                    return Ceil(r, m_E24);

                case SeriesE.E48:
                    return Ceil(r, m_E48);

                case SeriesE.E96:
                    return Ceil(r, m_E96);

                default:
                    return Ceil(r, m_E24);
            }
        }

        // if value 'r' doesn't exist on the serie, the next lowest value is returned
        public static double Floor(double r, SeriesE serie)
        {
            switch (serie)
            {
                case SeriesE.E12:
                    return Floor(r, m_E12);

                case SeriesE.E24:
                    return Floor(r, m_E24);

                case SeriesE.E48:
                    return Floor(r, m_E48);

                case SeriesE.E96:
                    return Floor(r, m_E96);

                default:
                    return Floor(r, m_E24);
            }
        }

        // if value 'r' doesn't exist on the serie, the nearest value is returned
        public static double Round(double r, SeriesE serie)
        {
            switch (serie)
            {
                case SeriesE.E12:
                    return Round(r, m_E12);

                case SeriesE.E24:
                    return Round(r, m_E24);

                case SeriesE.E48:
                    return Round(r, m_E48);

                case SeriesE.E96:
                    return Round(r, m_E96);

                default:
                    return Round(r, m_E24);
            }
        }

        // return the next serie value based on the value of 'r'.
        // if 'r' is not in the serie, then 'r' is ceiled
        public static double Next(double r, SeriesE serie)
        {
            // Like the other explicit overloads, this one leaves the shared default series
            // untouched.
            switch (serie)
            {
                case SeriesE.E12:
                    return Next(r, m_E12);

                case SeriesE.E24:
                    return Next(r, m_E24);

                case SeriesE.E48:
                    return Next(r, m_E48);

                case SeriesE.E96:
                    return Next(r, m_E96);

                default:
                    return Next(r, m_E24);
            }
        }
        #endregion
    }
}

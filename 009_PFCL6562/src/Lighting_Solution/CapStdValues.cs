namespace Lighting_Solution
{
    /// <summary>
    /// Capacitor preferred values. It shares the decade scaling of BaseStdValues but offers only E6
    /// and E12, and has no Next overload.
    /// </summary>
    public class CapStdValues: BaseStdValues
    {
        #region Enums
        public enum SeriesE
        {
            E6, E12
        }
        #endregion

        #region Attributes

        /// <summary>
        /// E6 is every second entry of E12. Both end at 100, which the lookup needs to stay in
        /// bounds.
        /// </summary>
        private static readonly double[] m_E6  = { 10, 15, 22, 33, 47, 68, 100 };
        private static readonly double[] m_E12 = { 10, 12, 15, 18, 22, 27, 33, 39, 47, 56, 68, 82, 100 };

        /// <summary>
        /// The default series for capacitors is E12. It is a static field separate from the one in
        /// RStdValues.
        /// </summary>
        private static double[] m_serie = m_E12;
        #endregion

        #region Methods

        public static void SetSerie(SeriesE serie)
        {
            switch (serie)
            {
                case SeriesE.E6:
                    m_serie = m_E6;
                    break;

                case SeriesE.E12:
                    m_serie = m_E12;
                    break;

                // Any enum value outside the listed ones falls back to E12.
                default:
                    m_serie = m_E12;
                    break;
            }

            return;
        }

        // if value 'c' doesn't exist on the serie, the next highest value is returned
        public static double Ceil(double c)
        {
            return Ceil(c, m_serie);
        }

        // if value 'c' doesn't exist on the serie, the next lowest value is returned
        public static double Floor(double c)
        {
            return Floor(c, m_serie);
        }

        // if value 'c' doesn't exist on the serie, the nearest value is returned
        public static double Round(double c)
        {
            return Round(c, m_serie);
        }

        // if value 'r' doesn't exist on the serie, the next highest value is returned
        public static double Ceil(double r, SeriesE serie)
        {
            // These overloads ignore SetSerie and use the series given, with E12 for unknown
            // values.
            switch (serie)
            {
                case SeriesE.E6:
                    return Ceil(r, m_E6);

                case SeriesE.E12:
                    return Ceil(r, m_E12);

                default:
                    return Ceil(r, m_E12);
            }
        }

        // if value 'r' doesn't exist on the serie, the next lowest value is returned
        public static double Floor(double r, SeriesE serie)
        {
            switch (serie)
            {
                case SeriesE.E6:
                    return Floor(r, m_E6);

                case SeriesE.E12:
                    return Floor(r, m_E12);

                default:
                    return Floor(r, m_E12);
            }
        }

        // if value 'r' doesn't exist on the serie, the nearest value is returned
        public static double Round(double r, SeriesE serie)
        {
            switch (serie)
            {
                case SeriesE.E6:
                    return Round(r, m_E6);

                case SeriesE.E12:
                    return Round(r, m_E12);

                default:
                    return Round(r, m_E12);
            }
        }
        #endregion
    }
}

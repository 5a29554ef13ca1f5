/*
 * Describes one ferrite core by its series, part name, geometric values (Ae, le, mlt, Wa) and
 * Bsat, all settable after construction, and derives Kg from three of them.
 */
namespace InductorDim
{
    public class FerriteCore
    {
        #region Private Variables
        private double m_Ae;
        private double m_le;
        private double m_Wa;
        private double m_mlt;
        private double m_Bsat;

        private string m_Name;
        private string m_Serie;
        #endregion


        #region Constructors
        public FerriteCore(string serie, string name, double ae, double le, double mlt, double wa, double bsat)
        {
            m_Serie = serie;
            m_Name = name;
            m_Ae = ae;
            m_le = le;
            m_mlt = mlt;
            m_Wa = wa;
            m_Bsat = bsat;
        }

        /// <summary>
        /// Copies each value through the source core's properties, so later changes to either core
        /// do not affect the other.
        /// </summary>
        public FerriteCore(FerriteCore core)
        {
            m_Serie = core.Serie;
            m_Name = core.Name;
            m_Ae = core.Ae;
            m_le = core.le;
            m_mlt = core.mlt;
            m_Wa = core.Wa;
            m_Bsat = core.Bsat;
        }
        #endregion
        #region Properties

        public double Ae { get { return m_Ae; } set { m_Ae = value; } }
        public double le { get { return m_le; } set { m_le = value; } }
        /// <summary>
        /// Computes Ae squared times Wa divided by mlt: Ae 2, Wa 3 and mlt 4 give 3. An mlt of zero
        /// yields infinity or NaN rather than an exception.
        /// </summary>
        public double Kg { get { return (m_Ae * m_Ae * m_Wa /m_mlt); } }
        public double Wa { get { return m_Wa; } set { m_Wa = value; } }
        public double mlt { get { return m_mlt; } set { m_mlt = value; } }
        public double Bsat { get { return m_Bsat; } set { m_Bsat = value; } }
        public string Name { get { return m_Name; } set { m_Name = value; } }
        public string Serie { get { return m_Serie; } set { m_Serie = value; } }
        #endregion
    }
}

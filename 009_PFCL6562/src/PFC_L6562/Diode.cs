/*
 * Holds the ratings of one diode and works out its conduction loss from them. Every value has a
 * public setter except tFR, which is readonly.
 */
namespace PFC_L6562
{
    public class Diode
    {
        #region Attributes

        private string m_name;
        private int m_rev_voltage;
        private double m_frw_voltage;
        private int m_av_current;
        private double m_rd;

        // Field based properties
        public readonly double tFR;
        #endregion

        #region Properties

        public string Name { get { return m_name; } set { m_name = value; } }
        public int ReverseVoltage { get { return m_rev_voltage; } set { m_rev_voltage = value; } }
        public double ForwardVoltage { get { return m_frw_voltage; } set { m_frw_voltage = value; } }
        public int AverageCurrent { get { return m_av_current; } set { m_av_current = value; } }
        public double Rd { get{ return m_rd; } set { m_rd = value; } }
        #endregion

        #region Constructors

        /// <summary>
        /// The argument order is reverse voltage, average current, forward voltage, Rd, then tFR.
        /// tFR can only be set here.
        /// </summary>
        public Diode(string name, int rev_vol, int max_av_curr, double frw_vol, double rd, double tfr)
        {
            m_name = name;
            m_rev_voltage = rev_vol;
            m_frw_voltage = frw_vol;
            m_av_current = max_av_curr;
            m_rd = rd;
            tFR = tfr;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Adds a constant-drop term and a resistive term, Vf·Iav + Rd·Irms². For example, Vf 0.89,
        /// Iav 0.5, Rd 0.165 and Irms 1 give 0.445 + 0.165 = 0.61.
        /// </summary>
        public double ConductionLosses(double i_av, double i_rms)
        {            
            return m_frw_voltage * i_av + m_rd * i_rms * i_rms;
        }
        #endregion
    }
}

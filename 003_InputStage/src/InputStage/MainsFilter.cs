/*
 * Base for the mains filter models. It fixes the input voltage, frequency and load power, and
 * derives the peak Vin·√2 and the angular frequency 2πf once. Setting C runs the subclass's
 * CalculateResults, which fills m_Vdc and m_Vr and must call SetSolutionFlag or ClearSolutionFlag.
 * After a failed calculation, Vdc and Vr keep their earlier values, so callers check HasSolution
 * first.
 */
using System;

namespace InputStage
{
    public abstract class MainsFilter
    {
        private readonly double m_Vin;
        private readonly double m_freq;
        private readonly double m_Pout;

        
        /// <summary>
        /// Unadjusted peak. Subclasses override Vin_pk to subtract their own offset from it.
        /// </summary>
        private readonly double m_Vin_pk;
        private readonly double m_omega;

        
        private double m_C;
        protected double m_Vdc;
        protected double m_Vr;
        
        private bool m_bHasSolution;
        private string m_error;


        public string ErrorCause
        {
            get { return m_error; }
        }


        public MainsFilter(double Vin, double freq, double Pout)
        {
            m_Vin = Vin;
            m_freq = freq;
            m_Pout = Pout;

            // For example, 230 V gives 325.27 V.
            m_Vin_pk = Vin * Math.Sqrt(2);
            // For example, 50 Hz gives 314.16 rad/s.
            m_omega = 2 * Math.PI * freq;

            m_bHasSolution = false;
            m_error = "";
        }

        public double Vin
        {
            get { return m_Vin; }
        }

        public double freq
        {
            get { return m_freq; }
        }

        public double Pout
        {
            get { return m_Pout; }
        }

        public bool HasSolution
        {
            get { return m_bHasSolution; }
        }

        protected virtual double Vin_pk
        {
            get { return m_Vin_pk; }
        }

        protected double omega
        {
            get { return m_omega; }
        }

        public double C
        {
            get { return m_C; }
            set 
            {
                // The value is stored before the calculation runs, because CalculateResults reads
                // C through this property.
                m_C = value;
                CalculateResults();
            }
        }

        public double Vdc
        {
            get { return m_Vdc; }
        }

        public double Vr
        {
            get { return m_Vr; }
        }

        public double Vr_p
        {
            // A percentage: Vr of 30 on Vdc of 300 gives 10.
            get { return (m_Vr / m_Vdc) * 100.0; }
        }


        public override string ToString()
        {
            // On failure this returns the stored message, which is empty before any calculation
            // has run.
            return 
                HasSolution ? 
                
                string.Format("Vdc: {0:F3} V - Vr: {1:F3} V - Vr_p: {2:F3} %", Vdc, Vr, Vr_p) :
                
                m_error;

        }


        protected abstract void CalculateResults();        
        
        
        protected void SetSolutionFlag() 
        {
            m_bHasSolution = true;
            m_error = "";
        }

        protected void ClearSolutionFlag(string error) 
        {
            m_bHasSolution = false;
            m_error = error;
        }


    }
}

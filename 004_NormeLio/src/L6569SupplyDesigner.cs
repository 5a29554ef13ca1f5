/*
 * Sizes two supply capacitors, Csnub and Cvcc, from the DC bus voltage, the run switching
 * frequency, a current input and, optionally, the PFC controller's average frequency; Rsnub and Dz
 * keep fixed values. Every input setter calls through the UpdateParts delegate, which normally
 * recalculates both capacitors at once. BeginUpdate swaps in a do-nothing method so several inputs
 * can be changed without intermediate recalculation, and EndUpdate restores it and recalculates
 * once. Cloning rebinds the delegate to the copy, so each instance only ever updates its own
 * fields.
 */
using System;
using System.Linq;
using Lighting_Solution;

namespace NormeLio
{
    public class L6569SupplyDesigner : ICloneable
    {
        #region ICloneable Members

        public object Clone()
        {
            // Because the clone reuses UpdateParts.Method, a clone taken between BeginUpdate and
            // EndUpdate also starts with the no-op method until its own EndUpdate is called.
            L6569SupplyDesigner clone = (L6569SupplyDesigner)this.MemberwiseClone();
            // The delegate is bound again to the clone, so its setters recalculate its own parts.
            clone.UpdateParts = (UpdatePartsMethod)Delegate.CreateDelegate(typeof(UpdatePartsMethod), clone, UpdateParts.Method);
            return clone;
        }

        #endregion

        /// <summary>
        /// Builds a designer without PFC, so InputFswPFCAveMax reads 0 and the PFC current terms
        /// drop out of Itot.
        /// </summary>
        public L6569SupplyDesigner(double fswRun, double Vdc, double Ilrun)
            : this(fswRun, Vdc, Ilrun, false, 0)
        {
        }

        #region Internal Parts

        private delegate void UpdatePartsMethod();

        private double m_IlboostRun = 0.6;
        private double m_Vdc = 400;
        private double m_FswRun = 50 * 1e3;
        private double m_FswPFCAveMax = 160 * 1e3;

        /// <summary>
        /// Points at _UpdateParts outside a batch and at _DoNothing between BeginUpdate and
        /// EndUpdate.
        /// </summary>
        private UpdatePartsMethod UpdateParts;

        private double m_Cvcc = 10 * 1e-6;
        private double m_Dz = 16;
        private double m_Rsnub = 10;
        private double m_Csnub = 1 * 1e-9;
        #endregion
        
        #region Equation Elements
        private const double Tdead_min = 800 * 1e-9;
        private const double L6569Iq = 1 * 1e-3;
        private const double Qg_pfc_max = 50 * 1e-9;
        private const double L6562Iq = 4 * 1e-3;
        private const double Qg_hb_max = 35 * 1e-9;
        private const double Vcc = 15.5;
        private const double Vsupply_ripple = 0.0004;
        #endregion

        bool m_bHasPFC;
        public L6569SupplyDesigner(double fswRun, double Vdc, double Ilrun, bool bPFC, double fswPCFAveMax)
        {
            m_FswRun = fswRun;
            m_Vdc = Vdc;
            m_IlboostRun = Ilrun;
            m_bHasPFC = bPFC;
            m_FswPFCAveMax = fswPCFAveMax;
            UpdateParts = new UpdatePartsMethod(_UpdateParts);
            _UpdateParts();
        }
        #region Required Values Calculations
        public double InputIlboostRun
        {
            get
            {
                return m_IlboostRun;
            }
            set
            {
                m_IlboostRun = value;
                UpdateParts();
            }
        }

        public double InputVdc
        {
            get
            {
                return m_Vdc;
            }
            set
            {
                m_Vdc = value;
                UpdateParts();
            }
        }

        public double InputFswRun
        {
            get
            {
                return m_FswRun;
            }
            set
            {
                m_FswRun = value;
                UpdateParts();
            }
        }

        public double InputFswPFCAveMax
        {
            get
            {
                // Without PFC the stored frequency is ignored, so Iq_pfc is zero whatever value
                // was set.
                return m_bHasPFC ? m_FswPFCAveMax : 0;
            }
            set
            {
                m_FswPFCAveMax = value;
                UpdateParts();
            }
        }
        #endregion
        #region Laws

        private double Iic
        {
            get
            {
                // With PFC this is 1 mA + 4 mA = 5 mA; without it, 1 mA.
                return (L6569Iq + (m_bHasPFC? L6562Iq : 0));
            }
        }

        private double CsnubMax
        {
            get
            {
                // With the defaults, 800 ns × 0.6 / 400 = 1.2 nF.
                return Tdead_min * InputIlboostRun / InputVdc;
            }
        }

        private double Iq_hb
        {
            get
            {
                // At 50 kHz this is 2 × 35 nC × 50 kHz = 3.5 mA.
                return 2 * Qg_hb_max * InputFswRun;
            }
        }

        private double Iq_pfc
        {
            get
            {
                return Qg_pfc_max * InputFswPFCAveMax;
            }
        }

        private double Itot
        {
            get
            {
                return Iq_hb + Iq_pfc + Iic;
            }
        }

        private double CsnubMin
        {
            get
            {
                // Without PFC at the defaults, Itot = 3.5 mA + 1 mA = 4.5 mA, so CsnubMin = 4.5 mA
                // / ((400 − 15.5) × 50 kHz) ≈ 0.234 nF; an InputVdc of 15.5 or less makes the
                // divisor zero or negative.
                return Itot / (((double)InputVdc - Vcc) * InputFswRun);
            }
        }

        private double CvccMin
        {
            get
            {
                // With the same 4.5 mA, 4.5e-3 / (2π × 50e3 × 0.0004 × 15.5) ≈ 2.31 µF before
                // rounding up to a standard value.
                return (Itot / (2 * Math.PI * InputFswRun * Vsupply_ripple * Vcc));
            }
        }
        #endregion
        #region Calculators

        private void _UpdateParts()
        {
            // The lower bound is rounded up and the upper bound down to standard values; if the
            // two bounds cross, the smaller one wins, so Csnub can end up below CsnubMin.
            m_Csnub = Math.Min(CapStdValues.Ceil(CsnubMin), CapStdValues.Floor(CsnubMax));
            m_Cvcc = CapStdValues.Ceil(CvccMin);
        }
        #endregion

        private void _DoNothing()
        {
        }

        public void BeginUpdate()
        {
            UpdateParts = new UpdatePartsMethod(_DoNothing);
        }
        public void EndUpdate()
        {
            UpdateParts = new UpdatePartsMethod(_UpdateParts);
            // Recalculates once here, because any setters called during the batch only ran the
            // no-op.
            _UpdateParts();
        }
        #region Publics

        public double Cvcc
        {
            get
            {
                return m_Cvcc;
            }
        }

        public double Dz
        {
            get
            {
                return m_Dz;
            }
        }

        public double Rsnub
        {
            get
            {
                return m_Rsnub;
            }
        }

        public double Csnub
        {
            get
            {
                return m_Csnub;
            }
        }

        #endregion
    }

    /// <summary>
    /// Lets the part-info classes fetch the current designer or stage each time a value is read,
    /// rather than holding one fixed instance.
    /// </summary>
    public delegate L6569SupplyDesigner SupplyProvider();
    public delegate L6569SwitchingStage SwitchingStageProvider();
}

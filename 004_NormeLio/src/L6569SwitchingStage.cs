/*
 * Designs the switching stage: it derives Rf from the required oscillator frequency and Cf, picks
 * a PMOS device from the database that meets the temperature and loss limits, and derives the gate
 * resistor Rq from the required turn-off time. UpdateParts runs these steps in that order, because
 * Rq depends on the selected device; SelectPMOS always ends with UpdateRq, which then replaces the
 * required turn-off time with the one the rounded Rq actually gives. Most setters go through
 * m_updater, which is either an Updater forwarding to the real methods or a NullUpdater installed
 * by BeginUpdate; EndUpdate restores the Updater and reruns UpdateParts. Load and Save keep Cf,
 * the turn-off time and the PMOS selection settings in an XML SwitchingStage element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PMos;
using System.Xml;
using Lighting_Solution;

namespace NormeLio
{
    public class L6569SwitchingStage : ICloneable, IPMosSelectionData, IBASE_PMosSelData
    {
        /// <summary>
        /// The Q setter assigns this device in place of null, so after construction Q is not null
        /// and IsNullPMOSSelected tells the empty case apart by reference.
        /// </summary>
        private static readonly PMos.PMOS null_Q = new PMOS("undefined", "undefined", 600, 2, 62.5, 1.78, 67, 510, 820, 6, 4.3, 14.5);
        #region Circuit Constants
        private const double Vs = 15.4;
        private const double Vd = 0.85;
        #endregion

        private double m_Rf = 27 * 1000;
        private double m_Rq = 22;

        #region Equation Coefficients

        /// <summary>
        /// Shared by fosc and UpdateFrequencySettingParts, so Rf = 1/(k·f·Cf) and fosc =
        /// 1/(k·Rf·Cf) invert each other; fosc differs from Reqfosc only through the rounding of
        /// Rf.
        /// </summary>
        private double fosc_coff = 2 * Math.Log(2.5953307392996106);

        #endregion

        #region Required Values
        private double m_ReqCf = 5.6 * 100 * 1e-12;
        private double m_Reqfosc = 48 * 1000;
        /// <summary>
        /// ReqQTurnOff is reset to this value whenever Q changes; Load replaces it with the saved
        /// turn-off time.
        /// </summary>
        private double defQTurnOff = 70 * 1e-9;

        /// <summary>
        /// After every UpdateRq this holds the actual turn-off time rounded to the nanosecond, not
        /// the last value requested.
        /// </summary>
        private double m_ReqQTurnOff = 70 * 1e-9;
        private double m_ReqQLossMaxPer = 0.025;

        private double m_Plamp = 18;
        private PMOS m_Q;
        #endregion

        private bool m_AutoSelectPMOS = true;

        private double m_Ta = 70;
        private double m_TjMax = 130;
        private double m_Pq_r;
        private double m_Iq_rms;

        #region Updater
        /// <summary>
        /// Points at an Updater normally and at a NullUpdater between BeginUpdate and EndUpdate.
        /// </summary>
        private IUpdater m_updater;

        private interface IUpdater
        {
            void UpdateFrequencySettingParts();
            void SelectPMOS();
            void UpdateRq();
        }
        private class Updater : IUpdater
        {
            private L6569SwitchingStage m_designer;
            public Updater(L6569SwitchingStage designer)
            {
                m_designer = designer;
            }
            public void UpdateFrequencySettingParts()
            {
                m_designer.UpdateFrequencySettingParts();
            }
            public void SelectPMOS()
            {
                m_designer.SelectPMOS();
            }
            public void UpdateRq()
            {
                m_designer.UpdateRq();
            }
        }
        private class NullUpdater : IUpdater
        {
            public void UpdateFrequencySettingParts()
            {
            }
            public void SelectPMOS()
            {
            }
            public void UpdateRq()
            {
            }
        }
        #endregion
        
        public L6569SwitchingStage(double reqFosc, double plamp, double iq_rms, double pq_r)
        {
            m_Reqfosc = reqFosc;
            m_Plamp = plamp;
            m_Iq_rms = iq_rms;
            m_Pq_r = pq_r;
            m_updater = new Updater(this);
            // Runs the full update so Rf, Q and Rq are all set before the object is used;
            // auto-selection is on by default here.
            UpdateParts();
        }
        #region Loading and Saving
        public void Load(XmlNode xmlRoot)
        {
            XmlNode xmlStage = xmlRoot.SelectSingleNode("child::SwitchingStage");
            // Without a SwitchingStage element every field keeps its current value.
            if (xmlStage == null) return;
            LoadDouble(xmlStage.Attributes["Cf"], ref m_ReqCf);
            LoadDouble(xmlStage.Attributes["QTurnOff"], ref m_ReqQTurnOff);
            // Makes later device changes reset the turn-off requirement to the loaded value
            // instead of the built-in default.
            defQTurnOff = m_ReqQTurnOff;
            LoadPMOS(xmlStage);
            // In manual mode with a stored device, SelectPMOS skips the search and only
            // recalculates Rq for that device.
            UpdateParts();
        }
        private void LoadPMOS(XmlNode xmlStage)
        {
            XmlNode xmlPMOS = xmlStage.SelectSingleNode("child::PMOS_Selection");
            if (xmlPMOS == null) return;
            LoadDouble(xmlPMOS.Attributes["Ta"], ref m_Ta);
            LoadDouble(xmlPMOS.Attributes["TjMax"], ref m_TjMax);
            LoadDouble(xmlPMOS.Attributes["QLossMaxPer"], ref m_ReqQLossMaxPer);
            LoadBoolean(xmlPMOS.Attributes["AutoSelectPMOS"], ref m_AutoSelectPMOS);
            if (!m_AutoSelectPMOS)
            {
                XmlAttribute attr = xmlPMOS.Attributes["PMOS"];
                if (attr != null)
                {
                    // Matches the stored name exactly and takes the first device with that name.
                    PMos.PMOS pMos = PMos.PmosDB.SortedPMos.Find(delegate(PMos.PMOS device)
                    {
                        return device.Name == attr.Value;
                    });
                    // If no device has that name, SelectPMOS runs, which in manual mode keeps the
                    // current Q and only updates Rq.
                    if (pMos != null)
                    {
                        m_Q = pMos;
                        return;
                    }
                    else
                        SelectPMOS();
                }
            }
        }
        /// <summary>
        /// A missing attribute or unparsable text throws inside the try and is swallowed, so var
        /// keeps its previous value.
        /// </summary>
        private static void LoadDouble(XmlAttribute attr, ref double var)
        {
            try
            {
                var = XmlConvert.ToDouble(attr.InnerXml);
            }
            catch
            {
            }
        }
        private static void LoadBoolean(XmlAttribute attr, ref bool var)
        {
            try
            {
                var = XmlConvert.ToBoolean(attr.InnerXml);
            }
            catch
            {
            }
        }
        public void Save(XmlElement rootElement)
        {
            XmlElement xmlStage = rootElement.OwnerDocument.CreateElement("SwitchingStage");
            xmlStage.SetAttribute("Cf", XmlConvert.ToString(m_ReqCf));
            xmlStage.SetAttribute("QTurnOff", XmlConvert.ToString(m_ReqQTurnOff));
            XmlElement xmlPMOSSelection = xmlStage.OwnerDocument.CreateElement("PMOS_Selection");
            xmlPMOSSelection.SetAttribute("Ta", XmlConvert.ToString(m_Ta));
            xmlPMOSSelection.SetAttribute("TjMax", XmlConvert.ToString(m_TjMax));
            xmlPMOSSelection.SetAttribute("QLossMaxPer", XmlConvert.ToString(m_ReqQLossMaxPer));
            xmlPMOSSelection.SetAttribute("AutoSelectPMOS", XmlConvert.ToString(m_AutoSelectPMOS));
            // The device name is written only in manual mode, because auto mode selects the device
            // again after loading.
            if (!m_AutoSelectPMOS)
                xmlPMOSSelection.SetAttribute("PMOS", Q.Name);
            xmlStage.AppendChild(xmlPMOSSelection);
            rootElement.AppendChild(xmlStage);
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // The clone shares the same PMOS reference and always gets a live Updater, even if the
            // original is between BeginUpdate and EndUpdate.
            L6569SwitchingStage clone = (L6569SwitchingStage)this.MemberwiseClone();
            clone.m_updater = new Updater(clone);//cannot clone updater
            return clone;
        }

        #endregion

        #region Circuit Parameters

        private double VSource
        {
            get
            {
                // Evaluates to 292 / 20 = 14.6.
                return ((double)292) / 20;
            }
        }

        // on resistance – high side MOSFET : RdsOn_HS = 28Ω (typ.)
        private double RdsOn_HS
        {
            get
            {
                return 28;
            }
        }

        // on resistance – low side MOSFET : RdsOn_LS = 50Ω (typ.)
        private double RdsOn_LS
        {
            get
            {
                return 50;
            }
        }

        private double Idr_sink
        {
            get
            {
                return 270 * 1e3;
            }
        }
        #endregion

        #region Properties

        #region Variable Properties

        #region Required parameters
        public double Cf
        {
            get
            {
                return m_ReqCf;
            }
        }

        public double Rf
        {
            get
            {
                return m_Rf;
            }
        }

        public double Rq
        {
            get
            {
                return m_Rq;
            }
            set
            {
                // This bypasses m_updater, so it runs even during a batch; the requirement becomes
                // the turn-off time that the rounded resistor actually gives.
                m_Rq = RStdValues.Round(value);
                UpdateTurnOff();
            }
        }

        public double RqMin
        {
            get
            {
                // RqMin and RqMax are the standard gate resistances the current Q suggests for 50
                // ns and 500 ns turn-off.
                return CalculateRgate(50 * 1e-9);
            }
        }

        public double RqMax
        {
            get
            {
                return CalculateRgate(500 * 1e-9);
            }
        }

        public PMOS Q
        {
            get
            {
                return m_Q;
            }
            set
            {
                // Assigning the device already selected does nothing; any other change, including
                // null, resets ReqQTurnOff to defQTurnOff, which recomputes Rq through the
                // updater.
                if (m_Q == value && value != null)
                    return;
                m_Q = (value != null) ? value : null_Q;
                ReqQTurnOff = defQTurnOff;
            }
        }

        public double fosc
        {
            get
            {
                return ((double)1) / (fosc_coff * Rf * Cf);
            }
        }

        public double QTurnOn
        {
            get
            {
                return Q.TurnOn_time(Rq, VSource, RdsOn_HS);
            }
        }

        public double QTurnOff
        {
            get
            {
                return Q.TurnOff_time(Rq, VSource, RdsOn_LS);
            }
        }

        public double QTurnOffMin
        {
            get
            {
                // Rounding to 9 decimals keeps nanosecond resolution, because the times are in
                // seconds.
                return Math.Round(Q.TurnOff_time(RqMin, VSource, RdsOn_LS), 9);
            }
        }

        public double QTurnOffMax
        {
            get
            {
                return Math.Round(Q.TurnOff_time(RqMax, VSource, RdsOn_LS), 9);
            }
        }

        /// <summary>
        /// This property is write-only; Cf reads back the same field.
        /// </summary>
        public double ReqCf
        {
            set
            {
                m_ReqCf = value;
                m_updater.UpdateFrequencySettingParts();
            }
        }

        public double Reqfosc
        {
            get
            {
                return m_Reqfosc;
            }
            set
            {
                m_Reqfosc = value;
                m_updater.UpdateFrequencySettingParts();
            }
        }

        public double ReqQTurnOff
        {
            get
            {
                return m_ReqQTurnOff;
            }
            set
            {
                m_ReqQTurnOff = value;
                // The value read back afterwards can differ from the one set, because UpdateRq
                // overwrites it with the actual turn-off time.
                m_updater.UpdateRq();
            }
        }
        public void UpdateTurnOff()
        {
            // For example, 70.43 ns (7.043e-8 s) is stored as 70 ns.
            m_ReqQTurnOff = Math.Round(QTurnOff, 9);
        }
        #endregion

        public double ReqQLossMaxPer
        {
            get
            {
                return m_ReqQLossMaxPer;
            }
            set
            {
                // Calls SelectPMOS directly rather than through m_updater, so the selection runs
                // even during a batch.
                if (m_ReqQLossMaxPer != value)
                {
                    m_ReqQLossMaxPer = value;
                    SelectPMOS();
                }
            }
        }

        public double Plamp
        {
            get
            {
                return m_Plamp;
            }

            set
            {
                if (m_Plamp != value)
                {
                    m_Plamp = value;
                    m_updater.SelectPMOS();
                }
            }
        }

        public bool AutoSelectPMOS
        {
            get
            {
                return m_AutoSelectPMOS;
            }
            set
            {
                if (m_AutoSelectPMOS != value)
                {
                    m_AutoSelectPMOS = value;
                    m_updater.SelectPMOS();
                }
            }
        }

        public double Ta
        {
            get
            {
                return m_Ta;
            }
            set
            {
                if (m_Ta != value)
                {
                    m_Ta = value;
                    m_updater.SelectPMOS();
                }
            }
        }

        public double TjMax
        {
            get
            {
                return m_TjMax;
            }
            set
            {
                if (m_TjMax != value)
                {
                    m_TjMax = value;
                    m_updater.SelectPMOS();
                }
            }
        }

        public double PLossMax
        {
            get
            {
                // With the defaults, 18 W × 0.025 = 0.45 W.
                return Math.Round(Plamp * ReqQLossMaxPer, 3);
            }
            set
            {
                if (PLossMax != value)
                {
                    // For example, 0.5 W at 18 W gives 0.0278, which reads back as 0.5 W; when the
                    // ratio changes, the selection runs here and then again through m_updater.
                    ReqQLossMaxPer = Math.Round(value / Plamp, 4);
                    m_updater.SelectPMOS();
                }
            }
        }

        public double Pq_r
        {
            get
            {
                return m_Pq_r;
            }
            set
            {
                if (m_Pq_r != value)
                {
                    m_Pq_r = value;
                    m_updater.SelectPMOS();
                }
            }
        }

        public double Iq_rms
        {
            get
            {
                return m_Iq_rms;
            }
            set
            {
                if (m_Iq_rms != value)
                {
                    m_Iq_rms = value;
                    m_updater.SelectPMOS();
                }
            }
        }
        #endregion

        #region Constant Parameters

        public bool IsNullPMOSSelected()
        {
            return Q == null_Q;
        }

        internal PMosOP PMosOP
        {
            get
            {
                if (!IsNullPMOSSelected())
                    return GetPMosOP(Q);
                else
                    return null;
            }
        }

        /// <summary>
        /// Works out the junction temperature and loss first without a heatsink, leaving Rtca as
        /// NaN. If that fails the limits, it finds the largest case-to-ambient thermal resistance
        /// that keeps the junction within both TjMax and the temperature allowed by the loss limit.
        /// A value of 1 or less rejects the device with null; otherwise Tj and Pq are recomputed
        /// with that resistance plus the junction-to-case resistance.
        /// </summary>
        internal PMosOP GetPMosOP(PMOS pMos)
        {
            double Ta = this.Ta;
            double TjMax = this.TjMax;
            double Iq_rms = this.Iq_rms;
            double Pq_r = this.Pq_r;
            double PLossMax = this.PLossMax;

            PMosOP op = new PMosOP(pMos);

            op.Tj = pMos.Tj(Ta, Pq_r, Iq_rms);
            op.Pq = pMos.Pq(op.Tj, Pq_r, Iq_rms);
            op.Rtca = double.NaN;
            if (!((Ta < op.Tj) && (op.Tj <= TjMax) && (op.Pq <= PLossMax)))
            {
                double Tj_pMax = pMos.Tj_pMax(PLossMax, Pq_r, Iq_rms);
                op.Rtca = pMos.Rtca_max(Ta, Pq_r, Iq_rms, Math.Min(TjMax, Tj_pMax));
                if (op.Rtca <= 1)
                {
                    return null;
                }
                op.Tj = pMos.Tj_Rtja(Ta, Pq_r, Iq_rms, op.Rtca + pMos.Rtjc);
                op.Pq = pMos.Pq(op.Tj, Pq_r, Iq_rms);
            }
            return op;
        }

        public string PMosRating
        {
            get
            {
                try
                {
                    // With no device selected PMosOP is null; the resulting exception is caught
                    // and an empty string is returned.
                    return PMosOP.ToString();
                }
                catch { }
                return "";
            }
        }

        #endregion
        #endregion

        #region Methods

        #region Formula Calculators

        private double CalculateRgate(double turnOff)
        {
            // Depends on the current Q, which is why Rq is recalculated after every device
            // selection.
            return RStdValues.Round(Q.RturnOff_Sugg(turnOff, VSource, RdsOn_LS));
        }
        #endregion

        #region Updaters

        private void UpdateParts()
        {
            UpdateFrequencySettingParts();
            SelectPMOS();
        }

        public void BeginUpdate()
        {
            m_updater = new NullUpdater();
        }
        public void EndUpdate()
        {
            m_updater = new Updater(this);
            UpdateParts();
        }

        private void UpdateFrequencySettingParts()
        {
            // Rounds 1/(k·Reqfosc·Cf) to a standard resistor value, so fosc can then differ
            // slightly from Reqfosc.
            m_Rf = RStdValues.Round(((double)1) / (fosc_coff * Reqfosc * Cf));
        }

        private void SelectPMOS()
        {
            if (AutoSelectPMOS)
            {
                List<PMosOP> pMosLossMap = new List<PMosOP>();

                foreach (PMOS pMos in PmosDB.SortedPMos)
                {
                    PMosOP nop = GetPMosOP(pMos);
                    if (nop != null)
                        pMosLossMap.Add(nop);
                }
                // Devices that need no heatsink come first; among those that do, a larger Rtja
                // ranks earlier; remaining ties follow the database comparison.
                pMosLossMap.Sort(delegate(PMosOP a, PMosOP b)
                {
                    if (a.UseDissipator != b.UseDissipator)
                        return a.UseDissipator ? 1 : -1;
                    else
                    {
                        if (a.UseDissipator)
                        {
                            if (a.Rtja < b.Rtja)
                                return 1;
                            if (a.Rtja > b.Rtja)
                                return -1;
                        }
                    }
                    return PmosDB.Compare(a.m_pMos, b.m_pMos);
                });
                // If no device passes, Q becomes null, which the setter turns into the placeholder
                // device.
                Q = (pMosLossMap.Count > 0) ? pMosLossMap[0].m_pMos : null;
            }
            // Runs in both modes, so in manual mode only Rq and the turn-off time are refreshed.
            UpdateRq();
        }

        private void UpdateRq()
        {
            // Order matters: Rq comes from the requirement, and then the requirement is replaced
            // by the turn-off time that Rq produces.
            m_Rq = CalculateRgate(ReqQTurnOff);
            UpdateTurnOff();
        }
        #endregion

        #endregion

    }
}

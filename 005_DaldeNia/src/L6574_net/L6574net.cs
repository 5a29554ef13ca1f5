/*
 * Computes component values for an L6574-based lamp switching stage from preheating and run
 * frequencies, ignition voltage and lamp power, and picks a power MOSFET for it. The constructor
 * stores these inputs and calls UpdateValues, which derives Cpre, Rign, Rpre, Ren2_3 and Ren2_5 in
 * that order. Load and Save persist a SwitchingStage XML element, and Load ends with the same
 * recalculation. Device choice runs through GetPMosOP, which rates thermal operating points using
 * Ta, Pq_r and Iq_rms from a shared provider and TjMax and PLossMax held locally. UpdatePMos ranks
 * the candidates with the am comparison and then recomputes the gate resistor from the required
 * turn-off time.
 */
using System;
using System.Collections.Generic;
using PMos;

namespace L6574_net
{
    /// <summary>
    /// Implementa i calcoli dello stadio di commutazione per circuiti elettronici
    /// dedicati all'accensione delle lampade da scarica L6574
    /// </summary>
    public class L6574net : ICloneable, IPMosSelectionData
    {
        /// <summary>
        /// VSource and the two RdsOn values feed the device's switching-time models: the high-side
        /// resistance is used for turn-on, and the low-side one for turn-off and for the suggested
        /// gate resistor.
        /// </summary>
        private const double VSource_L6574 = 13.5;
        private const double RdsOn_HS_L6574 = 28;
        private const double RdsOn_LS_L6574 = 15;
        private const double Ven = 0.6;

        /// <summary>
        /// Placeholder held whenever no real device is chosen; IsNullPMOSSelected compares by
        /// reference, so only this exact instance counts as none.
        /// </summary>
        private static readonly PMOS null_Q = new PMOS("undefined", "undefined", 600, 2, 62.5, 1.78, 67, 510, 820, 6, 4.3, 14.5);

        /// <summary>
        /// Shared source of Ta, Pq_r and Iq_rms; the Ta setter writes into it, so every holder of
        /// the same provider sees the change.
        /// </summary>
        private IBASE_PMosSelData Global_PMosSelDataProvider;
        public L6574net(double preFreq, double ignFreq, double Vign, double PLamp, IBASE_PMosSelData pmosSelDataProvider)
        {
            this.Global_PMosSelDataProvider = pmosSelDataProvider;
            UpdateValues(preFreq, ignFreq, Vign, PLamp);

            this.m_Q = null_Q;
            // Must follow UpdateValues, which sets m_Plamp first, because the percent setter
            // multiplies by PLamp; for example PLamp 40 gives PLossMax 40*1.5/100 = 0.6.
            this.PLossMax_Perc = 1.5;
        }
        /// <summary>
        /// Lamp power keeps its previous value; all resistor and capacitor values are recomputed
        /// from the new inputs.
        /// </summary>
        public void UpdateValues(double preFreq, double ignFreq, double Vign)
        {
            this.m_Fph = preFreq;
            this.m_Frun = ignFreq;
            this.m_Vign = Vign;
            UpdateValues();
        }
        public void UpdateValues(double preFreq, double ignFreq, double Vign, double pLamp)
        {
            this.m_Plamp = pLamp;
            UpdateValues(preFreq, ignFreq, Vign);
        }

        #region public data methods
        /// <summary>
        /// A missing SwitchingStage node leaves everything unchanged and skips recalculation;
        /// absent or unparsable attributes keep their current values because LoadDouble swallows
        /// the exception.
        /// </summary>
        public void Load(System.Xml.XmlNode xmlRoot)
        {
            System.Xml.XmlNode xmlStage = xmlRoot.SelectSingleNode("child::SwitchingStage");
            if (xmlStage == null)
            {
                return;
            }
            LoadDouble(xmlStage.Attributes["PreheatingTime"], ref ReqPreheatingTime);
            LoadDouble(xmlStage.Attributes["Cf"], ref Cf);
            LoadDouble(xmlStage.Attributes["QTurnOff"], ref m_turnOff);

            LoadPMOS(xmlStage);

            UpdateValues();
        }
        void LoadPMOS(System.Xml.XmlNode xmlStage)
        {
            System.Xml.XmlNode xmlStagePMOS = xmlStage.SelectSingleNode("child::PMOS_Selection");
            if (xmlStagePMOS == null)
            {
                //if PMOS selection data does not exist, use default selections... do not load.
                return;
            }

            // Ta is a property and cannot be passed by ref, so a temporary carries the current
            // value in and the result is written back to the shared provider.
            double tempTa = Ta;
            LoadDouble(xmlStagePMOS.Attributes["Ta"], ref tempTa);
            Ta = tempTa;
            LoadDouble(xmlStagePMOS.Attributes["TjMax"], ref m_TjMax);
            // QLossMax is stored as the absolute loss limit, not as a percentage of lamp power.
            LoadDouble(xmlStagePMOS.Attributes["QLossMax"], ref m_PLossMax);

            LoadBoolean(xmlStagePMOS.Attributes["AutoSelectPMOS"], ref m_AutoSelectPMOS);
            // With auto-selection on, the saved device name is ignored and Q is left as it is.
            if (!m_AutoSelectPMOS)
            {
                System.Xml.XmlAttribute attrib = xmlStagePMOS.Attributes["PMOS"];
                if (attrib != null)
                {
                    // Matched by exact name and written to the field directly, so the Q setter's
                    // rounding is not applied. With no match UpdatePMos runs, and since
                    // auto-selection is off on this path it keeps the current Q and only
                    // recomputes Rg.
                    PMOS pmos = PmosDB.SortedPMos.Find(device => device.Name == attrib.Value);
                    if (pmos != null)
                    {
                        this.m_Q = pmos;
                    }
                    else
                    {
                        UpdatePMos();
                    }
                }
            }
        }
        /// <summary>
        /// Reading InnerXml of a null attribute throws, and the empty catch turns that, like a
        /// malformed number, into keeping the old value.
        /// </summary>
        static void LoadDouble(System.Xml.XmlAttribute attr, ref double var)
        {
            try
            {
                var = System.Xml.XmlConvert.ToDouble(attr.InnerXml);
            }
            catch
            { }
        }
        static void LoadBoolean(System.Xml.XmlAttribute attr, ref bool var)
        {
            try
            {
                var = System.Xml.XmlConvert.ToBoolean(attr.InnerXml);
            }
            catch
            { }
        }

        /// <summary>
        /// Uses the same element and attribute names Load reads; the device name is written only
        /// when auto-selection is off, the only case in which Load reads it.
        /// </summary>
        public void Save(System.Xml.XmlElement rootElement)
        {
            System.Xml.XmlElement elemental = rootElement.OwnerDocument.CreateElement("SwitchingStage");
            elemental.SetAttribute("PreheatingTime", System.Xml.XmlConvert.ToString(this.ReqPreheatingTime));
            elemental.SetAttribute("Cf", System.Xml.XmlConvert.ToString(this.Cf));
            elemental.SetAttribute("QTurnOff", System.Xml.XmlConvert.ToString(this.m_turnOff));

            System.Xml.XmlElement psel = elemental.OwnerDocument.CreateElement("PMOS_Selection");
            psel.SetAttribute("Ta", System.Xml.XmlConvert.ToString(this.Ta));
            psel.SetAttribute("TjMax", System.Xml.XmlConvert.ToString(this.TjMax));
            psel.SetAttribute("QLossMax", System.Xml.XmlConvert.ToString(this.m_PLossMax));
            psel.SetAttribute("AutoSelectPMOS", System.Xml.XmlConvert.ToString(this.m_AutoSelectPMOS));
            if (!m_AutoSelectPMOS)
                psel.SetAttribute("PMOS", this.Q.Name);
            elemental.AppendChild(psel);

            rootElement.AppendChild(elemental);
        }
        #endregion

        #region private data variables
        private double m_TjMax = 130;
        private double m_PLossMax = 0.5;

        /// <summary>
        /// Public fields, so writing them directly does not recompute anything; UpdateValues has to
        /// be called afterwards.
        /// </summary>
        public double m_Fph, m_Frun, m_Vign;
        private double m_Plamp;
        private double m_Rg = 22;

        public double ReqPreheatingTime = 1;//seconds
        /// <summary>
        /// Cf enters every frequency and resistor formula, so a change needs UpdateValues, which
        /// Load performs.
        /// </summary>
        public double Cpre = 1, Cf = 470;
        public double Rign, Rpre;
        public double Ren2_3;
        /// <summary>
        /// The constructor replaces this default through UpdateValues.
        /// </summary>
        public double Ren2_5 = 6.8;

        /// <summary>
        /// Nanoseconds; UpdateRg converts ReqQTurnOff to seconds with the factor 1e-9.
        /// </summary>
        double m_turnOn = 70;   //nsec
        double m_turnOff = 70;  //nsec
        bool m_AutoSelectPMOS = true;
        PMOS m_Q = null;
        double m_PMOSmaxPonPerc = 3.5; //percent per quantity dependent on Lamp power.
        #endregion

        #region private methods
        /// <summary>
        /// Orders candidates so devices without a dissipator come first; among those needing one,
        /// the larger Rtja comes first. Remaining ties fall back to PmosDB.Compare, so lst[0] after
        /// sorting is the device picked.
        /// </summary>
        static Comparison<PMosOP> am = delegate(PMosOP a, PMosOP b)
            {
                if (a.UseDissipator != b.UseDissipator)
                    if (!a.UseDissipator) return -1;
                    else return 1;
                if (a.UseDissipator)
                {
                    if (a.Rtja < b.Rtja) return 1;
                    if (a.Rtja > b.Rtja) return -1;
                }
                return PmosDB.Compare(a.m_pMos, b.m_pMos);
            };
        #endregion

        #region public properties
        public IPMosSelectionData PMosSelDataProvider
        {
            get { return this; }
        }

        /// <summary>
        /// Example: PLamp 40 and a set of 1.5 gives PLossMax 0.6, and get returns 0.6/40*100 = 1.5.
        /// With PLamp zero the getter divides by zero.
        /// </summary>
        public double PLossMax_Perc
        {
            get { return PLossMax / PLamp * 100; }
            set { PLossMax = PLamp * value / 100; }
        }
        public double PLamp { get { return this.m_Plamp; } }

        /// <summary>
        /// Get the actual preheating frequency set with
        /// the given Rpre and Rign values.
        /// </summary>
        public double ActualPreheatingFreq { get { return 1.41e6 * (Rpre + Rign) / (Rpre * Rign * Cf); } }
        /// <summary>
        /// Get the actual running frequency set with
        /// the given Rpre and Rign values.
        /// </summary>
        public double ActualRunFreq { get { return 1.41e6 / (Rign * Cf); } }
        /// <summary>
        /// Inverse of Cpre_min: the factor 1.5 maps capacitance to time, so a requested 1 s gives
        /// Cpre_min 0.667, and this reports 1.5 times whatever Cpre was chosen.
        /// </summary>
        public double PreheatingTime { get { return 1.5 * Cpre; } }

        Boolean m_onForceCpre = true;
        public Boolean onForceCpre { get { return m_onForceCpre; } set { m_onForceCpre = value; } }
        #region voltage
        public double IgnitionVoltage { get { return m_Vign; } }
        #endregion
        #region capacitor
        public double Cpre_min { get { return ReqPreheatingTime / 1.5; } }
        #endregion
        #region resistor

        /// <summary>
        /// Inverse of ActualRunFreq. Example: Cf 470 and m_Frun 30 give 1.41e6/14100 = 100, and
        /// Rign 100 fed back into ActualRunFreq yields 30.
        /// </summary>
        public double Rign_sugg { get { return 1.41e6 / (Cf * m_Frun); } }


        /// <summary>
        /// Rpre acts in parallel with Rign during preheat and supplies the frequency difference.
        /// With Fph 60, Frun 30 and Cf 470 this gives 100, and ActualPreheatingFreq with both at
        /// 100 gives 1.41e6*200/(10000*470) = 60. A positive value needs m_Fph greater than m_Frun.
        /// </summary>
        public double Rpre_sugg { get { return 1.41e6 / (Cf * (m_Fph - m_Frun)); } }
        /// <summary>
        /// Gate Resistor value
        /// previous name: Rg
        /// </summary>
        public double Rg { 
            get { return m_Rg; }
            // Every assignment is snapped to the standard series, so a read can differ from what
            // was written.
            set { m_Rg = Lighting_Solution.RStdValues.Round(value); }
        }
        /// <summary>
        /// Gate Resistor high side value.
        /// </summary>
        public double Rgh { get { return this.Rg; } }
        /// <summary>
        /// Gate Resistor low side value.
        /// </summary>
        public double Rgl { get { return this.Rg; } }
        public double Cboot { get { return 100; } }
        public double Ren1_1 { get { return 390; } }
        public double Ren1_2 { get { return 20; } }
        public double Ren1_3 { get { return 6.8; } }
        public double Cen1 { get { return 0.47; } }
        public double Ren2_1 { get { return 750; } }
        public double Ren2_2 { get { return 750; } }
        public double Ren2_3_min //in MOhm, the value must be GREATER than this value!
        {
            // Equals 18000/(5*Vign - 12); for example Vign 6 gives 1000. The denominator is
            // positive only for Vign above 2.4.
            get { return 2 * (Ren2_1 + Ren2_2) * 6 / (5 * m_Vign - 6 - 6); }
        }
        public double Ren2_4 { get { return 1; } }
        public double Ren2_5_sugg //in MOhm
        {
            get
            {
                double Ren2_1_2 = Ren2_1 + Ren2_2;
                // Reads the current Ren2_3, so UpdateValues sets Ren2_3 first. At Ren2_3 equal to
                // Ren2_3_min the Asin argument is exactly 0.5 (Vign 6, Ren2_3 1000:
                // 0.2*2500*6/6000 = 0.5, x = π/6); a larger Ren2_3 lowers it, and an argument
                // above 1 would make Asin return NaN.
                double x = Math.Asin(0.2 * (Ren2_1_2 + Ren2_3) * 6 / (Ren2_3 * m_Vign));
                double num = PiGreco * 6 * (Ren2_1_2 * (Ren2_3 + Ren2_4) + Ren2_3 * Ren2_4);
                double den = 10 * Ren2_3 * m_Vign * Math.Cos(x) + (Ren2_1_2 + Ren2_3) * (2 * x - PiGreco) * 6;
                return num / den;
            }
        }

        public double Cen2 { get { return 330; } }
        public String Den2 { get { return "BAT48"; } }

        /// <summary>
        /// Snubber of D2
        /// </summary>
        public double Csnub { get { return 680; } }
        /// <summary>
        /// Supply path
        /// </summary>
        public double Cvs { get { return 100; } }
        public double Csupply { get { return 4.7; } }
        /// <summary>
        /// predissiption
        /// </summary>
        public double Rvb_1 { get { return 47; } }
        public double Cvb { get { return 4.7; } }
        public double Rvb_2 { get { return 10; } }
        public int Dz_vb { get { return 14; } }
        public String Dsupply { get { return "BAT48"; } }

        /// <summary>
        /// The selected Mos power.
        /// </summary>
        public PMOS Q
        {
            get { return m_Q; }
            set
            {
                // Reassigning the same real device does nothing, and null becomes the placeholder,
                // so Q is never null after construction. Each change re-applies whole-nanosecond
                // rounding to m_turnOff.
                if ((m_Q == value) && (value != null)) return;
                m_Q = (value != null) ? value : L6574net.null_Q;
                ReqQTurnOff = m_turnOff;
            }
        }
        public Boolean IsNullPMOSSelected() { return Q == L6574net.null_Q; }

        /// <summary>
        /// PMOS Turn On time. Current won't be written into database.
        /// </summary>
        public double PMOS_TOn
        {
            get { return m_turnOn; }
            set
            {
                m_turnOn = Math.Round(value,0);
            }
        }
        /// <summary>
        /// PMOS Turn On time.
        /// </summary>
        public double QTurnOn { get { return Math.Round(Q.TurnOn_time(Rg, VSource_L6574, RdsOn_HS_L6574) * 1e9, 0); } }

        /// <summary>
        /// The off time required to the power stage to mantain its transition big as required
        /// then when its power in Pon, the mos doesn't explode
        /// </summary>
        public double ReqQTurnOff
        {
            get { return m_turnOff; }
            set
            {
                m_turnOff = Math.Round(value, 0);
            }
        }
        /// <summary>
        /// PMOS Turn Off time.
        /// </summary>
        public double QTurnOff { get { return Math.Round(Q.TurnOff_time(Rg, VSource_L6574, RdsOn_LS_L6574) * 1e9, 0); } }


        public double PMOSmaxPonPerc
        { 
            get{ return m_PMOSmaxPonPerc;   }
            set
            {
                m_PMOSmaxPonPerc = Math.Round(value, 1);
            }
        }
        /// <summary>
        /// This is the max static dissipation that the pmos can reach. I fdissipation is less then
        /// considers lambda(TJ, Tambient) that must not be lower than 1.1, if this happen dissipation will works
        /// but the device can'be controlled: it can change its resistence of drain-source terminals
        /// quickly.
        /// </summary>
        public double PMOSmaxPon
        { 
            // Example: 3.5 % of PLamp 40 gives 1.4, rounded to three decimals.
            get{ return Math.Round((m_PMOSmaxPonPerc * PLamp / 100), 3);    } 
        }
        public Boolean AutoSelectPMOS
        {
            get { return m_AutoSelectPMOS; }
            set { m_AutoSelectPMOS = value; }
        }
        #endregion
        #endregion public properties
        #region public ICloneable
        #region public ICloneable members
        /// <summary>
        /// Create a shallow copy of this obejct.
        /// </summary>
        /// <returns>The new object created.</returns>
        public object Clone()
        {
            // Shallow: the clone shares the provider and the device instance, so setting Ta on the
            // clone also changes the Ta the original reads.
            L6574net ret = (L6574net)this.MemberwiseClone();
            return ret;
        }
        #endregion
        #endregion
        #region  public Update Methods
        public void UpdateCpre()
        { Cpre = Lighting_Solution.CapStdValues.Ceil(this.Cpre_min); }
        public void UpdateRign()
        { Rign = Lighting_Solution.RStdValues.Round(this.Rign_sugg); }
        public void UpdateRpre()
        { Rpre = Lighting_Solution.RStdValues.Round(this.Rpre_sugg); }
        /// <summary>
        /// The required turn-off time in ns is converted to seconds and passed with the low-side
        /// RdsOn; the result is snapped again by the Rg setter.
        /// </summary>
        public void UpdateRg()
        { Rg = Lighting_Solution.RStdValues.Round(Q.RturnOff_Sugg(ReqQTurnOff*1e-9, VSource_L6574, RdsOn_LS_L6574)); }
        /// <summary>
        /// Ren2_3 must be set before Ren2_5 because Ren2_5_sugg reads it; the device and Rg are not
        /// touched here.
        /// </summary>
        public void UpdateValues()
        {
            UpdateCpre();
            UpdateRign();
            UpdateRpre();
            Ren2_3 = Lighting_Solution.RStdValues.Ceil(this.Ren2_3_min);
            Ren2_5 = Lighting_Solution.RStdValues.Round(this.Ren2_5_sugg);
        }
        /// <summary>
        /// Null while the placeholder is selected; PMosRating relies on catching the resulting
        /// exception.
        /// </summary>
        internal PMosOP PMosOP
        {
            get
            {
                if (!IsNullPMOSSelected())
                    return GetPMosOP(Q);
                return null;
            }
        }

        /// <summary>
        /// Runs only with auto-selection on. Every database device goes through GetPMosOP, rejected
        /// ones (null) are dropped, and the sorted list's first entry wins. An empty list assigns
        /// null, which the Q setter turns into the placeholder. Rg is recomputed in both modes.
        /// </summary>
        public void UpdatePMos()
        {
            if (m_AutoSelectPMOS)
            {
                List<PMosOP> lst = new List<PMosOP>();
                PMosOP op;
                foreach (PMOS pMos in PmosDB.SortedPMos)
                {
                    op = GetPMosOP(pMos);
                    if (op != null) lst.Add(op);
                }
                lst.Sort(am);

                this.Q = (lst.Count > 0) ? lst[0].m_pMos : null;
            }
            UpdateRg();
        }

        internal PMosOP GetPMosOP(PMOS pMos) //Internal method not checking Null PMOS.
        {
            // Read through PMosSelDataProvider, which is this object: Ta, Pq_r and Iq_rms come
            // from the shared provider, while TjMax and PLossMax are local.
            double Ta = this.PMosSelDataProvider.Ta;
            double TJMax = this.PMosSelDataProvider.TjMax;
            double Iq_rms = this.PMosSelDataProvider.Iq_rms;
            double Pq_r = this.PMosSelDataProvider.Pq_r;
            double PLMax = PMosSelDataProvider.PLossMax;

            PMosOP ret = new PMosOP(pMos);
            // First pass without an added heat sink; Rtca stays NaN when this pass meets every
            // limit.
            ret.Tj = pMos.Tj(Ta, Pq_r, Iq_rms);
            ret.Pq = pMos.Pq(ret.Tj, Pq_r, Iq_rms);
            ret.Rtca = Double.NaN;
            // OK is true when the first pass fails any limit: Tj not above Ta, Tj above TJMax, or
            // Pq above PLMax. A NaN in any comparison also makes it true.
            Boolean OK = (!(Ta < ret.Tj) || !(ret.Tj <= TJMax) || !(ret.Pq <= PLMax));
            if (OK)
            {
                // The allowed Tj is the lower of TJMax and the temperature at which loss reaches
                // PLMax. If the largest case-to-ambient resistance that holds it is 1 or less, the
                // device is rejected and drops out of UpdatePMos.
                double TjA = pMos.Tj_pMax(PLMax, Pq_r, Iq_rms);
                ret.Rtca = pMos.Rtca_max(Ta, Pq_r, Iq_rms, Math.Min(TJMax, TjA));
                if (ret.Rtca <= 1) return null;
                // Tj and Pq are recomputed with the total resistance Rtca + Rtjc.
                ret.Tj = pMos.Tj_Rtja(Ta, Pq_r, Iq_rms, ret.Rtca + pMos.Rtjc);
                ret.Pq = pMos.Pq(ret.Tj, Pq_r, Iq_rms);
            }
            return ret;
        }
        #endregion
#region IPowerDataSelection Implementation
        /// <summary>
        /// Returns the PMOS characteristics as a pretty string.
        /// </summary>
        public String PMosRating
        {
            // Returns an empty string while the placeholder is selected or when formatting throws.
            get { try { return this.PMosOP.ToString(); } catch { } return ""; }
        }
        public double TjMax { get { return this.m_TjMax; } set { this.m_TjMax = value; } }
        public double PLossMax { get { return this.m_PLossMax; } set { this.m_PLossMax = value; } }
        public double Ta
        {
            // Ta lives in the shared provider, yet Save and Load persist it with this stage.
            get { return Global_PMosSelDataProvider.Ta; }
            set { Global_PMosSelDataProvider.Ta = value; }
        }
        public double Pq_r
        {
            get { return Global_PMosSelDataProvider.Pq_r; }
        }

        public double Iq_rms
        {
            get { return Global_PMosSelDataProvider.Iq_rms; }
        }
#endregion
        /// <summary>
        /// Used only by Ren2_5_sugg.
        /// </summary>
        const double PiGreco = Math.PI;
    }
}

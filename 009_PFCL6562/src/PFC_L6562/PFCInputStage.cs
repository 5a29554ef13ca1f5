/*
 * Sizes the external parts of a boost power-factor-correction input stage from the mains range,
 * output voltage and power, and picks a power MOSFET from PmosDB for it. Each input setter writes
 * its field and then calls the Update* helpers that depend on it. Each helper rounds a computed
 * limit to a standard resistor or capacitor value and writes a component field. DesignInductor
 * then rebuilds the inductor design, and SelectPMOS re-rates the devices and recomputes Rg.
 * Derived quantities such as Vout, FswMin and ILboostMax are read back from the rounded parts, so
 * later steps see achieved values rather than requests. UpdateParts runs the whole chain in
 * dependency order after construction and after Load, and Save writes the same attributes Load
 * reads.
 */
using System.Xml;
using System.Collections.Generic;
using HelpServices;
using System;
using PMos;
using Lighting_Solution;
namespace PFC_L6562
{
    /// <summary>
    /// Calcolo stadio di ingresso boost PFC
    /// </summary>
    public class PFCInputStage : ICloneable, IPMosSelData_PFC
    {
        #region Constants and definitions

        /// <summary>
        /// Converts RMS mains voltages and currents to peak values throughout, e.g. 264 V RMS ×
        /// SQRT2 ≈ 373.35 V peak.
        /// </summary>
        private const double SQRT2 = 1.4142135623730951;

        /// <summary>
        /// Divisor in Iin_max and Iin_rms_value, so the computed RMS input current is about 1%
        /// above Pin/Vin.
        /// </summary>
        private const double pfc = 0.99;

        //PMOS constants
        static readonly PMos.PMOS null_Q = new PMos.PMOS("undefined", "undefined", 600, 2, 62.5, 1.78, 67, 510, 820, 6, 4.3, 14.5);

        //Vin range
        private const double VinMinMin = 70.0;
        /// <summary>
        /// Clamp bounds used only by Load for VinMin; VinMax is clamped between the loaded VinMin
        /// (through VinMaxMin) and VinMaxMax.
        /// </summary>
        private const double VinMinMax = 300.0;

        private const double VinMaxMax = 335.0;

        //Fsw_min bounds
        public const double ReqFswMinMin = 15000.0;
        /// <summary>
        /// Bounds that Load applies to a loaded FswMin attribute; the ReqFswMin setter does not
        /// clamp.
        /// </summary>
        public const double ReqFswMinMax = 50000.0;

        //VinRipple/Vin_min ratio bounds
        public const double ReqVinRipplePerMin = 0.01;
        /// <summary>
        /// Load clamps VinRipplePer into this range, so a stored 0.2 becomes 0.1.
        /// </summary>
        public const double ReqVinRipplePerMax = 0.1;

        //Vout bounds
        public const double m_ReqVoutMax = 500.0;

        //Vout ripple/Vout ratio bounds
        public const double ReqVoutRipplePerMin = 0.01;
        /// <summary>
        /// Load clamps VoutRipplePer into this range before Cout is recomputed.
        /// </summary>
        public const double ReqVoutRipplePerMax = 0.1;

        //TurnOff required time bounds
        const double ReqTurnOffMin = 40.0e-9;
        /// <summary>
        /// Besides clamping a loaded QTurnOff, these bounds set the Rg range reported by RgMin and
        /// RgMax.
        /// </summary>
        const double ReqTurnOffMax = 800.0e-9;
        #endregion

        /// <summary>
        /// Largest Pq among the devices accepted by the last automatic SelectPMOS run, or PLossMax
        /// when none gave a positive value; manual mode leaves it unchanged.
        /// </summary>
        public double MaxPd;

        /// <summary>
        /// Never null in the shown code: both constructors start from null_Q, and the Q setter
        /// turns null into null_Q.
        /// </summary>
        PMos.PMOS m_Q;

        #region Components

        //Boost input capacitor
        double m_Cin = 470.0e-9;

        //Boost output capacitor
        double m_Cout = 75.0e-6;

        //Boost inductor
        double m_Lboost = 1.7e-3;

        //Output voltage divider
        double m_Rh_od_1 = 750e3;
        /// <summary>
        /// The high side of the output divider is two resistors of m_Rh_od_1 each; Vout and VoutOv
        /// both use 2 × m_Rh_od_1.
        /// </summary>
        double m_Rl_od = 9430.0;

        //comp capacitor
        double m_Ccmp = 1.0e-6;

        //input current sense multiplier 
        double m_Rh_id_1 = 900e3;
        /// <summary>
        /// As with the output divider, the multiplier divider's high side is 2 × m_Rh_id_1 in
        /// VMultMax.
        /// </summary>
        double m_Rl_id = 15.0e3;

        //Current sense resistor
        double m_Rs = 714.0e-3;

        //Zero crossing detector resistor
        double m_Rzcd = 68e3;

        //Gate Charge Resistor
        double m_Rg = 22;

        //Input Diodes
        //Boost diode
        string m_Dq1 = "BAT48";

        //Input current sense multiplier capacitor
        double m_Cmult = 10.0e-9;

        //VCC capacitor
        double m_Cvcc = 100.0e-9;

        //Enable and Multiplier Opamp Supply
        //High Side Input Voltage Sense
        double m_Rspl_1 = 120e3;

        //NTC Resistor (DIF020511-4)
        double m_NTC = 5;

        //boost diode
        Diode m_sel_diode = DiodeDB.items[1];

        /// <summary>
        /// Replaced by a new InductorDesign on every DesignInductor call, with the previous object
        /// passed in as its predecessor.
        /// </summary>
        InductorDim.InductorDesign m_inductor;

        #endregion

        #region Input parameteres

        //Vin min  V
        double m_VinMin = 85;

        //Vin Max
        double m_VinMax = 264;

        //Line frequency
        double m_line_freq = 50;

        //Power
        double m_Pout = 60;

        //Efficiency
        double m_effic = .95;

        //Minimum switching frequency
        double m_ReqFswMin = 25000;

        //Percent of the minimum Vin ripple
        double m_ReqVinRipplePer = 0.05;

        //Rectified Output Voltage
        double m_ReqVout = 400;

        //Percent of the Vout ripple
        double m_ReqVoutRipplePer = 0.05;

        /// <summary>
        /// Overvoltage margin that Rh_od_max divides by Iov_th; it therefore sets the divider
        /// resistance, not only the protection level.
        /// </summary>
        double m_ReqVoutOv = 60;

        /// <summary>
        /// Upper limit for the multiplier input; Rl_id_min divides it by ReqIRilMax, and Rh_id_min
        /// uses it at the VinMax peak.
        /// </summary>
        double m_ReqVMultMax = 2.5;

        /// <summary>
        /// Current limit for the multiplier divider; 2.5 V / 350 µA gives Rl_id_min ≈ 7.14 kΩ.
        /// </summary>
        double m_ReqIRilMax = 350.0e-6;

        /// <summary>
        /// Overwritten by UpdateZCDnet with 0.75 × TurnRatioMax whenever Vout or VinMax change, and
        /// copied into the inductor's N2_Ratio.
        /// </summary>
        double m_ReqTurnRatio = 11;

        /// <summary>
        /// Keeps the requested turn-off time; m_ReqTurnOff is replaced by the achieved time after
        /// Rg is rounded, and the Q setter restores the request from here.
        /// </summary>
        double DefReqTurnOff = 70.0e-9;

        /// <summary>
        /// Holds the turn-off time achieved with the current rounded Rg, since UpdateTurnOff
        /// recalculates it after every Rg change.
        /// </summary>
        double m_ReqTurnOff = 70.0e-9;

        /// <summary>
        /// Fraction of Pout allowed as transistor loss; PLossMax = Pout × this value, e.g. 60 W ×
        /// 0.03 = 1.8 W.
        /// </summary>
        double m_QLossMaxPer = 0.03;

        /// <summary>
        /// When true, SelectPMOS replaces Q with the best device in the database; when false, Q
        /// stays as set and only Rg is recomputed.
        /// </summary>
        bool m_AutoSelectPMOS = true;

        #endregion

        #region Operations

        public PFCInputStage(double vinMin, double vinMax, int vinFreq, double vOut, double pOut)
        {
            m_VinMin = vinMin;
            m_VinMax = vinMax;
            m_line_freq = vinFreq;
            m_ReqVout = vOut;
            // Rounded up to whole watts, e.g. 59.2 W becomes 60 W, so all later sizing uses the
            // integer value.
            m_Pout = Math.Ceiling(pOut);
            // Q must be non-null before UpdateParts, because SelectPMOS always ends in UpdateRg,
            // which calls into Q.
            m_Q = null_Q;
            // Goes through the PLossMax setter. When Pout × fraction equals the getter's value
            // rounded to mW (60 × 0.03 = 1.8), nothing happens. Otherwise it stores the fraction
            // rounded to four decimals and runs SelectPMOS.
            PLossMax = Pout*ReqQLossMaxPer;
            // Sizes every part from the inputs above, with the fields' initializer values for
            // whatever the constructor does not set.
            UpdateParts();
        }
        /// <summary>
        /// Fields keep their initializer defaults for any attribute missing from the XML; the
        /// default design is built first, so the inductor and device exist before Load.
        /// </summary>
        public PFCInputStage(System.Xml.XmlNode xmlDesignData)
        {
            m_Q = null_Q;
            UpdateParts();
            Load(xmlDesignData);
        }

        public void Load(System.Xml.XmlNode xmlDesignData)
        {
            // Looks only at a direct PFCStage child; when none exists, Load returns and every
            // value, including the inductor, stays unchanged.
            XmlNode xmlStage = xmlDesignData.SelectSingleNode("child::PFCStage");
            if (xmlStage == null)
                return;

            // Load writes fields directly instead of using the setters, so no recalculation fires
            // until UpdateParts at the end. A missing or unparsable attribute leaves the current
            // value, which is then clamped anyway.
            LoadDouble(xmlStage.Attributes["VinMin"], ref m_VinMin);
            m_VinMin = TrimValue(m_VinMin, VinMinMin, VinMinMax);
            LoadDouble(xmlStage.Attributes["VinMax"], ref m_VinMax);
            // VinMaxMin returns VinMin, so VinMin must be loaded and clamped first. A stored
            // VinMax below it is raised to VinMin.
            m_VinMax = TrimValue(m_VinMax, VinMaxMin, VinMaxMax);
            LoadDouble(xmlStage.Attributes["Pout"], ref m_Pout);
            m_Pout = TrimValue(m_Pout, 1.0, 200.0);
            LoadDouble(xmlStage.Attributes["Vout"], ref m_ReqVout);
            // The lower clamp depends on the VinMax loaded just above: for 264 V, ReqVoutMin =
            // round(373.35 × 1.05) = 392 V, so a stored 380 V becomes 392 V.
            m_ReqVout = TrimValue(m_ReqVout, ReqVoutMin, ReqVoutMax);
            LoadDouble(xmlStage.Attributes["FswMin"], ref m_ReqFswMin);
            m_ReqFswMin = TrimValue(m_ReqFswMin, ReqFswMinMin, ReqFswMinMax);
            LoadDouble(xmlStage.Attributes["VinRipplePer"], ref m_ReqVinRipplePer);
            m_ReqVinRipplePer = TrimValue(m_ReqVinRipplePer, ReqVinRipplePerMin, ReqVinRipplePerMax);
            LoadDouble(xmlStage.Attributes["VoutRipplePer"], ref m_ReqVoutRipplePer);
            m_ReqVoutRipplePer = TrimValue(m_ReqVoutRipplePer, ReqVoutRipplePerMin, ReqVoutRipplePerMax);
            LoadDouble(xmlStage.Attributes["VoutOv"], ref m_ReqVoutOv);
            // Clamped into [1, 100] through ReqVoutOvMin and ReqVoutOvMax.
            m_ReqVoutOv = TrimValue(m_ReqVoutOv, ReqVoutOvMin, ReqVoutOvMax);
            LoadDouble(xmlStage.Attributes["QTurnOff"], ref m_ReqTurnOff);
            m_ReqTurnOff = TrimValue(m_ReqTurnOff, ReqTurnOffMin, ReqTurnOffMax);
            // Stores the loaded time also as the default request, so a later change of Q restores
            // this value and not the constructor's 70 ns.
            DefReqTurnOff = m_ReqTurnOff;
            // Runs before the inductor is loaded and before UpdateParts; with a stored device name
            // that is not found, it already switches to automatic selection here.
            LoadPMOS(xmlStage);
            // UpdateParts afterwards rebuilds m_inductor through DesignInductor, passing the loaded
            // design as the previous one.
            m_inductor.Load(xmlStage);
            // Recomputes all parts from the loaded inputs. In automatic mode this also reselects
            // the transistor, and in every mode it recalculates Rg.
            UpdateParts();
        }

        private static double TrimValue(double Value, double Min, double Max)
        {
            // Clamps into [Min, Max]; if Min exceeds Max, the Max check runs last and returns Max.
            if (Value < Min)
                Value = Min;
            if (Value > Max)
                Value = Max;
            return Value;
        }

        void LoadPMOS(XmlNode xmlStage)
        {
            XmlNode xmlPMos = xmlStage.SelectSingleNode("child::PMOS_Selection");
            if (xmlPMos == null)
                return;
                // Ta and TjMax go to their backing fields, bypassing the setters, so no SelectPMOS
                // runs for them.
                LoadDouble(xmlPMos.Attributes["Ta"], ref _Ta);
                LoadDouble(xmlPMos.Attributes["TjMax"], ref _TjMax);
                LoadDouble(xmlPMos.Attributes["QLossMaxPer"], ref m_QLossMaxPer);
                LoadBoolean(xmlPMos.Attributes["AutoSelectPMOS"], ref m_AutoSelectPMOS);
                // When the flag ends up true, no device name is read; the selection happens in the
                // UpdateParts that Load runs afterwards. In manual mode without a PMOS attribute,
                // the current Q is kept.
                if (!m_AutoSelectPMOS)
                {
                    XmlAttribute attr = xmlPMos.Attributes["PMOS"];
                    if (attr != null)
                    {
                        // Matches by exact Name in the sorted database and returns the first
                        // device found, or null.
                        PMos.PMOS newPMos = PmosDB.SortedPMos.Find(delegate(PMos.PMOS device) { return device.Name == attr.Value; });
                        if (newPMos != null)
                        {
                            // Assigned to the field, not through Q, so the turn-off request is not
                            // reset here; the later UpdateParts still recalculates Rg for this
                            // device.
                            this.m_Q = newPMos;
                            return;
                        }
                        else
                        {
                            // An unknown device name falls back to automatic selection, and the
                            // flag is then saved as true.
                            m_AutoSelectPMOS = true;
                            SelectPMOS();
                        }
                    }
                }
        }

        /// <summary>
        /// Save the PFC stage parameters
        /// </summary>
        /// <param name="xmlDesignData"></param>
        public void Save(System.Xml.XmlNode xmlDesignData)
        {

            // Attribute names match those Load reads, so a saved stage reloads, subject to Load's
            // clamping. XmlConvert writes culture-independent numbers.
            XmlElement xmlStage = xmlDesignData.OwnerDocument.CreateElement("PFCStage");
            xmlStage.SetAttribute("VinMin", XmlConvert.ToString(m_VinMin));
            xmlStage.SetAttribute("VinMax", XmlConvert.ToString(m_VinMax));
            xmlStage.SetAttribute("Pout", XmlConvert.ToString(m_Pout));
            xmlStage.SetAttribute("Vout", XmlConvert.ToString(m_ReqVout));
            xmlStage.SetAttribute("FswMin", XmlConvert.ToString(m_ReqFswMin));
            xmlStage.SetAttribute("VinRipplePer", XmlConvert.ToString(m_ReqVinRipplePer));
            xmlStage.SetAttribute("VoutRipplePer", XmlConvert.ToString(m_ReqVoutRipplePer));
            xmlStage.SetAttribute("VoutOv", XmlConvert.ToString(m_ReqVoutOv));
            xmlStage.SetAttribute("QTurnOff", XmlConvert.ToString(m_ReqTurnOff));
            XmlElement xmlPMOS = xmlStage.OwnerDocument.CreateElement("PMOS_Selection");
            xmlPMOS.SetAttribute("Ta", XmlConvert.ToString(Ta));
            xmlPMOS.SetAttribute("TjMax", XmlConvert.ToString(TjMax));
            xmlPMOS.SetAttribute("QLossMaxPer", XmlConvert.ToString(m_QLossMaxPer));
            xmlPMOS.SetAttribute("AutoSelectPMOS", XmlConvert.ToString(m_AutoSelectPMOS));
            // The device name is written only in manual mode; in automatic mode a reload reselects
            // from the database.
            if (!m_AutoSelectPMOS)
                xmlPMOS.SetAttribute("PMOS", Q.Name);
            // The inductor writes its own data into the PFCStage element, so whatever it appends
            // comes before the PMOS_Selection child appended next.
            m_inductor.Save(xmlStage);
            xmlStage.AppendChild(xmlPMOS);
            xmlDesignData.AppendChild(xmlStage);
        }

        static void LoadDouble(XmlAttribute attr, ref double var)
        {
            try
            {
                // A null attribute throws when InnerXml is read, and a malformed number throws a
                // FormatException. Both are swallowed, so var keeps its previous value.
                var = XmlConvert.ToDouble(attr.InnerXml);
            }
            catch { }
        }
        static void LoadBoolean(XmlAttribute attr, ref bool var)
        {
            try
            {
                // Accepts the XML boolean forms "true", "false", "1" and "0"; any other text, or a
                // missing attribute, leaves var unchanged.
                var = XmlConvert.ToBoolean(attr.InnerXml);
            }
            catch { }
        }

        #endregion

        #region Properties

        //Boost input capacitor
        public double Cin
        {
            get
            {
                return m_Cin;
            }
        }

        public double Rh_id_1
        {
            get { return m_Rh_id_1; }
        }
        public double Rl_id
        {
            get { return m_Rl_id; }
        }
        public double LBoost
        {
            get
            {
                return m_Lboost;
            }
        }

        public double Rzcd
        {
            get { return m_Rzcd; }
        }

        public double Rs
        {
            get
            {
                return m_Rs;
            }
            set
            {
                // Only an actual change rebuilds the inductor, whose peak-current input ILboostMax
                // is VcsClampMax / Rs.
                if (m_Rs != value)
                {
                    m_Rs = value;
                    DesignInductor();
                }
            }
        }

        public double Rg
        {
            get
            {
                return m_Rg;
            }
            set
            {
                // The value is snapped to a standard resistor before the turn-off time is
                // recomputed. DefReqTurnOff is not touched, so a later change of Q returns to the
                // earlier request.
                m_Rg = Lighting_Solution.RStdValues.Round(value);
                UpdateTurnOff();
            }
        }

        /// <summary>
        /// Get Rg resistance required to obtain ReqTurnOffMin turn off time
        /// </summary>
        public double RgMin
        {
            // RgMin comes from the shortest allowed turn-off time and RgMax from the longest. Both
            // depend on the current Q and are rounded to standard values.
            get { return CalculateRgate(ReqTurnOffMin); }
        }

        /// <summary>
        /// Get Rg resistance required to obtain ReqTurnOffMax turn off time
        /// </summary>
        public double RgMax
        {
            get { return CalculateRgate(ReqTurnOffMax); }
        }

        public double Ccmp
        {
            get { return m_Ccmp; }
        }

        public double Rh_od_1
        {
            get { return m_Rh_od_1; }
        }
        public double Rl_od
        {
            get { return m_Rl_od; }
        }

        //Boost output capacitor
        public double Cout
        {
            get
            {
                return m_Cout;
            }
        }


        public string Dq1
        {
            get { return m_Dq1; }
        }


        public double Cmult
        {
            get { return m_Cmult; }
        }


        //VCC capacitor
        public double Cvcc
        {
            get { return m_Cvcc; }
        }

        public double Rspl_1
        {
            get { return m_Rspl_1; }
        }

        public double NTC
        {
            get
            {
                return m_NTC;
            }
        }

        public PMos.PMOS Q
        {
            get { return m_Q; }
            set
            {
                // A null value always passes and becomes the placeholder. Any change then restores
                // the stored turn-off request, which through ReqQTurnOff recomputes Rg for the new
                // device.
                if (m_Q != value || value == null)
                {
                    m_Q = value != null ? value : null_Q;
                    ReqQTurnOff = DefReqTurnOff;
                }
            }
        }

        public InductorDim.InductorDesign Inductor
        {
            get { return m_inductor; }
            set
            {
                // Stored as given; the next DesignInductor call replaces it and passes it as the
                // previous design.
                m_inductor = value;
            }
        }

        public Diode BoostDiode
        {
            get { return m_sel_diode; }
            set
            {
                m_sel_diode = value;
            }
        }

        double VinMaxMin
        {
            // Used only as Load's lower clamp for VinMax, which keeps VinMax at or above VinMin.
            get { return VinMin; }
        }


        #region Input Data
        // minimum voltage applied at Vac input
        public double VinMin
        {
            get { return m_VinMin; }
            set
            {
                // Recomputes only on an exact change. Cin and the inductance come first, because
                // the multiplier and sense network reads Iin_max and rebuilds the inductor with
                // the new Rs. The final inductor and device passes then use all updated values.
                if (m_VinMin != value)
                {
                    m_VinMin = value;
                    UpdateCin();
                    UpdateLboost();
                    UpdateMULTCSnet();
                    DesignInductor();
                    SelectPMOS();
                }
            }
        }
        // maximum voltage applied at Vac input
        public double VinMax
        {
            get { return m_VinMax; }
            set
            {
                if (m_VinMax != value)
                {
                    // VinMax also changes TurnRatioMax, so the auxiliary-winding ratio and Rzcd
                    // are redone before the inductor is rebuilt with that ratio.
                    m_VinMax = value;
                    UpdateLboost();
                    UpdateMULTCSnet();
                    UpdateZCDnet();
                    DesignInductor();
                    SelectPMOS();
                }
            }
        }
        // Mains frequency
        public double line_freq
        {
            get
            {
                return m_line_freq;
            }
            set
            {
                if (m_line_freq != value)
                {
                    m_line_freq = value;
                    // Only the output capacitor depends on line frequency, through Cout_min;
                    // VoutRipple reads it as well.
                    UpdateCout();
                }
            }
        }
        // Output power
        public double Pout
        {
            get { return m_Pout; }
            set
            {
                if (m_Pout != value)
                {
                    // Output power feeds Pin and the currents, so every part except the output
                    // divider and the zero-crossing network is recomputed.
                    m_Pout = value;
                    UpdateCin();
                    UpdateCout();
                    UpdateLboost();
                    UpdateCSnet();
                    DesignInductor();
                    SelectPMOS();
                }
            }
        }

        //Efficiency
        public double effic
        {
            get
            { return m_effic; }
            set
            {
                // Unlike the other setters, this one has no equality check, so assigning the same
                // value still reruns the full chain.
                m_effic = value;
                UpdateCin();
                UpdateLboost();
                UpdateCSnet();
                DesignInductor();
                SelectPMOS();
            }
        }

        //minimum switching frequency
        public double ReqFswMin
        {
            get { return m_ReqFswMin; }
            set
            {
                if (m_ReqFswMin != value)
                {
                    m_ReqFswMin = value;
                    // The request feeds Cin_min and Lboost_max; the achieved FswMin is then
                    // derived from the rounded inductance.
                    UpdateCin();
                    UpdateLboost();
                    DesignInductor();
                    SelectPMOS();
                }
            }
        }
        //peak to peak ripple at Vinmin as fraction of Vinmin
        public double ReqVinRipplePer
        {
            get { return m_ReqVinRipplePer; }
            set
            {
                if (m_ReqVinRipplePer != value)
                {
                    m_ReqVinRipplePer = value;
                    UpdateCin();
                }
            }
        }
        //required output voltage
        public double ReqVout
        {
            get { return m_ReqVout; }
            set
            {
                if (m_ReqVout != value)
                {
                    // UpdateINVCOMPnet re-picks the divider and, from it, Ccmp, Cout and the
                    // inductance. UpdateZCDnet reads ReqVout directly for the turn ratio.
                    m_ReqVout = value;
                    UpdateINVCOMPnet();
                    UpdateZCDnet();
                    DesignInductor();
                    SelectPMOS();
                }
            }
        }

        public double ReqVoutMin
        {
            // Keeps the output 5% above the rectified peak at VinMax: 264 V gives round(1.4142 ×
            // 264 × 1.05) = round(392.02) = 392 V.
            get { return Math.Round(SQRT2 * VinMax * 1.05, 0); }
        }
        public double ReqVoutMax
        {
            get { return m_ReqVoutMax; }
        }

        //percentual of Vout ripple at line frequency respect to Vout
        public double ReqVoutRipplePer
        {
            get { return m_ReqVoutRipplePer; }
            set
            {
                if (m_ReqVoutRipplePer != value)
                {
                    m_ReqVoutRipplePer = value;
                    UpdateCout();
                }
            }
        }
        public double ReqVoutOv
        {
            get { return m_ReqVoutOv; }
            set
            {
                if (m_ReqVoutOv != value)
                {
                    // Rh_od_max scales with this value, so the divider is re-picked, and the
                    // achieved Vout can shift along with Cout and the inductance.
                    m_ReqVoutOv = value;
                    UpdateINVCOMPnet();
                    SelectPMOS();
                }
            }
        }
        public double ReqVoutOvMin
        {
            get { return 1.0; }
        }
        public double ReqVoutOvMax
        {
            get { return 100.0; }
        }

        public double ReqVMultMax
        {
            get { return m_ReqVMultMax; }
            set
            {
                if (m_ReqVMultMax != value)
                {
                    m_ReqVMultMax = value;
                    // Both multiplier resistors are re-picked, and through UpdateCSnet so are Rs
                    // and the inductor.
                    UpdateMULTCSnet();
                }
            }
        }

        public double ReqIRilMax
        {
            get { return m_ReqIRilMax; }
            set
            {
                if (m_ReqIRilMax != value)
                {
                    m_ReqIRilMax = value;
                    UpdateMULTCSnet();
                }
            }
        }

        /// <summary>
        /// Required Turns ratio
        /// </summary>
        public double ReqTurnRatio
        {
            get { return m_ReqTurnRatio; }
            set
            {
                if (m_ReqTurnRatio != value)
                {
                    m_ReqTurnRatio = value;
                    // Only Rzcd depends on this value. Any later UpdateZCDnet, for example after a
                    // change of ReqVout or VinMax, overwrites it with 0.75 × TurnRatioMax.
                    UpdateRzcd();
                }
            }
        }

        /// <summary>
        /// Required Qturn Off Time
        /// </summary>
        public double ReqQTurnOff
        {
            get { return m_ReqTurnOff; }
            set
            {
                // Sets both the request and its default. UpdateRg then replaces m_ReqTurnOff with
                // the time achieved by the rounded Rg, so reading this property back returns the
                // achieved time.
                m_ReqTurnOff = DefReqTurnOff = value;
                UpdateRg();
            }
        }

        public bool AutoSelectPMOS
        {
            get { return m_AutoSelectPMOS; }
            set
            {
                if (m_AutoSelectPMOS != value)
                {
                    m_AutoSelectPMOS = value;
                    // Turning automatic mode on runs the full selection; turning it off keeps the
                    // current Q and only recomputes Rg.
                    SelectPMOS();
                }
            }
        }

        public double ReqQLossMaxPer
        {
            get { return m_QLossMaxPer; }
            set
            {
                if (m_QLossMaxPer != value)
                {
                    m_QLossMaxPer = value;
                    // Changes the allowed loss budget, so the candidate list and the chosen device
                    // can change.
                    SelectPMOS();
                }
            }

        }



        #endregion

        #region Circuit parameters

        #endregion

        #region Design variables

        /// <summary>
        /// Lower limit for input capacitor value (Iin_max/(2*pi*Fsw*Vin_ripple_per*VinMin))
        /// </summary>
        double Cin_min
        {
            // With the defaults, Iin_max ≈ 0.751 A gives 0.751 / (2π × 25000 × 0.05 × 85) ≈ 1.12
            // µF. It uses the requested switching frequency, not the achieved FswMin.
            get { return (Iin_max / (2.0 * Math.PI * ReqFswMin * ReqVinRipplePer * VinMin)); }
        }

        /// <summary>
        /// Inferior limit for output boost capacitor
        /// </summary>
        double Cout_min
        {
            get
            {
                // Uses the Vout achieved by the divider; with 60 W at 400 V this is 0.15 A over 20
                // V of ripple, so 0.15 / (2π × 50 × 20) ≈ 23.9 µF.
                double Iout = Pout / Vout;
                double VoutAC = Vout * ReqVoutRipplePer;
                return (Iout / (2.0 * Math.PI * line_freq * VoutAC));
            }
        }

        /// <summary>
        /// Upper limit for boost inductor value as function of Fsw, Pin, Vin and Vout
        /// </summary>
        double Lboost_max
        {
            // must be verified at min and max input voltage
            get { return Math.Min(Lboost_max_at_Vin(VinMin), Lboost_max_at_Vin(VinMax)); }
        }
        double Lboost_max_at_Vin(double vin)
        {
            // Inductance at which the switching frequency falls to ReqFswMin at this input. With
            // the defaults, 85 V gives about 1.60 mH and 264 V about 1.47 mH, so the VinMax end
            // sets the limit. The result is zero or negative once the rectified peak reaches Vout.
            return vin * vin * (Vout - vin * SQRT2) / (2 * Pin * Vout * ReqFswMin);
        }

        /// <summary>
        /// Resistor of output divider (Ov) as function of Vo and I0V=40uA
        /// </summary>
        double Rh_od_max
        {
            // 60 V / 40 µA = 1.5 MΩ total high-side resistance, later split into two equal halves.
            get { return Math.Round(ReqVoutOv / Iov_th, 0); }
        }

        /// <summary>
        /// comp capacitor that will filter high frequency and AC ripple 
        /// </summary>
        double Ccmp_sugg
        {
            // 10 / (2π × 2 × Rh_od_1): for 750 kΩ this gives about 1.06 µF before rounding to a
            // standard value.
            get { return 10.0 / (2.0 * Math.PI * (Rh_od_1 * 2)); }
        }

        /// <summary>
        /// Rl_id lower boundary
        /// </summary>
        double Rl_id_min
        {
            // 2.5 V / 350 µA ≈ 7.14 kΩ, which UpdateMULTCSnet rounds up in the E48 series.
            get { return ReqVMultMax / ReqIRilMax; }
        }
        /// <summary>
        /// Rh_id lower boundary for a given Rl_id that limit the input sinusoidal current to a max value of ReqIRilMax
        /// </summary>
        double Rh_id_min
        {
            get
            {
                // multiplier output must limit to its minimum value (VcsClamp) at lowest mains voltage in order
                // to limit the peak current reached by the boost stage
                double VcsMaxCalc = VcsClamp / MultSlopeMax;
                double Rh_idVa = Rl_id * (SQRT2 * VinMax / ReqVMultMax - 1);
                double Rh_idVb = Rl_id * (SQRT2 * VinMin / VcsMaxCalc - 1);
                return Math.Round(Math.Max(Rh_idVa, Rh_idVb), 0);
            }
        }
        double RsMax
        {
            // Rs that makes the sense voltage equal VMultMax at the peak inductor current; it is
            // rounded to milliohms before UpdateCSnet floors it to a standard value.
            get { return Math.Round(VMultMax / ILboost_pk, 3); }
        }
        double TurnRatioMax
        {
            get
            {
                // Headroom between the requested output and the VinMax peak, divided by VzcdArm:
                // (400 − 373.35) / 2.1 ≈ 12.7 with the defaults.
                double VneighExtreme = ReqVout - VinMax * SQRT2;
                return VneighExtreme / VzcdArm;
            }
        }
        double Rzdc_min
        {
            get
            {
                // Case a limits the current on the positive auxiliary swing (Vout / ratio) and
                // case b the current on the negative swing (−√2 × VinMax / ratio). With ratio 9.5,
                // a ≈ 14.8 kΩ and b ≈ 16.1 kΩ, so b decides.
                double VneighMax = Vout / ReqTurnRatio;
                double VneighMin = -SQRT2 * VinMax / ReqTurnRatio;
                //Restiatore che determina la massima corrente di zero crossing
                double Rzcd_min_a = (VneighMax - VzcdHMin) / IzcdSink;
                // Resistore che limita la corrente negativa nel pin quando Vin è al suo massimo    
                double Rzcd_min_b = (VzcdLMax - VneighMin) / IzcdSink;
                return Math.Round(Math.Max(Rzcd_min_a, Rzcd_min_b), 0);
            }
        }

        #endregion

        #region Calculated parameters

        //Input power
        public double Pin
        {
            get
            {
                // 60 W / 0.95 ≈ 63.16 W. An efficiency of zero would make every current derived
                // from Pin infinite.
                return Pout / effic;
            }
        }

        //Output current
        public double Iout
        {
            get { return Pout / Vout; }
        }

        //maximum input rms current at Vin minimum
        public double Iin_max
        {
            get
            {
                // Largest at VinMin, since it scales with 1/VinMin: 63.16 / (85 × 0.99) ≈ 0.751 A.
                return Pin / (VinMin * pfc);
            }
        }

        //peak-peak voltage on capacitor Cin got at a frequency equal to the minimum switchnig frequency
        public double VinRipple
        {
            // Unlike Cin_min, this uses the achieved FswMin and the rounded Cin, so it reports the
            // actual ripple.
            get { return Iin_max / (2.0 * Math.PI * FswMin * Cin); }
        }


        //peak-peak voltage on capacitor Cout
        public double VoutRipple
        {
            // Uses the rounded Cout, so the result is at or below the requested ReqVoutRipplePer ×
            // Vout whenever Cout was rounded up from Cout_min.
            get { return Iout / (2.0 * Math.PI * line_freq * Cout); }
        }



        /// <summary>
        /// Max inductor current at Vin min 
        /// </summary>
        public double ILboost_pk
        {
            // Twice the sine peak of the RMS input current: 0.751 × 2√2 ≈ 2.12 A with the
            // defaults. RsMax and the inductor design depend on it.
            get { return Iin_max * 2 * SQRT2; }
        }

        /// <summary>
        /// Inductor current RMS value
        /// </summary>
        public double ILboost_rms
        {
            // 2/√3 × 0.751 ≈ 0.867 A with the defaults; passed to the inductor design.
            get { return 2 / Math.Sqrt(3) * Iin_max; }
        }

        /// <summary>
        /// Rs resistor fixes the maximum inductor current
        /// </summary>
        public double ILboostMax
        {
            // Based on the rounded Rs: 1.6 V / 0.714 Ω ≈ 2.24 A. The inductor is designed for this
            // current, which is at or above ILboost_pk, because Rs is floored.
            get { return VcsClampMax / Rs; }
        }

        public double VMultMax
        {
            // Multiplier input at the VinMin peak through a divider whose high side is 2 ×
            // Rh_id_1, scaled by MultSlopeMax.
            get { return VinMin * SQRT2 * Rl_id / (Rl_id + 2 * Rh_id_1) * MultSlopeMax; }
        }

        public double FswMin
        {
            // Same expression as Lboost_max_at_Vin, solved for frequency. With L exactly at
            // Lboost_max it returns ReqFswMin, and the downward rounding of L lifts it slightly.
            get { return Math.Min(fswitch_min_at_Vin(VinMin), fswitch_min_at_Vin(VinMax)); }
        }
        double fswitch_min_at_Vin(double vin)
        {
            return vin * vin * (Vout - vin * SQRT2) / (2 * Pin * Vout * LBoost);
        }

        public double Vout
        {
            // Achieved output from the chosen divider: Rh = 1.5 MΩ and Rl = 9430 Ω give 2.5 ×
            // 1,509,430 / 9430 ≈ 400.2 V.
            get { return CalculateVout(2 * Rh_od_1, Rl_od); }
        }
        static double CalculateVout(double Rh, double Rl)
        {
            // Solves Vout = 2.5 × (Rh + Rl) / Rl for the divider; CalcRl_od_sugg is its inverse.
            return 2.5 * (Rh + Rl) / Rl;
        }

        public double VoutOv
        {
            // 750 kΩ × 2 × 40 µA = 60 V, the reverse of Rh_od_max.
            get { return Rh_od_1 * 2 * Iov_th; }
        }

        public double TurnRatio
        {
            // Both winding counts are converted to double before dividing.
            get { return (double)Inductor.N1 / (double)Inductor.N2; }
        }
        /// <summary>
        /// Execution time for negative pulse applied to gate in order to turn off the mosfet
        /// </summary>
        public double QTurnOff
        {
            get { return Q.TurnOff_time(Rg, VSource, RdsOn_LS); }
        }

        public double QTurnOffMin
        {
            get
            {
                // Rounding to nine decimals keeps whole nanoseconds, matching UpdateTurnOff.
                double trig = Math.Round(Q.TurnOff_time(RgMin, VSource, RdsOn_LS), 9);
                return trig;
            }
        }
        public double QTurnOffMax
        {
            get
            {
                double trig = Math.Round(Q.TurnOff_time(RgMax, VSource, RdsOn_LS), 9);
                return trig;
            }
        }

        /// <summary>
        /// Execution time for positive pulse applied to gate in order to turn on the mosfet
        /// </summary>
        public double QTurnOn
		{
			get { return Q.TurnOn_time(Rg,VSource,RdsOn_HS); }
		}

        /// <summary>
        /// Average switching frequency calculated at the Boost formula at the half of the mains period  
        /// </summary>
        public double FreqSwitchAverageMax
        {
            get { return FreqSwitchAverage(VinMax); }
        }
        private double FreqSwitchAverage(double Vin)
        {
            // Mean frequency over a half mains cycle; it falls as Vin nears the output, becoming
            // zero when 2√2 × Vin / π equals Vout.
            return ((Vin * Vin) / (2.0 * LBoost * Pin) * (1.0 - 2 * SQRT2 * Vin / (Math.PI * Vout)));
        }


        double Iin_rms_value(double vin)
        {
            return Pin / (vin*pfc);
        }

        public double Iq_rms { get { return Iq_rms_value(VinMin); } }

        public double Iq_rms_value(double vin)
        {
            // (double)1/6 forces floating division; integer 1/6 would be 0. With the defaults at
            // 85 V: 2.123 A × √(0.1667 − 0.0425) ≈ 0.748 A.
            return 2 * SQRT2 * Iin_rms_value(vin) * Math.Sqrt((double)1 / 6 - 4 * SQRT2 * vin / (9 * Math.PI * Vout));
        }

        public double PMOS_conduction_losses(double vin, PMos.PMOS pmos, double tj)
        {
            // Conduction loss only: Pq with zero switching power at the given junction
            // temperature.
            return pmos.Pq(tj, 0, Iq_rms_value(vin));
        }

        public double PMOS_switching_losses(double vin, PMos.PMOS pmos)
        {
            // The switching interval is the device's turn-off time at Idr_sink plus the boost
            // diode's forward recovery. part2 stays positive while Vout exceeds √2 × vin × π/4.
            double ton = pmos.TurnOffSwitchTime(Idr_sink) + BoostDiode.tFR;
            double part1 = 2 * ton * vin * vin / (Math.PI * LBoost);
            double part2 = Vout / (SQRT2 * vin) - Math.PI / 4.0;
            return (part1 * part2);
        }
        public double PMOS_capacitive_losses(double vin, PMos.PMOS pmos)
        {
            // Closed-form polynomial in vin with powers 5, 4.5, 4 and 3.5. It combines the fixed
            // capacitance Cd with the device Coss, which is scaled by 1e-12, so Coss is read in
            // pF.
            double kEn = LBoost * Pin;
            double pi = Math.PI;
            double denBase = pi * kEn * Vout;
            double part1 = -(2 * SQRT2 * Cd) / (3 * denBase);
            double part2 = -(99 * Math.Pow(2, 0.25) * 1.198140238 * pmos.Coss * 1E-12) / (25 * denBase);
            double part3 = Cd / (4 * kEn);
            double part4 = 11 * Math.Pow(2, 0.75) * 2.621886803 * pmos.Coss * 1E-12 / (10 * pi * kEn);
            return (part1 * Math.Pow(vin, 5) +
                        part2 * Math.Pow(vin, 4.5) +
                        part3 * Math.Pow(vin, 4) +
                        part4 * Math.Pow(vin, 3.5));
        }
        double PMOS_losses(double vin, PMos.PMOS pmos, double ta, out double tj)
        {
            double psw = PMOS_switching_losses(vin, pmos);
            double pc = PMOS_capacitive_losses(vin, pmos);
            double iq = Iq_rms_value(vin);
            // Junction temperature from the switching and capacitive losses plus the RMS current.
            // The loss is reported only when Tj is above ta and at most 150, and NaN otherwise.
            tj = pmos.Tj(ta, psw + pc, iq);
            if (ta < tj && tj <= 150)
                return pmos.Pq(tj, psw + pc, iq);
            else
                return double.NaN;
        }

        #region Transistor Selection

        public string PMosRating
        {
            get
            {
                try
                {
                    // PMosOP is null for the placeholder or a rejected device, and calling
                    // ToString on null throws, so both cases return an empty string.
                    return PMosOP.ToString();
                }
                catch
                {
                    return "";
                }
            }
        }

        public bool IsNullPMOSSelected()
        {
            // Reference comparison with the single placeholder instance.
            return Q == null_Q;
        }

        internal PMosOP PMosOP
        {
            get
            {
                // The operating point is recomputed over the input sweep on each read.
                return IsNullPMOSSelected() ? null : GetPMosOP(Q);
            }
        }

        internal PMosOP GetPMosOP(PMos.PMOS pMos)
        {
            PMosOP pmopVal = new PMosOP(pMos);
            // Sweeps six inputs from VinMin to VinMax inclusive: for 85 to 264 V the step is 35.8
            // V (85, 120.8, … 264).
            int count = 5;
            double Vin = VinMin;
            double step = (VinMax - VinMin) / count;
            for (int i = 0; i <= count; ++i)
            {
                PMosOP pmopCur = GetPMosOP(Vin, pMos);
                if (pmopCur.UseDissipator)
                {
                    // If any point needs a heatsink but no usable one exists (Tj set to NaN), the
                    // whole device is rejected.
                    if (double.IsNaN(pmopCur.Tj))
                        return null;
                    // Keeps the worst point: any heatsink case beats a no-heatsink case, and among
                    // heatsink cases the smallest Rtca, the most demanding heatsink, wins. Among
                    // no-heatsink cases the largest loss wins.
                    if (!pmopVal.UseDissipator || pmopCur.Rtca < pmopVal.Rtca)
                        pmopVal = pmopCur;
                }
                else if (!pmopVal.UseDissipator && pmopVal.Pq < pmopCur.Pq)
                    pmopVal = pmopCur;
                // Repeated addition can leave the last sample slightly off VinMax due to
                // floating-point rounding.
                Vin += step;
            }
            return pmopVal;
        }
        internal PMosOP GetPMosOP(double vin, PMos.PMOS pMos, double rtja)
        {
            double iq = Iq_rms_value(vin);
            PMosOP pmopSel = new PMosOP(pMos);
            pmopSel.Pq_sw = PMOS_switching_losses(vin, pMos);
            pmopSel.Pq_cap = PMOS_capacitive_losses(vin, pMos);
            // Pq_r is read back from the operating point after its switching and capacitive parts
            // are set.
            double pc = pmopSel.Pq_r;
            pmopSel.Tj = pMos.Tj_Rtja(Ta, pc, iq, rtja);
            pmopSel.Pq = pMos.Pq(pmopSel.Tj, pc, iq);
            // Case-to-ambient share: the given junction-to-ambient value minus the device's Rtjc.
            pmopSel.Rtca = rtja - pMos.Rtjc;
            pmopSel.Vin = vin;
            return pmopSel;
        }
        internal PMosOP GetPMosOP(double vin, PMos.PMOS pMos)
        {
            double iq = Iq_rms_value(vin);
            PMosOP pmopSel = new PMosOP(pMos);
            pmopSel.Pq_sw = PMOS_switching_losses(vin, pMos);
            pmopSel.Pq_cap = PMOS_capacitive_losses(vin, pMos);
            double pc = pmopSel.Pq_r;
            pmopSel.Tj = pMos.Tj(Ta, pc, iq);
            pmopSel.Pq = pMos.Pq(pmopSel.Tj, pc, iq);
            pmopSel.Rtca = double.NaN;
            // The device is fine without a heatsink only when Ta < Tj ≤ TjMax and the loss is
            // within PLossMax; otherwise the largest allowed case-to-ambient resistance is
            // computed.
            bool skip = !(Ta < pmopSel.Tj && pmopSel.Tj <= TjMax && pmopSel.Pq <= PLossMax);
            if (skip)
            {
                // Tj at which the loss would reach PLossMax; the lower of this and TjMax bounds
                // the heatsink.
                double tjPlossMax = pMos.Tj_pMax(PLossMax, pc, iq);
                pmopSel.Rtca = pMos.Rtca_max(Ta, pc, iq, Math.Min(TjMax, tjPlossMax));
                // A limit of 1 or below counts as infeasible: Tj and Pq become NaN, which the
                // sweep in GetPMosOP(pMos) uses to reject the device when this point reports
                // UseDissipator.
                if (pmopSel.Rtca <= 1)
                    pmopSel.Tj = pmopSel.Pq = double.NaN;
                else
                {
                    pmopSel.Tj = pMos.Tj_Rtja(Ta, pc, iq, pmopSel.Rtca + pMos.Rtjc);
                    pmopSel.Pq = pMos.Pq(pmopSel.Tj, pc, iq);
                }
            }
            pmopSel.Vin = vin;
            return pmopSel;
        }

        /// <summary>
        /// Default for Ta; a device is acceptable without a heatsink only when its Tj is above this
        /// value.
        /// </summary>
        double _Ta = 70;

        public double Ta
        {
            get
            {
                return _Ta;
            }
            set
            {
                if (_Ta != value)
                {
                    _Ta = value;
                    SelectPMOS();
                }
            }
        }

        /// <summary>
        /// Default upper bound for Tj in the device rating; changing it through TjMax reruns
        /// SelectPMOS.
        /// </summary>
        double _TjMax = 130;

        public double TjMax
        {
            get
            {
                return _TjMax;
            }
            set
            {
                if (_TjMax != value)
                {
                    _TjMax = value;
                    SelectPMOS();
                }
            }
        }


        double _Pq_r;

        public double Pq_r
        {
            get
            {
                return _Pq_r;
            }
        }

        public double PLossMax
        {
            get
            {
                // Rounded to milliwatts: 60 W × 0.03 = 1.8 W.
                return Math.Round(Pout * ReqQLossMaxPer, 3);
            }
            set
            {
                if (PLossMax != value)
                {
                    // Stored as a fraction of Pout rounded to four decimals: 2.4 W at 60 W gives
                    // 0.04.
                    ReqQLossMaxPer = Math.Round(value / Pout, 4);
                    SelectPMOS();
                }
            }
        }
        public PMos.PMOS SelectPMOS()
        {
            if (AutoSelectPMOS)
            {
                // Reset on every automatic run, so MaxPd reflects only devices accepted in this
                // run; rejected devices (null) are left out.
                MaxPd = 0;
                List<PMosOP> pmosOPs = new List<PMosOP>();
                foreach (PMos.PMOS pmos in PmosDB.SortedPMos)
                {
                    PMosOP pmopVal = GetPMosOP(pmos);
                    if (pmopVal != null)
                    {
                        pmosOPs.Add(pmopVal);
                        if (MaxPd < pmopVal.Pq)
                            MaxPd = pmopVal.Pq;
                    }
                }
                // If no device was accepted, or all had zero loss, MaxPd falls back to the loss
                // budget.
                if (MaxPd == 0)
                    MaxPd = PLossMax;
                // Order: devices needing no heatsink first, then higher Rtja first, then the
                // database's own comparison, so the first entry is the chosen device.
                pmosOPs.Sort(delegate(PMosOP a, PMosOP b)
                  {
                      if (a.UseDissipator != b.UseDissipator)
                          return a.UseDissipator ? 1 : -1;
                      if (a.Rtja < b.Rtja)
                          return 1;
                      if (a.Rtja > b.Rtja)
                          return -1;
                      return PMos.PmosDB.Compare(a.m_pMos, b.m_pMos);
                  }
                );
				// An empty list gives null, which the Q setter turns into the placeholder; any new
				// device also restores the turn-off request.
				Q = pmosOPs.Count > 0 ? pmosOPs[0].m_pMos : null;
            }
            // Runs in both modes, so Rg always matches the current device and turn-off request.
            UpdateRg();
            return Q;
        }
        public double DiodeTFR { get { return BoostDiode.tFR; } }
        #endregion


        public double IdrSink { get { return Idr_sink; } }
        #endregion

        /// <summary>
        /// Execution for clone
        /// </summary>
        /// <returns></returns>
        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone copies fields, so the clone shares the PMOS, diode and inductor
            // objects with the original until one side assigns a new one.
            PFCInputStage my = (PFCInputStage)this.MemberwiseClone();
            return my;
        }

        #endregion

        #endregion
        #region Protected Members

        /// <summary>
        /// Fixed device and circuit constants read by the formulas above; being virtual, a derived
        /// class can supply other values and every calculation follows.
        /// </summary>
        protected virtual double VSource { get { return 13.5; } }
        protected virtual double RdsOn_HS { get { return 28.0; } }
        protected virtual double RdsOn_LS { get { return 15.0; } }
        protected virtual double Idr_sink { get { return 0.8; } }
        /// <summary>
        /// Capacitance added to Coss in PMOS_capacitive_losses; as a public field it can be changed
        /// without triggering any recalculation.
        /// </summary>
        public double Cd = 20.0e-12;
        protected virtual double Iov_th { get { return 40.0e-6; } }

        //over current
        protected virtual double MultSlopeMax { get { return 1.65; } }
        protected virtual double VcsClamp { get { return 1.6; } }//V
        protected virtual double VcsClampMax { get { return 1.6; } }//V
        protected virtual double IzcdSink { get { return 2.5e-3; } }
        protected virtual double VzcdArm { get { return 2.1; } }
        protected virtual double VzcdHMin { get { return 5.0; } }
        protected virtual double VzcdLMax { get { return 1.0; } }
		void UpdateParts()
		{
            // Order matters: the divider sets Vout, which Cout and the inductance need; the
            // multiplier network sets Rs; the zero-crossing network sets the turn ratio before the
            // final inductor design; device selection and Rg come last.
            UpdateINVCOMPnet();
            UpdateMULTCSnet();
            UpdateCin();
            UpdateZCDnet();
            DesignInductor();
            SelectPMOS();
		}

        void UpdateCin()
        {
            // Rounded up so the capacitor is never below Cin_min.
            m_Cin = Lighting_Solution.CapStdValues.Ceil(Cin_min);
        }

        void UpdateCout()
        {
            m_Cout = Lighting_Solution.CapStdValues.Ceil(Cout_min);
        }


        void UpdateLboost()
        {
            // Rounds down to 10 µH steps so L never exceeds Lboost_max: about 1.4704 mH becomes
            // 1.47 mH. The inductor is then redesigned for it.
            m_Lboost = Math.Floor(Lboost_max * 1.0e5) * 1.0e-5;
            DesignInductor();
        }

        void UpdateINVCOMPnet()
        {
            // Rh_od_max is halved for each of the two high-side resistors. Candidates range from
            // 90% of that half, rounded down to a standard value, up to the half itself.
            double Rh_od = Lighting_Solution.RStdValues.Floor(Rh_od_max / 2);
            double rh_min = Lighting_Solution.RStdValues.Floor(Rh_od * .9);
            double Rh_od_1 = rh_min;
            double Rl_od = SelectRl_od(Rh_od_1);
            double VoutErrMin = VoutError(Rh_od_1, Rl_od);
            // Walks consecutive standard values and keeps the pair with the smallest |ReqVout −
            // Vout|; the strict comparison keeps the lowest resistor on a tie.
            for (double Rh_od_1_t = Lighting_Solution.RStdValues.Next(rh_min); Rh_od_1_t <= Rh_od; Rh_od_1_t = Lighting_Solution.RStdValues.Next(Rh_od_1_t))
            {
                double Rl_od_t = SelectRl_od(Rh_od_1_t);
                double VoutErr = VoutError(Rh_od_1_t, Rl_od_t);
                if (VoutErr < VoutErrMin)
                {
                    Rl_od = Rl_od_t;
                    Rh_od_1 = Rh_od_1_t;
                    VoutErrMin = VoutErr;
                }
            }
            m_Rh_od_1 = Rh_od_1;
            m_Rl_od = Rl_od;
            m_Ccmp = Lighting_Solution.CapStdValues.Round(Ccmp_sugg);
            UpdateCout();
            // Vout may have moved with the new divider, so Cout and the inductance (and with it
            // the inductor design) are recomputed.
            UpdateLboost();
        }

        double VoutError(double Rh1,double Rl)
        {
            // Uses the same 2 × Rh1 high side as the Vout property, so the error matches what Vout
            // will report.
            return Math.Abs(ReqVout-CalculateVout(2*Rh1,Rl));
        }

        double SelectRl_od(double Rh_od_1)
        {
            double rl_od_Value = CalcRl_od_sugg(Rh_od_1);
            double rl_od_E24 = Lighting_Solution.RStdValues.Round(rl_od_Value, Lighting_Solution.RStdValues.SeriesE.E24);
            double rl_od_E48 = Lighting_Solution.RStdValues.Round(rl_od_Value, Lighting_Solution.RStdValues.SeriesE.E48);
            // Takes whichever of the E24 or E48 roundings lies closer to the ideal value,
            // preferring E24 on a tie.
            double Rl_od = (OutDivError(rl_od_Value, rl_od_E24) <= OutDivError(rl_od_Value, rl_od_E48) ? rl_od_E24 : rl_od_E48);
            return Rl_od;
        }
        double CalcRl_od_sugg(double Rh_od_1)
        {
            // Inverse of CalculateVout: 1.5 MΩ / (0.4 × 400 − 1) = 1.5 MΩ / 159 ≈ 9434 Ω.
            return (Rh_od_1 * 2) / (0.4 * ReqVout - 1);
        }
        static double OutDivError(double Rl_od_sugg, double Rl_od)
        {
            return Math.Abs((double)(Rl_od_sugg) - Rl_od);
        }


        void UpdateMULTCSnet()
        {
            // Both values are rounded up in E48 so they stay at or above their lower bounds;
            // Rh_id_1 is half the bound because the high side is two resistors.
            m_Rl_id = Lighting_Solution.RStdValues.Ceil(Rl_id_min, Lighting_Solution.RStdValues.SeriesE.E48);
            m_Rh_id_1 = Lighting_Solution.RStdValues.Ceil(Rh_id_min / 2, Lighting_Solution.RStdValues.SeriesE.E48);
            UpdateCSnet();
        }

        void UpdateCSnet()
        {
            // Rounded down so Rs stays at or below RsMax. Going through the setter rebuilds the
            // inductor when Rs changes.
            Rs = Lighting_Solution.RStdValues.Floor(RsMax);
        }

        void UpdateZCDnet()
        {
            // Keeps a 25% margin below the limit: 0.75 × 12.7 ≈ 9.5 with the defaults.
            m_ReqTurnRatio = 0.75 * TurnRatioMax;
            UpdateRzcd();
        }

        void UpdateRzcd()
        {
            // Twice the minimum, rounded to a standard value: 2 × 16.1 kΩ ≈ 32.2 kΩ before
            // rounding.
            m_Rzcd = Lighting_Solution.RStdValues.Round(2 * Rzdc_min);
        }

        void UpdateRg()
        {
            // Rg is derived from the current request, then the request is replaced by the time
            // that the rounded Rg actually achieves.
            m_Rg = CalculateRgate(ReqQTurnOff);
			UpdateTurnOff();
        }
        double CalculateRgate(double turnOff)
        {
            // The device suggests a resistance for the target time at VSource and RdsOn_LS, which
            // is then snapped to a standard value.
            return Lighting_Solution.RStdValues.Round(Q.RturnOff_Sugg(turnOff, VSource, RdsOn_LS));
        }
        /// <summary>
        /// Whole-nanosecond rounding keeps the stored value stable across repeated recalculations.
        /// </summary>
        void UpdateTurnOff() { m_ReqTurnOff = Math.Round(QTurnOff, 9); }

        void DesignInductor()
        {
            // The inductance is passed in millihenries together with the clamp-limited peak
            // current, the RMS current, Pout and the previous design.
            m_inductor = new InductorDim.InductorDesign(LBoost * 1.0e3, ILboostMax, ILboost_rms, Pout, m_inductor);
            // Set after construction, so each rebuilt design takes the current ReqTurnRatio.
            m_inductor.N2_Ratio = ReqTurnRatio;
        }
        #endregion
    }
}

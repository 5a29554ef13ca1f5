/*
 * Designs a capacitor-filtered input stage. Each capacitance in a candidate set is applied in turn
 * to an EU or USA MainsFilter, and every candidate that solves is kept as a FilterSolution, in set
 * order. The first and last kept solutions give the Vdc and ripple limits. A requested Vdc, 280 by
 * default, or a requested ripple picks the nearest solution as the current one, and each request
 * is then updated from the other's selection. Save and Load persist only the requested Vdc,
 * toXmlData exports every solution with the current one marked, and the PartInfo class shows the
 * selected capacitance in a parts list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Calculation;
using Bom_Schematic;
using ProductDefinition;

namespace InputStage
{
    public class FilterBasedInputStage_PartInfo : SubCircuitParts<FilterBasedInputStage>
    {
        /// <summary>
        /// Both voltage ratings are fixed text and do not depend on the design.
        /// </summary>
        static InfoProvider cblk_vmaxProvider = new InfoProvider(() => "250 V");
        static InfoProvider cblk_half_vmaxProvider = new InfoProvider(() => "250 V");

        /// <summary>
        /// Calls the provider on each read, so part values follow whatever solution is current at
        /// that moment.
        /// </summary>
        FilterBasedInputStage designer
        {
            get { return m_scProvider(); }
        }

        public FilterBasedInputStage_PartInfo(theSubcircuit designerProvider) :
            base(designerProvider)
        {
            m_parts["Cblk"] = new DynamicCircuitPartInfo(
                "Capacitor", 
                new InfoProvider(() => { return CircuitPartValueFormatter.FormatValue(designer.Cblock, "F"); }),
                cblk_vmaxProvider);

            // Shows twice Cblock, the same doubling that toXmlData applies with its 2.0e6 factor.
            m_parts["Cblk_half"] = new DynamicCircuitPartInfo(
                "Capacitor", 
                new InfoProvider(() => { return CircuitPartValueFormatter.FormatValue(designer.Cblock * 2.0, "F"); }),
                cblk_half_vmaxProvider);
        }
    }

    public class FilterBasedInputStage : ICloneable
    {
        private double m_RippleMin;
        private double m_RippleMax;
        private double m_VdcMin;
        private double m_VdcMax;
        private double m_Pout;
        private double m_Vin;
        private double m_lineFreq;
        private const double defReqVdc = 280;
        private double m_ReqVdc;
        private double m_ReqVr;

        private MainsFilter m_filter;
        private List<FilterSolution> m_solList;
        private FilterSolution m_currSol;

        public string toXmlData()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlCbulks = xmlDoc.CreateElement("Cbulks");
            xmlDoc.AppendChild(xmlCbulks);
            // A "###" pattern rounds to a whole number and prints an empty string for zero.
            xmlCbulks.SetAttribute("Vin", m_Vin.ToString("###"));
            xmlCbulks.SetAttribute("Hz", this.m_lineFreq.ToString("##"));
            xmlCbulks.SetAttribute("Pout", this.m_Pout.ToString("###.#"));
            xmlCbulks.SetAttribute("img", m_filter is EUMainsFilter ? "FilteredInputStageEU.jpg" : "FilteredInputStageUSA.jpg");

            foreach (FilterSolution sol in this.Solutions)
            {
                XmlElement xmlCbulk = xmlDoc.CreateElement("Cbulk");
                // Scales farads by 2e6, so 2.35e-6 is written as 4.7. XmlConvert keeps the text
                // culture-invariant.
                xmlCbulk.SetAttribute("Value", XmlConvert.ToString(sol.C * 2.0e6));
                xmlCbulk.SetAttribute("Vdc", sol.Vdc.ToString("###"));
                xmlCbulk.SetAttribute("Vr", sol.Vr.ToString("###"));
                // The "%" in the pattern multiplies by 100, so 0.15 is written as "15 %".
                xmlCbulk.SetAttribute("VrPerc", sol.VrPer.ToString("#0.# %"));

                // Compares references, so only the exact object held as the current solution is
                // marked.
                xmlCbulk.SetAttribute("Selected", sol == this.CurrSol ? "true" : "false");
                xmlCbulks.AppendChild(xmlCbulk);
            }

            return xmlCbulks.OuterXml;
        }

        public System.Collections.IList Solutions
        {
            get { return m_solList; }
        }

        public FilterSolution CurrSol
        {
            get { return m_currSol; }
            set { m_currSol = value; }
        }

        /// <summary>
        /// Candidates are in ascending order. CalculateLimits treats the first and last kept
        /// solutions as the low-Vdc, high-ripple end and the high-Vdc, low-ripple end.
        /// </summary>
        private readonly double[] m_CSet = { 2.35E-6, 2.8E-6, 3.4E-6, 4.1E-6, 5.0E-6,                        
                                    6.0E-6, 7.5E-6, 9.0E-6, 11.0E-6, 13.5E-6,
                                    16.5E-6, 19.5E-6, 23.5E-6, 28E-6, 34E-6, 41E-6, 50.0E-6};
        public FilterBasedInputStage(ProductDefinition.CProduct.LineRangeValues lineRange, double Pout)
        {
            m_Pout = Pout;

            switch (lineRange)
            {
                case ProductDefinition.CProduct.LineRangeValues.European:
                    m_Vin = 230.0;
                    m_lineFreq = 50.0;
                    m_filter = new EUMainsFilter(m_Vin, m_lineFreq, m_Pout);
                    break;

                case ProductDefinition.CProduct.LineRangeValues.American:
                    m_Vin = 110.0;
                    m_lineFreq = 60.0;
                    m_filter = new USAMainsFilter(m_Vin, m_lineFreq, m_Pout);
                    break;

                default:
                    // Only the European and American ranges have a filter model.
                    throw new Exception("Unsupported line range for FilterBasedInputStageDesigner class"); 

            }

            m_ReqVdc = defReqVdc;

            CalculateSolutions();
            if (m_solList.Count == 0)
            {
                // With no capacitor that works there is no design to offer.
                throw new Exception("No solulitions found within the FilterBasedInputStageDesigner class");   
            }

            // Limits must exist before ApprossimateVdc runs, because it starts from VdcMax. ReqVr
            // is then taken from the chosen solution.
            CalculateLimits();
            ApprossimateVdc();
            m_ReqVr = m_currSol.Vr;
        }

        public void Load(System.Xml.XmlNode xmlRoot)
        {
            XmlNode xmlInput = xmlRoot.SelectSingleNode("child::InputStage");
            // A missing InputStage element leaves the requests and the selection unchanged.
            if (xmlInput == null)
                return;

            LoadDouble(xmlInput.Attributes["Vdc"], ref m_ReqVdc);
            ApprossimateVdc();
            m_ReqVr = m_currSol.Vr;
        }

        private static void LoadDouble(XmlAttribute attr, ref double var)
        {
            // Any failure, such as a missing attribute or unparsable text, is swallowed and leaves
            // var unchanged.
            try { var = XmlConvert.ToDouble(attr.InnerXml); }
            catch { }
        }       

        public void Save(XmlElement rootElement)
        {
            XmlElement xmlInput = rootElement.OwnerDocument.CreateElement("InputStage");
            xmlInput.SetAttribute("Vdc", XmlConvert.ToString(m_ReqVdc));
            rootElement.AppendChild(xmlInput);
        }



        public double Vin
        {
            get { return m_Vin; }
        }

        public double LineFreq
        {
            get { return m_lineFreq; }
        }
        
        public double Pout
        {
            get { return m_Pout; }
        }

        public double VrippleMin
        {
            get { return m_RippleMin; }
        }

        public double VrippleMax
        {
            get { return m_RippleMax; }
        }

        public double VdcMin
        {
            get { return m_VdcMin; }
        }

        public double VdcMax
        {
            get { return m_VdcMax; }
        }

        public double Cblock
        {
            get { return m_currSol.C; }
        }

        public double Vdc
        {
            get { return m_currSol.Vdc; }
        }

        public double Vripple
        {
            get { return m_currSol.Vr; }
        }

        public double VdcNoLoad
        {
            // Nominal peak without the offset the filter classes subtract, e.g. 230 V gives 325.27
            // V.
            get { return m_Vin * Math.Sqrt(2); }
        }

        public double VripplePer
        {
            get { return m_currSol.VrPer; }
        }

        
        public FilterBasedInputStage(ProductDefinition.CProduct.LineRangeValues lineRange, double Pout, double[] Cset):this(lineRange, Pout)
        {
            // Runs after the chained constructor, so the solutions, limits and selection are
            // built again from this set.
            m_CSet = Cset;
            // If the new set yields no solutions, CalculateLimits fails on the empty list.
            // Reassigning ReqVdc reselects against the new list.
            CalculateSolutions();
            CalculateLimits();
            ReqVdc = m_ReqVdc;
        }



        private void CalculateLimits()
        {
            // Requires at least one solution, which both constructors check or rely on before this
            // runs.
            FilterSolution sol = m_solList[0];
            m_VdcMin = sol.Vdc;
            m_RippleMax = sol.Vr;

            sol = m_solList[m_solList.Count - 1];
            m_VdcMax = sol.Vdc;
            m_RippleMin = sol.Vr;
        }

        private void CalculateSolutions()
        {
            // Rebuilds the list on each call. The filter is left holding the last candidate's
            // capacitance.
            m_solList = new List<FilterSolution>();

            foreach (double C in this.m_CSet)
            {
                // Setting C runs the filter's calculation, so HasSolution, Vdc and Vr refer to
                // this candidate.
                m_filter.C = C;
                if (m_filter.HasSolution == false)
                    continue;

                m_solList.Add(new FilterSolution(m_filter.C, m_filter.Vdc, m_filter.Vr));
            }

        }

        public double ReqVdc
        {
            get { return m_ReqVdc; }

            set
            {
                this.m_ReqVdc = value;
                ApprossimateVdc();
                m_ReqVr = m_currSol.Vr;
            }

        }

        public double ReqVr
        {
            get { return m_ReqVr; }

            set 
            { 
                this.m_ReqVr = value;
                ApprossimateVr();
                m_ReqVdc = m_currSol.Vdc;
            }


        }

        private void ApprossimateVdc()
        {
            // Walks the solutions in order and keeps the latest one whose distance from ReqVdc is
            // no greater than the best so far, stopping at the first worse one. With Vdc 250, 270,
            // 290, 310 and a request of 280, the distances are 30, 10, 10, 30. The tie goes to
            // 290, and the walk stops at 310. A solution is only taken if its distance is within
            // VdcMax.
            double approx = VdcMax;

            foreach (FilterSolution sol in this.Solutions)
            {
                double diff = Math.Abs(sol.Vdc - this.ReqVdc);

                if (diff > approx)
                    return;

                approx = diff;

                m_currSol = sol;
            }
        }

        private void ApprossimateVr()
        {
            // Works like ApprossimateVdc but on ripple, starting from VrippleMax. Ripple falls
            // along the list while Vdc rises.
            double approx = this.VrippleMax;

            foreach (FilterSolution sol in this.Solutions)
            {
                double diff = Math.Abs(sol.Vr - this.ReqVr);

                if (diff > approx)
                    return;

                approx = diff;

                m_currSol = sol;
            }
        }

        public object Clone()
        {
            // The copy is shallow: it shares the filter, the solution list and the solution
            // objects with the original.
            return this.MemberwiseClone();
        }   

        public class FilterSolution
        {
            private double m_C;
            private double m_Vdc;
            private double m_Vr;

            public FilterSolution(double C, double Vdc, double Vr)
            {
                m_C = C;
                m_Vdc = Vdc;
                m_Vr = Vr;
            }

            public double C
            {
                get { return m_C; }
            }

            public double Vdc
            {
                get { return m_Vdc; }
            }
            
            public double Vr
            {
                get { return m_Vr; }
            }

            public double VrPer
            {
                // A ratio, not a percentage: 30 V on 300 V gives 0.1.
                get { return Vr / Vdc; }
            }

            public override string ToString()
            {
                // Prints the doubled microfarad value first, then Vdc and the ripple ratio as a
                // percentage.
                return string.Format("{3,3} uF (Vdc:{0,3} V, rip:{2,5})", 
                    new object[]{Vdc.ToString("###"), Vr.ToString("###"), VrPer.ToString("#0.#%"), (C * 2.0e6).ToString()});
            }

        }
    }
}

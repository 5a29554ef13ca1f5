/*
 * Sizes the timing and gate parts of a switching stage from a linked Inputs object and picks a
 * PMOS device from PmosDB. The stage and its Inputs point at each other: assigning theInputs sets
 * Inputs.Designer back to the stage and recomputes every part. After that, each Inputs setter
 * calls back into the stage to recompute only its own group, which is the frequency parts, the
 * preheat timing parts, the gate resistor or the device choice. Parts are rounded to standard
 * values, and properties such as fRun and tPre report what those rounded parts actually give. Load
 * and Save move the Inputs through XML.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using PMos;
using Lighting_Solution;

namespace WeldeLor
{
    public class L6585SwitchingStage : ICloneable
	{
        const double OscCoff = 1.328, Ich = 31e-6;
		PMOS m_Q;
		/// <summary>
		/// These initial values remain only until the constructor assigns a non-null Inputs, which
		/// recomputes them. The do-nothing designer keeps them as they are.
		/// </summary>
		double
				m_Cosc = 4.7e-10,
				m_Rrun = 56e3, m_Rpre = 62e3,
				m_Cign = 330e-9,
				m_Ctch = 741.4547341884779e-9, m_Rtch = 1.2e6,
				m_Cboot = 100e-9,
				m_Rq = 47.0 ;
		Inputs m_inputs;
		/// <summary>
		/// Placeholder used whenever no real device is chosen. IsNullPMOSSelected compares by
		/// reference against this single instance.
		/// </summary>
		static readonly PMOS null_Q = new PMOS("undefined", "undefined",
							600, 2.0, 62.5, 1.78, 67, 510, 820, 6, 4.3, 14.5);
		public L6585SwitchingStage(Inputs inputs)
		{
			// m_Q must be set before theInputs, because that setter runs UpdateParts, which
			// reaches Q through CalculateRgate.
			m_Q = null_Q;
			theInputs = inputs;
		}
		public object Clone()
		{
			// MemberwiseClone would share m_inputs, so the inputs are cloned and pointed at the
			// clone. Without that, edits to the clone would recompute the original's parts.
			// Writing the field directly skips UpdateParts, so the copied part values are kept.
			L6585SwitchingStage clone = (L6585SwitchingStage)this.MemberwiseClone();
			clone.m_inputs = (Inputs)this.theInputs.Clone();
			clone.m_inputs.Designer = clone;
			return clone;
		}
		protected virtual double VSource
		{
			get { return 15.0; }
		}
		protected virtual double RdsOn_HS
		{
			get { return 28; }
		}
		protected virtual double RdsOn_LS
		{
			get { return 15; }
		}
   		protected virtual double Idr_sink
		{
			get { return 480e3; }
		}
		
		/*
		 * 	LOADING pre-defined data from XML
		 */
		public void Load(XmlNode xmlDesignData)
		{
			XmlNode xmlStage = xmlDesignData.SelectSingleNode("child::SwitchingStage");
			if (xmlStage == null) return;

			// A fresh Inputs starts from its own defaults, so a missing or unparsable attribute
			// takes the default and not the current value. Its Designer is still the do-nothing
			// designer, so these assignments recompute nothing.
			Inputs inputs = new Inputs();
			inputs.Cosc = Utility.LoadDouble(xmlStage.Attributes["Cosc"], inputs.Cosc);

			inputs.tIgn = Utility.LoadDouble(xmlStage.Attributes["tIgn"], inputs.tIgn);
			inputs.tProt = Utility.LoadDouble(xmlStage.Attributes["tProt"], inputs.tProt);
			inputs.tPre = Utility.LoadDouble(xmlStage.Attributes["tPre"], inputs.tPre);
			inputs.QTurnOff = Utility.LoadDouble(xmlStage.Attributes["QTurnOff"], inputs.QTurnOff);
			
			LoadPMOS(xmlStage, inputs);
			// Assigning theInputs last links the loaded inputs to this stage and recomputes every
			// part once.
			theInputs = inputs;
		}
		void LoadPMOS(XmlNode xmlStage, Inputs inputs)
		{
			XmlNode xmlPMOS = xmlStage.SelectSingleNode("child::PMOS_Selection");
			if (xmlPMOS == null) return;
			inputs.Ta = Utility.LoadDouble(xmlPMOS.Attributes["Ta"], inputs.Ta);
			inputs.TjMax = Utility.LoadDouble(xmlPMOS.Attributes["TjMax"], inputs.TjMax);
			inputs.QLossMaxPer = Utility.LoadDouble(xmlPMOS.Attributes["QLossMaxPer"], inputs.QLossMaxPer);

			inputs.AutoSelectPMOS = Utility.LoadBoolean(xmlPMOS.Attributes["AutoSelectPMOS"], inputs.AutoSelectPMOS);
			// A named device is looked up by exact name. If it is not in PmosDB, selection falls
			// back to automatic. m_Q is written directly because the Q setter would reset QTurnOff
			// on the inputs still attached, not on the ones being loaded.
			if (!inputs.AutoSelectPMOS)
			{
				XmlAttribute attrPMOS = xmlPMOS.Attributes["PMOS"];
				if (attrPMOS != null)
				{
					PMOS pMos = PmosDB.SortedPMos.Find(delegate(PMOS device) { return device.Name == attrPMOS.Value; });
					if (pMos != null)
						m_Q = pMos;
					else
						inputs.AutoSelectPMOS = true;
				}
			}
		}
		/*
		 * 	SAVING design data to XML
		 */
		public void Save(XmlNode xmlDesignData)
		{
			XmlElement xmlStage = xmlDesignData.OwnerDocument.CreateElement("SwitchingStage");

			xmlStage.SetAttribute("Cosc", XmlConvert.ToString(theInputs.Cosc));
			xmlStage.SetAttribute("tIgn", XmlConvert.ToString(theInputs.tIgn));
			xmlStage.SetAttribute("tProt", XmlConvert.ToString(theInputs.tProt));
			xmlStage.SetAttribute("tPre", XmlConvert.ToString(theInputs.tPre));
			xmlStage.SetAttribute("QTurnOff", XmlConvert.ToString(theInputs.QTurnOff));

			/*
			 * 	SAVING PMOS DATA
			 */
			XmlElement xmlPMOS = xmlStage.OwnerDocument.CreateElement("PMOS_Selection");
			xmlPMOS.SetAttribute("Ta", XmlConvert.ToString(theInputs.Ta));
			xmlPMOS.SetAttribute("TjMax", XmlConvert.ToString(theInputs.TjMax));
			xmlPMOS.SetAttribute("QLossMaxPer", XmlConvert.ToString(theInputs.QLossMaxPer));

			xmlPMOS.SetAttribute("AutoSelectPMOS", XmlConvert.ToString(theInputs.AutoSelectPMOS));
			// The device name is written only when auto-selection is off, matching the only case
			// in which LoadPMOS reads it.
			if (!theInputs.AutoSelectPMOS)
				xmlPMOS.SetAttribute("PMOS", this.Q.Name);
			xmlStage.AppendChild(xmlPMOS);
			xmlDesignData.AppendChild(xmlStage);
		}
		/*
		 *	DESIGN RESULTS 
		 */
		public double Cosc { get { return m_Cosc; } }
		public double Rrun { get { return m_Rrun; } }
		public double Rpre { get { return m_Rpre; } }
		public double Cign { get { return m_Cign; } }
		public double Ctch { get { return m_Ctch; } }
		public double Rtch { get { return m_Rtch; } }
		public double Cboot { get { return m_Cboot; } }
		public double Rq 
		{
			get { return m_Rq; }
			set
			{
				// The rounded resistor then sets the stored turn-off time, so QTurnOff shows what
				// this resistor achieves.
				m_Rq = RStdValues.Round(value);
				theInputs.UpdateTurnOff();
			}
		}
		/// <summary>
		/// Gate resistances suggested for 50 ns and 500 ns turn-off on the current device.
		/// </summary>
		public double RqMin { get { return CalculateRgate(50e-9); } }
		public double RqMax { get { return CalculateRgate(500e-9); } }
		public PMOS Q 
		{
			get { return m_Q; }
			set
			{
				// Null selects the placeholder. Any real change restores the last requested
				// turn-off time through the QTurnOff setter, which resizes Rq for the new device.
				if (m_Q == value && value != null) return;
				m_Q = value != null ? value : null_Q;
				theInputs.QTurnOff = theInputs.defQTurnOff;
			}
		}
		
		/// <summary>
		/// Returns a new designer whose recompute hooks are empty. Inputs points at it whenever it
		/// is not attached to a real stage.
		/// </summary>
		static L6585SwitchingStage NullDesigner { get { return new NullL6585HalfBridgeDriverDesigner(); } }

		public Inputs theInputs
		{
			get { return m_inputs; }
			set
			{
				m_inputs = value;
				// A null value is stored as is, with no linking or recompute.
				if (m_inputs != null)
				{
					m_inputs.Designer = this;
					UpdateParts();
				}
			}
		}
		/// <summary>
		/// Frequency follows f[kHz] = k / R[kΩ]^exp. For example, Rrun = 56 kΩ with Cosc = 470 pF
		/// gives 2337 / 56^0.963 ≈ 48.5 kHz.
		/// </summary>
		public double fRun { get { return k / Math.Pow(Rrun * 1e-3, exp) * 1e3; } }

		/// <summary>
		/// During preheat Rpre works in parallel with Rrun, so the parallel value sets fPre.
		/// </summary>
		public double fPre { get { return k / Math.Pow((Rpre * Rrun) / (Rrun + Rpre) * 1e-3, exp) * 1e3; } }

		/// <summary>
		/// Three time constants of Cign with Rpre. For example, 3 × 330 nF × 62 kΩ ≈ 61 ms.
		/// </summary>
		public double tIgn { get { return 3 * Cign * Rpre; } }

		/// <summary>
		/// The same factor is used here and in the Rtch solve, so tPre and
		/// UpdatePreheatingTimeParts stay inverses of each other.
		/// </summary>
		double tPre_c1 = Math.Log(3.0460526315789473);
		public double tPre { get { return 4.63 * Ctch / Ich + (Rtch * Ctch) * tPre_c1; } }

		/// <summary>
		/// Linear in Ctch. The initial 741.45 nF gives about 0.2 s, matching the default tProt.
		/// </summary>
		public double tProt { get { return Ctch * 269740; } }
		
		public double QTurnOn { get { return Q.TurnOn_time(Rq, VSource, RdsOn_HS); } }
		public double QTurnOff { get { return Q.TurnOff_time(Rq, VSource, RdsOn_LS); } }

		/// <summary>
		/// Rounded to 9 decimal places, the same rounding UpdateTurnOff applies.
		/// </summary>
		public double QTurnOffMin { get { return Math.Round(Q.TurnOff_time(this.RqMin, VSource, RdsOn_LS), 9); } }
		public double QTurnOffMax { get { return Math.Round(Q.TurnOff_time(this.RqMax, VSource, RdsOn_LS), 9); } }

		void UpdateParts()
		{
			// SelectPMOS ends in UpdateRq, which needs the final Q. The frequency and preheat
			// parts do not depend on the device.
			UpdateFrequencySettingParts();
			UpdatePreheatingTimeParts();
			SelectPMOS();
		}
		/// <summary>
		/// Curve-fit terms in Cosc expressed in picofarads. At 470 pF, k ≈ 2337 and exp ≈ 0.963.
		/// </summary>
		private double k { get { return 499600 / Math.Pow(m_Cosc * 1e12, 0.872); } }

		private double exp { get { return 1 - 1.33 / Math.Pow(m_Cosc * 1e12, 0.581); } }

		protected virtual void UpdateFrequencySettingParts()
		{
			// Cosc is rounded first because k and exp read m_Cosc, so Rrun is solved with the
			// rounded capacitor.
			m_Cosc = CapStdValues.Round(theInputs.Cosc);
			m_Rrun = RStdValues.Round(Math.Pow(k / (theInputs.fRun * 1e-3), 1 / exp) * 1e3, RStdValues.SeriesE.E12);
			double pow = Math.Pow(k / (theInputs.fPre * 1e-3), 1 / exp);
			// Solves Rrun·Rp/(Rrun−Rp) for the resistor that, in parallel with the rounded Rrun,
			// gives the preheat resistance. Floor keeps Rpre at or below the exact result. When
			// fPre is not above fRun, pow reaches or exceeds Rrun and the denominator is zero or
			// negative.
			m_Rpre = RStdValues.Floor((Rrun * 1e-3 * pow) / (Rrun * 1e-3 - pow) * 1e3, RStdValues.SeriesE.E12);
			// Cign is sized from the floored Rpre, not from the exact solution.
			m_Cign = CapStdValues.Round(theInputs.tIgn / (3 * m_Rpre));
		}
		protected virtual void UpdatePreheatingTimeParts()
		{
			// Ctch comes from tProt alone, and Rtch covers what remains of tPre after the charge
			// term. With Ctch ≈ 741 nF the charge term is 4.63 × 741 nF / 31 µA ≈ 0.111 s, which
			// leaves about 0.889 s of a 1 s tPre.
			m_Ctch = CapStdValues.Round(theInputs.tProt / 269740) ;
			m_Rtch = RStdValues.Round((theInputs.tPre - (4.63 * m_Ctch / Ich)) / (m_Ctch * tPre_c1));
		}
		protected virtual void UpdateRq()
		{
			// The resistor is sized for the requested turn-off time. The stored time is then
			// replaced by what the rounded resistor gives, through the field rather than the
			// setter, so UpdateRq does not run again.
			m_Rq = CalculateRgate(theInputs.QTurnOff);
			theInputs.UpdateTurnOff();
		}
		private double CalculateRgate(double turnOff) 
		{
			return RStdValues.Round(Q.RturnOff_Sugg(turnOff, this.VSource, RdsOn_LS));
		}
		protected virtual void SelectPMOS()
		{
			// Every device is rated, and those that GetPMosOP rejects are dropped. Devices that do
			// not use a dissipator sort first. Among those that do, higher Rtja sorts first, and
			// ties go to PmosDB.Compare. With no candidates, Q becomes the placeholder.
			if (this.AutoSelectPMOS)
			{
				List<PMosOP> pMosOPs = new List<PMosOP>();
				PMosOP pMosOP;
				foreach (PMOS Qi in PmosDB.SortedPMos)
				{
					pMosOP = GetPMosOP(Qi);
					if (pMosOP != null) pMosOPs.Add(pMosOP);
				}
                pMosOPs.Sort(delegate(PMosOP a, PMosOP b)
                {
                    if (a.UseDissipator != b.UseDissipator)
                    {
                        if (!a.UseDissipator) return -1;
                        else return 1;
                    }
                    else if (a.UseDissipator)
                    {
                        if (a.Rtja < b.Rtja) return 1;
                        else if (a.Rtja > b.Rtja) return -1;
                    }

                    return PmosDB.Compare(a.m_pMos, b.m_pMos);
                });
				this.Q = pMosOPs.Count > 0 ? pMosOPs[0].m_pMos : null;
			}
			// UpdateRq runs even with auto-selection off, so Rq follows changes to the inputs.
			UpdateRq();
		}
		public bool IsNullPMOSSelected() { return this.Q == L6585SwitchingStage.null_Q; }

		bool AutoSelectPMOS { get { return theInputs.AutoSelectPMOS; } }
		double Ta { get { return theInputs.Ta; } }
		double TjMax { get { return theInputs.TjMax; } }
		double Iq_rms { get { return theInputs.Iq_rms; } }
		double Pq_r { get { return theInputs.Pq_r; } }
		double PLossMax { get { return theInputs.PLossMax; } }

		internal PMosOP PMosOP
		{
			// Null for the placeholder. Otherwise the operating point is recomputed on every read.
			get { return IsNullPMOSSelected() ? null : GetPMosOP(this.Q); }
		}
        internal PMosOP GetPMosOP(PMOS pMos)
		{
			double
                Ta = this.Ta, TjMax = this.TjMax, Iq_rms = this.Iq_rms, Pq_r = this.Pq_r, PLossMax = this.PLossMax;

			PMosOP pMosOP = new PMosOP(pMos);

            // Rtca stays NaN when the bare device passes.
            pMosOP.Tj = pMos.Tj(Ta, Pq_r, Iq_rms);
            pMosOP.Pq = pMos.Pq(pMosOP.Tj, Pq_r, Iq_rms);
            pMosOP.Rtca = double.NaN;

            // The bare device passes when Tj is above Ta, at most TjMax, and Pq is within
            // PLossMax.
            bool solutionOK = Ta < pMosOP.Tj && pMosOP.Tj <= TjMax && pMosOP.Pq <= PLossMax;
			if ( solutionOK == false ) // Use a Dissipator to solve the problem
			{
				// Otherwise the largest Rtca is found that keeps Tj under both TjMax and the
				// loss-limited Tj. The device is rejected when that Rtca is 1 or less, and Tj and
				// Pq are recomputed with Rtca plus Rtjc.
				double tj_pMax = pMos.Tj_pMax(PLossMax, Pq_r, Iq_rms);
				pMosOP.Rtca = pMos.Rtca_max(Ta, Pq_r, Iq_rms, Math.Min(TjMax, tj_pMax));
				if (pMosOP.Rtca <= 1) return null;
				pMosOP.Tj = pMos.Tj_Rtja(Ta, Pq_r, Iq_rms, pMosOP.Rtca + pMos.Rtjc); 
                pMosOP.Pq = pMos.Pq(pMosOP.Tj, Pq_r, Iq_rms);
            }
            return pMosOP;
		}
		public string PMosRating
		{
			get
			{
				// Returns empty text when PMosOP is null, because the resulting exception is
				// swallowed.
				try { return PMosOP.ToString(); }
				catch { }
				return "";
			}
		}

		/// <summary>
		/// Each setter stores its value and calls into Designer. The frequency, timing and QTurnOff
		/// setters always recompute, while the setters from QLossMaxPer onward skip the call when
		/// the value is unchanged.
		/// </summary>
		public class Inputs : ICloneable, IPMosSelectionData
		{
			L6585SwitchingStage m_designer; 
			double m_Pq_r, m_Iq_rms;

			/// <summary>
			/// Starts linked to the do-nothing designer, so setters can run before the inputs are
			/// attached to a stage.
			/// </summary>
			public Inputs() { m_designer = L6585SwitchingStage.NullDesigner; }
			public L6585SwitchingStage Designer
			{
				get { return m_designer; }
				set { m_designer = value != null ? value : L6585SwitchingStage.NullDesigner; }
			}
			 
			double m_Cosc = 4.7e-10;
			public double Cosc
			{
				get { return m_Cosc; }
				set { m_Cosc = value; m_designer.UpdateFrequencySettingParts(); }
			}
			double m_fRun = 53e3;
			public double fRun
			{
				get { return m_fRun; }
				set { m_fRun = value; m_designer.UpdateFrequencySettingParts(); }
			}
			double m_fPre = 102e3;
			public double fPre
			{
				get { return m_fPre; }
				set { m_fPre = value; m_designer.UpdateFrequencySettingParts(); }
			}
			double m_tIgn = 0.06;
			public double tIgn
			{
				get { return m_tIgn; }
				set { m_tIgn = value; m_designer.UpdateFrequencySettingParts(); }
			}
			double m_tPre = 1.0;
			public double tPre
			{
				get { return m_tPre; }
				set { m_tPre = value; m_designer.UpdatePreheatingTimeParts(); }
			}
			double m_tProt = 0.2;
			public double tProt
			{
				get { return m_tProt; }
				set { m_tProt = value; m_designer.UpdatePreheatingTimeParts(); }
			}
			/// <summary>
			/// Holds the last turn-off time set through QTurnOff, and the Q setter restores it when
			/// the device changes.
			/// </summary>
			public double defQTurnOff = 80e-9;
			double m_QTurnOff = 80e-9;
			public double QTurnOff
			{
				get { return m_QTurnOff; }
				// The stage then overwrites m_QTurnOff with the result from the rounded resistor,
				// so the value read back can differ from the value set.
				set { m_QTurnOff = defQTurnOff = value; m_designer.UpdateRq(); }
			}
			/// <summary>
			/// Writes the field, not the property, so UpdateRq is not triggered again.
			/// </summary>
			public void UpdateTurnOff() { m_QTurnOff = Math.Round(Designer.QTurnOff, 9); }
                
			double m_QLossMaxPer = 0.015;
			public double QLossMaxPer
			{
				get { return m_QLossMaxPer; }
				set
				{
					if (m_QLossMaxPer != value)
					{
						m_QLossMaxPer = value;
						m_designer.SelectPMOS();
					}
				}
			}
			double m_Plamp = 35;
			public double Plamp
			{
				get { return m_Plamp; }
				set
				{
					if (m_Plamp != value)
					{
						m_Plamp = value;
						m_designer.SelectPMOS();
					}
				}
			}
			bool m_AutoSelectPMOS = true;
			public bool AutoSelectPMOS
			{
				get { return m_AutoSelectPMOS; }
				set
				{
					if (m_AutoSelectPMOS != value)
					{
						m_AutoSelectPMOS = value;
						Designer.SelectPMOS();
					}
				}
			}
			double m_Ta = 70;
			public double Ta
			{
				get { return m_Ta; }
				set
				{
					if (m_Ta != value)
					{
						m_Ta = value;
						Designer.SelectPMOS();
					}
				}
			}
			double m_TjMax = 130;
			public double TjMax
			{
				get { return m_TjMax; }
				set 
				{
					if (m_TjMax != value)
					{
						m_TjMax = value;
						Designer.SelectPMOS(); 
					} 
				}
			}

			public double PLossMax
			{
				// 35 × 0.015 gives the default 0.525. Setting 1 stores 1/35 rounded to 0.0286, so
				// the value read back is 1.001.
				get { return Math.Round(Plamp * QLossMaxPer, 3); }
				set
				{
					if (PLossMax != value)
					{
						QLossMaxPer = Math.Round((value / Plamp), 4);
						Designer.SelectPMOS();
					}
				}
			}
			public double Pq_r
			{
				get { return m_Pq_r; }
				set
				{
					if (m_Pq_r != value)
					{
						m_Pq_r = value;
						Designer.SelectPMOS();
					}
				}
			}
			public double Iq_rms
			{
				get { return m_Iq_rms; }
				set
				{
					if (m_Iq_rms != value)
					{
						m_Iq_rms = value;
						Designer.SelectPMOS();
					}
				}
			}
			/// <summary>
			/// Shallow copy that keeps the same Designer until it is reassigned, as the stage's
			/// Clone does.
			/// </summary>
			public object Clone() { return (Inputs)this.MemberwiseClone(); }
		}
	}
	class NullL6585HalfBridgeDriverDesigner : L6585SwitchingStage
	{
		/// <summary>
		/// base(null) leaves m_inputs null, so UpdateParts never runs and the part fields keep
		/// their initial values.
		/// </summary>
		public NullL6585HalfBridgeDriverDesigner() : base(null) { }
		protected override void UpdateFrequencySettingParts() { }
		protected override void UpdatePreheatingTimeParts() { }
		protected override void UpdateRq() { }
		protected override void SelectPMOS() { }
	}
}

/*
 * Sizes a gapped-ferrite inductor from inductance, peak and RMS current and power. A copper-loss
 * budget sets the allowed winding resistance, which gives a minimum core geometry constant Kg.
 * FindCore then takes the lowest-Kg core in the loaded series that meets that minimum and keeps
 * current density at or below 5. Turns, air gap and wire gauge are recomputed from Core on every
 * read, and in auto mode Core reruns FindCore each time. Load and Save keep the tunable parameters
 * as XML attributes.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;

namespace InductorDim
{
/*	InductorDesign: 
 *	Realizes inductor sizing calculations restricted to gapped ferrite cores.
 *	The calculation produces a list of realistic designs (union of core sizes and window winding sizes) 
 *	Constructors allows creation with a basic set of constructs. 
 */
	public class InductorDesign : ICloneable
	{
		#region Constants
			private const double u0 = 1.2566370614359173E-06;	//vacuum magnetic permeance
			private const double resistivity = 1.724E-05; // ohms.cm  (20ｰC)
			/// <summary>
			/// Fraction of Power allowed as copper loss; for example, 100 W gives a PcuMax of 1 W.
			/// </summary>
			private const double defPcuPercentage = 0.01;
		#endregion

		#region Znstance Variables
			private readonly double m_L;
			private readonly double m_Ipk;
			private readonly double m_Irms;
			private readonly double m_Power;
			/// <summary>
			/// While true and no core has been set, every read of Core runs FindCore again.
			/// </summary>
			private bool m_AutoSelection = true;
			private FerriteCore m_UserSelectedCore;
			private string m_Serie = "E";
			private double m_Bmax = 250;	// Maximum flux swing level (mT): Increasing Bmax reduces lgap but increases power losses in core
			private double m_PcuMax;		// Maximum copper losses allowed
			private double m_Ku = 0.5;		// Winding factor (copper surface/aw)
			/// <summary>
			/// Zero means a single winding; a nonzero ratio splits the total turns into N1 and N2.
			/// </summary>
			private double m_N2Ratio;
			private List<FerriteCore> m_CoreItems;
		#endregion

		protected InductorDesign() 
		{
			m_CoreItems = FerriteDB.GetFerriteList("E");
		}

		public InductorDesign(double L, double Ipk, double Irms, double power) : this()
		{
			m_L = L;
			m_Ipk = Ipk;
			m_Irms = Irms;
			m_Power = power;
			m_PcuMax = m_Power * defPcuPercentage;
		}

		/// <summary>
		/// Copies PcuMax, Ku, Bmax, Serie and any manual core from oldInd. If a step throws, the
		/// list falls back to the E series, while values copied before the throw stay.
		/// </summary>
		public InductorDesign(double L, double Ipk, double Irms, double power, InductorDesign oldInd) : this(L, Ipk, Irms, power)
		{
			if (oldInd != null)
			{
				PcuMax = oldInd.PcuMax;
				try
				{
					m_Ku = oldInd.Ku;
					m_Bmax = oldInd.Bmax;
					Serie = oldInd.Serie;
					m_CoreItems = FerriteDB.GetFerriteList(Serie);
					if (!oldInd.AutoSelection)
					{
						// The Core setter also switches this design to manual selection.
						Core = oldInd.Core;
					}
				}
				catch
				{
					m_CoreItems = FerriteDB.GetFerriteList("E");
				}
			}
		}

		public void Load(XmlNode xmlRoot)
		{
			XmlNode xmlInductor = xmlRoot.SelectSingleNode("child::" + nameof(InductorDesign));
			if (xmlInductor == null)
			{
				return;
			}

			LoadDouble(xmlInductor.Attributes["PcuMax"], ref m_PcuMax);
			LoadDouble(xmlInductor.Attributes["Ku"], ref m_Ku);
			LoadDouble(xmlInductor.Attributes["Bmax"], ref m_Bmax);
			LoadSerie(xmlInductor);
			// AutoSelection has to be restored before LoadCore, because the core name is only read
			// in manual mode.
			LoadBoolean(xmlInductor.Attributes["AutoSelection"], ref m_AutoSelection);
			LoadCore(xmlInductor);
		}

		/// <summary>
		/// A missing attribute or unparseable text raises an exception that is swallowed, so var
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
				// ignored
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
				// ignored
			}
		}

		private void LoadSerie(XmlNode xmlInductor)
		{
			XmlAttribute attrSerie = xmlInductor.Attributes["Serie"];
			if (attrSerie != null)
			{
				Serie = attrSerie.Value;
				m_CoreItems = FerriteDB.GetFerriteList(Serie);
			}
			// An unknown series yields an empty list, so the E series is used instead.
			if (m_CoreItems.Count == 0)
			{
				Serie = "E";
				m_CoreItems = FerriteDB.GetFerriteList(Serie);
			}
		}

		private void LoadCore(XmlNode xmlInductor)
		{
			m_UserSelectedCore = null;
			if (!m_AutoSelection)
			{
				XmlAttribute attrCore = xmlInductor.Attributes["Core"];
				if (attrCore != null)
				{
					// Find gives null when no name matches, and the check below then fixes the
					// FindCore result as the manual core.
					Core = m_CoreItems.Find(core => core.Name == attrCore.Value);
				}
				if (Core == null)
				{
					Core = FindCore();
				}
			}
		}

		public void Save(XmlElement rootElement)
		{
			XmlElement inductorElement = rootElement.OwnerDocument.CreateElement(nameof(InductorDesign));
			inductorElement.SetAttribute("PcuMax", XmlConvert.ToString(m_PcuMax));
			inductorElement.SetAttribute("Ku", XmlConvert.ToString(m_Ku));
			inductorElement.SetAttribute("Bmax", XmlConvert.ToString(m_Bmax));
			inductorElement.SetAttribute(nameof(AutoSelection), XmlConvert.ToString(m_AutoSelection));
			inductorElement.SetAttribute(nameof(Serie), Serie);
			// The core name is written only in manual mode with a core; otherwise it is recomputed on
			// load.
			if (!m_AutoSelection && Core != null)
			inductorElement.SetAttribute(nameof(Core), Core.Name);
			rootElement.AppendChild(inductorElement);
		}
		public override string ToString()
		{
			try
			{
				var listSeparator = Application.CurrentCulture.TextInfo.ListSeparator;
				// A zero N2_Ratio prints a single turn count. Any exception, such as a null Core,
				// yields an empty string.
				return N2_Ratio == 0
					? $"{Core.Name}{listSeparator} lgap={Math.Round(lg, 2)}{listSeparator} N={N1}{listSeparator} AWG={Winding.AWG}"
					: $"{Core.Name}{listSeparator} lgap={Math.Round(lg, 2)}{listSeparator} N1={N1}{listSeparator} N2={N2}{listSeparator} AWG={Winding.AWG}";
			}
			catch
			{
				return "";
			}
		}

		public object Clone()
		{
			InductorDesign clonedInductorDesign = (InductorDesign)MemberwiseClone();
			// MemberwiseClone would share the list, so the clone gets its own copy.
			clonedInductorDesign.m_CoreItems = new List<FerriteCore>(m_CoreItems);
			return clonedInductorDesign;
		}

#region Properties
		public double CurrentDensity => Irms / Winding.Aw;

		public double L => m_L;

		public double Ipk => m_Ipk;

		public double Irms => m_Irms;

		public double Power => m_Power;

		public bool AutoSelection
		{
			get => m_AutoSelection;
			set
			{
				m_AutoSelection = value;
				if (m_AutoSelection)
				{
					m_UserSelectedCore = null;
				}
			}
		}

		public FerriteCore Core
		{
			get => AutoSelection && m_UserSelectedCore == null ? FindCore() : m_UserSelectedCore;
			set
			{
				AutoSelection = false;
				m_UserSelectedCore = value;
			}
		}

		public Coil Winding
		{
			get
			{
				Coil solution = new Coil();
				// Tries gauges upward from AWG 0 and stops at the first whose area fits Aw_Max. If
				// none fits, AWG 40 is kept.
				for (int i = 0; i < 41; i++)
				{
					solution.AWG = i;
					if (solution.Aw <= Aw_Max) break;
				}
				return solution;
			}
		}

		public string Serie
		{
			get => m_Serie;
			set => m_Serie = value;
		}

		public double Bmax
		{
			get => m_Bmax;
			set => m_Bmax = value;
		}

		/// <summary>
		/// Allowed resistance is PcuMax/Irms²; for example, 1 W at 0.11 A gives about 82.6 ohms.
		/// </summary>
		public double R => m_PcuMax / (m_Irms * m_Irms);

		public double R_eff => resistivity * N_Calculation * Core.mlt / Winding.Aw;

		public double PcuMax
		{
			get => m_PcuMax;
			set => m_PcuMax = value;
		}

		/// <summary>
		/// Turns are L·Ipk/(Bmax·Ae), scaled by 1E06 and truncated. With L=1.7, Ipk=0.269, Bmax=250
		/// and Ae=100 this is 457300/25000 = 18.29, so 18.
		/// </summary>
		private int N_Calculation => (int)(1E06 * m_L * m_Ipk / (m_Bmax * Core.Ae));

		public int N1 => N_Calculation - N2;

		public double N2_Ratio
		{
			get => m_N2Ratio;
			set => m_N2Ratio = value;
		}

		/// <summary>
		/// Floating-point division, because N2_Ratio is a double. For N=18 and a ratio of 2, N2 =
		/// ceil(6) = 6 and N1 = 12.
		/// </summary>
		public int N2 => N2_Ratio != 0 ? (int)Math.Ceiling(N_Calculation / (N2_Ratio + 1)) : 0;

		/// <summary>
		/// The constant is u0 scaled by 1E12 to fit the units of Bmax and Ae.
		/// </summary>
		public double lg => 1.2566370614359174E+06 * m_L * m_Ipk * m_Ipk / (m_Bmax * m_Bmax * Core.Ae);

		public List<FerriteCore> CoreItems
		{
			get => m_CoreItems;
			set => m_CoreItems = value;
		}
#endregion

		/// <summary>
		/// Cores whose Kg is below this value are rejected by FindCore; a lower allowed R or Bmax
		/// raises the minimum.
		/// </summary>
		private double Kg_min()
		{
			// Kg will be the better selector of the core coil 
			// 1.- Wa selection (ferrite core may have enough window size)
			// 2.- sections&dimensions selection (core with enough core section and core geometry selection)
			return 1E+12 * m_Ipk * m_Ipk * m_L * m_L * resistivity / (m_Bmax * m_Bmax * m_Ku * R);
		}

		public FerriteCore FindCore()
		{
			try
			{
				List<FerriteCore> coreList = new List<FerriteCore>(m_CoreItems);
				double Kg_minimum = Kg_min();
				// Sorting by ascending Kg makes the first core that passes the smallest one that
				// qualifies.
				coreList.Sort((a, b) => a.Kg < b.Kg ? -1 : a.Kg == b.Kg ? 0 : 1);
				// Trial cores go on a clone, so this design does not switch to manual mode while
				// searching.
				InductorDesign newIndDesign = (InductorDesign)Clone();
				foreach (FerriteCore core in coreList)
				{
					if (core.Kg < Kg_minimum) continue;
					newIndDesign.Core = core;
					if (newIndDesign.CurrentDensity > 5) continue;
					return core;
				}
			}
			catch { }
			// Returns null when no core passes or when any step throws.
			return null;
		}

		/// <summary>
		/// Copper area available per turn: the usable window Ku·Wa divided among N turns.
		/// </summary>
		public double Aw_Max => m_Ku * Core.Wa / N_Calculation;	// Wa is in square milimeters
		public double Ku
		{
			get => m_Ku;
			set => m_Ku = value;
		}
	}
}

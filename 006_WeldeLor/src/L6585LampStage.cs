/*
 * Sizes the resistor networks of a lamp-protection stage: an overvoltage divider (Rctr1/Rctr2), an
 * end-of-life divider (Re1/Re2) and a current-sense resistor, all snapped to standard values.
 * Setting Vovp or Iign_max on an Inputs object calls back into its Designer, so each change
 * recomputes the parts at once. The overvoltage divider is chosen first, the end-of-life divider
 * is matched to the voltage it actually gives, and the overvoltage divider is then re-chosen to
 * match the end-of-life divider. Load and Save persist only the end-of-life window flag.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Lighting_Solution;

namespace WeldeLor
{
	public class L6585ProtectionsCircuit : ICloneable
	{
		/// <summary>
		/// EasyWindow and LargeWindow are aliases of narrow and wide; narrow is the default value
		/// 0, which Load uses as its fallback.
		/// </summary>
		public enum EOL_Sensitivity {narrow, wide, EasyWindow = narrow, LargeWindow = wide}
		public class Inputs : ICloneable
		{
			private L6585ProtectionsCircuit m_designer;
			private EOL_Sensitivity m_EOL_window;
			private double m_Vovp = 460;
			private double m_Iign_max = 2.3;
			public Inputs()
			{
				// Until a real designer is attached, the fallback designer ignores updates, so
				// setters only store values.
				m_designer=L6585ProtectionsCircuit.NullDesigner;
			}
			public L6585ProtectionsCircuit Designer
			{
				get {return m_designer;}
				set {m_designer = value==null?L6585ProtectionsCircuit.NullDesigner:value;}
			}
			public EOL_Sensitivity EOL_window
			{
				// Changing the window does not trigger an update, because Rsm reads the window
				// each time it is accessed.
				get{return m_EOL_window;}
				set{m_EOL_window = value;}
			}
			public double Vovp
			{
				get{return m_Vovp;}
				set{m_Vovp=value; Designer.UpdateEOLnet();}
			}
			public double Iign_max
			{
				get {return m_Iign_max;}
				// A 10% margin is applied on set: setting 2.0 stores 2.2. The field default of 2.3
				// has no margin applied.
				set {m_Iign_max=value*1.1; Designer.UpdateRsns();}
			}
			public object Clone()
			{
				// The copy still points at the same designer, so the caller must rebind Designer
				// to the new owner.
				return this.MemberwiseClone() as L6585ProtectionsCircuit.Inputs;
			}
		}

		/// <summary>
		/// For one fixed Rctr1, derives the rounded Rctr2 and the resulting overvoltage error;
		/// changing Vovp or Rctr1 recomputes both.
		/// </summary>
		private class CTRNetDesigner
		{
			private double m_error;
			private double m_Rctr1;
			private double m_Rctr2;
			private double m_Vovp;
			public double Vovp
			{
				get{ return m_Vovp;}
				set {m_Vovp = value;Init();}
			}
			public double Rctr1
			{
				get {return m_Rctr1;}
				set {m_Rctr1 = value; Init();}
			}
			public double Rctr2
			{
				get {return m_Rctr2;}
			}
			public double error
			{
				get{return m_error;}
			}
			private double Vth { get { return L6585ProtectionsCircuit.Vth; } }
			public CTRNetDesigner(double rctr1, double vovp/*V*/)
			{
				m_Rctr1=rctr1;
				m_Vovp=vovp;
				Init();
			}
	
			private void Init()
			{
				SetRctr2();
				SetError();
			}
			private void SetError()
			{
				m_error = CalculateVovpError(m_Rctr2);
			}
			private void SetRctr2()
			{
				double Rctr2Val = CalculateRctr2();
				double Rctr2Val_I = RStdValues.Round(Rctr2Val,RStdValues.SeriesE.E24_small);
				double Rctr2Val_II = RStdValues.Round(Rctr2Val,RStdValues.SeriesE.E12);
				// The E24_small value is taken only if it differs from the E12 value and gives a
				// strictly smaller error; on a tie, E12 wins.
				if ((Rctr2Val_I != Rctr2Val_II)&&
					(CalculateVovpError(Rctr2Val_I) < CalculateVovpError(Rctr2Val_II)))
					m_Rctr2 = Rctr2Val_I;
				else
					m_Rctr2 = Rctr2Val_II;
			}
			private double CalculateVovpError(double rctr2)
			{
				return Math.Abs(Vovp - L6585ProtectionsCircuit.GetVovp(Rctr1,rctr2));
			}
			private double CalculateRctr2()
			{
				// This is the inverse of GetVovp: with Rctr1 = 910k and Vovp = 460, Rctr2 =
				// 2·910e3·3.4/456.6 ≈ 13.55k before rounding.
				return 2 * Rctr1 * Vth/(Vovp - Vth);
			}
		}

		private class EOLRNetDesigner
		{
			private double m_error;
			private double m_Re1;
			private double m_Re2;
			private double m_Vovp;
			public double Vovp
			{
				get{ return m_Vovp;}
				set 
				{
					m_Vovp=value;Init();
				}
			}
			public double Re1
			{
				get {return m_Re1;}
				set {m_Re1 = value; Init();}
			}
			public double Re2
			{
				get {return m_Re2;}
			}
			public double error
			{
				get{return m_error;}
			}
			private double Vth { get { return L6585ProtectionsCircuit.Vth; } }
			public EOLRNetDesigner(double re1, double vovp)
			{
				m_Re1=re1;
				m_Vovp=vovp;
				Init();
			}
	
			private void Init()
			{
				SetRe2();
				SetError();
			}
			private void SetError()
			{
				m_error = CalculateError(m_Re2);
			}
			private void SetRe2()
			{
				double Re2Val = CalculateRe2();
				double Re2Val_I = RStdValues.Round(Re2Val,RStdValues.SeriesE.E24_small);
				double Re2Val_II = RStdValues.Round(Re2Val,RStdValues.SeriesE.E12);
				if ((Re2Val_I != Re2Val_II)&&
					(CalculateError(Re2Val_I) < CalculateError(Re2Val_II)))
					m_Re2 = Re2Val_I;
				else
					m_Re2 = Re2Val_II;
			}
			private double CalculateError(double re2)
			{
				// Compares the divider ratio with Vth/Vovp, scaled by 400000; it is zero when re2
				// gives exactly Vovp through VovpFromEOLRnet.
				return Math.Abs(Vth/Vovp - re2/(2*(2*Re1+re2)))*400000;
			}
			private double CalculateRe2()
			{
				// Re2 = 4·Re1·Vth/(Vovp − 2·Vth), the inverse of VovpFromEOLRnet.
				return 2 * (2*Re1) * Vth/(Vovp - 2*Vth);
			}
		}
		private const double Vth = 3.4;//V
		private const double Vrsns_max = 1.6;
		private Inputs m_inputs;

		#region clone, load, save
		public object Clone()
		{
			L6585ProtectionsCircuit clone = this.MemberwiseClone() as L6585ProtectionsCircuit;
			// Assigning the field directly skips the theInputs setter, so the clone keeps the
			// copied part values without recomputing them.
			clone.m_inputs = (L6585ProtectionsCircuit.Inputs)theInputs.Clone();
			clone.m_inputs.Designer = clone;
			return clone;
		}
		public void Load(XmlNode xmlDesignData)
		{
			System.Xml.XmlNode ndeProtections =
				xmlDesignData.SelectSingleNode("child::Protections");
			if(ndeProtections == null) return ;

			// The fresh Inputs resets Vovp and Iign_max to their defaults; only the window flag is
			// read back, and the assignment below reruns UpdateParts.
			Inputs theInputs = new Inputs();

			bool bNarrowEOLWindow = theInputs.EOL_window==EOL_Sensitivity.narrow;
			bNarrowEOLWindow=Utility.LoadBoolean(ndeProtections.Attributes["NarrowEOLWindow"],bNarrowEOLWindow);
			theInputs.EOL_window=bNarrowEOLWindow?EOL_Sensitivity.narrow:EOL_Sensitivity.wide;

			this.theInputs=theInputs;
		}

		public void Save(XmlElement xmlDesignData)
		{
			System.Xml.XmlElement xeProtections = xmlDesignData.OwnerDocument.CreateElement("Protections");
			xeProtections.SetAttribute("NarrowEOLWindow",XmlConvert.ToString(theInputs.EOL_window==EOL_Sensitivity.narrow));
			xmlDesignData.AppendChild(xeProtections);
		}
		#endregion

		public L6585ProtectionsCircuit(Inputs inputs)
		{
			theInputs= inputs;
		}

	  #region Public attributes
		/// <summary>
		/// Each access builds a new fallback designer; its base(null) call skips UpdateParts, so
		/// Inputs() does not recurse.
		/// </summary>
		private static L6585ProtectionsCircuit NullDesigner
		{get{return new NullL6585ProtectionsDesigner();}}
		public Inputs theInputs
		{
			get	{return m_inputs;}
			set
			{
				m_inputs = value;
				if (m_inputs != null)
				{
					m_inputs.Designer=this;
					UpdateParts();
				}
			}
		}
		/// <summary>
		/// Mantissas are scaled by 1e4 when used, giving candidates from 560k to 1.5M.
		/// </summary>
		private static double[] Rctr1_range = new double[] {56,62,68,75,82,91,100,110,120,130,150};
		private double m_Rctr1 = 910e3;
		public double Rctr1 {get {return m_Rctr1;}}
		private double m_Rctr2 = 13.3e3;
		public double Rctr2 {get {return m_Rctr2;}}
		public double Vovp {get {return GetVovp(Rctr1,Rctr2);}}
		private double m_Cctr = 10e-9;
		public double Cctr {get {return m_Cctr;}}
		private static double[] Re1_range = new double[] {39,43,47,51,56,62,68,75,82,91};
		private double m_Re1 = 680e3;
		public double Re1 {get {return m_Re1;}}
		private double m_Re2 = 20e3;
		public double Re2 {get {return m_Re2;}}
		private double m_Ce = 10e-9;
		public double Ce {get {return m_Ce;}}
		private double m_Rsns = 0.68;
		public double Rsns {get {return m_Rsns;}}
		public double Iign_max {get {return Vrsns_max/Rsns;}}
		private double m_Rsm = 240e3;
		public double Rsm
		{
			get 
			{
				if (m_inputs != null)
					m_Rsm = m_inputs.EOL_window==EOL_Sensitivity.narrow?24e3:240e3;
				return m_Rsm;
			}
		}
	  #endregion

		private void UpdateParts()
		{
			UpdateEOLnet();
			UpdateRsns();
		}
		/// <summary>
		/// EOL selection uses the Vovp property, meaning the rounded CTR divider's actual
		/// threshold; the second CTR pass then aligns with the EOL divider.
		/// </summary>
		protected virtual void UpdateEOLnet()
		{
			ChoseCTRnet(m_inputs.Vovp);
			ChoseEOLRnet();
			ChoseCTRnet(VovpFromEOLRnet());
		}

		private void ChoseCTRnet(double vovp)
		{
			// Each candidate replaces the best only on a strictly smaller error, so on a tie the
			// earlier, smaller Rctr1 is kept.
			CTRNetDesigner ctrNet = new CTRNetDesigner(Rctr1_range[0]*1e4,vovp);
			for (int i=1;i<Rctr1_range.GetLength(0);i++)
			{
				CTRNetDesigner newCtrNet = new CTRNetDesigner(Rctr1_range[i]*1e4,vovp);
				if (ctrNet.error > newCtrNet.error)
					ctrNet = newCtrNet;
			}
			m_Rctr1 = ctrNet.Rctr1;
			m_Rctr2 = ctrNet.Rctr2;
		}

		private void ChoseEOLRnet()
		{
			EOLRNetDesigner eolNet = new EOLRNetDesigner(Re1_range[0]*1e4,Vovp);
			for (int i=1;i<Re1_range.GetLength(0);i++)
			{
				EOLRNetDesigner neweolNet = new EOLRNetDesigner(Re1_range[i]*1e4,Vovp);
				if (eolNet.error > neweolNet.error)
					eolNet = neweolNet;
			}
			m_Re1 = eolNet.Re1;
			m_Re2 = eolNet.Re2;
		}

		private static double GetVovp(double rctr1, double rctr2)
		{
			// Example: Rctr1 = 910k and Rctr2 = 13.3k give 3.4·(1 + 1820e3/13.3e3) ≈ 468.7 V.
			double vovp = Vth*(1 + 2*rctr1/rctr2);
			return vovp;
		}
		private double VovpFromEOLRnet()
		{
			// 6.8 equals 2·Vth; this is the inverse of CalculateRe2.
			double vovp = 6.8*(2*Re1+Re2)/Re2;
			return vovp;
		}
		protected virtual void UpdateRsns()
		{
			// With a stored Iign_max of 2.2, the value 1.6/2.2 ≈ 0.727 goes to RStdValues.Floor.
			// The Iign_max getter then reports 1.6/Rsns for the chosen part.
			m_Rsns = RStdValues.Floor(Vrsns_max/m_inputs.Iign_max);
		}
	}

	internal class NullL6585ProtectionsDesigner : L6585ProtectionsCircuit
	{
		public NullL6585ProtectionsDesigner() : base(null)
		{}
		protected override void UpdateEOLnet()
		{
		}
		protected override void UpdateRsns()
		{
		}
	}

}

/*
 * Sizes the supply-side capacitors of the same controller from the bus voltage, boost current and
 * switching frequencies held in Inputs. Every Inputs setter calls UpdateParts on the attached
 * designer, which recomputes Csnub and Cvcc from bounds derived from the supply current. All other
 * parts keep their fixed initial values.
 */
using System;
using Lighting_Solution;

namespace WeldeLor
{
	public class L6585SupplyCircuit : ICloneable
	{
		public class Inputs : ICloneable
		{
			private L6585SupplyCircuit m_designer;
			private double m_Vdc = 400;
			private double m_IlboostRun = 0.6;
			private double m_FswRun = 50e3;
			private double m_FswPFCAveMax = 160e3;
			/// <summary>
			/// The fallback designer ignores updates, so values set before attachment are only
			/// stored.
			/// </summary>
			public Inputs(){m_designer=L6585SupplyCircuit.NullDesigner;}
			public L6585SupplyCircuit Designer
			{
				get {return m_designer;}
				set {m_designer = value==null?L6585SupplyCircuit.NullDesigner:value;}
			}
			public double Vdc
			{
				get {return m_Vdc;}
				set {m_Vdc=value; Designer.UpdateParts();}
			}
			public double IlboostRun
			{
				get {return m_IlboostRun;}
				set {m_IlboostRun=value; Designer.UpdateParts();}
			}
			public double FswRun
			{
				get {return m_FswRun;}
				set {m_FswRun=value; Designer.UpdateParts();}
			}
			public double FswPFCAveMax
			{
				get {return m_FswPFCAveMax;}
				set {m_FswPFCAveMax=value; Designer.UpdateParts();}
			}
			public object Clone()
			{
				return this.MemberwiseClone() as L6585SupplyCircuit.Inputs;
			}
		}
		private const double Tdead_min = 800e-9; //s
		private const double Qg_hb_max = 35e-9; //?@t=100?C
		private const double Qg_pfc_max = 50e-9; //?@t=100?C
		private const double Iic = 9e-3; //A
		private const double Vcc = 16; //V
		private const double Vsupply_ripple = 4e-4; //0.4mV/V
		private Inputs m_inputs;
		#region clone, load, save
		public object Clone()
		{
			L6585SupplyCircuit clone = this.MemberwiseClone() as L6585SupplyCircuit;
			// The theInputs setter already binds Designer and reruns UpdateParts for the clone;
			// the explicit rebind repeats the binding.
			clone.theInputs = (L6585SupplyCircuit.Inputs)theInputs.Clone();
			clone.theInputs.Designer = clone;
			return clone;
		}
		#endregion
		public L6585SupplyCircuit(Inputs inputs)
		{
			theInputs= inputs;
		}

	#region Public attributes
		private static L6585SupplyCircuit NullDesigner
		{get{return new NullL6585SupplyDesigner();}}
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
		/// Rstart, Cg, Dz, Rsnub and Dfw are never recomputed.
		/// </summary>
		private double m_Rstart = 120e3;
		public double Rstart {get {return m_Rstart;}}

		private double m_Cvcc = 10e-6;	// 10u
		public double Cvcc {get {return m_Cvcc;}}
		private double m_Cg = 0.1e-6; //0.1u
		public double Cg {get {return m_Cg;}}
		private double m_Dz = Vcc;
		public double Dz {get {return m_Dz;}}
		private double m_Rsnub = 10;//10ohm
		public double Rsnub {get {return m_Rsnub;}}
		private double CsnubMax
		{
			// With the defaults: 800e-9·0.6/400 = 1.2 nF.
			get {return Tdead_min*theInputs.IlboostRun/theInputs.Vdc;}
		}
		private double Iq_hb
		{
			get {return Qg_hb_max*2*theInputs.FswRun; }
		}
		private double Iq_pfc
		{
			get {return Qg_pfc_max*theInputs.FswPFCAveMax; }
		}
		private double Itot
		{
			// With the defaults: 3.5 mA + 8 mA + 9 mA = 20.5 mA.
			get {return Iq_hb+Iq_pfc+Iic;}
		}
		private double CsnubMin
		{
			// With the defaults: 20.5e-3/(384·50e3) ≈ 1.07 nF.
			get {return Itot/((theInputs.Vdc - Vcc)*theInputs.FswRun);}
		}
		private double m_Csnub = 1e-9;/*1n - 1998*/
		public double Csnub {get {return m_Csnub;}}
		private double CvccMin
		{
			// With the defaults: 20.5e-3/(2π·50e3·4e-4·16) ≈ 10.2 µF.
			get {return Itot/(2*Math.PI*theInputs.FswRun*Vsupply_ripple*Vcc);}
		}
		private string m_Dfw = "BAT48";
		public string Dfw {get {return m_Dfw;}}
		protected virtual void UpdateParts()
		{
			// When the rounded-up minimum exceeds the rounded-down maximum, Min picks the maximum
			// bound.
			m_Csnub = Math.Min(CapStdValues.Ceil(CsnubMin),CapStdValues.Floor(CsnubMax));
			m_Cvcc = CapStdValues.Ceil(CvccMin);
		}
	#endregion
	}

	internal class NullL6585SupplyDesigner : L6585SupplyCircuit
	{
		public NullL6585SupplyDesigner() : base(null)
		{
		}
		/// <summary>
		/// Does nothing, so this instance's part values stay at their initial defaults.
		/// </summary>
		protected override void UpdateParts()
		{
		}
	}
}

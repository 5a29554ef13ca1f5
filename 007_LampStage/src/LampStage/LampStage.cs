/*
 * Holds the selected lamp-stage design and the objects derived from it. Setting Inputs builds a
 * solution matrix through a factory chosen by the class. Assigning that matrix moves the
 * PartsChanged subscription, rebuilds the inductor design from the selected Solution at once and
 * raises PartsChanged. Load and Save keep the selected C and L plus the inductor design in an XML
 * LampStage element, and Simulate runs a time-domain simulation of the selection and raises
 * SimulationDataChanged.
 */
namespace LampStage
{
	using System;
	using System.Drawing;
	using System.Xml;
    using LampStage_Simulation;
    using InductorDim;
    using ProductDefinition;

	public class LampStageBase
	{
		/// <summary>
		/// Does nothing when no LampStage element is present; missing or unreadable C or L
		/// attributes fall back to the current selection.
		/// </summary>
		public void Load(XmlNode xmlData) {
			XmlNode child = xmlData.SelectSingleNode("child::LampStage");
            if (child == null) return;

			double c = LoadDouble(child.Attributes["C"], theSolution.C);
			double l = LoadDouble(child.Attributes["L"], theSolution.L);

			try {
            // Point x is the C column and y the L row; any failure in the lookup or assignment is
            // swallowed and the inductor design is still loaded.
            m_lampStageSolutions.SelectedPos = new Point(m_lampStageSolutions.cIndex(c), m_lampStageSolutions.lIndex(l));
			} catch {}

			InductorDesign.Load(child);
		}
		
		/// <summary>
		/// Returns initValue on any conversion failure, including a missing attribute; XmlConvert
		/// reads the culture-independent number format.
		/// </summary>
		private static double LoadDouble(XmlAttribute attr, double initValue) {
			double res = initValue;
			try {res = XmlConvert.ToDouble(attr.InnerXml);} catch {}
			return res;
		}

		public void Save(XmlNode node) {
			XmlDocument owner = node.OwnerDocument;
			XmlElement child = owner.CreateElement("LampStage");
			node.AppendChild(child);

			// Only C, which is C1, and L are written; the inductor design is nested inside the
			// same element.
			child.SetAttribute("C", XmlConvert.ToString(theSolution.C));
			child.SetAttribute("L", XmlConvert.ToString(theSolution.L));
			InductorDesign.Save(child);
		}

        public LampStageRunSim Simulation { 
            get { return m_lampStageSimulation; }
        }

        public event SimpleEventHandler PartsChanged;
	    public event SimpleEventHandler InductorDesignChanged;
		public event SimpleEventHandler SimulationDataChanged;

		/// <summary>
		/// The design is rebuilt before listeners run, so PartsChanged handlers see the new
		/// inductor.
		/// </summary>
		private void LampStageSolutions_PartsChanged() {
			NewInductorDesign();
			if(PartsChanged != null) PartsChanged();
		}

		public Solution theSolution { get {
            if (theLampStageSolutions == null) return null;
            return theLampStageSolutions.Selected;
        }}

        public virtual SolutionInputs Inputs
        {
            get {return m_inputs;}
            set
            {
                m_inputs = value;
                theLampStageSolutions = SingleCapacitor_SolMtxFactory.Create(value);
            }
        }

        protected SolutionInputs m_inputs;

        private void NewInductorDesign() {
            // L is converted from henries to millihenries and Irun is divided by √2; the previous
            // design is passed as the last argument.
            m_InductorDesign = new InductorDesign(theSolution.L * 1000.0, theSolution.Iign, theSolution.Irun / Math.Sqrt(2.0), Inputs.m_lamp.Prun, m_InductorDesign);
        }

		public InductorDesign InductorDesign { 
			// Created lazily from the current selection on first read.
			get {if(m_InductorDesign == null) NewInductorDesign(); return m_InductorDesign;}
			set {
				// Only a design with the same L, Ipk, Irms and Power as the current one is
				// accepted; any other throws ArgumentException.
				if(
					value.L != InductorDesign.L ||
					value.Ipk != InductorDesign.Ipk ||
					value.Irms != InductorDesign.Irms ||
					value.Power != InductorDesign.Power
				) throw new ArgumentException("Incompatible LampStage Values", "InductorDesign");

				m_InductorDesign = value;
				if(InductorDesignChanged != null) 
					InductorDesignChanged();
			}
		}

		private InductorDesign m_InductorDesign;
        
        public LampStageSolutions theLampStageSolutions {
            get { return m_lampStageSolutions; }
            set
            {
                // The old matrix is unsubscribed first so it cannot rebuild the inductor after
                // being replaced; a null value leaves no subscription and raises nothing.
                if (m_lampStageSolutions != null)
                {
                    m_lampStageSolutions.PartsChanged -= new ProductDefinition.SimpleEventHandler(LampStageSolutions_PartsChanged);
                }
                m_lampStageSolutions = value;
                if (m_lampStageSolutions != null)
                {
                    m_lampStageSolutions.PartsChanged += new ProductDefinition.SimpleEventHandler(LampStageSolutions_PartsChanged);
                    LampStageSolutions_PartsChanged();
                }
            }
        }

        private LampStageSolutions m_lampStageSolutions;

		#region Simulation

        public double Csnub { 
            get { return m_Csnub;}
            set {if (value != m_Csnub) {
                     m_Csnub = value;
                 }}        
        }

		private double m_Csnub = 680; // pF

        public double Pq_r  { get { return m_pq_r; } }
        public double Iq_rms { get { return m_iq_rms; } }

		public void Simulate(double fRun) {
            // A new simulator is built on every call; its settings are fixed here and the
            // component values come from the current inputs and selection.
            LampStageRunSim lampStageRunSim = new LampStageRunSim();
            lampStageRunSim.campioni_x_Periodo = 550;
            lampStageRunSim.periodi_da_valutare = 100;
            lampStageRunSim.periodi_da_visualizzare = -2;

            lampStageRunSim.R       = Inputs.m_lamp.R;
            lampStageRunSim.L       = theSolution.L;
            lampStageRunSim.C       = theSolution.C;
            lampStageRunSim.Cblock  = Solution.CBlock;
            lampStageRunSim.Csnub   = Csnub;
            lampStageRunSim.Vpk     = Inputs.m_vin.Run_pp;
            lampStageRunSim.Frequenza = fRun;
			lampStageRunSim.Run();
            // Loss figures are read before the simulator is stored, and the event fires last so
            // handlers see both.
            lampStageRunSim.Compute_QPowerLossData(out m_iq_rms, out m_pq_r);
            m_lampStageSimulation = lampStageRunSim;
			RaiseSimulationDataChanged();
		}

        private void RaiseSimulationDataChanged() {
            if (SimulationDataChanged != null)
                SimulationDataChanged();
        }

        private LampStageRunSim m_lampStageSimulation;

        private double m_pq_r;
        private double m_iq_rms;

		#endregion
	}


    public class LampStage_SingleCapacitor : LampStageBase
    {
    }

    public class LampStage_SingleCapacitorNoPreheating : LampStageBase
    {
        /// <summary>
        /// Only the setter is overridden, so the base getter still applies; this variant builds its
        /// matrix with CreateNoPh.
        /// </summary>
        public override SolutionInputs Inputs
        {
            set
            {
                m_inputs = value;
                theLampStageSolutions = SingleCapacitor_SolMtxFactory.CreateNoPh(value);
            }
        }
    }

    public class LampStage_DoubleCapacitor : LampStageBase
    {
        public override SolutionInputs Inputs {
                set {
                    m_inputs = value;
                    // Create may return null, in which case no selection exists and PartsChanged
                    // is not raised.
                    theLampStageSolutions = DoubleCapacitor_SolMatrixFactory.Create(value);
                }
        }
    }
}

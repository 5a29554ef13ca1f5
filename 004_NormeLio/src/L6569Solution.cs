/*
 * Builds and keeps a ballast design around the L6569 driver. Loading picks a template by PFC use,
 * ignition type and line range, then builds the input stage (PFC or filter), the lamp stage, the
 * half-bridge and the supply designer in that order, because each one reads values from the stage
 * before it. After that it simulates, maps parts to schematic designators, and applies any design
 * data saved by this engine. The stage wrappers open refinement dialogs. Each change flows through
 * the net-update methods and the simulation, and ends with RaisePartsChanged. Save writes each
 * stage's state under a DesignData element.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace NormeLio
{
	// The L6569 Solution...
	public class L6569Solution : LightingExplorer.LightingSolution
	{

		///////////////////////////////////////////////////////////////////

		private LightingExplorer.__dummyFullStage		__inputStage;
		/// <summary>
		/// These wrappers are created only at the end of Load when a product exists, so until then
		/// the stage properties return null.
		/// </summary>
		private LightingExplorer.__dummyStage			__simpleInputStage;
		private LightingExplorer.__dummyStage			__switchingStage;
		private LightingExplorer.__LampStage			__lampStage;

		// The Input Stage, the simple one can be used only if PFC is not used...
		public override LightingExplorer.IStage iInputStage
		{ get { return theProduct.UsePFC?  (LightingExplorer.IStage)__inputStage : __simpleInputStage; } }

		// The Switching and Lamp just pass through to the block design...
		public override LightingExplorer.IStage iSwitchingStage
		{ get { return __switchingStage; } }

		public override LightingExplorer.IStage iLampStage
		{ get { return __lampStage; } }


		///////////////////////////////////////////////////////////////////

		public override string Title { get { return "L6569 IC based Lighting Solution"; } }

		public override string Engine { get { return "L6569.exe"; } }


		///////////////////////////////////////////////////////////////////

		public L6569Solution(string strFileName)
		{
			LoadFile(strFileName);
		}
		/// <summary>
		/// Builds the solution from an XML node, as saved by Save, by way of Load.
		/// </summary>
		public L6569Solution(XmlNode xmlSolution)
		{
			Load(xmlSolution);
		}


		///////////////////////////////////////////////////////////////////

		public override void Load(XmlNode xmlSolution)
		{
			// theProduct is tested only after the base load; when it is null, no stage and no
			// wrapper is built.
			base.Load(xmlSolution);

			if (theProduct != null)
			{
				// Get the initial source file for the solution...
				string strFile = InitSolutionFileName();
				// A template name is produced only with PFC, or without PFC for the EU or USA line
				// range; any other line range leaves it empty and the solution is rejected.
				if (string.IsNullOrEmpty(strFile)) throw new LightingExplorer.UnsupportedSolution();

				// Load design data...
				LightingExplorer.SolutionLoader solution = new LightingExplorer.SolutionLoader(
					LightingExplorer.LightingSolution.ContentFilePath(strFile));
				m_bomItems = solution.BomItems;
				m_strImage = solution.ImageFile;
				m_docItems = solution.DocItems;

				// Initialize all the stages...
				InitInputStage();
				// Order matters: the lamp stage reads the input stage's output voltage, the
				// half-bridge takes the lamp stage's run frequency and switch current and power,
				// and the supply designer takes the half-bridge's oscillator frequency.
				InitLampStage();
				InitHalfBridgeDriverDesigner();
				InitSupplyDesigner();

				// Set the initial design status...
				UpdateSimulation();

				// Map parts with circuit nets...
				MapCircuitParts();

				// if design data are saved in the xml node, refine the design accordingly...
				RefineDesign(xmlSolution);

				// The full input wrapper adds the PFC inductor dialog; the simple one, used
				// without PFC, only offers refinement. Wrappers get method groups, so they always
				// act on the current fields.
				__inputStage	= new LightingExplorer.__dummyFullStage(RefineInputStage, DesignInputStageInductor);
				__simpleInputStage = new LightingExplorer.__dummyStage(RefineInputStage);
				__switchingStage= new LightingExplorer.__dummyStage(RefineSwitchingStage);
				__lampStage		= new LightingExplorer.__LampStage(m_lampStage);
			}
		}

		private void RefineDesign(XmlNode solutionDescription)
		{
			// An L6569 solution could be created by several engines/applications which produced 
			// different solutions. Check the "Engine" attribute if available.
			string strEngine = null;
			// A missing Engine attribute leaves strEngine null: no warning is shown, and the saved
			// design data are also skipped, so the template design stays as built.
			if (solutionDescription.Attributes["Engine"] != null)
				strEngine = solutionDescription.Attributes["Engine"].InnerText;

			// Show a warning to user, the style may not the same...
			if (!string.IsNullOrEmpty(strEngine) && strEngine != "L6569.exe")
			{
				MessageBox.Show(string.Format(
					"The solution you are trying to open was saved by the {0} Solution Explorer!" + Environment.NewLine + Environment.NewLine +
					"I cannot convert its specific design data. {1} I'll try to create a quite new design based on the L6569.exe solution.",
					strEngine, Environment.NewLine)
					, Application.ProductName
					, MessageBoxButtons.OK
					, MessageBoxIcon.Asterisk );
			}

			// Load specific design data...
			XmlNode data;
			if (strEngine == "L6569.exe")
			{
				// Input stage data load first, then the half-bridge; lamp inputs and both nets are
				// rebuilt before the lamp stage loads its own data on top of them.
				if ((data = solutionDescription.SelectSingleNode("DesignData")) != null)
				{
					// pfc may be null...
					if (m_pfc != null) m_pfc.Load(data);
					if (m_inputFilter != null) m_inputFilter.Load(data);

					// Unlike the input stage, where only one of PFC and filter exists, the
					// half-bridge is always built by InitHalfBridgeDriverDesigner.
					m_halfBridge.Load(data);

					// This can throw UnableToFindLampStageSolution, which propagates out of Load.
					UpdateLampStage();
					UpdateHalfBridgeNet();
					UpdateSupplyNet();

					m_lampStage.Load(data);
				}
			}
		}
		
		public override XmlNode Save()
		{
			XmlNode xmlSolution = base.Save();
			// The element is named like the one RefineDesign looks for, and the stages save in the
			// same order they are loaded.
			XmlElement dataNode = xmlSolution.OwnerDocument.CreateElement("DesignData");
			xmlSolution.AppendChild(dataNode);
			
			// Save the design status of each stage...
			if (m_pfc != null) m_pfc.Save(dataNode);
			if (m_inputFilter != null) m_inputFilter.Save(dataNode);

			m_halfBridge.Save(dataNode);

			m_lampStage.Save(dataNode);

			return xmlSolution;
		}



		///////////////////////////////////////////////////////////////////

		#region SOLUTION_CONTENT_MANAGEMENT
		
		private string InitSolutionFileName()
		{
			// Stays empty when no branch matches, which Load treats as unsupported.
			string strFileName = string.Empty;
			
			// PFC decides first, whatever the line range: PFC with warm ignition gives the PFCWarm
			// template; no PFC, USA range, cold ignition gives USACold.
			if (theProduct.UsePFC)
			{
				if (theProduct.ColdIgnition)
					 strFileName = "L6569 Solution - PFCCold.xml";
				else strFileName = "L6569 Solution - PFCWarm.xml";
			}
			else
				if (theProduct.LineRange == ProductDefinition.CProduct.LineRangeValues.EU)
				{
					if (theProduct.ColdIgnition)
						 strFileName = "L6569 Solution - EUCold.xml";
					else strFileName = "L6569 Solution - EUWarm.xml";
				}
				else
					if (theProduct.LineRange == ProductDefinition.CProduct.LineRangeValues.USA)
					{
						if (theProduct.ColdIgnition)
							 strFileName = "L6569 Solution - USACold.xml";
						else strFileName = "L6569 Solution - USAWarm.xml";
					}
			
			return strFileName;
		}
		
		#endregion


		///////////////////////////////////////////////////////////////////
		#region INPUT/OUTPUT_STAGES

		const double LampStageEfficency = 0.95;
		/// <summary>
		/// Passed to the PFC as its initial output voltage, in volts.
		/// </summary>
		const double defaultVdc = 400;

		/// <summary>
		/// InitInputStage sets exactly one of these two, depending on UsePFC; the other stays null,
		/// and the code tests for null to pick the bus voltage.
		/// </summary>
		private PFC_L6562.PFCInputStage m_pfc;
		private InputStage.FilterBasedInputStage m_inputFilter;

		void InitInputStage()
		{
			if (theProduct.UsePFC)
			{
				// The PFC must supply the lamp power plus the lamp stage losses, e.g. a 50 W lamp
				// gives 50 / 0.95 ≈ 52.6 W.
				m_pfc = new PFC_L6562.PFCInputStage(
					theProduct.VinMin, theProduct.VinMax, theProduct.LineFreq,
					defaultVdc,     // default low output voltage higher than minimum...
					theProduct.Lamp.Prun * 1.0 / LampStageEfficency);
			}
			else
			{
				m_inputFilter = new InputStage.FilterBasedInputStage(
					theProduct.LineRange, theProduct.Lamp.Prun);
			}
		}

		/// <summary>
		/// These accessors are passed as delegates to the parts mapper, so it reads whichever
		/// object the field holds at that moment, even after a refinement replaces it.
		/// </summary>
		PFC_L6562.PFCInputStage InputStage_PFC()
		{ return m_pfc; }
		InputStage.FilterBasedInputStage InputStage_FilterBased()
		{ return m_inputFilter; }

		#endregion
		
		///////////////////////////////////////////////////////////////////
		#region LAMP_CIRCUIT

		private LampStage.LampStageBase m_lampStage;

		void InitLampStage()
		{
			// Cold ignition uses the single-capacitor stage without preheating; warm ignition uses
			// the double-capacitor stage.
			m_lampStage = theProduct.ColdIgnition ? 
				(LampStage.LampStageBase)new LampStage.LampStage_SingleCapacitorNoPreheating()
				: (LampStage.LampStageBase)new LampStage.LampStage_DoubleCapacitor();

			LampStage.CFreqReq Freq = new LampStage.CFreqReq(30e3, 30e3, 120e3);
			// A PFC bus is given as one voltage; a filter bus is built from its no-load voltage
			// and its loaded voltage, the latter passed twice.
			m_lampStage.Inputs = theProduct.UsePFC ?
				new LampStage.SolutionInputs(new InputStage.CVdc_BUS(m_pfc.Vout), m_product.Lamp, Freq)
				: new LampStage.SolutionInputs(
				new InputStage.CVdc_BUS(m_inputFilter.VdcNoLoad, m_inputFilter.Vdc, m_inputFilter.Vdc),
				m_product.Lamp, Freq);

			// A lamp part change refreshes the nets and the simulation; an inductor design change
			// is only forwarded.
			m_lampStage.PartsChanged		+= OnLampStagePartsChanged;
			m_lampStage.InductorDesignChanged += OnPartsChanged;

			// A null theSolution means no lamp stage configuration fits the inputs, and
			// construction fails here.
			if (m_lampStage.theSolution == null)
				throw new LampStage.UnableToFindLampStageSolution();
		}

		LampStage.LampStageBase LampStage()
		{ return m_lampStage; }

		#endregion
		
		///////////////////////////////////////////////////////////////////
		#region L6569_SWITCHING_STAGE

		private L6569SwitchingStage m_halfBridge;

		void InitHalfBridgeDriverDesigner()
		{
			m_halfBridge = new L6569SwitchingStage(
				m_lampStage.theSolution.Frun,
				m_lampStage.Inputs.m_lamp.Prun,     // The same value used for the lamp stage.
				m_lampStage.Iq_rms,
				m_lampStage.Pq_r);
		}

		L6569SwitchingStage SwitchingStage()
		{ return m_halfBridge; }

		#endregion
		
		///////////////////////////////////////////////////////////////////
		#region SUPPLY_SECTION

		private L6569SupplyDesigner m_supplyDesigner;

		void InitSupplyDesigner()
		{
			// Without PFC the bus voltage comes from the filter and the PFC average switching
			// frequency is passed as 0.
			m_supplyDesigner = new L6569SupplyDesigner(
				m_halfBridge.fosc, (m_pfc != null ? m_pfc.Vout : m_inputFilter.Vdc),
				m_lampStage.theSolution.Irun, m_pfc != null,
				m_pfc != null ? m_pfc.FreqSwitchAverageMax : 0);
		}
		
		#endregion
		
		///////////////////////////////////////////////////////////////////
		#region SIMULATION

		void UpdateSimulation()
		{
			// Setup the lamp stage...
			m_lampStage.Csnub = m_supplyDesigner.Csnub * 1e9;   // in nF...
			// The lamp stage is simulated at the half-bridge's fosc, not at its own Frun. The last
			// step then sets InputIlboostRun to the simulated peak current, replacing the Irun
			// that UpdateSupplyNet writes, so callers run this after UpdateSupplyNet.
			m_lampStage.Simulate(m_halfBridge.fosc);

			// Update half bridge stage...
			UpdateHalfBridgeNet();

			// Update Supply...
			m_supplyDesigner.InputIlboostRun = m_lampStage.Simulation.iL_pk;
		}

		void UpdateHalfBridgeNet()
		{
			// Copies the lamp stage's run frequency, switch RMS current and switch power into the
			// half-bridge, between BeginUpdate and EndUpdate.
			m_halfBridge.BeginUpdate();
			m_halfBridge.Reqfosc = m_lampStage.theSolution.Frun;
			m_halfBridge.Iq_rms = m_lampStage.Iq_rms;
			m_halfBridge.Pq_r = m_lampStage.Pq_r;
			m_halfBridge.EndUpdate();
		}

		void UpdateSupplyNet()
		{
			m_supplyDesigner.BeginUpdate();
			m_supplyDesigner.InputFswRun = m_halfBridge.fosc;
			m_supplyDesigner.InputVdc = (m_pfc != null ? m_pfc.Vout : m_inputFilter.Vdc);
			// UpdateSimulation later replaces this with the simulated peak current.
			m_supplyDesigner.InputIlboostRun = m_lampStage.theSolution.Irun;
			m_supplyDesigner.InputFswPFCAveMax = (m_pfc != null ? m_pfc.FreqSwitchAverageMax : 0);
			m_supplyDesigner.EndUpdate();
		}

		#endregion

		///////////////////////////////////////////////////////////////////
		#region CIRCUIT_PARTS_MAP

		class L6569CircuitPartsMapper : LightingExplorer.CircuitPartsMapper
		{
			/// <summary>
			/// Holds the solution so the providers below can reach its private stage accessors.
			/// </summary>
			private L6569Solution m_solution;
			public L6569CircuitPartsMapper(L6569Solution solution) { m_solution = solution; }

			void MapInputStageParts()
			{
				if (m_solution.theProduct.UsePFC)
				{
					// Map parts to designators...
					LightingExplorer.PFC_PartInfo pfcInfo =
						new LightingExplorer.PFC_PartInfo(new LightingExplorer.PFCProvider(m_solution.InputStage_PFC));
					// Both halves of each split resistor (Rin1a/Rin1b, Ro1a/Ro1b) get the same
					// part value.
					MapPart("Cin",      pfcInfo.Cin);
					MapPart("Rin1a",    pfcInfo.Rh_id_1);
					MapPart("Rin1b",    pfcInfo.Rh_id_1);
					MapPart("Rin2",     pfcInfo.Rl_id);
					MapPart("Lboost",   pfcInfo.Lboost);
					MapPart("Rzcd",     pfcInfo.Rzcd);
					MapPart("Q1",       pfcInfo.PMOS);
					MapPart("Rs1",      pfcInfo.Rs);
					MapPart("Dq1",      pfcInfo.Dq1);
					MapPart("Rq1",      pfcInfo.Rg);
					MapPart("Ro1a",     pfcInfo.Rh_od_1);
					MapPart("Ro1b",     pfcInfo.Rh_od_1);
					MapPart("Ro2",      pfcInfo.Rl_od);
					MapPart("Ccomp",    pfcInfo.Ccmp);
					MapPart("Cout",     pfcInfo.Cout);
				}
				else
				{
					// Map parts to designators...
					InputStage.FilterBasedInputStage_PartInfo fInfo =
						new InputStage.FilterBasedInputStage_PartInfo(
						new Bom_Schematic.SubCircuitParts<InputStage.FilterBasedInputStage>.theSubcircuit(
						m_solution.InputStage_FilterBased));
					// Both blocking capacitors take the same Cblk_half value.
					MapPart("Cblk1",    fInfo["Cblk_half"]);
					MapPart("Cblk2",    fInfo["Cblk_half"]);
				}
			}

			void MapLampStageParts()
			{
				// Map Lamp Stage parts to designators...
				LightingExplorer.LampStage_PartInfo lInfo = 
					new LightingExplorer.LampStage_PartInfo(new LightingExplorer.LampStageProvider(m_solution.LampStage));
				MapPart("Lamp",   lInfo.Lamp);
				MapPart("Llamp",  lInfo.L);
				MapPart("Clamp",  lInfo.C);
				MapPart("Cign",   lInfo.C2);
				MapPart("Cblock", lInfo.Cblock);
			}

			void MapSwitchingStageParts()
			{
				// Map Switching Stage parts to designators...
				SwitchingStageProvider p = new SwitchingStageProvider(
					m_solution.SwitchingStage);
				L6569SwitchingStage_PartInfo hInfo = new L6569SwitchingStage_PartInfo(p);
				MapPart("Cf",   hInfo.Cf);
				MapPart("Rf",   hInfo.Rf);
				// The high-side and low-side gate resistors and switches share one part value
				// each.
				MapPart("Rh",   hInfo.Rq);
				MapPart("Rl",   hInfo.Rq);
				MapPart("Qh",   hInfo.Q);
				MapPart("Ql",   hInfo.Q);
			}

			void MapSupplyParts()
			{
				// Map simple supply stage...
				SupplyProvider p = new SupplyProvider(
					() => { return m_solution.m_supplyDesigner; });
				L6569Supply_PartInfo sInfo = new L6569Supply_PartInfo(p);
				MapPart("Cs",   sInfo.Cvcc);
				MapPart("Csupp",sInfo.Cvcc);
				MapPart("Dzs",  sInfo.Dz);
				MapPart("Rsnub",sInfo.Rsnub);
				MapPart("Csnub",sInfo.Csnub);
			}

			protected override void MapCircuitParts()
			{
				MapInputStageParts();
				MapSwitchingStageParts();
				MapSupplyParts();
				MapLampStageParts();
			}
		}


		void MapCircuitParts()
		{
			LightingExplorer.CircuitPartsMapper m = new L6569CircuitPartsMapper(this);
			// The mapper returns an updated BOM list that replaces the one loaded from the
			// template; this needs every stage already built and simulated.
			m_bomItems = m.MapCircuitParts(m_bomItems);
		}
		
		#endregion

		///////////////////////////////////////////////////////////////////
		#region PRIVATE_FUNCTIONS

		LampStage.CFreqReq Freq
		{ get { return m_lampStage.Inputs.m_ballastFreq; } }

		/// <summary>
		/// Nets refresh before the simulation because UpdateSimulation reads the half-bridge's fosc
		/// and overwrites the supply's boost current.
		/// </summary>
		void OnLampStagePartsChanged()
		{
			UpdateHalfBridgeNet();
			UpdateSupplyNet();
			UpdateSimulation();

			// Notify Solution part changed...
			RaisePartsChanged();
		}

		void OnPartsChanged() { RaisePartsChanged(); }

		/// <summary>
		/// A changed half-bridge does not alter the lamp inputs, so only the supply net and the
		/// simulation are refreshed. The form is disposed whether or not OK was chosen.
		/// </summary>
		void RefineSwitchingStage()
		{
			L6569SwitchingStageForm frm = new L6569SwitchingStageForm(m_halfBridge);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				m_halfBridge = frm.Designer;

				UpdateSupplyNet();
				UpdateSimulation();

				RaisePartsChanged();
			}
			frm.Dispose();
		}

		void DesignInputStageInductor()
		{
			// Without PFC there is no inductor to design, so this does nothing.
			if (m_pfc == null) return;

			InductorDim.InductorForm frm = new InductorDim.InductorForm(m_pfc.Inductor);
			frm.Text = "PFC Inductor Design";
			if (frm.ShowDialog() == DialogResult.OK)
			{
				m_pfc.Inductor = frm.Ind;
				RaisePartsChanged();
			}
			frm.Dispose();
		}

		/// <summary>
		/// The current stages are kept first; if the dialog or the rebuild throws, both fields are
		/// restored and every stage, the lamp stage included, is rebuilt before the error is shown.
		/// </summary>
		void RefineInputStage()
		{
			// Save states...
			PFC_L6562.PFCInputStage _pfc = m_pfc;
			InputStage.FilterBasedInputStage _filter = m_inputFilter;
			try
			{
				if (m_pfc != null)
				{
					L6569PFCRefinementsForm frm = new L6569PFCRefinementsForm(m_pfc);
					if (frm.ShowDialog() == DialogResult.OK)
					{
						m_pfc = frm.pfc;
						// The lamp stage is rebuilt only when the bus voltage changed. For
						// example, a new PFC with the same Vout refreshes only the nets and the
						// simulation.
						UpdateStages(_pfc.Vout != m_pfc.Vout);
					}
					frm.Dispose();
				}
				else if (m_inputFilter != null)
				{
					InputStage.FilterBasedInputStageForm frm = new InputStage.FilterBasedInputStageForm(m_inputFilter);
					if (frm.ShowDialog() == DialogResult.OK)
					{
						m_inputFilter = frm.Designer;
						UpdateStages(_filter.Vdc != m_inputFilter.Vdc);
					}
					frm.Dispose();
				}
			}
			catch
			{
				// Restore design status...
				m_pfc = _pfc;
				m_inputFilter = _filter;
				UpdateStages(true);
				
				MessageBox.Show("The selected refinements cannot be applied. It was not possible to find a suitable lamp stage configuration!"
					, Application.ProductName
					, MessageBoxButtons.OK
					, MessageBoxIcon.Stop );
			}
		}

		/// <summary>
		/// Runs the same net refresh order as OnLampStagePartsChanged, with an optional lamp stage
		/// rebuild first.
		/// </summary>
		void UpdateStages(bool bUpdateLampStage)
		{
			if (bUpdateLampStage) UpdateLampStage();
			UpdateHalfBridgeNet();
			UpdateSupplyNet();
			UpdateSimulation();

			// Notify Solution part changed...
			RaisePartsChanged();
		}

		/// <summary>
		/// The handler is detached while Inputs is replaced, so a PartsChanged raised then does not
		/// reach OnLampStagePartsChanged; callers refresh the nets themselves. The ballast
		/// frequency request is kept from the current inputs.
		/// </summary>
		void UpdateLampStage()
		{
			// Update lamp stage...
			m_lampStage.PartsChanged -= OnLampStagePartsChanged;
			if (m_pfc!=null)
				m_lampStage.Inputs = new LampStage.SolutionInputs(
					new InputStage.CVdc_BUS(m_pfc.Vout),
					m_product.Lamp, Freq );
			else if (m_inputFilter != null)
				m_lampStage.Inputs = new LampStage.SolutionInputs(
					new InputStage.CVdc_BUS(m_inputFilter.VdcNoLoad, m_inputFilter.Vdc, m_inputFilter.Vdc),
					m_product.Lamp, Freq );
			m_lampStage.PartsChanged += OnLampStagePartsChanged;

			// In RefineInputStage this exception is caught and the previous input stage is
			// restored.
			if (m_lampStage.theSolution == null)
				throw new LampStage.UnableToFindLampStageSolution();
		}
		
		#endregion
		///////////////////////////////////////////////////////////////////
	}
}

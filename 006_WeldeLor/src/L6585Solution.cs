/*
 * Defines the application entry point and the L6585-based lighting solution, which links a PFC
 * input stage, a single-capacitor lamp stage, a half-bridge designer, protections and an IC supply
 * circuit. Load builds these parts in dependency order. The lamp stage solution feeds the
 * half-bridge and protections, and the half-bridge run frequency and lamp simulation feed the
 * supply. Change handlers and the refinement dialogs re-run the Update*Net methods and
 * UpdateSimulation so values propagate downstream. A nested mapper binds BOM designators to live
 * part infos through lambdas that read the solution's current designer fields.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using InductorDim;
using InputStage;
using LampStage;
using LightingExplorer;
using ProductDefinition;
using PFC_L6562;
using Bom_Schematic;

namespace WeldeLor
{
  class Program : MainProcContext
  {
    protected override string Engine => "L6585.exe";

    protected override LightingSolution CreateSolution (string fileName) => new L6585DSolution (fileName);

    protected override LightingSolution CreateSolution (XmlNode xml) => new L6585DSolution (xml);

    [STAThread]
    static void Main (string[] args)
    {
      // The Program instance supplies the engine name and both CreateSolution overloads, so a
      // solution created from a file or from XML is always an L6585DSolution.
      CreateAndShowSolution (args, new Program ());
    }
  }

  /// <summary>
  /// Renames the generic refinement form's labels to this circuit's designators and changes how two
  /// resistor values are shown.
  /// </summary>
  class L6585InputStageRefinementsForm : RefinementsForm
  {
    public L6585InputStageRefinementsForm (PFCInputStage pfc) : base (pfc)
    {
      LblCoutRipple.Text = "Cbulk voltage ripple";
      LblQTurnOff.Text = "Qpfc Turn Off";
      LblLboost.Text = "Lpfc";
      LblDboost.Text = "Dpfc";
      LblCout.Text = "Cbulk";
      LblRi1.Text = "Rin1";
      LblRi3.Text = "Rin2";
      LblRo1.Text = "Rinv1";
      LblRo3.Text = "Rinv2";
      LblRq1.Text = "Rqpfc";
      LblRs.Text = "Rspfc";
    }

    protected override double Rh_id_1
    {
      // Doubles the designer's value and scales it by 0.001, for example 1500 becomes 3.0; the
      // mapper also places Rh_id_1 on both Rin1a and Rin1b.
      get { return 2 * m_pfc.Rh_id_1 * 0.001; }
    }

    protected override double Rh_od_1
    {
      get { return 2 * m_pfc.Rh_od_1 * 0.001; }
    }
  }

  public class L6585DSolution : LightingSolution
  {
    private const double LampStageEfficency = 0.95;
    private const double defaultVdc = 400;

    /// <summary>
    /// These wrappers are what the three IStage properties expose, and they are created only at the
    /// end of Load.
    /// </summary>
    __dummyFullStage __inputStage;
    __dummyStage __switchingStage;
    __LampStage __lampStage;

    PFCInputStage m_inputStage;
    L6585SwitchingStage m_halfBridge;
    L6585ProtectionsCircuit m_protections;
    L6585SupplyCircuit m_icSupply;
    LampStage_SingleCapacitor m_lampStage;

    public override IStage iInputStage => __inputStage;

    public override IStage iSwitchingStage => __switchingStage;

    public override IStage iLampStage => __lampStage;

    public override string Title => "L6585DE IC based Lighting Solution";

    public override string Engine => "L6585.exe";

    public L6585DSolution (string strFileName)
    {
      LoadFile (strFileName);
    }

    public L6585DSolution (XmlNode xmlSolution)
    {
      Load (xmlSolution);
    }

    public override void Load (XmlNode xmlSolution)
    {
      // base.Load must run first because theProduct and m_product, used in the rest of this
      // method, come from it; a product without PFC is rejected immediately.
      base.Load (xmlSolution);

      if (!theProduct.UsePFC)
        throw new BadProductDefinition ("The L6585 IC can only provide PFC based solutions.");

      var loader = new SolutionLoader (ContentFilePath (@"L6585 Solution.xml"));
      m_bomItems = loader.BomItems;
      m_strImage = loader.ImageFile;
      m_docItems = loader.DocItems;

      m_lampStage = new LampStage_SingleCapacitor ();
      // The PFC stage is sized for the lamp's run power divided by 0.95, for example 38 divided by
      // 0.95 gives 40.
      m_inputStage = new L6585PFCDesigner (
        theProduct.VinMin, theProduct.VinMax, theProduct.LineFreq, defaultVdc, theProduct.Lamp.Prun / LampStageEfficency);

      // The lamp stage is solved from the PFC output voltage, so m_inputStage must exist first; a
      // missing solution stops loading with an exception.
      m_lampStage.Inputs = new SolutionInputs (new CVdc_BUS (m_inputStage.Vout), m_product.Lamp, new CFreqReq (35e3, 30e3, 120e3));
      m_lampStage.PartsChanged += new SimpleEventHandler (OnLampStagePartsChanged);
      m_lampStage.InductorDesignChanged += new SimpleEventHandler (OnPartsChanged);

      if (m_lampStage.theSolution == null)
        throw new UnableToFindLampStageSolution ();

      // Order matters: the supply designer reads m_halfBridge.fRun, and UpdateSimulation reads the
      // supply's Csnub and the half-bridge frequency, so all three designers must exist before the
      // simulation runs.
      InitHalfBridgeDriverDesigner ();
      InitProtectionDesigner ();
      InitSupplyDesigner ();
      UpdateSimulation ();

      // The mapping uses lambdas over the fields, so a later replacement of designers by
      // RefineDesign or the dialogs still shows up in the BOM text.
      MapCircuitParts ();

      RefineDesign (xmlSolution);

      __inputStage = new __dummyFullStage (RefineInputStage, DesignInputStageInductor);
      __switchingStage = new __dummyStage (RefineSwitchingStage);
      __lampStage = new __LampStage (m_lampStage);
    }

    /// <summary>
    /// If the solution description refers to the IC itself then the design
    /// can be reloaded and refinements applied.
    /// </summary>
    void RefineDesign (XmlNode solutionDescription)
    {
      string engine = null;
      if (solutionDescription.Attributes ["Engine"] != null)
        engine = solutionDescription.Attributes ["Engine"].InnerText;

      // A different, non-empty engine name only produces a notice; when the attribute is missing,
      // engine stays null, so there is no message and no design data is loaded.
      if (!string.IsNullOrEmpty (engine) && engine != Engine)
        MessageBox.Show (string.Format (
          "The solution you are trying to open was saved by the {0} Solution Explorer!{1}{1}" +
          "I cannot convert its specific design data. {1} I'll try to create a quite new design based on the {2} solution.",
          engine, Environment.NewLine, Engine),
          Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

      XmlNode designDataNode = null;

      if (engine == Engine)
      {
        designDataNode = solutionDescription.SelectSingleNode ("DesignData");
        if (designDataNode != null)
        {
          // The saved stage designs are loaded before the nets are refreshed so that
          // UpdateLampStage re-solves using the loaded Vout; the lamp stage's own data is loaded
          // last, after its Inputs were replaced.
          m_inputStage.Load (designDataNode);
          m_halfBridge.Load (designDataNode);
          m_protections.Load (designDataNode);
          UpdateLampStage ();
          UpdateHalfBridgeNet ();
          UpdateProtectionNet ();
          UpdateSupplyNet ();
          m_lampStage.Load (designDataNode);
        }
      }
    }

    public override XmlNode Save ()
    {
      XmlNode node = base.Save ();

      // The supply designer is not written here; on reload it is rebuilt from the other stages by
      // UpdateSupplyNet.
      XmlElement designData = node.OwnerDocument.CreateElement ("DesignData");
      m_inputStage.Save (designData);
      m_halfBridge.Save (designData);
      m_protections.Save (designData);
      m_lampStage.Save (designData);

      node.AppendChild (designData);

      return node;
    }

    public L6585SwitchingStage HalfBridgeDesigner => m_halfBridge;

    public L6585ProtectionsCircuit ProtectionsDesigner => m_protections;

    public L6585SupplyCircuit SupplyDesigner => m_icSupply;

    void UpdateSimulation ()
    {
      // Csnub is multiplied by 1e+9 before it is handed to the lamp stage, for example 2.2e-9
      // becomes 2.2.
      m_lampStage.Csnub = m_icSupply.Csnub * 1e+9;
      m_lampStage.Simulate (m_halfBridge.fRun);
      // The half-bridge inputs are refreshed after simulating because Iq_rms and Pq_r come from
      // the lamp stage, and the simulated peak inductor current is then passed to the supply.
      UpdateHalfBridgeNet ();
      m_icSupply.theInputs.IlboostRun = m_lampStage.Simulation.iL_pk;
    }

    void InitHalfBridgeDriverDesigner ()
    {
      var inputs = new L6585SwitchingStage.Inputs ();
      inputs.fPre = m_lampStage.theSolution.Fph;
      inputs.fRun = m_lampStage.theSolution.Frun;
      inputs.Plamp = m_lampStage.Inputs.m_lamp.Prun;
      inputs.Iq_rms = m_lampStage.Iq_rms;
      inputs.Pq_r = m_lampStage.Pq_r;

      m_halfBridge = new L6585SwitchingStage (inputs);
    }

    void InitProtectionDesigner ()
    {
      var inputs = new L6585ProtectionsCircuit.Inputs ();
      inputs.Vovp = MaxVoutProtection;
      inputs.Iign_max = m_lampStage.theSolution.Iign;

      m_protections = new L6585ProtectionsCircuit (inputs);
    }

    void InitSupplyDesigner ()
    {
      var inputs = new L6585SupplyCircuit.Inputs ();
      inputs.Vdc = m_inputStage.Vout;
      inputs.FswPFCAveMax = m_inputStage.FreqSwitchAverageMax;
      inputs.FswRun = m_halfBridge.fRun;
      inputs.IlboostRun = m_lampStage.theSolution.Irun;
      m_icSupply = new L6585SupplyCircuit (inputs);
    }

    /// <summary>
    /// The overvoltage threshold is rounded to a whole number, for example Vout 400 plus ReqVoutOv
    /// 25.4 gives 425.
    /// </summary>
    double MaxVoutProtection => Math.Round (m_inputStage.Vout + m_inputStage.ReqVoutOv, 0);

    void MapCircuitParts ()
    {
      var mapper = new L6585CircuitPartsMapper (this);
      m_bomItems = mapper.MapCircuitParts (m_bomItems);
    }

    /// <summary>
    /// Reusing the existing frequency requirement keeps the initial 35e3/30e3/120e3 values across
    /// later lamp-stage rebuilds.
    /// </summary>
    CFreqReq Freq => m_lampStage.Inputs.m_ballastFreq;

    void OnLampStagePartsChanged ()
    {
      // Downstream nets are refreshed before the simulation, which depends on the updated
      // half-bridge frequency and supply values.
      UpdateHalfBridgeNet ();
      UpdateProtectionNet ();
      UpdateSupplyNet ();
      UpdateSimulation ();
      RaisePartsChanged ();
    }

    void OnPartsChanged ()
    {
      RaisePartsChanged ();
    }

    void UpdateLampStage ()
    {
      // The handler is detached while Inputs is replaced, so any PartsChanged raised by the
      // replacement does not run the update chain of OnLampStagePartsChanged; removal works with a
      // new delegate because delegates compare equal by target and method.
      m_lampStage.PartsChanged -= new SimpleEventHandler (OnLampStagePartsChanged);
      m_lampStage.Inputs = new SolutionInputs (new CVdc_BUS (m_inputStage.Vout), m_product.Lamp, Freq);
      m_lampStage.PartsChanged += new SimpleEventHandler (OnLampStagePartsChanged);

      if (m_lampStage.theSolution == null)
        throw new UnableToFindLampStageSolution ();
    }

    void UpdateHalfBridgeNet ()
    {
      // Each Update*Net method reads the current inputs, clears Designer, refreshes the fields
      // from upstream stages and assigns the inputs back, so the designer receives them through
      // its setter.
      var inputs = m_halfBridge.theInputs;
      inputs.Designer = null;
      inputs.fPre = m_lampStage.theSolution.Fph;
      inputs.fRun = m_lampStage.theSolution.Frun;
      inputs.Plamp = m_lampStage.Inputs.m_lamp.Prun;
      inputs.Iq_rms = m_lampStage.Iq_rms;
      inputs.Pq_r = m_lampStage.Pq_r;

      m_halfBridge.theInputs = inputs;
    }

    void UpdateProtectionNet ()
    {
      var inputs = m_protections.theInputs;
      inputs.Designer = null;
      inputs.Vovp = MaxVoutProtection;
      inputs.Iign_max = m_lampStage.theSolution.Iign;

      m_protections.theInputs = inputs;
    }

    void UpdateSupplyNet ()
    {
      var inputs = m_icSupply.theInputs;
      inputs.Designer = null;
      inputs.Vdc = m_inputStage.Vout;
      inputs.FswPFCAveMax = m_inputStage.FreqSwitchAverageMax;
      inputs.FswRun = m_halfBridge.fRun;
      inputs.IlboostRun = m_lampStage.theSolution.Irun;
      m_icSupply.theInputs = inputs;
    }

    void DesignInputStageInductor ()
    {
      if (m_inputStage == null)
        return;

      // Only the PFC inductor is replaced on OK; no other stage is recomputed, and listeners are
      // simply notified.
      var f = new InductorForm (m_inputStage.Inductor);
      f.Text = "PFC Inductor Design";
      if (f.ShowDialog () == DialogResult.OK)
      {
        m_inputStage.Inductor = f.Ind;
        RaisePartsChanged ();
      }
    }

    void RefineInputStage ()
    {
      if (m_inputStage == null)
        return;

      // The previous designer is kept so it can be restored if the refined one leaves the lamp
      // stage without a solution.
      var savedPFC = m_inputStage;

      var f = new L6585InputStageRefinementsForm (m_inputStage);
      if (f.ShowDialog () == DialogResult.OK)
      {
        try
        {
          m_inputStage = f.pfc;
          // The lamp stage is re-solved only when the output voltage changed; otherwise only the
          // dependent nets and the simulation are refreshed.
          UpdateStages (savedPFC.Vout != m_inputStage.Vout);
        }
        catch
        {
          // The previous PFC design is restored, and the lamp stage is forced to rebuild so it
          // matches the restored voltage before the error is shown.
          m_inputStage = savedPFC;
          UpdateStages (true);
          MessageBox.Show ("The selected refinements cannot be applied. It was not possible to find a suitable lamp stage configuration!",
            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    void UpdateStages (bool bUpdateLampStage)
    {
      if (bUpdateLampStage)
        UpdateLampStage ();
      UpdateHalfBridgeNet ();
      UpdateProtectionNet ();
      UpdateSupplyNet ();
      UpdateSimulation ();
      RaisePartsChanged ();
    }

    void RefineSwitchingStage ()
    {
      var f = new L6585SwitchingStageForm (this);
      if (f.ShowDialog () == DialogResult.OK)
      {
        // The form works on this solution and returns both designers; the supply is refreshed
        // because it depends on the new half-bridge run frequency.
        m_halfBridge = f.HalfBridgeDesigner;
        m_protections = f.ProtectionsDesigner;
        UpdateSupplyNet ();
        UpdateSimulation ();
        RaisePartsChanged ();
      }
    }

    class L6585CircuitPartsMapper : CircuitPartsMapper
    {
      L6585DSolution m_solution;

      public L6585CircuitPartsMapper (L6585DSolution solution)
      {
        m_solution = solution;
      }

      void MapInputStageParts ()
      {
        // Each provider lambda reads the solution field at call time, so part texts follow a
        // designer replaced after mapping.
        PFC_PartInfo pfcPartInfo = new PFC_PartInfo (
            new PFCProvider (() => m_solution.m_inputStage));
        MapPart ("Cin", pfcPartInfo.Cin);
        // The same part info is placed on paired designators such as Rin1a and Rin1b, so both
        // always show the same value text.
        MapPart ("Rin1a", pfcPartInfo.Rh_id_1);
        MapPart ("Rin1b", pfcPartInfo.Rh_id_1);
        MapPart ("Rin2", pfcPartInfo.Rl_id);
        MapPart ("Lpfc", pfcPartInfo.Lboost);
        MapPart ("Rzcd", pfcPartInfo.Rzcd);
        MapPart ("Qpfc", pfcPartInfo.PMOS);
        MapPart ("Rspfc", pfcPartInfo.Rs);
        MapPart ("Dpfc", pfcPartInfo.BoostDiode);
        MapPart ("Dqpfc", pfcPartInfo.Dq1);
        MapPart ("Rqpfc", pfcPartInfo.Rg);
        MapPart ("Rinv1a", pfcPartInfo.Rh_od_1);
        MapPart ("Rinv1b", pfcPartInfo.Rh_od_1);
        MapPart ("Rinv2", pfcPartInfo.Rl_od);
        MapPart ("Ccomp", pfcPartInfo.Ccmp);
        MapPart ("Cbulk", pfcPartInfo.Cout);
      }

      void MapLampStageParts ()
      {
        LampStage_PartInfo lampStagePartInfo = new LampStage_PartInfo (
            new LampStageProvider (() => m_solution.m_lampStage));
        MapPart ("Lamp", lampStagePartInfo.Lamp);
        MapPart ("Llamp", lampStagePartInfo.L);
        MapPart ("Clamp", lampStagePartInfo.C);
        MapPart ("Cblock", lampStagePartInfo.Cblock);
      }

      void MapHalfBridgeParts ()
      {
        L6585HalfBridgeDriver_PartInfo hbridgePartInfo = new L6585HalfBridgeDriver_PartInfo (
            new SwitchingStageProvider (() => m_solution.m_halfBridge));
        MapPart ("Cosc", hbridgePartInfo.Cosc);
        MapPart ("Rrun", hbridgePartInfo.Rrun);
        MapPart ("Rpre", hbridgePartInfo.Rpre);
        MapPart ("Cign", hbridgePartInfo.Cign);
        MapPart ("Ctch", hbridgePartInfo.Ctch);
        MapPart ("Rtch", hbridgePartInfo.Rtch);
        MapPart ("Cboot", hbridgePartInfo.Cboot);
        MapPart ("Rqbh", hbridgePartInfo.Rq);
        MapPart ("Rqbl", hbridgePartInfo.Rq);
        MapPart ("Qbh", hbridgePartInfo.Q);
        MapPart ("Qbl", hbridgePartInfo.Q);
      }

      void MapProtectionsParts ()
      {
        L6585Protections_PartInfo protections_PartInfo = new L6585Protections_PartInfo (
            new ProtectionsCircuitProvider (() => m_solution.m_protections));
        MapPart ("Rctr1a", protections_PartInfo.Rctr1);
        MapPart ("Rctr1b", protections_PartInfo.Rctr1);
        MapPart ("Rctr2", protections_PartInfo.Rctr2);
        MapPart ("Cctr2", protections_PartInfo.Cctr);
        MapPart ("Re1a", protections_PartInfo.Re1);
        MapPart ("Re1b", protections_PartInfo.Re1);
        MapPart ("Re2", protections_PartInfo.Re2);
        MapPart ("Ce2", protections_PartInfo.Ce);
        MapPart ("Rshb", protections_PartInfo.Rsns);
        MapPart ("Rsm", protections_PartInfo.Rsm);
      }

      void MapSupplyParts()
      {
        L6585Supply_PartInfo supplyPartInfo = new L6585Supply_PartInfo(
            new SupplyCircuitProvider (() => m_solution.m_icSupply));
        MapPart ("Rstart_a", supplyPartInfo.Rstart);
        MapPart ("Rstart_b", supplyPartInfo.Rstart);
        MapPart ("Cvcc", supplyPartInfo.Cvcc);
        MapPart ("Cg", supplyPartInfo.Cg);
        MapPart ("Dcha", supplyPartInfo.Dfw);
        MapPart ("DZcha", supplyPartInfo.Dz);
        MapPart ("Rsnub", supplyPartInfo.Rsnub);
        MapPart ("Csnub", supplyPartInfo.Csnub);
      }

      protected override void MapCircuitParts ()
      {
        // All five stages are mapped, one after another, onto the designators in m_bomItems.
        MapInputStageParts ();
        MapLampStageParts ();
        MapHalfBridgeParts ();
        MapProtectionsParts ();
        MapSupplyParts ();
      }
    }
  }
}

/*
 * Edits a switching-stage designer and a protections designer obtained by calling Clone on the
 * designers of an L6585DSolution, and hands them back through HalfBridgeDesigner and
 * ProtectionsDesigner. Private properties convert between the values the designers hold and
 * display units such as kHz, ms, ns, pF, mW and percent. Load copies the requested inputs into the
 * editable boxes and then calls UpdateResultData, which refreshes every calculated box and the
 * PMOS panel. Each editable box pairs a Validating handler, which range-checks through
 * TxtValidating, with a Validated handler, which rounds the value, writes it into the designer
 * inputs and calls UpdateResultData again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PMos;
using System.ComponentModel;
using PFC_L6562;
using HelpServices;

namespace WeldeLor
{

  public class L6585SwitchingStageForm : Form
  {
    /// <summary>
    /// InitializeComponent must run before anything touches the controls. After that, the form
    /// works only on the cloned designers, which it reads and writes from then on.
    /// </summary>
    public L6585SwitchingStageForm(L6585DSolution solution)
    {
      InitializeComponent();
      HelpAssistant.AssociateHelp(this,"sources/Help_SolutionExplorer.htm#Switching_Stage");
      m_hbDesigner = (L6585SwitchingStage)solution.HalfBridgeDesigner.Clone();
      m_protDesigner = (L6585ProtectionsCircuit)solution.ProtectionsDesigner.Clone();
    }

    public L6585SwitchingStage HalfBridgeDesigner
    {
      get { return m_hbDesigner; }
    }

    public L6585ProtectionsCircuit ProtectionsDesigner
    {
      get { return m_protDesigner; }
    }

    #region Private properties

    /// <summary>
    /// The designer holds farads and the combo lists picofarads. The getter reads the designer's
    /// own Cosc, while the setter writes into theInputs, so a committed "470" stores 470E-12.
    /// </summary>
    private double Cosc
    {
      get { return m_hbDesigner.Cosc * 1E12; }
      set { m_hbDesigner.theInputs.Cosc = value * 1E-12; }
    }

    private double ReqFRun
    {
      // The designer holds frequencies in Hz and the form shows kHz rounded to one decimal, so
      // 45230 Hz is shown as 45.2.
      get { return Math.Round(m_hbDesigner.theInputs.fRun * 1E-3, 1); }
      set { m_hbDesigner.theInputs.fRun = value * 1E3; }
    }

    private double ReqFPre
    {
      get { return Math.Round(m_hbDesigner.theInputs.fPre * 1E-3, 1); }
      set { m_hbDesigner.theInputs.fPre = value * 1E3; }
    }

    /// <summary>
    /// Times are held in seconds and shown in ms, so 0.09 s is shown as 90.
    /// </summary>
    private double ReqTIgn
    {
      get { return m_hbDesigner.theInputs.tIgn * 1E3; }
      set { m_hbDesigner.theInputs.tIgn = value * 1E-3; }
    }

    private double ReqTProt
    {
      get { return m_hbDesigner.theInputs.tProt * 1E3; }
      set { m_hbDesigner.theInputs.tProt = value * 1E-3; }
    }

    /// <summary>
    /// These are the inclusive bounds passed to TxtValidating. The ignition and protection bounds
    /// are in ms, and the preheat bounds are in seconds.
    /// </summary>
    private double TIgnMin
    {
      get { return 30.0; }
    }

    private double TIgnMax
    {
      get { return 180.0; }
    }

    private double TProtMin
    {
      get { return 100.0; }
    }

    private double TProtMax
    {
      get { return 400.0; }
    }

    private double Ctch
    {
      get { return m_hbDesigner.Ctch * 1E9; }
    }

    /// <summary>
    /// The preheat time is not scaled, because the designer and the box both use seconds.
    /// </summary>
    private double ReqTPre
    {
      get { return m_hbDesigner.theInputs.tPre; }
      set { m_hbDesigner.theInputs.tPre = value; }
    }

    private double TPreMin
    {
      get { return 0.5; }
    }

    private double TPreMax
    {
      get { return 3.0; }
    }

    /// <summary>
    /// The turn-off value is stored in seconds and shown in ns. Its bounds come from the designer
    /// and are scaled the same way.
    /// </summary>
    private double ReqQTurnOff
    {
      get { return m_hbDesigner.theInputs.QTurnOff * 1E9; }
      set { m_hbDesigner.theInputs.QTurnOff = value * 1E-9; }
    }

    private double QTurnOffMin
    {
      get { return m_hbDesigner.QTurnOffMin * 1E+9; }
    }

    private double QTurnOffMax
    {
      get { return m_hbDesigner.QTurnOffMax * 1E+9; }
    }

    private bool AutoSelectPMOS
    {
      get { return m_hbDesigner.theInputs.AutoSelectPMOS; }
      set { m_hbDesigner.theInputs.AutoSelectPMOS = value; }
    }

    public double Ta
    {
      get { return m_hbDesigner.theInputs.Ta; }
      set { m_hbDesigner.theInputs.Ta = value; }
    }

    public double TjMax
    {
      get { return m_hbDesigner.theInputs.TjMax; }
      set { m_hbDesigner.theInputs.TjMax = value; }
    }

    private double PLossMax
    {
      get { return m_hbDesigner.theInputs.PLossMax * 1E3; }
      set { m_hbDesigner.theInputs.PLossMax = value * 1E-3; }
    }

    /// <summary>
    /// The designer keeps a fraction, so 0.02 is shown as 2 and an entry of 2 is stored as 0.02.
    /// </summary>
    private double ReqQLossMaxPer
    {
      get { return m_hbDesigner.theInputs.QLossMaxPer * 100.0; }
      set { m_hbDesigner.theInputs.QLossMaxPer = value / 100.0; }
    }

    /// <summary>
    /// This is Plamp multiplied by 100, and it is used only as the upper bound for txtQMaxPloss.
    /// For example, Plamp 36 allows up to 3600.
    /// </summary>
    private double QLossMaxValue
    {
      get { return m_hbDesigner.theInputs.Plamp * 100.0; }
    }

    /// <summary>
    /// Maps the enum to a combo index. EasyWindow reads as 0 and any other value as 1. On write, 0
    /// becomes EasyWindow and any other index becomes LargeWindow.
    /// </summary>
    private int EOL_window
    {
      get { return (m_protDesigner.theInputs.EOL_window == L6585ProtectionsCircuit.EOL_Sensitivity.EasyWindow) ? 0 : 1; }
      set { m_protDesigner.theInputs.EOL_window = (value == 0) ? L6585ProtectionsCircuit.EOL_Sensitivity.EasyWindow : L6585ProtectionsCircuit.EOL_Sensitivity.LargeWindow; }
    }

    #region Result
    /// <summary>
    /// These result properties read the designer's computed values rather than theInputs, so the
    /// "actual" column can differ from the "target" column. Frequencies keep one decimal in kHz,
    /// while times and turn-off are whole ms and ns.
    /// </summary>
    private double FRun
    {
      get { return Math.Round(m_hbDesigner.fRun * 1E-3, 1); }
    }

    private double FPre
    {
      get { return Math.Round(m_hbDesigner.fPre * 1E-3, 1); }
    }

    private double TIgn
    {
      get { return Math.Round(m_hbDesigner.tIgn * 1E3, 0); }
    }

    private double TPre
    {
      get { return Math.Round(m_hbDesigner.tPre, 1); }
    }

    private double TProt
    {
      get { return Math.Round(m_hbDesigner.tProt * 1E3, 0); }
    }
    private double QTurnOff
    {
      get { return Math.Round(m_hbDesigner.QTurnOff * 1e9, 0); }
    }

    /// <summary>
    /// Each value is scaled to match the unit label beside its box: Rrun and Rpre in kΩ, Cign in
    /// nF, Rtch in MΩ.
    /// </summary>
    public double Rrun
    {
      get { return m_hbDesigner.Rrun * 1E-3; }
    }

    public double Rpre
    {
      get { return m_hbDesigner.Rpre * 1E-3; }
    }

    public double Cign
    {
      get { return m_hbDesigner.Cign * 1E9; }
    }
    public double Rtch
    {
      get { return m_hbDesigner.Rtch * 1E-6; }
    }
    /// <summary>
    /// Rq is the only result that can be set. It is edited through txtRgate without unit scaling
    /// and bounded by RqMin and RqMax.
    /// </summary>
    public double Rq
    {
      get { return m_hbDesigner.Rq; }
      set { m_hbDesigner.Rq = value; }
    }
    public double RqMin
    {
      get { return m_hbDesigner.RqMin; }
    }
    public double RqMax
    {
      get { return m_hbDesigner.RqMax; }
    }

    public PMOS Q
    {
      get { return m_hbDesigner.Q; }
    }

    /// <summary>
    /// Rctr1 and Re1 are divided by 0.5E6, while Rctr2, Re2 and Rsm are divided by 1E3 and shown in
    /// kΩ.
    /// </summary>
    public double Rctr1
    {
      get { return ProtectionsDesigner.Rctr1 / 0.5E6; }
    }

    public double Rctr2
    {
      get { return ProtectionsDesigner.Rctr2 / 1E3; }
    }

    public double Re1
    {
      get { return ProtectionsDesigner.Re1 / 0.5E6; }
    }

    public double Re2
    {
      get { return ProtectionsDesigner.Re2 / 1E3; }
    }

    public double Rsm
    {
      get { return ProtectionsDesigner.Rsm / 1E3; }
    }

    #endregion

    #endregion

    #region Private Event Handlers

    // Main
    #region L6585SwitchingStageForm_Load
    private void L6585SwitchingStageForm_Load(object sender, EventArgs e)
    {
      // Required data
      txtReqPreFreq.Text = ReqFPre.ToString();
      txtReqRunFreq.Text = ReqFRun.ToString();
      txtReqIgnTime.Text = ReqTIgn.ToString();
      txtReqPreTime.Text = ReqTPre.ToString();
      txtReqProtTime.Text = ReqTProt.ToString();
      txtReqQTurnOff.Text = ReqQTurnOff.ToString();
      // SelectedItem picks an entry only when Cosc formats to exactly one of the list strings,
      // such as "470". Otherwise no item is selected.
      cmbCosc.SelectedItem = Cosc.ToString();
      cmbEOLWnd.SelectedIndex = EOL_window;

      // Ta
      txtTa.Text = Ta.ToString();
      // Max Junction Temperature
      txtTjMax.Text = TjMax.ToString();
      // Percentage Max Power loss
      txtQPLossPer.Text = ReqQLossMaxPer.ToString();
      // Max Power Loss
      txtQMaxPloss.Text = PLossMax.ToString();
      // Check Automatic PMOS selection
      chkAutoSelect.Checked = AutoSelectPMOS;

      // Calculated data
      UpdateResultData();
    }
    #endregion

    #region UpdateResultData
    /// <summary>
    /// Runs after every committed input. It also rewrites txtReqQTurnOff, txtQPLossPer and
    /// txtQMaxPloss from the designer inputs, so these editable boxes show what the inputs hold
    /// after the change. The PMOS panel is refreshed last.
    /// </summary>
    private void UpdateResultData()
    {
      // Calculated data
      txtActPreFreq.Text = FPre.ToString();
      txtActRunFreq.Text = FRun.ToString();
      txtActIgnTime.Text = TIgn.ToString();
      txtActPreTime.Text = TPre.ToString();
      txtActProtTime.Text = TProt.ToString();
      txtReqQTurnOff.Text = ReqQTurnOff.ToString();
      txtActQTurnOff.Text = QTurnOff.ToString();

      txtRpre.Text = Rpre.ToString();
      txtRrun.Text = Rrun.ToString();
      txtCign.Text = Cign.ToString();

      txtCtch.Text = Ctch.ToString();
      txtRtch.Text = Rtch.ToString();
      txtRctr1.Text = Rctr1.ToString();
      txtRctr2.Text = Rctr2.ToString();
      txtRe1.Text = Re1.ToString();
      txtRe2.Text = Re2.ToString();
      txtRsm.Text = Rsm.ToString();
      txtRgate.Text = Rq.ToString();

      txtQPLossPer.Text = ReqQLossMaxPer.ToString();
      txtQMaxPloss.Text = PLossMax.ToString();

      Show_PMos_Info();
    }
    #endregion

    #region cmbCosc_SelectionChangeCommited
    private void cmbCosc_SelectionChangeCommitted(object sender, EventArgs e)
    {
      // The combo is a DropDownList of numeric pF strings, so its text always converts.
      Cosc = Convert.ToDouble(cmbCosc.Text);
      UpdateResultData();
    }
    #endregion

    #region cmbCosc_EOLWindow
    private void cmbEOLWnd_SelectionChangeCommitted(object sender, EventArgs e)
    {
      EOL_window = cmbEOLWnd.SelectedIndex;
      UpdateResultData();
    }
    #endregion

    #region TxtValidating
    /// <summary>
    /// Shared check for every editable box. A parse failure or a value outside the inclusive
    /// min..max range sets e.Cancel, which keeps focus in the box and skips its Validated handler.
    /// With bounds 30..180, 180 passes and 180.5 fails.
    /// </summary>
    private void TxtValidating(object sender, CancelEventArgs e, double min, double max, string what, string unit)
    {
      double res;
      string str = (sender as TextBox).Text;
      string error = "";
      if (!Double.TryParse(str, out res))
      {
        e.Cancel = true;
        error = "Please enter a Number!";
      }
      else
      {
        if ((min > res) || (res > max))
        {
          e.Cancel = true;
          error = string.Format("Please enter {2} between {0} and {1} {3} !", min, max, what, unit);
        }
      }
      // On success the error text is empty, which clears any icon left by an earlier failure.
      errorProvider1.SetError((Control)sender, error);
    }
    #endregion

    // Required Data
    // Ignition Time
    #region Ignition Time
    private void txtReqIgnTime_Validating(object sender, CancelEventArgs e)
    {
      TxtValidating(sender, e, TIgnMin, TIgnMax, "an Ignition Time", "ms");
    }

    private void txtReqIgnTime_Validated(object sender, EventArgs e)
    {
      // Validated runs only when Validating did not cancel, so the text already parsed. Rounding
      // happens after the range check: 180.4 passes and is stored as 180, while 29.6 was already
      // rejected.
      double res = Math.Round(Convert.ToDouble(txtReqIgnTime.Text), 0);
      txtReqIgnTime.Text = res.ToString();
      ReqTIgn = res;
      UpdateResultData();
    }
    #endregion

    // Protection Time
    #region Protection Time
    private void txtReqProtTime_Validated(object sender, EventArgs e)
    {
      // The protection time is likewise kept to whole ms, so 250.6 becomes 251.
      double res = Math.Round(Convert.ToDouble(txtReqProtTime.Text), 0);
      txtReqProtTime.Text = res.ToString();
      ReqTProt = res;
      UpdateResultData();
    }

    private void txtReqProtTime_Validating(object sender, CancelEventArgs e)
    {
      TxtValidating(sender, e, TProtMin, TProtMax, "an Protection Time", "ms");
    }
    #endregion

    // Preheating Time
    #region Preheat Time
    private void txtReqPreTime_Validating(object sender, CancelEventArgs e)
    {
      TxtValidating(sender, e, TPreMin, TPreMax, "a Preheating Time", "s");
    }

    private void txtReqPreTime_Validated(object sender, EventArgs e)
    {
      // The preheat time keeps one decimal of a second, so 1.26 becomes 1.3.
      double res = Math.Round(Convert.ToDouble(txtReqPreTime.Text), 1);
      txtReqPreTime.Text = res.ToString();
      ReqTPre = res;
      UpdateResultData();
    }
    #endregion

    // PMOS Turn off
    #region PMOS Turn Off
    private void txtReqQTurnOff_Validating(object sender, CancelEventArgs e)
    {
      // The turn-off bounds depend on the designer's current state and are re-read on every
      // validation.
      TxtValidating(sender, e, QTurnOffMin, QTurnOffMax, "a time", "ns");
    }

    private void txtReqQTurnOff_Validated(object sender, EventArgs e)
    {
      double res = Math.Round(Convert.ToDouble(txtReqQTurnOff.Text), 0);
      txtReqQTurnOff.Text = res.ToString();
      ReqQTurnOff = res;
      UpdateResultData();
    }
    #endregion

    // Switching PMOS Selection
    #region txtRq_Validating

    private void txtRgate_Validating(object sender, CancelEventArgs e)
    {
      // Rq bounds are in ohms as the designer returns them.
      TxtValidating(sender, e, RqMin, RqMax, "a resistance", "Ω");
    }

    private void txtRgate_Validated(object sender, EventArgs e)
    {
      // Unlike the other inputs, the gate resistance is stored without rounding.
      double res = Convert.ToDouble(txtRgate.Text);
      Rq = res;
      UpdateResultData();
    }

    #endregion

    #region txtTa_Validated
    private void txtTa_Validating(object sender, CancelEventArgs e)
    {
      // Ta and TjMax bound each other: Ta, rounded to a whole degree, must lie in 25 up to the
      // whole degree at least 0.1 below TjMax, and TjMax in Ta+0.1..150. For example, with Ta 40,
      // TjMax is accepted from 40.1 to 150.
      TxtValidating(sender, e, 25, Math.Floor(TjMax - 0.1), "an Ambient Temperature", "°C");
    }

    private void txtTa_Validated(object sender, EventArgs e)
    {
      double res = Math.Round(Convert.ToDouble(txtTa.Text), 0);
      txtTa.Text = res.ToString();
      Ta = res;
      UpdateResultData();
    }
    #endregion

    #region txtTjMax_Validated
    private void txtTjMax_Validating(object sender, CancelEventArgs e)
    {
      TxtValidating(sender, e, Ta + 0.1, 150, "a maximum Junction Temperature", "°C");
    }

    private void txtTjMax_Validated(object sender, EventArgs e)
    {
      // TjMax keeps one decimal, whereas Ta is rounded to a whole degree.
      double res = Math.Round(Convert.ToDouble(txtTjMax.Text), 1);
      txtTjMax.Text = res.ToString();
      TjMax = res;
      UpdateResultData();
    }
    #endregion

    #region txtQPLossPer_Validated
    private void txtQPLossPer_Validating(object sender, CancelEventArgs e)
    {
      // The bounds of 0.1 to 10 percent are stored as fractions from 0.001 to 0.1.
      TxtValidating(sender, e, 0.1, 10, "a percentage of PMOS Losses", "%");
    }

    private void txtQPLossPer_Validated(object sender, EventArgs e)
    {
      double res = Math.Round(Convert.ToDouble(txtQPLossPer.Text), 2);
      txtQPLossPer.Text = res.ToString();
      ReqQLossMaxPer = res;
      UpdateResultData();
    }
    #endregion

    #region txtQMaxPloss_Validated
    private void txtQMaxPloss_Validating(object sender, CancelEventArgs e)
    {
      // The upper bound follows Plamp through QLossMaxValue, while the lower bound is fixed at 1.
      TxtValidating(sender, e, 1, QLossMaxValue, "a power", "mW");
    }

    private void txtQMaxPloss_Validated(object sender, EventArgs e)
    {
      // The maximum loss is kept in whole mW and stored in the designer divided by 1000.
      double res = Math.Round(Convert.ToDouble(txtQMaxPloss.Text), 0);
      txtQMaxPloss.Text = res.ToString();
      PLossMax = res;
      UpdateResultData();
    }
    #endregion

    #region Automatic Selected
    private void chkAutoSelect_CheckedChanged(object sender, EventArgs e)
    {
      // This handler also runs when btnCustom clears the check box in code, so a manual pick
      // refreshes the results through here too.
      AutoSelectPMOS = chkAutoSelect.Checked;
      UpdateResultData();
    }
    #endregion

    #region btnCustom_Click
    private void btnCustom_Click(object sender, EventArgs e)
    {
      // The dialog is filled with the current inputs and the current device name. The using block
      // disposes it whatever the result.
      using (PMosTable dlg = new PMosTable())
      {
        dlg.FillTable(m_hbDesigner.theInputs, m_hbDesigner.Q.Name);
        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
          // The chosen device is looked up by name in PmosDB.SortedPMos, comparing the dialog's
          // Selected string with each Name.
          PMOS theDevice = PmosDB.SortedPMos.Find(pMos => dlg.Selected == pMos.Name);
          m_hbDesigner.Q = theDevice;
          // Clearing the box raises CheckedChanged only if it was checked. The next line sets
          // AutoSelectPMOS directly so the manual choice holds in either case.
          chkAutoSelect.Checked = false;
          m_hbDesigner.theInputs.AutoSelectPMOS = false;
          UpdateResultData();
        }
      }
    }
    #endregion

    #region Show_PMos_Info
    private void Show_PMos_Info()
    {
      // A designer reporting no selected PMOS is passed on as null, which ShowPMosInfo treats as a
      // failed automatic selection.
      ShowPMosInfo(m_hbDesigner.IsNullPMOSSelected() ? null : Q);
    }
    

    /// <summary>
    /// There are three outcomes. With no device, the name is blanked and the automatic-selection
    /// error is shown. With a device but no operating point from GetPMosOP, the device is reported
    /// as unsuitable. With an operating point, the error is cleared and the figures are filled in.
    /// </summary>
    private void ShowPMosInfo(PMOS pMos)
    {
      PMosOP pOP = null;
      if (pMos != null)
      {
        txtDevice.Text = pMos.Name;
        pOP = m_hbDesigner.GetPMosOP(pMos);
      }
      else
		{
			txtDevice.Text = "";
		}
      // Empty OP
      if (pOP == null)
      {
        // Error or not selected
        if (pMos != null)
        {
        // The error is attached to labelPmos rather than to an input box, so it never blocks focus
        // changes.
        errorProvider1.SetError(labelPmos, "Selected device is not suitable." +
            "\r\nChange the selection parameters:" +
            "\r\n   - Operating Ambient Temperature (Ta)" +
            "\r\n   - Maximum Allowed Operating Junction Temperature (TjMax)" +
            "\r\n   - Maximum Allowed Power Loss (Pmax)" +
            "\r\n\r\nOr try to select a different device!");
        }
        else
        {
          errorProvider1.SetError(labelPmos, "Unable to Automatically select a suitable device;" +
              "\r\n\r\nPlease try to select one manually!");
        }

        // The thermal boxes are blanked so that figures from an earlier device are not left
        // showing.
        txtRtca.Text = "";
        txtTj.Text = "";
        txtTc.Text = "";
        txtPq.Text = "";

        ShowHeatSinkRow(false);
      }
      else
      {
        errorProvider1.SetError(labelPmos, "");

        // "{0,7:F2}" right-aligns to seven characters with two decimals, so 85.456 becomes "
        // 85.46". Pq is multiplied by 1000 for mW, so 0.4567 shows as " 457".
        txtRtca.Text = string.Format("{0,7:F2}", pOP.Rtca);
        txtTj.Text = string.Format("{0,7:F2}", pOP.Tj);
        txtTc.Text = string.Format("{0,7:F2}", pOP.Tc);
        txtPq.Text = string.Format("{0,4:F0}", pOP.Pq * 1000);

        // The heat-sink row is shown only when the operating point needs a dissipator.
        ShowHeatSinkRow(pOP.UseDissipator);
      }
    }
    #endregion

    #region ShowHeatSinkRow
    /// <summary>
    /// Toggles the Rtca label, value, unit and heat-sink picture together so the row appears or
    /// disappears as one.
    /// </summary>
    private void ShowHeatSinkRow(bool bShow)
    {
      labelRtca.Visible = bShow;
      txtRtca.Visible = bShow;
      labelRtcaUnit.Visible = bShow;

      pictureBoxHeatSink.Visible = bShow;
    }

    #endregion

    #endregion

    #region Protected & Private Methods

    #region Dispose
    /// <summary>
    /// components owns errorProvider1 and toolTip1, so disposing it releases them.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region InitializeComponent
    /// <summary>
    /// Builds the layout and wires the handlers. btnCancel has CausesValidation off, so Cancel
    /// closes the form even while a box holds invalid text. btnOK returns DialogResult.OK and
    /// btnCancel is the form's CancelButton.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      this.MainParts = new GroupBox();
      this.tableLayoutPanel2 = new TableLayoutPanel();
      this.txtRpre = new TextBox();
      this.txtRrun = new TextBox();
      this.txtCign = new TextBox();
      this.txtRgate = new TextBox();
      this.txtRsm = new TextBox();
      this.txtRe2 = new TextBox();
      this.txtRctr2 = new TextBox();
      this.txtRctr1 = new TextBox();
      this.txtRe1 = new TextBox();
      this.txtRtch = new TextBox();
      this.txtCtch = new TextBox();
      this.Req = new GroupBox();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.txtReqPreFreq = new TextBox();
      this.txtReqRunFreq = new TextBox();
      this.label35 = new Label();
      this.label43 = new Label();
      this.txtActPreFreq = new TextBox();
      this.txtActRunFreq = new TextBox();
      this.txtActQTurnOff = new TextBox();
      this.txtReqQTurnOff = new TextBox();
      this.cmbCosc = new ComboBox();
      this.txtReqIgnTime = new TextBox();
      this.txtActIgnTime = new TextBox();
      this.txtReqPreTime = new TextBox();
      this.txtActPreTime = new TextBox();
      this.cmbEOLWnd = new ComboBox();
      this.txtReqProtTime = new TextBox();
      this.txtActProtTime = new TextBox();
      this.PMosSelection = new GroupBox();
      this.txtTjMax = new TextBox();
      this.txtTa = new TextBox();
      this.pictureBoxHeatSink = new PictureBox();
      this.btnCustom = new Button();
      this.tableLayoutPanelPMOS = new TableLayoutPanel();
      this.txtDevice = new TextBox();
      this.labelPmos = new Label();
      this.labelTj = new Label();
      this.labelTc = new Label();
      this.labelRtca = new Label();
      this.labelTjUnit = new Label();
      this.labelPLoss = new Label();
      this.labelTcUnit = new Label();
      this.labelPLossUnit = new Label();
      this.labelRtcaUnit = new Label();
      this.txtTj = new TextBox();
      this.txtTc = new TextBox();
      this.txtRtca = new TextBox();
      this.txtPq = new TextBox();
      this.chkAutoSelect = new CheckBox();
      this.txtQPLossPer = new TextBox();
      this.txtQMaxPloss = new TextBox();
      this.btnCancel = new Button();
      this.btnOK = new Button();
      this.errorProvider1 = new ErrorProvider(this.components);
      this.toolTip1 = new ToolTip(this.components);
      Label label36 = new Label();
      Label label24 = new Label();
      Label label41 = new Label();
      Label label33 = new Label();
      Label label34 = new Label();
      Label label14 = new Label();
      Label label20 = new Label();
      Label label13 = new Label();
      Label label5 = new Label();
      Label label7 = new Label();
      Label label3 = new Label();
      Label label22 = new Label();
      Label label11 = new Label();
      Label label8 = new Label();
      Label label2 = new Label();
      Label label16 = new Label();
      Label label1 = new Label();
      Label label25 = new Label();
      Label label44 = new Label();
      Label label12 = new Label();
      Label label45 = new Label();
      Label label15 = new Label();
      Label label9 = new Label();
      Label label28 = new Label();
      Label label17 = new Label();
      Label label10 = new Label();
      Label label21 = new Label();
      Label label26 = new Label();
      Label label23 = new Label();
      Label label6 = new Label();
      Label label19 = new Label();
      Label label27 = new Label();
      Label label29 = new Label();
      Label label30 = new Label();
      Label label31 = new Label();
      Label label32 = new Label();
      Label label4 = new Label();
      Label label18 = new Label();
      Label label37 = new Label();
      Label label38 = new Label();
      Label label39 = new Label();
      Label label40 = new Label();
      Label label42 = new Label();
      Label label46 = new Label();
      Label label47 = new Label();
      Label label48 = new Label();
      Label label49 = new Label();
      Label label50 = new Label();
      Label label51 = new Label();
      Label label52 = new Label();
      Label label53 = new Label();
      this.MainParts.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.Req.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.PMosSelection.SuspendLayout();
      ((ISupportInitialize)(this.pictureBoxHeatSink)).BeginInit();
      this.tableLayoutPanelPMOS.SuspendLayout();
      ((ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // label36
      // 
      label36.Anchor = AnchorStyles.Left;
      label36.AutoSize = true;
      label36.Location = new Point(251, 138);
      label36.Margin = new Padding(0, 0, 3, 0);
      label36.Name = "label36";
      label36.Size = new Size(16, 13);
      label36.TabIndex = 4;
      label36.Text = "Ω";
      // 
      // label24
      // 
      label24.Anchor = AnchorStyles.Right;
      label24.AutoSize = true;
      label24.Location = new Point(22, 31);
      label24.Name = "label24";
      label24.Size = new Size(28, 13);
      label24.TabIndex = 0;
      label24.Text = "Cign";
      // 
      // label41
      // 
      label41.Anchor = AnchorStyles.Left;
      label41.AutoSize = true;
      label41.Location = new Point(108, 31);
      label41.Margin = new Padding(0, 0, 3, 0);
      label41.Name = "label41";
      label41.Size = new Size(19, 13);
      label41.TabIndex = 2;
      label41.Text = "nF";
      // 
      // label33
      // 
      label33.Anchor = AnchorStyles.Left;
      label33.AutoSize = true;
      label33.Location = new Point(108, 6);
      label33.Margin = new Padding(0, 0, 3, 0);
      label33.Name = "label33";
      label33.Size = new Size(22, 13);
      label33.TabIndex = 7;
      label33.Text = "kΩ";
      // 
      // label34
      // 
      label34.Anchor = AnchorStyles.Left;
      label34.AutoSize = true;
      label34.Location = new Point(251, 6);
      label34.Margin = new Padding(0, 0, 3, 0);
      label34.Name = "label34";
      label34.Size = new Size(22, 13);
      label34.TabIndex = 10;
      label34.Text = "kΩ";
      // 
      // label14
      // 
      label14.Anchor = AnchorStyles.Right;
      label14.AutoSize = true;
      label14.Location = new Point(163, 6);
      label14.Name = "label14";
      label14.Size = new Size(30, 13);
      label14.TabIndex = 8;
      label14.Text = "Rrun";
      // 
      // label20
      // 
      label20.Anchor = AnchorStyles.Right;
      label20.AutoSize = true;
      label20.Location = new Point(20, 6);
      label20.Name = "label20";
      label20.Size = new Size(30, 13);
      label20.TabIndex = 5;
      label20.Text = "Rpre";
      // 
      // label13
      // 
      label13.Anchor = AnchorStyles.Right;
      label13.AutoSize = true;
      label13.Location = new Point(166, 138);
      label13.Name = "label13";
      label13.Size = new Size(27, 13);
      label13.TabIndex = 2;
      label13.Text = "Rqb";
      // 
      // label5
      // 
      label5.Anchor = AnchorStyles.Right;
      label5.AutoSize = true;
      label5.Location = new Point(3, 19);
      label5.Name = "label5";
      label5.Size = new Size(99, 13);
      label5.TabIndex = 2;
      label5.Text = "Preating Frequency";
      // 
      // label7
      // 
      label7.Anchor = AnchorStyles.Right;
      label7.AutoSize = true;
      label7.Location = new Point(22, 44);
      label7.Name = "label7";
      label7.Size = new Size(80, 13);
      label7.TabIndex = 7;
      label7.Text = "Run Frequency";
      // 
      // label3
      // 
      label3.Anchor = AnchorStyles.Left;
      label3.AutoSize = true;
      label3.Location = new Point(250, 194);
      label3.Margin = new Padding(0, 0, 3, 0);
      label3.Name = "label3";
      label3.Size = new Size(18, 13);
      label3.TabIndex = 24;
      label3.Text = "ns";
      // 
      // label22
      // 
      label22.Anchor = AnchorStyles.Left;
      label22.AutoSize = true;
      label22.Location = new Point(250, 44);
      label22.Margin = new Padding(0, 0, 3, 0);
      label22.Name = "label22";
      label22.Size = new Size(26, 13);
      label22.TabIndex = 11;
      label22.Text = "kHz";
      // 
      // label11
      // 
      label11.Anchor = AnchorStyles.Left;
      label11.AutoSize = true;
      label11.Location = new Point(250, 19);
      label11.Margin = new Padding(0, 0, 3, 0);
      label11.Name = "label11";
      label11.Size = new Size(26, 13);
      label11.TabIndex = 6;
      label11.Text = "kHz";
      // 
      // label8
      // 
      label8.Anchor = AnchorStyles.Left;
      label8.AutoSize = true;
      label8.Location = new Point(160, 194);
      label8.Margin = new Padding(0, 0, 3, 0);
      label8.Name = "label8";
      label8.Size = new Size(18, 13);
      label8.TabIndex = 22;
      label8.Text = "ns";
      // 
      // label2
      // 
      label2.Anchor = AnchorStyles.Left;
      label2.AutoSize = true;
      label2.Location = new Point(250, 144);
      label2.Margin = new Padding(0, 0, 3, 0);
      label2.Name = "label2";
      label2.Size = new Size(12, 13);
      label2.TabIndex = 16;
      label2.Text = "s";
      // 
      // label16
      // 
      label16.Anchor = AnchorStyles.Right;
      label16.AutoSize = true;
      label16.Location = new Point(18, 144);
      label16.Name = "label16";
      label16.Size = new Size(84, 13);
      label16.TabIndex = 12;
      label16.Text = "Preheating Time";
      // 
      // label1
      // 
      label1.Anchor = AnchorStyles.Left;
      label1.AutoSize = true;
      label1.Location = new Point(160, 19);
      label1.Margin = new Padding(0, 0, 3, 0);
      label1.Name = "label1";
      label1.Size = new Size(26, 13);
      label1.TabIndex = 4;
      label1.Text = "kHz";
      // 
      // label25
      // 
      label25.Anchor = AnchorStyles.Left;
      label25.AutoSize = true;
      label25.Location = new Point(160, 44);
      label25.Margin = new Padding(0, 0, 3, 0);
      label25.Name = "label25";
      label25.Size = new Size(26, 13);
      label25.TabIndex = 9;
      label25.Text = "kHz";
      // 
      // label44
      // 
      label44.Anchor = AnchorStyles.Left;
      label44.AutoSize = true;
      label44.Location = new Point(160, 144);
      label44.Margin = new Padding(0, 0, 3, 0);
      label44.Name = "label44";
      label44.Size = new Size(12, 13);
      label44.TabIndex = 14;
      label44.Text = "s";
      // 
      // label12
      // 
      label12.Anchor = AnchorStyles.Right;
      label12.AutoSize = true;
      label12.Location = new Point(71, 69);
      label12.Name = "label12";
      label12.Size = new Size(31, 13);
      label12.TabIndex = 17;
      label12.Text = "Cosc";
      // 
      // label45
      // 
      label45.Anchor = AnchorStyles.Left;
      label45.AutoSize = true;
      label45.Location = new Point(160, 69);
      label45.Margin = new Padding(0, 0, 3, 0);
      label45.Name = "label45";
      label45.Size = new Size(19, 13);
      label45.TabIndex = 19;
      label45.Text = "pF";
      // 
      // label15
      // 
      label15.Anchor = AnchorStyles.Right;
      label15.AutoSize = true;
      label15.Location = new Point(22, 194);
      label15.Name = "label15";
      label15.Size = new Size(80, 13);
      label15.TabIndex = 20;
      label15.Text = "PMOS Turn Off";
      // 
      // label9
      // 
      label9.AutoSize = true;
      label9.Location = new Point(145, 43);
      label9.Name = "label9";
      label9.Size = new Size(18, 13);
      label9.TabIndex = 5;
      label9.Text = "°C";
      // 
      // label28
      // 
      label28.AutoSize = true;
      label28.Location = new Point(58, 43);
      label28.Name = "label28";
      label28.Size = new Size(18, 13);
      label28.TabIndex = 2;
      label28.Text = "°C";
      // 
      // label17
      // 
      label17.AutoSize = true;
      label17.Location = new Point(101, 24);
      label17.Name = "label17";
      label17.Size = new Size(38, 13);
      label17.TabIndex = 3;
      label17.Text = "Tj max";
      // 
      // label10
      // 
      label10.AutoSize = true;
      label10.Location = new Point(14, 24);
      label10.Name = "label10";
      label10.Size = new Size(20, 13);
      label10.TabIndex = 0;
      label10.Text = "Ta";
      // 
      // label21
      // 
      label21.AutoSize = true;
      label21.Location = new Point(17, 70);
      label21.Name = "label21";
      label21.Size = new Size(99, 13);
      label21.TabIndex = 6;
      label21.Text = "Max. Power Losses";
      // 
      // label26
      // 
      label26.Anchor = AnchorStyles.Left;
      label26.AutoSize = true;
      label26.Location = new Point(175, 89);
      label26.Name = "label26";
      label26.Size = new Size(26, 13);
      label26.TabIndex = 10;
      label26.Text = "mW";
      // 
      // label23
      // 
      label23.AutoSize = true;
      label23.Location = new Point(58, 89);
      label23.Name = "label23";
      label23.Size = new Size(72, 13);
      label23.TabIndex = 8;
      label23.Text = "% lamp power";
      // 
      // label6
      // 
      label6.Anchor = AnchorStyles.Right;
      label6.AutoSize = true;
      label6.Location = new Point(35, 94);
      label6.Name = "label6";
      label6.Size = new Size(67, 13);
      label6.TabIndex = 12;
      label6.Text = "Ignition Time";
      // 
      // label19
      // 
      label19.Anchor = AnchorStyles.Left;
      label19.AutoSize = true;
      label19.Location = new Point(160, 94);
      label19.Margin = new Padding(0, 0, 3, 0);
      label19.Name = "label19";
      label19.Size = new Size(20, 13);
      label19.TabIndex = 14;
      label19.Text = "ms";
      // 
      // label27
      // 
      label27.Anchor = AnchorStyles.Left;
      label27.AutoSize = true;
      label27.Location = new Point(250, 94);
      label27.Margin = new Padding(0, 0, 3, 0);
      label27.Name = "label27";
      label27.Size = new Size(20, 13);
      label27.TabIndex = 16;
      label27.Text = "ms";
      // 
      // label29
      // 
      label29.Anchor = AnchorStyles.Right;
      label29.AutoSize = true;
      label29.Location = new Point(21, 119);
      label29.Name = "label29";
      label29.Size = new Size(81, 13);
      label29.TabIndex = 17;
      label29.Text = "Protection Time";
      // 
      // label30
      // 
      label30.Anchor = AnchorStyles.Left;
      label30.AutoSize = true;
      label30.Location = new Point(160, 119);
      label30.Margin = new Padding(0, 0, 3, 0);
      label30.Name = "label30";
      label30.Size = new Size(20, 13);
      label30.TabIndex = 19;
      label30.Text = "ms";
      // 
      // label31
      // 
      label31.Anchor = AnchorStyles.Right;
      label31.AutoSize = true;
      label31.Location = new Point(35, 169);
      label31.Name = "label31";
      label31.Size = new Size(67, 13);
      label31.TabIndex = 17;
      label31.Text = "EOL window";
      // 
      // label32
      // 
      label32.Anchor = AnchorStyles.Left;
      label32.AutoSize = true;
      label32.Location = new Point(160, 169);
      label32.Margin = new Padding(0, 0, 3, 0);
      label32.Name = "label32";
      label32.Size = new Size(22, 13);
      label32.TabIndex = 14;
      label32.Text = "mV";
      // 
      // label4
      // 
      label4.Anchor = AnchorStyles.Right;
      label4.AutoSize = true;
      label4.Location = new Point(163, 56);
      label4.Name = "label4";
      label4.Size = new Size(30, 13);
      label4.TabIndex = 8;
      label4.Text = "Rtch";
      // 
      // label18
      // 
      label18.Anchor = AnchorStyles.Left;
      label18.AutoSize = true;
      label18.Location = new Point(251, 56);
      label18.Margin = new Padding(0, 0, 3, 0);
      label18.Name = "label18";
      label18.Size = new Size(25, 13);
      label18.TabIndex = 10;
      label18.Text = "MΩ";
      // 
      // label37
      // 
      label37.Anchor = AnchorStyles.Right;
      label37.AutoSize = true;
      label37.Location = new Point(17, 81);
      label37.Name = "label37";
      label37.Size = new Size(33, 13);
      label37.TabIndex = 5;
      label37.Text = "Rctr1";
      // 
      // label38
      // 
      label38.Anchor = AnchorStyles.Right;
      label38.AutoSize = true;
      label38.Location = new Point(17, 106);
      label38.Name = "label38";
      label38.Size = new Size(33, 13);
      label38.TabIndex = 5;
      label38.Text = "Rctr2";
      // 
      // label39
      // 
      label39.Anchor = AnchorStyles.Left;
      label39.AutoSize = true;
      label39.Location = new Point(108, 81);
      label39.Margin = new Padding(0, 0, 3, 0);
      label39.Name = "label39";
      label39.Size = new Size(25, 13);
      label39.TabIndex = 7;
      label39.Text = "MΩ";
      // 
      // label40
      // 
      label40.Anchor = AnchorStyles.Left;
      label40.AutoSize = true;
      label40.Location = new Point(108, 106);
      label40.Margin = new Padding(0, 0, 3, 0);
      label40.Name = "label40";
      label40.Size = new Size(22, 13);
      label40.TabIndex = 7;
      label40.Text = "kΩ";
      // 
      // label42
      // 
      label42.Anchor = AnchorStyles.Right;
      label42.AutoSize = true;
      label42.Location = new Point(166, 81);
      label42.Name = "label42";
      label42.Size = new Size(27, 13);
      label42.TabIndex = 5;
      label42.Text = "Re1";
      // 
      // label46
      // 
      label46.Anchor = AnchorStyles.Right;
      label46.AutoSize = true;
      label46.Location = new Point(166, 106);
      label46.Name = "label46";
      label46.Size = new Size(27, 13);
      label46.TabIndex = 5;
      label46.Text = "Re2";
      // 
      // label47
      // 
      label47.Anchor = AnchorStyles.Left;
      label47.AutoSize = true;
      label47.Location = new Point(251, 81);
      label47.Margin = new Padding(0, 0, 3, 0);
      label47.Name = "label47";
      label47.Size = new Size(25, 13);
      label47.TabIndex = 7;
      label47.Text = "MΩ";
      // 
      // label48
      // 
      label48.Anchor = AnchorStyles.Left;
      label48.AutoSize = true;
      label48.Location = new Point(251, 106);
      label48.Margin = new Padding(0, 0, 3, 0);
      label48.Name = "label48";
      label48.Size = new Size(22, 13);
      label48.TabIndex = 7;
      label48.Text = "kΩ";
      // 
      // label49
      // 
      label49.Anchor = AnchorStyles.Right;
      label49.AutoSize = true;
      label49.Location = new Point(22, 138);
      label49.Name = "label49";
      label49.Size = new Size(28, 13);
      label49.TabIndex = 2;
      label49.Text = "Rsm";
      // 
      // label50
      // 
      label50.Anchor = AnchorStyles.Left;
      label50.AutoSize = true;
      label50.Location = new Point(108, 138);
      label50.Margin = new Padding(0, 0, 3, 0);
      label50.Name = "label50";
      label50.Size = new Size(22, 13);
      label50.TabIndex = 7;
      label50.Text = "kΩ";
      // 
      // label51
      // 
      label51.Anchor = AnchorStyles.Right;
      label51.AutoSize = true;
      label51.Location = new Point(21, 56);
      label51.Name = "label51";
      label51.Size = new Size(29, 13);
      label51.TabIndex = 8;
      label51.Text = "Ctch";
      // 
      // label52
      // 
      label52.Anchor = AnchorStyles.Left;
      label52.AutoSize = true;
      label52.Location = new Point(108, 56);
      label52.Margin = new Padding(0, 0, 3, 0);
      label52.Name = "label52";
      label52.Size = new Size(19, 13);
      label52.TabIndex = 10;
      label52.Text = "nF";
      // 
      // label53
      // 
      label53.Anchor = AnchorStyles.Left;
      label53.AutoSize = true;
      label53.Location = new Point(250, 119);
      label53.Margin = new Padding(0, 0, 3, 0);
      label53.Name = "label53";
      label53.Size = new Size(20, 13);
      label53.TabIndex = 16;
      label53.Text = "ms";
      // 
      // MainParts
      // 
      this.MainParts.Controls.Add(this.tableLayoutPanel2);
      this.MainParts.Location = new Point(10, 253);
      this.MainParts.Name = "MainParts";
      this.MainParts.Size = new Size(297, 188);
      this.MainParts.TabIndex = 1;
      this.MainParts.TabStop = false;
      this.MainParts.Text = "Main parts";
      // 
      // tableLayoutPanel2
      // 
      this.tableLayoutPanel2.ColumnCount = 6;
      this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
      this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
      this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32F));
      this.tableLayoutPanel2.Controls.Add(label20, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.txtRpre, 1, 0);
      this.tableLayoutPanel2.Controls.Add(label33, 2, 0);
      this.tableLayoutPanel2.Controls.Add(label14, 3, 0);
      this.tableLayoutPanel2.Controls.Add(this.txtRrun, 4, 0);
      this.tableLayoutPanel2.Controls.Add(label34, 5, 0);
      this.tableLayoutPanel2.Controls.Add(label24, 0, 1);
      this.tableLayoutPanel2.Controls.Add(this.txtCign, 1, 1);
      this.tableLayoutPanel2.Controls.Add(label41, 2, 1);
      this.tableLayoutPanel2.Controls.Add(label36, 5, 5);
      this.tableLayoutPanel2.Controls.Add(this.txtRgate, 4, 5);
      this.tableLayoutPanel2.Controls.Add(label13, 3, 5);
      this.tableLayoutPanel2.Controls.Add(label49, 0, 5);
      this.tableLayoutPanel2.Controls.Add(this.txtRsm, 1, 5);
      this.tableLayoutPanel2.Controls.Add(label50, 2, 5);
      this.tableLayoutPanel2.Controls.Add(label48, 5, 4);
      this.tableLayoutPanel2.Controls.Add(this.txtRe2, 4, 4);
      this.tableLayoutPanel2.Controls.Add(label46, 3, 4);
      this.tableLayoutPanel2.Controls.Add(label40, 2, 4);
      this.tableLayoutPanel2.Controls.Add(this.txtRctr2, 1, 4);
      this.tableLayoutPanel2.Controls.Add(label38, 0, 4);
      this.tableLayoutPanel2.Controls.Add(label37, 0, 3);
      this.tableLayoutPanel2.Controls.Add(this.txtRctr1, 1, 3);
      this.tableLayoutPanel2.Controls.Add(label39, 2, 3);
      this.tableLayoutPanel2.Controls.Add(label47, 5, 3);
      this.tableLayoutPanel2.Controls.Add(this.txtRe1, 4, 3);
      this.tableLayoutPanel2.Controls.Add(label42, 3, 3);
      this.tableLayoutPanel2.Controls.Add(label4, 3, 2);
      this.tableLayoutPanel2.Controls.Add(this.txtRtch, 4, 2);
      this.tableLayoutPanel2.Controls.Add(label18, 5, 2);
      this.tableLayoutPanel2.Controls.Add(label51, 0, 2);
      this.tableLayoutPanel2.Controls.Add(label52, 2, 2);
      this.tableLayoutPanel2.Controls.Add(this.txtCtch, 1, 2);
      this.tableLayoutPanel2.Location = new Point(11, 18);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 6;
      this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanel2.Size = new Size(280, 164);
      this.tableLayoutPanel2.TabIndex = 0;
      // 
      // txtRpre
      // 
      this.txtRpre.Anchor = AnchorStyles.Right;
      this.txtRpre.Location = new Point(56, 3);
      this.txtRpre.Name = "txtRpre";
      this.txtRpre.ReadOnly = true;
      this.txtRpre.Size = new Size(49, 20);
      this.txtRpre.TabIndex = 6;
      this.txtRpre.TabStop = false;
      this.txtRpre.TextAlign = HorizontalAlignment.Right;
      // 
      // txtRrun
      // 
      this.txtRrun.Anchor = AnchorStyles.Right;
      this.txtRrun.Location = new Point(199, 3);
      this.txtRrun.Name = "txtRrun";
      this.txtRrun.ReadOnly = true;
      this.txtRrun.Size = new Size(49, 20);
      this.txtRrun.TabIndex = 9;
      this.txtRrun.TabStop = false;
      this.txtRrun.TextAlign = HorizontalAlignment.Right;
      // 
      // txtCign
      // 
      this.txtCign.Anchor = AnchorStyles.Right;
      this.txtCign.Location = new Point(56, 28);
      this.txtCign.Name = "txtCign";
      this.txtCign.ReadOnly = true;
      this.txtCign.Size = new Size(49, 20);
      this.txtCign.TabIndex = 1;
      this.txtCign.TabStop = false;
      this.txtCign.TextAlign = HorizontalAlignment.Right;
      // 
      // txtRgate
      // 
      this.txtRgate.Anchor = AnchorStyles.Right;
      this.errorProvider1.SetIconPadding(this.txtRgate, 15);
      this.txtRgate.Location = new Point(199, 134);
      this.txtRgate.Name = "txtRgate";
      this.txtRgate.Size = new Size(49, 20);
      this.txtRgate.TabIndex = 0;
      this.txtRgate.TextAlign = HorizontalAlignment.Right;
      this.txtRgate.Validated += new EventHandler(this.txtRgate_Validated);
      this.txtRgate.Validating += new CancelEventHandler(this.txtRgate_Validating);
      // 
      // txtRsm
      // 
      this.txtRsm.Anchor = AnchorStyles.Right;
      this.txtRsm.Location = new Point(56, 134);
      this.txtRsm.Name = "txtRsm";
      this.txtRsm.ReadOnly = true;
      this.txtRsm.Size = new Size(49, 20);
      this.txtRsm.TabIndex = 6;
      this.txtRsm.TabStop = false;
      this.txtRsm.TextAlign = HorizontalAlignment.Right;
      // 
      // txtRe2
      // 
      this.txtRe2.Anchor = AnchorStyles.Right;
      this.txtRe2.Location = new Point(199, 103);
      this.txtRe2.Name = "txtRe2";
      this.txtRe2.ReadOnly = true;
      this.txtRe2.Size = new Size(49, 20);
      this.txtRe2.TabIndex = 6;
      this.txtRe2.TabStop = false;
      this.txtRe2.TextAlign = HorizontalAlignment.Right;
      // 
      // txtRctr2
      // 
      this.txtRctr2.Anchor = AnchorStyles.Right;
      this.txtRctr2.Location = new Point(56, 103);
      this.txtRctr2.Name = "txtRctr2";
      this.txtRctr2.ReadOnly = true;
      this.txtRctr2.Size = new Size(49, 20);
      this.txtRctr2.TabIndex = 6;
      this.txtRctr2.TabStop = false;
      this.txtRctr2.TextAlign = HorizontalAlignment.Right;
      // 
      // txtRctr1
      // 
      this.txtRctr1.Anchor = AnchorStyles.Right;
      this.txtRctr1.Location = new Point(56, 78);
      this.txtRctr1.Name = "txtRctr1";
      this.txtRctr1.ReadOnly = true;
      this.txtRctr1.Size = new Size(49, 20);
      this.txtRctr1.TabIndex = 6;
      this.txtRctr1.TabStop = false;
      this.txtRctr1.TextAlign = HorizontalAlignment.Right;
      // 
      // txtRe1
      // 
      this.txtRe1.Anchor = AnchorStyles.Right;
      this.txtRe1.Location = new Point(199, 78);
      this.txtRe1.Name = "txtRe1";
      this.txtRe1.ReadOnly = true;
      this.txtRe1.Size = new Size(49, 20);
      this.txtRe1.TabIndex = 6;
      this.txtRe1.TabStop = false;
      this.txtRe1.TextAlign = HorizontalAlignment.Right;
      // 
      // txtRtch
      // 
      this.txtRtch.Anchor = AnchorStyles.Right;
      this.txtRtch.Location = new Point(199, 53);
      this.txtRtch.Name = "txtRtch";
      this.txtRtch.ReadOnly = true;
      this.txtRtch.Size = new Size(49, 20);
      this.txtRtch.TabIndex = 9;
      this.txtRtch.TabStop = false;
      this.txtRtch.TextAlign = HorizontalAlignment.Right;
      // 
      // txtCtch
      // 
      this.txtCtch.Anchor = AnchorStyles.Right;
      this.txtCtch.Location = new Point(56, 53);
      this.txtCtch.Name = "txtCtch";
      this.txtCtch.ReadOnly = true;
      this.txtCtch.Size = new Size(49, 20);
      this.txtCtch.TabIndex = 9;
      this.txtCtch.TabStop = false;
      this.txtCtch.TextAlign = HorizontalAlignment.Right;
      // 
      // Req
      // 
      this.Req.Controls.Add(this.tableLayoutPanel1);
      this.Req.Location = new Point(10, 10);
      this.Req.Name = "Req";
      this.Req.Size = new Size(297, 239);
      this.Req.TabIndex = 0;
      this.Req.TabStop = false;
      this.Req.Text = "Dimensioning criteria";
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.AutoSize = true;
      this.tableLayoutPanel1.ColumnCount = 5;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35F));
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.Controls.Add(label5, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.txtReqPreFreq, 1, 1);
      this.tableLayoutPanel1.Controls.Add(label7, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.txtReqRunFreq, 1, 2);
      this.tableLayoutPanel1.Controls.Add(label22, 4, 2);
      this.tableLayoutPanel1.Controls.Add(label11, 4, 1);
      this.tableLayoutPanel1.Controls.Add(this.label35, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.label43, 3, 0);
      this.tableLayoutPanel1.Controls.Add(this.txtActPreFreq, 3, 1);
      this.tableLayoutPanel1.Controls.Add(this.txtActRunFreq, 3, 2);
      this.tableLayoutPanel1.Controls.Add(label1, 2, 1);
      this.tableLayoutPanel1.Controls.Add(label25, 2, 2);
      this.tableLayoutPanel1.Controls.Add(label3, 4, 8);
      this.tableLayoutPanel1.Controls.Add(this.txtActQTurnOff, 3, 8);
      this.tableLayoutPanel1.Controls.Add(label8, 2, 8);
      this.tableLayoutPanel1.Controls.Add(this.txtReqQTurnOff, 1, 8);
      this.tableLayoutPanel1.Controls.Add(label15, 0, 8);
      this.tableLayoutPanel1.Controls.Add(label12, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.cmbCosc, 1, 3);
      this.tableLayoutPanel1.Controls.Add(label45, 2, 3);
      this.tableLayoutPanel1.Controls.Add(label6, 0, 4);
      this.tableLayoutPanel1.Controls.Add(this.txtReqIgnTime, 1, 4);
      this.tableLayoutPanel1.Controls.Add(label19, 2, 4);
      this.tableLayoutPanel1.Controls.Add(this.txtActIgnTime, 3, 4);
      this.tableLayoutPanel1.Controls.Add(label27, 4, 4);
      this.tableLayoutPanel1.Controls.Add(label29, 0, 5);
      this.tableLayoutPanel1.Controls.Add(label30, 2, 5);
      this.tableLayoutPanel1.Controls.Add(label16, 0, 6);
      this.tableLayoutPanel1.Controls.Add(this.txtReqPreTime, 1, 6);
      this.tableLayoutPanel1.Controls.Add(label44, 2, 6);
      this.tableLayoutPanel1.Controls.Add(this.txtActPreTime, 3, 6);
      this.tableLayoutPanel1.Controls.Add(label2, 4, 6);
      this.tableLayoutPanel1.Controls.Add(label31, 0, 7);
      this.tableLayoutPanel1.Controls.Add(this.cmbEOLWnd, 1, 7);
      this.tableLayoutPanel1.Controls.Add(label32, 2, 7);
      this.tableLayoutPanel1.Controls.Add(this.txtReqProtTime, 1, 5);
      this.tableLayoutPanel1.Controls.Add(this.txtActProtTime, 3, 5);
      this.tableLayoutPanel1.Controls.Add(label53, 4, 5);
      this.tableLayoutPanel1.Location = new Point(11, 19);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 9;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanel1.Size = new Size(280, 213);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // txtReqPreFreq
      // 
      this.txtReqPreFreq.Anchor = AnchorStyles.Right;
      this.txtReqPreFreq.Location = new Point(108, 16);
      this.txtReqPreFreq.Name = "txtReqPreFreq";
      this.txtReqPreFreq.ReadOnly = true;
      this.txtReqPreFreq.Size = new Size(49, 20);
      this.txtReqPreFreq.TabIndex = 3;
      this.txtReqPreFreq.TabStop = false;
      this.txtReqPreFreq.TextAlign = HorizontalAlignment.Right;
      // 
      // txtReqRunFreq
      // 
      this.txtReqRunFreq.Anchor = AnchorStyles.Right;
      this.txtReqRunFreq.Location = new Point(108, 41);
      this.txtReqRunFreq.Name = "txtReqRunFreq";
      this.txtReqRunFreq.ReadOnly = true;
      this.txtReqRunFreq.Size = new Size(49, 20);
      this.txtReqRunFreq.TabIndex = 8;
      this.txtReqRunFreq.TabStop = false;
      this.txtReqRunFreq.TextAlign = HorizontalAlignment.Right;
      // 
      // label35
      // 
      this.label35.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.label35.AutoSize = true;
      this.label35.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.label35.Location = new Point(120, 0);
      this.label35.Margin = new Padding(3, 0, 0, 0);
      this.label35.Name = "label35";
      this.label35.Size = new Size(40, 13);
      this.label35.TabIndex = 0;
      this.label35.Text = "target";
      this.label35.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // label43
      // 
      this.label43.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.label43.AutoSize = true;
      this.label43.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.label43.Location = new Point(208, 0);
      this.label43.Margin = new Padding(3, 0, 0, 0);
      this.label43.Name = "label43";
      this.label43.Size = new Size(42, 13);
      this.label43.TabIndex = 1;
      this.label43.Text = "actual";
      // 
      // txtActPreFreq
      // 
      this.txtActPreFreq.Anchor = AnchorStyles.Right;
      this.txtActPreFreq.Location = new Point(198, 16);
      this.txtActPreFreq.Name = "txtActPreFreq";
      this.txtActPreFreq.ReadOnly = true;
      this.txtActPreFreq.Size = new Size(49, 20);
      this.txtActPreFreq.TabIndex = 5;
      this.txtActPreFreq.TabStop = false;
      this.txtActPreFreq.TextAlign = HorizontalAlignment.Right;
      // 
      // txtActRunFreq
      // 
      this.txtActRunFreq.Anchor = AnchorStyles.Right;
      this.txtActRunFreq.Location = new Point(198, 41);
      this.txtActRunFreq.Name = "txtActRunFreq";
      this.txtActRunFreq.ReadOnly = true;
      this.txtActRunFreq.Size = new Size(49, 20);
      this.txtActRunFreq.TabIndex = 10;
      this.txtActRunFreq.TabStop = false;
      this.txtActRunFreq.TextAlign = HorizontalAlignment.Right;
      // 
      // txtActQTurnOff
      // 
      this.txtActQTurnOff.Anchor = AnchorStyles.Right;
      this.txtActQTurnOff.Location = new Point(198, 191);
      this.txtActQTurnOff.Name = "txtActQTurnOff";
      this.txtActQTurnOff.ReadOnly = true;
      this.txtActQTurnOff.Size = new Size(49, 20);
      this.txtActQTurnOff.TabIndex = 23;
      this.txtActQTurnOff.TabStop = false;
      this.txtActQTurnOff.TextAlign = HorizontalAlignment.Right;
      // 
      // txtReqQTurnOff
      // 
      this.txtReqQTurnOff.Anchor = AnchorStyles.Right;
      this.errorProvider1.SetIconPadding(this.txtReqQTurnOff, 20);
      this.txtReqQTurnOff.Location = new Point(108, 191);
      this.txtReqQTurnOff.Name = "txtReqQTurnOff";
      this.txtReqQTurnOff.Size = new Size(49, 20);
      this.txtReqQTurnOff.TabIndex = 5;
      this.txtReqQTurnOff.TextAlign = HorizontalAlignment.Right;
      this.txtReqQTurnOff.Validated += new EventHandler(this.txtReqQTurnOff_Validated);
      this.txtReqQTurnOff.Validating += new CancelEventHandler(this.txtReqQTurnOff_Validating);
      // 
      // cmbCosc
      // 
      this.cmbCosc.Anchor = AnchorStyles.Right;
      this.cmbCosc.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cmbCosc.FormattingEnabled = true;
      this.cmbCosc.Items.AddRange(new object[] {
            "220",
            "330",
            "470",
            "680",
            "1000"});
      this.cmbCosc.Location = new Point(108, 66);
      this.cmbCosc.Name = "cmbCosc";
      this.cmbCosc.Size = new Size(49, 21);
      this.cmbCosc.TabIndex = 0;
      this.cmbCosc.SelectionChangeCommitted += new EventHandler(this.cmbCosc_SelectionChangeCommitted);
      // 
      // txtReqIgnTime
      // 
      this.txtReqIgnTime.Anchor = AnchorStyles.Right;
      this.errorProvider1.SetIconPadding(this.txtReqIgnTime, 20);
      this.txtReqIgnTime.Location = new Point(108, 91);
      this.txtReqIgnTime.Name = "txtReqIgnTime";
      this.txtReqIgnTime.Size = new Size(49, 20);
      this.txtReqIgnTime.TabIndex = 1;
      this.txtReqIgnTime.TextAlign = HorizontalAlignment.Right;
      this.txtReqIgnTime.Validated += new EventHandler(this.txtReqIgnTime_Validated);
      this.txtReqIgnTime.Validating += new CancelEventHandler(this.txtReqIgnTime_Validating);
      // 
      // txtActIgnTime
      // 
      this.txtActIgnTime.Anchor = AnchorStyles.Right;
      this.txtActIgnTime.Location = new Point(198, 91);
      this.txtActIgnTime.Name = "txtActIgnTime";
      this.txtActIgnTime.ReadOnly = true;
      this.txtActIgnTime.Size = new Size(49, 20);
      this.txtActIgnTime.TabIndex = 15;
      this.txtActIgnTime.TabStop = false;
      this.txtActIgnTime.TextAlign = HorizontalAlignment.Right;
      // 
      // txtReqPreTime
      // 
      this.txtReqPreTime.Anchor = AnchorStyles.Right;
      this.errorProvider1.SetIconPadding(this.txtReqPreTime, 20);
      this.txtReqPreTime.Location = new Point(108, 141);
      this.txtReqPreTime.Name = "txtReqPreTime";
      this.txtReqPreTime.Size = new Size(49, 20);
      this.txtReqPreTime.TabIndex = 3;
      this.txtReqPreTime.TextAlign = HorizontalAlignment.Right;
      this.txtReqPreTime.Validated += new EventHandler(this.txtReqPreTime_Validated);
      this.txtReqPreTime.Validating += new CancelEventHandler(this.txtReqPreTime_Validating);
      // 
      // txtActPreTime
      // 
      this.txtActPreTime.Anchor = AnchorStyles.Right;
      this.txtActPreTime.Location = new Point(198, 141);
      this.txtActPreTime.Name = "txtActPreTime";
      this.txtActPreTime.ReadOnly = true;
      this.txtActPreTime.Size = new Size(49, 20);
      this.txtActPreTime.TabIndex = 15;
      this.txtActPreTime.TabStop = false;
      this.txtActPreTime.TextAlign = HorizontalAlignment.Right;
      // 
      // cmbEOLWnd
      // 
      this.cmbEOLWnd.Anchor = AnchorStyles.Right;
      this.cmbEOLWnd.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cmbEOLWnd.FormattingEnabled = true;
      this.cmbEOLWnd.Items.AddRange(new object[] {
            "150",
            "240"});
      this.cmbEOLWnd.Location = new Point(108, 166);
      this.cmbEOLWnd.Name = "cmbEOLWnd";
      this.cmbEOLWnd.Size = new Size(49, 21);
      this.cmbEOLWnd.TabIndex = 4;
      this.cmbEOLWnd.SelectionChangeCommitted += new EventHandler(this.cmbEOLWnd_SelectionChangeCommitted);
      // 
      // txtReqProtTime
      // 
      this.txtReqProtTime.Anchor = AnchorStyles.Right;
      this.txtReqProtTime.Location = new Point(108, 116);
      this.txtReqProtTime.Name = "txtReqProtTime";
      this.txtReqProtTime.Size = new Size(49, 20);
      this.txtReqProtTime.TabIndex = 1;
      this.txtReqProtTime.TextAlign = HorizontalAlignment.Right;
      this.txtReqProtTime.Validated += new EventHandler(this.txtReqProtTime_Validated);
      this.txtReqProtTime.Validating += new CancelEventHandler(this.txtReqProtTime_Validating);
      // 
      // txtActProtTime
      // 
      this.txtActProtTime.Anchor = AnchorStyles.Right;
      this.txtActProtTime.Location = new Point(198, 116);
      this.txtActProtTime.Name = "txtActProtTime";
      this.txtActProtTime.ReadOnly = true;
      this.txtActProtTime.Size = new Size(49, 20);
      this.txtActProtTime.TabIndex = 15;
      this.txtActProtTime.TabStop = false;
      this.txtActProtTime.TextAlign = HorizontalAlignment.Right;
      // 
      // PMosSelection
      // 
      this.PMosSelection.Controls.Add(this.txtTjMax);
      this.PMosSelection.Controls.Add(this.txtTa);
      this.PMosSelection.Controls.Add(this.pictureBoxHeatSink);
      this.PMosSelection.Controls.Add(label9);
      this.PMosSelection.Controls.Add(label28);
      this.PMosSelection.Controls.Add(label17);
      this.PMosSelection.Controls.Add(label10);
      this.PMosSelection.Controls.Add(this.btnCustom);
      this.PMosSelection.Controls.Add(this.tableLayoutPanelPMOS);
      this.PMosSelection.Controls.Add(label21);
      this.PMosSelection.Controls.Add(label26);
      this.PMosSelection.Controls.Add(this.chkAutoSelect);
      this.PMosSelection.Controls.Add(this.txtQPLossPer);
      this.PMosSelection.Controls.Add(this.txtQMaxPloss);
      this.PMosSelection.Controls.Add(label23);
      this.PMosSelection.Location = new Point(324, 10);
      this.PMosSelection.Name = "PMosSelection";
      this.PMosSelection.Size = new Size(215, 307);
      this.PMosSelection.TabIndex = 2;
      this.PMosSelection.TabStop = false;
      this.PMosSelection.Text = "Switching PMOS selection";
      // 
      // txtTjMax
      // 
      this.txtTjMax.Location = new Point(104, 39);
      this.txtTjMax.Name = "txtTjMax";
      this.txtTjMax.Size = new Size(42, 20);
      this.txtTjMax.TabIndex = 1;
      this.txtTjMax.TextAlign = HorizontalAlignment.Right;
      this.txtTjMax.Validated += new EventHandler(this.txtTjMax_Validated);
      this.txtTjMax.Validating += new CancelEventHandler(this.txtTjMax_Validating);
      // 
      // txtTa
      // 
      this.txtTa.Location = new Point(17, 39);
      this.txtTa.Name = "txtTa";
      this.txtTa.Size = new Size(42, 20);
      this.txtTa.TabIndex = 0;
      this.txtTa.TextAlign = HorizontalAlignment.Right;
      this.txtTa.Validated += new EventHandler(this.txtTa_Validated);
      this.txtTa.Validating += new CancelEventHandler(this.txtTa_Validating);
      // 
      // pictureBoxHeatSink
      // 
      this.pictureBoxHeatSink.Image = WeldeLor.Properties.Resources.HeatSink33x33;
      this.pictureBoxHeatSink.Location = new Point(175, 270);
      this.pictureBoxHeatSink.Name = "pictureBoxHeatSink";
      this.pictureBoxHeatSink.Size = new Size(33, 33);
      this.pictureBoxHeatSink.SizeMode = PictureBoxSizeMode.AutoSize;
      this.pictureBoxHeatSink.TabIndex = 7;
      this.pictureBoxHeatSink.TabStop = false;
      // 
      // btnCustom
      // 
      this.btnCustom.Location = new Point(119, 125);
      this.btnCustom.Name = "btnCustom";
      this.btnCustom.Size = new Size(75, 23);
      this.btnCustom.TabIndex = 5;
      this.btnCustom.Text = "Custom...";
      this.btnCustom.UseVisualStyleBackColor = true;
      this.btnCustom.Click += new EventHandler(this.btnCustom_Click);
      // 
      // tableLayoutPanelPMOS
      // 
      this.tableLayoutPanelPMOS.AutoSize = true;
      this.tableLayoutPanelPMOS.ColumnCount = 4;
      this.tableLayoutPanelPMOS.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanelPMOS.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanelPMOS.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanelPMOS.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanelPMOS.Controls.Add(this.txtDevice, 1, 0);
      this.tableLayoutPanelPMOS.Controls.Add(this.labelPmos, 0, 0);
      this.tableLayoutPanelPMOS.Controls.Add(this.labelTj, 0, 1);
      this.tableLayoutPanelPMOS.Controls.Add(this.labelTc, 0, 2);
      this.tableLayoutPanelPMOS.Controls.Add(this.labelRtca, 0, 4);
      this.tableLayoutPanelPMOS.Controls.Add(this.labelTjUnit, 2, 1);
      this.tableLayoutPanelPMOS.Controls.Add(this.labelPLoss, 0, 3);
      this.tableLayoutPanelPMOS.Controls.Add(this.labelTcUnit, 2, 2);
      this.tableLayoutPanelPMOS.Controls.Add(this.labelPLossUnit, 2, 3);
      this.tableLayoutPanelPMOS.Controls.Add(this.labelRtcaUnit, 2, 4);
      this.tableLayoutPanelPMOS.Controls.Add(this.txtTj, 1, 1);
      this.tableLayoutPanelPMOS.Controls.Add(this.txtTc, 1, 2);
      this.tableLayoutPanelPMOS.Controls.Add(this.txtRtca, 1, 4);
      this.tableLayoutPanelPMOS.Controls.Add(this.txtPq, 1, 3);
      this.tableLayoutPanelPMOS.Location = new Point(6, 173);
      this.tableLayoutPanelPMOS.Name = "tableLayoutPanelPMOS";
      this.tableLayoutPanelPMOS.RightToLeft = RightToLeft.No;
      this.tableLayoutPanelPMOS.RowCount = 5;
      this.tableLayoutPanelPMOS.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanelPMOS.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanelPMOS.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanelPMOS.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanelPMOS.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
      this.tableLayoutPanelPMOS.Size = new Size(199, 125);
      this.tableLayoutPanelPMOS.TabIndex = 14;
      // 
      // txtDevice
      // 
      this.txtDevice.Anchor = AnchorStyles.Left;
      this.txtDevice.BorderStyle = BorderStyle.None;
      this.tableLayoutPanelPMOS.SetColumnSpan(this.txtDevice, 3);
      this.txtDevice.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.txtDevice.Location = new Point(82, 6);
      this.txtDevice.Name = "txtDevice";
      this.txtDevice.ReadOnly = true;
      this.txtDevice.Size = new Size(111, 13);
      this.txtDevice.TabIndex = 1;
      this.txtDevice.TabStop = false;
      // 
      // labelPmos
      // 
      this.labelPmos.Anchor = AnchorStyles.Right;
      this.labelPmos.AutoSize = true;
      this.labelPmos.Location = new Point(32, 6);
      this.labelPmos.Name = "labelPmos";
      this.labelPmos.Size = new Size(44, 13);
      this.labelPmos.TabIndex = 0;
      this.labelPmos.Text = "Device:";
      // 
      // labelTj
      // 
      this.labelTj.Anchor = AnchorStyles.Right;
      this.labelTj.AutoSize = true;
      this.labelTj.Location = new Point(60, 31);
      this.labelTj.Name = "labelTj";
      this.labelTj.Size = new Size(16, 13);
      this.labelTj.TabIndex = 2;
      this.labelTj.Text = "Tj";
      // 
      // labelTc
      // 
      this.labelTc.Anchor = AnchorStyles.Right;
      this.labelTc.AutoSize = true;
      this.labelTc.Location = new Point(56, 56);
      this.labelTc.Name = "labelTc";
      this.labelTc.Size = new Size(20, 13);
      this.labelTc.TabIndex = 5;
      this.labelTc.Text = "Tc";
      // 
      // labelRtca
      // 
      this.labelRtca.Anchor = AnchorStyles.Right;
      this.labelRtca.AutoSize = true;
      this.labelRtca.Location = new Point(18, 106);
      this.labelRtca.Name = "labelRtca";
      this.labelRtca.Size = new Size(58, 13);
      this.labelRtca.TabIndex = 11;
      this.labelRtca.Text = "Rtca (max)";
      // 
      // labelTjUnit
      // 
      this.labelTjUnit.Anchor = AnchorStyles.Left;
      this.labelTjUnit.AutoSize = true;
      this.tableLayoutPanelPMOS.SetColumnSpan(this.labelTjUnit, 2);
      this.labelTjUnit.Location = new Point(134, 31);
      this.labelTjUnit.Margin = new Padding(0, 0, 3, 0);
      this.labelTjUnit.Name = "labelTjUnit";
      this.labelTjUnit.Size = new Size(18, 13);
      this.labelTjUnit.TabIndex = 4;
      this.labelTjUnit.Text = "°C";
      // 
      // labelPLoss
      // 
      this.labelPLoss.Anchor = AnchorStyles.Right;
      this.labelPLoss.AutoSize = true;
      this.labelPLoss.Location = new Point(3, 81);
      this.labelPLoss.Name = "labelPLoss";
      this.labelPLoss.Size = new Size(73, 13);
      this.labelPLoss.TabIndex = 8;
      this.labelPLoss.Text = "Power Losses";
      this.labelPLoss.TextAlign = ContentAlignment.MiddleRight;
      // 
      // labelTcUnit
      // 
      this.labelTcUnit.Anchor = AnchorStyles.Left;
      this.labelTcUnit.AutoSize = true;
      this.tableLayoutPanelPMOS.SetColumnSpan(this.labelTcUnit, 2);
      this.labelTcUnit.Location = new Point(134, 56);
      this.labelTcUnit.Margin = new Padding(0, 0, 3, 0);
      this.labelTcUnit.Name = "labelTcUnit";
      this.labelTcUnit.Size = new Size(18, 13);
      this.labelTcUnit.TabIndex = 7;
      this.labelTcUnit.Text = "°C";
      // 
      // labelPLossUnit
      // 
      this.labelPLossUnit.Anchor = AnchorStyles.Left;
      this.labelPLossUnit.AutoSize = true;
      this.tableLayoutPanelPMOS.SetColumnSpan(this.labelPLossUnit, 2);
      this.labelPLossUnit.Location = new Point(134, 81);
      this.labelPLossUnit.Margin = new Padding(0, 0, 3, 0);
      this.labelPLossUnit.Name = "labelPLossUnit";
      this.labelPLossUnit.Size = new Size(26, 13);
      this.labelPLossUnit.TabIndex = 10;
      this.labelPLossUnit.Text = "mW";
      // 
      // labelRtcaUnit
      // 
      this.labelRtcaUnit.Anchor = AnchorStyles.Left;
      this.labelRtcaUnit.AutoSize = true;
      this.labelRtcaUnit.Location = new Point(134, 106);
      this.labelRtcaUnit.Margin = new Padding(0, 0, 3, 0);
      this.labelRtcaUnit.Name = "labelRtcaUnit";
      this.labelRtcaUnit.Size = new Size(34, 13);
      this.labelRtcaUnit.TabIndex = 13;
      this.labelRtcaUnit.Text = "°C/W";
      // 
      // txtTj
      // 
      this.txtTj.Anchor = AnchorStyles.Right;
      this.txtTj.Location = new Point(82, 28);
      this.txtTj.Name = "txtTj";
      this.txtTj.ReadOnly = true;
      this.txtTj.Size = new Size(49, 20);
      this.txtTj.TabIndex = 3;
      this.txtTj.TabStop = false;
      this.txtTj.TextAlign = HorizontalAlignment.Right;
      // 
      // txtTc
      // 
      this.txtTc.Anchor = AnchorStyles.Right;
      this.txtTc.Location = new Point(82, 53);
      this.txtTc.Name = "txtTc";
      this.txtTc.ReadOnly = true;
      this.txtTc.Size = new Size(49, 20);
      this.txtTc.TabIndex = 6;
      this.txtTc.TabStop = false;
      this.txtTc.TextAlign = HorizontalAlignment.Right;
      // 
      // txtRtca
      // 
      this.txtRtca.Anchor = AnchorStyles.Right;
      this.txtRtca.Location = new Point(82, 103);
      this.txtRtca.Name = "txtRtca";
      this.txtRtca.ReadOnly = true;
      this.txtRtca.Size = new Size(49, 20);
      this.txtRtca.TabIndex = 12;
      this.txtRtca.TabStop = false;
      this.txtRtca.TextAlign = HorizontalAlignment.Right;
      // 
      // txtPq
      // 
      this.txtPq.Anchor = AnchorStyles.Right;
      this.txtPq.Location = new Point(82, 78);
      this.txtPq.Name = "txtPq";
      this.txtPq.ReadOnly = true;
      this.txtPq.Size = new Size(49, 20);
      this.txtPq.TabIndex = 9;
      this.txtPq.TabStop = false;
      this.txtPq.TextAlign = HorizontalAlignment.Right;
      // 
      // chkAutoSelect
      // 
      this.chkAutoSelect.AutoSize = true;
      this.chkAutoSelect.Location = new Point(20, 129);
      this.chkAutoSelect.Name = "chkAutoSelect";
      this.chkAutoSelect.Size = new Size(93, 17);
      this.chkAutoSelect.TabIndex = 4;
      this.chkAutoSelect.Text = "Auto Selected";
      this.chkAutoSelect.UseVisualStyleBackColor = true;
      this.chkAutoSelect.CheckedChanged += new EventHandler(this.chkAutoSelect_CheckedChanged);
      // 
      // txtQPLossPer
      // 
      this.txtQPLossPer.Location = new Point(17, 86);
      this.txtQPLossPer.Name = "txtQPLossPer";
      this.txtQPLossPer.Size = new Size(42, 20);
      this.txtQPLossPer.TabIndex = 2;
      this.txtQPLossPer.TextAlign = HorizontalAlignment.Right;
      this.txtQPLossPer.Validated += new EventHandler(this.txtQPLossPer_Validated);
      this.txtQPLossPer.Validating += new CancelEventHandler(this.txtQPLossPer_Validating);
      // 
      // txtQMaxPloss
      // 
      this.txtQMaxPloss.Location = new Point(133, 86);
      this.txtQMaxPloss.Name = "txtQMaxPloss";
      this.txtQMaxPloss.Size = new Size(42, 20);
      this.txtQMaxPloss.TabIndex = 3;
      this.txtQMaxPloss.TextAlign = HorizontalAlignment.Right;
      this.txtQMaxPloss.Validated += new EventHandler(this.txtQMaxPloss_Validated);
      this.txtQMaxPloss.Validating += new CancelEventHandler(this.txtQMaxPloss_Validating);
      // 
      // btnCancel
      // 
      this.btnCancel.CausesValidation = false;
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Location = new Point(464, 418);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new Size(75, 23);
      this.btnCancel.TabIndex = 4;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = DialogResult.OK;
      this.btnOK.Location = new Point(375, 418);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new Size(75, 23);
      this.btnOK.TabIndex = 3;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      // 
      // errorProvider1
      // 
      this.errorProvider1.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;
      this.errorProvider1.ContainerControl = this;
      // 
      // L6585SwitchingStageForm
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new Size(552, 453);
      this.Controls.Add(this.MainParts);
      this.Controls.Add(this.Req);
      this.Controls.Add(this.PMosSelection);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "L6585SwitchingStageForm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Switching Stage Refinements";
      this.Load += new EventHandler(this.L6585SwitchingStageForm_Load);
      this.MainParts.ResumeLayout(false);
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.Req.ResumeLayout(false);
      this.Req.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.PMosSelection.ResumeLayout(false);
      this.PMosSelection.PerformLayout();
      ((ISupportInitialize)(this.pictureBoxHeatSink)).EndInit();
      this.tableLayoutPanelPMOS.ResumeLayout(false);
      this.tableLayoutPanelPMOS.PerformLayout();
      ((ISupportInitialize)(this.errorProvider1)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    #endregion

    #region Private Data

    /// <summary>
    /// Holds errorProvider1 and toolTip1 so that Dispose can release them.
    /// </summary>
    private IContainer components;
    private GroupBox MainParts;
    private TableLayoutPanel tableLayoutPanel2;
    private TextBox txtRrun;
    private TextBox txtRpre;
    private TextBox txtRgate;
    private TextBox txtCign;
    private GroupBox Req;
    private TableLayoutPanel tableLayoutPanel1;
    private TextBox txtReqPreTime;
    private TextBox txtReqPreFreq;
    private TextBox txtActPreTime;
    private TextBox txtReqRunFreq;
    private Label label35;
    private Label label43;
    private TextBox txtActPreFreq;
    private TextBox txtActRunFreq;
    private ComboBox cmbCosc;
    private TextBox txtReqQTurnOff;
    private TextBox txtActQTurnOff;
    private GroupBox PMosSelection;
    private TextBox txtTjMax;
    private TextBox txtTa;
    private PictureBox pictureBoxHeatSink;
    private Button btnCustom;
    private TableLayoutPanel tableLayoutPanelPMOS;
    private TextBox txtDevice;
    private Label labelPmos;
    private Label labelTj;
    private Label labelTc;
    private Label labelRtca;
    private Label labelTjUnit;
    private Label labelPLoss;
    private Label labelTcUnit;
    private Label labelPLossUnit;
    private Label labelRtcaUnit;
    private TextBox txtTj;
    private TextBox txtTc;
    private TextBox txtRtca;
    private TextBox txtPq;
    private CheckBox chkAutoSelect;
    private TextBox txtQPLossPer;
    private TextBox txtQMaxPloss;
    private Button btnCancel;
    private Button btnOK;
    private TextBox txtReqIgnTime;
    private TextBox txtActIgnTime;
    private ComboBox cmbEOLWnd;
    private TextBox txtRtch;
    private TextBox txtRctr1;
    private TextBox txtRctr2;
    private TextBox txtRe1;
    private TextBox txtRe2;
    private TextBox txtRsm;
    /// <summary>
    /// Shows the validation errors beside each input, and the device-suitability messages on
    /// labelPmos.
    /// </summary>
    private ErrorProvider errorProvider1;
    private ToolTip toolTip1;
    private TextBox txtCtch;
    private TextBox txtReqProtTime;
    private TextBox txtActProtTime;

    // Switching Stage simulated instance
    L6585SwitchingStage m_hbDesigner;

    // Protection simulated instance needed for Fault Module anditsactual R settings
    L6585ProtectionsCircuit m_protDesigner;

    #endregion

  }
}

/*
 * Runs a modal dialog that edits an L6569SwitchingStage through the object returned by
 * designer.Clone(), not the instance passed in; the caller reads the edited copy back through
 * Designer. Private properties convert between the designer's stored values and the units shown
 * next to each field (pF, kHz, ns, kΩ, mW, percent). Each editable text box has two steps:
 * Validating checks the range through TxtValidating and cancels the focus change on bad input,
 * then Validated rounds the text, writes it to the designer and calls UpdateResultData.
 * UpdateResultData refreshes every computed field and the PMOS block from the designer's current
 * state. Cancel skips validation; OK closes with DialogResult.OK.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

using HelpServices;

#endregion

namespace NormeLio
{
  /// <summary>
  /// L6569 Switching Stage Form.
  /// </summary>
  public class L6569SwitchingStageForm : System.Windows.Forms.Form
  {
    #region Windows Form Designer generated fields

    /// <summary>
    /// The dialog's working copy; every property below reads and writes through it, and Designer
    /// returns it.
    /// </summary>
    private L6569SwitchingStage m_designer = null;

    private System.Windows.Forms.GroupBox MainParts;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TextBox txtRf;
    private System.Windows.Forms.TextBox txtRgate;
    private System.Windows.Forms.GroupBox Req;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TextBox txtReqRunFreq;
    private System.Windows.Forms.Label label35;
    private System.Windows.Forms.Label label43;
    private System.Windows.Forms.TextBox txtActRunFreq;
    private System.Windows.Forms.ComboBox cmbCf;
    private System.Windows.Forms.TextBox txtReqQTurnOff;
    private System.Windows.Forms.TextBox txtActQTurnOff;
    private System.Windows.Forms.GroupBox PMosSelection;
    private System.Windows.Forms.TextBox txtTjMax;
    private System.Windows.Forms.TextBox txtTa;
    private System.Windows.Forms.PictureBox pictureBoxHeatSink;
    private System.Windows.Forms.Button btnAdvanced;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPMOS;
    private System.Windows.Forms.TextBox txtDevice;
    private System.Windows.Forms.Label labelPmos;
    private System.Windows.Forms.Label labelTj;
    private System.Windows.Forms.Label labelTc;
    private System.Windows.Forms.Label labelRtca;
    private System.Windows.Forms.Label labelTjUnit;
    private System.Windows.Forms.Label labelPLoss;
    private System.Windows.Forms.Label labelTcUnit;
    private System.Windows.Forms.Label labelPLossUnit;
    private System.Windows.Forms.Label labelRtcaUnit;
    private System.Windows.Forms.TextBox txtTj;
    private System.Windows.Forms.TextBox txtTc;
    private System.Windows.Forms.TextBox txtRtca;
    private System.Windows.Forms.TextBox txtPq;
    private System.Windows.Forms.CheckBox chkAutoSelect;
    private System.Windows.Forms.TextBox txtQPLossPer;
    private System.Windows.Forms.TextBox txtQMaxPloss;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;

    /// <summary>
    /// Owns toolTip1 and errorProvider1 so that Dispose releases them.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolTip toolTip1;
    /// <summary>
    /// Shows messages beside input fields and beside labelPmos for device suitability; setting an
    /// empty string clears a message.
    /// </summary>
    private System.Windows.Forms.ErrorProvider errorProvider1;
    #endregion

    public L6569SwitchingStageForm(L6569SwitchingStage designer)
    {
      // L6569SwitchingStageForm class constructor

      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // Set up the Help for this dialog
      HelpAssistant.AssociateHelp(this, "sources/Help_SolutionExplorer.htm#Switching_Stage");
      
      // Edits are made on this clone, so the caller's object is changed only if the caller takes
      // Designer back.
      m_designer = (L6569SwitchingStage)designer.Clone() ;
    }

    public L6569SwitchingStage Designer
    {
        get { return m_designer; }
    }
    
    #region private properties

    /// <summary>
    /// The getter reads Cf but the setter writes ReqCf, scaling between farads and picofarads, e.g.
    /// 470 becomes 470e-12.
    /// </summary>
    private double Cf
    {
        get { return (m_designer.Cf * 1e12); }
        set { m_designer.ReqCf = (value * 1e-12); }
    }

    /// <summary>
    /// Shown in kHz to one decimal, e.g. a stored 45678 gives 45.678, which rounds to 45.7.
    /// </summary>
    private double ReqFRun
    {
        get { return Math.Round(m_designer.Reqfosc / 1000.0f, 1); }
        set { m_designer.Reqfosc = value * 1000.0f; }
    }

    /// <summary>
    /// Converts seconds to ns and back, e.g. 2e-7 is shown as 200.
    /// </summary>
    private double ReqQTurnOff
    {
        get { return (m_designer.ReqQTurnOff * 1e9); }
        set { m_designer.ReqQTurnOff = value * 1e-9; }
    }

    /// <summary>
    /// The ns bounds used to validate txtReqQTurnOff.
    /// </summary>
    private double QTurnOffMin
    {
        get { return (m_designer.QTurnOffMin * 1e9); }
    }

    private double QTurnOffMax
    {
        get { return (m_designer.QTurnOffMax * 1e9); }
    }

    private bool AutoSelectPMOS
    {
        get { return m_designer.AutoSelectPMOS ; }
        set { m_designer.AutoSelectPMOS = value; }
    }

    public double Ta
    {
      get { return this.m_designer.Ta; }
      set { this.m_designer.Ta = value; }
    }
    
    public double TjMax
    {
      get { return this.m_designer.TjMax; }
      set { this.m_designer.TjMax = value; }
    }
    
    /// <summary>
    /// Converts to mW and back, e.g. 0.25 is shown as 250.
    /// </summary>
    private double PLossMax
    {
      get { return (this.m_designer.PLossMax * 1000); }
      set { this.m_designer.PLossMax = value * 0.001; }
    }

    /// <summary>
    /// Converts a fraction to percent and back, e.g. 0.02 is shown as 2.
    /// </summary>
    private double ReqQLossMaxPer
    {
      get { return (this.m_designer.ReqQLossMaxPer * 100.0f); }
      set { this.m_designer.ReqQLossMaxPer = value / 100.0f; }
    }

    /// <summary>
    /// Upper bound for txtQMaxPloss, Plamp times 100, e.g. a Plamp of 10 gives 1000.
    /// </summary>
    private double QLossMaxValue
    {
      get { return (0.0f + this.m_designer.Plamp * 100.0f); }
    }

    /// <summary>
    /// The actual frequency, shown in kHz to one decimal like ReqFRun.
    /// </summary>
    private double FRun
    {
      get { return Math.Round(m_designer.fosc / 1000.0f, 1); }
    }

    /// <summary>
    /// The actual turn-off time in whole ns.
    /// </summary>
    private double QTurnOff
    {
      get { return Math.Round(m_designer.QTurnOff * 1e9, 0); }
    }

    /// <summary>
    /// Scaled by 0.001 for display beside the kΩ label, e.g. 22000 is shown as 22.
    /// </summary>
    public double Rf
    {
      get { return (m_designer.Rf * 0.001) ; }
    }

    /// <summary>
    /// Shown and entered without scaling, beside the Ω label.
    /// </summary>
    public double Rq
    {
      get { return m_designer.Rq; }
      set { m_designer.Rq = value; }
    }

    public double RqMin
    {
      get { return m_designer.RqMin; }
    }

    public double RqMax
    {
      get { return m_designer.RqMax; }
    }
    
    public PMos.PMOS Q
    {
      get { return m_designer.Q; }
    }

    #endregion
                  
    #region private methodes

    /// <summary>
    /// Fills the input fields from the designer and then lets UpdateResultData fill the computed
    /// ones.
    /// </summary>
    private void L6569SwitchingStageForm_Load(object sender, System.EventArgs e)
    {
      txtReqRunFreq.Text = ReqFRun.ToString();
      txtReqQTurnOff.Text = ReqQTurnOff.ToString();
      // Selection works by string match against the entries "390", "470", "560" and "680", so Cf
      // must format to exactly one of them to be shown.
      cmbCf.SelectedItem = Cf.ToString();

      // load PMOS Table settings
      txtTa.Text = Ta.ToString();
      txtTjMax.Text = TjMax.ToString();
      txtQPLossPer.Text = ReqQLossMaxPer.ToString();
      txtQMaxPloss.Text = PLossMax.ToString();
      // If this changes the check state, chkAutoSelect_CheckedChanged runs, writes the same value
      // back and refreshes.
      chkAutoSelect.Checked = AutoSelectPMOS;

      UpdateResultData();
    }

    /// <summary>
    /// Also rewrites txtReqQTurnOff, txtQPLossPer and txtQMaxPloss, so after every change they show
    /// the values the designer holds.
    /// </summary>
    private void UpdateResultData()
    {
        txtActRunFreq.Text = FRun.ToString();
        txtReqQTurnOff.Text = ReqQTurnOff.ToString();
        txtActQTurnOff.Text = QTurnOff.ToString();
        txtRf.Text = Rf.ToString();
        txtRgate.Text = Rq.ToString();

        // PMOS Table
        txtQPLossPer.Text = ReqQLossMaxPer.ToString();
        txtQMaxPloss.Text = PLossMax.ToString();

        Show_PMos_Info();
    }

    private void Show_PMos_Info()
    {
        // When the designer reports no PMOS selected, null is passed, which selects the
        // automatic-selection failure message in ShowPMosInfo.
        ShowPMosInfo(this.m_designer.IsNullPMOSSelected() ? null : Q);
    }

    /// <summary>
    /// Handles three cases: no device gives the "unable to automatically select" error; a device
    /// with no operating point from GetPMosOP gives the "not suitable" error; otherwise the
    /// operating point is shown and the error is cleared.
    /// </summary>
    private void ShowPMosInfo(PMos.PMOS pMos)
    {
        PMos.PMosOP lPMosOP = null;

        if (pMos != null)
        {
            txtDevice.Text = pMos.Name;
            lPMosOP = m_designer.GetPMosOP(pMos);
        }
        else
        {
            txtDevice.Text = "";
        }
            
        if (lPMosOP == null)
        {
            if (pMos != null)
            {
                this.errorProvider1.SetError(labelPmos,
                    "Selected device is not suitable.\r\n" +
                    "Change the selection parameters:\r\n" +
                    "   - Operating Ambient Temperature (Ta)\r\n" +
                    "   - Maximum Allowed Operating Junction Temperature (TjMax)\r\n" +
                    "   - Maximum Allowed Power Loss (Pmax)\r\n" +
                    "\r\n" +
                    "Or try to select a different device!");
            }

            else
            {
                this.errorProvider1.SetError(labelPmos,
                    "Unable to Automatically select a suitable device;" +
                    "\r\n\r\nPlease try to select one manually!");
            }
            // With no operating point, the result fields are emptied and the heat-sink row is
            // hidden.
            txtRtca.Text = "";
            txtTj.Text = "";
            txtTc.Text = "";
            txtPq.Text = "";
            ShowHeatSinkRow(false);
        }
        else
        {
            this.errorProvider1.SetError(labelPmos, string.Empty);
            // Width 7 with two decimals, e.g. 85.456 becomes "  85.46".
            txtRtca.Text = String.Format("{0,7:F2}", lPMosOP.Rtca);
            txtTj.Text = String.Format("{0,7:F2}", lPMosOP.Tj);
            txtTc.Text = String.Format("{0,7:F2}", lPMosOP.Tc);
            // Pq is multiplied by 1000 for the mW label and shown with no decimals, e.g. 0.1234
            // becomes " 123".
            txtPq.Text = String.Format("{0,4:F0}", lPMosOP.Pq * 1000);
            // The Rtca row and heat-sink picture appear only when the operating point uses a
            // dissipator.
            ShowHeatSinkRow(lPMosOP.UseDissipator);
        }
    }

    private void ShowHeatSinkRow(bool bShow)
    {
        labelRtca.Visible = bShow;
        txtRtca.Visible = bShow;
        labelRtcaUnit.Visible = bShow;
        this.pictureBoxHeatSink.Visible = bShow;
    }

    /// <summary>
    /// Event handler for  Cf selection changed.
    /// </summary>
    /// <param name="sender">event argument</param>
    /// <param name="e">event argument</param>
    private void cmbCf_SelectionChangeCommitted(object sender, System.EventArgs e)
    {
        // The list is DropDownList, so the text is always one of the four fixed entries and
        // converts directly.
        Cf = Convert.ToDouble(cmbCf.Text);
        UpdateResultData();
    }
    /// <summary>
    /// see the Validating event of the control
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TxtValidating(object sender, System.ComponentModel.CancelEventArgs e, double min, double max, string what, string unit)
    {
        double v;
        string str = (sender as TextBox).Text;
        string msg = "";
        if (!double.TryParse(str, out v))
        {
            e.Cancel = true;
            msg = "Please enter a Number!";
        }
        else
        {
            if (min > v || v > max)
            {
                e.Cancel = true;
                msg = string.Format("Please enter {2} between {0} and {1} {3} !", min, max, what, unit);
            }
        }
        this.errorProvider1.SetError(sender as Control, msg);
    }

    private void txtReqQTurnOff_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
        TxtValidating(sender, e, QTurnOffMin, QTurnOffMax, "a time", "ns");
    }

    private void txtReqQTurnOff_Validated(object sender, System.EventArgs e)
    {
        // Validated runs only when Validating did not cancel, so the text parses; the value is
        // rounded to whole ns, e.g. 123.6 becomes 124.
        double v = Math.Round(Convert.ToDouble(txtReqQTurnOff.Text), 0);
        txtReqQTurnOff.Text = v.ToString();
        ReqQTurnOff = v;
        UpdateResultData();
    }

    private void txtRgate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
        TxtValidating(sender, e, RqMin, RqMax, "a resistance", "Ω");
    }

    private void txtRgate_Validated(object sender, System.EventArgs e)
    {
        // Unlike the other fields, the resistance is stored without rounding.
        double v = Convert.ToDouble(txtRgate.Text);
        Rq = v;
        UpdateResultData();
    }
    
    #region PMOS Table Form event handlers

    /// <summary>
    /// Event Handler for Ta field validating
    /// </summary>
    /// <param name="sender">Event Parameter</param>
    /// <param name="e">Event Parameter</param>
    private void txtTa_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Ta is rounded to a whole degree, so it is capped by the whole degree at least 0.1 below
        // the current TjMax, and TjMax must be at least Ta + 0.1. Each bound reads the other
        // field's stored value.
        TxtValidating(sender,e,25d,Math.Floor(TjMax-0.1), "an Ambient Temperature","°C");
    }

    /// <summary>
    /// Event Handler for Ta field validated
    /// </summary>
    /// <param name="sender">Event Parameter</param>
    /// <param name="e">Event Parameter</param>
    private void txtTa_Validated(object sender, System.EventArgs e)
    {
        // Ta is stored as a whole degree, e.g. 40.4 becomes 40.
        double v = Math.Round(Convert.ToDouble(txtTa.Text), 0);
        txtTa.Text = v.ToString();

        Ta = v;
        UpdateResultData();
    }

    /// <summary>
    /// Event Handler for TjMax field validating
    /// </summary>
    /// <param name="sender">Event Parameter</param>
    /// <param name="e">Event Parameter</param>
    private void txtTjMax_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The lower bound follows the stored Ta, e.g. Ta 40 allows 40.1 to 150.
      TxtValidating(sender,e,Ta+0.1,150,"a maximum Junction Temperature","°C");
    }

    /// <summary>
    /// Event Handler for TjMax field validated
    /// </summary>
    /// <param name="sender">Event Parameter</param>
    /// <param name="e">Event Parameter</param>
    private void txtTjMax_Validated(object sender, System.EventArgs e)
    {
      // Rounded to one decimal, matching the 0.1 step in the Ta/TjMax bounds.
      double v = Math.Round(Convert.ToDouble(txtTjMax.Text), 1);
      txtTjMax.Text = v.ToString();

      TjMax = v;
      UpdateResultData();
    }

    /// <summary>
    /// Event Handler for QPLossPer field validating
    /// </summary>
    /// <param name="sender">Event Parameter</param>
    /// <param name="e">Event Parameter</param>
    private void txtQPLossPer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Accepts 0.1 to 10 percent.
        TxtValidating(sender, e, 0.1, 10.0, "a percentage of PMOS Losses","%");
    }

    /// <summary>
    /// Event Handler for QPLossPer field validated
    /// </summary>
    /// <param name="sender">Event Parameter</param>
    /// <param name="e">Event Parameter</param>
    private void txtQPLossPer_Validated(object sender, System.EventArgs e)
    {
      // Kept to two decimals, e.g. 2.345 becomes 2.35 or 2.34 depending on floating-point
      // rounding.
      double v = Math.Round(Convert.ToDouble(txtQPLossPer.Text),2);
      txtQPLossPer.Text = v.ToString();

      ReqQLossMaxPer = v;
      UpdateResultData();
    }

    /// <summary>
    /// Event Handler for QMaxPloss field validating
    /// </summary>
    /// <param name="sender">Event Parameter</param>
    /// <param name="e">Event Parameter</param>
    private void txtQMaxPloss_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Accepts 1 mW up to QLossMaxValue, which depends on Plamp.
      TxtValidating(sender, e, 1.0, QLossMaxValue, "a power","mW");
    }

    /// <summary>
    /// Event Handler for QMaxPloss field validated
    /// </summary>
    /// <param name="sender">Event Parameter</param>
    /// <param name="e">Event Parameter</param>
    private void txtQMaxPloss_Validated(object sender, System.EventArgs e)
    {
      double v = Math.Round(Convert.ToDouble(txtQMaxPloss.Text), 0);
      txtQMaxPloss.Text = v.ToString();

      PLossMax = v;
      UpdateResultData();
    }

    /// <summary>
    /// Event Handler for Auto select PMos 
    /// </summary>
    /// <param name="sender">Event Parameter</param>
    /// <param name="e">Event Parameter</param>
    private void chkAutoSelect_CheckedChanged(object sender, System.EventArgs e)
    {
      // Also runs when code sets Checked, as in the Load handler and btnCustom_Click.
      AutoSelectPMOS = chkAutoSelect.Checked;
      UpdateResultData();
    }

    /// <summary>
    /// Event Handler for Custom Selection Click
    /// </summary>
    /// <param name="sender">Event Parameter</param>
    /// <param name="e">Event Parameter</param>
    private void btnCustom_Click(object sender, System.EventArgs e)
    {
      // The using block disposes the table dialog however it is closed.
      using (PMos.PMosTable dlg = new PMos.PMosTable())
      {

        // Passes the working copy and the current device's name to the table.
        dlg.FillTable(this.m_designer, this.m_designer.Q.Name);

        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
          // Looks up the chosen device by matching its name against dlg.Selected.
          PMos.PMOS pMos = PMos.PmosDB.SortedPMos.Find(
            delegate(PMos.PMOS pmos) { return dlg.Selected == pmos.Name; }
            );
          m_designer.Q = pMos;
          // If the box was checked, this raises chkAutoSelect_CheckedChanged, which already clears
          // AutoSelectPMOS and refreshes; the next two lines do the same in any case.
          chkAutoSelect.Checked = false;
          m_designer.AutoSelectPMOS = false;
          UpdateResultData();
        }

      }
    }
    #endregion PMOS Table Form

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Releases the components container, which holds the tooltip and error provider, before the
    /// base form disposes.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
          this.components = new System.ComponentModel.Container();
          System.Windows.Forms.Label label36, label33, label20, label13, label7, label3, label22, label8, label25, label12, label45, label15, label9, label28, label17, label10, label21, label26, label23;
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(L6569SwitchingStageForm));
          this.MainParts = new System.Windows.Forms.GroupBox();
          this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
          this.txtRgate = new System.Windows.Forms.TextBox();
          this.txtRf = new System.Windows.Forms.TextBox();
          this.Req = new System.Windows.Forms.GroupBox();
          this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
          this.label35 = new System.Windows.Forms.Label();
          this.label43 = new System.Windows.Forms.Label();
          this.txtReqRunFreq = new System.Windows.Forms.TextBox();
          this.txtActRunFreq = new System.Windows.Forms.TextBox();
          this.cmbCf = new System.Windows.Forms.ComboBox();
          this.txtReqQTurnOff = new System.Windows.Forms.TextBox();
          this.txtActQTurnOff = new System.Windows.Forms.TextBox();
          this.PMosSelection = new System.Windows.Forms.GroupBox();
          this.txtTjMax = new System.Windows.Forms.TextBox();
          this.txtTa = new System.Windows.Forms.TextBox();
          this.pictureBoxHeatSink = new System.Windows.Forms.PictureBox();
          this.btnAdvanced = new System.Windows.Forms.Button();
          this.tableLayoutPanelPMOS = new System.Windows.Forms.TableLayoutPanel();
          this.txtDevice = new System.Windows.Forms.TextBox();
          this.labelPmos = new System.Windows.Forms.Label();
          this.labelTj = new System.Windows.Forms.Label();
          this.labelTc = new System.Windows.Forms.Label();
          this.labelRtca = new System.Windows.Forms.Label();
          this.labelTjUnit = new System.Windows.Forms.Label();
          this.labelPLoss = new System.Windows.Forms.Label();
          this.labelTcUnit = new System.Windows.Forms.Label();
          this.labelPLossUnit = new System.Windows.Forms.Label();
          this.labelRtcaUnit = new System.Windows.Forms.Label();
          this.txtTj = new System.Windows.Forms.TextBox();
          this.txtTc = new System.Windows.Forms.TextBox();
          this.txtRtca = new System.Windows.Forms.TextBox();
          this.txtPq = new System.Windows.Forms.TextBox();
          this.chkAutoSelect = new System.Windows.Forms.CheckBox();
          this.txtQPLossPer = new System.Windows.Forms.TextBox();
          this.txtQMaxPloss = new System.Windows.Forms.TextBox();
          this.btnCancel = new System.Windows.Forms.Button();
          this.btnOK = new System.Windows.Forms.Button();
          this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
          this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
          label36 = new System.Windows.Forms.Label();
          label33 = new System.Windows.Forms.Label();
          label20 = new System.Windows.Forms.Label();
          label13 = new System.Windows.Forms.Label();
          label7 = new System.Windows.Forms.Label();
          label3 = new System.Windows.Forms.Label();
          label22 = new System.Windows.Forms.Label();
          label8 = new System.Windows.Forms.Label();
          label25 = new System.Windows.Forms.Label();
          label12 = new System.Windows.Forms.Label();
          label45 = new System.Windows.Forms.Label();
          label15 = new System.Windows.Forms.Label();
          label9 = new System.Windows.Forms.Label();
          label28 = new System.Windows.Forms.Label();
          label17 = new System.Windows.Forms.Label();
          label10 = new System.Windows.Forms.Label();
          label21 = new System.Windows.Forms.Label();
          label26 = new System.Windows.Forms.Label();
          label23 = new System.Windows.Forms.Label();
          this.MainParts.SuspendLayout();
          this.tableLayoutPanel2.SuspendLayout();
          this.Req.SuspendLayout();
          this.tableLayoutPanel1.SuspendLayout();
          this.PMosSelection.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeatSink)).BeginInit();
          this.tableLayoutPanelPMOS.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
          this.SuspendLayout();
          // 
          // label36
          // 
          label36.Anchor = System.Windows.Forms.AnchorStyles.Left;
          label36.AutoSize = true;
          label36.Location = new System.Drawing.Point(244, 8);
          label36.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
          label36.Name = "label36";
          label36.Size = new System.Drawing.Size(16, 13);
          label36.TabIndex = 4;
          label36.Text = "Ω";
          // 
          // label33
          // 
          label33.Anchor = System.Windows.Forms.AnchorStyles.Left;
          label33.AutoSize = true;
          label33.Location = new System.Drawing.Point(105, 8);
          label33.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
          label33.Name = "label33";
          label33.Size = new System.Drawing.Size(22, 13);
          label33.TabIndex = 7;
          label33.Text = "kΩ";
          // 
          // label20
          // 
          label20.Anchor = System.Windows.Forms.AnchorStyles.Right;
          label20.AutoSize = true;
          label20.Location = new System.Drawing.Point(29, 8);
          label20.Name = "label20";
          label20.Size = new System.Drawing.Size(18, 13);
          label20.TabIndex = 5;
          label20.Text = "Rf";
          // 
          // label13
          // 
          label13.Anchor = System.Windows.Forms.AnchorStyles.Right;
          label13.AutoSize = true;
          label13.Location = new System.Drawing.Point(149, 8);
          label13.Name = "label13";
          label13.Size = new System.Drawing.Size(37, 13);
          label13.TabIndex = 2;
          label13.Text = "Rh,Rl ";
          // 
          // label7
          // 
          label7.Anchor = System.Windows.Forms.AnchorStyles.Right;
          label7.AutoSize = true;
          label7.Location = new System.Drawing.Point(21, 19);
          label7.Name = "label7";
          label7.Size = new System.Drawing.Size(80, 13);
          label7.TabIndex = 7;
          label7.Text = "Run Frequency";
          // 
          // label3
          // 
          label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
          label3.AutoSize = true;
          label3.Location = new System.Drawing.Point(244, 69);
          label3.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
          label3.Name = "label3";
          label3.Size = new System.Drawing.Size(18, 13);
          label3.TabIndex = 24;
          label3.Text = "ns";
          // 
          // label22
          // 
          label22.Anchor = System.Windows.Forms.AnchorStyles.Left;
          label22.AutoSize = true;
          label22.Location = new System.Drawing.Point(244, 19);
          label22.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
          label22.Name = "label22";
          label22.Size = new System.Drawing.Size(26, 13);
          label22.TabIndex = 11;
          label22.Text = "kHz";
          // 
          // label8
          // 
          label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
          label8.AutoSize = true;
          label8.Location = new System.Drawing.Point(159, 69);
          label8.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
          label8.Name = "label8";
          label8.Size = new System.Drawing.Size(18, 13);
          label8.TabIndex = 22;
          label8.Text = "ns";
          // 
          // label25
          // 
          label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
          label25.AutoSize = true;
          label25.Location = new System.Drawing.Point(159, 19);
          label25.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
          label25.Name = "label25";
          label25.Size = new System.Drawing.Size(26, 13);
          label25.TabIndex = 9;
          label25.Text = "kHz";
          // 
          // label12
          // 
          label12.Anchor = System.Windows.Forms.AnchorStyles.Right;
          label12.AutoSize = true;
          label12.Location = new System.Drawing.Point(3, 44);
          label12.Name = "label12";
          label12.Size = new System.Drawing.Size(98, 13);
          label12.TabIndex = 17;
          label12.Text = "Freq. Capacitor (Cf)";
          // 
          // label45
          // 
          label45.Anchor = System.Windows.Forms.AnchorStyles.Left;
          label45.AutoSize = true;
          label45.Location = new System.Drawing.Point(159, 44);
          label45.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
          label45.Name = "label45";
          label45.Size = new System.Drawing.Size(19, 13);
          label45.TabIndex = 19;
          label45.Text = "pF";
          // 
          // label15
          // 
          label15.Anchor = System.Windows.Forms.AnchorStyles.Right;
          label15.AutoSize = true;
          label15.Location = new System.Drawing.Point(21, 69);
          label15.Name = "label15";
          label15.Size = new System.Drawing.Size(80, 13);
          label15.TabIndex = 20;
          label15.Text = "PMOS Turn Off";
          // 
          // label9
          // 
          label9.AutoSize = true;
          label9.Location = new System.Drawing.Point(145, 43);
          label9.Name = "label9";
          label9.Size = new System.Drawing.Size(18, 13);
          label9.TabIndex = 5;
          label9.Text = "°C";
          // 
          // label28
          // 
          label28.AutoSize = true;
          label28.Location = new System.Drawing.Point(58, 43);
          label28.Name = "label28";
          label28.Size = new System.Drawing.Size(18, 13);
          label28.TabIndex = 2;
          label28.Text = "°C";
          // 
          // label17
          // 
          label17.AutoSize = true;
          label17.Location = new System.Drawing.Point(101, 24);
          label17.Name = "label17";
          label17.Size = new System.Drawing.Size(38, 13);
          label17.TabIndex = 3;
          label17.Text = "Tj max";
          // 
          // label10
          // 
          label10.AutoSize = true;
          label10.Location = new System.Drawing.Point(14, 24);
          label10.Name = "label10";
          label10.Size = new System.Drawing.Size(20, 13);
          label10.TabIndex = 0;
          label10.Text = "Ta";
          // 
          // label21
          // 
          label21.AutoSize = true;
          label21.Location = new System.Drawing.Point(17, 70);
          label21.Name = "label21";
          label21.Size = new System.Drawing.Size(99, 13);
          label21.TabIndex = 6;
          label21.Text = "Max. Power Losses";
          // 
          // label26
          // 
          label26.Anchor = System.Windows.Forms.AnchorStyles.Left;
          label26.AutoSize = true;
          label26.Location = new System.Drawing.Point(175, 89);
          label26.Name = "label26";
          label26.Size = new System.Drawing.Size(26, 13);
          label26.TabIndex = 10;
          label26.Text = "mW";
          // 
          // label23
          // 
          label23.AutoSize = true;
          label23.Location = new System.Drawing.Point(58, 89);
          label23.Name = "label23";
          label23.Size = new System.Drawing.Size(72, 13);
          label23.TabIndex = 8;
          label23.Text = "% lamp power";
          // 
          // MainParts
          // 
          this.MainParts.Controls.Add(this.tableLayoutPanel2);
          this.MainParts.Location = new System.Drawing.Point(10, 134);
          this.MainParts.Name = "MainParts";
          this.MainParts.Size = new System.Drawing.Size(297, 53);
          this.MainParts.TabIndex = 1;
          this.MainParts.TabStop = false;
          this.MainParts.Text = "Main parts";
          // 
          // tableLayoutPanel2
          // 
          this.tableLayoutPanel2.ColumnCount = 6;
          this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
          this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
          this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
          this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
          this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
          this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
          this.tableLayoutPanel2.Controls.Add(label36, 5, 0);
          this.tableLayoutPanel2.Controls.Add(label13, 3, 0);
          this.tableLayoutPanel2.Controls.Add(this.txtRgate, 4, 0);
          this.tableLayoutPanel2.Controls.Add(label20, 0, 0);
          this.tableLayoutPanel2.Controls.Add(this.txtRf, 1, 0);
          this.tableLayoutPanel2.Controls.Add(label33, 2, 0);
          this.tableLayoutPanel2.Location = new System.Drawing.Point(11, 18);
          this.tableLayoutPanel2.Name = "tableLayoutPanel2";
          this.tableLayoutPanel2.RowCount = 1;
          this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
          this.tableLayoutPanel2.Size = new System.Drawing.Size(275, 29);
          this.tableLayoutPanel2.TabIndex = 0;
          // 
          // txtRgate
          // 
          this.txtRgate.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.errorProvider1.SetIconPadding(this.txtRgate, 18);
          this.txtRgate.Location = new System.Drawing.Point(192, 4);
          this.txtRgate.Name = "txtRgate";
          this.txtRgate.Size = new System.Drawing.Size(49, 20);
          this.txtRgate.TabIndex = 0;
          this.txtRgate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          this.txtRgate.Validated += new System.EventHandler(this.txtRgate_Validated);
          this.txtRgate.Validating += new System.ComponentModel.CancelEventHandler(this.txtRgate_Validating);
          // 
          // txtRf
          // 
          this.txtRf.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.txtRf.Location = new System.Drawing.Point(53, 4);
          this.txtRf.Name = "txtRf";
          this.txtRf.ReadOnly = true;
          this.txtRf.Size = new System.Drawing.Size(49, 20);
          this.txtRf.TabIndex = 6;
          this.txtRf.TabStop = false;
          this.txtRf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          // 
          // Req
          // 
          this.Req.Controls.Add(this.tableLayoutPanel1);
          this.Req.Location = new System.Drawing.Point(10, 12);
          this.Req.Name = "Req";
          this.Req.Size = new System.Drawing.Size(297, 116);
          this.Req.TabIndex = 0;
          this.Req.TabStop = false;
          this.Req.Text = "Dimensioning criteria";
          // 
          // tableLayoutPanel1
          // 
          this.tableLayoutPanel1.AutoSize = true;
          this.tableLayoutPanel1.ColumnCount = 5;
          this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
          this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
          this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
          this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
          this.tableLayoutPanel1.Controls.Add(this.label35, 1, 0);
          this.tableLayoutPanel1.Controls.Add(this.label43, 3, 0);
          this.tableLayoutPanel1.Controls.Add(label7, 0, 1);
          this.tableLayoutPanel1.Controls.Add(this.txtReqRunFreq, 1, 1);
          this.tableLayoutPanel1.Controls.Add(label25, 2, 1);
          this.tableLayoutPanel1.Controls.Add(this.txtActRunFreq, 3, 1);
          this.tableLayoutPanel1.Controls.Add(label22, 4, 1);
          this.tableLayoutPanel1.Controls.Add(label12, 0, 2);
          this.tableLayoutPanel1.Controls.Add(this.cmbCf, 1, 2);
          this.tableLayoutPanel1.Controls.Add(label45, 2, 2);
          this.tableLayoutPanel1.Controls.Add(label15, 0, 3);
          this.tableLayoutPanel1.Controls.Add(this.txtReqQTurnOff, 1, 3);
          this.tableLayoutPanel1.Controls.Add(label8, 2, 3);
          this.tableLayoutPanel1.Controls.Add(this.txtActQTurnOff, 3, 3);
          this.tableLayoutPanel1.Controls.Add(label3, 4, 3);
          this.tableLayoutPanel1.Location = new System.Drawing.Point(11, 19);
          this.tableLayoutPanel1.Name = "tableLayoutPanel1";
          this.tableLayoutPanel1.RowCount = 4;
          this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
          this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
          this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
          this.tableLayoutPanel1.Size = new System.Drawing.Size(276, 88);
          this.tableLayoutPanel1.TabIndex = 0;
          // 
          // label35
          // 
          this.label35.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.label35.AutoSize = true;
          this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.label35.Location = new System.Drawing.Point(119, 0);
          this.label35.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
          this.label35.Name = "label35";
          this.label35.Size = new System.Drawing.Size(40, 13);
          this.label35.TabIndex = 0;
          this.label35.Text = "target";
          this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // label43
          // 
          this.label43.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.label43.AutoSize = true;
          this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.label43.Location = new System.Drawing.Point(202, 0);
          this.label43.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
          this.label43.Name = "label43";
          this.label43.Size = new System.Drawing.Size(42, 13);
          this.label43.TabIndex = 1;
          this.label43.Text = "actual";
          // 
          // txtReqRunFreq
          // 
          this.txtReqRunFreq.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.txtReqRunFreq.Location = new System.Drawing.Point(107, 16);
          this.txtReqRunFreq.Name = "txtReqRunFreq";
          this.txtReqRunFreq.ReadOnly = true;
          this.txtReqRunFreq.Size = new System.Drawing.Size(49, 20);
          this.txtReqRunFreq.TabIndex = 8;
          this.txtReqRunFreq.TabStop = false;
          this.txtReqRunFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          // 
          // txtActRunFreq
          // 
          this.txtActRunFreq.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.txtActRunFreq.Location = new System.Drawing.Point(192, 16);
          this.txtActRunFreq.Name = "txtActRunFreq";
          this.txtActRunFreq.ReadOnly = true;
          this.txtActRunFreq.Size = new System.Drawing.Size(49, 20);
          this.txtActRunFreq.TabIndex = 10;
          this.txtActRunFreq.TabStop = false;
          this.txtActRunFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          // 
          // cmbCf
          // 
          this.cmbCf.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.cmbCf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbCf.FormattingEnabled = true;
          this.cmbCf.Items.AddRange(new object[] {
            "390",
            "470",
            "560",
            "680"});
          this.cmbCf.Location = new System.Drawing.Point(107, 41);
          this.cmbCf.Name = "cmbCf";
          this.cmbCf.Size = new System.Drawing.Size(49, 21);
          this.cmbCf.TabIndex = 0;
          this.cmbCf.SelectionChangeCommitted += new System.EventHandler(this.cmbCf_SelectionChangeCommitted);
          // 
          // txtReqQTurnOff
          // 
          this.txtReqQTurnOff.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.errorProvider1.SetIconPadding(this.txtReqQTurnOff, 18);
          this.txtReqQTurnOff.Location = new System.Drawing.Point(107, 66);
          this.txtReqQTurnOff.Name = "txtReqQTurnOff";
          this.txtReqQTurnOff.Size = new System.Drawing.Size(49, 20);
          this.txtReqQTurnOff.TabIndex = 1;
          this.txtReqQTurnOff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          this.txtReqQTurnOff.Validated += new System.EventHandler(this.txtReqQTurnOff_Validated);
          this.txtReqQTurnOff.Validating += new System.ComponentModel.CancelEventHandler(this.txtReqQTurnOff_Validating);
          // 
          // txtActQTurnOff
          // 
          this.txtActQTurnOff.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.txtActQTurnOff.Location = new System.Drawing.Point(192, 66);
          this.txtActQTurnOff.Name = "txtActQTurnOff";
          this.txtActQTurnOff.ReadOnly = true;
          this.txtActQTurnOff.Size = new System.Drawing.Size(49, 20);
          this.txtActQTurnOff.TabIndex = 23;
          this.txtActQTurnOff.TabStop = false;
          this.txtActQTurnOff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
          this.PMosSelection.Controls.Add(this.btnAdvanced);
          this.PMosSelection.Controls.Add(this.tableLayoutPanelPMOS);
          this.PMosSelection.Controls.Add(label21);
          this.PMosSelection.Controls.Add(label26);
          this.PMosSelection.Controls.Add(this.chkAutoSelect);
          this.PMosSelection.Controls.Add(this.txtQPLossPer);
          this.PMosSelection.Controls.Add(this.txtQMaxPloss);
          this.PMosSelection.Controls.Add(label23);
          this.PMosSelection.Location = new System.Drawing.Point(324, 12);
          this.PMosSelection.Name = "PMosSelection";
          this.PMosSelection.Size = new System.Drawing.Size(215, 307);
          this.PMosSelection.TabIndex = 2;
          this.PMosSelection.TabStop = false;
          this.PMosSelection.Text = "Switching PMOS selection";
          // 
          // txtTjMax
          // 
          this.txtTjMax.Location = new System.Drawing.Point(104, 39);
          this.txtTjMax.Name = "txtTjMax";
          this.txtTjMax.Size = new System.Drawing.Size(42, 20);
          this.txtTjMax.TabIndex = 1;
          this.txtTjMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          this.txtTjMax.Validated += new System.EventHandler(this.txtTjMax_Validated);
          this.txtTjMax.Validating += new System.ComponentModel.CancelEventHandler(this.txtTjMax_Validating);
          // 
          // txtTa
          // 
          this.txtTa.Location = new System.Drawing.Point(17, 39);
          this.txtTa.Name = "txtTa";
          this.txtTa.Size = new System.Drawing.Size(42, 20);
          this.txtTa.TabIndex = 0;
          this.txtTa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          this.txtTa.Validated += new System.EventHandler(this.txtTa_Validated);
          this.txtTa.Validating += new System.ComponentModel.CancelEventHandler(this.txtTa_Validating);
          // 
          // pictureBoxHeatSink
          // 
          this.pictureBoxHeatSink.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxHeatSink.Image")));
          this.pictureBoxHeatSink.Location = new System.Drawing.Point(175, 270);
          this.pictureBoxHeatSink.Name = "pictureBoxHeatSink";
          this.pictureBoxHeatSink.Size = new System.Drawing.Size(33, 33);
          this.pictureBoxHeatSink.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
          this.pictureBoxHeatSink.TabIndex = 7;
          this.pictureBoxHeatSink.TabStop = false;
          // 
          // btnAdvanced
          // 
          this.btnAdvanced.Location = new System.Drawing.Point(119, 125);
          this.btnAdvanced.Name = "btnAdvanced";
          this.btnAdvanced.Size = new System.Drawing.Size(75, 23);
          this.btnAdvanced.TabIndex = 5;
          this.btnAdvanced.Text = "Custom...";
          this.btnAdvanced.UseVisualStyleBackColor = true;
          this.btnAdvanced.Click += new System.EventHandler(this.btnCustom_Click);
          // 
          // tableLayoutPanelPMOS
          // 
          this.tableLayoutPanelPMOS.AutoSize = true;
          this.tableLayoutPanelPMOS.ColumnCount = 4;
          this.tableLayoutPanelPMOS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
          this.tableLayoutPanelPMOS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
          this.tableLayoutPanelPMOS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
          this.tableLayoutPanelPMOS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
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
          this.tableLayoutPanelPMOS.Location = new System.Drawing.Point(6, 173);
          this.tableLayoutPanelPMOS.Name = "tableLayoutPanelPMOS";
          this.tableLayoutPanelPMOS.RightToLeft = System.Windows.Forms.RightToLeft.No;
          this.tableLayoutPanelPMOS.RowCount = 5;
          this.tableLayoutPanelPMOS.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
          this.tableLayoutPanelPMOS.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
          this.tableLayoutPanelPMOS.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
          this.tableLayoutPanelPMOS.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
          this.tableLayoutPanelPMOS.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
          this.tableLayoutPanelPMOS.Size = new System.Drawing.Size(199, 125);
          this.tableLayoutPanelPMOS.TabIndex = 6;
          // 
          // txtDevice
          // 
          this.txtDevice.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.txtDevice.BorderStyle = System.Windows.Forms.BorderStyle.None;
          this.tableLayoutPanelPMOS.SetColumnSpan(this.txtDevice, 3);
          this.txtDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.txtDevice.Location = new System.Drawing.Point(82, 6);
          this.txtDevice.Name = "txtDevice";
          this.txtDevice.ReadOnly = true;
          this.txtDevice.Size = new System.Drawing.Size(111, 13);
          this.txtDevice.TabIndex = 1;
          this.txtDevice.TabStop = false;
          // 
          // labelPmos
          // 
          this.labelPmos.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.labelPmos.AutoSize = true;
          this.labelPmos.Location = new System.Drawing.Point(32, 6);
          this.labelPmos.Name = "labelPmos";
          this.labelPmos.Size = new System.Drawing.Size(44, 13);
          this.labelPmos.TabIndex = 0;
          this.labelPmos.Text = "Device:";
          // 
          // labelTj
          // 
          this.labelTj.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.labelTj.AutoSize = true;
          this.labelTj.Location = new System.Drawing.Point(60, 31);
          this.labelTj.Name = "labelTj";
          this.labelTj.Size = new System.Drawing.Size(16, 13);
          this.labelTj.TabIndex = 2;
          this.labelTj.Text = "Tj";
          // 
          // labelTc
          // 
          this.labelTc.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.labelTc.AutoSize = true;
          this.labelTc.Location = new System.Drawing.Point(56, 56);
          this.labelTc.Name = "labelTc";
          this.labelTc.Size = new System.Drawing.Size(20, 13);
          this.labelTc.TabIndex = 5;
          this.labelTc.Text = "Tc";
          // 
          // labelRtca
          // 
          this.labelRtca.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.labelRtca.AutoSize = true;
          this.labelRtca.Location = new System.Drawing.Point(18, 106);
          this.labelRtca.Name = "labelRtca";
          this.labelRtca.Size = new System.Drawing.Size(58, 13);
          this.labelRtca.TabIndex = 11;
          this.labelRtca.Text = "Rtca (max)";
          // 
          // labelTjUnit
          // 
          this.labelTjUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.labelTjUnit.AutoSize = true;
          this.tableLayoutPanelPMOS.SetColumnSpan(this.labelTjUnit, 2);
          this.labelTjUnit.Location = new System.Drawing.Point(134, 31);
          this.labelTjUnit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
          this.labelTjUnit.Name = "labelTjUnit";
          this.labelTjUnit.Size = new System.Drawing.Size(18, 13);
          this.labelTjUnit.TabIndex = 4;
          this.labelTjUnit.Text = "°C";
          // 
          // labelPLoss
          // 
          this.labelPLoss.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.labelPLoss.AutoSize = true;
          this.labelPLoss.Location = new System.Drawing.Point(3, 81);
          this.labelPLoss.Name = "labelPLoss";
          this.labelPLoss.Size = new System.Drawing.Size(73, 13);
          this.labelPLoss.TabIndex = 8;
          this.labelPLoss.Text = "Power Losses";
          this.labelPLoss.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // labelTcUnit
          // 
          this.labelTcUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.labelTcUnit.AutoSize = true;
          this.tableLayoutPanelPMOS.SetColumnSpan(this.labelTcUnit, 2);
          this.labelTcUnit.Location = new System.Drawing.Point(134, 56);
          this.labelTcUnit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
          this.labelTcUnit.Name = "labelTcUnit";
          this.labelTcUnit.Size = new System.Drawing.Size(18, 13);
          this.labelTcUnit.TabIndex = 7;
          this.labelTcUnit.Text = "°C";
          // 
          // labelPLossUnit
          // 
          this.labelPLossUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.labelPLossUnit.AutoSize = true;
          this.tableLayoutPanelPMOS.SetColumnSpan(this.labelPLossUnit, 2);
          this.labelPLossUnit.Location = new System.Drawing.Point(134, 81);
          this.labelPLossUnit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
          this.labelPLossUnit.Name = "labelPLossUnit";
          this.labelPLossUnit.Size = new System.Drawing.Size(26, 13);
          this.labelPLossUnit.TabIndex = 10;
          this.labelPLossUnit.Text = "mW";
          // 
          // labelRtcaUnit
          // 
          this.labelRtcaUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this.labelRtcaUnit.AutoSize = true;
          this.labelRtcaUnit.Location = new System.Drawing.Point(134, 106);
          this.labelRtcaUnit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
          this.labelRtcaUnit.Name = "labelRtcaUnit";
          this.labelRtcaUnit.Size = new System.Drawing.Size(34, 13);
          this.labelRtcaUnit.TabIndex = 13;
          this.labelRtcaUnit.Text = "°C/W";
          // 
          // txtTj
          // 
          this.txtTj.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.txtTj.Location = new System.Drawing.Point(82, 28);
          this.txtTj.Name = "txtTj";
          this.txtTj.ReadOnly = true;
          this.txtTj.Size = new System.Drawing.Size(49, 20);
          this.txtTj.TabIndex = 3;
          this.txtTj.TabStop = false;
          this.txtTj.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          // 
          // txtTc
          // 
          this.txtTc.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.txtTc.Location = new System.Drawing.Point(82, 53);
          this.txtTc.Name = "txtTc";
          this.txtTc.ReadOnly = true;
          this.txtTc.Size = new System.Drawing.Size(49, 20);
          this.txtTc.TabIndex = 6;
          this.txtTc.TabStop = false;
          this.txtTc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          // 
          // txtRtca
          // 
          this.txtRtca.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.txtRtca.Location = new System.Drawing.Point(82, 103);
          this.txtRtca.Name = "txtRtca";
          this.txtRtca.ReadOnly = true;
          this.txtRtca.Size = new System.Drawing.Size(49, 20);
          this.txtRtca.TabIndex = 12;
          this.txtRtca.TabStop = false;
          this.txtRtca.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          // 
          // txtPq
          // 
          this.txtPq.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this.txtPq.Location = new System.Drawing.Point(82, 78);
          this.txtPq.Name = "txtPq";
          this.txtPq.ReadOnly = true;
          this.txtPq.Size = new System.Drawing.Size(49, 20);
          this.txtPq.TabIndex = 9;
          this.txtPq.TabStop = false;
          this.txtPq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          // 
          // chkAutoSelect
          // 
          this.chkAutoSelect.AutoSize = true;
          this.chkAutoSelect.Location = new System.Drawing.Point(20, 129);
          this.chkAutoSelect.Name = "chkAutoSelect";
          this.chkAutoSelect.Size = new System.Drawing.Size(93, 17);
          this.chkAutoSelect.TabIndex = 4;
          this.chkAutoSelect.Text = "Auto Selected";
          this.chkAutoSelect.UseVisualStyleBackColor = true;
          this.chkAutoSelect.CheckedChanged += new System.EventHandler(this.chkAutoSelect_CheckedChanged);
          // 
          // txtQPLossPer
          // 
          this.txtQPLossPer.Location = new System.Drawing.Point(17, 86);
          this.txtQPLossPer.Name = "txtQPLossPer";
          this.txtQPLossPer.Size = new System.Drawing.Size(42, 20);
          this.txtQPLossPer.TabIndex = 2;
          this.txtQPLossPer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          this.txtQPLossPer.Validated += new System.EventHandler(this.txtQPLossPer_Validated);
          this.txtQPLossPer.Validating += new System.ComponentModel.CancelEventHandler(this.txtQPLossPer_Validating);
          // 
          // txtQMaxPloss
          // 
          this.txtQMaxPloss.Location = new System.Drawing.Point(133, 86);
          this.txtQMaxPloss.Name = "txtQMaxPloss";
          this.txtQMaxPloss.Size = new System.Drawing.Size(42, 20);
          this.txtQMaxPloss.TabIndex = 3;
          this.txtQMaxPloss.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
          this.txtQMaxPloss.Validated += new System.EventHandler(this.txtQMaxPloss_Validated);
          this.txtQMaxPloss.Validating += new System.ComponentModel.CancelEventHandler(this.txtQMaxPloss_Validating);
          // 
          // btnCancel
          // 
          this.btnCancel.CausesValidation = false;
          this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this.btnCancel.Location = new System.Drawing.Point(457, 335);
          this.btnCancel.Name = "btnCancel";
          this.btnCancel.Size = new System.Drawing.Size(75, 23);
          this.btnCancel.TabIndex = 4;
          this.btnCancel.Text = "Cancel";
          this.btnCancel.UseVisualStyleBackColor = true;
          // 
          // btnOK
          // 
          this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
          this.btnOK.Location = new System.Drawing.Point(368, 335);
          this.btnOK.Name = "btnOK";
          this.btnOK.Size = new System.Drawing.Size(75, 23);
          this.btnOK.TabIndex = 3;
          this.btnOK.Text = "OK";
          this.btnOK.UseVisualStyleBackColor = true;
          // 
          // errorProvider1
          // 
          this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
          this.errorProvider1.ContainerControl = this;
          // 
          // L6569SwitchingStageForm
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.CancelButton = this.btnCancel;
          this.ClientSize = new System.Drawing.Size(552, 370);
          this.Controls.Add(this.MainParts);
          this.Controls.Add(this.Req);
          this.Controls.Add(this.PMosSelection);
          this.Controls.Add(this.btnCancel);
          this.Controls.Add(this.btnOK);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "L6569SwitchingStageForm";
          this.ShowInTaskbar = false;
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
          this.Text = "Switching Stage Refinement";
          this.Load += new System.EventHandler(this.L6569SwitchingStageForm_Load);
          this.MainParts.ResumeLayout(false);
          this.tableLayoutPanel2.ResumeLayout(false);
          this.tableLayoutPanel2.PerformLayout();
          this.Req.ResumeLayout(false);
          this.Req.PerformLayout();
          this.tableLayoutPanel1.ResumeLayout(false);
          this.tableLayoutPanel1.PerformLayout();
          this.PMosSelection.ResumeLayout(false);
          this.PMosSelection.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeatSink)).EndInit();
          this.tableLayoutPanelPMOS.ResumeLayout(false);
          this.tableLayoutPanelPMOS.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
          this.ResumeLayout(false);

    }
    #endregion
    
  }
}

/*
 * Shows the lamp stage's current Solution as read-only numbers and as two gain curves, and keeps
 * both in step with the LampStageBase. Redraw reads theSolution and passes it to ShowSolution and
 * Plot. Redraw runs on load, on each PartsChanged and after Refine, and the handler is removed
 * when the form closes. ShowSolution and Plot take any Solution, so the selector's callback can
 * show another solution without changing the stage. DesignInductor edits the inductor design in a
 * dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LampStage
{
 /// <summary>
 /// Operating points of the selected lamp-stage solution: its parts, the preheat, ignition and run
 /// values, and the gain curves with the three points marked. Redrawn whenever the lamp stage's
 /// parts change.
 /// </summary>
 public class LampStageOperatingPointsForm : Form
 {
  protected LampStageBase m_lampStage;
  protected Pen m_HQ_pen = Pens.Red;
  protected Pen m_LQ_pen = Pens.Blue;
  protected GainPlot.PlotDriver m_plotDriver;
  protected GroupBox LampStageParts;
  protected Panel panel_Clamp;

  readonly bool m_preheating;
  TextBox _out_L, _out_C;
  /// <summary>
  /// Rows are preheating, ignition and running, and columns are frequency, voltage and current.
  /// </summary>
  TextBox[,] _out_OP = new TextBox[3, 3];

  public LampStageOperatingPointsForm(LampStageBase lampStage) : this(lampStage, true)
  {
  }

  /// <param name="preheating">false for the stage that ignites without preheating</param>
  public LampStageOperatingPointsForm(LampStageBase lampStage, bool preheating)
  {
   m_lampStage = lampStage;
   m_preheating = preheating;
   InitializeComponent();
   // OnFormClosed removes an equal delegate (same target and method), so the stage stops calling
   // Redraw on this form once it closes.
   m_lampStage.PartsChanged += new ProductDefinition.SimpleEventHandler(Redraw);
  }

  void InitializeComponent()
  {
   ToolStrip toolStrip = new ToolStrip();
   ToolStripButton refine = new ToolStripButton("Refinements", Properties.Resources.Tools, delegate { Refine(); });
   ToolStripButton inductor = new ToolStripButton("Inductor Design", Properties.Resources.Properties, delegate { DesignInductor(); });
   toolStrip.Items.AddRange(new ToolStripItem[] { refine, inductor });

   Panel left = new Panel();
   left.Dock = DockStyle.Left;
   left.Width = 230;

   LampStageParts = new GroupBox();
   LampStageParts.Text = "Lamp Stage Parts";
   LampStageParts.Dock = DockStyle.Top;
   LampStageParts.Height = 75;
   _out_L = AddValue(LampStageParts, "L", "mH", 8, 16);
   _out_C = AddValue(LampStageParts, "C", "nF", 110, 16);
   panel_Clamp = new Panel();
   panel_Clamp.Location = new Point(8, 34);
   panel_Clamp.Size = new Size(77, 35);
   LampStageParts.Controls.Add(panel_Clamp);

   GroupBox operatingPoints = new GroupBox();
   operatingPoints.Text = "Operating Points";
   operatingPoints.Dock = DockStyle.Fill;
   string[] states = { "Preheating", "Ignition", "Running" };
   string[,] units = { { "f", "kHz" }, { "V", "V" }, { "I", "A" } };
   for (int s = 0; s < 3; s++)
   {
    Label state = new Label();
    state.Text = states[s];
    state.SetBounds(8, 18 + s * 70, 200, 14);
    operatingPoints.Controls.Add(state);
    for (int q = 0; q < 3; q++)
     _out_OP[s, q] = AddValue(operatingPoints, units[q, 0], units[q, 1], 8 + q * 78, 34 + s * 70);
   }

   left.Controls.Add(operatingPoints);
   left.Controls.Add(LampStageParts);

   NPlot.Windows.PlotSurface2D plot = new NPlot.Windows.PlotSurface2D();
   plot.Dock = DockStyle.Fill;
   m_plotDriver = new GainPlot.PlotDriver(plot);

   Controls.Add(plot);
   Controls.Add(left);
   Controls.Add(toolStrip);
   ClientSize = new Size(675, 363);
   Text = "Lamp Stage Operating Points";
  }

  /// <summary>
  /// Places a name label, a borderless read-only box 34 pixels wide and a unit label on one line.
  /// It returns the box, which ShowSolution fills later.
  /// </summary>
  static TextBox AddValue(Control parent, string name, string unit, int x, int y)
  {
   Label label = new Label();
   label.Text = name;
   label.SetBounds(x, y + 3, 16, 14);
   TextBox box = new TextBox();
   box.ReadOnly = true;
   box.BorderStyle = BorderStyle.None;
   box.TextAlign = HorizontalAlignment.Right;
   box.SetBounds(x + 16, y + 3, 34, 14);
   Label um = new Label();
   um.Text = unit;
   um.SetBounds(x + 52, y + 3, 26, 14);
   parent.Controls.AddRange(new Control[] { label, box, um });
   return box;
  }

  protected override void OnLoad(EventArgs e)
  {
   base.OnLoad(e);
   Redraw();
  }

  protected override void OnFormClosed(FormClosedEventArgs e)
  {
   m_lampStage.PartsChanged -= new ProductDefinition.SimpleEventHandler(Redraw);
   base.OnFormClosed(e);
  }

  void Redraw()
  {
   ShowSolution(m_lampStage.theSolution);
   Plot(m_lampStage.theSolution);
  }

  protected virtual void ShowSolution(Solution s)
  {
   // L is shown in mH with 2 decimals and C in nF with 1: 0.0015 H gives 1.5 and 4.7e-9 F gives
   // 4.7.
   _out_L.Text = (s != null) ? Math.Round(s.L * 1e3, 2).ToString() : "";
   _out_C.Text = (s != null) ? Math.Round(s.C * 1e9, 1).ToString() : "";
   // Frequencies are divided by 1000 to show kHz. A null solution leaves op null, which blanks
   // every box.
   double[,] op = (s != null) ? new double[,] {
    { s.Fph / 1000, s.Vph, s.Iph }, { s.Fign / 1000, s.Vign, s.Iign }, { s.Frun / 1000, s.Vrun, s.Irun } } : null;
   for (int state = 0; state < 3; state++)
    for (int q = 0; q < 3; q++)
     _out_OP[state, q].Text = (op == null || (state == 0 && !m_preheating)) ? "" : Math.Round(op[state, q], q == 2 ? 2 : 1).ToString();
  }

  protected virtual void Plot(Solution s)
  {
   m_plotDriver.Clear();
   if (s != null)
   {
    GainPlot.HighLightPoint ign = new GainPlot.HighLightPoint(s.Fign, "Ignition", NPlot.Marker.MarkerType.Diamond);
    // Preheating is marked only when the stage preheats. The preheat and ignition points both lie
    // on the unloaded HQ curve.
    GainPlot.HighLightPoint[] points = m_preheating
     ? new GainPlot.HighLightPoint[] { new GainPlot.HighLightPoint(s.Fph, "Preheating", NPlot.Marker.MarkerType.Circle), ign }
     : new GainPlot.HighLightPoint[] { ign };
    GainPlot.OperatingPointGraph graph_hq = new GainPlot.OperatingPointGraph(new GainPlot.CircuitLC(s.L, s.C, "HQ"), m_HQ_pen, points);
    // The running point lies on the curve loaded by the lamp resistance, which uses C_run in place
    // of C.
    GainPlot.OperatingPointGraph graph_run = new GainPlot.OperatingPointGraph(new GainPlot.CircuitRLC(m_lampStage.Inputs.m_lamp.R, s.L, s.C_run, "LQ"), m_LQ_pen, new GainPlot.HighLightPoint[] { new GainPlot.HighLightPoint(s.Frun, "Running", NPlot.Marker.MarkerType.Flag) });
    // The x axis starts at 5 Hz, or at the minimum ballast frequency if that is lower, and ends
    // 10% above the maximum: a maximum of 60000 gives 66000. It must come before both Add calls.
    m_plotDriver.SetAxis(Math.Min(5, m_lampStage.Inputs.m_ballastFreq.m_min), m_lampStage.Inputs.m_ballastFreq.m_max * 1.1, 0, 4.5);
    m_plotDriver.Add(graph_hq);
    m_plotDriver.Add(graph_run);
   }
  }

  /// <summary>
  /// Lets the user choose another cell of the solution matrix; hovering previews it here.
  /// </summary>
  public void Refine()
  {
   // The callback only displays the solution it gets. The Redraw after the dialog shows whatever
   // theSolution is by then.
   using (SolutionSelectorForm form = new SolutionSelectorForm(m_lampStage.theLampStageSolutions, delegate(Solution s) { ShowSolution(s); Plot(s); }))
   {
    form.FillTable();
    form.ShowDialog(this);
   }
   Redraw();
  }

  public void DesignInductor()
  {
   using (InductorDim.InductorForm form = new InductorDim.InductorForm(m_lampStage.InductorDesign))
   {
    form.Text = "Lamp Inductor Design";
    // On Cancel the stage keeps its current inductor design.
    if (form.ShowDialog(this) == DialogResult.OK)
     m_lampStage.InductorDesign = form.Ind;
   }
  }
 }
}

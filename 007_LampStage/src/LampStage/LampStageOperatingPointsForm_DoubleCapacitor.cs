/*
 * Adds a read-only Cign field, filled with the solution's C2 in nanofarads, to the inherited clamp
 * panel. It also adds an optional preheating LC curve to the operating-point plot, drawn next to
 * the ignition and running curves.
 */
using System;
using System.Drawing;

namespace LampStage
{
 public class LampStageOperatingPointsForm_DoubleCapacitor : LampStageOperatingPointsForm
 {
  private System.ComponentModel.IContainer components;
  /// <summary>
  /// Placed inside the inherited panel_Clamp by InitializeComponent and written only by
  /// ShowSolution.
  /// </summary>
  private System.Windows.Forms.TextBox   _out_C2;

  /// <summary>
  /// Pen for the preheating curve; the other two curves use the inherited m_HQ_pen and m_LQ_pen.
  /// </summary>
  private Pen m_HQ_pen_ph;

  protected override void Dispose( bool disposing ) { if(disposing && components != null) components.Dispose(); base.Dispose(disposing); }

  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
   this._out_C2 = new System.Windows.Forms.TextBox();
   System.Windows.Forms.Label labelC2      = new System.Windows.Forms.Label();
   System.Windows.Forms.Label labelC2_um   = new System.Windows.Forms.Label();

   this.LampStageParts.SuspendLayout();
   this.panel_Clamp.SuspendLayout();
   this.SuspendLayout();

   this.LampStageParts.Controls.SetChildIndex(this.panel_Clamp, 0);
   this.panel_Clamp.BackColor = Color.Transparent;
   this.panel_Clamp.Controls.Add(labelC2);
   this.panel_Clamp.Controls.Add(this._out_C2);
   this.panel_Clamp.Controls.Add(labelC2_um);
   this.panel_Clamp.Location = new System.Drawing.Point(8, 34);
   this.panel_Clamp.Size = new System.Drawing.Size(77, 35);
   this.panel_Clamp.Controls.SetChildIndex(labelC2_um, 0);
   this.panel_Clamp.Controls.SetChildIndex(this._out_C2, 0);
   this.panel_Clamp.Controls.SetChildIndex(labelC2, 0);


   // 
   // labelC2
   // 
   labelC2.AutoSize = true;
   labelC2.BackColor = System.Drawing.Color.Transparent;
   labelC2.Location = new System.Drawing.Point(3, 19);
   labelC2.Name = "labelC2";
   labelC2.Size = new System.Drawing.Size(28, 13);
   labelC2.TabIndex = 18;
   labelC2.Text = "Cign";
   labelC2.TextAlign = System.Drawing.ContentAlignment.TopRight;
   // 
   // labelC2_um
   // 
   labelC2_um.AutoSize = true;
   labelC2_um.Location = new System.Drawing.Point(54, 19);
   labelC2_um.Name = "labelC2_um";
   labelC2_um.Size = new System.Drawing.Size(19, 13);
   labelC2_um.TabIndex = 20;
   labelC2_um.Text = "nF";
   
   this._out_C2.BackColor = System.Drawing.SystemColors.Window;
   this._out_C2.BorderStyle = System.Windows.Forms.BorderStyle.None;
   this._out_C2.Location = new System.Drawing.Point(19, 19);
   this._out_C2.Name = "_out_C2";
   this._out_C2.ReadOnly = true;
   this._out_C2.Size = new System.Drawing.Size(34, 13);
   this._out_C2.TabIndex = 15;
   this._out_C2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

   // 
   // LampStageOperatingPointsForm_DoubleCapacitor
   // 
   this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
   this.ClientSize = new System.Drawing.Size(675, 363);
   this.Name = "LampStageOperatingPointsForm_DoubleCapacitor";
   this.LampStageParts.ResumeLayout(false);
   this.LampStageParts.PerformLayout();
   this.panel_Clamp.ResumeLayout(false);
   this.panel_Clamp.PerformLayout();
   this.ResumeLayout(false);
  }

  public LampStageOperatingPointsForm_DoubleCapacitor( LampStageBase lampStage ) : base( lampStage )
  {
   // The base constructor has already run, so panel_Clamp and LampStageParts exist when the C2
   // controls are added to them.
   InitializeComponent();
   m_HQ_pen_ph = Pens.Green;
  }

  protected override void ShowSolution( Solution s )
  { base.ShowSolution(s);
    // C2 is scaled to nanofarads and rounded to one decimal, e.g. 4.7e-9 becomes "4.7"; a null
    // solution blanks the field.
    _out_C2        .Text = (s != null) ? Math.Round(s.C2      *1e9,1)   .ToString() : ""           ;
  }

  protected override void Plot( Solution s )
  {
   m_plotDriver.Clear();
   if (s != null)
   {
    GainPlot.OperatingPointGraph graph_ph = null;
    // An infinite C2 gives no preheating curve, so only the ignition and running graphs are added
    // below.
    if (!double.IsPositiveInfinity(s.C2)) graph_ph = new GainPlot.OperatingPointGraph(new GainPlot.CircuitLC (s.L, s.C_ph, "HQ_ph"), m_HQ_pen_ph, new GainPlot.HighLightPoint[] { new GainPlot.HighLightPoint(s.Fph,"Preheathing", NPlot.Marker.MarkerType.Circle) });
    GainPlot.OperatingPointGraph graph_ign = new GainPlot.OperatingPointGraph(new GainPlot.CircuitLC (s.L, s.C_ign, "HQ_ign"), m_HQ_pen    , new GainPlot.HighLightPoint[] { new GainPlot.HighLightPoint(s.Fign,"Ignition",    NPlot.Marker.MarkerType.Diamond) });
    GainPlot.OperatingPointGraph graph_run = new GainPlot.OperatingPointGraph(new GainPlot.CircuitRLC(m_lampStage.Inputs.m_lamp.R, s.L, s.C_run, "LQ"), m_LQ_pen    , new GainPlot.HighLightPoint[] { new GainPlot.HighLightPoint(s.Frun,"Running",     NPlot.Marker.MarkerType.Flag) });
    // The X axis runs from the smaller of 5 and the ballast's minimum frequency up to 110% of its
    // maximum; the Y axis runs from 0 to 4.5.
    m_plotDriver.SetAxis(Math.Min(5,m_lampStage.Inputs.m_ballastFreq.m_min), m_lampStage.Inputs.m_ballastFreq.m_max * 1.1, 0, 4.5);
    m_plotDriver.Clear();
    if (graph_ph != null) m_plotDriver.Add(graph_ph);
    m_plotDriver.Add(graph_ign);
    m_plotDriver.Add(graph_run);
   }
  }
 } // class LampStageOperatingPointsForm_DoubleCapacitor
}

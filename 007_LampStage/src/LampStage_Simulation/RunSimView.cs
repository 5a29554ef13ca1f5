/*
 * Displays the transient waveforms of a lamp stage simulation as line traces on an NPlot surface,
 * with one toolstrip toggle button per trace. ShowSimData clears the surface and rebuilds
 * everything: fresh line plots, styling, interactions, grid, axis labels and legend. It plots
 * every series against the shared time abscissa, with voltages on the left Y axis and currents on
 * the right one. It then removes the traces whose buttons are unchecked. Each button's
 * CheckedChanged handler then adds or removes its own trace and redraws. The trace fields stay
 * null until ShowSimData has run, so it must be called before the toggles can act on a trace.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using NPlot;
using System.Drawing.Drawing2D;
using Interactions = NPlot.Windows.PlotSurface2D.Interactions;
using HelpServices;

#endregion

namespace LampStage_Simulation
{
	/// <summary>
	/// Shows the transient waveforms of a lamp stage simulation.
	/// </summary>
	public class RunSimView : System.Windows.Forms.Form
	{
        /// <summary>
        /// One trace per simulated series. These are recreated on every ShowSimData call, and the
        /// toggle handlers add or remove these same instances.
        /// </summary>
        private LinePlot vin_plot;
        private LinePlot iL_plot;
        private LinePlot vL_plot;
        private LinePlot vLamp_plot;
        private LinePlot vCblock_plot;
        private LinePlot iLamp_plot;
        private LinePlot iC_plot;
        private System.ComponentModel.IContainer components;

#region Initialization and Termination Section
        public RunSimView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
            // Links this window to the simulation section of the help page.
            HelpAssistant.AssociateHelp(this, @"sources/Help_SolutionExplorer.htm#Simulation");

		}

        /// <summary>
        /// Builds a new LinePlot for each series on every call, so a rerun never reuses the traces
        /// of the previous run. All pens are 2 px wide.
        /// </summary>
        private void InitItems()
        {
            vin_plot = new LinePlot();
            iL_plot = new LinePlot();
            vL_plot = new LinePlot();
            vLamp_plot = new LinePlot();
            iLamp_plot = new LinePlot();
            vCblock_plot = new LinePlot();
            iC_plot = new LinePlot();

            // An alpha of 180 out of 255 makes the input voltage trace slightly translucent, so
            // traces drawn under it stay visible.
            vin_plot.Pen = new Pen(Color.FromArgb(180, Color.DodgerBlue), 2);
            iL_plot.Pen = new Pen(Color.Red, 2);
            vL_plot.Pen = new Pen(Color.LightBlue, 2);
            vLamp_plot.Pen = new Pen(Color.LawnGreen, 2);
            iLamp_plot.Pen = new Pen(Color.Magenta, 2);
            vCblock_plot.Pen = new Pen(Color.LightGreen, 2);
            iC_plot.Pen = new Pen(Color.Coral, 2);
        }

        /// <summary>
        /// Styles the surface dark and adds drag, vertical-axis zoom and guideline interactions.
        /// This runs after plot.Clear in ShowSimData, so the grid is added back each time.
        /// </summary>
        private void InitPlot()
        {
            plot.BackColor = Color.Black;
            plot.PlotBackColor = Color.Black;
            plot.SmoothingMode = SmoothingMode.HighQuality;
            //	Adding some standard interactions...
            plot.AddInteraction(new Interactions.HorizontalDrag());

            plot.AddInteraction(new Interactions.VerticalDrag());

            plot.AddInteraction(new Interactions.VAxisZoom_Drag());

            // The pointer coordinate readout is turned off here, although the designer turns it
            // on; the guideline interactions added next are used instead.
            plot.ShowCoordinates = false;
            plot.AddInteraction(new Interactions.VerticalGuideline());

            plot.AddInteraction(new Interactions.HorizontalGuideline());


            //	We want a grid in the background of the plot so let's
            //	add a grid object. It manages itself so all we have to
            //	worry about is creating it, and adding it to the plot.
            Grid	grid = new Grid();
            grid.MajorGridPen.Color = Color.Gray;
            grid.MinorGridPen.Color = Color.Gray;
            grid.HorizontalGridType = Grid.GridType.Fine;
            grid.VerticalGridType = Grid.GridType.Fine;
            plot.Add(grid);

        }
        /// <summary>
        /// Rebuilds the whole view from one simulation result. The steps run in order: clear,
        /// recreate the traces, style the surface, bind and add each series, label the axes, attach
        /// the legend, and finally drop the unchecked traces.
        /// </summary>
        public void ShowSimData(LampStageRunSim sd)
        {
            // Removes every drawable from any previous run, grid and legend items included, before
            // the new ones are added.
            plot.Clear();

            InitItems();
            InitPlot();

            //Vin
            vin_plot.AbscissaData = sd.ascisse;
            // Every trace uses sd.ascisse as its X data, so each series array is paired point by
            // point with that same time array.
            vin_plot.OrdinateData = sd.vin;
            vin_plot.Label = "vIn";
            plot.Add(vin_plot);

            //iL
            iL_plot.AbscissaData = sd.ascisse;
            iL_plot.OrdinateData = sd.iL;
            iL_plot.Label = "iL";
            // Currents go on the right Y axis (YAxis2) so that ampere values are not scaled
            // together with volts on the left axis.
            plot.Add(iL_plot, PlotSurface2D.XAxisPosition.Bottom, PlotSurface2D.YAxisPosition.Right);

            //vL
            vL_plot.AbscissaData = sd.ascisse;
            vL_plot.OrdinateData = sd.vL;
            vL_plot.Label = "vL";
            plot.Add(vL_plot);

            //vC
            vLamp_plot.AbscissaData = sd.ascisse;
            // The trace labelled vLamp takes its data from sd.vC.
            vLamp_plot.OrdinateData = sd.vC;
            vLamp_plot.Label = "vLamp";
            plot.Add(vLamp_plot);

            //vCb
            vCblock_plot.AbscissaData = sd.ascisse;
            vCblock_plot.OrdinateData = sd.vCb;
            vCblock_plot.Label = "vCblock";
            plot.Add(vCblock_plot);

            //iLamp
            iLamp_plot.AbscissaData = sd.ascisse;
            iLamp_plot.OrdinateData = sd.iLamp;
            iLamp_plot.Label = "iLamp";
            plot.Add(iLamp_plot, PlotSurface2D.XAxisPosition.Bottom, PlotSurface2D.YAxisPosition.Right);

            //iC
            iC_plot.AbscissaData = sd.ascisse;
            iC_plot.OrdinateData = sd.iC;
            iC_plot.Label = "iC";
            plot.Add(iC_plot, PlotSurface2D.XAxisPosition.Bottom, PlotSurface2D.YAxisPosition.Right);

            // Adjust the title and axis labels:
            plot.XAxis1.Label = "Time (sec)";
            // YAxis1 and YAxis2 exist only once items have been added to the left and right axes.
            // This is why these labels are set after all the Add calls.
            plot.YAxis1.Label = "Voltage (V)";
            plot.YAxis2.Label = "Current (A)";

            //	All we want to do is make sure that the default color with which
            //	the various elements (titles and axes) are drawn is compatible
            //	with a semi-solid backround. We'll set the color of all the axes
            //	to white.
            plot.XAxis1.Color = Color.WhiteSmoke;
            plot.YAxis1.Color = Color.WhiteSmoke;
            plot.YAxis2.Color = Color.WhiteSmoke;

            // create a legend at the bottom left
            Legend legend = new Legend();
            // With two items per column, the seven labels are laid out in four columns, the last
            // holding only one.
            legend.NumberItemsVertically = 2;
            legend.AttachTo(PlotSurface2D.XAxisPosition.Bottom, PlotSurface2D.YAxisPosition.Left);
            legend.HorizontalEdgePlacement = Legend.Placement.Inside;
            legend.VerticalEdgePlacement = Legend.Placement.Outside;

            // These are offsets in pixels from the bottom-left anchor set above. The Y offset of
            // 50 moves the legend away from the X axis labels.
            legend.XOffset = 5;
            legend.YOffset = 50;

            legend.BorderStyle = LegendBase.BorderType.Line;


            //	Specify the legend's colors.
            legend.BorderColor = Color.White;
            legend.BackgroundColor = Color.Black;
            legend.TextColor = Color.White;

            plot.Legend = legend;

            // Every series was added above no matter what the buttons show. This pass removes the
            // hidden ones, so the buttons' checked state decides what is drawn. At startup only
            // vIn, iL and vLamp are checked.
            UpdateViewState();
        }

        //-------------------------------PLOT------------------------------------

        private void UpdateViewState()
        {
            // remove any item that are not visible
            if (!vIn.Checked) {
                // Passing false as the second argument skips an immediate redraw.
                plot.Remove(vin_plot, false);
            }
            if (!iL.Checked) {
                plot.Remove(iL_plot, false);
            }
            if (!vL.Checked) {
                plot.Remove(vL_plot, false);
            }
            if (!iLamp.Checked) {
                plot.Remove(iLamp_plot, false);
            }
            if (!vLamp.Checked) {
                plot.Remove(vLamp_plot, false);
            }
            if (!iC.Checked) {
                plot.Remove(iC_plot, false);
            }
            if (!vCblock.Checked) {
                plot.Remove(vCblock_plot, false);
            }
        }
        private void onHideItem(bool show, IDrawable what)
        {
            if (!show) {
                plot.Remove(what, false);
            }
        }
        /// <summary>
        /// Shows or hides a voltage trace. A shown trace is added back on the default (left) axes,
        /// just as ShowSimData added it.
        /// </summary>
        private void onHideShowVoltage(bool show, IDrawable what)
        {
            if (!show) {
                plot.Remove(what, false);
            } else {
                plot.Add(what);
            }
            // Remove was asked not to redraw, and Add is followed by no redraw of its own, so this
            // Refresh is what makes the change show on screen.
            plot.Refresh();
        }
        /// <summary>
        /// Same as onHideShowVoltage, except that a shown trace is added back on the right axis so
        /// it keeps its current scale.
        /// </summary>
        private void onHideShowCurrent(bool show, IDrawable what)
        {
            if (!show) {
                plot.Remove(what, false);
            } else {
                plot.Add(what, PlotSurface2D.XAxisPosition.Bottom, PlotSurface2D.YAxisPosition.Right);
            }
            plot.Refresh();
        }
        //------------------------------------------------------------------------

        #endregion
        //-------------------------------EVENTS----------------------------------

        private void iL_CheckedChanged(object sender, System.EventArgs e)
        {
            // With CheckOnClick set, Checked has already flipped when this fires, so it gives the
            // new visibility.
            onHideShowCurrent(iL.Checked, iL_plot);
        }

        private void vIn_CheckedChanged(object sender, System.EventArgs e)
        {
            onHideShowVoltage(vIn.Checked, vin_plot);
        }

        private void vL_CheckedChanged(object sender, System.EventArgs e)
        {
            onHideShowVoltage(vL.Checked, vL_plot);
        }

        private void vLamp_CheckedChanged(object sender, System.EventArgs e)
        {
            onHideShowVoltage(vLamp.Checked, vLamp_plot);
        }

        private void iLamp_CheckedChanged(object sender, System.EventArgs e)
        {
            onHideShowCurrent(iLamp.Checked, iLamp_plot);
        }

        private void iC_CheckedChanged(object sender, System.EventArgs e)
        {
            onHideShowCurrent(iC.Checked, iC_plot);
        }

        private void vCblock_CheckedChanged(object sender, System.EventArgs e)
        {
            onHideShowVoltage(vCblock.Checked, vCblock_plot);
        }
        //------------------------------------------------------------------------

        #region Windows Generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here. The Pens created in
            // InitItems are not disposed here.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunSimView));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.vIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.vL = new System.Windows.Forms.ToolStripButton();
            this.iL = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.vCblock = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.vLamp = new System.Windows.Forms.ToolStripButton();
            this.iLamp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.iC = new System.Windows.Forms.ToolStripButton();
            this.plot = new NPlot.Windows.PlotSurface2D();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vIn,
            this.toolStripSeparator1,
            this.vL,
            this.iL,
            this.toolStripSeparator2,
            this.vCblock,
            this.toolStripSeparator3,
            this.vLamp,
            this.iLamp,
            this.toolStripSeparator4,
            this.iC});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(380, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // vIn
            // 
            this.vIn.Checked = true;
            this.vIn.CheckOnClick = true;
            this.vIn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.vIn.Image = ((System.Drawing.Image)(resources.GetObject("vIn.Image")));
            this.vIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.vIn.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.vIn.Name = "vIn";
            this.vIn.Size = new System.Drawing.Size(27, 22);
            this.vIn.Text = "vIn";
            this.vIn.CheckedChanged += new System.EventHandler(this.vIn_CheckedChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // vL
            // 
            this.vL.CheckOnClick = true;
            this.vL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.vL.Image = ((System.Drawing.Image)(resources.GetObject("vL.Image")));
            this.vL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.vL.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.vL.Name = "vL";
            this.vL.Size = new System.Drawing.Size(23, 22);
            this.vL.Text = "vL";
            this.vL.CheckedChanged += new System.EventHandler(this.vL_CheckedChanged);
            // 
            // iL
            // 
            this.iL.Checked = true;
            this.iL.CheckOnClick = true;
            this.iL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.iL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.iL.Image = ((System.Drawing.Image)(resources.GetObject("iL.Image")));
            this.iL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iL.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.iL.Name = "iL";
            this.iL.Size = new System.Drawing.Size(23, 22);
            this.iL.Text = "iL";
            this.iL.CheckedChanged += new System.EventHandler(this.iL_CheckedChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // vCblock
            // 
            this.vCblock.CheckOnClick = true;
            this.vCblock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.vCblock.Image = ((System.Drawing.Image)(resources.GetObject("vCblock.Image")));
            this.vCblock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.vCblock.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.vCblock.Name = "vCblock";
            this.vCblock.Size = new System.Drawing.Size(48, 22);
            this.vCblock.Text = "vCblock";
            this.vCblock.CheckedChanged += new System.EventHandler(this.vCblock_CheckedChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // vLamp
            // 
            this.vLamp.Checked = true;
            this.vLamp.CheckOnClick = true;
            this.vLamp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vLamp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.vLamp.Image = ((System.Drawing.Image)(resources.GetObject("vLamp.Image")));
            this.vLamp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.vLamp.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.vLamp.Name = "vLamp";
            this.vLamp.Size = new System.Drawing.Size(42, 22);
            this.vLamp.Text = "vLamp";
            this.vLamp.CheckedChanged += new System.EventHandler(this.vLamp_CheckedChanged);
            // 
            // iLamp
            // 
            this.iLamp.CheckOnClick = true;
            this.iLamp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.iLamp.Image = ((System.Drawing.Image)(resources.GetObject("iLamp.Image")));
            this.iLamp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iLamp.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.iLamp.Name = "iLamp";
            this.iLamp.Size = new System.Drawing.Size(38, 22);
            this.iLamp.Text = "iLamp";
            this.iLamp.CheckedChanged += new System.EventHandler(this.iLamp_CheckedChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // iC
            // 
            this.iC.CheckOnClick = true;
            this.iC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.iC.Image = ((System.Drawing.Image)(resources.GetObject("iC.Image")));
            this.iC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iC.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.iC.Name = "iC";
            this.iC.Size = new System.Drawing.Size(23, 22);
            this.iC.Text = "iC";
            this.iC.CheckedChanged += new System.EventHandler(this.iC_CheckedChanged);
            // 
            // plot
            // 
            this.plot.AutoScaleAutoGeneratedAxes = false;
            this.plot.AutoScaleTitle = false;
            this.plot.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.plot.DateTimeToolTip = false;
            this.plot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plot.Legend = null;
            this.plot.LegendZOrder = -1;
            this.plot.Location = new System.Drawing.Point(0, 25);
            this.plot.Name = "plot";
            this.plot.RightMenu = null;
            this.plot.ShowCoordinates = true;
            this.plot.Size = new System.Drawing.Size(380, 327);
            this.plot.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.plot.TabIndex = 1;
            this.plot.Text = "plotSurface2D1";
            this.plot.Title = "";
            this.plot.TitleFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.plot.XAxis1 = null;
            this.plot.XAxis2 = null;
            this.plot.YAxis1 = null;
            this.plot.YAxis2 = null;
            // 
            // RunSimView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(380, 352);
            this.Controls.Add(this.plot);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RunSimView";
            this.Text = "Lamp Circuit Transient Analysis";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        // Visible Items
        private System.Windows.Forms.ToolStrip toolStrip1;
        /// <summary>
        /// These toggle buttons are created by InitializeComponent. Each one's Checked state is
        /// read by UpdateViewState and by its own CheckedChanged handler.
        /// </summary>
        private System.Windows.Forms.ToolStripButton iL;
        private System.Windows.Forms.ToolStripButton vL;
        private System.Windows.Forms.ToolStripButton vIn;
        private System.Windows.Forms.ToolStripButton vLamp;
        private System.Windows.Forms.ToolStripButton iLamp;
        private System.Windows.Forms.ToolStripButton iC;
        private System.Windows.Forms.ToolStripButton vCblock;
        /// <summary>
        /// This is the NPlot surface that all traces, the grid and the legend are added to. It is
        /// docked to fill the area below the toolstrip.
        /// </summary>
        private NPlot.Windows.PlotSurface2D plot;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    }
}

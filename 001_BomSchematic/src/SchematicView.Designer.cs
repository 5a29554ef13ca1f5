namespace Bom_Schematic {
	partial class SchematicView : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components = null;
		private Bom_Schematic.CircuitViewer SchematicCtrl;

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Bom_Schematic.SchematicView));
			print = new System.Windows.Forms.ToolStripSplitButton();
			pageSetup = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			printPreview = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			fitToolStripButton = new System.Windows.Forms.ToolStripButton();
			manoToolStripButton = new System.Windows.Forms.ToolStripButton();
			zoomToolStripButton = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			ZoomOut = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
			printDocument = new System.Drawing.Printing.PrintDocument();
			pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
			printDialog = new System.Windows.Forms.PrintDialog();
			SchematicCtrl = new Bom_Schematic.CircuitViewer();
			System.Windows.Forms.ToolStrip toolStrip1 = new System.Windows.Forms.ToolStrip();
			System.Windows.Forms.ToolStripButton ZoomIn = new System.Windows.Forms.ToolStripButton();
			toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			print,
			toolStripSeparator5,
			fitToolStripButton,
			manoToolStripButton,
			zoomToolStripButton,
			toolStripSeparator4,
			ZoomIn,
			ZoomOut});
			toolStrip1.Location = new System.Drawing.Point(0, 0);
			toolStrip1.Name = "toolStrip1";
			toolStrip1.Size = new System.Drawing.Size(632, 25);
			toolStrip1.Stretch = true;
			toolStrip1.TabIndex = 1;
			// 
			// print
			// 
			print.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			pageSetup,
			toolStripSeparator3,
			printPreview});
			print.Image = global::Bom_Schematic.Properties.Resources.Print_16x16;
			print.ImageTransparentColor = System.Drawing.Color.Black;
			print.Name = "print";
			print.Size = new System.Drawing.Size(73, 22);
			print.Text = "Print...";
			// 
			// pageSetup
			// 
			pageSetup.Image = global::Bom_Schematic.Properties.Resources.Page_Setup_16x16;
			pageSetup.Name = "pageSetup";
			pageSetup.Size = new System.Drawing.Size(160, 22);
			pageSetup.Text = "Page Setup...";
			// 
			// toolStripSeparator3
			// 
			toolStripSeparator3.Name = "toolStripSeparator3";
			toolStripSeparator3.Size = new System.Drawing.Size(157, 6);
			// 
			// printPreview
			// 
			printPreview.Image = global::Bom_Schematic.Properties.Resources.Print_Preview_16x16;
			printPreview.Name = "printPreview";
			printPreview.Size = new System.Drawing.Size(160, 22);
			printPreview.Text = "Print Preview...";
			// 
			// toolStripSeparator5
			// 
			toolStripSeparator5.Name = "toolStripSeparator5";
			toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// fitToolStripButton
			// 
			fitToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			fitToolStripButton.Image = global::Bom_Schematic.Properties.Resources.Fit;
			fitToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			fitToolStripButton.Name = "fitToolStripButton";
			fitToolStripButton.Size = new System.Drawing.Size(23, 22);
			fitToolStripButton.Text = "Fit Image";
			fitToolStripButton.Click += new System.EventHandler(this.fitToolStripButton_Click);
			// 
			// manoToolStripButton
			// 
			manoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			manoToolStripButton.Image = global::Bom_Schematic.Properties.Resources.Mano;
			manoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			manoToolStripButton.Name = "manoToolStripButton";
			manoToolStripButton.Size = new System.Drawing.Size(23, 22);
			manoToolStripButton.Text = "Hand";
			manoToolStripButton.ToolTipText = "Move";
			manoToolStripButton.Click += new System.EventHandler(this.manoToolStripButton_Click);
			// 
			// zoomToolStripButton
			// 
			zoomToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			zoomToolStripButton.Image = global::Bom_Schematic.Properties.Resources.RectZoom;
			zoomToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			zoomToolStripButton.Name = "zoomToolStripButton";
			zoomToolStripButton.Size = new System.Drawing.Size(23, 22);
			zoomToolStripButton.Text = "Zoom";
			zoomToolStripButton.Click += new System.EventHandler(this.zoomToolStripButton_Click);
			// 
			// toolStripSeparator4
			// 
			toolStripSeparator4.Name = "toolStripSeparator4";
			toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// ZoomIn
			// 
			ZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			ZoomIn.Image = global::Bom_Schematic.Properties.Resources.ZoomIn;
			ZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			ZoomIn.Name = "ZoomIn";
			ZoomIn.Size = new System.Drawing.Size(23, 22);
			ZoomIn.Text = "Zoom In";
			ZoomIn.Click += new System.EventHandler(this.ZoomIn_Click);
			// 
			// ZoomOut
			// 
			ZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			ZoomOut.Image = global::Bom_Schematic.Properties.Resources.ZoomOut;
			ZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
			ZoomOut.Name = "ZoomOut";
			ZoomOut.Size = new System.Drawing.Size(23, 22);
			ZoomOut.Text = "Zoom Out";
			ZoomOut.Click += new System.EventHandler(this.ZoomOut_Click);
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripSeparator2
			// 
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// printPreviewDialog
			// 
			printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
			printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
			printPreviewDialog.Enabled = true;
			printPreviewDialog.Icon = global::Bom_Schematic.Properties.Resources.Print_Preview_16x16_ico;
			printPreviewDialog.Name = "printPreviewDialog1";
			printPreviewDialog.UseAntiAlias = true;
			printPreviewDialog.Visible = false;
			// 
			// printDialog
			// 
			printDialog.UseEXDialog = true;
			// 
			// SchematicCtrl
			// 
			SchematicCtrl.BackColor = System.Drawing.Color.White;
			SchematicCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			SchematicCtrl.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Bold);
			SchematicCtrl.ForeColor = System.Drawing.Color.Blue;
			SchematicCtrl.Location = new System.Drawing.Point(0, 25);
			SchematicCtrl.Margin = new System.Windows.Forms.Padding(2);
			SchematicCtrl.Name = "SchematicCtrl";
			SchematicCtrl.Schematic = null;
			SchematicCtrl.Size = new System.Drawing.Size(632, 426);
			SchematicCtrl.TabIndex = 0;
			// 
			// SchematicView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(632, 451);
			this.Controls.Add(SchematicCtrl);
			this.Controls.Add(toolStrip1);
			this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
			this.Name = "SchematicView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
			this.Text = "Schematic";
			this.Shown += new System.EventHandler(this.SchematicView_Shown);
			this.Activated += new System.EventHandler(this.SchematicView_Activated);
			this.Load += new System.EventHandler(this.SchematicView_Load);
			toolStrip1.ResumeLayout(false);
			toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.ToolStripButton ZoomOut;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.ToolStripSplitButton print;
		private System.Windows.Forms.ToolStripMenuItem printPreview;
		private System.Windows.Forms.ToolStripMenuItem pageSetup;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton fitToolStripButton;
		private System.Windows.Forms.ToolStripButton manoToolStripButton;
		private System.Windows.Forms.ToolStripButton zoomToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
	}
}

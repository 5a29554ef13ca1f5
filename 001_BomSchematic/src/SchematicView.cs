/*
 * A form that hosts a CircuitViewer under a toolbar and forwards the image, parts and highlight
 * requests to it. Page setup, print and preview all share one landscape PrintDocument that the
 * viewer's PrintPage renders. The hand and zoom buttons work as a pair in which only one stays
 * checked. On first show the image is fitted and the hand tool is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;

namespace Bom_Schematic {
	public partial class SchematicView : Form {

		public SchematicView() {
			InitializeComponent();
			HelpServices.HelpAssistant.AssociateHelp(this, "sources/Help_Schematic.htm");
			print.ButtonClick += new EventHandler(print_Click);
			pageSetup.Click += new EventHandler(pageSetup_Click);
			printDialog.Document = printDocument;
			printDocument.DefaultPageSettings.Landscape = true;
			printPreview.Click += new EventHandler(printPreview_Click);
			// The viewer renders every printed and previewed page.
			printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(SchematicCtrl.PrintPage);
		}

		void print_Click(object sender, EventArgs e) {
			if(printDialog.ShowDialog() == DialogResult.OK) {
				printDocument.Print();
			}
		}

		void pageSetup_Click(object sender, EventArgs e) {
			pageSetupDialog.Document = printDocument;
			pageSetupDialog.ShowDialog();
		}

		private void printPreview_Click(object sender, EventArgs e) {
			printPreviewDialog.Document = printDocument;
			printPreviewDialog.DesktopBounds = this.ParentForm.DesktopBounds;
			printPreviewDialog.DesktopLocation = this.ParentForm.DesktopLocation;
			printPreviewDialog.ShowDialog();
		}



		public Image Schematic  {
			get { return SchematicCtrl.Schematic; }
			set {SchematicCtrl.Schematic=value;}
		}
		/// <summary>
		/// Brings the form to the front before the viewer scrolls to the part and blinks it.
		/// </summary>
		public void HighLightPart(string name){
			Activate();
			SchematicCtrl.HighLightPart(name);
		}
		public IEnumerable<ICircuitPart> Parts {
			set{SchematicCtrl.Parts=value;}
		}

		void ZoomIn_Click(object sender, EventArgs e) {
			// Zooms around the centre of the form's client area.
			SchematicCtrl.ZoomArround(true, Point.Round(new PointF(this.ClientRectangle.Width/2, this.ClientRectangle.Height/2)));
		}

		void ZoomOut_Click(object sender, EventArgs e) {
			SchematicCtrl.ZoomArround(false, Point.Round(new PointF(this.ClientRectangle.Width/2, this.ClientRectangle.Height/2)));
		}
		void SchematicView_Activated(object sender, EventArgs e) {
			SchematicCtrl.Focus();
		}
		void fitToolStripButton_Click(object sender, EventArgs e) {
			SchematicCtrl.Fit();
		}


		void manoToolStripButton_Click(object sender, EventArgs e) {
			// Clicking the already checked tool does nothing, so the current interactor is kept.
			if(!manoToolStripButton.Checked) {
				manoToolStripButton.Checked = true;
				zoomToolStripButton.Checked = false;
				SchematicCtrl.HandTool();
			}
		}

		void zoomToolStripButton_Click(object sender, EventArgs e) {
			if(!zoomToolStripButton.Checked) {
				zoomToolStripButton.Checked = true;
				manoToolStripButton.Checked = false;
				SchematicCtrl.ZoomTool();
			}
		}

		void SchematicView_Load(object sender, EventArgs e) {

		}

		void SchematicView_Shown(object sender, EventArgs e) {

			SchematicCtrl.Fit();
			// Selects the hand tool at start. Passing nulls is allowed because the handler ignores
			// its arguments.
			manoToolStripButton_Click(null,null);
		}
	}
}

/*
 * A modal dialog for refining a switching stage. The constructor clones the L6574net it is given,
 * and every handler reads and writes only that clone, which the Net property exposes. Load fills
 * the text boxes from the clone. Each editable box then follows a fixed pair of steps: its
 * Validating handler parses and range-checks the text, cancels the focus change and shows an error
 * icon on bad input; its Validated handler rounds the value, stores it in the clone, calls the
 * matching Update method and refreshes the dependent read-only boxes. Changes that affect device
 * choice go through UpdatePMos, which reselects the device and then redraws its results and error
 * message.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using PMos;

namespace  L6574_net
{
	/// <summary>
	/// Summary description for RefinementsForm.
	/// </summary>
	public class L6574net_RefinementsForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox PMosSelection;
		private System.Windows.Forms.TextBox txtTjMax;
		private System.Windows.Forms.CheckBox chkAutoSelect;
		private System.Windows.Forms.TextBox txtQPLossPer;
		private System.Windows.Forms.TextBox ActPreTime_box;
		private System.Windows.Forms.TextBox RunFreq_box;
		private System.Windows.Forms.TextBox PreFreq_box;
		private System.Windows.Forms.GroupBox MainParts;
		private System.Windows.Forms.TextBox Cpre_box;
		private System.Windows.Forms.TextBox Rign_box;
		private System.Windows.Forms.TextBox Rpre_box;
		private System.Windows.Forms.TextBox txtReqQTurnOff;
		private System.Windows.Forms.ComboBox Cf_combo;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.TextBox txtReqPreTime;
		private System.Windows.Forms.Button btnAdvanced;

		/// <summary>
		/// The working clone; all reads and recalculations in this form go through it.
		/// </summary>
		private L6574net m_net;
		private System.Windows.Forms.TextBox txtTa;
		
		public L6574net Net
		{
			get
			{
				return m_net;
			}
		}
 
		/// <summary>
		/// Allowed device loss as a percentage of lamp power. It is kept separately so the
		/// percentage Validated handler can skip unchanged entries.
		/// </summary>
		private double m_perQLossMax;

		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPMOS;
		private System.Windows.Forms.TextBox txtDevice;
		private System.Windows.Forms.PictureBox pictureBoxHeatSink;
		private System.Windows.Forms.TextBox txtTj;
		private System.Windows.Forms.TextBox txtTc;
		private System.Windows.Forms.TextBox txtPq;
		private System.Windows.Forms.TextBox txtRtca;
		private System.Windows.Forms.Label labelTj;
		private System.Windows.Forms.Label labelTc;
		private System.Windows.Forms.Label labelPLoss;
		private System.Windows.Forms.Label labelRtca;
		private System.Windows.Forms.Label labelTjUnit;
		private System.Windows.Forms.Label labelTcUnit;
		private System.Windows.Forms.Label labelPLossUnit;
		private System.Windows.Forms.Label labelRtcaUnit;
		private System.Windows.Forms.Label labelPmos;
		private System.Windows.Forms.GroupBox Req;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.TextBox ActPreFreq_box;
		private System.Windows.Forms.TextBox ActRunFreq_box;
		private System.Windows.Forms.TextBox txtQTurnOn;
		private System.Windows.Forms.TextBox txtQTurnOff;
		private System.Windows.Forms.TextBox txtQMaxPloss;
		private System.Windows.Forms.TextBox txtRgate;

		public L6574net_RefinementsForm(L6574net net)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			HelpServices.HelpAssistant.AssociateHelp(this, "sources/Help_SolutionExplorer.htm#Switching_Stage");

			// Cloning means the handlers below edit a separate object of the same type, reached
			// through Net, rather than the argument.
			m_net = (L6574net)net.Clone();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns errorProvider1 and toolTip1, which InitializeComponent creates
				// with it.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label label9;
			System.Windows.Forms.Label label10;
			System.Windows.Forms.Label label22;
			System.Windows.Forms.Label label11;
			System.Windows.Forms.Label label5;
			System.Windows.Forms.Label label41;
			System.Windows.Forms.Label label36;
			System.Windows.Forms.Label label34;
			System.Windows.Forms.Label label33;
			System.Windows.Forms.Label label13;
			System.Windows.Forms.Label label24;
			System.Windows.Forms.Label label20;
			System.Windows.Forms.Label label14;
			System.Windows.Forms.Label label3;
			System.Windows.Forms.Label label4;
			System.Windows.Forms.Label label12;
			System.Windows.Forms.Label label15;
			System.Windows.Forms.Label label2;
			System.Windows.Forms.Label label28;
			System.Windows.Forms.Label label16;
			System.Windows.Forms.Label label17;
			System.Windows.Forms.Label label21;
			System.Windows.Forms.Label label1;
			System.Windows.Forms.Label label25;
			System.Windows.Forms.Label label44;
			System.Windows.Forms.Label label8;
			System.Windows.Forms.Label label26;
			System.Windows.Forms.Label label7;
			System.Windows.Forms.Label label23;
			System.Windows.Forms.Label label45;
			System.Windows.Forms.Label label18;
			this.labelTj = new System.Windows.Forms.Label();
			this.labelTc = new System.Windows.Forms.Label();
			this.labelPLoss = new System.Windows.Forms.Label();
			this.labelTjUnit = new System.Windows.Forms.Label();
			this.labelTcUnit = new System.Windows.Forms.Label();
			this.labelPLossUnit = new System.Windows.Forms.Label();
			this.labelPmos = new System.Windows.Forms.Label();
			this.labelRtca = new System.Windows.Forms.Label();
			this.labelRtcaUnit = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.PMosSelection = new System.Windows.Forms.GroupBox();
			this.txtTjMax = new System.Windows.Forms.TextBox();
			this.txtTa = new System.Windows.Forms.TextBox();
			this.pictureBoxHeatSink = new System.Windows.Forms.PictureBox();
			this.btnAdvanced = new System.Windows.Forms.Button();
			this.tableLayoutPanelPMOS = new System.Windows.Forms.TableLayoutPanel();
			this.txtDevice = new System.Windows.Forms.TextBox();
			this.txtTj = new System.Windows.Forms.TextBox();
			this.txtTc = new System.Windows.Forms.TextBox();
			this.txtRtca = new System.Windows.Forms.TextBox();
			this.txtPq = new System.Windows.Forms.TextBox();
			this.chkAutoSelect = new System.Windows.Forms.CheckBox();
			this.txtQPLossPer = new System.Windows.Forms.TextBox();
			this.txtQMaxPloss = new System.Windows.Forms.TextBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.txtReqPreTime = new System.Windows.Forms.TextBox();
			this.PreFreq_box = new System.Windows.Forms.TextBox();
			this.txtQTurnOn = new System.Windows.Forms.TextBox();
			this.ActPreTime_box = new System.Windows.Forms.TextBox();
			this.RunFreq_box = new System.Windows.Forms.TextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.ActPreFreq_box = new System.Windows.Forms.TextBox();
			this.ActRunFreq_box = new System.Windows.Forms.TextBox();
			this.Cf_combo = new System.Windows.Forms.ComboBox();
			this.txtReqQTurnOff = new System.Windows.Forms.TextBox();
			this.txtQTurnOff = new System.Windows.Forms.TextBox();
			this.MainParts = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.Rign_box = new System.Windows.Forms.TextBox();
			this.Rpre_box = new System.Windows.Forms.TextBox();
			this.txtRgate = new System.Windows.Forms.TextBox();
			this.Cpre_box = new System.Windows.Forms.TextBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.Req = new System.Windows.Forms.GroupBox();
			label9 = new System.Windows.Forms.Label();
			label10 = new System.Windows.Forms.Label();
			label22 = new System.Windows.Forms.Label();
			label11 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label41 = new System.Windows.Forms.Label();
			label36 = new System.Windows.Forms.Label();
			label34 = new System.Windows.Forms.Label();
			label33 = new System.Windows.Forms.Label();
			label13 = new System.Windows.Forms.Label();
			label24 = new System.Windows.Forms.Label();
			label20 = new System.Windows.Forms.Label();
			label14 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label12 = new System.Windows.Forms.Label();
			label15 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label28 = new System.Windows.Forms.Label();
			label16 = new System.Windows.Forms.Label();
			label17 = new System.Windows.Forms.Label();
			label21 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			label25 = new System.Windows.Forms.Label();
			label44 = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			label26 = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			label23 = new System.Windows.Forms.Label();
			label45 = new System.Windows.Forms.Label();
			label18 = new System.Windows.Forms.Label();
			this.PMosSelection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeatSink)).BeginInit();
			this.tableLayoutPanelPMOS.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.MainParts.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.Req.SuspendLayout();
			this.SuspendLayout();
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
			// label10
			// 
			label10.AutoSize = true;
			label10.Location = new System.Drawing.Point(14, 24);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(20, 13);
			label10.TabIndex = 0;
			label10.Text = "Ta";
			// 
			// label22
			// 
			label22.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label22.AutoSize = true;
			label22.Location = new System.Drawing.Point(245, 44);
			label22.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			label22.Name = "label22";
			label22.Size = new System.Drawing.Size(26, 13);
			label22.TabIndex = 11;
			label22.Text = "kHz";
			label22.Click += new System.EventHandler(this.label22_Click);
			// 
			// label11
			// 
			label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label11.AutoSize = true;
			label11.Location = new System.Drawing.Point(245, 19);
			label11.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(26, 13);
			label11.TabIndex = 6;
			label11.Text = "kHz";
			// 
			// label5
			// 
			label5.Anchor = System.Windows.Forms.AnchorStyles.Right;
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(3, 19);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(99, 13);
			label5.TabIndex = 2;
			label5.Text = "Preating Frequency";
			// 
			// label41
			// 
			label41.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label41.AutoSize = true;
			label41.Location = new System.Drawing.Point(105, 6);
			label41.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			label41.Name = "label41";
			label41.Size = new System.Drawing.Size(19, 13);
			label41.TabIndex = 2;
			label41.Text = "μF";
			// 
			// label36
			// 
			label36.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label36.AutoSize = true;
			label36.Location = new System.Drawing.Point(244, 6);
			label36.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			label36.Name = "label36";
			label36.Size = new System.Drawing.Size(16, 13);
			label36.TabIndex = 4;
			label36.Text = "Ω";
			// 
			// label34
			// 
			label34.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label34.AutoSize = true;
			label34.Location = new System.Drawing.Point(105, 56);
			label34.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			label34.Name = "label34";
			label34.Size = new System.Drawing.Size(22, 13);
			label34.TabIndex = 10;
			label34.Text = "kΩ";
			// 
			// label33
			// 
			label33.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label33.AutoSize = true;
			label33.Location = new System.Drawing.Point(105, 31);
			label33.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			label33.Name = "label33";
			label33.Size = new System.Drawing.Size(22, 13);
			label33.TabIndex = 7;
			label33.Text = "kΩ";
			// 
			// label13
			// 
			label13.Anchor = System.Windows.Forms.AnchorStyles.Right;
			label13.AutoSize = true;
			label13.Location = new System.Drawing.Point(149, 6);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(37, 13);
			label13.TabIndex = 2;
			label13.Text = "Rh,Rl ";
			// 
			// label24
			// 
			label24.Anchor = System.Windows.Forms.AnchorStyles.Right;
			label24.AutoSize = true;
			label24.Location = new System.Drawing.Point(18, 6);
			label24.Name = "label24";
			label24.Size = new System.Drawing.Size(29, 13);
			label24.TabIndex = 0;
			label24.Text = "Cpre";
			// 
			// label20
			// 
			label20.Anchor = System.Windows.Forms.AnchorStyles.Right;
			label20.AutoSize = true;
			label20.Location = new System.Drawing.Point(17, 31);
			label20.Name = "label20";
			label20.Size = new System.Drawing.Size(30, 13);
			label20.TabIndex = 5;
			label20.Text = "Rpre";
			// 
			// label14
			// 
			label14.Anchor = System.Windows.Forms.AnchorStyles.Right;
			label14.AutoSize = true;
			label14.Location = new System.Drawing.Point(18, 56);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(29, 13);
			label14.TabIndex = 8;
			label14.Text = "Rign";
			// 
			// label3
			// 
			label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(245, 119);
			label3.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(18, 13);
			label3.TabIndex = 24;
			label3.Text = "ns";
			// 
			// label4
			// 
			label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(245, 144);
			label4.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(18, 13);
			label4.TabIndex = 27;
			label4.Text = "ns";
			// 
			// label12
			// 
			label12.Anchor = System.Windows.Forms.AnchorStyles.Right;
			label12.AutoSize = true;
			label12.Location = new System.Drawing.Point(4, 94);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(98, 13);
			label12.TabIndex = 17;
			label12.Text = "Freq. Capacitor (Cf)";
			// 
			// label15
			// 
			label15.Anchor = System.Windows.Forms.AnchorStyles.Right;
			label15.AutoSize = true;
			label15.Location = new System.Drawing.Point(22, 119);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(80, 13);
			label15.TabIndex = 20;
			label15.Text = "PMOS Turn Off";
			// 
			// label2
			// 
			label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(245, 69);
			label2.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(12, 13);
			label2.TabIndex = 16;
			label2.Text = "s";
			// 
			// label16
			// 
			label16.Anchor = System.Windows.Forms.AnchorStyles.Right;
			label16.AutoSize = true;
			label16.Location = new System.Drawing.Point(18, 69);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(84, 13);
			label16.TabIndex = 12;
			label16.Text = "Preheating Time";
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
			// label21
			// 
			label21.AutoSize = true;
			label21.Location = new System.Drawing.Point(17, 70);
			label21.Name = "label21";
			label21.Size = new System.Drawing.Size(99, 13);
			label21.TabIndex = 6;
			label21.Text = "Max. Power Losses";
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
			// label1
			// 
			label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(160, 19);
			label1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(26, 13);
			label1.TabIndex = 4;
			label1.Text = "kHz";
			// 
			// label25
			// 
			label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label25.AutoSize = true;
			label25.Location = new System.Drawing.Point(160, 44);
			label25.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			label25.Name = "label25";
			label25.Size = new System.Drawing.Size(26, 13);
			label25.TabIndex = 9;
			label25.Text = "kHz";
			// 
			// label44
			// 
			label44.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label44.AutoSize = true;
			label44.Location = new System.Drawing.Point(160, 69);
			label44.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			label44.Name = "label44";
			label44.Size = new System.Drawing.Size(12, 13);
			label44.TabIndex = 14;
			label44.Text = "s";
			// 
			// label45
			// 
			label45.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label45.AutoSize = true;
			label45.Location = new System.Drawing.Point(160, 94);
			label45.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			label45.Name = "label45";
			label45.Size = new System.Drawing.Size(19, 13);
			label45.TabIndex = 19;
			label45.Text = "pF";
			// 
			// label8
			// 
			label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(160, 119);
			label8.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(18, 13);
			label8.TabIndex = 22;
			label8.Text = "ns";
			// 
			// label7
			// 
			label7.Anchor = System.Windows.Forms.AnchorStyles.Right;
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(22, 44);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(80, 13);
			label7.TabIndex = 7;
			label7.Text = "Run Frequency";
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
			// label18
			// 
			label18.Anchor = System.Windows.Forms.AnchorStyles.Right;
			label18.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(label18, 2);
			label18.Location = new System.Drawing.Point(138, 144);
			label18.Name = "label18";
			label18.Size = new System.Drawing.Size(49, 13);
			label18.TabIndex = 25;
			label18.Text = "Turn On:";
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
			// labelPmos
			// 
			this.labelPmos.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.labelPmos.AutoSize = true;
			this.errorProvider1.SetIconAlignment(this.labelPmos, System.Windows.Forms.ErrorIconAlignment.TopLeft);
			this.errorProvider1.SetIconPadding(this.labelPmos, 3);
			this.labelPmos.Location = new System.Drawing.Point(32, 6);
			this.labelPmos.Name = "labelPmos";
			this.labelPmos.Size = new System.Drawing.Size(44, 13);
			this.labelPmos.TabIndex = 0;
			this.labelPmos.Text = "Device:";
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
			// btnCancel
			// 
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(459, 335);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(370, 335);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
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
			this.PMosSelection.Location = new System.Drawing.Point(326, 12);
			this.PMosSelection.Name = "PMosSelection";
			this.PMosSelection.Size = new System.Drawing.Size(215, 307);
			this.PMosSelection.TabIndex = 2;
			this.PMosSelection.TabStop = false;
			this.PMosSelection.Text = "Switching PMOS selection";
			// 
			// txtTjMax
			// 
			this.errorProvider1.SetIconPadding(this.txtTjMax, 20);
			this.txtTjMax.Location = new System.Drawing.Point(104, 39);
			this.txtTjMax.Name = "txtTjMax";
			this.txtTjMax.Size = new System.Drawing.Size(42, 20);
			this.txtTjMax.TabIndex = 4;
			this.txtTjMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip(this.txtTjMax, "Maximum allowed Junction Temperature");
			this.txtTjMax.Validated += new System.EventHandler(this.txtTjMax_Validated);
			this.txtTjMax.Validating += new System.ComponentModel.CancelEventHandler(this.txtTjMax_Validating);
			// 
			// txtTa
			// 
			this.errorProvider1.SetIconPadding(this.txtTa, 20);
			this.txtTa.Location = new System.Drawing.Point(17, 39);
			this.txtTa.Name = "txtTa";
			this.txtTa.Size = new System.Drawing.Size(42, 20);
			this.txtTa.TabIndex = 1;
			this.txtTa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip(this.txtTa, "Ambient Operating Temperature");
			this.txtTa.Validated += new System.EventHandler(this.txtTa_Validated);
			this.txtTa.Validating += new System.ComponentModel.CancelEventHandler(this.txtTa_Validating);
			// 
			// pictureBoxHeatSink
			// 
			this.pictureBoxHeatSink.Image = global::DaldeNia.Properties.Resources.HeatSink33x33;
			this.pictureBoxHeatSink.Location = new System.Drawing.Point(175, 270);
			this.pictureBoxHeatSink.Name = "pictureBoxHeatSink";
			this.pictureBoxHeatSink.Size = new System.Drawing.Size(33, 33);
			this.pictureBoxHeatSink.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxHeatSink.TabIndex = 7;
			this.pictureBoxHeatSink.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxHeatSink, "This device needs a heat sink to be safely used on this ballast!");
			// 
			// btnAdvanced
			// 
			this.btnAdvanced.Location = new System.Drawing.Point(119, 125);
			this.btnAdvanced.Name = "btnAdvanced";
			this.btnAdvanced.Size = new System.Drawing.Size(75, 23);
			this.btnAdvanced.TabIndex = 12;
			this.btnAdvanced.Text = "Custom...";
			this.btnAdvanced.UseVisualStyleBackColor = true;
			this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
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
			this.tableLayoutPanelPMOS.TabIndex = 14;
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
			this.chkAutoSelect.TabIndex = 11;
			this.chkAutoSelect.Text = "Auto Selected";
			this.chkAutoSelect.UseVisualStyleBackColor = true;
			this.chkAutoSelect.CheckedChanged += new System.EventHandler(this.AutoSelect_CheckedChanged);
			// 
			// txtQPLossPer
			// 
			this.errorProvider1.SetIconAlignment(this.txtQPLossPer, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
			this.txtQPLossPer.Location = new System.Drawing.Point(17, 86);
			this.txtQPLossPer.Name = "txtQPLossPer";
			this.txtQPLossPer.Size = new System.Drawing.Size(42, 20);
			this.txtQPLossPer.TabIndex = 7;
			this.txtQPLossPer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtQPLossPer.Validated += new System.EventHandler(this.txtPLossPer_Validated);
			this.txtQPLossPer.Validating += new System.ComponentModel.CancelEventHandler(this.txtPLossPer_Validating);
			// 
			// txtQMaxPloss
			// 
			this.errorProvider1.SetIconPadding(this.txtQMaxPloss, 25);
			this.txtQMaxPloss.Location = new System.Drawing.Point(133, 86);
			this.txtQMaxPloss.Name = "txtQMaxPloss";
			this.txtQMaxPloss.Size = new System.Drawing.Size(42, 20);
			this.txtQMaxPloss.TabIndex = 9;
			this.txtQMaxPloss.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtQMaxPloss.Validated += new System.EventHandler(this.txtQMaxPloss_Validated);
			this.txtQMaxPloss.Validating += new System.ComponentModel.CancelEventHandler(this.txtQMaxPloss_Validating);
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
			this.tableLayoutPanel1.Controls.Add(this.txtReqPreTime, 1, 3);
			this.tableLayoutPanel1.Controls.Add(label5, 0, 1);
			this.tableLayoutPanel1.Controls.Add(label4, 4, 6);
			this.tableLayoutPanel1.Controls.Add(this.PreFreq_box, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.txtQTurnOn, 3, 6);
			this.tableLayoutPanel1.Controls.Add(this.ActPreTime_box, 3, 3);
			this.tableLayoutPanel1.Controls.Add(label7, 0, 2);
			this.tableLayoutPanel1.Controls.Add(label3, 4, 5);
			this.tableLayoutPanel1.Controls.Add(this.RunFreq_box, 1, 2);
			this.tableLayoutPanel1.Controls.Add(label22, 4, 2);
			this.tableLayoutPanel1.Controls.Add(label11, 4, 1);
			this.tableLayoutPanel1.Controls.Add(label8, 2, 5);
			this.tableLayoutPanel1.Controls.Add(this.label35, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.label43, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.ActPreFreq_box, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.ActRunFreq_box, 3, 2);
			this.tableLayoutPanel1.Controls.Add(label2, 4, 3);
			this.tableLayoutPanel1.Controls.Add(label16, 0, 3);
			this.tableLayoutPanel1.Controls.Add(label1, 2, 1);
			this.tableLayoutPanel1.Controls.Add(label25, 2, 2);
			this.tableLayoutPanel1.Controls.Add(label44, 2, 3);
			this.tableLayoutPanel1.Controls.Add(label12, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.Cf_combo, 1, 4);
			this.tableLayoutPanel1.Controls.Add(label45, 2, 4);
			this.tableLayoutPanel1.Controls.Add(label15, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.txtReqQTurnOff, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.txtQTurnOff, 3, 5);
			this.tableLayoutPanel1.Controls.Add(label18, 1, 6);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(11, 19);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 7;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(276, 163);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// txtReqPreTime
			// 
			this.txtReqPreTime.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.errorProvider1.SetIconPadding(this.txtReqPreTime, 18);
			this.txtReqPreTime.Location = new System.Drawing.Point(108, 66);
			this.txtReqPreTime.Name = "txtReqPreTime";
			this.txtReqPreTime.Size = new System.Drawing.Size(49, 20);
			this.txtReqPreTime.TabIndex = 13;
			this.txtReqPreTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtReqPreTime.Validated += new System.EventHandler(this.txtReqPreTime_Validated);
			this.txtReqPreTime.Validating += new System.ComponentModel.CancelEventHandler(this.txtReqPreTime_Validating);
			// 
			// PreFreq_box
			// 
			this.PreFreq_box.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.PreFreq_box.Location = new System.Drawing.Point(108, 16);
			this.PreFreq_box.Name = "PreFreq_box";
			this.PreFreq_box.ReadOnly = true;
			this.PreFreq_box.Size = new System.Drawing.Size(49, 20);
			this.PreFreq_box.TabIndex = 3;
			this.PreFreq_box.TabStop = false;
			this.PreFreq_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtQTurnOn
			// 
			this.txtQTurnOn.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.txtQTurnOn.Location = new System.Drawing.Point(193, 141);
			this.txtQTurnOn.Name = "txtQTurnOn";
			this.txtQTurnOn.ReadOnly = true;
			this.txtQTurnOn.Size = new System.Drawing.Size(49, 20);
			this.txtQTurnOn.TabIndex = 26;
			this.txtQTurnOn.TabStop = false;
			this.txtQTurnOn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ActPreTime_box
			// 
			this.ActPreTime_box.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.ActPreTime_box.Location = new System.Drawing.Point(193, 66);
			this.ActPreTime_box.Name = "ActPreTime_box";
			this.ActPreTime_box.ReadOnly = true;
			this.ActPreTime_box.Size = new System.Drawing.Size(49, 20);
			this.ActPreTime_box.TabIndex = 15;
			this.ActPreTime_box.TabStop = false;
			this.ActPreTime_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// RunFreq_box
			// 
			this.RunFreq_box.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.RunFreq_box.Location = new System.Drawing.Point(108, 41);
			this.RunFreq_box.Name = "RunFreq_box";
			this.RunFreq_box.ReadOnly = true;
			this.RunFreq_box.Size = new System.Drawing.Size(49, 20);
			this.RunFreq_box.TabIndex = 8;
			this.RunFreq_box.TabStop = false;
			this.RunFreq_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label35
			// 
			this.label35.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label35.AutoSize = true;
			this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label35.Location = new System.Drawing.Point(120, 0);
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
			this.label43.Location = new System.Drawing.Point(203, 0);
			this.label43.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(42, 13);
			this.label43.TabIndex = 1;
			this.label43.Text = "actual";
			// 
			// ActPreFreq_box
			// 
			this.ActPreFreq_box.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.ActPreFreq_box.Location = new System.Drawing.Point(193, 16);
			this.ActPreFreq_box.Name = "ActPreFreq_box";
			this.ActPreFreq_box.ReadOnly = true;
			this.ActPreFreq_box.Size = new System.Drawing.Size(49, 20);
			this.ActPreFreq_box.TabIndex = 5;
			this.ActPreFreq_box.TabStop = false;
			this.ActPreFreq_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ActRunFreq_box
			// 
			this.ActRunFreq_box.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.ActRunFreq_box.Location = new System.Drawing.Point(193, 41);
			this.ActRunFreq_box.Name = "ActRunFreq_box";
			this.ActRunFreq_box.ReadOnly = true;
			this.ActRunFreq_box.Size = new System.Drawing.Size(49, 20);
			this.ActRunFreq_box.TabIndex = 10;
			this.ActRunFreq_box.TabStop = false;
			this.ActRunFreq_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// Cf_combo
			// 
			this.Cf_combo.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.Cf_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Cf_combo.FormattingEnabled = true;
			this.Cf_combo.Items.AddRange(new object[] {
            "390",
            "470",
            "560"});
			this.Cf_combo.Location = new System.Drawing.Point(108, 91);
			this.Cf_combo.Name = "Cf_combo";
			this.Cf_combo.Size = new System.Drawing.Size(49, 21);
			this.Cf_combo.TabIndex = 18;
			this.Cf_combo.SelectedIndexChanged += new System.EventHandler(this.Cf_combo_SelectedIndexChanged);
			// 
			// txtReqQTurnOff
			// 
			this.txtReqQTurnOff.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.errorProvider1.SetIconPadding(this.txtReqQTurnOff, 18);
			this.txtReqQTurnOff.Location = new System.Drawing.Point(108, 116);
			this.txtReqQTurnOff.Name = "txtReqQTurnOff";
			this.txtReqQTurnOff.Size = new System.Drawing.Size(49, 20);
			this.txtReqQTurnOff.TabIndex = 21;
			this.txtReqQTurnOff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtReqQTurnOff.Validated += new System.EventHandler(this.txtReqQTurnOff_Validated);
			this.txtReqQTurnOff.Validating += new System.ComponentModel.CancelEventHandler(this.txtReqQTurnOff_Validating);
			// 
			// txtQTurnOff
			// 
			this.txtQTurnOff.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.txtQTurnOff.Location = new System.Drawing.Point(193, 116);
			this.txtQTurnOff.Name = "txtQTurnOff";
			this.txtQTurnOff.ReadOnly = true;
			this.txtQTurnOff.Size = new System.Drawing.Size(49, 20);
			this.txtQTurnOff.TabIndex = 23;
			this.txtQTurnOff.TabStop = false;
			this.txtQTurnOff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// MainParts
			// 
			this.MainParts.Controls.Add(this.tableLayoutPanel2);
			this.MainParts.Location = new System.Drawing.Point(12, 216);
			this.MainParts.Name = "MainParts";
			this.MainParts.Size = new System.Drawing.Size(297, 103);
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
			this.tableLayoutPanel2.Controls.Add(this.Rign_box, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.Rpre_box, 1, 1);
			this.tableLayoutPanel2.Controls.Add(label36, 5, 0);
			this.tableLayoutPanel2.Controls.Add(label24, 0, 0);
			this.tableLayoutPanel2.Controls.Add(label41, 2, 0);
			this.tableLayoutPanel2.Controls.Add(label33, 2, 1);
			this.tableLayoutPanel2.Controls.Add(label34, 2, 2);
			this.tableLayoutPanel2.Controls.Add(label14, 0, 2);
			this.tableLayoutPanel2.Controls.Add(label20, 0, 1);
			this.tableLayoutPanel2.Controls.Add(label13, 3, 0);
			this.tableLayoutPanel2.Controls.Add(this.txtRgate, 4, 0);
			this.tableLayoutPanel2.Controls.Add(this.Cpre_box, 1, 0);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(11, 18);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 3;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(275, 76);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// Rign_box
			// 
			this.Rign_box.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.Rign_box.Location = new System.Drawing.Point(53, 53);
			this.Rign_box.Name = "Rign_box";
			this.Rign_box.ReadOnly = true;
			this.Rign_box.Size = new System.Drawing.Size(49, 20);
			this.Rign_box.TabIndex = 9;
			this.Rign_box.TabStop = false;
			this.Rign_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// Rpre_box
			// 
			this.Rpre_box.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.Rpre_box.Location = new System.Drawing.Point(53, 28);
			this.Rpre_box.Name = "Rpre_box";
			this.Rpre_box.ReadOnly = true;
			this.Rpre_box.Size = new System.Drawing.Size(49, 20);
			this.Rpre_box.TabIndex = 6;
			this.Rpre_box.TabStop = false;
			this.Rpre_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtRgate
			// 
			this.txtRgate.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.errorProvider1.SetIconAlignment(this.txtRgate, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
			this.txtRgate.Location = new System.Drawing.Point(192, 3);
			this.txtRgate.Name = "txtRgate";
			this.txtRgate.Size = new System.Drawing.Size(49, 20);
			this.txtRgate.TabIndex = 3;
			this.txtRgate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRgate.Validated += new System.EventHandler(this.txtRgate_Validated);
			this.txtRgate.Validating += new System.ComponentModel.CancelEventHandler(this.txtRgate_Validating);
			// 
			// Cpre_box
			// 
			this.Cpre_box.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.Cpre_box.Location = new System.Drawing.Point(53, 3);
			this.Cpre_box.Name = "Cpre_box";
			this.Cpre_box.ReadOnly = true;
			this.Cpre_box.Size = new System.Drawing.Size(49, 20);
			this.Cpre_box.TabIndex = 1;
			this.Cpre_box.TabStop = false;
			this.Cpre_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// errorProvider1
			// 
			this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
			this.errorProvider1.ContainerControl = this;
			// 
			// Req
			// 
			this.Req.Controls.Add(this.tableLayoutPanel1);
			this.Req.Location = new System.Drawing.Point(12, 12);
			this.Req.Name = "Req";
			this.Req.Size = new System.Drawing.Size(297, 194);
			this.Req.TabIndex = 0;
			this.Req.TabStop = false;
			this.Req.Text = "Dimensioning criteria";
			// 
			// L6574net_RefinementsForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(554, 372);
			this.Controls.Add(this.MainParts);
			this.Controls.Add(this.Req);
			this.Controls.Add(this.PMosSelection);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "L6574net_RefinementsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Switching Stage Refinements";
			this.Load += new System.EventHandler(this.RefinementsForm_Load);
			this.PMosSelection.ResumeLayout(false);
			this.PMosSelection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeatSink)).EndInit();
			this.tableLayoutPanelPMOS.ResumeLayout(false);
			this.tableLayoutPanelPMOS.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.MainParts.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.Req.ResumeLayout(false);
			this.Req.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void Show_PMos_Info()
		{
			// A null argument tells ShowPMosInfo that selection produced no device, so it shows
			// the auto-select failure text.
			ShowPMosInfo(m_net.IsNullPMOSSelected() ? null : m_net.Q );
		}

		/// <summary>
		/// Covers three cases. With no device, it clears the name and shows the auto-select
		/// failure. With a device for which GetPMosOP returns null, it shows the "not suitable"
		/// text. Otherwise it clears the error and fills the thermal boxes. In both failure cases
		/// the result boxes are blanked and the heat-sink row is hidden.
		/// </summary>
		private void ShowPMosInfo(PMOS pMos)
		{		
			PMosOP mosOp = null;
			if( null != pMos)
			{
				this.txtDevice.Text = pMos.Name;
				mosOp =  m_net.GetPMosOP(pMos);
			}
			else
			{
				this.txtDevice.Text = "";
			}

			if(null == mosOp)
			{
				if( null != pMos)
					this.errorProvider1.SetError(labelPmos,"Selected device is not suitable.\r\nChange the selection parameters:\r\n   - Operating Ambient Temperature (Ta)\r\n   - Maximum Allowed Operating Junction Temperature (TjMax)\r\n   - Maximum Allowed Power Loss (Pmax)\r\n\r\nOr try to select a different device!");
				else
					this.errorProvider1.SetError(labelPmos,"Unable to Automatically select a suitable device;\r\n\r\nPlease try to select one manually!");
				txtRtca.Text = "";
				txtTj.Text = "";					
				txtTc.Text = "";
				txtPq.Text = "";		
				ShowHeatSinkRow(false);
			}
			else
			{
				this.errorProvider1.SetError(labelPmos,System.String.Empty);
				// "{0,7:F2}" right-aligns to width 7 with two decimals, e.g. 85.456 becomes "
				// 85.46".
				this.txtRtca.Text = string.Format( "{0,7:F2}", mosOp.Rtca);
				this.txtTj.Text =   string.Format( "{0,7:F2}", mosOp.Tj );
				this.txtTc.Text =   string.Format( "{0,7:F2}", mosOp.Tc );
				// Pq is converted from W to mW to match labelPLossUnit; 0.35 becomes " 350".
				this.txtPq.Text =   string.Format( "{0,4:F0}", mosOp.Pq * 1000 );
				ShowHeatSinkRow( mosOp.UseDissipator );
			}
		}

		private void ShowHeatSinkRow( bool bShow )
		{
			// The Rtca label, value, unit and heat-sink picture form one row and are always shown
			// or hidden together.
			this.labelRtca.Visible = bShow;			
			this.txtRtca.Visible = bShow;
			this.labelRtcaUnit.Visible = bShow;
			this.pictureBoxHeatSink.Visible = bShow;
		}


		private void UpdatePMos()
		{
			// The clone must reselect the device first, because both display steps below read the
			// resulting Q and gate values.
			m_net.UpdatePMos();
			Show_PMos_Info();
			UpdateLinkedPMOSResults();
			// This runs after Show_PMos_Info; a failed selection replaces the message that method set
			// on labelPmos, otherwise that message stays.
			string errorMessage = m_net.IsNullPMOSSelected() ? "PMos selection failed." : errorProvider1.GetError(labelPmos);

			errorProvider1.SetError(labelPmos, errorMessage);
		}

		/// <summary>
		/// The gate resistance and the turn-off and turn-on times depend on the device and the gate
		/// resistor, so these boxes are refreshed whenever either changes.
		/// </summary>
		private void UpdateLinkedPMOSResults()
		{			
			txtRgate.Text = m_net.Rg.ToString(); 
			txtQTurnOff.Text = m_net.QTurnOff.ToString();
			txtQTurnOn.Text = m_net.QTurnOn.ToString();
		}
		
		private double PercPLossMax
		{
			get
			{
				// Converts the clone's loss limit in W into a percentage of lamp power, rounded to
				// 2 decimals: 0.5 W at 36 W gives 1.39. A zero PLamp gives Infinity or NaN under
				// double arithmetic.
				return  System.Math.Round((m_net.PMosSelDataProvider.PLossMax /m_net.PLamp) * 100,2);
			}
		}
		private double PLossMax
		{
			get
			{
				// The inverse of PercPLossMax, giving W rounded to 3 decimals: 1.39% of 36 W is
				// 0.5004, which rounds to 0.5.
				return System.Math.Round(m_net.PLamp *m_perQLossMax /100,3);
			}
		}
		/// <summary>
		/// Fills every box from the clone, then shows the current device. The percentage is derived
		/// from PLossMax here, so the mW box and the percent box start out consistent.
		/// </summary>
		private void RefinementsForm_Load(object sender, System.EventArgs e)
		{
			txtReqPreTime.Text = m_net.ReqPreheatingTime.ToString();
			txtReqQTurnOff.Text = m_net.ReqQTurnOff.ToString();

			PreFreq_box.Text = Math.Round(m_net.m_Fph,1).ToString();
			RunFreq_box.Text = Math.Round(m_net.m_Frun,1).ToString();
						
			ActPreTime_box.Text = Math.Round(m_net.PreheatingTime,1).ToString();
			ActPreFreq_box.Text = Math.Round(m_net.ActualPreheatingFreq,1).ToString();
			ActRunFreq_box.Text  = Math.Round(m_net.ActualRunFreq,1).ToString();
			
			txtQTurnOff.Text = m_net.QTurnOff.ToString();
			txtQTurnOn.Text = m_net.QTurnOn.ToString();

		    // The match is by string, so only Cf values whose text is "390", "470" or "560" select
		    // an item. Changing the selection fires Cf_combo_SelectedIndexChanged, which
		    // recomputes Rign and Rpre before the boxes below are filled.
		    Cf_combo.SelectedItem = m_net.Cf.ToString();
	

			// Setting Checked to true changes it from its initial false, which fires
			// AutoSelect_CheckedChanged and so UpdatePMos during Load.
			this.chkAutoSelect.Checked = m_net.AutoSelectPMOS; 
			this.txtTa.Text = m_net.PMosSelDataProvider.Ta.ToString();
			this.txtTjMax.Text = m_net.PMosSelDataProvider.TjMax.ToString();
		
			this.txtQMaxPloss.Text = Math.Round(m_net.PMosSelDataProvider.PLossMax * 1000).ToString();
			m_perQLossMax = PercPLossMax;
			this.txtQPLossPer.Text = m_perQLossMax.ToString();
			
			Cpre_box.Text = m_net.Cpre.ToString();
			Rpre_box.Text = m_net.Rpre.ToString();
			Rign_box.Text = m_net.Rign.ToString();
			txtRgate.Text = m_net.Rgh.ToString();
			
			Show_PMos_Info();		
		}

		private void Cf_combo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo text is the capacitance in pF; Rign and Rpre are recomputed from it, and
			// so are the actual frequencies.
			m_net.Cf = Convert.ToDouble((sender as ComboBox).Text);
			m_net.UpdateRign();
			m_net.UpdateRpre();
			Rign_box.Text = m_net.Rign.ToString();
			Rpre_box.Text = m_net.Rpre.ToString();

			ActPreFreq_box.Text = Math.Round(m_net.ActualPreheatingFreq,1).ToString();
			ActRunFreq_box.Text  = Math.Round(m_net.ActualRunFreq,1).ToString();
		}

		private void AutoSelect_CheckedChanged(object sender, System.EventArgs e)
		{
			// Toggling either way makes the clone reselect, so the displayed device and its
			// results follow immediately.
			m_net.AutoSelectPMOS = (sender as CheckBox).Checked;
			UpdatePMos();  
		}

		private void txtReqPreTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double val;
			string strEntry = (sender as  TextBox).Text;
			string error = "";
			// TryParse uses the current culture. Setting Cancel keeps focus in the box, so the
			// Validated handler only ever sees text that parsed and passed the range check.
			if ( !Double.TryParse( strEntry, out val ) )
			{
				e.Cancel = true; 
				error = "Please enter a Number!";
			}
			else if( 0.1 > val || 3 < val )
			{
				e.Cancel = true;
				error = "Preheating time must be between 0.1 and 3 seconds!";
			}

			// An empty string clears the error icon set by an earlier failed entry.
			errorProvider1.SetError(sender as Control,error);
		}

		private void txtReqPreTime_Validated(object sender, System.EventArgs e)
		{
			// The value is rounded to 0.1 s before comparing, e.g. 1.26 becomes 1.3. When it
			// changes, Cpre is recomputed and the box shows the rounded value.
			double temp = Math.Round( Convert.ToDouble(txtReqPreTime.Text ) , 1);
			if(m_net.ReqPreheatingTime != temp)
			{
				m_net.ReqPreheatingTime = temp;
				m_net.UpdateCpre();
				
				txtReqPreTime.Text = m_net.ReqPreheatingTime.ToString(); 
				ActPreTime_box.Text = Math.Round(m_net.PreheatingTime,1).ToString();
				Cpre_box.Text = m_net.Cpre.ToString();
			}				
		}

		private void txtReqQTurnOff_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double val;
			string strEntry = (sender as  TextBox).Text;
			string error = "";
			if ( !Double.TryParse( strEntry, out val ) )
			{
				e.Cancel = true; 
				error = "Please enter a Number!";
			}
			else if(  0 > val || 1000 < val )
			{
				e.Cancel = true;
				error = "Please enter a time between " + 0 + " and " + 1000+ " ns !";
			}
			
			errorProvider1.SetError(sender as Control,error);	
		}

		private void txtReqQTurnOff_Validated(object sender, System.EventArgs e)
		{
			// The value is rounded to whole ns. UpdateRg then derives the gate resistor from this
			// requirement before the linked boxes are refreshed.
			double temp = Math.Round(Convert.ToDouble(txtReqQTurnOff.Text),0);
			if(m_net.ReqQTurnOff != temp)
			{
				m_net.ReqQTurnOff = temp;
				m_net.UpdateRg();
				UpdateLinkedPMOSResults();
			}
		}

		private void txtRgate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double val;
			string strEntry = (sender as  TextBox).Text;
			string error = "";
			if ( !Double.TryParse( strEntry, out val ) )
			{
				e.Cancel = true; 
				error = "Please enter a Number!";
			}
			else if(  1 > val )
			{
				e.Cancel = true;
				error = "Please enter a resistance greater than 1 Ohm!";
			}
			
			errorProvider1.SetError(sender as Control,error);		
		}

		private void txtRgate_Validated(object sender, System.EventArgs e)
		{
			double temp = Math.Round( Convert.ToDouble(txtRgate.Text ) , 0);
			if(m_net.Rg != temp)
			{
				// This works in the opposite direction to txtReqQTurnOff: the resistor is set
				// directly, and the requirement is overwritten with the resulting turn-off time so
				// the two boxes agree.
				m_net.Rg = temp;					
				m_net.ReqQTurnOff = m_net.QTurnOff;
				txtReqQTurnOff.Text = m_net.ReqQTurnOff.ToString();
				UpdateLinkedPMOSResults();
			}
		}

		private void btnAdvanced_Click(object sender, System.EventArgs e)
		{
			// The table starts with the current device's name. On OK, the chosen name is looked up
			// in PmosDB.SortedPMos; List.Find returns null when no name matches.
			using( PMosTable dlg = new PMosTable() )
			{
				(dlg as PMosTable).FillTable( m_net.PMosSelDataProvider, m_net.Q.Name );
				if( DialogResult.OK == dlg.ShowDialog(this))
				{
					PMOS tempPMos = PMos.PmosDB.SortedPMos.Find( (PMOS aPMos)=>{ return dlg.Selected == aPMos.Name; } );
					// Q is assigned before the checkbox is cleared. Clearing it can fire
					// AutoSelect_CheckedChanged, whose UpdatePMos must see the manual pick.
					m_net.Q = tempPMos;
					chkAutoSelect.Checked = false;
					m_net.AutoSelectPMOS=false;					
					UpdatePMos();
				}	
			}   
		}

		private void Numeric_box_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double val;
			string strEntry = (sender as  TextBox).Text;
			string error = "";
			// This checks only that the text parses; no range applies.
			if ( !Double.TryParse( strEntry, out val ) )
			{
				e.Cancel = true; 
				error = "Please enter a Number!";
			}
			errorProvider1.SetError(sender as Control,error);		
		}

		private void txtTa_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double val;
			string strEntry = (sender as  TextBox).Text;
			string error = "";
			if ( !Double.TryParse( strEntry, out val ) )
			{
				e.Cancel = true; 
				error = "Please enter a Number!";
			}
			else if( 25 > val ||  m_net.PMosSelDataProvider.TjMax <= val )
			{
				e.Cancel = true;
				error = "Ambient Temperature must be between 25°C and Tjmax(" + m_net.PMosSelDataProvider.TjMax +"°C) excluded!";
			}			
			errorProvider1.SetError(sender as Control,error);		
		}

		private void txtTa_Validated(object sender, System.EventArgs e)
		{
			// The temperature is rounded to whole °C, and reselection runs only when it changes.
			double temp = Math.Round( Convert.ToDouble(txtTa.Text ) , 0);
			if(m_net.PMosSelDataProvider.Ta != temp)
			{
				m_net.PMosSelDataProvider.Ta = temp;
				UpdatePMos();
			}
		}

		private void txtPLossPer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double val;
			string strEntry = (sender as  TextBox).Text;
			string error = "";
			if ( !Double.TryParse( strEntry, out val ) )
			{
				e.Cancel = true; 
				error = "Please enter a Number!";
			}
			else if( 0 >= val ||  5 < val )
			{
				e.Cancel = true;
				error = "Percentage of PMOS Losses must be less than 5%!";
			}			
			errorProvider1.SetError(sender as Control,error);			
		}

		private void txtPLossPer_Validated(object sender, System.EventArgs e)
		{
			// The typed percentage is rounded to 2 decimals and turned into W through PLossMax.
			// The percent box is then rewritten from the rounded watts, e.g. 1.39% of 36 W gives
			// 500 mW and 1.39 again.
			double perc = Math.Round(Convert.ToDouble(txtQPLossPer.Text),2);
			if(m_perQLossMax != perc)
			{
				m_perQLossMax = perc;
				m_net.PMosSelDataProvider.PLossMax = PLossMax;

				this.txtQMaxPloss.Text = ( m_net.PMosSelDataProvider.PLossMax * 1000 ).ToString();
				this.txtQPLossPer.Text = PercPLossMax.ToString();
				
				UpdatePMos();
			}
		}

		private void txtTjMax_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double val;
			string strEntry = (sender as  TextBox).Text;
			string error = "";
			if ( !Double.TryParse( strEntry, out val ) )
			{
				e.Cancel = true; 
				error = "Please enter a Number!";
			}
			else if( m_net.PMosSelDataProvider.Ta >= val || 150 < val )
			{
				e.Cancel = true;
				error = "Max Junction Temperature must be between Ta ("+m_net.PMosSelDataProvider.Ta+"°C) excluded and 150°C";
			}			
			errorProvider1.SetError(sender as Control,error);		
		}

		private void txtTjMax_Validated(object sender, System.EventArgs e)
		{
			// This handler stores the text unrounded and reselects even when the value has not
			// changed.
			m_net.PMosSelDataProvider.TjMax = Convert.ToDouble((sender as  TextBox).Text);
			UpdatePMos();
		}

		private void txtQMaxPloss_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double val;
			string strEntry = (sender as  TextBox).Text;
			string error = "";
			if ( !Double.TryParse( strEntry, out val ) )
			{
				e.Cancel = true; 
				error = "Please enter a Number!";
			}
			else if(  0 > val || ( m_net.PLamp * 50 ) < val )
			{
				e.Cancel = true;
				error = "Please enter a power between " + 0 + " and " + ( m_net.PLamp * 50 ) + " mW !";
			}			
			errorProvider1.SetError(sender as Control,error);		
		}

		private void txtQMaxPloss_Validated(object sender, System.EventArgs e)
		{
			// The value is rounded to whole mW and stored in W. The percentage is then recomputed
			// from the stored watts so both boxes agree.
			double temp = Math.Round( Convert.ToDouble(txtQMaxPloss.Text ) , 0);
			if((m_net.PMosSelDataProvider.PLossMax * 1000) !=  temp)
			{
				m_net.PMosSelDataProvider.PLossMax = temp * 0.001 ;
				this.txtQMaxPloss.Text = temp.ToString();				
				m_perQLossMax = PercPLossMax;
				this.txtQPLossPer.Text = m_perQLossMax.ToString();				
				UpdatePMos();				
			}			
		}

		private void label22_Click(object sender, System.EventArgs e)
		{

		}
	}
}

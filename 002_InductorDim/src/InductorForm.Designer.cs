namespace InductorDim
{
    partial class InductorForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.coreName_label = new System.Windows.Forms.Label();
            this.Primary_label = new System.Windows.Forms.Label();
            this.L_box = new System.Windows.Forms.TextBox();
            this.Irms_box = new System.Windows.Forms.TextBox();
            this.Imax_box = new System.Windows.Forms.TextBox();
            this.Pcu_box = new System.Windows.Forms.TextBox();
            this.Ku_box = new System.Windows.Forms.TextBox();
            this.Bmax_box = new System.Windows.Forms.TextBox();
            this.SecondaryTN_textBox = new System.Windows.Forms.TextBox();
            this.SecondaryTn_label = new System.Windows.Forms.Label();
            this.Lgap_box = new System.Windows.Forms.TextBox();
            this.Awg_box = new System.Windows.Forms.TextBox();
            this.D_box = new System.Windows.Forms.TextBox();
            this.CurrentDensity_box = new System.Windows.Forms.TextBox();
            this.CoreName_combo = new System.Windows.Forms.ComboBox();
            this.Corefix_chk = new System.Windows.Forms.CheckBox();
            this.CoreSeries_combo = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.PrimaryTN_textBox = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label16 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label17 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label18 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label19 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label20 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label21 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label22 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label25 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(46, 17);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(13, 13);
            label4.TabIndex = 20;
            label4.Text = "L";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(33, 43);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(26, 13);
            label1.TabIndex = 22;
            label1.Text = "Irms";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(37, 69);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(22, 13);
            label2.TabIndex = 24;
            label2.Text = "Ipk";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(173, 17);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(48, 13);
            label3.TabIndex = 27;
            label3.Text = "Pcu max";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(201, 43);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(20, 13);
            label5.TabIndex = 29;
            label5.Text = "Ku";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(188, 69);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(33, 13);
            label6.TabIndex = 31;
            label6.Text = "Bmax";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(126, 4);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(23, 13);
            label9.TabIndex = 36;
            label9.Text = "mm";
            // 
            // label10
            // 
            label10.Anchor = System.Windows.Forms.AnchorStyles.Right;
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(48, 46);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(36, 13);
            label10.TabIndex = 38;
            label10.Text = "AWG:";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label10.Click += new System.EventHandler(this.label10_Click);
            // 
            // label11
            // 
            label11.Anchor = System.Windows.Forms.AnchorStyles.Right;
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            label11.Location = new System.Drawing.Point(152, 46);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(15, 13);
            label11.TabIndex = 40;
            label11.Text = "Ø";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            label12.Anchor = System.Windows.Forms.AnchorStyles.Right;
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(4, 67);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(80, 13);
            label12.TabIndex = 44;
            label12.Text = "Current density:";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(14, 22);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(36, 13);
            label16.TabIndex = 51;
            label16.Text = "Series";
            // 
            // label8
            // 
            label8.Anchor = System.Windows.Forms.AnchorStyles.Right;
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(50, 4);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(34, 13);
            label8.TabIndex = 36;
            label8.Text = "Lgap:";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(121, 17);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(23, 13);
            label17.TabIndex = 55;
            label17.Text = "mH";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(121, 43);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(14, 13);
            label18.TabIndex = 56;
            label18.Text = "A";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(281, 17);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(18, 13);
            label19.TabIndex = 56;
            label19.Text = "W";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(121, 69);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(14, 13);
            label20.TabIndex = 56;
            label20.Text = "A";
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(281, 69);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(22, 13);
            label21.TabIndex = 56;
            label21.Text = "mT";
            // 
            // label22
            // 
            label22.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(206, 46);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(23, 13);
            label22.TabIndex = 56;
            label22.Text = "mm";
            // 
            // label25
            // 
            label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(126, 67);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(41, 13);
            label25.TabIndex = 56;
            label25.Text = "A/mm2";
            // 
            // coreName_label
            // 
            this.coreName_label.AutoSize = true;
            this.coreName_label.Location = new System.Drawing.Point(14, 48);
            this.coreName_label.Name = "coreName_label";
            this.coreName_label.Size = new System.Drawing.Size(35, 13);
            this.coreName_label.TabIndex = 32;
            this.coreName_label.Text = "Name";
            // 
            // Primary_label
            // 
            this.Primary_label.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.Primary_label.AutoSize = true;
            this.Primary_label.Location = new System.Drawing.Point(60, 25);
            this.Primary_label.Name = "Primary_label";
            this.Primary_label.Size = new System.Drawing.Size(24, 13);
            this.Primary_label.TabIndex = 34;
            this.Primary_label.Text = "N1:";
            this.Primary_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // L_box
            // 
            this.L_box.Enabled = false;
            this.L_box.Location = new System.Drawing.Point(61, 14);
            this.L_box.Name = "L_box";
            this.L_box.ReadOnly = true;
            this.L_box.Size = new System.Drawing.Size(54, 20);
            this.L_box.TabIndex = 1;
            this.L_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.L_box.Validated += new System.EventHandler(this.On_Input_Validated);
            // 
            // Irms_box
            // 
            this.Irms_box.Enabled = false;
            this.Irms_box.Location = new System.Drawing.Point(61, 40);
            this.Irms_box.Name = "Irms_box";
            this.Irms_box.ReadOnly = true;
            this.Irms_box.Size = new System.Drawing.Size(54, 20);
            this.Irms_box.TabIndex = 1;
            this.Irms_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Irms_box.Validated += new System.EventHandler(this.On_Input_Validated);
            // 
            // Imax_box
            // 
            this.Imax_box.Enabled = false;
            this.Imax_box.Location = new System.Drawing.Point(61, 66);
            this.Imax_box.Name = "Imax_box";
            this.Imax_box.ReadOnly = true;
            this.Imax_box.Size = new System.Drawing.Size(54, 20);
            this.Imax_box.TabIndex = 2;
            this.Imax_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Imax_box.Validated += new System.EventHandler(this.On_Input_Validated);
            // 
            // Pcu_box
            // 
            this.Pcu_box.AcceptsReturn = true;
            this.errorProvider1.SetIconPadding(this.Pcu_box, -8);
            this.Pcu_box.Location = new System.Drawing.Point(223, 14);
            this.Pcu_box.Name = "Pcu_box";
            this.Pcu_box.Size = new System.Drawing.Size(54, 20);
            this.Pcu_box.TabIndex = 3;
            this.Pcu_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Pcu_box.Validated += new System.EventHandler(this.On_Input_Validated);
            this.Pcu_box.Validating += new System.ComponentModel.CancelEventHandler(this.Number_box_Validating);
            // 
            // Ku_box
            // 
            this.Ku_box.AcceptsReturn = true;
            this.errorProvider1.SetIconAlignment(this.Ku_box, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.Ku_box.Location = new System.Drawing.Point(223, 40);
            this.Ku_box.Name = "Ku_box";
            this.Ku_box.Size = new System.Drawing.Size(54, 20);
            this.Ku_box.TabIndex = 4;
            this.Ku_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Ku_box.Validated += new System.EventHandler(this.On_Input_Validated);
            this.Ku_box.Validating += new System.ComponentModel.CancelEventHandler(this.Ku_box_Validating);
            // 
            // Bmax_box
            // 
            this.Bmax_box.AcceptsReturn = true;
            this.errorProvider1.SetIconAlignment(this.Bmax_box, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.errorProvider1.SetIconPadding(this.Bmax_box, 25);
            this.Bmax_box.Location = new System.Drawing.Point(223, 66);
            this.Bmax_box.Name = "Bmax_box";
            this.Bmax_box.Size = new System.Drawing.Size(54, 20);
            this.Bmax_box.TabIndex = 5;
            this.Bmax_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Bmax_box.Validated += new System.EventHandler(this.On_Input_Validated);
            this.Bmax_box.Validating += new System.ComponentModel.CancelEventHandler(this.Bmax_box_Validating);
            // 
            // SecondaryTN_textBox
            // 
            this.SecondaryTN_textBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.SecondaryTN_textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SecondaryTN_textBox.Location = new System.Drawing.Point(173, 25);
            this.SecondaryTN_textBox.Name = "SecondaryTN_textBox";
            this.SecondaryTN_textBox.ReadOnly = true;
            this.SecondaryTN_textBox.Size = new System.Drawing.Size(27, 13);
            this.SecondaryTN_textBox.TabIndex = 7;
            this.SecondaryTN_textBox.TabStop = false;
            this.SecondaryTN_textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SecondaryTn_label
            // 
            this.SecondaryTn_label.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.SecondaryTn_label.AutoSize = true;
            this.SecondaryTn_label.Location = new System.Drawing.Point(143, 25);
            this.SecondaryTn_label.Name = "SecondaryTn_label";
            this.SecondaryTn_label.Size = new System.Drawing.Size(24, 13);
            this.SecondaryTn_label.TabIndex = 34;
            this.SecondaryTn_label.Text = "N2:";
            this.SecondaryTn_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lgap_box
            // 
            this.Lgap_box.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Lgap_box.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Lgap_box.Location = new System.Drawing.Point(90, 4);
            this.Lgap_box.Name = "Lgap_box";
            this.Lgap_box.ReadOnly = true;
            this.Lgap_box.Size = new System.Drawing.Size(30, 13);
            this.Lgap_box.TabIndex = 6;
            this.Lgap_box.TabStop = false;
            this.Lgap_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Awg_box
            // 
            this.Awg_box.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Awg_box.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.errorProvider1.SetIconAlignment(this.Awg_box, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.Awg_box.Location = new System.Drawing.Point(90, 46);
            this.Awg_box.Name = "Awg_box";
            this.Awg_box.ReadOnly = true;
            this.Awg_box.Size = new System.Drawing.Size(30, 13);
            this.Awg_box.TabIndex = 10;
            this.Awg_box.TabStop = false;
            this.Awg_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // D_box
            // 
            this.D_box.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.D_box.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.D_box.Location = new System.Drawing.Point(173, 46);
            this.D_box.Name = "D_box";
            this.D_box.ReadOnly = true;
            this.D_box.Size = new System.Drawing.Size(27, 13);
            this.D_box.TabIndex = 12;
            this.D_box.TabStop = false;
            this.D_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CurrentDensity_box
            // 
            this.CurrentDensity_box.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.CurrentDensity_box.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CurrentDensity_box.Location = new System.Drawing.Point(90, 67);
            this.CurrentDensity_box.Name = "CurrentDensity_box";
            this.CurrentDensity_box.ReadOnly = true;
            this.CurrentDensity_box.Size = new System.Drawing.Size(30, 13);
            this.CurrentDensity_box.TabIndex = 8;
            this.CurrentDensity_box.TabStop = false;
            this.CurrentDensity_box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CoreName_combo
            // 
            this.CoreName_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CoreName_combo.FormattingEnabled = true;
            this.CoreName_combo.Location = new System.Drawing.Point(56, 44);
            this.CoreName_combo.Name = "CoreName_combo";
            this.CoreName_combo.Size = new System.Drawing.Size(89, 21);
            this.CoreName_combo.TabIndex = 2;
            this.CoreName_combo.SelectionChangeCommitted += new System.EventHandler(this.CoreName_combo_SelectedIndexChanged);
            // 
            // Corefix_chk
            // 
            this.Corefix_chk.AutoSize = true;
            this.Corefix_chk.Location = new System.Drawing.Point(151, 46);
            this.Corefix_chk.Name = "Corefix_chk";
            this.Corefix_chk.Size = new System.Drawing.Size(93, 17);
            this.Corefix_chk.TabIndex = 0;
            this.Corefix_chk.Text = "Auto Selected";
            this.Corefix_chk.UseVisualStyleBackColor = true;
            this.Corefix_chk.CheckedChanged += new System.EventHandler(this.Corefix_chk_CheckedChanged);
            // 
            // CoreSeries_combo
            // 
            this.CoreSeries_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.CoreSeries_combo, "onErrorTxt");
            this.CoreSeries_combo.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.CoreSeries_combo, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.CoreSeries_combo.Location = new System.Drawing.Point(56, 18);
            this.CoreSeries_combo.Name = "CoreSeries_combo";
            this.CoreSeries_combo.Size = new System.Drawing.Size(89, 21);
            this.CoreSeries_combo.TabIndex = 1;
            this.CoreSeries_combo.SelectionChangeCommitted += new System.EventHandler(this.CoreSeries_combo_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Corefix_chk);
            this.groupBox1.Controls.Add(this.CoreName_combo);
            this.groupBox1.Controls.Add(label16);
            this.groupBox1.Controls.Add(this.CoreSeries_combo);
            this.groupBox1.Controls.Add(this.coreName_label);
            this.groupBox1.Location = new System.Drawing.Point(31, 96);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(285, 74);
            this.groupBox1.TabIndex = 52;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Core";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(160, 320);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 53;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(241, 320);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 54;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // PrimaryTN_textBox
            // 
            this.PrimaryTN_textBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.PrimaryTN_textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PrimaryTN_textBox.Location = new System.Drawing.Point(90, 25);
            this.PrimaryTN_textBox.Name = "PrimaryTN_textBox";
            this.PrimaryTN_textBox.ReadOnly = true;
            this.PrimaryTN_textBox.Size = new System.Drawing.Size(30, 13);
            this.PrimaryTN_textBox.TabIndex = 7;
            this.PrimaryTN_textBox.TabStop = false;
            this.PrimaryTN_textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.RightToLeft = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(label8, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.PrimaryTN_textBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.Primary_label, 0, 1);
            this.tableLayoutPanel1.Controls.Add(label10, 0, 2);
            this.tableLayoutPanel1.Controls.Add(label12, 0, 3);
            this.tableLayoutPanel1.Controls.Add(label25, 2, 3);
            this.tableLayoutPanel1.Controls.Add(label9, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.CurrentDensity_box, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.Lgap_box, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.Awg_box, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.SecondaryTn_label, 2, 1);
            this.tableLayoutPanel1.Controls.Add(label11, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.D_box, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.SecondaryTN_textBox, 3, 1);
            this.tableLayoutPanel1.Controls.Add(label22, 4, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(239, 85);
            this.tableLayoutPanel1.TabIndex = 57;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Location = new System.Drawing.Point(31, 183);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(285, 120);
            this.groupBox2.TabIndex = 58;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Parameters";
            // 
            // InductorForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(349, 355);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(label20);
            this.Controls.Add(label21);
            this.Controls.Add(label19);
            this.Controls.Add(label18);
            this.Controls.Add(label17);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(label6);
            this.Controls.Add(this.Bmax_box);
            this.Controls.Add(label5);
            this.Controls.Add(this.Ku_box);
            this.Controls.Add(label3);
            this.Controls.Add(this.Pcu_box);
            this.Controls.Add(this.Imax_box);
            this.Controls.Add(label2);
            this.Controls.Add(this.Irms_box);
            this.Controls.Add(label1);
            this.Controls.Add(this.L_box);
            this.Controls.Add(label4);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InductorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Inductor Design";
            this.Load += new System.EventHandler(this.InductorForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox L_box;
        private System.Windows.Forms.TextBox Irms_box;
        private System.Windows.Forms.TextBox Imax_box;
        private System.Windows.Forms.TextBox Pcu_box;
        private System.Windows.Forms.TextBox Ku_box;
        private System.Windows.Forms.TextBox Bmax_box;
        private System.Windows.Forms.TextBox SecondaryTN_textBox;
        private System.Windows.Forms.Label SecondaryTn_label;
        private System.Windows.Forms.TextBox Lgap_box;
        private System.Windows.Forms.TextBox Awg_box;
        private System.Windows.Forms.TextBox D_box;
        private System.Windows.Forms.TextBox CurrentDensity_box;
        private System.Windows.Forms.ComboBox CoreName_combo;
        private System.Windows.Forms.ComboBox CoreSeries_combo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox PrimaryTN_textBox;
        private System.Windows.Forms.CheckBox Corefix_chk;
        private System.Windows.Forms.Label Primary_label;
        private System.Windows.Forms.Label coreName_label;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}

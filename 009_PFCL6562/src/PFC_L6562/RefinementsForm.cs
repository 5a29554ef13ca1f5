/*
 * Builds a dialog of labelled rows for the L6562 PFC stage: requirement inputs, computed results,
 * a boost diode list and a MOSFET picker. Each row adds a refresh delegate to m_refresh.
 * RefreshValues runs these delegates after the constructor, after each accepted input and after a
 * diode or MOSFET change, so every box shows the clone's current values. Input boxes check their
 * text on Validating against bounds read at that moment, and a failed check cancels validation.
 * The Cancel button does not cause validation, so the dialog can close while a box holds a bad
 * value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HelpServices;

namespace PFC_L6562
{
    /// <summary>
    /// Refinements of the L6562 PFC stage. The requirements are edited on a clone of the design,
    /// within the bounds the design allows, and every value is read again from the clone after
    /// each edit. The caller reads the edited design through pfc after OK.
    /// </summary>
    public class RefinementsForm : Form
    {
        protected PFCInputStage m_pfc;

        protected Label LblCoutRipple = new Label();
        protected Label LblQTurnOff = new Label();
        protected Label LblLboost = new Label();
        protected Label LblDboost = new Label();
        protected Label LblCout = new Label();
        protected Label LblRi1 = new Label();
        protected Label LblRi3 = new Label();
        protected Label LblRo1 = new Label();
        protected Label LblRo3 = new Label();
        protected Label LblRq1 = new Label();
        protected Label LblRs = new Label();

        TableLayoutPanel m_table = new TableLayoutPanel();
        ErrorProvider m_error = new ErrorProvider();
        ComboBox m_diode = new ComboBox();
        TextBox m_device = new TextBox();
        PictureBox m_heatSink = new PictureBox();
        ToolTip m_toolTip = new ToolTip();
        // Each entry reads one shown value again from the clone.
        List<MethodInvoker> m_refresh = new List<MethodInvoker>();

        public RefinementsForm(PFCInputStage pfc)
        {
            // Every edit in this form goes to this clone.
            m_pfc = (PFCInputStage)pfc.Clone();
            InitializeComponent();
            HelpAssistant.AssociateHelp(this, "sources/Help_SolutionExplorer.htm");
            // Runs once all rows and their refresh delegates exist, to fill every box.
            RefreshValues();
        }

        public PFCInputStage pfc
        {
            get { return m_pfc; }
        }

        /// <summary>
        /// Ri1 as shown, in kilo-ohm.
        /// </summary>
        protected virtual double Rh_id_1
        {
            // m_pfc holds ohms, and 0.001 turns them into kilo-ohm: 1.5e6 shows as 1500.
            get { return m_pfc.Rh_id_1 * 0.001; }
        }

        /// <summary>
        /// Ro1 as shown, in kilo-ohm.
        /// </summary>
        protected virtual double Rh_od_1
        {
            get { return m_pfc.Rh_od_1 * 0.001; }
        }

        /// <summary>
        /// Rows appear in call order, with inputs first, then outputs, diode, MOSFET, heat sink and
        /// buttons. Unit conversions live in the lambdas, both ways: 65 kHz typed in the box is
        /// stored as 65000, and a ripple of 3 % is stored as 0.03.
        /// </summary>
        void InitializeComponent()
        {
            Text = "PFC Refinements";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Icon = Properties.Resources.SchematicIcon;

            m_table.ColumnCount = 3;
            m_table.AutoSize = true;
            m_table.Dock = DockStyle.Fill;
            m_table.Padding = new Padding(8);

            AddInput(new Label(), "Output voltage", "V", () => m_pfc.ReqVout, v => m_pfc.ReqVout = v,
                () => m_pfc.ReqVoutMin, () => m_pfc.ReqVoutMax);
            AddInput(new Label(), "Output voltage ripple", "%", () => m_pfc.ReqVoutRipplePer * 100, v => m_pfc.ReqVoutRipplePer = v / 100,
                () => PFCInputStage.ReqVoutRipplePerMin * 100, () => PFCInputStage.ReqVoutRipplePerMax * 100);
            AddInput(new Label(), "Input voltage ripple", "%", () => m_pfc.ReqVinRipplePer * 100, v => m_pfc.ReqVinRipplePer = v / 100,
                () => PFCInputStage.ReqVinRipplePerMin * 100, () => PFCInputStage.ReqVinRipplePerMax * 100);
            AddInput(new Label(), "Minimum switching frequency", "kHz", () => m_pfc.ReqFswMin / 1000, v => m_pfc.ReqFswMin = v * 1000,
                () => PFCInputStage.ReqFswMinMin / 1000, () => PFCInputStage.ReqFswMinMax / 1000);
            AddInput(new Label(), "Overvoltage", "V", () => m_pfc.ReqVoutOv, v => m_pfc.ReqVoutOv = v,
                () => m_pfc.ReqVoutOvMin, () => m_pfc.ReqVoutOvMax);
            AddInput(LblQTurnOff, "Q1 Turn Off", "ns", () => m_pfc.ReqQTurnOff * 1e9, v => m_pfc.ReqQTurnOff = v * 1e-9,
                () => m_pfc.QTurnOffMin * 1e9, () => m_pfc.QTurnOffMax * 1e9);
            AddInput(LblRs, "Rs", "Ω", () => m_pfc.Rs, v => m_pfc.Rs = v, () => double.Epsilon, () => double.MaxValue);

            AddOutput(new Label(), "Vout", "V", () => m_pfc.Vout);
            AddOutput(LblCoutRipple, "Cout voltage ripple", "V", () => m_pfc.VoutRipple);
            AddOutput(LblCout, "Cout", "μF", () => m_pfc.Cout * 1e6);
            AddOutput(new Label(), "Cin", "nF", () => m_pfc.Cin * 1e9);
            AddOutput(LblLboost, "Lboost", "mH", () => m_pfc.LBoost * 1e3);
            AddOutput(LblRi1, "Ri1", "kΩ", () => Rh_id_1);
            AddOutput(LblRi3, "Ri3", "kΩ", () => m_pfc.Rl_id * 0.001);
            AddOutput(LblRo1, "Ro1", "kΩ", () => Rh_od_1);
            AddOutput(LblRo3, "Ro3", "kΩ", () => m_pfc.Rl_od * 0.001);
            AddOutput(LblRq1, "Rq1", "Ω", () => m_pfc.Rg);

            m_diode.DropDownStyle = ComboBoxStyle.DropDownList;
            m_diode.Items.AddRange(DiodeDB.items);
            m_diode.DisplayMember = "Name";
            m_diode.SelectedItem = m_pfc.BoostDiode;
            m_diode.SelectionChangeCommitted += delegate { m_pfc.BoostDiode = (Diode)m_diode.SelectedItem; RefreshValues(); };
            AddRow(LblDboost, "Dboost", m_diode, null);

            m_device.ReadOnly = true;
            m_device.Width = 200;
            Button custom = new Button();
            custom.Text = "Custom...";
            custom.Click += new EventHandler(btnCustom_Click);
            AddRow(new Label(), "MOSFET", m_device, custom);
            m_heatSink.Image = Properties.Resources.HeatSink_33x33;
            m_heatSink.SizeMode = PictureBoxSizeMode.AutoSize;
            m_refresh.Add(delegate
            {
                m_device.Text = m_pfc.Q.Name;
                PMosOP op = m_pfc.PMosOP;
                m_heatSink.Visible = op != null && op.UseDissipator;
                m_toolTip.SetToolTip(m_device, m_pfc.PMosRating);
            });
            AddRow(new Label(), "", m_heatSink, null);

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.CausesValidation = false;
            AddRow(new Label(), "", ok, cancel);
            AcceptButton = ok;
            CancelButton = cancel;

            Controls.Add(m_table);
        }

        void AddRow(Label label, string caption, Control value, Control unit)
        {
            label.Text = caption;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            // Each control has its own cell, so a hidden one does not shift the others.
            int row = m_table.RowCount++;
            m_table.Controls.Add(label, 0, row);
            m_table.Controls.Add(value, 1, row);
            if (unit != null)
                m_table.Controls.Add(unit, 2, row);
        }

        TextBox AddOutput(Label label, string caption, string unit, Func<double> value)
        {
            TextBox box = new TextBox();
            box.ReadOnly = true;
            box.TextAlign = HorizontalAlignment.Right;
            Label unitLabel = new Label();
            unitLabel.Text = unit;
            unitLabel.AutoSize = true;
            unitLabel.Anchor = AnchorStyles.Left;
            AddRow(label, caption, box, unitLabel);
            // Values are shown rounded to 3 decimals, so 0.12345 shows as 0.123.
            m_refresh.Add(delegate { box.Text = Math.Round(value(), 3).ToString(); });
            return box;
        }

        /// <summary>
        /// A value outside [min, max] is refused and stays in the box until it is corrected.
        /// </summary>
        void AddInput(Label label, string caption, string unit, Func<double> value, Action<double> set, Func<double> min, Func<double> max)
        {
            // An input starts as an output row, so it also gets a refresh delegate that rewrites
            // its text after every edit.
            TextBox box = AddOutput(label, caption, unit, value);
            box.ReadOnly = false;
            box.Validating += delegate(object sender, CancelEventArgs e)
            {
                double v;
                // Parsing uses the current culture's number format.
                if (!double.TryParse(box.Text, out v))
                    m_error.SetError(box, "Please enter a Number!");
                else if (v < Math.Round(min(), 3) || v > Math.Round(max(), 3))
                    m_error.SetError(box, string.Format("Value must be between {0} and {1}", Math.Round(min(), 3), Math.Round(max(), 3)));
                else
                {
                    m_error.SetError(box, "");
                    // The check compares against the value as shown, so leaving an untouched box
                    // does not store the rounded figure. A stored 12.3456 shows as 12.346 and is
                    // left as it is.
                    if (v != Math.Round(value(), 3))
                        set(v);
                    // Runs for any accepted value, changed or not, so dependent outputs and the
                    // bounds' effects show at once.
                    RefreshValues();
                    return;
                }
                // Reached only on a parse or range error. Cancelling keeps the focus in the box
                // and leaves the error icon set.
                e.Cancel = true;
            };
        }

        void RefreshValues()
        {
            foreach (MethodInvoker refresh in m_refresh)
                refresh();
        }

        void btnCustom_Click(object sender, EventArgs e)
        {
            using (PMos.PMosTable dlg = new PMos.PMosTable())
            {
                dlg.FillTable(m_pfc, m_pfc.Q.Name);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // List.Find returns the first entry whose Name equals the selected name, or
                    // null if none matches.
                    PMos.PMOS pMos = PMos.PmosDB.SortedPMos.Find(
                        delegate(PMos.PMOS pmos) { return dlg.Selected == pmos.Name; });
                    m_pfc.AutoSelectPMOS = false;
                    m_pfc.Q = pMos;
                    RefreshValues();
                }
            }
        }
    }
}

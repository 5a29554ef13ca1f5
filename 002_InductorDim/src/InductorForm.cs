/*
 * A dialog for editing an inductor design held in m_Ind, whose L, Irms and Ipk are displayed but
 * cannot be edited. The user edits Pcu max, Ku and Bmax and picks a ferrite series and core, and
 * the dialog shows the turns, air gap, wire gauge, wire diameter and current density read back
 * from the design. Each number box is checked in its Validating handler; only when that passes
 * does Validated store the values and call UpdateData, which refreshes the outputs and enables or
 * disables OK. Both core combos raise their handlers on SelectionChangeCommitted, so only user
 * picks trigger them, and code that sets a selection itself also assigns m_Ind.Core.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace InductorDim
{
    public partial class InductorForm : Form
    {
        /// <summary>
        /// Working design that every handler reads and writes; callers read the result through Ind
        /// after the dialog closes.
        /// </summary>
        private InductorDesign m_Ind;
        public InductorDesign Ind { get { return m_Ind; } }

        public InductorForm(InductorDesign ind)
        {
            InitializeComponent();
            // Edits go to the object returned by Clone, not to the instance the caller passed in.
            m_Ind = (InductorDesign) ind.Clone();
        }

        private void InductorForm_Load(object sender, EventArgs e)
        {
            // Values are rounded for display only: L to 2 decimals, currents and Pcu to 3, Ku to
            // 2, Bmax to whole mT.
            L_box.Text = Math.Round(m_Ind.L, 2).ToString();
            Irms_box.Text = Math.Round(m_Ind.Irms, 3).ToString();
            Imax_box.Text = Math.Round(m_Ind.Ipk, 3).ToString();
            Pcu_box.Text = Math.Round(m_Ind.PcuMax, 3).ToString();
            Ku_box.Text = Math.Round(m_Ind.Ku, 2).ToString();
            Bmax_box.Text = Math.Round(m_Ind.Bmax, 0).ToString();
            // A zero N2_Ratio is treated as a single winding, so the N2 field is hidden and the N1
            // label becomes plain N.
            if (m_Ind.N2_Ratio == 0)
            { 
                SecondaryTN_textBox.Visible = false; 
                SecondaryTn_label.Visible = false; 
                Primary_label.Text = "N"; 
            }
            // The series list is filled before its SelectedItem is set, so the stored series can
            // be matched.
            InitSeries();

            Corefix_chk.Checked = m_Ind.AutoSelection;
            CoreSeries_combo.SelectedItem = m_Ind.Serie;
            m_Ind.CoreItems= FerriteDB.GetFerriteList(m_Ind.Serie);
            // DisplayMember is set before DataSource so the list shows each core's Name.
            CoreName_combo.DisplayMember = "Name";
            CoreName_combo.DataSource = m_Ind.CoreItems;
            CoreName_combo.SelectedItem = m_Ind.Core;
            
            UpdateData();
        }

        private void InitSeries()
        {
 	        List<string> list = new List<string>();
            FerriteDB.FillFerriteSeries(list);
            CoreSeries_combo.Items.Add("All");
            foreach (string s in list)
            {
                CoreSeries_combo.Items.Add(s);
            }
        }


        /// <summary>
        /// Re-reads all three editable boxes, not just the sender, and rounds them: Ku 0.456
        /// becomes 0.46, and Bmax 250.5 becomes 250 because Math.Round rounds halves to even.
        /// </summary>
        private void On_Input_Validated(object sender, EventArgs e)
        {
            m_Ind.Ku = Math.Round(System.Convert.ToDouble(Ku_box.Text),2);
            m_Ind.PcuMax = Math.Round(System.Convert.ToDouble(Pcu_box.Text), 2);
            m_Ind.Bmax = Math.Round(System.Convert.ToDouble(Bmax_box.Text), 0);
            
            // Shows whatever m_Ind.Core returns after the new values are stored.
            CoreName_combo.SelectedItem = m_Ind.Core;
            UpdateData();
        }

        /// <summary>
        /// With no core, OK is disabled, the series combo is flagged and all outputs are cleared.
        /// Otherwise OK stays enabled unless the winding's Aw exceeds Aw_Max.
        /// </summary>
        private void UpdateData()
        {
            if (m_Ind.Core == null)
            {
                btnOK.Enabled = false;
                errorProvider1.SetError(CoreSeries_combo, "Please, select a different Serie!");
                PrimaryTN_textBox.Text = "";
                SecondaryTN_textBox.Text = "";
                Lgap_box.Text = "";
                CurrentDensity_box.Text = "";
                Awg_box.Text = "";
                D_box.Text = "";
                return;
            }
            errorProvider1.SetError(CoreSeries_combo, "");
            btnOK.Enabled = true;
            PrimaryTN_textBox.Text = m_Ind.N1.ToString();
            SecondaryTN_textBox.Text = m_Ind.N2.ToString();
            Lgap_box.Text = Math.Round(m_Ind.lg, 2).ToString(); 
            Awg_box.Text = m_Ind.Winding.AWG.ToString();
            D_box.Text = Math.Round(m_Ind.Winding.d, 3).ToString();
            CurrentDensity_box.Text = Math.Round(m_Ind.CurrentDensity,2).ToString();
            if (m_Ind.Winding.Aw > m_Ind.Aw_Max)
            {
                errorProvider1.SetError(Awg_box, "wire diameters too small! AWG should be more than 40");
                btnOK.Enabled = false;
                return;
            }
            errorProvider1.SetError(Awg_box, "");
            btnOK.Enabled = true;
        }

        private void CoreName_combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            m_Ind.Core = (FerriteCore)combo.SelectedItem;
            UpdateData();
        }

        private void Bmax_box_Validating(object sender, CancelEventArgs e)
        {
            string str = (sender as TextBox).Text;
            if (!IsNumeric(str))
            {
                e.Cancel = true;
                errorProvider1.SetError(sender as Control, "Please enter a Number!");
            }
            else if (m_Ind.Core != null && Math.Round(System.Convert.ToDouble(Bmax_box.Text), 0) > m_Ind.Core.Bsat)
            {
                e.Cancel = true;
                // Placeholder {1} is the typed text and {0} is the core's Bsat.
                errorProvider1.SetError(sender as Control, string.Format("Core maximum flux density {1} mT, causes saturation of core.\nMax value allowed: {0} mT", m_Ind.Core.Bsat, Bmax_box.Text));
            }
            else
            {
                e.Cancel = false;
                errorProvider1.SetError(sender as Control, "");
            }
       }

        private void CoreSeries_combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            CoreName_combo.SelectedIndex = -1;
            string strSerie = (string)combo.SelectedItem;
            m_Ind.Serie = strSerie;
            m_Ind.CoreItems = FerriteDB.GetFerriteList(strSerie);
            CoreName_combo.DataSource = m_Ind.CoreItems;
            // In auto mode the design's own core is shown. Otherwise the first core in the new
            // list is taken; setting SelectedIndex in code does not raise
            // SelectionChangeCommitted, so m_Ind.Core is assigned here directly.
            if (Corefix_chk.Checked)
                CoreName_combo.SelectedItem = m_Ind.Core;
            else
            {
                CoreName_combo.SelectedIndex = 0;
                m_Ind.Core = CoreName_combo.SelectedItem as FerriteCore;
            }
            UpdateData();
        }


        /// <summary>
        /// The dialog closes through the button's DialogResult; UpdateData controls whether the
        /// button is enabled.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
           
        }

        private void Number_box_Validating(object sender, CancelEventArgs e)
        {
            string str = (sender as TextBox).Text;
            if (!IsNumeric(str))
            {
                e.Cancel = true;
                errorProvider1.SetError(sender as Control, "Please enter a Number!");
            }
            else
            {
                e.Cancel = false;
                errorProvider1.SetError(sender as Control, "");
            }
        }

        private bool IsNumeric(string str)
        {
            double val;
            return Double.TryParse(str, out val);
        }

        private void Corefix_chk_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            // Checking locks the core combo to the design's core. Unchecking takes whatever the
            // combo shows, and if nothing is selected Core becomes null and OK is disabled.
            if (chk.Checked)
            {
                CoreName_combo.Enabled = false;
                m_Ind.AutoSelection = true;
                CoreName_combo.SelectedItem = m_Ind.Core;
            }
            else
            {
                CoreName_combo.Enabled = true;
                m_Ind.Core = CoreName_combo.SelectedItem as FerriteCore;
            }
            UpdateData();
        }

        private void Ku_box_Validating(object sender, CancelEventArgs e)
        {
            string str = (sender as TextBox).Text;
            double val;
            if (!(double.TryParse(str, out val)))
            {
                e.Cancel = true;
                errorProvider1.SetError(sender as Control, "Please enter a Number!");
            }

            else if (val <= 0 || val >= 1)
            {
                e.Cancel = true;
                errorProvider1.SetError(sender as Control, "Value must be comprised between 0 excluded and 1");
            }
            else
            {
                e.Cancel = false;
                errorProvider1.SetError(sender as Control, "");
            }
        }

        private void label10_Click(object sender, EventArgs e)
        {

        }       
    }
}

/*
 * Lets the user pick one of the mains-filter solutions of a cloned FilterBasedInputStage and shows
 * the stage values that result. The constructor clones the designer, lists its Solutions and
 * preselects CurrSol before it hooks the selection handler. Each later selection writes that
 * solution's Vdc into ReqVdc on the clone, then calls ShowStage. ShowStage reads the input, ripple
 * and output figures back from the clone. OK and Cancel only set DialogResult, and the caller
 * reads the clone through Designer.
 */
using System;
using System.Windows.Forms;

namespace InputStage
{
    /// <summary>
    /// Choice of the bulk capacitor among the solutions of the mains filter. The choice goes
    /// through ReqVdc, the value that is saved, on a clone read back through Designer after OK.
    /// </summary>
    public class FilterBasedInputStageForm : Form
    {
        private FilterBasedInputStage m_designer;
        private ListBox m_solutions = new ListBox();
        private Label m_stage = new Label();

        public FilterBasedInputStageForm(FilterBasedInputStage designer)
        {
            // All edits go to this clone, so Cancel needs no undo step.
            m_designer = (FilterBasedInputStage)designer.Clone();

            Text = "Input Stage Refinements";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 300);

            m_stage.SetBounds(10, 10, 340, 60);
            m_solutions.SetBounds(10, 75, 340, 180);
            foreach (object sol in m_designer.Solutions)
                m_solutions.Items.Add(sol);
            m_solutions.SelectedItem = m_designer.CurrSol;
            // The handler is hooked only after SelectedItem is set, so the preselection of CurrSol
            // does not write ReqVdc.
            m_solutions.SelectedIndexChanged += new EventHandler(m_solutions_SelectedIndexChanged);

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(194, 265, 75, 25);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(275, 265, 75, 25);
            AcceptButton = ok;
            CancelButton = cancel;

            Controls.AddRange(new Control[] { m_stage, m_solutions, ok, cancel });
            ShowStage();
        }

        public FilterBasedInputStage Designer
        {
            get { return m_designer; }
        }

        void m_solutions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list holds the objects from Solutions as they are. A cleared selection, or an
            // item that is not a FilterSolution, gives null and is ignored.
            FilterBasedInputStage.FilterSolution sol = m_solutions.SelectedItem as FilterBasedInputStage.FilterSolution;
            if (sol != null)
            {
                m_designer.ReqVdc = sol.Vdc;
                ShowStage();
            }
        }

        void ShowStage()
        {
            // Vdc and the ripple show as whole volts. The {6:#0.#%} format multiplies by 100, so a
            // VripplePer of 0.125 shows as 12.5%.
            m_stage.Text = string.Format("Vin: {0} V, {1} Hz, Pout: {2} W{3}Vdc: {4:F0} V, ripple: {5:F0} V ({6:#0.#%})",
                m_designer.Vin, m_designer.LineFreq, m_designer.Pout, Environment.NewLine,
                m_designer.Vdc, m_designer.Vripple, m_designer.VripplePer);
        }
    }
}

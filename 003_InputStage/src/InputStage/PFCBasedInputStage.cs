/*
 * Builds an input stage around a PFC_L6562.PFCInputStage design, with the input range and
 * frequency chosen from the line range and a 400 V target output. The DC bus is built from the
 * design's Vout. Inductor design and refinement go through modal forms. An accepted refinement
 * replaces the design and keeps the previous one for a one-level undo. The parts list reads the
 * design through a lambda, so it follows every replacement, while Save and Load delegate to the
 * design.
 */
using Bom_Schematic;

namespace InputStage
{
    public class PFCBasedInputStage : IInputStage
    {
        private const double defaultVdc = 400.0;

        private PFC_L6562.PFCInputStage m_pfc = null;
        /// <summary>
        /// The undo snapshot of this stage.
        /// </summary>
        private PFC_L6562.PFCInputStage oldPFC = null;
        CVdc_BUS m_vBus = null;

        #region Saver [IInputStage member]
        public void Save(System.Xml.XmlNode node)
        {
            m_pfc.Save(node);
        }

        #endregion

        #region Loader [IInputStage member]
        public void Load(System.Xml.XmlNode node)
        {
            m_pfc.Load(node);
            // Loading can change the output voltage, so the bus is rebuilt from it.
            m_vBus = new CVdc_BUS(m_pfc.Vout);
        }
        #endregion

        CVdc_BUS IInputStage.VBus
        {
            get { return m_vBus; }
        }

        PFC_L6562.PFCParts m_pfcParts = null;
        public ISubCircuitParts Parts
        {
            get { return m_pfcParts; }
        }

        public bool DesignInductor()
        {
            if (m_pfc != null)
            {
                InductorDim.InductorForm form = new InductorDim.InductorForm(m_pfc.Inductor);
                form.Text = "PFC Inductor Design";

                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    m_pfc.Inductor = form.Ind;
                    // Tells listeners of the boost inductor part that its rating changed.
                    m_pfcParts.Lboost.RaiseRatingChanged();
                    return true;
                }
            }

            return false;
        }
        

        public bool Refinement()
        {
            if (m_pfc != null)
            {
                PFC_L6562.RefinementsForm form = new PFC_L6562.RefinementsForm(m_pfc);
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Only one snapshot is kept, so a second refinement overwrites the first.
                    oldPFC = m_pfc;
                    m_pfc = form.pfc;
                    
                    // A new bus object is built only when the output voltage changed; the undo
                    // snapshot is kept either way.
                    if (oldPFC.Vout != m_pfc.Vout)
                        m_vBus = new CVdc_BUS(m_pfc.Vout);

                    return true;
                }
            }

            return false;
        }

        public void UndoRefinement()
        {
            // oldPFC is not cleared, so calling undo again stays on the same snapshot.
            if (oldPFC != null)
            {
                m_pfc = oldPFC;
                m_vBus = new CVdc_BUS(m_pfc.Vout);
            }
        }

        
        public PFCBasedInputStage(ProductDefinition.CProduct.LineRangeValues lineRange, double Pout)
        {
            double minVac;
            double maxVac;
            int freq;

            switch (lineRange)
            {
                case ProductDefinition.CProduct.LineRangeValues.European:
                    minVac = 185.0;
                    maxVac = 265.0;
                    freq = 50;
                    break;

                case ProductDefinition.CProduct.LineRangeValues.American:
                    minVac = 80.0;
                    maxVac = 140.0;
                    freq = 60;
                    break;

                default:
                    // Any other line range gets the widest span, 80 to 265 V at 50 Hz.
                    minVac = 80.0;
                    maxVac = 265.0;
                    freq = 50;
                    break;
            }
            
            m_pfc = new PFC_L6562.PFCInputStage(minVac, maxVac, freq, defaultVdc, Pout);
            m_vBus = new CVdc_BUS(m_pfc.Vout);
            // The lambda reads m_pfc at call time rather than capturing the current design.
            m_pfcParts = new PFC_L6562.PFCParts(() => m_pfc);
        }

    }
}

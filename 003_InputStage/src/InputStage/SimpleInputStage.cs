/*
 * Provides an input stage with no design steps. The bus comes from CBaseInputStage.VdcBus, and the
 * class serves as its own parts list with a single output capacitor. Inductor design and
 * refinement report false, while undo, save and load do nothing.
 */
using System.Collections.Generic;
using System.Xml;
using Bom_Schematic;
using ProductDefinition;

namespace InputStage
{
    public class SimpleInputStage : IInputStage, ISubCircuitParts
    {
        protected Dictionary<string, ICircuitPartInfo> m_parts;
        CVdc_BUS m_vBus = null;
        /// <summary>
        /// In farads; listed with its prefix, 4.7e-6 as "4.7 μF".
        /// </summary>
        double m_cout = 4.7e-6;

        #region Saver [IInputStage member]
        public void Save(System.Xml.XmlNode node)
        {
            //nothing to do!
        }
        #endregion

        #region Loader [IInputStage member]
        public void Load(System.Xml.XmlNode xmlData)
        {
            //nothing to do!
        }
        #endregion

        CVdc_BUS IInputStage.VBus
        {
            get { return m_vBus; }
        }

        public ISubCircuitParts Parts
        {
            get { return this; }
        }

        public bool DesignInductor()
        {
            return false;
        }

        public bool Refinement()
        {
            return false;
        }

        public void UndoRefinement()
        {}

        public SimpleInputStage(ProductDefinition.CProduct.LineRangeValues lineRange)
        {
            m_vBus = CBaseInputStage.VdcBus(lineRange, false);
            m_parts = new Dictionary<string, ICircuitPartInfo>();
            // The value is formatted on each read. No voltage rating provider is given for this
            // part.
            m_parts["Cout"] = new DynamicCircuitPartInfo(
                "Capacitor", 
                new InfoProvider(() => { return CircuitPartValueFormatter.FormatValue(m_cout, "F"); }),
                null);
        }

        public ICircuitPartInfo this[string partName]
        {
            // An unknown part name throws KeyNotFoundException from the dictionary.
            get { return m_parts[partName]; }
        }
    }

}

/*
 * Base class that keeps a subcircuit provider and a table mapping names to info. Derived classes
 * must fill the table, since the protected constructor leaves it empty.
 */
using System.Collections.Generic;

namespace Bom_Schematic
{
    public class SubCircuitParts<T> : ISubCircuitParts
    {
        public delegate T theSubcircuit();
        protected theSubcircuit m_scProvider;
        protected Dictionary<string, ICircuitPartInfo> m_parts;
        protected SubCircuitParts(theSubcircuit scProvider)
        {
            m_scProvider = scProvider;
            m_parts = new Dictionary<string, ICircuitPartInfo>();
        }

        public ICircuitPartInfo this[string partName]
        {
            get
            {
                // A name not in the table throws KeyNotFoundException.
                return m_parts[partName];
            }
        }
    }

}

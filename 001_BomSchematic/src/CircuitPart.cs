/*
 * Holds a named schematic part with a fixed position and an info object, describing category,
 * value and rating, that can be replaced.
 */
using System.Drawing;

namespace Bom_Schematic
{
    public class CircuitPart : ICircuitPart
    {
        readonly string m_name;
        ICircuitPartInfo m_info;
        readonly Point m_location;

        public CircuitPart(string name, ICircuitPartInfo info)
        {
            m_location = Point.Empty;
            this.m_name = name;
            m_info = info;
        }

        /// <summary>
        /// Chains to the two-argument constructor, which sets Location to Point.Empty, then
        /// overwrites it with the given point.
        /// </summary>
        public CircuitPart(string name, ICircuitPartInfo info, Point location)
            : this(name, info)
        {
            m_location = location;
        }

        public string Name
        {
            get { return m_name; }
        }

        public Point Location
        {
            get { return m_location; }
        }

        public ICircuitPartInfo Info
        {
            get
            {
                return m_info;
            }
            // Only the info can change after construction; name and location keep what the
            // constructor set.
            set
            {
                m_info = value;
            }
        }
    }

}

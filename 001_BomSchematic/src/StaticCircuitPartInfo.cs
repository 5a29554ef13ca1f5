/*
 * Holds a fixed category plus value and rating strings that can be set, raising the matching
 * change event only when an assigned string differs from the current one.
 */
namespace Bom_Schematic
{
    public class StaticCircuitPartInfo : ICircuitPartInfo
    {
        readonly string m_category;
        string m_value;
        string m_rating;

        /// <summary>
        /// The constructor stores the fields directly, so no change event fires for the initial
        /// strings.
        /// </summary>
        public StaticCircuitPartInfo(string category, string value, string rating)
        {
            m_category = category;
            m_value = value;
            m_rating = rating;
        }

        public event CircuitPartChangeEvent ValueChanged;

        public event CircuitPartChangeEvent RatingChanged;

        public string Category
        {
            get { return m_category; }
        }

        public string Value
        {
            get
            {
                return m_value;
            }
            set
            {
                // Strings compare by content here, so assigning an equal string raises nothing;
                // null and a non-null string count as different.
                if (value != m_value)
                {
                    m_value = value;
                    if (ValueChanged != null)
                    {
                        ValueChanged(this);
                    }
                }
            }
        }

        public string Rating
        {
            get { return m_rating; }
            set
            {
                if (value != m_rating)
                {
                    m_rating = value;
                    if (RatingChanged != null)
                    {
                        RatingChanged(this);
                    }
                }
            }
        }

    }
}

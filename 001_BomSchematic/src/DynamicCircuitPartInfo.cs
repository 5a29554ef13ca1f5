/*
 * Exposes a part's value and rating by calling provider delegates on every read instead of storing
 * strings. Changes in the data behind a provider are not detected, so callers use RaiseEvents or
 * the single raise methods to notify listeners. Assigning a new provider also raises its event.
 */
namespace Bom_Schematic
{
    public class DynamicCircuitPartInfo : ICircuitPartInfo
    {
        public event CircuitPartChangeEvent ValueChanged;

        public event CircuitPartChangeEvent RatingChanged;

        private InfoProvider m_valueProvider;
        public string Value
        {
            get { return m_valueProvider(); }
        }
        private InfoProvider m_ratingProvider;
        public string Rating
        {
            get { return m_ratingProvider(); }
        }

        private string m_category;
        public string Category
        {
            get { return m_category; }
        }

        /// <summary>
        /// A rating of null becomes the empty-string provider in the setter; the events fired here
        /// have no subscribers yet.
        /// </summary>
        public DynamicCircuitPartInfo(string category, InfoProvider value, InfoProvider rating = null)
        {
            m_category = category;
            this.ValueProvider = value;
            this.RatingProvider = rating;
        }

        public InfoProvider ValueProvider
        {

            get
            {
                return m_valueProvider;
            }
            set
            {
                // A null provider is swapped for one returning string.Empty, so Value never calls
                // a null delegate; the event fires on every assignment, even of the same provider.
                m_valueProvider = value != null ? value : new InfoProvider(Empty);
                RaiseValueChanged();
            }
        }

        public InfoProvider RatingProvider
        {
            get
            {
                return m_ratingProvider;
            }
            set
            {
                m_ratingProvider = value != null ? value : new InfoProvider(Empty);
                RaiseRatingChanged();
            }
        }

        public void RaiseEvents()
        {
            RaiseValueChanged();
            RaiseRatingChanged();
        }

        public void RaiseValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this);
            }
        }

        public void RaiseRatingChanged()
        {
            if (RatingChanged != null)
            {
                RatingChanged(this);
            }
        }



        private string Empty()
        {
            return string.Empty;
        }
    }
}

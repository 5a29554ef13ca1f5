/*
 * Maps a product's AC line range and PFC choice to a set of three DC bus values (Ph, Ign, Run).
 * Each CVdc_BUS keeps them halved and reports full values through the _pp properties.
 * CBaseInputStage picks one from a fixed shared table.
 */
using ProductDefinition;

namespace InputStage
{
    public sealed class CVdc_BUS
    {
        private readonly double _ph;
        private readonly double _ign;
        private readonly double _run;

        public CVdc_BUS(double ph, double ign, double run)
        {
            // Inputs are stored halved, so 400 becomes 200 and Ph_pp doubles it back to 400.
            _ph = ph / 2;
            _ign = ign / 2;
            _run = run / 2;
        }
        /// <summary>
        /// One value fills all three buses.
        /// </summary>
        public CVdc_BUS(double vdc):this(vdc,vdc,vdc)
        {
        }
        public double Ph
        {
            get { return _ph; }
        }

        public double Ign
        {
            get { return _ign; }
        }

        public double Run
        {
            get { return _run; }
        }

        public double Ph_pp
        {
            get { return Ph*2; }
        }

        public double Ign_pp
        {
            get { return Ign*2; }
        }

        public double Run_pp
        {
            get { return Run*2; }
        }

        public override string ToString()
        {
            // Prints the full values, not the stored halves.
            return string.Format("Vdc({0}, {1}, {2})", Ph_pp.ToString(), Ign_pp.ToString(), Run_pp.ToString());
        }
    }

    public static class CBaseInputStage
    {
        /// <summary>
        /// Order: AC115 with and without PFC, AC230 with and without PFC, then the fallback.
        /// </summary>
        private static readonly CVdc_BUS[] m_Vdcs = new[] { new CVdc_BUS(400), new CVdc_BUS(325, 280, 280), new CVdc_BUS(400), new CVdc_BUS(340, 280, 280), new CVdc_BUS(400) };

        public static CVdc_BUS VdcBus(CProduct.LineRangeValues line, bool usePFC)
        {
            var indx = 0;
            switch (line)
            {
                case CProduct.LineRangeValues.AC115:
                    indx = usePFC ? 0 : 1;
                    break;
                case CProduct.LineRangeValues.AC230:
                    // AC230 without PFC gives index 3, the (340, 280, 280) entry.
                    indx = 2 + (usePFC ? 0 : 1);
                    break;
                default:
                    // Any other line range ignores usePFC.
                    indx = 4;
                    break;
            }
            return m_Vdcs[indx];
        }
    }
}

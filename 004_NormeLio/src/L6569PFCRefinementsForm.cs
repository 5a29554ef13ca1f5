/*
 * Adapts the shared refinements form to this controller by renaming five captions and scaling the
 * two resistor values it passes up from the PFC stage.
 */
using PFC_L6562;

namespace NormeLio
{
    public class L6569PFCRefinementsForm : RefinementsForm
    {
        public L6569PFCRefinementsForm(PFCInputStage pfc) : base(pfc)
        {
            LblQTurnOff.Text = "Q1 Turn Off";
            LblRi1.Text = "Rin1";
            LblRi3.Text = "Rin2";
            LblRo1.Text = "Ro1";
            LblRo3.Text = "Ro2";
        }
        protected override double Rh_id_1
        {
            get
            {
                // A stage value of 1000 reaches the base form as 2 × 1000 × 0.001 = 2.
                return ((double)2) * m_pfc.Rh_id_1 * 0.001;
            }
        }
        protected override double Rh_od_1
        {
            get
            {
                return ((double)2) * m_pfc.Rh_od_1 * 0.001;
            }
        }
    }
}

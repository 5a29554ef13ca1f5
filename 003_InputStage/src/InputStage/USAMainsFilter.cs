/*
 * Computes DC level and ripple for the 60 Hz model, with the peak reduced by 0.7. It iterates Tc
 * and Vc_min against each other using a full-period term. It then derives two more voltages over
 * half a period and adds them to the peak and to Vc_min. Vdc is the mean of these two sums and
 * ripple is their difference, and a failed iteration clears the solution flag with its message.
 */
using System;

namespace InputStage
{
    public class USAMainsFilter : MainsFilter
    {
        public USAMainsFilter(double Vin, double freq, double Pout)
            : base(Vin, freq, Pout)
        {
        }

        protected override double Vin_pk
        {
            get { return base.Vin_pk - 0.7; }
        }

        protected override void CalculateResults()
        {
            double Tc = 0.0;
            //voltage at dc input
            double Vc_min = 0.0;

            try
            {
                Find(ref Tc, ref Vc_min);

                // Uses half a period minus Tc, while Vdc_max uses the full half period.
                double Vdc_min = Math.Sqrt(Vin_pk * Vin_pk - (Pout / C) * (0.5 / freq - Tc));
                double Vdc_max = Math.Sqrt(Vin_pk * Vin_pk - (Pout / C) * 0.5 / freq);

                double Vmd_max = Vin_pk + Vdc_max;
                double Vmd_min = Vc_min + Vdc_min;

                m_Vdc = 0.5 * (Vmd_max + Vmd_min);
                // Ripple is the gap between the two sums, and Vdc is their midpoint.
                m_Vr = Vmd_max - Vmd_min;

                SetSolutionFlag();
            }
            catch (Exception exp)
            {
                ClearSolutionFlag(exp.Message);
            }
        }


        private double CalculateTc(double Vc_min)
        {
            return Math.Acos(Vc_min / Vin_pk) / omega;
        }


        private double CalculateVcMin(double Tc)
        {
            // Subtracts Tc once from a full period, where the EU model subtracts 2·Tc.
            return Math.Sqrt(Vin_pk * Vin_pk - (Pout / C) * (1 / freq - Tc));
        }


        private void Find(ref double Tc, ref double Vc_min)
        {
            Calculation.IterativeCalculation.Find(ref Tc, ref Vc_min, CalculateTc, CalculateVcMin);
        }


    }
}

/*
 * Computes the DC level and ripple of a capacitor-filtered mains input from the capacitance set on
 * the base class. It iterates a time Tc and the minimum voltage Vin_min against each other, using
 * a peak reduced by 1.4. Vdc is then the mean of peak and minimum, and ripple is their difference.
 * A failed iteration clears the solution flag and keeps the exception message.
 */
using System;

namespace InputStage
{
    public class EUMainsFilter : MainsFilter
    {
        public EUMainsFilter(double Vin, double freq, double Pout)
            : base(Vin, freq, Pout)
        {
        }

        protected override double Vin_pk
        {
            get { return base.Vin_pk - 1.4; }
        }

        protected override void CalculateResults()
        {
            double Tc = 0.0;
            //voltage at dc input
            double Vin_min = 0.0;

            try
            {
                Find(ref Tc, ref Vin_min);

                // At 230 V the peak is 325.27 - 1.4 = 323.87. With Vin_min = 280 this gives Vdc =
                // 301.94 and Vr = 43.87.
                m_Vdc = 0.5 * (Vin_pk + Vin_min);
                m_Vr = Vin_pk - Vin_min;
                SetSolutionFlag();
            }
            catch (Exception exp)
            {
                ClearSolutionFlag(exp.Message);
            }

        }


        private double CalculateTc(double Vin_min)
        {
            // If Vin_min exceeds the peak, the Acos argument is above 1 and the result is NaN.
            return Math.Acos(Vin_min / Vin_pk) / omega;
        }

                
        private double CalculateVinMin(double Tc)
        {
            // If Pout / C is large enough to make the radicand negative, the result is NaN, and
            // Find reports that as a convergence failure.
            return Math.Sqrt(Vin_pk * Vin_pk - (Pout / C) * (1 / freq - 2 * Tc));
        }

        
        private void Find(ref double Tc, ref double Vin_min)
        {
            Calculation.IterativeCalculation.Find(ref Tc, ref Vin_min, CalculateTc, CalculateVinMin);
        }

        
    }
}

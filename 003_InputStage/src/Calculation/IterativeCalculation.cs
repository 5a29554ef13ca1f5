/*
 * Solves two values that each depend on the other by fixed-point iteration. It first derives par2
 * from the caller's starting par1, then each round computes par1 from par2 and par2 from the new
 * par1. Both changes must be no larger than the previous round's changes, or it throws. It returns
 * once both changes, relative to their values, fall below MinAccuracy, and throws after
 * MaxIterations rounds. The tolerance and the round limit are static, so every caller shares them.
 */
using System;

namespace Calculation
{
    public class IterativeCalculation
    {
        /// <summary>
        /// Relative tolerance: a change of 0.05 on a value of 100 gives 0.0005, which is below
        /// 0.001 and so counts as accurate.
        /// </summary>
        private static double min_accuracy = 0.001;
        private static int max_iterations = 20;
        
        public static void Find(ref double par1, ref double par2, CalculatePar CalculatePar1, CalculatePar CalculatePar2)
        {
            // Starting at MaxValue makes the first round pass the convergence test for any finite
            // change. A NaN change fails it and ends in the convergence exception.
            double par1_error = double.MaxValue;
            double par2_error = double.MaxValue;
            
            par2 = CalculatePar2(par1);
            
            for (int it = 0; it < max_iterations; it++)
            {
                double new_par1 = CalculatePar1(par2);
                double new_par2 = CalculatePar2(new_par1);

                if (IsParConvergent(par1, new_par1, ref par1_error)
                    && IsParConvergent(par2, new_par2, ref par2_error))
                {
                    // The caller's values are replaced only after both changes pass, so on a throw
                    // they keep the last accepted pair.
                    par1 = new_par1;
                    par2 = new_par2;
                    
                    if (IsParAccurate(par1, par1_error)
                        && IsParAccurate(par2, par2_error))
                        return;
                }
                else
                    throw new Exception("Solution not found: convergence problem.");
            }

            throw new Exception("Solution not found: exceeded max iteration number.");
        }

        public static double MinAccuracy
        {
            set { min_accuracy = value; }
            get { return min_accuracy; }
        }

        public static int MaxIterations
        {
            set { max_iterations = value; }
            get { return max_iterations; }
        }


        private static bool IsParConvergent(double par, double new_par, ref double par_error)
        {
            double new_par_error = Math.Abs(new_par - par);

            // An equal change still passes, so a stalled change does not throw here but uses up
            // rounds.
            if (new_par_error <= par_error)
            {
                par_error = new_par_error;
                return true;
            }
            else
                return false;
        }

        private static bool IsParAccurate(double new_par, double par_error)
        {
            // If the value is zero and the change is not, the ratio is infinite and the value is
            // not accurate.
            if (Math.Abs(par_error / new_par) >= min_accuracy)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Computes one unknown from the current value of the other.
        /// </summary>
        public delegate double CalculatePar(double otherPar);
    }
}

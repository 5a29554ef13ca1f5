/*
 * Builds the grid of inductance and capacitance pairs for a two-capacitor lamp stage and keeps
 * only the pairs that pass two checks. Create derives an L range in 0.0001 steps and pairs it with
 * the full capacitor list. _PhStep asks a SolutionFactory_CC_PhStep for a Solution at every L, C1
 * cell. _Create then sizes a second series capacitor C2 for each surviving cell, rechecks the
 * ignition voltage and crops the grid to the bounding rectangle of the cells left.
 * SolutionFactory_CC and Utility give related circuit and tolerance helpers, and Interval handles
 * closed ranges with a built-in empty form.
 */
namespace LampStage {
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    public class DoubleCapacitor_SolMatrixFactory : LampStageSolutions {
        #region Compute all feasible solutions for different C2 values
        /// <summary>
        /// Returns null when the L range is empty or when no cell survives both steps; otherwise
        /// the result's axes are the cropped L and C value lists.
        /// </summary>
        public static LampStageSolutions Create(SolutionInputs inputs) {
            // The upper L bound is computed with the last entry of the full capacitor list.
            double cmax = m_cValuesFullRange[m_cValuesFullRange.Length - 1];
            double lmax = Base_LC_Circuit.Lmax(inputs.m_vin.Ph, inputs.m_lamp.maxVph, inputs.m_lamp.Iph, cmax);
            double lmin_fbckCC_min_txIn = (inputs.m_lamp.Iph/(2.0 * Math.PI * inputs.m_lamp.maxVph*inputs.m_ballastFreq.m_max));
            double lmin_fbckCC_max_txIn = (inputs.m_lamp.Iph/(2.0 * Math.PI * cmax*inputs.m_ballastFreq.m_max));
            // The lower bound is the product of the two quotients above, times the second quotient
            // plus (2/π)·vin.Ph, divided by Iph squared; it is then rounded to 0.0001 and kept at
            // or above 0.0001 so the grid never starts at zero.
            double lmin = lmin_fbckCC_min_txIn * lmin_fbckCC_max_txIn * (lmin_fbckCC_max_txIn + 4.0/(2*Math.PI) * inputs.m_vin.Ph) / (inputs.m_lamp.Iph*inputs.m_lamp.Iph);
            lmin = Math.Round(lmin, 4);
            lmin = Math.Max(lmin, 0.0001);

            // Number of grid points at 0.0001 spacing with both ends included; for example lmin
            // 0.0012 and lmax 0.0015 give round(1 + 3) = 4 points.
            int l_count = (int)Math.Round(1.0 + ((lmax - lmin)  * 10000.0), 0);
            if (l_count <= 0) return null; // no feasible solution
            double[] lValues = new double[l_count];
            double lx = Math.Max(lmin, 0.0001);
            int n = 0;
            // Each step is rounded to four decimals so repeated addition of 0.0001 does not drift
            // off the grid and miss lmax.
            for( ; lx <= lmax; lx = Math.Round(lx + 0.0001, 4)) {
                lValues[n] = lx;
                ++n;
            }
            // Trims the array to the count the loop actually filled.
            Array.Resize(ref lValues, n);

            return _Create(inputs, lValues, m_cValuesFullRange);
        }

        /// <summary>
        /// Cells are indexed by row i into _lValues and column j into _cValues; _Create relies on
        /// that order when it crops the grid and copies the axis values.
        /// </summary>
        private static List<_matrixCell> _PhStep(SolutionInputs inputs, double[] _lValues, double[] _cValues) {
            List<LampStageSolutions._matrixCell> solCells = new List<LampStageSolutions._matrixCell>();
            // Factory class
            SolutionFactory_CC_PhStep sf = new SolutionFactory_CC_PhStep(inputs);
            // Compute all solutions for all l and C1 combinations
            for (int i = 0; i < _lValues.Length; ++i) {
                // One factory serves every cell; only its L and C1 change between calls, and both
                // must be set before Solution() is asked.
                sf.L = _lValues[i];
                for (int j = 0; j < _cValues.Length; ++j) {
                    sf.C1 = _cValues[j];
                    Solution s = sf.Solution();
                    if (s != null) solCells.Add(new LampStageSolutions._matrixCell(i, j, s));
                }
            }
            return solCells;
        }

        private static LampStageSolutions _Create(SolutionInputs inputs, double[] _lValues, double[] _cValues) {
                // STEP 1) Find all Ph feasible C1 and L couples
                List<LampStageSolutions._matrixCell> solCellsPhStep = _PhStep(inputs, _lValues, _cValues);
             
                // Dummy return result when there is not a single C1, L point verifying ph criterion
                if (solCellsPhStep.Count == 0) return null;

                // Ph step results
                Rectangle rectPhStep = new Rectangle(int.MaxValue, int.MaxValue, int.MinValue, int.MinValue);
                // Starts with Frun at positive infinity so the first accepted cell always replaces
                // it as the lowest run frequency.
                Solution minFrSolutionPhStep = new Solution(0.0, 0.0, double.PositiveInfinity, 0.0, 0.0, inputs.m_vin, inputs.m_lamp);
                Solution minIgnSolutionPhStep = null;

                // STEP 2) Add the second series C ( C2 ) according Run Voltage requirement
                // *If solution element has no the second series capacitance, solution element is removed
                // (also if you have notreak in the previous step)

                List<LampStageSolutions._matrixCell> solCells = new List<_matrixCell>();

                foreach (LampStageSolutions._matrixCell ele in solCellsPhStep) {
                    // The ph network is driven from the ignition bus voltage with no capacitance
                    // yet; the combined C is filled in once C2 is chosen.
                    LC_Circuit ph = new LC_Circuit((Voltage)inputs.m_vin.Ign, ele.m_s.L, 0.0);
                    LRC_Circuit run0 = new LRC_Circuit((Voltage)inputs.m_vin.Run, ele.m_s.L, inputs.m_lamp.R, ele.m_s.C1);
                    LRC_Circuit run = new LRC_Circuit((Voltage)inputs.m_vin.Run, ele.m_s.L, inputs.m_lamp.R, 0.0);


                    double w = 2.0 * Math.PI * ele.m_s.Fph;
                    // Target total capacitance at the preheat angular frequency w, with a 1.4
                    // factor applied to the gain from the ignition bus voltage to the lamp
                    // ignition voltage.
                    double c2 = (1 + 1 / (Base_LC_Circuit.gain((Voltage)inputs.m_vin.Ign, (Voltage)inputs.m_lamp.Vign) * 1.4)) / (w * w * ele.m_s.L);
                    // Solves 1/c2 = 1/C1 + 1/cx for the series capacitor cx; it is negative when
                    // c2 exceeds C1, and an equal c2 divides by zero to infinity, which the search
                    // below never passes.
                    double c2eq = c2 * ele.m_s.C1 / (ele.m_s.C1 - c2);

                    // check against feasible second capacitor values:
                    double[] fullSetC = m_cValuesFullRange;
                    int i = 0;
                    // Stops at the first listed capacitor strictly above c2eq.
                    for( ; i < fullSetC.Length && fullSetC[i] <= c2eq; ++i);

                    // Not found, or c2 is not below C1, so no series capacitor gives it
                    if (i == fullSetC.Length || c2eq < 0) continue; // *****

                    // Snaps to that listed value; for example a computed 47 nF with 47 nF and 56
                    // nF listed gives 56 nF, because an exact match is skipped by the <= test.
                    c2eq = fullSetC[i]; // new second capacitor to add ;

                    // update ph and run networks ( with the new serie capacitor configuration)
                    double combC = Utility.c_serie(ele.m_s.C1, c2eq);

                    // Both networks now use C1 in series with the chosen C2; Utility.c_serie
                    // treats an infinite value as no capacitor.
                    ph.m_c = combC;
                    run.m_c = run0.m_c = combC; // run and run0 equivalent configurations

                    // check the new ph voltage gain
                    if (ph.vout((Frequency)ele.m_s.Fph).value < inputs.m_lamp.Vign) continue;
                    run.vout((Frequency)ele.m_s.Fph);

                    // update the solution element with new C2 value
                    ele.m_s.C2 = c2eq;

                    // solution element verifies all the inequalities
                    // add solution element to the list
                    solCells.Add(ele);

                    // update result informations:
                    if (ele.m_col < rectPhStep.X) rectPhStep.X = ele.m_col;
                    if (rectPhStep.Width < ele.m_col) rectPhStep.Width = ele.m_col; // to be corrected later
                    if (ele.m_row < rectPhStep.Y) rectPhStep.Y = ele.m_row;
                    if (rectPhStep.Height < ele.m_row) rectPhStep.Height = ele.m_row;// to be corrected later

                    // ele.m_s is the same Solution object as the step-1 cell, now carrying C2; the
                    // one with the lowest run frequency is passed to the base constructor as min.
                    if (ele.m_s.Frun < minFrSolutionPhStep.Frun) minFrSolutionPhStep = ele.m_s;
                    if (minIgnSolutionPhStep == null || ele.m_s.Iign < minIgnSolutionPhStep.Iign || (ele.m_s.Iign == minIgnSolutionPhStep.Iign && ele.m_s.Frun < minIgnSolutionPhStep.Frun)) {
                        minIgnSolutionPhStep = ele.m_s;
                    }
                }

                // *** return result ***
                if (solCells.Count == 0) return null;
            
                // The rectangle starts at int.MaxValue and int.MinValue so the first accepted cell
                // sets every edge, and Width and Height held the largest column and row; this
                // turns them into counts, e.g. columns 3 to 7 give 7 - 3 + 1 = 5.
                rectPhStep.Width = rectPhStep.Width - rectPhStep.X + 1;
                rectPhStep.Height = rectPhStep.Height - rectPhStep.Y + 1;

                // Rows follow L and columns follow C; positions inside the rectangle with no
                // accepted cell stay null.
                Solution[,] solMatrix = new LampStage.Solution[rectPhStep.Height, rectPhStep.Width];
                foreach (LampStageSolutions._matrixCell ele in solCells) {
                    // Top and Left equal Y and X, so each cell moves to coordinates relative to
                    // the cropped corner.
                    solMatrix[ele.m_row - rectPhStep.Top, ele.m_col - rectPhStep.Left] = ele.m_s;
                }

                double[] newLValues = new double[rectPhStep.Height];
                // Copies only the L values of the kept rows, so matrix row k matches
                // newLValues[k]; the C copy below does the same for columns.
                Array.ConstrainedCopy(_lValues, rectPhStep.Top, newLValues, 0, rectPhStep.Height);

                double[] newCValues = new double[rectPhStep.Width];
                Array.ConstrainedCopy(_cValues, rectPhStep.Left, newCValues, 0, rectPhStep.Width);

                return new DoubleCapacitor_SolMatrixFactory(
                    inputs,
                    newLValues,
                    newCValues,
                    solMatrix,
                    minFrSolutionPhStep
                    );
            }
        #endregion


        #region Constructor
        /// <summary>
        /// Reached only through Create; passes everything straight to the LampStageSolutions
        /// constructor.
        /// </summary>
        protected DoubleCapacitor_SolMatrixFactory(SolutionInputs inputs, double[] lValues, double[] cValues, Solution[,] matrix, Solution min)
            :base(inputs, lValues, cValues, matrix, min)
        {
        }
        #endregion
    }

    #region Helper classes
    /// <summary>
    /// Closed range of doubles whose empty state is any min greater than max.
    /// </summary>
    internal sealed class Interval {
        public readonly double m_min, m_max;
        /// <summary>
        /// The empty interval: min 1 over max 0 makes IsEmpty true.
        /// </summary>
        public Interval () {
            m_min = 1.0; m_max = 0.0;
        }

        /// <summary>
        /// Accepts the endpoints in either order.
        /// </summary>
        public Interval (double a, double b) {
            if (a <= b) {
                m_min = a; m_max = b;
            } else {
                m_min = b; m_max = a;
            }
        }

        /// <summary>
        /// Overlap of two ranges; touching ends such as [1,2] and [2,3] give the single-point
        /// interval [2,2], and disjoint ranges give the empty interval.
        /// </summary>
        public static Interval Intersect(Interval a, Interval b) {
            double left = Math.Max(a.m_min, b.m_min);
            double right = Math.Min(a.m_max, b.m_max);

            if (left <= right)
                return new Interval(left, right);
            else
                return new Interval();
        }

        public bool IsEmpty() { 
            return m_min > m_max;
        }
    }
    #endregion

    #region Ph Step frequency lock methods 
    /// <summary>
    /// Finds at most one single-capacitor candidate for a given L and C1.
    /// </summary>
    internal sealed class SolutionFactory_CC_PhStep {
        public SolutionFactory_CC_PhStep(SolutionInputs inputs) {
            m_inputs = inputs;
            // Both circuits start with zero L and C; the L and C1 setters fill them in.
            ph = new LC_Circuit((Voltage)m_inputs.m_vin.Ph, 0.0, 0.0);
            run = new	LRC_Circuit((Voltage)m_inputs.m_vin.Run, 0.0, m_inputs.m_lamp.R, 0.0);
        }
        
        private readonly SolutionInputs m_inputs;
        private LC_Circuit ph; // {Vph, L, C1}
        private LRC_Circuit run;

        // Predicate methods

        public double L {
            get { return ph.m_l; }
            set {
                // Keeps both circuits on the same inductance.
                ph.m_l = run.m_l = value;
            }
        }

        public double C1 {
            get { return ph.m_c; }
            set {
                ph.m_c = run.m_c = value;
            }
        }

        /// <summary>
        /// Hertz to kilohertz with two decimals, e.g. 45678 becomes 45.68.
        /// </summary>
        private static string FormatFreq(double num) { 
            return Math.Round(num/1000, 2).ToString();
        }

        private double vrun_delta = 0.1; // 10%
        public double Vrun_delta {
            get {return vrun_delta;}
            set {vrun_delta = value;}
        }

        private double iph_delta = 0.15; // 15%
        public double Iph_delta {
            get { return iph_delta; }
            set { iph_delta = value; }
        }

        // mid interval meth
        public Solution _sol_mid_Interval() {
            // Frequency at which the run circuit gives the lamp run voltage; it is accepted only
            // above the ph circuit's fRis value and inside the ballast minimum and maximum.
            Frequency f = run.f((Voltage)m_inputs.m_lamp.Vrun);
            if (f.value > ph.fRis().value && m_inputs.m_ballastFreq.m_min <= f.value && f.value <= m_inputs.m_ballastFreq.m_max) {
                    Current iph = ph.i(f);
                    Voltage vph = ph.vout(f);
                    // Allows ph current up to three times the lamp Iph and ph voltage up to 10%
                    // over maxVph.
                    if(iph.value <= (m_inputs.m_lamp.Iph*3.0) && vph.value <= (m_inputs.m_lamp.maxVph*1.1)){
                        // All three frequencies are the same f, and C2 at infinity marks a
                        // single-capacitor solution.
                        return new Solution(f.value, f.value, f.value, L, C1, double.PositiveInfinity, m_inputs.m_vin, m_inputs.m_lamp);
                }
            }
            return null;
        }
        public Solution Solution() {
            return _sol_mid_Interval();
        }
    }
    #endregion

    #region Frequency lock methods 
    /// <summary>
    /// Single-frequency search over L, C1 and an optional series C2: ph and run see C1 alone, while
    /// ign and run2 see C1 in series with C2.
    /// </summary>
    internal sealed class SolutionFactory_CC : iSolutionFactoryCC {
        public SolutionFactory_CC(SolutionInputs inputs) {
            m_inputs = inputs;
            ph = new LC_Circuit((Voltage)m_inputs.m_vin.Ph, 0.0, 0.0);
            ign = new LC_Circuit((Voltage)m_inputs.m_vin.Ign, 0.0, 0.0);
            run = new	LRC_Circuit((Voltage)m_inputs.m_vin.Run, 0.0, m_inputs.m_lamp.R, 0.0);
            run2 = new	LRC_Circuit((Voltage)m_inputs.m_vin.Run, 0.0, m_inputs.m_lamp.R, 0.0);
        }

        /// <summary>
        /// An infinite c2 means no second capacitor, so the result is c1 unchanged.
        /// </summary>
        private static double cap_serie(double c1, double c2) {
            if (double.IsPositiveInfinity(c2))
                return c1;
            else
                return (c1 * c2) / (c1 + c2);
        }

        private readonly SolutionInputs m_inputs;
        private LC_Circuit ph, ign; // {Vph, L, C1}
        private LRC_Circuit run, run2;
        /// <summary>
        /// Starts at infinity so that, until C2 is set, ign and run2 use C1 alone.
        /// </summary>
        private double m_c2 = double.PositiveInfinity;

        // Predicate methods

        public double L {
            get { return ph.m_l; }
            set {
                ph.m_l = ign.m_l = run.m_l = run2.m_l = value;
            }
        }

        public double C1 {
            get { return ph.m_c; }
            set {
                ph.m_c = run.m_c = value;
                // Uses the current C2, and the C2 setter uses the current C1, so either order of
                // setting leaves all four circuits consistent.
                ign.m_c = run2.m_c = cap_serie(value, m_c2);
            }
        }

        public double C2 {
            get { return m_c2; }
            set {
                m_c2 = value;
                ign.m_c = run2.m_c = cap_serie(C1, m_c2);
            }
        }

        public Solution Solution() {
            // Frequency at which the ph circuit carries the lamp preheat current; it must lie
            // between the ballast run and maximum frequencies.
            Frequency f = ph.f((Current)m_inputs.m_lamp.Iph);
            if (m_inputs.m_ballastFreq.m_run <= f.value && f.value <= m_inputs.m_ballastFreq.m_max) {
                f.value = Math.Truncate(f.value / 100) * 100; // truncates the frequency to 100Hz ( for NPlot showing )
                Voltage v = ph.vout(f);
                Voltage vrun = run.vout(f);
                // Utility.similar with the int 100 is a percent tolerance: vrun may differ from
                // the lamp run voltage by up to 100% of it, e.g. Vrun 100 accepts 0 to 200.
                if (v.value <= m_inputs.m_lamp.maxVph && m_inputs.m_lamp.Vign <= ign.vout(f).value && Utility.similar(m_inputs.m_lamp.Vrun, vrun.value, 100)) {
                    return new Solution(f.value, f.value, f.value, L, C1, C2, m_inputs.m_vin, m_inputs.m_lamp);
                }
            }
            return null;
        }
    }
    #endregion

    #region Utility class 
    /// <summary>
    /// Static helpers only; the private constructor keeps it from being instantiated.
    /// </summary>
    internal class Utility {
        private Utility() {
        }
        /// <summary>
        /// True when every pair of the three values lies within delta.
        /// </summary>
        public static bool similar(double a, double b, double c, double delta) {
            return Utility.similar(a, b, delta) && Utility.similar(b, c, delta) && Utility.similar(c, a, delta);
        }
        public static bool similar(double a, double b, double delta) {
            return Math.Abs(a - b) <= delta;
        }
        /// <summary>
        /// Tolerance is pdelta percent of a, e.g. a = 200 with pdelta 10 allows 20; an int argument
        /// selects this overload and a double selects the absolute one above, so a literal 100 and
        /// 100.0 mean different things.
        /// </summary>
        public static bool similar(double a, double b, int pdelta) {
            return Math.Abs(a - b) <= a * pdelta/100;
        }
        /// <summary>
        /// Series capacitance where positive infinity on either side stands for no capacitor.
        /// </summary>
        public static double c_serie(double c1, double c2) { 
            if (double.IsPositiveInfinity(c2)) {
                return c1;
            } else if (!double.IsPositiveInfinity(c1)) {
                return (c1 * c2) / (c1 + c2);
            } else {
                return c2;
            }
        }
    }
    #endregion
}

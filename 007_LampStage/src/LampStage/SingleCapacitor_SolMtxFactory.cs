/*
 * Sweeps a grid of inductance and capacitance values, asks a solution factory for a circuit
 * solution at each pair, and packs the non-null results into a matrix trimmed to the smallest row
 * and column window that holds them. The public Create overloads pick a capacitor range and a
 * factory: VarFreq_SolutionFactory checks preheat, ignition and run frequencies, while
 * PhLess_SolutionFactory has no preheat stage. Each factory keeps circuit objects whose shared L
 * and C are set before each Solution call. The sweep also picks the preferred lowest-run-frequency
 * solution for the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LampStage
{
	public class SingleCapacitor_SolMtxFactory : LampStageSolutions
	{
		protected
		SingleCapacitor_SolMtxFactory(SolutionInputs inputs,
		                              double[] lValues, double[] cValues,
		                              Solution[,] matrix, Solution min)
			: base (inputs, lValues, cValues, matrix, min)
		{
		}

/* Create

min = the preferred solution with the lowest run frequency,
					or the solution with the lowest run frequency
					when there are no preferred solutions

minIgn = the feasable solution with minimal
					  $I_\text{IGN}$, then with the lowest run frequency

A matrix will be created of all solutions over the lValues and cValues
*/
		private static LampStageSolutions
		_Create(SolutionInputs inputs,
		        double[] _lValues, double[] _cValues,
		        iSolutionFactory sFactory)
		{
			List<Solution> solutions = new List<Solution>();
			// Starting at MaxValue and MinValue lets the first hit set all four edges; until after
			// the loop, Width and Height hold the largest column and row index rather than sizes.
			Rectangle bounds = new Rectangle (Int32.MaxValue, Int32.MaxValue,
			                                  Int32.MinValue, Int32.MinValue);
			Solution min, minIgn;

			// The infinite run frequency lets the first solution of matching preference replace
			// this seed; with no hits the method returns null, so the seed is never returned.
			min = new Solution (0, 0, double.PositiveInfinity, 0, 0,
			                    inputs.m_vin, inputs.m_lamp);
			minIgn = null;
			
			for (int j = 0; j < _lValues.Length; j++)
			{
				sFactory.L = _lValues[j];

				for (int i = 0; i < _cValues.Length; i++)
				{
					sFactory.C = _cValues[i];
					Solution s = sFactory.Solution ();

					if (s != null)
					{
						solutions.Add (s);

						if (i < bounds.X)
							bounds.X = i;
						if (bounds.Width < i)
							bounds.Width = i;
						if (j < bounds.Y)
							bounds.Y = j;
						if (bounds.Height < j)
							bounds.Height = j;

						// Any preferred solution beats a non-preferred one whatever its frequency,
						// and within equal preference the lower Frun wins.
						if (s.IsPreferred == min.IsPreferred)
						{
							if (s.Frun < min.Frun)
							{
								min = s;
							}
						}
						else if (s.IsPreferred) {
							min = s;
						}

						if (   minIgn == null || s.Iign < minIgn.Iign
						    || (s.Iign == minIgn.Iign && s.Frun < minIgn.Frun)) {
							minIgn = s;
						}
					}
				}
			}

			if (solutions.Count > 0)
			{
				// Turns the index extremes into counts, for example hits in columns 3 to 7 give X
				// = 3 and Width = 7 - 3 + 1 = 5.
				bounds.Width -= bounds.X;
				bounds.Width++;
				bounds.Height -= bounds.Y;
				bounds.Height++;

				Solution[,] matrix = new Solution[bounds.Height,bounds.Width];

				int r, c;

				foreach (Solution s in solutions)
				{
					// BinarySearch needs both arrays sorted ascending and finds the index only if
					// the solution's L and C1 equal the grid values that were set.
					r = Array.BinarySearch (_lValues, s.L);
					c = Array.BinarySearch (_cValues, s.C1);

					matrix [r - bounds.Top, c - bounds.Left] = s;
				}

				double[] lValues = new double[bounds.Height];
				
				// Copies only the L values for the kept rows, so lValues[r] belongs to matrix row
				// r; the same holds for the C values and columns.
				Array.ConstrainedCopy (_lValues, bounds.Top,
				                       lValues, 0, bounds.Height);
				
				double[] cValues = new double[bounds.Width];
				
				Array.ConstrainedCopy (_cValues, bounds.Left,
				                       cValues, 0, bounds.Width);

				return new SingleCapacitor_SolMtxFactory
					(inputs, lValues, cValues, matrix, min);
			}

			return null;
		}

		/// <summary>
		/// Create the specified inputs, _cValues and sFactory.
		/// </summary>
		/// <param name="inputs">Inputs.</param>
		/// <param name="_cValues">C values.</param>
		/// <param name="sFactory">S factory.</param>	
		private static LampStageSolutions
			Create (SolutionInputs inputs, double[] _cValues,
			        iSolutionFactory sFactory)
		{
			// The last capacitor value is used, which is the largest one given the sorted order
			// that the binary search needs.
			double LMax =
				Base_LC_Circuit.Lmax (inputs.m_vin.Ph, inputs.m_lamp.maxVph,
				                      inputs.m_lamp.Iph, _cValues [_cValues.Length-1]);

			// Counts steps of 0.0001 from 0.0004, for example LMax = 0.0010 gives 1 + 6 = 7
			// values.
			int LMaxIdx = (int) Math.Round (1 + (LMax - 0.0004) * 10000);

			if (LMaxIdx > 0)
			{
				double[] _lValues = new double[LMaxIdx];

				int i = 0;
				// Rounding each step to four decimals keeps float error from dropping the last
				// value, and Resize trims the array to the count actually written.
				for (double l = 0.0004; l <= LMax;
				     l = Math.Round (l + 0.0001, 4), i++)
					_lValues[i] = l;
				Array.Resize (ref _lValues, i);

				return _Create(inputs, _lValues, _cValues, sFactory);
			}

			return null;
		}

		public static LampStageSolutions Create (SolutionInputs inputs)
		{
			return Create (inputs, fRun_Constrain.LE_fIgn);
		}

		public static LampStageSolutions
			Create (SolutionInputs inputs, fRun_Constrain fRunC)
		{
			return Create (inputs, m_cValuesHalfRange,
			               new VarFreq_SolutionFactory (inputs, fRunC));
		}
		public static LampStageSolutions CreateNoPh (SolutionInputs inputs)
		{
			return Create (inputs, m_cValuesFullRange,
			               new PhLess_SolutionFactory (inputs));
		}
	}

	internal sealed class PhLess_SolutionFactory : iSolutionFactory
	{
		private readonly SolutionInputs m_inputs;
		private LC_Circuit ign;
		private LRC_Circuit run;

		public PhLess_SolutionFactory (SolutionInputs inputs)
		{
			m_inputs = inputs;
			ign = new LC_Circuit (m_inputs.m_vin.Ign, 0, 0);
			run = new LRC_Circuit (m_inputs.m_vin.Run, 0, m_inputs.m_lamp.R, 0);
		}

		public double L {
			get { return ign.m_l; }
			// One value goes into every circuit, so they all model the same inductor.
			set { ign.m_l = run.m_l = value; }
		}

		public double C {
			get { return ign.m_c; }
			set { ign.m_c = run.m_c = value; }
		}

		public Solution Solution ()
		{
			// The ignition frequency is accepted only within the run-to-max ballast band and only
			// if the run circuit at that frequency passes Utility.similar against Vrun with
			// tolerance 5; the preheat frequency is NaN.
			double fign = ign.f ((Voltage)m_inputs.m_lamp.CVign).value;

			if (   (m_inputs.m_ballastFreq.m_run <= fign
			        && fign <= m_inputs.m_ballastFreq.m_max
			        && (Utility.similar (m_inputs.m_lamp.Vrun, run.vout (fign).value, 5))))
				return new Solution (Double.NaN, fign, fign, L, C, m_inputs.m_vin, m_inputs.m_lamp);

			return null;
		}
	}

	internal sealed class VarFreq_SolutionFactory : iSolutionFactory
	{
		private readonly fRun_Constrain m_fRun_constrain;
		private readonly SolutionInputs m_inputs;
		private LC_Circuit ph, ign;
		private LRC_Circuit run;

		public VarFreq_SolutionFactory (SolutionInputs inputs)
		{
			m_inputs = inputs;
			ph = new LC_Circuit (m_inputs.m_vin.Ph, 0, 0);
			ign = new LC_Circuit (m_inputs.m_vin.Ign, 0, 0);
			run = new LRC_Circuit (m_inputs.m_vin.Run, 0, m_inputs.m_lamp.R, 0);
		}

		public VarFreq_SolutionFactory (SolutionInputs inputs,
		                                fRun_Constrain fRunC)
			: this (inputs)
		{
			m_fRun_constrain = fRunC;
		}

		public double L {
			get { return ph.m_l; }
			set { ph.m_l = ign.m_l = run.m_l = value; }
		}

		public double C {
			get { return ph.m_c; }
			set { ph.m_c = ign.m_c = run.m_c = value; }
		}

		public Solution Solution ()
		{
			// Each later check runs only if the earlier one passes: preheat voltage within maxVph,
			// preheat frequency within the ballast maximum, then ignition frequency at least the
			// ballast minimum and more than 5000 below the preheat frequency.
			Voltage vph = ph.vout (m_inputs.m_lamp.Iph);

			if (vph.value <= m_inputs.m_lamp.maxVph) {
				double fph = ph.f ((Current)m_inputs.m_lamp.Iph, vph).value;

				if (fph <= m_inputs.m_ballastFreq.m_max) {
					double fign = ign.f ((Voltage)m_inputs.m_lamp.Vign).value;

				if (m_inputs.m_ballastFreq.m_min <= fign
				    && fign + 5000 < fph)
				{
					double frun;

					// EQ_fIgn runs the lamp at the ignition frequency, so that frequency must pass
					// the run checks.
					if (    m_fRun_constrain == fRun_Constrain.EQ_fIgn) {
						frun = fign;
						if (   (frun < m_inputs.m_ballastFreq.m_run)
						    || (!Utility.similar (m_inputs.m_lamp.Vrun,
						                          run.vout (frun).value, 5)))
							return null;
					}
					else {
						frun = run.f ((Voltage)m_inputs.m_lamp.Vrun).value;
						// LE_fIgn caps the run frequency at the ignition frequency, and any other
						// constraint caps it at the ballast maximum.
						double max = m_fRun_constrain == fRun_Constrain.LE_fIgn
							? fign : m_inputs.m_ballastFreq.m_max;

						// NaN means no frequency gives Vrun, so there is no solution.
						if (   (Double.IsNaN (frun))
						    || (frun < m_inputs.m_ballastFreq.m_run)
						    || (max < frun)) {
							return null;
						}
					}

					return new Solution
						 (fph, fign, frun, L, C,
						  m_inputs.m_vin, m_inputs.m_lamp);
				}
				}
			}

			return null;
		}
	}
}

/*
 * Advances a linear state system x' = A·x + b·vin with explicit Euler, one step per input sample,
 * and yields itself after each step so callers read X, Vin, Time and DeltaT. The state and last
 * time persist across enumerations.
 */
using System;
using System.Collections.Generic;

namespace LampStage_Simulation
{
	public class SimEngine : IEnumerable<ISimulationStepValues>, ISimulationStepValues
	{
		private readonly double[] x;
		private ITime_Value<double> vin;
		private readonly double[,] A;
		private readonly double[] b;
		private double lastT;
		private readonly IEnumerable<ITime_Value<double>> vi;

		public SimEngine (double[,] _A, double[] _b,
		                  IEnumerable<ITime_Value<double>> _vi)
		{
			x = new double[_A.GetLength (0)];
			A = _A;
			b = _b;
			lastT = 0;
			vi = _vi;
		}

		public double[] X {
			get { return x; }
		}

		public double Vin {
			get { return vin.Value; }
		}

		public double Time {
			get { return vin.Time; }
		}

		public double DeltaT {
			get { return vin.Time - lastT; }
		}

		public IEnumerator<ISimulationStepValues> GetEnumerator ()
		{
			#region IEnumerator<ISimulationStepValues>
			foreach (var _vin in vi) {
				List <double> xP = new List<double>();

				vin = _vin;
				for (int i = 0; i < A.GetLength (0); i++) {
					double r = 0;
					for (int j = 0; j < A.GetLength (1); j++) {
						r += A [i, j] * x [j];
					}
					// Each new value goes into xP, so every row is computed from the previous x.
					// DeltaT is the gap from the previous sample, and the first step is measured
					// from time 0.
					xP.Add (x[i] + DeltaT*(r + b [i] * Vin));
				}
				xP.CopyTo (x, 0);
				lastT = Time;
				yield return this;
			}
			#endregion
		}
		
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator ()
		{
			return GetEnumerator();
		}

	}
}

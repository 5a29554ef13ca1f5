/*
 * Integrates the linear system x' = A·x + b·vin with the forward Euler method over a stream of
 * timed input samples. Iterate is lazy: each step uses the gap since the previous sample as its
 * time step and yields a SimStepValues that reports the new state together with that sample.
 */
namespace LampStage_Simulation {
    using System.Collections.Generic;

    public class SimEngine2 {
        public SimEngine2(double[,] _A, double[] _b) {
            A = _A;
            b = _b;
        }

        private readonly double[,] A;
        private readonly double[] b;

        public class SimStepValues : ISimulationStepValues {
            public SimStepValues(double[] x) {
                this.x = x;
            }

            public double[] X {get { return x; }}
            public readonly double[] x;

            public double Vin {
                get {return vin.Value;}
            }

            public double Time {
                get {return vin.Time;}
            }

            public ITime_Value<double> vin;
        }

        public IEnumerable<ISimulationStepValues> Iterate(IEnumerable<ITime_Value<double>> _vi) {
            return Iterate(null, _vi);
        }

        public IEnumerable<ISimulationStepValues> Iterate(double[] _xx, IEnumerable<ITime_Value<double>> _vi) { 
            // The state size comes from A's row count; without an initial state it starts at zero.
            double[] x = new double[A.GetLength(0)];
            if (_xx != null) {
                _xx.CopyTo(x, 0);
            }
            SimStepValues r = new SimStepValues(x);
            double[] xn = new double[x.Length];
            double prev_t = 0.0;
            int count = 0;

            foreach(var vi in _vi) {
                r.vin = vi;
                for(int row = 0; row < A.GetLength(0); row++) {
                    double sum = 0.0;
                    for(int col = 0; col < A.GetLength(1); col++) {
                        sum += A[row, col] * x[col];
                    }
                    // Euler step, e.g. A = [[-1]], b = [1], x = 0 and a sample of 5 at t = 0.1
                    // give 0 + 0.1·(0 + 5) = 0.5; the first step measures time from 0.
                    xn[row] = x[row] + (vi.Time - prev_t) * (sum + b[row] * vi.Value);
                }
                // New values go to xn first so every row uses the old state; the same array and
                // SimStepValues object are reused, so a caller must copy X to keep it.
                xn.CopyTo(x, 0);
                prev_t = vi.Time;
                // With the threshold at 1, every step is yielded.
                if (++count == 1) { // Measurement frequency in Simulation
                    count = 0;
                    yield return r;
                }
            }
        }
    }
}

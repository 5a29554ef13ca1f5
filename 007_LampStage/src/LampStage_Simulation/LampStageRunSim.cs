/*
 * Simulates a three-state linear circuit driven by a trapezoidal pulse train. Run builds the state
 * matrices from L, C, R and Cblock, tunes the pulse rise time, steps the simulator over many
 * periods, and keeps only the final samples in the public lists. Frequenza must be set before Run,
 * because it fixes Periodo and so the time step. Compute_QPowerLossData and iL_pk read the lists
 * that Run fills, so Run must be called first. The state vector holds inductor current, the
 * voltage on C and the voltage on Cblock, in that order.
 */
using System;
using System.Collections.Generic;

namespace LampStage_Simulation
{
    public class LampStageRunSim
    {
        /// <summary>
        /// The time step is Periodo divided by this count.
        /// </summary>
        public int campioni_x_Periodo = 500;
        /// <summary>
        /// Total number of periods simulated before the run ends.
        /// </summary>
        public int periodi_da_valutare = 100;
        /// <summary>
        /// Only the last two periods are recorded, so a quarter of the samples is the first
        /// falling edge of the input.
        /// </summary>
        public int periodi_da_visualizzare = -2;
        private double m_Frequenza;
        private double m_Periodo;

        //Parametri del circuito
        public double R;		// [ohm]
        public double L;	// [H]
        public double C;	// [F]
        public double Cblock;	// [F]
        public double Csnub;	// [F]
        public double Vpk;		// [V]
        public double risingTime;

        //Vettori 
        public List<double> ascisse = new List<double>();
        public List<double> vin = new List<double>();
        public List<double> iL = new List<double>();
        public List<double> vL = new List<double>();
        public List<double> vC = new List<double>();
        public List<double> iC = new List<double>();
        public List<double> vCb = new List<double>();
        public List<double> iLamp = new List<double>();

        #region PROPRIETA'
        /// <summary>
        /// Setting the frequency is the only way to set Periodo, e.g. 50000 Hz gives 20 µs.
        /// </summary>
        public double Frequenza {
            get { return m_Frequenza; }
            set { 
                m_Frequenza = value;
                Periodo = 1 / Frequenza;
            }
        }
        public double Periodo {
            get { return m_Periodo; }
            private set { m_Periodo = value;}
        }

        public double iL_pk {
            // Example: with 1001 recorded samples, the index is round(250.25) = 250.
            get { return iL[idx_vin_startFalling]; }
        }
        private int idx_vin_startFalling {
            get { return (int)Math.Round((double)iL.Count / (double)4,0); }
        }
        #endregion
        #region Public Methods
        public void Run() {
            double dt = Periodo / campioni_x_Periodo; //Intervallo di tempo in cui calcolare

            double[,] A;
            double[] b;
            // The rows read as di/dt = (vin − vC − vCb)/L, dvC/dt = i/C − vC/(C·R) and dvCb/dt =
            // i/Cblock.
            CreateCoefficentMtx(out A,out b, L,C,R,Cblock);
            SimEngine2 sim = new SimEngine2(A, b);
            #region Generazione impulso
            //Generatore di impulso
            risingTime = 0;
            Pulse impulso = null;
            CreatePulse(dt, sim, ref impulso);
            #endregion

            Timed_tvIterator t = new Timed_tvIterator(impulso, dt, Periodo * periodi_da_valutare + dt); //Interatore nella variabile time independente
            //Calcolo i risultati
            double num = 0;
            // With the defaults this is the truncation of 500·98 − dt, i.e. 48999 for a small dt,
            // so only steps from there on (the last two periods) are stored.
            int num_dataPoints = (int)((campioni_x_Periodo * (periodi_da_valutare + periodi_da_visualizzare)) - dt);
            foreach (ISimulationStepValues result in sim.Iterate(t))
            {
                num = result.Time / dt;
                if (num >= num_dataPoints)
                {
                    ascisse.Add(result.Time);
                    double i_L   = result.X[0];
                    double v_C   = result.X[1];
                    // The lamp is modelled as R across C, so the capacitor current is what remains
                    // of the inductor current.
                    double i_Lamp = v_C / R;
                    double i_C   = i_L - i_Lamp;
                    #region WRITE
                    vin.Add(result.Vin);
                    iL.Add(i_L);
                    vL.Add(result.Vin - result.X[1]- result.X[2]);
                    vC.Add(v_C);
                    vCb.Add(result.X[2]);
                    iLamp.Add(i_Lamp);
                    iC.Add(i_C);
                    #endregion
                }
            }
        }


        public void Compute_QPowerLossData(out double Iq_rms, out double Pq_r) {
            // Both outputs stay zero unless the first non-negative iL sample lies after index 0.
            Iq_rms = Pq_r = 0;
            //Tengo conto dell'intervallo in cui il segnale iL > 0
            int idx_filament_conductionStart = iL.FindIndex(delegate(double d) { return d >= (double)0; });
            int idx_filament_conductionEnd = idx_vin_startFalling;
            if (idx_filament_conductionStart > 0) {
                double intgr = 0;
                for (int n = idx_filament_conductionStart + 1; n <= idx_filament_conductionEnd; n++) {
                    double dx_n = ascisse[n] - ascisse[n - 1];
                    // Trapezoid rule on iL², left doubled; the division by 2·Periodo below turns
                    // the sum into an RMS value over one period.
                    intgr += dx_n * (iL[n] * iL[n] + iL[n - 1] * iL[n - 1]);
                }
                Iq_rms = Math.Sqrt(intgr / (2 * Periodo));

                int risingT_ascissa_start;
                {
                    // The end of the rise time, measured from the first recorded sample's time.
                    double tmp = this.risingTime + ascisse[0];
                    risingT_ascissa_start = ascisse.FindIndex(delegate(double d) { return d >= tmp; });
                }
                if (risingT_ascissa_start >= 0) {
                    for (int j = risingT_ascissa_start; j <= idx_filament_conductionStart; j++) {
                        Pq_r += iL[j];
                    }
                    // The sum of iL from that point to conduction start is scaled by −0.7 and
                    // divided by half the sample count, using integer division.
                    Pq_r *= (-0.7);
                    Pq_r /= (iL.Count / 2);
                }
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Makes up to four passes. Each pass runs 100 periods to settle, then another half period
        /// from that state, and takes the final inductor current. It sets the rise time to
        /// Vpk·Csnub divided by that current, and stops once two passes agree to 0.01 µs.
        /// </summary>
        private void CreatePulse(double dt, SimEngine2 circuito, ref Pulse pulse) {
            for (int j = 0; j < 4; j++) { // Cerco il risingTime da usare
                double maxVs = 0;
                double[] last = new double[] { 0, 0, 0 };
                pulse = new Pulse(0, Vpk, 0, risingTime, risingTime, Periodo / 2 - risingTime, Periodo);
                foreach (ISimulationStepValues result in circuito.Iterate(new Timed_tvIterator(pulse, dt, Periodo * 100 + dt)))
                { // Per far stabilizzare il circuito
                    last = result.X;      
                }
                foreach (ISimulationStepValues result in circuito.Iterate(last, new Timed_tvIterator(pulse, dt, Periodo * 0.5 + dt)))
                {
                    maxVs = result.X[0]; // Abbiamo calcolato massimo iL
                }
                // Example: Vpk = 300, Csnub = 1e-9 and a current of 1 A give 3e-7 s.
                double tmp = Vpk / (maxVs / Csnub);
                if (Math.Round(risingTime * 1E6, 2) == Math.Round(tmp * 1E6, 2)){
                    risingTime = tmp;
                    break; // break -> esco dal for
                }

                risingTime = tmp;
                // Above 1.45e-6 the rise time is clamped, and the pulse is rebuilt so that it uses
                // the clamped value.
                if (risingTime > 1.45E-06) {
                    risingTime = 1.45E-06;
                    pulse = new Pulse(0, Vpk, 0, risingTime, risingTime, Periodo / 2 - risingTime, Periodo);
                    break; // break -> esco dal for
                }
            }
        }
        private static void CreateCoefficentMtx(out double[,] A, out double[] b,double L, double C, double R, double CB) {
            A = new double[,]
            {
                { 0, -1 / L, -1 / L}
                ,{ 1 / C, -1 / (C * R), 0}
                ,{ 1 / CB, 0, 0}
            };
            b = new double[]
            {
                1 / L,0,0
            };
        }
        /// <summary>
        /// Same as CreateCoefficentMtx but without the −1/(C·R) term, so there is no resistive path
        /// across C.
        /// </summary>
        private static void CreateCoefficentMtx_PH(out double[,] A, out double[] b, double L, double C, double CB)
        {
            A = new double[,]
            {
                {   0,  -1/L,   -1/L    },
                {   1/C ,   0   ,   0   },
                {   1/CB,   0   ,   0   }
            };
            b = new double[]
            {
                1/L,0,0
            };
        }
        #endregion
    }
}

/*
 * Describes one candidate design point: its three frequencies, L, C1 and an optional C2, plus the
 * bus and lamp values it refers to. Voltages and currents are not stored but derived on each read
 * from the static v_lc and v_lrc formulas, with C2 at positive infinity marking a single
 * capacitor.
 */
namespace LampStage {
	using System;
    using ProductDefinition;

    // Immutable
	public sealed class Solution {
		public const double CBlock = 1e-07; // F

        public Solution(double fph, double fign, double frun, double l, double c, InputStage.CVdc_BUS vin, CLamp lamp) {
            // Frequencies are rounded to 0.1 Hz; Math.Round rounds midpoints to even.
            Fph = Math.Round(fph, 1);
            Fign = Math.Round(fign, 1);
            Frun = Math.Round(frun, 1);
            L = l;
            C1 = c;
            // Infinity means no second capacitor; IsSingleC tests for it.
            C2 = double.PositiveInfinity;
            m_vin = vin;
            m_lamp = lamp;
        }

        public Solution(double fph, double fign, double frun, double l, double c1, double c2, InputStage.CVdc_BUS vin, CLamp lamp) : this(fph, fign, frun, l, c1, vin, lamp) {
            C2 = c2;
        }

		public double Fph, Fign, Frun; // Hz
		public double L; // H
        public double C1, C2; // F
        public InputStage.CVdc_BUS m_vin;
        public CLamp m_lamp;

        public override string ToString() { 
			// Shows kilohertz, millihenries and nanofarads.
			return string.Format(
				 "Ph fr: {0}\n" +
 				 "Ign fr: {1}\n" +
 				 "Run fr: {2}\n" +
 				 "Vph: {3}\n" +
				 "Ign Current: {4}\n" +
				 "L: {5}\n" +
				 "C: {6}",
				 Math.Round(Fph/1000.0, 1),
				 Math.Round(Fign/1000.0, 1),
				 Math.Round(Frun/1000.0, 1),
				 Math.Round(Vph, 1),
                 Math.Round(Iign, 1),
				 L * 1000.0,
				 C * 1e9);
		}
		public double Fris {
			get {return 1.0 / (2.0 * Math.PI * Math.Sqrt(L * C));}
		}

        public bool IsPreferred {
            get {return Frun <= Fign;}
        }

        public double C {
            get {return C1;}
        }

        public double C_ph {
            get {return C1;}
        }

        public double C_ign {
            // Series value when C2 is set, e.g. 100 nF with 100 nF gives 50 nF.
            get {return IsSingleC ? C1 : (C1 * C2) / (C1 + C2);}
        }

        public double C_run {
            get {return C_ph;}
        }

        public bool IsSingleC { 
            get { return double.IsPositiveInfinity(C2);}
        }

        public double Vph {
            get { return v_lc(Fph, m_vin.Ph, L, C_ph);}
        }

        public double Vign {
            get { return v_lc(Fign, m_vin.Ign, L, C_ign);}
        }

        public double Vrun { 
            get { return v_lrc(Frun, m_vin.Run, m_lamp.R, L, C_run);}
        }

        public double Iph {
            // Capacitor current magnitude ωC·V at the preheat frequency.
            get {return Fph * Math.PI * 2 * C_ph * Vph;}
        }

        public double Iign {
            get {return Fign * Math.PI * 2 * C_ign * Vign;}
        }

        public double Irun {
            get {return Vrun / m_lamp.R;}
        }

        public static double v_lc(double f, double v, double l, double c) {
            double k = 2.0 * Math.PI;
            k *= k;
            double fsq = f * f;
            // 4/π is the fundamental amplitude of a square wave of amplitude v; the divisor is
            // zero at resonance, giving infinity.
            return 4.0 * v / (Math.PI * Math.Abs(1.0 - l * c * k * fsq));
        }

        public static double v_lrc(double f, double v, double r, double l, double c) {
            double w = 2.0 * Math.PI * f;
            double wsq = w * w;
            double rr = r * r;
            double ll = l * l;
            double a = 1.0 - l * c * wsq;
            a *= a;
            // Same as v_lc with the lamp resistance damping the result, so it stays finite at
            // resonance when L and R are nonzero.
            return 4 * v / (Math.PI * Math.Sqrt(a + (ll/rr) * wsq));
        }

        public static double f_ris(double l, double c) {
            // Rounded to 100 Hz, e.g. 45678 Hz gives 45.7 kHz and so 45700.
            return Math.Round(1.0 / (2.0 * Math.PI * Math.Sqrt(l * c))/1000.0, 1) * 1000.0;
        }
    }
}

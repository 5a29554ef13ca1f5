/*
 * Models resonant LC and LRC circuits and samples signals over time. Timed_tvIterator evaluates an
 * ISignal at evenly spaced times from zero up to a last time, reusing one mutable time-value
 * object. Current, Frequency and Voltage wrap doubles so that circuit overloads can be told apart,
 * and plain doubles convert to them implicitly. Base_LC_Circuit links input voltage, output
 * voltage, gain and frequency. LC_Circuit and LRC_Circuit supply their own gain-to-frequency
 * relations, and OutputStage groups three circuits and computes an inductance limit from lamp and
 * bus values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using LampStage;
using InputStage;
using ProductDefinition;

namespace LampStage_Simulation
{
    #region interfaces
    public interface ISimulationStepValues
    {
        double[]  X {get; }
        double    Vin{get;}
        double    Time{get;}
    };

    /// <summary>
    /// Functional interface
    /// </summary>
    public interface ISignal<TOut,TIn>
    {
        TOut eval(TIn t);
        /// <summary>
        /// The indexer is part of the contract, but Timed_tvIterator only calls eval.
        /// </summary>
        TOut this[TIn t]
        {
            get;
        }
    }
    
    public interface ITime_Value<T>
    {
        T Value{ get; }
        double Time{ get;}
    }
    #endregion
    
    /// <summary>
    /// Enumerates (time, value) pairs of a signal from 0 to lastT inclusive in steps of deltaT; for
    /// example, deltaT 0.5 with lastT 1.0 gives times 0, 0.5 and 1.0.
    /// </summary>
    public class Timed_tvIterator : IEnumerable<ITime_Value<double> >
    {
        readonly double deltaT;
        readonly double lastT;
        readonly ISignal<double,double> signal;
        readonly TimeValue m_timeValue;


        public IEnumerator<ITime_Value<double> > GetEnumerator()
        {
            // Time is reset here, so each new enumeration starts at zero. Time then grows by
            // repeated addition, so deltaT must be positive or the loop never ends.
            m_timeValue.m_time = 0.0;
            while(m_timeValue.m_time <= lastT)
            {
                m_timeValue.m_value = signal.eval(m_timeValue.m_time);
                // The same TimeValue instance is yielded at every step and then advanced, so
                // callers must copy Value and Time before moving on rather than keep the
                // reference.
                yield return m_timeValue;
                m_timeValue.m_time += deltaT;
            }
        }//GetEnumerator()

        System.Collections.IEnumerator  System.Collections.IEnumerable.GetEnumerator()
            { return GetEnumerator(); }

        private class TimeValue : ITime_Value<double> 
        {
            public double m_value;
            public double m_time;

            public double Value
                { get{ return m_value;} }
            public double Time
                { get{ return m_time;} }
        }


        public Timed_tvIterator(ISignal<double,double> pulser,
                                  double deltaT, double lastT) 
        {
            signal = pulser;
            this.deltaT= deltaT;
            this.lastT = lastT;
            m_timeValue = new TimeValue();
        }

    }
}

namespace LampStage 
{
    internal class Current
    {
        double _v;

        public double value
        {
            get { return _v; }
            set { _v = value; }
        }

        public Current(double v) { _v = v; }

        public double ToDouble() { return _v; }
        public static implicit operator Current(double v)
                            { return new Current(v); }      //implicit
        public static explicit operator double(Current i)
                            { return i.ToDouble(); }        //explicit
    }
    internal class Frequency
    {
        double _v;

        public double value
        {
            get { return _v; }
            set { _v = value; }
        }

        public Frequency(double v) { _v = v; }

        public double ToDouble() { return _v; }
        public static implicit operator Frequency(double v)
                            { return new Frequency(v); }    //implicit
        public static explicit operator double(Frequency f)
                            { return f.ToDouble(); }        //explicit

        /// <summary>
        /// Compare two frequencies
        /// </summary>
        public static bool operator <( Frequency a, Frequency b)
            {return a.value < b.value; }
        public static bool operator >( Frequency a, Frequency b)
            {return a.value > b.value; }

    }
    internal class Voltage
    {
        double _v;

        public double value
  		{
			  get { return _v; }
			  set { _v = value; }
		}

        public Voltage(double v) { _v = v; }

        public double ToDouble() { return _v; }
        public static implicit operator Voltage(double v) 
                            { return new Voltage(v); }      //implicit
        public static explicit operator double(Voltage v)
                            { return v.ToDouble(); }        //explicit

   	}
    public sealed class CFreqReq
    {
        public readonly double m_min;
        public readonly double m_max;
        public readonly double m_run;

        public CFreqReq()
        {
            m_run = 35000; m_min = 1.0; m_max = Double.PositiveInfinity;
        }

        /// <summary>
        /// Requires min &lt;= run &lt;= max and otherwise throws ArgumentException; the default
        /// constructor sets run 35000, min 1 and max positive infinity.
        /// </summary>
        public CFreqReq(double run, double min, double max)
        {
            if((max < min) || (run < min) || (max < run))
                throw new ArgumentException();

            m_run = run; m_min = min; m_max = max;
        }
    }
    public enum fRun_Constrain
    {
        Free,
        LE_fIgn,
        EQ_fIgn
    };
    public delegate void EventNewSolutions(LampStageSolutions sols);
    public delegate void PlotSolution(Solution s);

    #region abstract
    interface iSolutionFactory
    {
        double L{get; set;}
        double C{get; set;}
        Solution Solution();
    }
    interface iSolutionFactoryCC
    {
        double L{get; set;}
        double C1{get; set;}
        double C2{get; set;}
        Solution Solution();
    }
    /// <summary>
    /// The base class holds relations shared by circuits driven by m_vin. gain(vout) scales
    /// vout/vin by π/4, and vout(f) multiplies vin by 4/π and the subclass gain, so gain(vout(f))
    /// equals gain(f). f(Voltage) goes through the abstract f(double) that each subclass supplies.
    /// </summary>
    internal abstract class Base_LC_Circuit
	{
		public double m_l;
		public double m_c;
        public  Voltage m_vin;
		public const double _1su2pi = 
			0.15915494309189535282994753612714306;

        public Base_LC_Circuit(Voltage vin, double l, double c) 
        { m_vin = vin; m_l = l; m_c = c; }

        public Frequency fRis() 
        { 
            return new Frequency(_1su2pi/Math.Sqrt(m_l * m_c)); }

        /// <summary>
        /// The result is rounded to four decimals; for example, c 2, voutMax 1, vin π/4 and i 2
        /// give 2*1*(1+1)/4 = 1.0. This is the LC_Circuit.vout(Current) relation solved for L.
        /// </summary>
        public static double Lmax(double vin, double voutMax,
                                  double i, double c) 
        {
            return Math.Round(c*(voutMax*
                (voutMax + 4.0/Math.PI*vin))/(i*i), 4);
        }

        #region factoryes
        public static double gain(Voltage vin, Voltage vout)
			{ return Math.PI/4*(vout.value/vin.value); }

        public       double gain(Voltage vout) 
            { return Math.PI/4*(vout.value/m_vin.value) ; }

        public abstract Frequency f(double g);

        public Frequency f(Voltage vout) { return f(gain(vout));}

        public Voltage vout(Frequency f) 
            {return new Voltage( 4/Math.PI*m_vin.value * gain(f));}
        #endregion

        public abstract double gain(Frequency f);
	}

    internal class LC_Circuit : Base_LC_Circuit 
	{
		public LC_Circuit(Voltage vin, double l, double c) : 
									base(vin, l, c) {}

		#region factoryes
        /// <summary>
        /// Where 4π²LCf² equals 1 the divisor is zero and the result is positive infinity; on
        /// either side of that point the absolute value keeps the gain positive.
        /// </summary>
        public override double gain(Frequency f) 
		{
            double oneBySqrtDelta = 1.0/Math.Abs(1.0- 
                (4 * Math.PI * Math.PI * m_l * m_c * f.value * f.value));
			return  oneBySqrtDelta; 
		}
        /// <summary>
        /// A g of zero divides by zero and gives infinity; a g between -1 and 0 makes the root
        /// argument negative and yields NaN.
        /// </summary>
        public override Frequency f(double g) 
		{ 
            return new Frequency(_1su2pi * Math.Sqrt((1 + g)/(g * m_l * m_c)));
        }

        /// <summary>
        /// Takes the positive root of vout² + (4/π)·vin·vout − (L/C)·i² = 0, so vout is zero when i
        /// is zero and grows with |i|.
        /// </summary>
        public Voltage vout(Current i) 
		{
            double aOver2 = 2/Math.PI*m_vin.value;
            return new Voltage(-aOver2 + Math.Sqrt(aOver2*aOver2 +
				m_l/m_c*(i.value*i.value))); 
		}

        /// <summary>
        /// These overloads chain: a current is turned into an output voltage, a frequency into an
        /// output voltage through gain, or an output voltage into a frequency, before the
        /// two-argument relations below are applied.
        /// </summary>
        public Frequency f(Current i)           { return f(i, vout(i)); }
        public Current   i(Frequency f)         { return i(f, vout(f)); }
        public Current   i(Voltage vout)        { return i(f(vout), vout); }

        /// <summary>
        /// f(i, vout) and i(f, vout) are inverses through i = 2π·f·C·vout; a vout or C of zero
        /// makes f divide by zero.
        /// </summary>
        public Frequency f(Current i, Voltage vout) 
            { return new Frequency(i.value/(2*Math.PI*m_c*vout.value));}
        public Current i(Frequency f, Voltage vout) 
            { return new Current(2*Math.PI*f.value*m_c*vout.value); }

		#endregion
	}

    internal class LRC_Circuit : Base_LC_Circuit
    {
        public double m_r;

        public LRC_Circuit(Voltage vin, double l, double r, double c) : 
					base(vin, l, c) { m_r = r;}

        /// <summary>
        /// x is the angular frequency, and the gain is one over the magnitude of (1 − L·C·x²) +
        /// j·L·x/R. At the point where the real part vanishes, the gain equals R/(L·x).
        /// </summary>
        public override double gain(Frequency f)
        {
            double x = 2 *Math.PI* f.value;
            double aIm = 1 - m_l*m_c*x*x;
            double aRe = m_l*x/m_r;
            return 1/Math.Sqrt(aIm*aIm + aRe*aRe);
        }

        /// <summary>
        /// Setting gain(f) equal to g gives a quadratic in x². part1 + part2 is its larger root. A
        /// negative discriminant yields NaN, and a g of zero gives infinity.
        /// </summary>
        public override Frequency f(double g)
        {
            double gg = g*g;
            double mm = gg*m_l*m_c*m_l*m_c;
            double oneOv2rqc2 = 1.0/(m_r*m_r*m_c*m_c);
            double part1 =
                1.0/(m_l*m_c) - oneOv2rqc2/2;
            double part2 =
                Math.Sqrt(part1*part1 - (gg-1)/mm);

            return new Frequency(_1su2pi *
                Math.Sqrt(part1 + part2));
        }

    }
    #endregion
    /// <summary>
    /// Holds the three circuits passed in; the references are read-only after construction.
    /// </summary>
    internal class OutputStage
    {   
        public readonly LC_Circuit m_ph_c; 
        public readonly LC_Circuit m_ign_c;
        public readonly LRC_Circuit m_run_c;
        public OutputStage(LC_Circuit ph, LC_Circuit ign, LRC_Circuit run, CLamp lamp)
        {
            m_ph_c = ph; m_ign_c = ign; m_run_c = run;
        }

        /// <summary>
        /// Uses the same formula as Base_LC_Circuit.Lmax, with voutMax taken from lamp.maxVph, vin
        /// from vin.Ph and the current from lamp.Iph.
        /// </summary>
        public static double LMax(CLamp lamp, CVdc_BUS vin, double c)
        {
            return Math.Round(c * (lamp.maxVph * (lamp.maxVph + 
                4.0/Math.PI * vin.Ph))/(Math.Pow(lamp.Iph,2)), 4);
        }
    }

}//namespace

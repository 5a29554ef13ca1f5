/*
 * Periodic test waveforms evaluated at any time t through eval or the indexer. Pulse ramps from
 * the initial to the pulsed level, holds, ramps back and rests; Square is a Pulse with instant
 * edges, and Sin is an offset sine starting at phase zero.
 */
using System;

namespace LampStage_Simulation
{
    public class Pulse : ISignal<double, double>
    {
        public Pulse(double i, double p, double td, double tr, double tf, double pw, double pd) {
            m_v0 = i; m_v1 = p; m_offset = td; m_t0 = tr; m_t1 = m_t0 + pw; m_t2 = m_t1 + tf;
            m_T = pd; m_aR = (m_v1 - m_v0) / tr; m_aF = (m_v0 - m_v1) / tf;
        }

        private readonly double m_v0, m_v1, m_T, m_t0, m_t1, m_t2, m_aR, m_aF, m_offset;

        public double eval(double t) {
            // The delay is added before wrapping to one period, so td shifts the waveform earlier
            // in time.
            t += m_offset; t %= m_T;
            if (t < m_t0) return m_aR * t + m_v0;
            else if (t < m_t1) return m_v1;
            else if (t < m_t2) return m_aF * (t - m_t1) + m_v1;
            return m_v0;
        }
        public double this[double t] { get { return eval(t); } }
    }

    public class Square : Pulse
    {
        /// <summary>
        /// With zero rise and fall the ramp branches are never reached for t in [0, pd), e.g.
        /// Square(0, 10, 1e-5, 0.5) is 10 for the first 5 µs and 0 for the rest.
        /// </summary>
        public Square(double i, double p, double pd, double dutyCycle) : base(i, p, 0, 0, 0, pd * dutyCycle, pd) { }
    }

    public class Sin : ISignal<double, double>
    {
        public Sin(double amp, double offset, double T) { m_amp = amp; m_offset = offset; m_T = T;}

        private readonly double m_amp, m_offset, m_T;
        public double eval(double t) { 
            double alpha = t * 2 * Math.PI / m_T;             
            double sin = Math.Sin(alpha);
            return m_offset + sin * m_amp;
        }
        public double this[double t] { get{ return eval(t);} }
    }
}

/*
 * Holds a wire gauge in AWG, 40 by default, and derives the bare wire's diameter and
 * cross-sectional area from it.
 */
using System;

namespace InductorDim
{
    public class Coil
    {
        private int m_AWG;

        public Coil()
        {
            m_AWG = 40;
        }

        public Coil(int awg)
        {
            m_AWG = awg;
        }

        public int AWG
        {
            get { return m_AWG; }
            set { m_AWG = value; }
        }

        public double d
        {
            // Standard AWG diameter formula in millimetres: AWG 36 gives 0.127, AWG 40 about
            // 0.080.
            get { return 0.127 * Math.Pow(92.0, (36.0 - (double)m_AWG) / 39.0); }
        }

        public double Aw
        {
            get {
                double r = d / 2.0;
                return Math.PI * r * r; 
            }
        }
    }
}

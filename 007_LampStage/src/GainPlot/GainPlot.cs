/*
 * Samples the voltage gain of LC tanks over a frequency range and draws the curves, with their
 * marked operating points, on an NPlot surface. A Circuit wraps a LampStage tank built with a 1.0
 * V source and evaluates its gain at a given frequency. CircuitLC gives the unloaded tank and
 * CircuitRLC the tank loaded by a resistance. An OperatingPointGraph pairs a circuit with a pen
 * and the frequencies to mark. PlotDriver needs SetAxis before Add, because Add samples the x
 * range and caps the gain with the limits it holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LampStage;
using NPlot;

namespace GainPlot
{
    /// <summary>
    /// A resonant tank whose voltage gain is drawn against frequency.
    /// </summary>
    public class Circuit
    {
        readonly Base_LC_Circuit m_circuit;
        public readonly string Name;

        internal Circuit(Base_LC_Circuit circuit, string name)
        {
            m_circuit = circuit;
            Name = name;
        }

        public double Gain(double f)
        {
            // The plain double is cast to the LampStage Frequency type that gain takes.
            return m_circuit.gain((Frequency)f);
        }
    }

    /// <summary>
    /// The unloaded tank, with the law of LC_Circuit.
    /// </summary>
    public class CircuitLC : Circuit
    {
        public CircuitLC(double l, double c, string name) : base(new LC_Circuit((Voltage)1.0, l, c), name) { }
    }

    /// <summary>
    /// The tank loaded by the lamp resistance, with the law of LRC_Circuit.
    /// </summary>
    public class CircuitRLC : Circuit
    {
        public CircuitRLC(double r, double l, double c, string name) : base(new LRC_Circuit((Voltage)1.0, l, r, c), name) { }
    }

    public class HighLightPoint
    {
        public readonly double Frequency;
        public readonly string Label;
        public readonly Marker.MarkerType Type;

        public HighLightPoint(double f, string label, Marker.MarkerType type)
        {
            Frequency = f;
            Label = label;
            Type = type;
        }
    }

    public class OperatingPointGraph
    {
        public readonly Circuit Circuit;
        public readonly Pen Pen;
        public readonly HighLightPoint[] Points;

        public OperatingPointGraph(Circuit circuit, Pen pen, HighLightPoint[] points)
        {
            Circuit = circuit;
            Pen = pen;
            Points = points;
        }
    }

    /// <summary>
    /// Draws gain curves over the axis range on an NPlot surface, each with its marked points.
    /// </summary>
    public class PlotDriver
    {
        const int Samples = 500;
        readonly NPlot.Windows.PlotSurface2D m_surface;
        /// <summary>
        /// Until SetAxis is called, both axes run from 0 to 1.
        /// </summary>
        double m_xmin, m_xmax = 1, m_ymin, m_ymax = 1;

        public PlotDriver(NPlot.Windows.PlotSurface2D surface)
        {
            m_surface = surface;
        }

        /// <summary>
        /// Removes the graphs; the axis limits stay.
        /// </summary>
        public void Clear()
        {
            m_surface.Clear();
        }

        public void SetAxis(double xmin, double xmax, double ymin, double ymax)
        {
            m_xmin = xmin;
            m_xmax = xmax;
            m_ymin = ymin;
            m_ymax = ymax;
        }

        public void Add(OperatingPointGraph graph)
        {
            List<double> f = new List<double>();
            List<double> gain = new List<double>();
            for (int i = 0; i <= Samples; i++)
            {
                // i runs from 0 to Samples inclusive, so 501 points cover both ends of the range.
                // With a range of 5 to 100 the step is 0.19.
                f.Add(m_xmin + (m_xmax - m_xmin) * i / Samples);
                // The gain is capped at ten times the top of the y axis, so a sharp peak near
                // resonance is drawn with a bounded value. With ymax 4.5 the cap is 45.
                gain.Add(Math.Min(graph.Circuit.Gain(f[i]), 10 * m_ymax));
            }
            LinePlot curve = new LinePlot();
            curve.Pen = graph.Pen;
            curve.Label = graph.Circuit.Name;
            curve.AbscissaData = f;
            curve.OrdinateData = gain;
            m_surface.Add(curve);

            foreach (HighLightPoint p in graph.Points)
            {
                // Each mark takes the curve's pen color at size 8. Its y is the uncapped gain at
                // its frequency, so it sits on the curve.
                PointPlot mark = new PointPlot(new Marker(p.Type, 8, graph.Pen.Color));
                mark.Label = p.Label;
                mark.AbscissaData = new double[] { p.Frequency };
                mark.OrdinateData = new double[] { graph.Circuit.Gain(p.Frequency) };
                m_surface.Add(mark);
            }
            // The axis labels, limits and a new Legend are set again on every Add, so the last
            // call decides them.
            m_surface.XAxis1.Label = "Frequency (Hz)";
            m_surface.XAxis1.WorldMin = m_xmin;
            m_surface.XAxis1.WorldMax = m_xmax;
            m_surface.YAxis1.Label = "Gain";
            m_surface.YAxis1.WorldMin = m_ymin;
            m_surface.YAxis1.WorldMax = m_ymax;
            m_surface.Legend = new Legend();
        }
    }
}

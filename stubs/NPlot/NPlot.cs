// Replacement for the NPlot charting library, which no package registry serves: only the
// members that Lumen Ballast Studio calls, drawn through ZedGraph by NPlot.Windows.PlotSurface2D.
using System.Collections;
using System.Drawing;

namespace NPlot
{
    /// <summary>
    /// Anything that can be added to a plot surface.
    /// </summary>
    public interface IDrawable
    {
    }

    /// <summary>
    /// A curve through the points (AbscissaData[i], OrdinateData[i]); both hold numbers.
    /// </summary>
    public class LinePlot : IDrawable
    {
        public Pen Pen { get; set; } = new Pen(Color.Black);
        public IEnumerable AbscissaData { get; set; }
        public IEnumerable OrdinateData { get; set; }
        public string Label { get; set; } = "";
    }

    /// <summary>
    /// Points drawn with a marker and no line between them.
    /// </summary>
    public class PointPlot : LinePlot
    {
        public Marker Marker { get; set; }

        public PointPlot(Marker marker)
        {
            Marker = marker;
        }
    }

    public class Marker
    {
        public enum MarkerType { Circle, Diamond, Flag }

        public MarkerType Type { get; }
        public int Size { get; }
        public Color Color { get; }

        public Marker(MarkerType type, int size, Color color)
        {
            Type = type;
            Size = size;
            Color = color;
        }
    }

    public class Grid : IDrawable
    {
        public enum GridType { None, Coarse, Fine }

        public Pen MajorGridPen { get; set; } = new Pen(Color.LightGray);
        public Pen MinorGridPen { get; set; } = new Pen(Color.LightGray);
        public GridType HorizontalGridType { get; set; } = GridType.Coarse;
        public GridType VerticalGridType { get; set; } = GridType.Coarse;
    }

    /// <summary>
    /// A plot axis; WorldMin and WorldMax fix its range, NaN leaves it to the data.
    /// </summary>
    public class Axis
    {
        public string Label { get; set; } = "";
        public Color Color { get; set; } = Color.Black;
        public double WorldMin { get; set; } = double.NaN;
        public double WorldMax { get; set; } = double.NaN;
    }

    public class LegendBase
    {
        public enum BorderType { None, Line }

        public BorderType BorderStyle { get; set; } = BorderType.Line;
        public Color BorderColor { get; set; } = Color.Black;
        public Color BackgroundColor { get; set; } = Color.White;
        public Color TextColor { get; set; } = Color.Black;
    }

    public class Legend : LegendBase
    {
        public enum Placement { Inside, Outside }

        public int NumberItemsVertically { get; set; }
        public Placement HorizontalEdgePlacement { get; set; }
        public Placement VerticalEdgePlacement { get; set; }
        public int XOffset { get; set; }
        public int YOffset { get; set; }
        public PlotSurface2D.XAxisPosition XAxisAttach { get; private set; }
        public PlotSurface2D.YAxisPosition YAxisAttach { get; private set; }

        public void AttachTo(PlotSurface2D.XAxisPosition x, PlotSurface2D.YAxisPosition y)
        {
            XAxisAttach = x;
            YAxisAttach = y;
        }
    }

    public class PlotSurface2D
    {
        public enum XAxisPosition { Top, Bottom }
        public enum YAxisPosition { Left, Right }
    }
}

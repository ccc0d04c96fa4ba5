// Stand-in for the Silverlight brushes and geometry that the application uses.
using System.Collections.ObjectModel;

namespace System.Windows.Media;

public struct Color
{
    public byte A, R, G, B;

    public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
}

public abstract class Brush : DependencyObject
{
}

public sealed class SolidColorBrush : Brush
{
    public SolidColorBrush(Color color)
    {
        Color = color;
    }

    /// <summary>
    /// Color cannot be changed after construction in this stub, unlike Silverlight's
    /// SolidColorBrush, whose Color is settable.
    /// </summary>
    public Color Color { get; }
}

public sealed class PointCollection : Collection<Point>
{
}

public abstract class Geometry
{
}

public sealed class PathGeometry : Geometry
{
    public Collection<PathFigure> Figures { get; } = new Collection<PathFigure>();
}

public sealed class PathFigure
{
    public Collection<PathSegment> Segments { get; } = new Collection<PathSegment>();
    public Point StartPoint { get; set; }
    public bool IsClosed { get; set; }
}

public abstract class PathSegment
{
}

public sealed class BezierSegment : PathSegment
{
    public Point Point1 { get; set; }
    public Point Point2 { get; set; }
    public Point Point3 { get; set; }
}

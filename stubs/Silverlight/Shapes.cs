// Stand-in for the Silverlight shapes: they hold what they would draw.
using System.Windows.Media;

namespace System.Windows.Shapes;

public abstract class Shape : FrameworkElement
{
    public Brush Stroke { get; set; }
    public double StrokeThickness { get; set; }
}

public sealed class Path : Shape
{
    public Geometry Data { get; set; }
}

public sealed class Polyline : Shape
{
    public PointCollection Points { get; set; }
}

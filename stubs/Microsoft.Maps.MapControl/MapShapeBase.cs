// Stand-in for the Bing Maps Silverlight control's base of map shapes.
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Microsoft.Maps.MapControl.Core;

/// <summary>
/// A shape drawn through its Locations, projected when they are set and whenever its map's view
/// changes; with no Locations, or off a map, it gets no points.
/// </summary>
public abstract class MapShapeBase : FrameworkElement
{
    private LocationCollection locations;

    protected MapShapeBase(Shape shape)
    {
        EncapsulatedShape = shape;
    }

    // Public here, not protected, so that what would be drawn can be read without a screen.
    public Shape EncapsulatedShape { get; }

    public Brush Stroke
    {
        get { return EncapsulatedShape.Stroke; }
        set { EncapsulatedShape.Stroke = value; }
    }

    public double StrokeThickness
    {
        get { return EncapsulatedShape.StrokeThickness; }
        set { EncapsulatedShape.StrokeThickness = value; }
    }

    public LocationCollection Locations
    {
        get { return locations; }
        set { locations = value; Project(); }
    }

    protected abstract PointCollection ProjectedPoints { get; set; }

    internal void Project()
    {
        DependencyObject map = Parent;
        while (map != null && !(map is Map))
            map = ((FrameworkElement)map).Parent;
        var points = new PointCollection();
        if (map != null && locations != null)
        {
            foreach (Location location in locations)
                points.Add(((Map)map).ToScreen(location));
        }
        ProjectedPoints = points;
    }
}

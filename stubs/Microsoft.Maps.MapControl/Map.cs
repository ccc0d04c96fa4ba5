// Stand-in for the Bing Maps Silverlight control: locations, the map's view and its Web Mercator
// projection, layers and map shapes. It draws no tiles.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Maps.MapControl.Core;

namespace Microsoft.Maps.MapControl;

public class Location
{
    public Location(double latitude, double longitude)
    {
        Latitude = latitude;
        Longitude = longitude;
    }

    public double Latitude { get; }
    public double Longitude { get; }
}

public class LocationCollection : Collection<Location>
{
}

public class MapLayer : Panel
{
}

/// <summary>
/// A map whose children are its layers.
/// </summary>
public class Map : Panel
{
    public Location Center { get; private set; } = new Location(0, 0);
    public double ZoomLevel { get; private set; } = 1;

    /// <summary>
    /// Moves the view and projects every shape on the map again.
    /// </summary>
    public void SetView(Location center, double zoomLevel)
    {
        Center = center;
        ZoomLevel = zoomLevel;
        foreach (MapShapeBase shape in Children.OfType<MapLayer>().SelectMany(layer => layer.Children.OfType<MapShapeBase>()))
            shape.Project();
    }

    /// <summary>
    /// Web Mercator, 256 * 2^zoom pixels for the whole world, relative to the view's centre.
    /// </summary>
    internal Point ToScreen(Location location)
    {
        double size = 256 * Math.Pow(2, ZoomLevel);
        Point point = ToWorld(location), center = ToWorld(Center);
        return new Point((point.X - center.X) * size, (point.Y - center.Y) * size);
    }

    private static Point ToWorld(Location location)
    {
        double sin = Math.Sin(location.Latitude * Math.PI / 180);
        return new Point((location.Longitude + 180) / 360, 0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI));
    }
}

public class MapPolyline : MapShapeBase
{
    public MapPolyline()
        : base(new Polyline())
    {
    }

    protected override PointCollection ProjectedPoints
    {
        get { return ((Polyline)EncapsulatedShape).Points; }
        set { ((Polyline)EncapsulatedShape).Points = value; }
    }
}

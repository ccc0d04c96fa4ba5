/*
 * Starts the application through the plug-in host and prints the state its page ends up in: both
 * check boxes, the map's centre and zoom, and each map shape held directly in the map's layers.
 * Polylines print as points, and Bezier paths print as a start point and segments. Reading waits
 * for Start, which runs Startup, Loaded and the queued work.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using BingMapBezierTest;
using Microsoft.Maps.MapControl;
using Microsoft.Maps.MapControl.Core;

namespace Example
{
    /// <summary>
    /// Starts the application as the plug-in does and prints what its page shows.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Fixes number formatting so that the printed values use a dot on any machine;
            // bindings also pass this culture to their converters.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var host = new PluginHost(new App());
            host.Start();
            var page = (FrameworkElement)Application.Current.RootVisual;
            foreach (string name in new[] { "chkBezier", "chkPolyline" })
            {
                var box = (CheckBox)page.FindName(name);
                // IsChecked is a nullable bool, so comparing it with true counts a null
                // (indeterminate) box as unchecked.
                Console.WriteLine("Check box \"{0}\": {1}", box.Content, box.IsChecked == true ? "checked" : "unchecked");
            }
            var map = (Map)page.FindName("myMap");
            Console.WriteLine("Map centre {0}, {1}, zoom {2}", map.Center.Latitude, map.Center.Longitude, map.ZoomLevel);

            foreach (MapShapeBase shape in map.Children.OfType<MapLayer>().SelectMany(layer => layer.Children.OfType<MapShapeBase>()))
            {
                Console.WriteLine("\n{0} ({1}): {2}, stroke {3}, thickness {4}",
                    shape.Name, shape.GetType().Name, shape.Visibility, ((SolidColorBrush)shape.Stroke).Color, shape.StrokeThickness);
                if (shape.EncapsulatedShape is Polyline polyline)
                {
                    Console.WriteLine("  {0} points:", polyline.Points.Count);
                    foreach (Point point in polyline.Points)
                        Console.WriteLine("    " + Format(point));
                }
                else if (((Path)shape.EncapsulatedShape).Data is PathGeometry geometry)
                {
                    PathFigure figure = geometry.Figures[0];
                    Console.WriteLine("  start {0}, {1} Bezier segments (control point, control point, end):", Format(figure.StartPoint), figure.Segments.Count);
                    // Only the first figure is printed, and each of its segments must be a
                    // BezierSegment or this cast throws.
                    foreach (BezierSegment segment in figure.Segments)
                        Console.WriteLine("    {0}  {1}  {2}", Format(segment.Point1), Format(segment.Point2), Format(segment.Point3));
                }
            }
            host.Stop();
        }

        private static string Format(Point point)
        {
            // For example, (3.14159, -0.5) prints as (3.14, -0.50).
            return string.Format("({0:0.00}, {1:0.00})", point.X, point.Y);
        }
    }
}

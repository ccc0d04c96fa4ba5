using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using BingMapBezierTest.Controls;
using Microsoft.Maps.MapControl;
using Xunit;

// The application, its dispatcher and the browser window are one per process, as in the plug-in.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BingMapBezierTest.Tests
{
    public class RouteTests
    {
        /// <summary>
        /// Starts the application as the plug-in does and gives its page.
        /// </summary>
        internal static MainPage Start()
        {
            new PluginHost(new App()).Start();
            return (MainPage)Application.Current.RootVisual;
        }

        [Fact]
        public void StartCentresTheMapAndDrawsBothLinesThroughTheStops()
        {
            MainPage page = Start();

            Assert.Equal(38.450358, page.myMap.Center.Latitude);
            Assert.Equal(27.152880, page.myMap.Center.Longitude);
            Assert.Equal(13, page.myMap.ZoomLevel);
            Assert.Equal(39, Projected(page).Length);
            AssertCurve(page.mbDurakGidis, Projected(page), 2);
        }

        [Fact]
        public void CurveIsRedrawnForANewViewTensionOrLocations()
        {
            MainPage page = Start();

            page.myMap.SetView(new Location(38.46, 27.10), 15);
            AssertCurve(page.mbDurakGidis, Projected(page), 2);

            page.mbDurakGidis.Tension = 4;
            AssertCurve(page.mbDurakGidis, Projected(page), 4);

            page.mbDurakGidis.Locations = new LocationCollection();
            Assert.Null(((Path)page.mbDurakGidis.EncapsulatedShape).Data);
        }

        /// <summary>
        /// The stops where the map put them, as the polyline joins them.
        /// </summary>
        private static Point[] Projected(MainPage page)
        {
            return ((Polyline)page.mplDurakGidis.EncapsulatedShape).Points.ToArray();
        }

        /// <summary>
        /// One cubic segment per pair of stops; its arms are a third of the tangent, which is the
        /// chord between the neighbours (the one segment at either end) divided by the tension.
        /// </summary>
        private static void AssertCurve(MapBezier curve, Point[] stops, double tension)
        {
            PathFigure figure = ((PathGeometry)((Path)curve.EncapsulatedShape).Data).Figures.Single();
            Func<int, Point> arm = i =>
            {
                Point before = stops[Math.Max(i - 1, 0)];
                Point after = stops[Math.Min(i + 1, stops.Length - 1)];
                return new Point((after.X - before.X) / tension / 3, (after.Y - before.Y) / tension / 3);
            };
            Assert.Equal(stops.Length - 1, figure.Segments.Count);
            AssertPoints(new[] { stops[0] }, new[] { figure.StartPoint });
            for (int i = 0; i < figure.Segments.Count; i++)
            {
                var segment = (BezierSegment)figure.Segments[i];
                Point start = stops[i], end = stops[i + 1], startArm = arm(i), endArm = arm(i + 1);
                AssertPoints(
                    new[] { new Point(start.X + startArm.X, start.Y + startArm.Y), new Point(end.X - endArm.X, end.Y - endArm.Y), end },
                    new[] { segment.Point1, segment.Point2, segment.Point3 });
            }
        }

        private static void AssertPoints(Point[] expected, Point[] actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
            {
                Assert.Equal(expected[i].X, actual[i].X, 6);
                Assert.Equal(expected[i].Y, actual[i].Y, 6);
            }
        }
    }
}

/*
 * Draws a map shape as a smooth open curve through its projected points, with one cubic Bézier
 * segment between each pair of neighbouring points. Replacing the projected points or changing
 * Tension makes UpdatePathData rebuild the wrapped Path's geometry. GetBezierPoints expands the
 * points into a start point followed by control, control, end triples, and GetBezierSegments turns
 * each triple into a BezierSegment. Control points lie a third of a finite-difference slope
 * (divided by Tension) away from each end point.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Maps.MapControl.Core;
using System.Text;
using System;

namespace BingMapBezierTest.Controls
{
    public sealed class MapBezier : MapShapeBase
    {

        /// <summary>
        /// Default 2.0. Larger values shrink every derivative, which pulls the control points
        /// toward their end points and flattens the curve toward straight lines.
        /// </summary>
        public static readonly DependencyProperty TensionProperty =
            DependencyProperty.Register("Tension", typeof(double), typeof(MapBezier), new PropertyMetadata(2.0));

        /// <summary>
        /// Listens to its own Tension through a binding, so any change to it rebuilds the geometry.
        /// </summary>
        public MapBezier()
            : base(new Path())
        {
            RegisterForNotification("Tension", this, (s, e) => { UpdatePathData(); });
        }

        private PointCollection _projectedPoints = new PointCollection();

        /// <summary>
        /// The projected points for the polyline.
        /// </summary>
        protected override PointCollection ProjectedPoints
        {
            get { return _projectedPoints; }
            set
            {
                _projectedPoints = value;

                // The field must be stored first, because UpdatePathData and GetBezierSegments
                // read the field and not this value.
                UpdatePathData();
            }
        }

        public double Tension
        {
            get { return (double)GetValue(TensionProperty); }
            set { SetValue(TensionProperty, value); }
        }

        /// <summary>
        /// A null or empty collection clears the Path's data. A single point yields a figure with
        /// only a start point, because GetBezierPoints then returns just that point.
        /// </summary>
        private void UpdatePathData()
        {
            if (_projectedPoints == null || _projectedPoints.Count == 0)
            {
                ((Path)EncapsulatedShape).Data = null;
            }
            else
            {
                var pathGeometry = new PathGeometry();

                pathGeometry.Figures.Add(GetBezierSegments(_projectedPoints, Tension));

                ((Path)EncapsulatedShape).Data = pathGeometry;
            }
        }

        /// <summary>
        /// Uses a forward difference at the first point, a backward difference at the last, and a
        /// central difference from i-1 to i+1 elsewhere. With pts (0,0),(3,0),(6,3) and tension 2,
        /// this gives (1.5,0), (3,1.5) and (1.5,1.5).
        /// </summary>
        Point GetDerivative(PointCollection pts, int i, double tension)
        {
            if (pts.Count < 2) throw new ArgumentOutOfRangeException("pts", "MapBezier must contain at least two points.");

            if (i == 0)
            {
                return new Point((pts[1].X - pts[0].X) / tension, (pts[1].Y - pts[0].Y) / tension);
            }
            else if (i == (pts.Count - 1))
            {
                return new Point((pts[i].X - pts[i - 1].X) / tension, (pts[i].Y - pts[i - 1].Y) / tension);
            }
            else
                return new Point((pts[i + 1].X - pts[i - 1].X) / tension, (pts[i + 1].Y - pts[i - 1].Y) / tension);
        }

        /// <summary>
        /// Gets a cubic bezier control point that starts at point i
        /// </summary>
        private Point GetB1(PointCollection pts, int i, double tension)
        {
            Point derivative = GetDerivative(pts, i, tension);
            // In the example above, GetB1 at 0 is (0.5,0).
            return new Point(pts[i].X + derivative.X / 3, pts[i].Y + derivative.Y / 3);
        }

        /// <summary>
        /// Gets a cubic bezier control point that ends at point i
        /// </summary>
        private Point GetB2(PointCollection pts, int i, double tension)
        {
            Point derivative = GetDerivative(pts, i + 1, tension);
            // Steps back from end point i+1 along its slope. In the example, GetB2 at 0 is
            // (2,-0.5), so the first segment is (0,0),(0.5,0),(2,-0.5),(3,0).
            return new Point(pts[i + 1].X - derivative.X / 3, pts[i + 1].Y - derivative.Y / 3);
        }

        /// <summary>
        /// For n points, returns 1 + 3(n-1) points: the first point, then for each later point the
        /// two control points of the segment ending there and the point itself. Three points give
        /// seven.
        /// </summary>
        private PointCollection GetBezierPoints(PointCollection pts, double tension)
        {
            PointCollection data = new PointCollection();

            for (int i = 0; i < pts.Count; i++)
            {
                if (i == 0)
                {
                    data.Add(pts[0]);
                }
                else
                {
                    data.Add(GetB1(pts, i - 1, tension));
                    data.Add(GetB2(pts, i - 1, tension));
                    data.Add(pts[i]);
                }
            }
            return data;
        }

        private PathFigure GetBezierSegments(PointCollection pts, double tension)
        {
            PathFigure pFigure = new PathFigure();
            pFigure.Segments.Clear();
            pFigure.IsClosed = false;
            //convert point nessessary to bezier points
            PointCollection bPoints = GetBezierPoints(_projectedPoints, tension);
            pFigure.StartPoint = bPoints[0];
            // bPoints always holds 1 + 3k entries, so i+2 stays in range for every triple.
            for (int i = 1; i < bPoints.Count; i += 3)
            {
                pFigure.Segments.Add(new BezierSegment()
                {
                    Point1 = bPoints[i],
                    Point2 = bPoints[i + 1],
                    Point3 = bPoints[i + 2]
                });
            }

            return pFigure;
        }

        /// <summary>
        /// Renders the same points as path markup, for example "M 0,0 C 0.5,0 2,-0.5 3,0 ".
        /// </summary>
        private string GetPathData()
        {
            PointCollection data = GetBezierPoints(_projectedPoints, Tension);

            StringBuilder result = new StringBuilder();

            for (int i = 0; i < data.Count; i++)
            {
                if (i == 0)
                {
                    result.AppendFormat("M {0},{1} ", data[i].X, data[i].Y);
                }
                else
                {
                    // Indices 1, 4, 7 and so on begin each triple, so each of them is preceded by
                    // a C command.
                    if (i % 3 == 1)
                    {
                        result.Append("C ");
                    }
                    result.AppendFormat("{0},{1} ", data[i].X, data[i].Y);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Listens for notification of a property change on a framework element.
        /// </summary>
        /// <param name="propertyName">The property to listen for notifications of.</param>
        /// <param name="element">The framework element to bind to.</param>
        /// <param name="callback">The action to execute.</param>
        void RegisterForNotification(string propertyName, FrameworkElement element, PropertyChangedCallback callback)
        {
            // The binding feeds the element's named property into an attached property whose
            // metadata holds the callback, so each change to the source runs the callback.
            Binding b = new Binding(propertyName) { Source = element };
            DependencyProperty prop = DependencyProperty.RegisterAttached(
                "ListenAttached" + propertyName, typeof(object), typeof(UserControl),
                new PropertyMetadata(callback));

            element.SetBinding(prop, b);
        }
    }
}

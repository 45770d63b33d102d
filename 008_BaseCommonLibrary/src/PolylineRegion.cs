/*
 * Implements a polyline or polygon region over a list of PointF vertices. Point tests treat a
 * closed shape as an area, and an open one as a band BorderPenWidth wide along its segments; with
 * no border, an open polyline never contains a point. Rectangle and point-list intersection go to
 * RegionService, and IsIntersects(IRegion) picks a test by the other region's type. GetRegions and
 * GetPoints close the vertex list in place before use, so calling them can change Points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace BaseCommonLibrary
{
    public class PolylineRegion : IRegion, ICloneable
    {
        private double _borderPenWidth;
        /// <summary>
        /// Only read by the list constructor, when it works out _isClosed.
        /// </summary>
        private bool _canBeClosed = true;
        /// <summary>
        /// Computed only in the list constructor and copied by the copy constructor; the default
        /// constructor leaves it false. Later changes to Points or CanBeClosed do not update it.
        /// </summary>
        private bool _isClosed = false;
        /// <summary>
        /// The list reference never changes, and Points returns this same list, so edits made
        /// through Points change the region itself.
        /// </summary>
        private readonly List<PointF> _points = new List<PointF>();

        public PolylineRegion()
        {

        }

        public PolylineRegion(IEnumerable<PointF> points, bool canBeClosed = true, double borderPenWidth = 0.0)
        {
            _points.AddRange(points);
            _canBeClosed = canBeClosed;
            _borderPenWidth = borderPenWidth;
            // A shape counts as closed only with more than three points and a last point exactly
            // equal to the first. A triangle given as four points that repeat the start qualifies;
            // three points never do.
            _isClosed = _canBeClosed && _points.Count > 3 && _points[0] == _points[_points.Count - 1];
        }

        public PolylineRegion(PolylineRegion another)
        {
            // Copies each vertex into this instance's own list, so later edits to one region's
            // Points do not affect the other.
            for (int i = 0; i < another._points.Count; i++)
            {
                _points.Add(new PointF(another._points[i].X, another._points[i].Y));
            }

            _canBeClosed = another._canBeClosed;
            _borderPenWidth = another._borderPenWidth;
            _isClosed = another._isClosed;
        }

        public static PolylineRegion FromRectangle(Rectangle rec)
        {
            // Five points with the last repeating the first, so the list constructor marks the
            // result closed (5 > 3, first == last, canBeClosed defaults to true).
            var list = new List<PointF>(new PointF[] {   new PointF(rec.Left, rec.Top),
                                                         new PointF(rec.Right, rec.Top),
                                                         new PointF(rec.Right, rec.Bottom),
                                                         new PointF(rec.Left, rec.Bottom),
                                                         new PointF(rec.Left, rec.Top) });

            return new PolylineRegion(list);
        }

        public static PolylineRegion FromRectangle(RectangleF rec)
        {
            var list = new List<PointF>(new PointF[] {   new PointF(rec.Left, rec.Top),
                                                         new PointF(rec.Right, rec.Top),
                                                         new PointF(rec.Right, rec.Bottom),
                                                         new PointF(rec.Left, rec.Bottom),
                                                         new PointF(rec.Left, rec.Top) });

            return new PolylineRegion(list);
        }

        public List<PointF> Points
        {
            get { return _points; }
        }

        public double BorderPenWidth
        {
            get { return _borderPenWidth; }
            set { _borderPenWidth = value; }
        }

        public bool CanBeClosed
        {
            get { return _canBeClosed; }
            set { _canBeClosed = value; }
        }

        public bool IsClosed
        {
            get { return _isClosed; }
        }

        #region IRegion Members


        public object Clone()
        {
            return new PolylineRegion(this);
        }

        /// <summary>
        /// Проверка попадания точки в регион с учетом ширины границы
        /// </summary>
        public bool IsPointInside(System.Drawing.Point point, double zoom = 1.0)
        {
            // A closed shape is tested as an area; border width and zoom are not used in that
            // test.
            if (_isClosed)
            {
                return RegionService.IsPointInside((double)point.X, (double)point.Y, _points);
            }

            // An open polyline without a positive border has no width, so it cannot contain a
            // point.
            if (_borderPenWidth <= 0)
            {
                return false;
            }

            return IsPointInsidePolyline(point.X, point.Y, _borderPenWidth, 1);
        }

        public bool IsPointInside(PointF point, double zoom = 1.0)
        {
            // Same closed/open rule as the Point overload.
            if (_isClosed)
            {
                return RegionService.IsPointInside((double)point.X, (double)point.Y, _points);
            }

            if (_borderPenWidth <= 0)
            {
                return false;
            }

            return IsPointInsidePolyline(point.X, point.Y, _borderPenWidth, zoom);
        }

        public bool IsPointInside(PointD point, double zoom = 1.0)
        {
            if (_isClosed)
            {
                return RegionService.IsPointInside(point.X, point.Y, _points);
            }

            if (_borderPenWidth <= 0)
            {
                return false;
            }

            return IsPointInsidePolyline(point.X, point.Y, _borderPenWidth, zoom);
        }

        public bool IsPointInside(double x, double y, double zoom = 1.0)
        {
            // Same closed/open rule as the other overloads.
            if (_isClosed)
            {
                return RegionService.IsPointInside(x, y, _points);
            }

            if (_borderPenWidth <= 0)
            {
                return false;
            }

            return IsPointInsidePolyline(x, y, _borderPenWidth, zoom);
        }

        private bool IsPointInsidePolyline(double x, double y, double distance, double zoom = 1.0)
        {
            // The tolerance shrinks at zoom above 1: a border of 6 at zoom 3 gives 2. At zoom 1 or
            // below it stays 6.
            if (zoom > 1.0)
            {
                distance = distance / zoom;
            }

            // Tests every segment from i to i+1. With fewer than two points the loop does not run
            // and the result is false.
            for (int i = 0; i < _points.Count - 1; i++)
            {
                if (Line.IfPointNearToSegment(distance, x, y, _points[i].X, _points[i].Y, _points[i + 1].X, _points[i + 1].Y) == true)
                {
                    return true;
                }

                // Also accepts points within distance of each segment's start vertex.
                if (RegionService.IsPointInsideCircle(x, y, _points[i].X, _points[i].Y, distance) == true)
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsRectangleIntersect(Rectangle rec)
        {
            // The rectangle tests use the vertices alone; the border width is not included.
            return RegionService.IsRectangleIntersect(rec.Left, rec.Top, rec.Right, rec.Bottom, _points);
        }

        public bool IsRectangleIntersect(RectangleF rec)
        {
            return RegionService.IsRectangleIntersect(rec.Left, rec.Top, rec.Right, rec.Bottom, _points);
        }

        public bool IsRectangleIntersect(Bounds rec)
        {
            return RegionService.IsRectangleIntersect(rec.MinX, rec.MinY, rec.MaxX, rec.MaxY, _points);
        }

        public bool IsRectangleIntersect(double minX, double minY, double maxX, double maxY)
        {
            return RegionService.IsRectangleIntersect(minX, minY, maxX, maxY, _points);
        }

        public bool IsIntersects(List<PointF> regionPoints)
        {
            return RegionService.IsIntersects(regionPoints, _points);
        }

        public bool IsIntersects(IRegion region)
        {
            if (region is PolylineRegion)
            {
                PolylineRegion polyline = region as PolylineRegion;
                // Any intersection point between the two vertex lists counts as an overlap.
                return RegionService.GetIntersectsPoints(_points, polyline._points).Count > 0;
            }
            else if (region is CircleRegion)
            {
                CircleRegion circle = region as CircleRegion;

                // Tests each segment against the circle and returns on the first hit; if none
                // hits, control falls through to return false.
                for (int i = 0; i < _points.Count - 1; i++)
                {
                    if (RegionService.IsSegmentIntersectCircle(_points[i], _points[i + 1], circle.X, circle.Y, circle.Radius))
                    {
                        return true;
                    }
                }
            }
            else if (region is RectangleRegion)
            {
                RectangleRegion rect = region as RectangleRegion;
                return RegionService.IsRectangleIntersect(rect.Rectangle.Left, rect.Rectangle.Top, rect.Rectangle.Right, rect.Rectangle.Bottom, _points);
            }
            else if (region is EllipseRegion)
            {
                var ellipse = region as EllipseRegion;
                // The polyline-ellipse test lives in EllipseRegion, so it is delegated.
                return ellipse.IsIntersects(this);
            }


            return false;
        }

        public IList<Region> GetRegions()
        {
            return GetRegions(0, 0, 1);
        }

        public IList<Region> GetRegions(double dx, double dy, double scale)
        {
            // Zero points give an empty list, and so do one or two points, since they form no
            // polygon.
            if (_points.Count == 0)
            {
                return new List<Region>();
            }

            var result = new List<Region>();

            if (_points.Count > 2)
            {
                // Appends the closing point to _points itself, so the first call grows Points by
                // one and later calls add nothing. It does not set _isClosed.
                ClosePolyline(_points);
                // As in the other regions, scale 0 with zero offsets means no transform.
                // GetRegions() passes scale 1, which goes through the conversion with the same
                // coordinates as the result.
                bool notTransform = dx.Equals(0d) && dy.Equals(0d) && scale.Equals(0d);
                PointF[] pts = notTransform ? _points.ToArray() : _points.ConvertAll(p => new PointF((float)(p.X * scale + dx), (float)(p.Y * scale + dy))).ToArray();

                try
                {
                    // The Region is built from the path and the path is then disposed. Any
                    // exception is logged, and the list is returned empty.
                    var path = new GraphicsPath();
                    path.AddPolygon(pts);
                    result.Add(new Region(path));
                    path.Dispose();
                }
                catch (Exception e)
                {
                    Utils.Log.Add(e);
                }
            }

            return result;
        }

        public List<PointF> GetPoints(double dx, double dy, double scale)
        {
            if (_points.Count == 0)
            {
                return new List<PointF>();
            }

            var result = new List<PointF>();

            if (_points.Count > 2)
            {
                // Closes the stored list in place, just as GetRegions does.
                ClosePolyline(_points);
                bool notTransform = dx.Equals(0d) && dy.Equals(0d) && scale.Equals(0d);
                // Example: (0,0),(2,0),(2,2) with dx 1, dy 0, scale 2 becomes
                // (1,0),(5,0),(5,4),(1,0), closing point included.
                result.AddRange(notTransform ? _points.ToArray() : _points.ConvertAll(p => new PointF((float)(p.X * scale + dx), (float)(p.Y * scale + dy))).ToArray());
            }

            return result;
        }

        /// <summary>
        /// Замыкаем полилинию.
        /// </summary>
        /// <param name="points"></param>
        /// <returns>Признак того, что полилиния была замкнута</returns>
        public static bool ClosePolyline(List<PointF> points)
        {
            // Returns true only when a point was appended; lists of two points or fewer are left
            // alone. Equals compares X and Y exactly, so a nearly equal end point still gets a
            // closing point.
            if (points.Count > 2)
            {
                if (points[0].Equals(points[points.Count - 1]) == false)
                {
                    points.Add(new PointF(points[0].X, points[0].Y));
                    return true;
                }
            }

            return false;
        }

        public RectangleF GetBounds(Graphics g)
        {
            var result = Utils.GetBounds(_points.ToArray());

            if (_borderPenWidth <= 0)
            {
                return result;
            }

            // The vertex bounds are widened by the border width, unlike CircleRegion and
            // RectangleRegion, whose bounds leave the border out.
            return Utils.ExtendRectangleF(result, (float)_borderPenWidth);
        }

        #endregion
    }
}

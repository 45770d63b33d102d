/*
 * Implements a circular hit-testing region with a fixed centre and radius, plus a border width and
 * a zoom-independence flag that can change after construction. Every point test first works out an
 * effective radius from the border and zoom, then hands it to RegionService. Rectangle and region
 * intersection tests use the bare radius. IsIntersects(IRegion) picks a test by the other region's
 * concrete type and returns false for any type it does not handle. GetRegions turns the circle's
 * bounding square into a rectangular GDI+ Region, scaled and offset on request.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BaseCommonLibrary
{
    public class CircleRegion : IRegion, ICloneable
    {
        /// <summary>
        /// Centre and radius are readonly, so a circle's geometry can only be set through a
        /// constructor; Clone copies it through the copy constructor.
        /// </summary>
        private readonly double _x;
        private readonly double _y;
        /// <summary>
        /// Every constructor chains to the five-argument one, which assigns the radius, so this 1.0
        /// initializer is always replaced.
        /// </summary>
        private readonly double _radius = 1.0;
        private double _borderPenWidth;
        /// <summary>
        /// When true and zoom is above 1, the whole hit radius including the border is divided by
        /// zoom; when false, only the border part shrinks with zoom.
        /// </summary>
        private bool _zoomIndependent = true;

        /// <summary>
        /// The default is a unit circle at the origin, with no border and zoom independence on.
        /// </summary>
        public CircleRegion() : this(0.0, 0.0, 1.0, 0.0)
        {

        }

        public CircleRegion(double x, double y, double radius, double borderPenWidth = 0.0, bool zoomIndependent = true)
        {
            _x = x;
            _y = y;
            _radius = radius;
            _borderPenWidth = borderPenWidth;
            _zoomIndependent = zoomIndependent;
        }

        /// <summary>
        /// Copies all five fields, including the mutable border width and flag; Clone relies on
        /// this.
        /// </summary>
        public CircleRegion(CircleRegion another)
            : this(another._x, another._y, another._radius, another._borderPenWidth, another._zoomIndependent)
        {

        }

        public double X
        {
            get { return _x; }
        }

        public double Y
        {
            get { return _y; }
        }

        public double Radius
        {
            get { return _radius; }
        }

        public double BorderPenWidth
        {
            get { return _borderPenWidth; }
            set { _borderPenWidth = value; }
        }

        public bool ZoomIndependent
        {
            get { return _zoomIndependent; }
            set { _zoomIndependent = value; }
        }

        #region IRegion Members
    
        public object Clone()
        {
            return new CircleRegion(this);
        }

      
        /// <summary>
        /// Проверка попадания точки в регион с учетом ширины границы
        /// </summary>
        public bool IsPointInside(System.Drawing.Point point, double zoom = 1.0)
        {
            double radius = _radius;

            // Example with radius 10 and border 2: zoom-independent at zoom 4 gives (10+2)/4 = 3;
            // not zoom-independent at zoom 4 gives 10 + 2/4 = 10.5; at zoom 1 or below either flag
            // ends in the else branch, giving 12, or 10 with no border.
            if (_zoomIndependent && zoom > 1.0)
            {
                radius = (radius + _borderPenWidth) / zoom;
            }
            else if (_borderPenWidth > 0)
            {
                var correctedBorderWidth = _borderPenWidth;
                if (zoom > 1.0)
                {
                    correctedBorderWidth = correctedBorderWidth / zoom;
                }
                radius = radius + correctedBorderWidth;
            }

            // The adjusted radius, not _radius, is passed on, so the border widens the hit area.
            return RegionService.IsPointInsideCircle(point.X, point.Y, _x, _y, radius);
        }

        public bool IsPointInside(PointF point, double zoom = 1.0)
        {
            double radius = _radius;

            // Same effective-radius rule as the Point overload.
            if (_zoomIndependent && zoom > 1.0)
            {
                radius = (radius + _borderPenWidth) / zoom;
            }
            else if (_borderPenWidth > 0)
            {
                var correctedBorderWidth = _borderPenWidth;
                if (zoom > 1.0)
                {
                    correctedBorderWidth = correctedBorderWidth / zoom;
                }
                radius = radius + correctedBorderWidth;
            }

            return RegionService.IsPointInsideCircle(point.X, point.Y, _x, _y, radius);
        }

        public bool IsPointInside(PointD point, double zoom = 1.0)
        {
            double radius = _radius;

            // Same effective-radius rule as the Point overload, using double coordinates.
            if (_zoomIndependent && zoom > 1.0)
            {
                radius = (radius + _borderPenWidth) / zoom;
            }
            else if (_borderPenWidth > 0)
            {
                var correctedBorderWidth = _borderPenWidth;
                if (zoom > 1.0)
                {
                    correctedBorderWidth = correctedBorderWidth / zoom;
                }
                radius = radius + correctedBorderWidth;
            }

            return RegionService.IsPointInsideCircle(point.X, point.Y, _x, _y, radius);
        }

        public bool IsPointInside(double x, double y, double zoom = 1.0)
        {
            double radius = _radius;

            // Same effective-radius rule as the other overloads.
            if (_zoomIndependent && zoom > 1.0)
            {
                radius = (radius + _borderPenWidth) / zoom;
            }
            else if (_borderPenWidth > 0)
            {
                var correctedBorderWidth = _borderPenWidth;
                if (zoom > 1.0)
                {
                    correctedBorderWidth = correctedBorderWidth / zoom; 
                }
                radius = radius + correctedBorderWidth;
            }

            return RegionService.IsPointInsideCircle(x, y, _x, _y, radius);
        }

        public bool IsPointInsideCircleWithOutBorder(PointD point)
        {
            // Uses the bare _radius, so border width and zoom play no part here.
            return IsPointInsideCircleWithOutBorder(point.X, point.Y, _x, _y, _radius);
        }

        public bool IsPointInsideCircleWithOutBorder(double x, double y, double circleCenterX, double circleCenterY, double radius)
        {
            // Compares squared distances, so no square root is needed; the strict < puts a point
            // exactly on the rim outside. Example: with centre (0,0) and radius 5, the point (3,4)
            // gives 25 < 25, which is false.
            return ((x - circleCenterX) * (x - circleCenterX) + (y - circleCenterY) * (y - circleCenterY) < radius * radius);
        }

        public bool IsRectangleIntersect(Rectangle rec)
        {
            // The rectangle tests pass the bare radius, so the border does not enlarge the circle
            // here.
            return RegionService.IsRectangleIntersectCircle(rec.Left, rec.Top, rec.Right, rec.Bottom, _x, _y, _radius);
        }

        public bool IsRectangleIntersect(RectangleF rec)
        {
            return RegionService.IsRectangleIntersectCircle(rec.Left, rec.Top, rec.Right, rec.Bottom, _x, _y, _radius);
        }

        public bool IsRectangleIntersect(Bounds rec)
        {
            return RegionService.IsRectangleIntersectCircle(rec.MinX, rec.MinY, rec.MaxX, rec.MaxY, _x, _y, _radius);
        }

        public bool IsRectangleIntersect(double minX, double minY, double maxX, double maxY)
        {
            return RegionService.IsRectangleIntersectCircle(minX, minY, maxX, maxY, _x, _y, _radius);
        }

        public bool IsIntersects(List<PointF> regionPoints)
        {
            return RegionService.IsIntersectsCircle(regionPoints, _x, _y, _radius);
        }

        public bool IsIntersects(IRegion region)
        {
            if (region is PolylineRegion)
            {
                PolylineRegion polyline = region as PolylineRegion;

                // Each consecutive pair of vertices forms one segment, and the first segment that
                // hits returns true. With fewer than two points the loop does not run, and control
                // falls through to return false.
                for (int i = 0; i < polyline.Points.Count - 1; i++)
                {
                    if (RegionService.IsSegmentIntersectCircle(polyline.Points[i], polyline.Points[i + 1], _x, _y, _radius))
                    {
                        return true;
                    }
                }
            }
            else if (region is CircleRegion)
            {
                CircleRegion circle = region as CircleRegion;
                // Two circles meet when the squared centre distance is below the squared sum of
                // their radii. Because the test is strict, tangent circles do not count: centres 5
                // apart with radii 2 and 3 give 25 < 25, which is false.
                var norm = (circle.X - _x) * (circle.X - _x) + (circle.Y - _y) * (circle.Y - _y);
                return norm < (circle.Radius + _radius) * (circle.Radius + _radius);
            }
            else if (region is RectangleRegion)
            {
                RectangleRegion rect = region as RectangleRegion;
                // Uses the other region's bare rectangle, so its border width is not included.
                return RegionService.IsRectangleIntersectCircle(rect.Rectangle.Left, rect.Rectangle.Top, rect.Rectangle.Right, rect.Rectangle.Bottom, _x, _y, _radius);
            }
            else if (region is EllipseRegion)
            {
                var ellipse = region as EllipseRegion;
                // The circle-ellipse test lives in EllipseRegion, so it is delegated.
                return ellipse.IsIntersects(this);
            }


            return false;
        }

        public IList<Region> GetRegions()
        {
            // Zero offsets with scale 1 take the transform branch below, which yields the same
            // square as the untransformed one.
            return GetRegions(0, 0, 1);
        }

        /// <summary>
        /// Offsets are applied after scaling the centre, and the radius is scaled too.
        /// </summary>
        public IList<Region> GetRegions(double dx, double dy, double scale)
        {
            var result = new List<Region>();

            float locX, locY, size;

            // This is true only when scale is exactly 0 and both offsets are 0, so scale 0 acts as
            // identity here. Scale 0 with nonzero offsets gives a zero-size square at (dx, dy).
            bool notTransform = dx.Equals(0d) && dy.Equals(0d) && scale.Equals(0d);
            if (notTransform)
            {
                locX = (float)(_x - _radius);
                locY = (float)(_y - _radius);
                size = (float)(2.0 * _radius);
            }
            else
            {
                // Example: centre (10,20), radius 5, dx 100, dy 0, scale 2 gives locX = 20+100-10
                // = 110, locY = 40-10 = 30, size = 20.
                locX = (float)(_x * scale + dx - _radius * scale);
                locY = (float)(_y * scale + dy - _radius * scale);
                size = (float)(2.0 * _radius * scale);
            }

            // If building the Region throws, the exception is logged and an empty list is
            // returned, so callers must handle zero items.
            try
            {
                result.Add(new Region(new RectangleF(locX, locY, size, size)));
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
            }

            return result;
        }


        public RectangleF GetBounds(Graphics g)
        {
            // The box is the bare circle's bounding square; unlike PolylineRegion.GetBounds, the
            // border width is not added.
            return RectangleF.FromLTRB((float)(_x - _radius), (float)(_y - _radius), (float)(_x + _radius), (float)(_y + _radius));
        }

        #endregion
    }
}

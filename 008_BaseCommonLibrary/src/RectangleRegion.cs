/*
 * Implements an axis-aligned rectangular region stored as a RectangleF. Point tests first enlarge
 * or recompute the rectangle from the border width and zoom, then hand it to RegionService.
 * Rectangle and region intersection tests and GetBounds use the bare rectangle. GetRegions
 * produces one GDI+ Region for the rectangle, scaled and offset on request. IsIntersects(IRegion)
 * picks a test by the other region's concrete type and returns false for types it does not handle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BaseCommonLibrary
{
    public class RectangleRegion : IRegion, ICloneable
    {
        /// <summary>
        /// Assigned only in the constructor and exposed without a setter, so the geometry is fixed
        /// after construction.
        /// </summary>
        private RectangleF _rectangle;
        private double _borderPenWidth;
        /// <summary>
        /// Chooses how border and zoom reshape the rectangle in point tests: above zoom 1, a true
        /// value hands the whole rectangle to Utils.GetRectangle, while a false value only divides
        /// the border by zoom.
        /// </summary>
        private bool _zoomIndependent = true;

        /// <summary>
        /// The default is a 1 by 1 rectangle at the origin with no border.
        /// </summary>
        public RectangleRegion() : this(new RectangleF(0f, 0f, 1f, 1f), 0.0)
        {

        }

        public RectangleRegion(RectangleF rectangle, double borderPenWidth = 0.0, bool zoomIndependent = true)
        {
            _rectangle = rectangle;
            _borderPenWidth = borderPenWidth;
            _zoomIndependent = zoomIndependent;
        }

        /// <summary>
        /// Copies the rectangle, border width and flag; Clone relies on this.
        /// </summary>
        public RectangleRegion(RectangleRegion another)
            : this(another._rectangle, another._borderPenWidth, another._zoomIndependent)
        {

        }

        public RectangleF Rectangle
        {
            get { return _rectangle; }
        }

        public double BorderPenWidth
        {
            get { return _borderPenWidth; }
            set { _borderPenWidth = value; }
        }

        public bool ZoomIndependent
        {
            get { return _zoomIndependent; }
            set {_zoomIndependent = value;}
        }

        #region IRegion Members

     

        public object Clone()
        {
            return new RectangleRegion(this);
        }

   
        /// <summary>
        /// Проверка попадания точки в регион с учетом ширины границы
        /// </summary>
        public bool IsPointInside(System.Drawing.Point point, double zoom = 1.0)
        {
            RectangleF rect = _rectangle;

            // Above zoom 1 with zoom independence on, Utils.GetRectangle rebuilds the test
            // rectangle from zoom and border. Otherwise a positive border is added, divided by
            // zoom above 1: with border 4, zoom 2 extends by 2, and zoom 1 extends by 4. With no
            // border at zoom 1 or below, the bare rectangle is tested.
            if (_zoomIndependent && zoom > 1.0)
            {
                rect = Utils.GetRectangle(rect, zoom, _borderPenWidth);
            }
            else if (_borderPenWidth > 0)
            {
                var correctedBorderWidth = _borderPenWidth;
                if (zoom > 1.0)
                {
                    correctedBorderWidth = correctedBorderWidth / zoom;
                }
                rect = Utils.ExtendRectangleF(rect, (float)correctedBorderWidth);
            }

            return RegionService.IsPointInsideRectangle(point.X, point.Y, rect);
        }

        public bool IsPointInside(PointF point, double zoom = 1.0)
        {
            RectangleF rect = _rectangle;

            // Same rectangle adjustment as the Point overload.
            if (_zoomIndependent && zoom > 1.0)
            {
                rect = Utils.GetRectangle(rect, zoom, _borderPenWidth);
            }
            else if (_borderPenWidth > 0)
            {
                var correctedBorderWidth = _borderPenWidth;
                if (zoom > 1.0)
                {
                    correctedBorderWidth = correctedBorderWidth / zoom;
                }
                rect = Utils.ExtendRectangleF(rect, (float)correctedBorderWidth);
            }

            return RegionService.IsPointInsideRectangle(point.X, point.Y, rect);
        }

        public bool IsPointInside(PointD point, double zoom = 1.0)
        {
            RectangleF rect = _rectangle;

            // Same rectangle adjustment as the Point overload, using double coordinates.
            if (_zoomIndependent && zoom > 1.0)
            {
                rect = Utils.GetRectangle(rect, zoom, _borderPenWidth);
            }
            else if (_borderPenWidth > 0)
            {
                var correctedBorderWidth = _borderPenWidth;
                if (zoom > 1.0)
                {
                    correctedBorderWidth = correctedBorderWidth / zoom;
                }
                rect = Utils.ExtendRectangleF(rect, (float)correctedBorderWidth);
            }

            return RegionService.IsPointInsideRectangle(point.X, point.Y, rect);
        }

        public bool IsPointInside(double x, double y, double zoom = 1.0)
        {
            RectangleF rect = _rectangle;

            // Same rectangle adjustment as the other overloads.
            if (_zoomIndependent && zoom > 1.0)
            {
                rect = Utils.GetRectangle(rect, zoom, _borderPenWidth);
            }
            else if (_borderPenWidth > 0)
            {
                var correctedBorderWidth = _borderPenWidth;
                if (zoom > 1.0)
                {
                    correctedBorderWidth = correctedBorderWidth / zoom;
                }
                rect = Utils.ExtendRectangleF(rect, (float)correctedBorderWidth);
            }

            return RegionService.IsPointInsideRectangle(x, y, rect);
        }

       

        public bool IsRectangleIntersect(Rectangle rec)
        {
            // These intersection tests use the bare rectangle; the border width does not enlarge
            // it.
            return RegionService.IsRectangleIntersectRectangle(rec.Left, rec.Top, rec.Right, rec.Bottom, _rectangle);
        }

        public bool IsRectangleIntersect(RectangleF rec)
        {
            return RegionService.IsRectangleIntersectRectangle(rec.Left, rec.Top, rec.Right, rec.Bottom, _rectangle);
        }

        public bool IsRectangleIntersect(Bounds rec)
        {
            return RegionService.IsRectangleIntersectRectangle(rec.MinX, rec.MinY, rec.MaxX, rec.MaxY, _rectangle);
        }

        public bool IsRectangleIntersect(double minX, double minY, double maxX, double maxY)
        {
            return RegionService.IsRectangleIntersectRectangle(minX, minY, maxX, maxY, _rectangle);
        }

        public bool IsIntersects(List<PointF> regionPoints)
        {
            // Passes this rectangle's edges together with the given point list.
            return RegionService.IsRectangleIntersect(_rectangle.Left, _rectangle.Top, _rectangle.Right, _rectangle.Bottom, regionPoints);
        }

        public bool IsIntersects(IRegion region)
        {
            if (region is PolylineRegion)
            {
                PolylineRegion polyline = region as PolylineRegion;
                // Tests the polyline's vertices against this rectangle's edges.
                return RegionService.IsRectangleIntersect(_rectangle.Left, _rectangle.Top, _rectangle.Right, _rectangle.Bottom, polyline.Points);
            }
            else if (region is CircleRegion)
            {
                CircleRegion circle = region as CircleRegion;
                return RegionService.IsRectangleIntersectCircle(_rectangle.Left, _rectangle.Top, _rectangle.Right, _rectangle.Bottom, circle.X, circle.Y, circle.Radius);
            }
            else if (region is RectangleRegion)
            {
                RectangleRegion rect = region as RectangleRegion;
                // Reuses the RectangleF overload, so rectangle-rectangle overlap goes through
                // RegionService.IsRectangleIntersectRectangle.
                return IsRectangleIntersect(rect.Rectangle);
            }
            else if (region is EllipseRegion)
            {
                var ellipse = region as EllipseRegion;
                // The rectangle-ellipse test lives in EllipseRegion, so it is delegated.
                return ellipse.IsIntersects(this);
            }


            return false;
        }

        public IList<Region> GetRegions()
        {
            // Scale 1 takes the transform branch, which yields the same rectangle as no transform.
            return GetRegions(0, 0, 1);
        }

        public IList<Region> GetRegions(double dx, double dy, double scale)
        {
            var result = new List<Region>();

            // Example: the rectangle (10,20,30,40) with dx 5, dy 0 and scale 2 becomes
            // (25,40,60,80).
            bool notTransform = dx.Equals(0d) && dy.Equals(0d) && scale.Equals(0d);
            // The position is scaled and offset and the size is scaled, and scale 0
            // with zero offsets means no transform.
            RectangleF rect = notTransform ? _rectangle : new RectangleF((float)(_rectangle.X * scale + dx), (float)(_rectangle.Y * scale + dy), (float)(_rectangle.Width * scale), (float)(_rectangle.Height * scale));

            // If building the Region throws, the exception is logged and an empty list is
            // returned.
            try
            {
                result.Add(new Region(rect));
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
            }

            return result;
        }

        public RectangleF GetBounds(Graphics g)
        {
            // Returns the bare rectangle, without the border width that PolylineRegion.GetBounds
            // adds.
            return _rectangle;
        }

     
        

        #endregion
    }
}

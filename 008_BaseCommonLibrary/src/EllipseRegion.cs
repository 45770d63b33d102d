/*
 * Models an ellipse from two semi-axes a and b, a centre and a rotation angle, and answers hit
 * tests against points, rectangles, polygons and other regions. The constructors derive the end
 * points of both axes and the two foci once and store them in read-only fields, so only the border
 * width can change afterwards. Point tests evaluate the rotated ellipse equation directly, while
 * rectangle and polygon tests hand the foci, centre, axes and angle to RegionService. GetRegions
 * and GetBounds both use the box spanned by the four axis end points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BaseCommonLibrary
{
    #region EllipseRegion Class

    /// <summary>
    /// Эллипс
    /// </summary>
    public class EllipseRegion : IRegion, ICloneable
    {
        /// <summary>
        /// With all values zero every derived point sits at the origin, and the point test divides
        /// by zero a and b.
        /// </summary>
        public EllipseRegion()
            : this(0, 0, 0, 0, 0, 0)
        {
        }


        /// <summary>
        /// c = sqrt(|a² − b²|). A and B are the a-axis ends at O ∓ a(sin α, cos α), and C and D are
        /// the b-axis ends at O ∓ b(cos α, −sin α). F1 and F2 lie at distance c from O along the
        /// a-axis. Example with a = 5, b = 3, O = (0, 0), α = 0: c = 4, A = (0, −5), B = (0, 5), C
        /// = (−3, 0), D = (3, 0), F1 = (0, 4), F2 = (0, −4).
        /// </summary>
        public EllipseRegion(double a, double b, PointD O, double alpha, double borderPenWidth = 0)
        {
            _borderPenWidth = borderPenWidth;

            _a = a;
            _b = b;
            _O = O; // центр
            _alpha = alpha; //ориентация
            _c = Math.Sqrt(Math.Abs(_a * _a - _b * _b)); // расстояние 
            double m1 = _a * Math.Sin(_alpha);
            double n1 = _a * Math.Cos(_alpha);
            double m2 = _b * Math.Sin(Math.PI / 2 - _alpha);
            double n2 = _b * Math.Cos(Math.PI / 2 - _alpha);
            double m3 = _c * Math.Sin(_alpha);
            double n3 = _c * Math.Cos(_alpha);

            _A = new PointD(_O.X - m1, _O.Y - n1);
            _B = new PointD(_O.X + m1, _O.Y + n1);
            _C = new PointD(_O.X - m2, _O.Y + n2);
            _D = new PointD(_O.X + m2, _O.Y - n2);

            _F1 = new PointD(_O.X + m3, _O.Y + n3);
            _F2 = new PointD(_O.X - m3, _O.Y - n3);
        }

        /// <summary>
        /// Same derivation as the PointD overload, taking the centre as separate coordinates; the
        /// two bodies must be kept in step.
        /// </summary>
        public EllipseRegion(double a, double b, double Ox, double Oy, double alpha, double borderPenWidth = 0)
        {
            _borderPenWidth = borderPenWidth;

            _a = a;
            _b = b;
            _O = new PointD(Ox, Oy); // центр
            _alpha = alpha; //ориентация
            _c = Math.Sqrt(Math.Abs(_a * _a - _b * _b)); // расстояние 
            double m1 = _a * Math.Sin(_alpha);
            double n1 = _a * Math.Cos(_alpha);
            double m2 = _b * Math.Sin(Math.PI / 2 - _alpha);
            double n2 = _b * Math.Cos(Math.PI / 2 - _alpha);
            double m3 = _c * Math.Sin(_alpha);
            double n3 = _c * Math.Cos(_alpha);

            _A = new PointD(_O.X - m1, _O.Y - n1);
            _B = new PointD(_O.X + m1, _O.Y + n1);
            _C = new PointD(_O.X - m2, _O.Y + n2);
            _D = new PointD(_O.X + m2, _O.Y - n2);

            _F1 = new PointD(_O.X + m3, _O.Y + n3);
            _F2 = new PointD(_O.X - m3, _O.Y - n3);
        }

        /// <summary>
        /// Rebuilds from the source's a, b, centre, angle and border width, so the axis ends and
        /// foci are recomputed rather than copied.
        /// </summary>
        public EllipseRegion(EllipseRegion another) : this(another._a, another._b, another._O.X, another._O.Y, another._alpha, another._borderPenWidth)
        {
        }

        // проверка факта лежания своей точки
        private double GetLengthPointF1(double X, double Y)
        {
            PointD p = new PointD(X, Y);
            // Euclidean distance from (X, Y) to F1 through Line.GetLength.
            return Line.GetLength(p, _F1);
        }

        private double GetLengthPointF2(double X, double Y)
        {
            PointD p = new PointD(X, Y);
            // Same distance, measured to F2.
            return Line.GetLength(p, _F2);
        }

        #region IRegion Members

        public double X
        {
            // X and Y report the centre of the ellipse, not a corner of its box.
            get { return _O.X; }
        }

        public double Y
        {
            get { return _O.Y; }
        }

        public PointD A
        {
            // A and B are the ends of the a-axis, and C and D the ends of the b-axis, placed by
            // the constructor.
            get { return _A; }
        }

        public PointD B
        {
            get { return _B; }
        }

        public PointD C
        {
            get { return _C; }
        }

        public PointD D
        {
            get { return _D; }
        }


        public double SemiminorAxis
        {
            get { return _b; }
        }

        public double SemimajorAxis
        {
            get { return _a; }
        }

        public double Alpha
        {
            // The angle is in radians, because it goes straight into Math.Sin and Math.Cos.
            get { return _alpha; }
        }

        /// <summary>
        /// Толщина рамки
        /// </summary>
        public double BorderPenWidth
        {
            get { return _borderPenWidth; }
            set { _borderPenWidth = value; }
        }

        public object Clone()
        {
            return new EllipseRegion(this);
        }

        public bool IsPointInside(Point point, double zoom = 1)
        {
            // zoom is dropped and the coordinates go to the (x, y) test.
            return IsPointInside(point.X, point.Y);
        }

        public bool IsPointInside(PointF point, double zoom = 1)
        {
            return IsPointInside(point.X, point.Y);
        }

        /// <summary>
        /// Проверяет, не лежит ли заданная точка внутри этого региона.
        /// </summary>
        /// <param name="point">Точка, в которой мы проверяем мышиный триггер</param>
        public bool IsPointInside(PointD point, double zoom = 1)
        {
            return IsPointInside(point.X, point.Y);
        }

        /// <summary>
        /// Tests (u/a)^2 + (v/b)^2 &lt;= 1, u and v measured along the a-axis and the b-axis as the
        /// constructor lays them (a along Y at alpha 0), and ignores the zoom argument. With a or b
        /// at zero, as after the parameterless constructor, the division gives infinity or NaN and
        /// the result is false.
        /// </summary>
        public bool IsPointInside(double x, double y, double zoom = 1)
        {
            return (Math.Pow(((x - _O.X) * Math.Sin(_alpha) + (y - _O.Y) * Math.Cos(_alpha))/_a, 2) + Math.Pow(((x - _O.X) * Math.Cos(_alpha) - (y - _O.Y) * Math.Sin(_alpha))/_b, 2) <= 1);
        }

        public bool IsRectangleIntersect(Rectangle rec)
        {
            // Each rectangle overload passes its edges as minX, minY, maxX, maxY together with the
            // foci, centre, axes and angle; RegionService performs the actual test.
            return RegionService.IsRectangleIntersectEllipse(rec.Left, rec.Top, rec.Right, rec.Bottom, _F1, _F2, _O, _a, _b, _alpha);
        }

        public bool IsRectangleIntersect(RectangleF rec)
        {
            return RegionService.IsRectangleIntersectEllipse(rec.Left, rec.Top, rec.Right, rec.Bottom, _F1, _F2, _O, _a, _b, _alpha);
        }

        public bool IsRectangleIntersect(Bounds rec)
        {
            return RegionService.IsRectangleIntersectEllipse(rec.MinX, rec.MinY, rec.MaxX, rec.MaxY, _F1, _F2, _O, _a, _b, _alpha);
        }

        public bool IsRectangleIntersect(double minX, double minY, double maxX, double maxY)
        {
            return RegionService.IsRectangleIntersectEllipse(minX, minY, maxX, maxY, _F1, _F2, _O, _a, _b, _alpha);
        }

        public bool IsIntersects(List<PointF> regionPoints)
        {
            // The polygon test is also left to RegionService, using the same ellipse parameters.
            return RegionService.IsIntersectsEllipse(regionPoints, _F1, _F2, _O, _a, _b, _alpha);
        }

        public bool IsIntersects(IRegion region)
        {
            // The test is chosen by the other region's concrete type; any type not listed here
            // gives false.
            if (region is PolylineRegion)
            {
                PolylineRegion rr = region as PolylineRegion;
                // Each consecutive pair of points is tested as a segment; a polyline with fewer
                // than two points yields no segment and returns false.
                for (int i = 0; i < rr.Points.Count - 1; i++)
                {
                    if (RegionService.IsSegmentIntersectEllipse(rr.Points[i], rr.Points[i + 1], _F1, _F2, _O, _a, _b, _alpha))
                    {
                        return true;
                    }
                }
                return false;
            }


            if (region is CircleRegion)
            {
                CircleRegion rr = region as CircleRegion;
                // cc is the squared distance between the two centres, compared below against
                // squared lengths so it needs no square root.
                double cc = (rr.X - _O.X) * (rr.X - _O.X) + (rr.Y - _O.Y) * (rr.Y - _O.Y);
                // A circle on this centre meets the ellipse, and gives no line to measure along.
                if (cc.Equals(0))
                {
                    return true;
                }
                // Finds where the segment from O to the circle's centre crosses this ellipse. The
                // loop returns on its first pass, so only p[0] counts: the shapes meet when the
                // centres are closer than the radius plus the distance from O to that crossing.
                // Example with a = 5, b = 3, α = 0 and a circle at (0, 8) with radius 4: if the
                // crossing is (0, 5), then cc = 64 < (4 + 5)² = 81, so the result is true.
                List<PointD> p = RegionService.GetIntersectsPointsForSegmentAndEllipse(_O, new PointD(rr.X, rr.Y), _O, _a, _b,
                                                                          _alpha);
                for (int i = 0; i < p.Count; i++)
                {
                    PointD pp = p[i];
                    return cc < (rr.Radius + Line.GetLength(_O, pp)) * (rr.Radius + Line.GetLength(_O, pp));
                }

                // Reached only when the segment gave no crossing. The whole line through both
                // centres is used instead, and the result is true when the circle's centre lies
                // closer to O than the first crossing on that line.
                p = RegionService.GetIntersectsPointsForLineAndEllipse(Line.LineFromTwoPoints(_O, new PointD(rr.X, rr.Y)), _O, _a, _b,
                                                                          _alpha);
                PointD p1 = p[0];
                return cc < (p1.X - _O.X) * (p1.X - _O.X) + (p1.Y - _O.Y) * (p1.Y - _O.Y);
            }
            if (region is RectangleRegion)
            {
                RectangleRegion rr = region as RectangleRegion;
                // Goes through the rectangle overload that matches the type of rr.Rectangle.
                return IsRectangleIntersect(rr.Rectangle);
                
            }

            if (region is EllipseRegion)
            {
                EllipseRegion rr = region as EllipseRegion;
                // True when any of the other ellipse's four axis ends lies inside this one, judged
                // by this ellipse's point test.
                if (
                    IsPointInside(rr.A) ||
                    IsPointInside(rr.B) ||
                    IsPointInside(rr.C) ||
                    IsPointInside(rr.D))
                {
                    return true;
                }

                return false;
            }
            return false;
        }

        public IList<Region> GetRegions()
        {
            // A zero shift with a unit scale goes through the transforming branch and leaves the
            // box unchanged.
            return GetRegions(0, 0, 1);
        }
        /// <summary>
        /// Returns one rectangular Region around the four axis ends; no curve is traced. Example
        /// with a = 5, b = 3, O = (0, 0), α = 0: left −3, top −5, right 3, bottom 5. With dx = 10,
        /// dy = 0 and scale = 2 this gives x = 4, y = −10, w = 12, h = 20.
        /// </summary>
        public IList<Region> GetRegions(double dx, double dy, double scale)
        {
            List<Region> ret = new List<Region>();

            float left = (float) Math.Min(Math.Min(_A.X, _B.X), Math.Min(_C.X, _D.X));
            float top = (float)Math.Min(Math.Min(_A.Y, _B.Y), Math.Min(_C.Y, _D.Y));
            float right = (float)Math.Max(Math.Max(_A.X, _B.X), Math.Max(_C.X, _D.X));
            float bottom = (float)Math.Max(Math.Max(_A.Y, _B.Y), Math.Max(_C.Y, _D.Y));



            float x, y, w, h;

            // The shift and scale apply only when scale is not zero; with all three at zero the
            // box is returned unchanged. The corner, width and height are scaled.
            bool isZoom = dx.Equals(0) && dy.Equals(0) && scale.Equals(0);
            if (isZoom)
            {
                x = left;
                y = top;

                w = right - left;
                h = bottom - top;
            }
            else
            {
                x = (float)(left * scale + dx);
                y = (float)(top * scale + dy);
                w = (float)((right - left) * scale);
                h = (float)((bottom - top) * scale);
            }

            // If building the Region throws, the exception is logged and the list is returned
            // empty instead of passing the exception on.
            try
            {
                ret.Add(new Region(new RectangleF(x, y, w, h)));
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
            }
            return ret;
        }

        public RectangleF GetBounds(Graphics g)
        {
            // Same box as GetRegions, without any transform; g is not read.
            float left = (float)Math.Min(Math.Min(_A.X, _B.X), Math.Min(_C.X, _D.X));
            float top = (float)Math.Min(Math.Min(_A.Y, _B.Y), Math.Min(_C.Y, _D.Y));
            float right = (float)Math.Max(Math.Max(_A.X, _B.X), Math.Max(_C.X, _D.X));
            float bottom = (float)Math.Max(Math.Max(_A.Y, _B.Y), Math.Max(_C.Y, _D.Y));
            return RectangleF.FromLTRB(left, top, right, bottom);                
        }
        #endregion

        #region private fileds



        private readonly PointD _O; // центр
        private readonly PointD _A;//координаты точек экранной области
        private readonly PointD _B;
        private readonly PointD _C;
        private readonly PointD _D;
        private readonly PointD _F1;//фокусы эллипса
        private readonly PointD _F2;
        /// <summary>
        /// _a runs along Y when alpha is 0 and _b along X; both are divisors in the point test.
        /// </summary>
        private readonly double _b,_a;//радиусы
        private readonly double _c;//расстояние от центра до фокуса
        private readonly double _alpha;// отклонение от горизонтали
        /// <summary>
        /// The only field that can change after construction; no geometry in this class reads it,
        /// and the copy constructor carries it over.
        /// </summary>
        private double _borderPenWidth;


        #endregion
    }

    #endregion
}

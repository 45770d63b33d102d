/*
 * Static 2D geometry helpers for display regions, with no fields and so no shared state or
 * required call order. They find where segments and polylines cross, test points against polygons,
 * circles, ellipses and rectangles, classify a point against a segment, split a segment into equal
 * steps, compute a bearing angle and list the strips to erase after a rectangle moves. The
 * composite tests build on the simpler ones: a rectangle test becomes four edge tests, and each
 * edge test first checks the segment's endpoints, then solves the line–curve quadratic and keeps
 * roots inside the segment's bounding box. Line building, line intersection and evaluation come
 * from Line. PointF overloads, and some PointD paths that convert to PointF, work at float
 * precision.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Сервис для работы с регионами отображения
    /// </summary>
    public static class RegionService
    {
        #region Отрезок и полилинией, Полилиния с Полилинией

        /// <summary>
        /// Функция, определяющая все точки пересечения двух полилиний
        /// </summary>
        public static List<PointD> GetIntersectsPoints(IList<PointD> polyline1, IList<PointD> polyline2)
        {
            // Pairs every segment of the first polyline with every segment of the second, so the
            // cost is the product of the segment counts; a list with fewer than two points has no
            // segments and the result is empty. Polylines are open: no closing segment from last
            // to first point is tested.
            List<PointD> linesIntersects = new List<PointD>();
            PointD p;
            for (int index1 = 0; index1 < polyline1.Count - 1; index1++)
            {
                PointD first1 = polyline1[index1];
                PointD second1 = polyline1[index1 + 1];

                for (int index2 = 0; index2 < polyline2.Count - 1; index2++)
                {
                    // Assigns and null-tests in one step; only a crossing that GetIntersectPoint
                    // accepts, strictly inside both segments, reaches the list, one entry per
                    // crossing segment pair.
                    if (!object.ReferenceEquals(null, p = GetIntersectPoint(first1, second1, polyline2[index2], polyline2[index2 + 1])))
                    {
                        linesIntersects.Add(p);
                    }
                }
            }
            return linesIntersects;
        }

        /// <summary>
        /// Функция, определяющая все точки пересечения двух полилиний
        /// </summary>
        public static List<PointD> GetIntersectsPoints(IList<PointF> polyline1, IList<PointF> polyline2)
        {
            // Same pairing as the PointD overload, but calls the PointF GetIntersectPoint, which
            // still returns PointD.
            List<PointD> linesIntersects = new List<PointD>();
            PointD p;
            for (int index1 = 0; index1 < polyline1.Count - 1; index1++)
            {
                PointF first1 = polyline1[index1];
                PointF second1 = polyline1[index1 + 1];

                for (int index2 = 0; index2 < polyline2.Count - 1; index2++)
                {
                    if (!object.ReferenceEquals(null, p = GetIntersectPoint(first1, second1, polyline2[index2], polyline2[index2 + 1])))
                    {
                        linesIntersects.Add(p);
                    }
                }
            }
            return linesIntersects;
        }

        /// <summary>
        /// Функция, определяющая точки пересечения двух окружностей
        /// </summary>
        public static List<PointD> GetIntersectsPointsCircles(CircleRegion Circle1, CircleRegion Circle2)
        {
            // Result has zero, one or two points. Example: centres (0,0) and (8,0), both radius 5:
            // len = 8, which is not above 10, not below 0 and not zero, so the code goes on to the
            // chord below.
            List<PointD> points = new List<PointD>();
            double x, y;

            // Distance between the centres. Both circles share one centre when len is zero, and
            // that case is returned below before any division.
            double len = Math.Sqrt(Math.Pow(Math.Abs(Circle1.X - Circle2.X), 2) + Math.Pow(Math.Abs(Circle1.Y - Circle2.Y), 2));
            // Circles too far apart, a circle lying wholly inside the other, or circles sharing
            // one centre give no points.
            if (len > Circle1.Radius + Circle2.Radius || len < Math.Abs(Circle1.Radius - Circle2.Radius) || len == 0)
            {
                return points;
            }
            // x0 is the distance from Circle1's centre, along the line to Circle2's centre, to the
            // middle of the common chord; y0 is half the chord's length. Example above: x0 = (25 −
            // 25 + 64) / 16 = 4, y0 = √(25 − 16) = 3.
            double x0 = (Circle1.Radius * Circle1.Radius - Circle2.Radius * Circle2.Radius + len * len) / (2 * len);
            double y0 = Math.Sqrt(Math.Pow(Circle1.Radius, 2) - Math.Pow(x0, 2));

            // (x, y) is the chord's midpoint, x0 along the unit vector between centres; in the
            // example (4, 0).
            x = Circle1.X + x0 * (Circle2.X - Circle1.X) / len;
            y = Circle1.Y + x0 * (Circle2.Y - Circle1.Y) / len;

            // Steps y0 from the midpoint along the perpendicular (dy, −dx)/len; in the example
            // this gives (4, −3), and the second point below gives (4, 3).
            PointD point = new PointD(x + y0 * (Circle2.Y - Circle1.Y) / len, y - y0 * (Circle2.X - Circle1.X) / len);
            points.Add(point);
            // When x0 equals Circle1's radius, y0 is zero and the circles touch at one point, so
            // only that point is returned. The test is exact equality, so a near-tangent pair
            // still yields two almost equal points.
            if (x0 == Circle1.Radius)
            {
                return points;
            }

            point = new PointD(x - y0 * (Circle2.Y - Circle1.Y) / len, y + y0 * (Circle2.X - Circle1.X) / len);
            points.Add(point);
            return points;
        }

        /// <summary>
        /// Функция проверки на пересечение двух полилиний
        /// </summary>
        public static bool IsIntersects(IList<PointF> polyline1, IList<PointF> polyline2)
        {
            // Same pairing as GetIntersectsPoints but stops at the first accepted crossing;
            // segments that only meet at an endpoint do not count.
            for (int index1 = 0; index1 < polyline1.Count - 1; index1++)
            {
                PointF first1 = polyline1[index1];
                PointF second1 = polyline1[index1 + 1];

                for (int index2 = 0; index2 < polyline2.Count - 1; index2++)
                {
                    if (!object.ReferenceEquals(null, GetIntersectPoint(first1, second1, polyline2[index2], polyline2[index2 + 1])))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Определение точки пересечения - если она существует - отрезка (p11, p12) и отрезка (p21, p22)
        /// </summary>
        public static PointD GetIntersectPoint(PointF p11, PointF p12, PointF p21, PointF p22)
        {
            // Intersects the two infinite lines through the segments, then keeps the point only if
            // it lies on both segments.
            PointD result = Line.GetInteresectionPoint(Line.LineFromTwoPoints(p11.X, p11.Y, p12.X, p12.Y), Line.LineFromTwoPoints(p21.X, p21.Y, p22.X, p22.Y));
            if (!Object.ReferenceEquals(null, result))
            {
                // Rejects a point outside either segment's bounding box (bounds inclusive) or
                // equal to any of the four endpoints. Example: (0,0)–(2,2) and (0,2)–(2,0) cross
                // at (1,1), which is kept; two segments joined at (2,2) give null. The endpoint
                // checks here compare the PointD result with boxed PointF values through
                // object.Equals.
                if (result.X < Math.Min(p11.X, p12.X) || result.X > Math.Max(p11.X, p12.X) ||
                    result.X < Math.Min(p21.X, p22.X) || result.X > Math.Max(p21.X, p22.X) ||
                    result.Y < Math.Min(p11.Y, p12.Y) || result.Y > Math.Max(p11.Y, p12.Y) ||
                    result.Y < Math.Min(p21.Y, p22.Y) || result.Y > Math.Max(p21.Y, p22.Y) ||
                    ((object)result).Equals(p11) || ((object)result).Equals(p12) || ((object)result).Equals(p21) || ((object)result).Equals(p22))
                {
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Определение точки пересечения - если она существует - отрезка (p11, p12) и отрезка (p21, p22)
        /// </summary>
        public static PointD GetIntersectPoint(PointD p11, PointD p12, PointD p21, PointD p22)
        {
            // PointD twin of the overload above, with the same bounding-box and endpoint rules;
            // here the endpoint checks call PointD.Equals directly.
            PointD result = Line.GetInteresectionPoint(Line.LineFromTwoPoints(p11.X, p11.Y, p12.X, p12.Y), Line.LineFromTwoPoints(p21.X, p21.Y, p22.X, p22.Y));            
            if (!Object.ReferenceEquals(null, result))
            {                
                if (result.X < Math.Min(p11.X, p12.X) || result.X > Math.Max(p11.X, p12.X) ||
                    result.X < Math.Min(p21.X, p22.X) || result.X > Math.Max(p21.X, p22.X) ||
                    result.Y < Math.Min(p11.Y, p12.Y) || result.Y > Math.Max(p11.Y, p12.Y) ||
                    result.Y < Math.Min(p21.Y, p22.Y) || result.Y > Math.Max(p21.Y, p22.Y) ||
                    result.Equals(p11) || result.Equals(p12) || result.Equals(p21) || result.Equals(p22))
                {
                    result = null;
                }
            }
            return result;
        }
        #endregion

        #region Точка с областью

        /// <summary>
        /// Проверка принадлежности точки к полигону
        /// </summary>
        public static bool IsPointInside(PointD point, IList<PointD> regionPointsD)
        {
            // Converts the vertices to PointF and calls the float polygon test, so coordinates are
            // rounded to float precision.
            IList<PointF> regionPoints = new List<PointF>();
            for (int index = 0; index < regionPointsD.Count; index++)
            {
                regionPoints.Add(new PointF((float)regionPointsD[index].X, (float)regionPointsD[index].Y));
            }
            return IsPointInside(point.X, point.Y, regionPoints);
        }

        /// <summary>
        /// Проверка принадлежности точки к полигону
        /// </summary>
        public static bool IsPointInside(PointD point, IList<PointF> regionPoints)
        {
            return IsPointInside(point.X, point.Y, regionPoints);
        }

        /// <summary>
        /// Проверка принадлежности точки к полигону
        /// </summary>
        public static bool IsPointInside(double x, double y, IList<PointF> regionPoints)
        {
            // Crossing-number test: counts polygon edges that a ray from (x, y) toward +X crosses;
            // an odd count means inside. An empty vertex list skips the loop and gives false.
            int rightRayCounter = 0;
            for (int index = 0; index < regionPoints.Count; index++)
            {
                PointF p1 = regionPoints[index];
                // The modulo wraps the last vertex back to the first, so the polygon is closed
                // whether or not the list repeats its first point.
                PointF p2 = regionPoints[(index + 1) % regionPoints.Count];
                PointPosition position = RegionService.GetPointPosition(x, y, p1, p2);
                // Horizontal edges are skipped; they lie along the ray and cannot be crossed by
                // it.
                if (!p1.Y.Equals(p2.Y))
                {
                    if (Math.Min(p1.Y, p2.Y) <= y && y <= Math.Max(p1.Y, p2.Y))
                    {
                        // An edge counts when y lies within its Y span (both ends inclusive) and
                        // the edge is on the +X side of the point: for an edge rising in Y the
                        // point must be Left, for a falling one Right. Example: square
                        // (0,0),(2,0),(2,2),(0,2), point (1,1): edge (2,0)–(2,2) gives determinant
                        // 2, Left and rising, so it counts; edge (0,2)–(0,0) is also Left but
                        // falling, so it does not; count 1, inside.
                        if ((position == PointPosition.Right && p1.Y > p2.Y) || (position == PointPosition.Left && p1.Y < p2.Y))
                        {
                            rightRayCounter++;
                        }
                    }
                }
            }
            // Parity of the crossing count decides inside (odd) versus outside (even).
            return (rightRayCounter % 2) == 1;
        }

        /// <summary>
        /// Проверка принадлежности точки к полигону
        /// </summary>
        public static bool IsPointInside(double x, double y, IList<PointD> regionPoints)
        {
            // Same crossing count over PointD vertices; GetPointPosition still converts the edge
            // ends to float through the six-argument overload.
            int rightRayCounter = 0;
            for (int index = 0; index < regionPoints.Count; index++)
            {
                PointD p1 = regionPoints[index];
                PointD p2 = regionPoints[(index + 1) % regionPoints.Count];
                PointPosition position = RegionService.GetPointPosition(x, y, p1.X, p1.Y, p2.X, p2.Y);
                if (!p1.Y.Equals(p2.Y))
                {
                    if (Math.Min(p1.Y, p2.Y) <= y && y <= Math.Max(p1.Y, p2.Y))
                    {
                        if ((position == PointPosition.Right && p1.Y > p2.Y) || (position == PointPosition.Left && p1.Y < p2.Y))
                        {
                            rightRayCounter++;
                        }
                    }
                }
            }
            return (rightRayCounter % 2) == 1;
        }

        /// <summary>
        /// Функция определяет положение точки относительно отрезка
        /// </summary>
        public static PointPosition GetPointPosition(PointF point, PointF p1, PointF p2)
        {
            // Widens the float point to double and classifies it against the segment.
            return GetPointPosition(point.X, point.Y, p1, p2);
        }

        /// <summary>
        /// Функция определяет положение точки относительно отрезка
        /// </summary>
        public static PointPosition GetPointPosition(double x, double y, double p1X, double p1y, double p2X, double p2y)
        {
            // Narrows both segment ends to PointF, so the classification is done on float-rounded
            // ends.
            return GetPointPosition(x, y, new PointF((float)p1X, (float)p1y), new PointF((float)p2X, (float)p2y));
        }

        /// <summary>
        /// Функция определяет положение точки относительно отрезка
        /// </summary>
        public static PointPosition GetPointPosition(double x, double y, PointF p1, PointF p2)
        {
            // Builds the edge vector p1→p2 and the vector p1→point; their cross product (the
            // determinant) gives which side the point is on.
            double p2p1X = p2.X - p1.X;
            double yp1 = y - p1.Y;
            double p2p1Y = p2.Y - p1.Y;
            double xp1 = x - p1.X;
            double determinant = p2p1X * yp1 - p2p1Y * xp1;
            // Positive cross product is Left, negative is Right, in the coordinate orientation of
            // the inputs.
            if (determinant > 0) return PointPosition.Left;
            if (determinant < 0) return PointPosition.Right;
            // Zero cross product means the point is collinear with the segment; the dot product
            // then tells whether it lies before p1 (Behind) or not.
            double dotProduct = p2p1X * xp1 + p2p1Y * yp1;
            if (dotProduct < 0) return PointPosition.Behind;
            // Collinear with zero dot product means the point is p1 itself (Origin). If p1 equals
            // p2 both products are zero for every point, so any point is reported as Origin.
            if (dotProduct.Equals(0d)) return PointPosition.Origin;
            // Comparing squared lengths avoids square roots. Example with p1 (0,0), p2 (2,0):
            // point (1,0) has 1 < 4, Between; (2,0) has 4 = 4, Destination; (3,0) has 9 > 4,
            // Beyond; (−1,0) was already Behind.
            double lengthSquarePoint2Point1 = p2p1X * p2p1X + p2p1Y * p2p1Y;
            double lengthSquarePointPoint1 = xp1 * xp1 + yp1 * yp1;
            if (lengthSquarePoint2Point1 > lengthSquarePointPoint1)
            {
                return PointPosition.Between;
            }
            if (lengthSquarePoint2Point1.Equals(lengthSquarePointPoint1))
            {
                return PointPosition.Destination;
            }
            return PointPosition.Beyond;
        }

        /// <summary>
        /// Пересекает ли прямоугольник область
        /// </summary>       
        public static bool IsRectangleIntersect(double minX, double minY, double maxX, double maxY, IList<PointF> regionPoints)
        {
            // Repeats the first corner at the end so the rectangle is a closed polyline of four
            // edges for IsIntersects.
            PointF[] rectangle =
            {
                new PointF((float)minX, (float)minY),                     
                new PointF((float)maxX, (float)minY),
                new PointF((float)maxX, (float)maxY),
                new PointF((float)minX, (float)maxY),
                new PointF((float)minX, (float)minY),
            };
            // Only edge crossings count, so a region lying wholly inside the rectangle, or a
            // rectangle wholly inside the region, gives false, as do edges meeting only at
            // endpoints.
            return IsIntersects(rectangle, regionPoints);
        }
        #endregion

        /// <summary>
        /// Проверка - попала ли точка на границу фигуры
        /// </summary>        
        public static bool NearBorder(PointD point, IList<PointD> regionPoints, double precision)
        {
            return NearBorder(point.X, point.Y, regionPoints, precision);
        }

        /// <summary>
        /// Проверка - попала ли точка на границу фигуры
        /// </summary>
        public static bool NearBorder(double x, double y, IList<PointD> regionPoints, double precision)
        {
            // Checks each vertex and the edge from its predecessor; returns on the first hit. An
            // empty list returns false.
            for (int index = 0; index < regionPoints.Count; index++)
            {
                PointD pNow = regionPoints[index];
                // A point within precision of a vertex on both axes counts at once; this also
                // covers ends of vertical or very short edges.
                if (Math.Abs(x - pNow.X) < precision && Math.Abs(y - pNow.Y) < precision)
                {
                    return true;
                }
                // The first vertex pairs with the last one, so the closing edge of the figure is
                // tested too.
                PointD pLast = (index > 0) ? regionPoints[index - 1] : regionPoints[regionPoints.Count - 1];
                // The line test below runs when the point is within the edge's X span or within
                // its Y span; either one suffices, so points beyond an edge's end along one axis
                // can still be tested against the extended line.
                if ((Math.Min(pNow.X, pLast.X) <= x && x <= Math.Max(pNow.X, pLast.X)) ||
                    (Math.Min(pNow.Y, pLast.Y) <= y && y <= Math.Max(pNow.Y, pLast.Y)))
                {
                    // Line through the edge as y = K*x + B. A vertical edge uses the horizontal
                    // offset below instead.
                    double K = (pLast.Y - pNow.Y) / (pLast.X - pNow.X);
                    double B = pNow.Y - K * pNow.X;
                    // res is the vertical offset of the point from the edge's line, or the
                    // horizontal one for a vertical edge. It is not the
                    // perpendicular distance, so steep edges are tested more loosely.
                    double res = pLast.X.Equals(pNow.X) ? x - pNow.X : K * x - y + B;

                    // Example: edge (0,0)–(4,2), point (2, 1.05), precision 0.1: K = 0.5, B = 0,
                    // res = 1 − 1.05 = −0.05, whose absolute value is under 0.1, so the point is
                    // on the border.
                    if (Math.Abs(res) < precision)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region Окружность

        /// <summary>
        /// Попала ли точка в окружность
        /// </summary>
        public static bool IsPointInsideCircle(double x, double y, double circleCenterX, double circleCenterY, double radius)
        {
            // Compares squared distance with squared radius, so no square root is taken and points
            // on the circle count as inside.
            return (x - circleCenterX) * (x - circleCenterX) + (y - circleCenterY) * (y - circleCenterY)
                <= radius * radius;
        }

        /// <summary>
        /// Попала ли точка в окружность без границы
        /// </summary>
        public static bool IsPointInsideCircleWithOutBorder(double x, double y, double circleCenterX, double circleCenterY, double radius)
        {
            // Both sides are rounded to 7 decimals so float noise does not decide boundary cases;
            // the strict comparison then excludes the circle itself. Example: (3,4), centre (0,0),
            // radius 5 gives 25 < 25, false.
            return Math.Round((x - circleCenterX) * (x - circleCenterX) + (y - circleCenterY) * (y - circleCenterY), 7)
                < Math.Round(radius * radius, 7);
        }

        /// <summary>
        /// Пересекает ли прямоугольник окружность
        /// </summary>       
        public static bool IsRectangleIntersectCircle(double minX, double minY, double maxX, double maxY,
            double circleCenterX, double circleCenterY, double radius)
        {
            // Cheap rejection: if the rectangle misses the circle's square bounding box, they
            // cannot meet.
            bool flag = RegionService.IsRectanglesIntersects(minX, minY, maxX, maxY, circleCenterX - radius, circleCenterY - radius,
                circleCenterX + radius, circleCenterY + radius);
            if (!flag)
            {
                return false;
            }

            // Tests the four edges in turn; each edge test also succeeds when an edge endpoint is
            // inside the circle. A circle lying wholly inside the rectangle without reaching any
            // edge or corner therefore gives false.
            if (RegionService.IsSegmentIntersectCircle(minX, minY, maxX, minY, circleCenterX, circleCenterY, radius))
            {
                return true;
            }
            if (RegionService.IsSegmentIntersectCircle(maxX, minY, maxX, maxY, circleCenterX, circleCenterY, radius))
            {
                return true;
            }
            if (RegionService.IsSegmentIntersectCircle(maxX, maxY, minX, maxY, circleCenterX, circleCenterY, radius))
            {
                return true;
            }
            if (RegionService.IsSegmentIntersectCircle(minX, maxY, minX, minY, circleCenterX, circleCenterY, radius))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Пересекает ли полилиния окружность
        /// </summary>       
        public static bool IsIntersectsCircle(List<PointF> regionPoints,
            double circleCenterX, double circleCenterY, double radius)
        {
            // A null list or fewer than two points has no segments, so the answer is false.
            if (object.ReferenceEquals(null, regionPoints) || regionPoints.Count < 2)
            {
                return false;
            }
            // Segments join consecutive points only; the polyline is not closed.
            for (int index = 0; index < regionPoints.Count - 1; index++)
            {
                if (RegionService.IsSegmentIntersectCircle(regionPoints[index], regionPoints[index + 1], circleCenterX, circleCenterY, radius))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Эллипс

        /// <summary>
        /// Попала ли точка в эллипс
        /// </summary>
        public static bool IsPointInsideEllipse(double x, double y, PointD F1, PointD F2, double Ea)
        {
            PointD point = new PointD(x, y);

            // Focal test: a point is inside or on the ellipse when the sum of its lengths to the
            // two foci F1 and F2 does not exceed 2·Ea, so Ea is the semi-axis that lies along the
            // foci.
            double l1 = Line.GetLength(point, F1);
            double l2 = Line.GetLength(point, F2);

            double l = l1 + l2;

            if (l <= 2 * Ea)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Получить точки пересечения прямой с эллипсом
        /// </summary>
        public static List<PointD> GetIntersectsPointsForLineAndEllipse(Line line, PointD O, 
            double Ea, double Eb, double alpha)
        {
            List<PointD> points = new List<PointD>();

            double a, c, d, e, x1, y1, x2, y2;

            // alpha is the orientation as EllipseRegion lays it and as the foci lie, the Ea-axis
            // along Y at zero; the formulas below take the Ea-axis's angle from X.
            alpha = Math.PI / 2 - alpha;

            if (line.K == null)
            {
                // For the vertical line x = B, dx is its offset from the centre; the quadratic
                // a·t² + d·t + e = 0 is in t = y − O.Y, the vertical offset from the centre.
                double dx = line.B - O.X;
                double sn = Math.Sin(alpha);
                double cs = Math.Cos(alpha);
                a = Eb * Eb * sn * sn + Ea * Ea * cs * cs;
                d = 2 * dx * sn * cs * (Eb * Eb - Ea * Ea);
                e = dx * dx * (Eb * Eb * cs * cs + Ea * Ea * sn * sn) - Ea * Ea * Eb * Eb;
                // c is the discriminant of that quadratic; negative means the line misses the
                // ellipse and the list stays empty.
                c = d * d - 4 * a * e;
                // Exact zero is required for the single tangent point; a nearly tangent line
                // usually lands in the two-root branch with two close points.
                if (c == 0)
                {
                    points.Add(new PointD(line.B, O.Y - d / (2 * a)));
                }
                if (c > 0)
                {
                    points.Add(new PointD(line.B, O.Y + (Math.Sqrt(c) - d) / (2 * a)));
                    points.Add(new PointD(line.B, O.Y + (-Math.Sqrt(c) - d) / (2 * a)));
                }
                return points;
            }

            // A vertical line x = B is solved above as a quadratic in y, so here K is the
            // line's slope.
            double K;
            if (line.K != null)
            {
                K = (double)line.K;
            }
            else
            {
                K = 0;
            }

            // Substitutes y = K·x + B into the rotated ellipse equation, giving a quadratic a·x² +
            // d·x + e = 0 in the absolute x coordinate; O enters through d and e rather than
            // through a shift of the roots.
            a = Math.Pow(Eb, 2) * Math.Pow((Math.Cos(alpha) + K * Math.Sin(alpha)), 2) + Math.Pow(Ea, 2) * Math.Pow((K * Math.Cos(alpha) - Math.Sin(alpha)), 2);

            d = (2 * Math.Pow(Math.Cos(alpha), 2) * (Ea * Ea * K * (line.B - O.Y) - O.X * Eb * Eb)) + 
                (Math.Sin(alpha) * Math.Cos(alpha) * (2 * line.B * (Eb * Eb - Ea * Ea) + 2 * (Ea * Ea - Eb * Eb) * (O.Y + O.X * K))) + 
                2 * Math.Pow(Math.Sin(alpha), 2) * (K * Eb * Eb * (line.B - O.Y) - O.X * Ea * Ea);

            e = (Math.Pow(Math.Cos(alpha), 2) * (Ea * Ea * Math.Pow((line.B - O.Y), 2) + O.X * O.X * Eb * Eb)) +
               Math.Sin(alpha) * Math.Cos(alpha) * (O.Y * O.X * 2 * (Eb * Eb - Ea * Ea) + O.X * line.B * 2 * (Ea * Ea - Eb * Eb)) + 
               Math.Pow(Math.Sin(alpha), 2) * (Eb * Eb * Math.Pow((line.B - O.Y), 2) + Ea * Ea * O.X * O.X) - Ea * Ea * Eb * Eb;

            // Discriminant of the x-quadratic; negative means no intersection and an empty list.
            c = Math.Pow(d, 2) - 4 * a * e;

            if (c == 0)
            {
                x1 = -d / (2 * a);
                y1 = K * x1 + line.B;
                points.Add(new PointD(x1, y1));
            }

            if (c > 0)
            {
                // Both roots of the quadratic; each y comes from the line's own equation, so the
                // points lie on the line.
                x1 = (Math.Sqrt(c) - d) / (2 * a);
                y1 = K * x1 + line.B;

                x2 = (-Math.Sqrt(c) - d) / (2 * a);
                y2 = K * x2 + line.B;
                points.Add(new PointD(x1, y1));
                points.Add(new PointD(x2, y2));
            }
            return points;
        }

        /// <summary>
        /// Получить точки пересечения отрезка с эллипсом
        /// </summary>
        public static List<PointD> GetIntersectsPointsForSegmentAndEllipse(PointD p1, PointD p2, PointD O,
            double Ea, double Eb, double alpha)
        {
            // Intersects the infinite line first, then keeps only roots inside the segment's
            // bounding box (inclusive), which on that line means inside the segment.
            List<PointD> points = RegionService.GetIntersectsPointsForLineAndEllipse(Line.LineFromTwoPoints(p1, p2), O, Ea, Eb, alpha);

            double minX = Math.Min(p1.X, p2.X);
            double maxX = Math.Max(p1.X, p2.X);

            double minY = Math.Min(p1.Y, p2.Y);
            double maxY = Math.Max(p1.Y, p2.Y);

            List<PointD> ellipsePoints = new List<PointD>();
            for (int index = 0; index < points.Count; index++)
            {
                PointD point = points[index];
                if ((minX <= point.X && point.X <= maxX) &&
                    (minY <= point.Y && point.Y <= maxY))
                {
                    ellipsePoints.Add(point);
                }
            }

            return ellipsePoints;
        }

        /// <summary>
        /// Пересекает ли отрезок эллипс
        /// </summary>        
        public static bool IsSegmentIntersectEllipse(double p1X, double p1Y, double p2X, double p2Y,
            PointD F1, PointD F2, PointD O, double Ea, double Eb, double alpha)
        {
            // An endpoint inside or on the ellipse already counts as intersecting, so a segment
            // lying wholly inside the ellipse returns true.
            bool isPointInside = RegionService.IsPointInsideEllipse(p1X, p1Y, F1, F2, Ea);
            if (isPointInside)
            {
                return true;
            }
            isPointInside = RegionService.IsPointInsideEllipse(p2X, p2Y, F1, F2, Ea);
            if (isPointInside)
            {
                return true;
            }
            // With both endpoints outside, the segment meets the ellipse only if a line root falls
            // within the segment's bounding box.
            List<PointD> points = RegionService.GetIntersectsPointsForLineAndEllipse(
                Line.LineFromTwoPoints(p1X, p1Y, p2X, p2Y), O, Ea, Eb, alpha);
            if (object.ReferenceEquals(null, points) || points.Count == 0)
            {
                return false;
            }
            double minX = Math.Min(p1X, p2X);
            double maxX = Math.Max(p1X, p2X);
            double minY = Math.Min(p1Y, p2Y);
            double maxY = Math.Max(p1Y, p2Y);
            for (int index = 0; index < points.Count; index++)
            {
                PointD point = points[index];
                if ((minX <= point.X && point.X <= maxX) &&
                    (minY <= point.Y && point.Y <= maxY))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Пересекает ли отрезок эллипс
        /// </summary>        
        public static bool IsSegmentIntersectEllipse(PointF p1, PointF p2, PointD F1, PointD F2, PointD O,
            double Ea, double Eb, double alpha)
        {
            return RegionService.IsSegmentIntersectEllipse(p1.X, p1.Y, p2.X, p2.Y, F1, F2, O, Ea, Eb, alpha);
        }

        /// <summary>
        /// Пересекает ли полилиния эллипс
        /// </summary>       
        public static bool IsIntersectsEllipse(List<PointF> regionPoints,
            PointD F1, PointD F2, PointD O, double Ea, double Eb, double alpha)
        {
            // Null or fewer than two points gives false; the polyline is open, with no closing
            // segment.
            if (object.ReferenceEquals(null, regionPoints) || regionPoints.Count < 2)
            {
                return false;
            }
            for (int index = 0; index < regionPoints.Count - 1; index++)
            {
                if (RegionService.IsSegmentIntersectEllipse(regionPoints[index], regionPoints[index + 1], F1, F2, O, Ea, Eb, alpha))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Пересекает ли прямоугольник эллипс
        /// </summary>     
        public static bool IsRectangleIntersectEllipse(double minX, double minY, double maxX, double maxY,
            PointD F1, PointD F2, PointD O, double Ea, double Eb, double alpha)
        {
            // Unlike the circle version there is no bounding-box prefilter; the four edges are
            // tested directly, bottom, right, top, left in min/max terms. An ellipse wholly inside
            // the rectangle that reaches no edge gives false.
            bool flag = RegionService.IsSegmentIntersectEllipse(minX, minY, maxX, minY, F1, F2, O, Ea, Eb, alpha);
            if (flag)
            {
                return true;
            }
            flag = RegionService.IsSegmentIntersectEllipse(maxX, minY, maxX, maxY, F1, F2, O, Ea, Eb, alpha);
            if (flag)
            {
                return true;
            }
            flag = RegionService.IsSegmentIntersectEllipse(maxX, maxY, minX, maxY, F1, F2, O, Ea, Eb, alpha);
            if (flag)
            {
                return true;
            }
            flag = RegionService.IsSegmentIntersectEllipse(minX, maxY, minX, minY, F1, F2, O, Ea, Eb, alpha);
            if (flag)
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Поделить отрезок на равные длины
        /// </summary>        
        public static List<PointD> SplitLineToParts(PointD p1, PointD p2, double lenght)
        {
            // Returns p1, intermediate points each one step of lenght further toward p2, then p2;
            // the final piece can be shorter. Example: p1 (0,0), p2 (5,0), lenght 2 gives (0,0),
            // (2,0), (4,0), (5,0). Equal endpoints give just p1 and p2.
            List<PointD> points = new List<PointD>();
            Line line = Line.LineFromTwoPoints(p1, p2);
            PointD current = p1;
            points.Add(current);
            double lenghtSqr = lenght * lenght;
            // Squared distances are compared with lenght², so no square root is taken.
            while (RegionService.GetDistance2(current, p2) > lenghtSqr)
            {
                PointD[] temp = Line.GetPointsByDistance(line, current, lenght);
                // Of the two candidates returned by Line.GetPointsByDistance, the one nearer p2 is
                // taken so the walk moves toward p2.
                if (GetDistance2(temp[0], p2) < GetDistance2(temp[1], p2))
                {
                    current = temp[0];
                }
                else
                {
                    current = temp[1];
                }
                points.Add(current);
            }
            // p2 is always appended, even when the last step already came within lenght of it.
            points.Add(p2);
            return points;
        }

        /// <summary>
        /// Функция определяет квадрат расстояния между двумя точками
        /// </summary>        
        public static double GetDistance2(PointD p1, PointD p2)
        {
            // Squared distance; the square root is left out because callers only compare
            // distances.
            return (p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y);
        }

        /// <summary>
        /// Пересекает ли прямоугольник прямоугольник
        /// </summary>
        public static bool IsRectanglesIntersects(double minX, double minY, double maxX, double maxY, 
            double minX2, double minY2, double maxX2, double maxY2)
        {
            // True if the two boxes overlap on each axis. Touching edges count as overlapping.
            return (minX <= maxX2 && minX2 <= maxX) && 
                   (minY <= maxY2 && minY2 <= maxY);
        }

        /// <summary>
        /// Угол поворота
        /// </summary>
        public static double GetTurn(double x1OnChart, double y1OnChart, double x2OnChart, double y2OnChart)
        {
            // Y is negated so that a decrease in chart Y counts as upward; the result is a bearing
            // in degrees measured clockwise from up, in [0, 360).
            double dXonParent = x2OnChart - x1OnChart;
            double dYonParent = -(y2OnChart - y1OnChart);
            double angle = 0;

            // Axis-aligned and zero moves are handled without division: up 0, down 180, right 90,
            // left 270, and coincident points 0.
            if ((dXonParent.Equals(0d)) || (dYonParent.Equals(0d)))
            {
                if (dXonParent.Equals(0d) && dYonParent.Equals(0d))
                {
                    angle = 0;
                }
                else if (dXonParent.Equals(0d))
                {
                    angle = dYonParent > 0 ? 0 : 180;
                }
                else if (dYonParent.Equals(0d))
                {
                    angle = dXonParent > 0 ? 90 : 270;
                }
            }
            else
            {
                // Atan gives ±90° around the X axis; the quadrant branches turn it into the
                // clockwise bearing. Example: from (0,0) to (1,−1) on the chart, dX = 1, dY = 1,
                // atan = 45, giving 90 − 45 = 45; to (1,1), dY = −1, atan = −45, giving 135.
                angle = (Math.Atan(dYonParent / dXonParent) * 180) / Math.PI;
                if (dXonParent > 0 && dYonParent > 0)
                {
                    angle = 90.0 - angle;
                }
                else if (dXonParent < 0 && dYonParent > 0)
                {
                    angle = 270.0 - angle;
                }
                else if (dXonParent < 0 && dYonParent < 0)
                {
                    angle = 270.0 - angle;
                }
                else if (dXonParent > 0 && dYonParent < 0)
                {
                    angle = 90.0 - angle;
                }
            }
            return angle;
        }

        /// <summary>
        /// Получить точки пересечения прямой с окружностью
        /// </summary>
        public static List<PointD> GetIntersectsPointsForLineAndCircle(Line line, double x0, double y0, double radius)
        {
            // Solves the line–circle quadratic in the free coordinate: y for a vertical line (x =
            // B), x otherwise. Any exception is logged and the points gathered so far are
            // returned.
            List<PointD> points = new List<PointD>();

            try
            {

                double a, b, c;
                if (line.K == null)
                {
                    // Vertical line x = B: (B − x0)² + (y − y0)² = r² expanded as y² − 2·y0·y + c
                    // = 0.
                    a = 1;
                    b = -2 * y0;
                    c = x0 * x0 + y0 * y0 - radius * radius - 2 * x0 * line.B + line.B * line.B;
                }
                else if (line.K.Value.Equals(0.0f))
                {
                    // Horizontal line y = B: the same expansion with the roles of x and y swapped.
                    a = 1;
                    b = -2 * x0;
                    c = x0 * x0 + y0 * y0 - radius * radius - 2 * y0 * line.B + line.B * line.B;
                }
                else
                {
                    // General line y = K·x + B: (1 + K²)·x² + 2·(K·(B − y0) − x0)·x + x0² + (B −
                    // y0)² − r² = 0.
                    a = (line.K.Value * line.K.Value) + 1;
                    b = 2 * (line.K.Value * (line.B - y0) - x0);
                    c = (x0 * x0) + (y0 * y0) - (radius * radius) - (2 * y0 * line.B) + (line.B * line.B);
                }

                // Doubling a and negating b lets the roots be written (b ± √d) / a; with the
                // doubled a, the discriminant b² − 2·a·c equals the usual b² − 4ac.
                a = 2 * a;
                b = -b;

                // Example: vertical line x = 3, centre (0,0), radius 5: c = 9 − 25 = −16, a
                // becomes 2, d = 0 + 64 = 64, √d = 8, roots −4 and 4, giving (3,−4) and (3,4).
                double d = (b * b) - (2 * a * c);

                if (d >= 0)
                {
                    d = Math.Sqrt(d);
                    // A discriminant of exactly zero means the line is tangent, so one point is
                    // added.
                    if (d.Equals(0d))
                    {
                        double x = b / a;
                        if (line.K == null)
                        {
                            points.Add(new PointD(line.B, x));
                        }
                        else if (line.K.Value.Equals(0.0f))
                        {
                            points.Add(new PointD(x, line.B));
                        }
                        else
                        {
                            // For a sloped line the other coordinate comes from the line's indexer
                            // evaluated at x.
                            points.Add(new PointD(x, line[x].Value));
                        }
                    }
                    else
                    {
                        double x1 = (b - d) / a;
                        double x2 = (b + d) / a;
                        if (line.K == null)
                        {
                            points.Add(new PointD(line.B, x1));
                            points.Add(new PointD(line.B, x2));
                        }
                        else if (line.K.Value.Equals(0.0f))
                        {
                            points.Add(new PointD(x1, line.B));
                            points.Add(new PointD(x2, line.B));
                        }
                        else
                        {
                            points.Add(new PointD(x1, line[x1].Value));
                            points.Add(new PointD(x2, line[x2].Value));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the exception and then the line and circle parameters that caused it; the
                // method still returns normally.
                Utils.Log.Add(e);
                Utils.Log.Add(String.Format("K={0} B={1} X0={2} Y0={3} R={4}", line.K, line.B, x0, y0, radius));
            }
            return points;
        }

        /// <summary>
        /// Получить точки пересечения отрезка с окружностью
        /// </summary>
        public static List<PointD> GetIntersectsPointsForSegmentAndCircle(PointD p1, PointD p2, double x0, double y0, double radius)
        {
            // Intersects the infinite line, then keeps roots inside the segment's bounding box
            // (inclusive).
            List<PointD> points = RegionService.GetIntersectsPointsForLineAndCircle(Line.LineFromTwoPoints(p1, p2), x0, y0, radius);

            double minX = Math.Min(p1.X, p2.X);
            double maxX = Math.Max(p1.X, p2.X);

            double minY = Math.Min(p1.Y, p2.Y);
            double maxY = Math.Max(p1.Y, p2.Y);

            List<PointD> circlePoints = new List<PointD>();
            for (int index = 0; index < points.Count; index++)
            {
                PointD point = points[index];
                if ((minX <= point.X && point.X <= maxX) &&
                    (minY <= point.Y && point.Y <= maxY))
                {
                    circlePoints.Add(point);
                }
            }

            return circlePoints;
        }

        /// <summary>
        /// Пересекает ли отрезок окружность
        /// </summary>        
        public static bool IsSegmentIntersectCircle(PointF p1, PointF p2, double circleCenterX, double circleCenterY, double radius)
        {
            return RegionService.IsSegmentIntersectCircle(p1.X, p1.Y, p2.X, p2.Y, circleCenterX, circleCenterY, radius);
        }

        /// <summary>
        /// Пересекает ли отрезок окружность
        /// </summary>        
        public static bool IsSegmentIntersectCircle(double p1X, double p1Y, double p2X, double p2Y, double circleCenterX, double circleCenterY, double radius)
        {
            // Either endpoint inside or on the circle already means intersection, so a segment
            // wholly inside the circle returns true.
            bool isPointInside = RegionService.IsPointInsideCircle(p1X, p1Y, circleCenterX, circleCenterY, radius);
            if (isPointInside)
            {
                return true;
            }
            isPointInside = RegionService.IsPointInsideCircle(p2X, p2Y, circleCenterX, circleCenterY, radius);
            if (isPointInside)
            {
                return true;
            }
            // With both endpoints outside, the segment meets the circle only if a line root falls
            // inside the segment's bounding box.
            List<PointD> points = RegionService.GetIntersectsPointsForLineAndCircle(Line.LineFromTwoPoints(p1X, p1Y, p2X, p2Y), circleCenterX, circleCenterY, radius);
            if (object.ReferenceEquals(null, points) || points.Count == 0)
            {
                return false;
            }
            double minX = Math.Min(p1X, p2X);
            double maxX = Math.Max(p1X, p2X);
            double minY = Math.Min(p1Y, p2Y);
            double maxY = Math.Max(p1Y, p2Y);
            for (int index = 0; index < points.Count; index++)
            {
                PointD point = points[index];
                if ((minX <= point.X && point.X <= maxX) &&
                    (minY <= point.Y && point.Y <= maxY))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Получить прямоугольники перерисовки
        /// </summary>
        public static List<RectangleF> GetRectanglesForEraseAfterMove(RectangleF newLayout, RectangleF oldLayout, float dxy)
        {
            // Returns the strips of the old rectangle that the moved rectangle no longer covers,
            // each widened by dxy into the new position. Example: old (0,0)–(10,10), new
            // (3,2)–(13,12), dxy 1: left strip (0,0)–(4,10) and top strip (3,0)–(10,3).
            List<RectangleF> result = new List<RectangleF>();

            // Branches on horizontal and vertical direction of the move; a diagonal move produces
            // a vertical and a horizontal strip.
            if (newLayout.Left > oldLayout.Left)
            {
                if (newLayout.Top > oldLayout.Top)
                {
                    result.Add(RectangleF.FromLTRB(oldLayout.Left, oldLayout.Top, newLayout.Left + dxy, oldLayout.Bottom));
                    result.Add(RectangleF.FromLTRB(newLayout.Left, oldLayout.Top, oldLayout.Right, newLayout.Top + dxy));
                }
                else if (newLayout.Top < oldLayout.Top)
                {
                    result.Add(RectangleF.FromLTRB(oldLayout.Left, oldLayout.Top, newLayout.Left + dxy, oldLayout.Bottom));
                    result.Add(RectangleF.FromLTRB(newLayout.Left, newLayout.Bottom - dxy, oldLayout.Right, oldLayout.Bottom));
                }
                else
                {
                    result.Add(RectangleF.FromLTRB(oldLayout.Left, oldLayout.Top, newLayout.Left + dxy, oldLayout.Bottom));
                }
            }
            else if (newLayout.Left < oldLayout.Left)
            {
                if (newLayout.Top > oldLayout.Top)
                {
                    result.Add(RectangleF.FromLTRB(oldLayout.Left, oldLayout.Top, oldLayout.Right, newLayout.Top + dxy));
                    result.Add(RectangleF.FromLTRB(newLayout.Right - dxy, newLayout.Top, oldLayout.Right, oldLayout.Bottom));
                }
                if (newLayout.Top < oldLayout.Top)
                {
                    result.Add(RectangleF.FromLTRB(newLayout.Right - dxy, oldLayout.Top, oldLayout.Right, oldLayout.Bottom));
                    result.Add(RectangleF.FromLTRB(oldLayout.Left, newLayout.Bottom - dxy, newLayout.Right, oldLayout.Bottom));
                }
                else
                {
                    result.Add(RectangleF.FromLTRB(newLayout.Right - dxy, oldLayout.Top, oldLayout.Right, oldLayout.Bottom));
                }
            }
            else if (newLayout.Top > oldLayout.Top)
            {
                result.Add(RectangleF.FromLTRB(oldLayout.Left, oldLayout.Top, oldLayout.Right, newLayout.Top + dxy));
            }
            else if (newLayout.Top < oldLayout.Top)
            {
                result.Add(RectangleF.FromLTRB(oldLayout.Left, newLayout.Bottom - dxy, oldLayout.Right, oldLayout.Bottom));
            }
            else
            {
                // When the rectangle did not move, the whole old rectangle is returned for
                // erasing.
                result.Add(RectangleF.FromLTRB(oldLayout.Left, oldLayout.Top, oldLayout.Right, oldLayout.Bottom));
            }
            return result;
        }

        /// <summary>
        /// Принадлежит ли точка прямоугольнику
        /// </summary>
        public static bool IsPointInsideRectangle(double x, double y, RectangleF rectangle)
        {
            // Bounds are inclusive and assume Top is not greater than Bottom, as in y-down screen
            // coordinates.
            return rectangle.Left <= x && x <= rectangle.Right && rectangle.Top <= y && y <= rectangle.Bottom;
        }

        /// <summary>
        /// Пересекает ли прямоугольник прямоугольник
        /// </summary>
        public static bool IsRectangleIntersectRectangle(double minX, double minY, double maxX, double maxY, RectangleF rectangle)
        {
            // Maps the RectangleF's Left, Top, Right, Bottom onto the min/max form of
            // IsRectanglesIntersects; touching edges count.
            return IsRectanglesIntersects(minX, minY, maxX, maxY, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
        }

    }
}

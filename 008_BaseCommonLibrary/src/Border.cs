/*
 * Builds an outline offset by a fixed distance from a chain of base points: each point of the
 * result lies where the offset lines of two neighbouring segments cross. The setters only mark the
 * state as changed. Reading CalculatedPoints runs CalculatePoints once after any change and
 * returns the cached list afterwards. CalculatePoints walks the base points in the chosen
 * direction, using GetRoute to classify each segment's heading and SelectPoint to pick which side
 * of it to offset toward.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BaseCommonLibrary
{
    [Serializable]
    public class Border
    {
        private List<PointD> _basePonts;
        private List<PointD> _calculatedPoints;
        private Double _distance;
        private Boolean _isInside;
        private Boolean _isObjectClosed;
        private Direction _direction;
        /// <summary>
        /// Starts true in both constructors, so the first read computes. Only the property setters
        /// raise it, not edits made directly to the BasePonts list.
        /// </summary>
        private Boolean _somethingChenged = true;

        public Border()
        {
            _basePonts = new List<PointD>();
            _calculatedPoints = new List<PointD>();
            _distance = 25000;
            _isInside = true;
            _isObjectClosed = true;
            _direction = Direction.Clockwise;
        }

        public Border(List<PointD> basePoints, double distance, Direction direction = Direction.Clockwise, Boolean isInside = true, Boolean isObjectClosed = true)
        {
            _calculatedPoints = new List<PointD>();
            // The caller's list is kept by reference, so later edits to it reach this border
            // without marking it changed.
            _basePonts = basePoints;
            _distance = distance;
            _direction = direction;
            _isInside = isInside;
            _isObjectClosed = isObjectClosed;
        }

        /// <summary>
        /// Набор опорных точек границы
        /// </summary>
        public List<PointD> BasePonts
        {
            get
            {
                return _basePonts;
            }
            set
            {
                _basePonts = value;
                _somethingChenged = true;
            }
        }

        /// <summary>
        /// Набор вычисленных точек границы
        /// </summary>
        public List<PointD> CalculatedPoints
        {
            get
            {
                // The same list instance is cleared and refilled on each recalculation. If
                // CalculatePoints throws, the flag stays set and the next read retries.
                if (_somethingChenged)
                {
                    CalculatePoints();
                }
                _somethingChenged = false;
                return _calculatedPoints;
            }
        }

        /// <summary>
        /// Дистанция между точками границы и бейзовыми точками
        /// </summary>
        public Double Distance
        {
            get
            {
                return _distance;
            }
            set
            {
                _distance = value;
                _somethingChenged = true;
            }
        }

        /// <summary>
        /// Граница проходит извне или изнутри замкнутого объекта
        /// </summary>
        public Boolean IsInside
        {
            get
            {
                return _isInside;
            }
            set
            {
                _somethingChenged = true;
                _isInside = value;
            }
        }

        /// <summary>
        /// Определяет, является ли объект замкнутым
        /// </summary>
        public Boolean IsObjectClosed
        {
            get
            {
                return _isObjectClosed;
            }
            set
            {
                _isObjectClosed = value;
                _somethingChenged = true;
            }
        }

        /// <summary>
        /// Направление обхода по часовой стрелке или против
        /// </summary>
        public Direction Direction
        {
            get
            {
                return _direction;
            }
            set
            {
                _direction = value;
                _somethingChenged = true;
            }
        }

        /// <summary>
        /// Sorts the heading from x to y into a quadrant by the signs of dx and dy: zero dy with
        /// positive dx counts as NE, zero dx counts as western, and identical points end as NW.
        /// Example: (0,0) to (3,-2) gives dx 3 and dy -2, so SE.
        /// </summary>
        private CompassDirection GetRoute(PointD x, PointD y)
        {
            if (y.X - x.X > 0 && y.Y - x.Y >= 0)
            {
                return CompassDirection.NE;
            }
            else if (y.X - x.X > 0 && y.Y - x.Y < 0)
            {
                return CompassDirection.SE;
            }
            else if (y.X - x.X <= 0 && y.Y - x.Y < 0)
            {
                return CompassDirection.SW;
            }
            else
            {
                return CompassDirection.NW;
            }
        }

        /// <summary>
        /// Chooses between the first two candidates by X. Inside with Clockwise, or outside with
        /// Counterclockwise, takes the larger X for NW/NE routes and the smaller X for SE/SW; the
        /// other two combinations swap this. Equal X, as on a vertical perpendicular, always
        /// returns points[1].
        /// </summary>
        private PointD SelectPoint(CompassDirection route, PointD[] points)
        {
            if (_isInside)
            {
                if (_direction == Direction.Clockwise)
                {
                    if (route == CompassDirection.NW || route == CompassDirection.NE)
                    {
                        return (points[0].X <= points[1].X) ? points[1] : points[0];
                    }
                    else
                    {
                        return (points[0].X >= points[1].X) ? points[1] : points[0];
                    }
                }
                else
                {
                    if (route == CompassDirection.SW || route == CompassDirection.SE)
                    {
                        return (points[0].X <= points[1].X) ? points[1] : points[0];
                    }
                    else
                    {
                        return (points[0].X >= points[1].X) ? points[1] : points[0];
                    }
                }
            }
            else
            {
                if (_direction == Direction.Counterclockwise)
                {
                    if (route == CompassDirection.NW || route == CompassDirection.NE)
                    {
                        return (points[0].X <= points[1].X) ? points[1] : points[0];
                    }
                    else
                    {
                        return (points[0].X >= points[1].X) ? points[1] : points[0];
                    }
                }
                else
                {
                    if (route == CompassDirection.SW || route == CompassDirection.SE)
                    {
                        return (points[0].X <= points[1].X) ? points[1] : points[0];
                    }
                    else
                    {
                        return (points[0].X >= points[1].X) ? points[1] : points[0];
                    }
                }
            }
        }

        /// <summary>
        /// Вычисление и добавление в масив <see cref="CalculatedPoints"/> вычисленных точек
        /// </summary>
        private void CalculatePoints()
        {
            _calculatedPoints.Clear();
            // Clockwise starts at the first base point and steps forward; any other direction
            // starts at the last and steps back. An empty list makes First or Last throw.
            PointD prevPosition = (_direction == Direction.Clockwise) ? _basePonts.First() : _basePonts.Last();
            Int32 offset = _direction == Direction.Clockwise ? 1 : -1;
            Int32 i = (_direction == Direction.Clockwise) ? 1 : (_basePonts.Count() - 2);
            PointD refPoint_1 = _basePonts[((_direction == Direction.Clockwise) ? 0 : (_basePonts.Count() - 1)) + offset];
            Line line_1 = Line.LineFromTwoPoints(prevPosition, refPoint_1);
            Line perpendicular = Line.GetPerpendicularLine(line_1, refPoint_1);
            // The first result point lies the distance off the second base point (second from last
            // when reversed), on the perpendicular to the first segment, so it sits on that
            // segment's offset line.
            PointD[] points = Line.GetPointsByDistance(perpendicular, refPoint_1.X, refPoint_1.Y, _distance);
            PointD somePoint_1 = SelectPoint(GetRoute(prevPosition, refPoint_1), points);
            _calculatedPoints.Add(somePoint_1);
            // Each pass adds one corner: the parallel through the previous result point, which is
            // the incoming segment's offset line, crossed with the outgoing segment's offset line.
            // Example: 5 base points walked clockwise run i = 1, 2, 3, giving 1 + 3 = 4 points.
            while ((i > 0) && (i < _basePonts.Count()-1))
            {
                PointD refPoint_II = _basePonts[i];
                Line line_2 = Line.LineFromTwoPoints(prevPosition, refPoint_II);
                PointD somePoint_2 = _calculatedPoints.Last();
                Line parallel_2 = Line.GetParallelLine(line_2, somePoint_2);
                
                PointD refPoint_III = _basePonts[i + offset];
                Line line_III = Line.LineFromTwoPoints(refPoint_II,refPoint_III);
                Line perpendicular_III = Line.GetPerpendicularLine(line_III, refPoint_III);
                PointD[] points_III = Line.GetPointsByDistance(perpendicular_III, refPoint_III.X, refPoint_III.Y, _distance);
                PointD somePoint_III = SelectPoint(GetRoute(refPoint_II, refPoint_III), points_III);
                Line parallel_III = Line.GetParallelLine(line_III, somePoint_III);
                
                PointD intersectionPoint = Line.GetInteresectionPoint(parallel_2, parallel_III);
                _calculatedPoints.Add(intersectionPoint);

                // Advancing prevPosition makes the outgoing segment the next pass's incoming one.
                // Its parallel through the new corner is the same offset line.
                prevPosition = refPoint_II;
                i+=offset;
            }

            // Replaces the first point with the crossing of the line through the last two result
            // points and the line through the first two, then drops the last point; in the example
            // 4 points become 3. Fewer than three base points leave fewer than two result points,
            // and the index lookups throw.
            if (_isObjectClosed)
            {
               PointD prevPoint_1 = _calculatedPoints.Last();
               PointD prevPoint_2 = _calculatedPoints[_calculatedPoints.Count - 2];
               PointD someStartPoint = _calculatedPoints.First();
               PointD someStartPoint_II = _calculatedPoints[1];
               PointD intersectionPoint = Line.GetInteresectionPoint(Line.LineFromTwoPoints(prevPoint_1, prevPoint_2), Line.LineFromTwoPoints(someStartPoint, someStartPoint_II));
               _calculatedPoints[0] = intersectionPoint;
               _calculatedPoints.RemoveAt(_calculatedPoints.Count - 1);
            }
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}

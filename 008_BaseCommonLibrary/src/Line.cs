/*
 * Models 2D straight lines in slope-intercept form, where a null slope stands for the vertical
 * line x = B, and provides static helpers that build lines from an angle or two points, intersect
 * them, derive parallels and perpendiculars, and test whether a point lies near a segment. PointD
 * is the mutable double-precision point these helpers take and return. Most helpers branch three
 * ways (vertical, slope exactly 0, general), compare doubles exactly, and return null instead of
 * throwing when no result exists. The segment tests chain LineFromTwoPoints, GetPerpendicularLine
 * and GetParallelLine, then compare intercepts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
namespace BaseCommonLibrary
{
/// <summary>
/// Description of Line.
/// </summary>
[Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class Line: IEquatable<Line>
	{
		/// <summary>
		/// A null slope marks a vertical line; every constructor overwrites this initializer.
		/// </summary>
		private readonly double? _k = new double?(0);
		/// <summary>
		/// Y-intercept for non-vertical lines, but the x position when _k is null.
		/// </summary>
		private readonly double _b;
		/// <summary>
		/// Default line is y = 0, the x-axis.
		/// </summary>
		public Line() : this(new Nullable<double>(0.0), 0.0)
		{
		}
		
		public Line(double? k, double b)
		{
			this._k = k;
			this._b = b;
		}
		
public static Line LineFromAlpha(double alpha, double b)
		{
			// Alpha is in degrees; any multiple of 90 is handled exactly so Math.Tan is never
			// called near its poles.
			var tan = alpha % 90;
			if (tan.Equals(0)) {
				// 90, 270, -90 and so on give a vertical line, so b is read as the x position; 0
				// and 180 give slope 0.
				if (!(alpha % 180).Equals(0)) {
					return new Line(null, b);
				}
				return new Line(new Nullable<double>(0.0), b);
			}
			return new Line(new Nullable<double>(Math.Tan(alpha * Math.PI / 180)), b);
		}
		
		public static Line LineFromTwoPoints(PointD p1, PointD p2)
		{
			return LineFromTwoPoints(p1.X, p1.Y, p2.X, p2.Y);
		}
		
		public static Line LineFromTwoPoints(PointF p1, PointF p2)
		{
			return LineFromTwoPoints(p1.X, p1.Y, p2.X, p2.Y);
		}
		
		public static Line LineFromTwoPoints(double p1X, double p1Y, double p2X, double p2Y)
		{
			// Two equal points define no line, so callers must handle null.
			if (p1X.Equals(p2X) && p1Y.Equals(p2Y)) {
				return null;
			}
			if (p1X.Equals(p2X)) {
				// Vertical: b holds the shared x.
				return new Line(null, p1X);
			}
			if (p1Y.Equals(p2Y)) {
				return new Line(new Nullable<double>(0.0), p1Y);
			}
			// Example: (0,1) and (2,5) give k = 4/2 = 2, b = 1 - 2*0 = 1.
			var _k = (p2Y - p1Y) / (p2X - p1X);
			var _b = p1Y - _k * p1X;
			return new Line(new double?(_k), _b);
		}
		
		public double? this[double x] {
			get { return GetY(x); }
		}
		
		public double? K {
			get { return this._k; }
		}
		
		public double B {
			get { return this._b; }
		}
		
		public override string ToString()
		{
			// A Nullable without value boxes to null, so this is true exactly for vertical lines.
			if (ReferenceEquals(null, this._k)) {
				return string.Format("x = {0}", this._b);
			}
			return string.Format("y = {0}*x + {1}", this._k, this._b);
		}
		
		public double? GetY(double x)
		{
			double? result;
			// A vertical line has no single y for a given x.
			if (this._k == null) {
				result = null;
			} else {
				result = new double?(this._k.Value * x + this._b);
			}
			return result;
		}
		
		public double? GetX(double y)
		{
			double? result;
			if (this._k == null) {
				// Every y on a vertical line has the same x, B.
				result = new double?(this._b);
			} else {
				if (this._k == null || !this._k.Equals(0.0)) {
					result = new double?((y - this._b) / this._k.Value);
				} else {
					// A horizontal line has no single x, so null.
					result = null;
				}
			}
			return result;
		}
		
		public static double GetAlpha(double k)
		{
			// Converts a slope to its angle in degrees, within (-90, 90).
			return Math.Atan(k) * 180 / Math.PI;
		}
		
		public static PointD GetInteresectionPoint(Line l1, Line l2)
		{
			if (ReferenceEquals(null, l1) || ReferenceEquals(null, l2)) {
				return null;
			}
			// Parallel means equal K, which includes two vertical lines and coincident lines;
			// neither has a single intersection.
			if (IsParallel(l1, l2)) {
				return null;
			}
			var pointD = new PointD();
			// Axis-aligned lines are solved by substitution to avoid dividing by a zero slope
			// difference.
			if (l1._k == null) {
				pointD.X = l1._b;
				pointD.Y = l2.GetY(pointD.X).Value;
			} else {
				if (l2._k == null) {
					pointD.X = l2._b;
					pointD.Y = l1.GetY(pointD.X).Value;
				} else {
					if (l1._k.Value.Equals(0.0)) {
						pointD.Y = l1._b;
						pointD.X = l2.GetX(pointD.Y).Value;
					} else {
						if (l2._k.Value.Equals(0.0)) {
							pointD.Y = l2._b;
							pointD.X = l1.GetX(pointD.Y).Value;
						} else {
							// Example: y = 2x + 1 and y = -x + 4 give x = (4-1)/(2+1) = 1, then y
							// = 3.
							pointD.X = (l2._b - l1._b) / (l1._k.Value - l2._k.Value);
							pointD.Y = l1[pointD.X].Value;
						}
					}
				}
			}
			return pointD;
		}
		
		public static bool IsParallel(Line l1, Line l2)
		{
			// Nullable == is true when both are null or both hold the same value.
			return !ReferenceEquals(null, l1) && !ReferenceEquals(null, l2) && l1._k == l2._k;
		}
		
		public static Line GetParallelLine(Line line, PointD point)
		{
			return GetParallelLine(line, point.X, point.Y);
		}
		
		/// <summary>
		/// For slope zero, b is set to y. For a vertical line b is set to x, so the result keeps
		/// the slope and passes through the given point.
		/// </summary>
		public static Line GetParallelLine(Line line, double x, double y)
		{
			if (!ReferenceEquals(null, line)) {
				double b;
				if (line.K == null) {
					b = x;
				} else if (line.K.Value.Equals(0.0)) {
					b = y;
				} else {
					// For nonzero slope this is the intercept through (x, y), e.g. k = 2 through
					// (1,5) gives b = 3.
					b = y - x * line.K.Value;
				}
				return new Line(line._k, b);
			}
			return null;
		}
		
		public static bool IsPerpendicular(Line l1, Line l2)
		{
			if (!(ReferenceEquals(null, l1) || ReferenceEquals(null, l2))) {
				if (l1._k == null) {
					// A vertical line is perpendicular only to an exactly horizontal one.
					return l2._k != null && l2._k.Value.Equals(0.0);
				}
				if (l2._k == null) {
					return l1._k != null && l1._k.Value.Equals(0.0);
				}
				double? compare1;
				if (l2._k == null) {
					compare1 = null;
				} else {
					// Example: l2 slope 2 requires l1 slope exactly -0.5.
					compare1 = new double?(-1/(double)l2._k);
				}
				var compare2 = compare1;
				return l1._k == compare2;
			}
			return false;
		}
		
		public static Line GetPerpendicularLine(Line line, PointD point)
		{
			return GetPerpendicularLine(line, point.X, point.Y);
		}
		
		public static Line GetPerpendicularLine(Line line, double x, double y)
		{
			if (ReferenceEquals(null, line)) {
				return null;
			}
			Line line2;
			if (line._k == null) {
				// The perpendicular is built only when the point lies on the vertical line;
				// otherwise null.
				if (x.Equals(line.B)) {
					line2 = new Line(new Nullable<double>(0.0), y);
				} else {
					line2 = null;
				}
			} else {
				if (line._k.Value.Equals(0.0)) {
					if (y.Equals(line.B)) {
						line2 = new Line(null, x);
					} else {
						line2 = null;
					}
				} else {
					Nullable<double> k;
					if (line._k == null) {
						k = null;
					} else {
						k = new double?(-1/(double)line._k);
					}
					// The intercept here is a first guess; the next steps shift it so the result
					// passes through (x, line[x]), the point on the original line at x, and the y
					// argument is not used in this branch.
					line2 = new Line(k, line.B / line._k.Value);
					var y2 = line[x].Value;
					var y3 = line2[x].Value;
					// Example: y = 2x + 1, x = 1: first y = -0.5x + 0.5, y2 = 3, y3 = 0, so b
					// becomes 3.5 and the line meets (1,3).
					line2 = new Line(line2._k, line2._b + (y2 - y3));
				}
			}
			return line2;
		}
		
		public static PointD[] GetPointsByDistance(Line line, PointD point, double distance)
		{
			return GetPointsByDistance(line, point.X, point.Y, distance);
		}
		
		public static PointD[] GetPointsByDistance(Line line, double x, double y, double distance)
		{
			if (distance <= 0.0) {
				// Throws for zero or negative distance.
				throw new ArgumentException("distance должно быть больше 0", "distance");
			}
			var array = new PointD[2];
			PointD pointD;
			PointD pointD2;
			// For axis-aligned lines the point must lie on the line, otherwise null.
			if (line._k == null) {
				if (!x.Equals(line._b)) {
					return null;
				}
				pointD = new PointD(x, y + distance);
				pointD2 = new PointD(x, y - distance);
			} else if (line._k.Value.Equals(0.0)) {
				if (!y.Equals(line._b)) {
					return null;
				}
				pointD = new PointD(x + distance, y);
				pointD2 = new PointD(x - distance, y);
			} else {
				// Horizontal step that moves the given distance along the line. Example: k = 1,
				// distance √2 gives step 1; the y values come from the line, not from y.
				var num = distance * Math.Cos(Math.Atan(line._k.Value));
				pointD = new PointD(x + num, line[x + num].Value);
				pointD2 = new PointD(x - num, line[x - num].Value);
			}
			// Index 0 holds the point with the smaller x (or y), index 1 the larger.
			array[0] = pointD2;
			array[1] = pointD;
			return array;
		}
		
		public static double GetDistanceFromPointToLine(double x0, double y0, double x1, double y1, double x2, double y2)
		{
			var result = 0.0;
			// Distance from (x0,y0) to the infinite line through the other two points;
			// axis-aligned lines use a plain coordinate difference.
			if (x1.Equals(x2)) {
				result = Math.Abs(x1 - x0);
			} else {
				if (y1.Equals(y2)) {
					result = Math.Abs(y1 - y0);
				} else {
					var num = x2 - x1;
					var num2 = y2 - y1;
					// Example: line through (0,0),(1,1) and point (1,0): |1 + 0| / √2 ≈ 0.707.
					result = Math.Abs((x0 - x1) / num + (y1 - y0) / num2) / Math.Sqrt(1.0 / Math.Pow(num, 2.0) + 1.0 / Math.Pow(num2, 2.0));
				}
			}
			return result;
		}
		
		public static bool IfPointInPerpendicularCoridorCreatedFromSegment(double x0, double y0, double x1, double y1, double x2, double y2)
		{
			bool result;
			// Axis-aligned segments just check the matching coordinate against the end coordinates
			// via Utils.ValueBetween.
			if (x1.Equals(x2)) {
				result = Utils.ValueBetween(y0, y1, y2);
			} else {
				if (y1.Equals(y2)) {
					result = Utils.ValueBetween(x0, x1, x2);
				} else {
					var line = LineFromTwoPoints(x1, y1, x2, y2);
					// Perpendiculars through the point and through each end share one slope, so
					// the point is inside the corridor when its intercept lies between the end
					// intercepts.
					var perpendicularLine = GetParallelLine(GetPerpendicularLine(line, x0, y0), x0, y0);
					var perpendicularLine2 = GetPerpendicularLine(line, x1, y1);
					var perpendicularLine3 = GetPerpendicularLine(line, x2, y2);
					result = Utils.ValueBetween(perpendicularLine._b, perpendicularLine2._b, perpendicularLine3._b);
				}
			}
			return result;
		}
		
		public static bool IfPointNearToSegment(double distance, double x0, double y0, double x1, double y1, double x2, double y2)
		{
			var result = false;
			// A point off the corridor returns false even when it is close to an end point.
			if (IfPointInPerpendicularCoridorCreatedFromSegment(x0, y0, x1, y1, x2, y2)) {
				result = (GetDistanceFromPointToLine(x0, y0, x1, y1, x2, y2) <= distance);
			}
			return result;
		}
		
		public static bool IsIncrease(PointD first, PointD second)
		{
			// True when either coordinate grows; e.g. (0,0) to (1,-5) counts as increasing.
			return second.X > first.X || second.Y > first.Y;
		}
		public override bool Equals(object obj)
		{
			// Requires exactly Line, so a subclass instance never equals a Line.
			return !ReferenceEquals(null, obj) && (ReferenceEquals(this, obj) || obj.GetType() == typeof(Line) && this.Equals((Line) obj));
		}
		public bool Equals(Line other)
		{
			return !ReferenceEquals(null, other) && (ReferenceEquals(this, other) || other._k.Equals(this._k) && other._b.Equals(this._b));
		}
		public override int GetHashCode()
		{
			double? k = this._k;
			// A null slope hashes as 0, consistent with Equals treating two null slopes as equal.
			return ((!k.HasValue)? 0 : this._k.Value.GetHashCode()) * 397 ^ this._b.GetHashCode();
		}
		
		public static bool operator ==(Line left, Line right)
		{
			// Static object.Equals handles null on either side before calling the instance Equals.
			return Equals(left, right);
		}
		
		public static bool operator !=(Line left, Line right)
		{
			return !Equals(left, right);
		}

        /// <summary>
        /// расстояние между двумя точками
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static double GetLength(PointD first, PointD second)
        {
            // Euclidean distance; e.g. (0,0) and (3,4) give 5.
            return Math.Sqrt(Math.Pow(Math.Abs(first.X - second.X), 2) + Math.Pow(Math.Abs(first.Y - second.Y), 2));
        }
    }

    /// <summary>
    /// Mutable double-precision point used by Line and its callers.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class PointD : IEquatable<PointD>
    {
        #region Field

        private double _x;
        private double _y;

        /// <summary>
        /// Extra flag kept out of XML serialization, equality and hashing.
        /// </summary>
        private bool _common;

        #endregion

        #region Constructors

        public PointD() : this(0, 0)
        {
        }

        public PointD(double x, double y)
        {
            _x = x;
            _y = y;
        }

        public PointD(Point point)
            : this(point.X, point.Y)
        {
        }

        public PointD(PointF point)
            : this(point.X, point.Y)
        {
        }

        /// <summary>
        /// Copies only X and Y; Common starts false in the copy.
        /// </summary>
        public PointD(PointD point)
            : this(point.X, point.Y)
        {
        }

        #endregion

        public double X
        {
            get { return _x; }
            set { _x = value; }
        }

        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool Common
        {
            get { return _common; }
            set { _common = value; }
        }

        #region Override

        public override string ToString()
        {
            return string.Format("({0}; {1})", _x, _y);
        }

        #endregion

        #region secondary

        public PointF GetPointF()
        {
            // Narrows to float, so large or precise coordinates lose digits.
            return new PointF((float)_x, (float)_y);
        }
        #endregion


        #region System (override)

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires exactly PointD; compares X and Y exactly.
            return obj.GetType() == typeof(PointD) && Equals((PointD)obj);
        }

        #endregion

        #region IEquatable<PointD> Members

        public bool Equals(PointD other)
        {
            return !ReferenceEquals(null, other) && (ReferenceEquals(this, other) || other._x.Equals(_x) && other._y.Equals(_y));
        }

        #endregion

        public override int GetHashCode()
        {
            // Built from X and Y, so it changes if either is set after the point is stored in a
            // hash-based collection.
            return (_x.GetHashCode() * 397) ^ _y.GetHashCode();
        }

        public static bool operator ==(PointD left, PointD right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PointD left, PointD right)
        {
            return !Equals(left, right);
        }
    }


    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class Ray
    {
        public Ray()
        {
            InitializeEvents();
        }

        private void InitializeEvents()
        {
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}

/*
 * Represents an axis-aligned rectangle in double coordinates, with Width and Height cached
 * alongside the four edges. Set makes each minimum the smaller of its pair and recomputes the
 * cached sizes. The constructors and Clone go through Set, while the single-edge setters only
 * refresh the matching size. The class converts to and from System.Drawing rectangles, tests
 * points and overlaps, merges collections into one enclosing area, and compares by value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BaseCommonLibrary
{
    [Transmition(TransmitionState.Transmit, responsible:"Иванов")]
    [Transmition(TransmitionState.AttentionRequired, responsible: "Иванов", comments: "Rectangle/RectangleF")]
    public class Bounds : ICloneable, IEquatable<Bounds>
    {
        private double _minX;
        private double _maxX;
        private double _minY;
        private double _maxY;
        private double _width;
        private double _height;
        /// <summary>
        /// Get all zero;
        /// </summary>
        public Bounds() : this(0, 0, 0, 0)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр структуры заданными положением и размером.
        /// </summary>
        /// <param name="minX">Координата верхнего левого угла прямоугольника, определяющего область.</param>
        /// <param name="minY">Координата верхнего левого угла прямоугольника, определяющего область.</param>
        /// <param name="maxX">Координата нижнего правого угла прямоугольника, определяющего область.</param>
        /// <param name="maxY">Координата нижнего правого угла прямоугольника, определяющего область.</param>
        public Bounds(double minX, double minY, double maxX, double maxY)
        {
            Set(minX, minY, maxX, maxY);
        }

        public double MinX
        {
            get { return _minX; }
            // Unlike Set, the edge setters do not reorder: MinX 7 with MaxX 5 leaves Width -2.
            set
            {
                _minX = value;
                _width = _maxX - _minX;
            }
        }
        
        public double MinY
        {
            get { return _minY; }
            set
            {
                _minY = value;
                _height = _maxY - _minY;
            }
        }
        
        public double MaxX
        {
            get { return _maxX; }
            set
            {
                _maxX = value;
                _width = _maxX - _minX;
            }
        }
        
        public double MaxY
        {
            get { return _maxY; }
            set
            {
                _maxY = value;
                _height = _maxY - _minY;
            }
        }

        public double Width
        {
            get { return _width; }
        }
        
        public double Height
        {
            get { return _height; }
        }

        public void Set(Bounds bounds)
        {
            Set(bounds._minX, bounds._minY, bounds._maxX, bounds._maxY);
        }

        public void Set(double minX, double minY, double maxX, double maxY)
        {
            // Example: Set(5, 2, 1, 8) gives MinX 1, MaxX 5, MinY 2, MaxY 8, Width 4, Height 6.
            _minX = Math.Min(minX, maxX);
            _maxX = Math.Max(minX, maxX);
            _minY = Math.Min(minY, maxY);
            _maxY = Math.Max(minY, maxY);
            _width = _maxX - _minX;
            _height = _maxY - _minY;
        }

        public Boolean InBounds(Double x, Double y)
        {
            // Edges count as inside, so a point exactly on MaxX or MaxY passes.
            return (_minX <= x && x <= _maxX && _minY <= y && y <= _maxY);
        }

        public bool IntersectsWith(Bounds other)
        {
            // The comparisons are strict, so rectangles that only share an edge do not intersect.
            // For example, X ranges 0–10 and 10–20 fail.
            return (this._minX < other._maxX && this._maxX > other._minX && this._minY < other._maxY && this._maxY > other._minY);
        }

        public Boolean IntersectsWith(RectangleF other)
        {
            // Top is compared as the minimum Y and Bottom as the maximum, and edge contact does
            // not count.
            return (_minX < other.Right && _maxX > other.Left && _minY < other.Bottom && _maxY > other.Top);
        }

        public Boolean IntersectsWith(Rectangle other)
        {
            // The bounds are first widened to whole numbers, so an area that only comes near the
            // other rectangle can intersect after rounding.
            return ToRectangle().IntersectsWith(other);
        }

        /// <summary>
        /// Центральная точка
        /// </summary>
        /// <returns></returns>
        public PointD GetCenterPoint()
        {
            return new PointD((_minX + _maxX)/ 2, (_minY + _maxY)/2);
        }

        public RectangleF ToRectangleF()
        {
            // Casting to Single can lose precision for large or finely spaced coordinates.
            return new RectangleF((Single)_minX, (Single)_minY, (Single)_width, (Single)_height);
        }

        public Rectangle ToRectangle()
        {
            // Minimums are floored and maximums ceiled so the integer rectangle encloses the area:
            // X 1.2–3.7 becomes 1–4.
            return Rectangle.FromLTRB((Int32)Math.Floor(_minX), (Int32)Math.Floor(_minY), (Int32)Math.Ceiling(_maxX), (Int32)Math.Ceiling(_maxY));
        }

        public static RectangleF ToRectangleF(Bounds bounds)
        {
            return bounds.ToRectangleF();
        }

        public static Rectangle ToRectangle(Bounds bounds)
        {
            return bounds.ToRectangle();
        }

        public static Bounds FromRectangleF(RectangleF rec)
        {
            // Going through the constructor normalizes a rectangle with negative width or height.
            return new Bounds(rec.Left, rec.Top, rec.Right, rec.Bottom);
        }

        public static Bounds FromRectangle(Rectangle rec)
        {
            return new Bounds(rec.Left, rec.Top, rec.Right, rec.Bottom);
        }

        /// <summary>
        /// Get common area from few areas
        /// </summary>
        /// <param name="boundsList">Collection of Bounds</param>
        /// <returns>Common area</returns>
        public static Bounds GetCommonBounds(IEnumerable<Bounds> boundsList)
        {
            // The result encloses every element rather than their overlap. For example, (0,0,2,2)
            // and (1,-1,5,1) give (0,-1,5,2). An empty sequence yields all-zero bounds. The first
            // element is cloned, so no input is modified. Null elements after the first are
            // skipped, but a null first element makes Clone throw.
            Bounds common = new Bounds();
            IEnumerator<Bounds> fragmentsEnumerator = boundsList.GetEnumerator();

            if (!fragmentsEnumerator.MoveNext())
                return common;

            common = (Bounds)fragmentsEnumerator.Current.Clone();
            while (fragmentsEnumerator.MoveNext())
            {
                Bounds bounds = fragmentsEnumerator.Current;

                if (!ReferenceEquals(null, bounds))
                {
                    // Each edge only moves outward, so the edge setters keep Width and Height
                    // consistent without calling Set.
                    if (bounds.MinX < common.MinX)
                    {
                        common.MinX = bounds.MinX;
                    }
                    if (bounds.MaxX > common.MaxX)
                    {
                        common.MaxX = bounds.MaxX;
                    }
                    if (bounds.MaxY > common.MaxY)
                    {
                        common.MaxY = bounds.MaxY;
                    }
                    if (bounds.MinY < common.MinY)
                    {
                        common.MinY = bounds.MinY;
                    }
                }
            }

            return common;
        }

        public static RectangleF GetCommonBounds(IEnumerable<RectangleF> boundsList)
        {
            // This is the same union over RectangleF, and an empty sequence yields the default
            // zero rectangle. Zero-size rectangles still pull the edges toward their location.
            IEnumerator<RectangleF> fragmentsEnumerator = boundsList.GetEnumerator();

            if (!fragmentsEnumerator.MoveNext())
                return new RectangleF();

            Single minX = fragmentsEnumerator.Current.Left;
            Single maxX = fragmentsEnumerator.Current.Right;
            Single maxY = fragmentsEnumerator.Current.Bottom;
            Single minY = fragmentsEnumerator.Current.Top;

            while (fragmentsEnumerator.MoveNext())
            {
                RectangleF bounds = fragmentsEnumerator.Current;

                if (bounds.Left < minX)
                {
                    minX = bounds.Left;
                }
                if (bounds.Right > maxX)
                {
                    maxX = bounds.Right;
                }
                if (bounds.Bottom > maxY)
                {
                    maxY = bounds.Bottom;
                }
                if (bounds.Top < minY)
                {
                    minY = bounds.Top;
                }
            }

            return RectangleF.FromLTRB(minX, minY, maxX, maxY);
        }

        public override string ToString()
        {
            return string.Format("MinX = {0}; MinY = {1}; MaxX = {2}; MaxY = {3}; Width = {4}; Height = {5}", _minX, _minY, _maxX, _maxY, _width, _height);
        }

        #region Implementation of ICloneable

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // The copy is built through the constructor, so Set recomputes its sizes.
            return new Bounds(_minX, _minY, _maxX, _maxY);
        }

        #endregion

        #region Equals

        public override Boolean Equals(Object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;

            // Requires the exact Bounds type, so an object of a derived class passed in never
            // compares equal here.
            return obj.GetType() == typeof(Bounds) && Equals((Bounds)obj);
        }

        public Boolean Equals(Bounds other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // Doubles are compared exactly with no tolerance, and double.Equals treats NaN as
            // equal to NaN.
            return other._minX.Equals(_minX) &&
                   other._maxX.Equals(_maxX) &&
                   other._minY.Equals(_minY) &&
                   other._maxY.Equals(_maxY) &&
                   other._width.Equals(_width) &&
                   other._height.Equals(_height);
        }

        public override Int32 GetHashCode()
        {
            // The hash is built from mutable fields, so changing a Bounds held as a key in a
            // hash-based collection makes it unfindable.
            Int32 result = _minX.GetHashCode();
            result = (result * 397) ^ _maxX.GetHashCode();
            result = (result * 397) ^ _minY.GetHashCode();
            result = (result * 397) ^ _maxY.GetHashCode();
            result = (result * 397) ^ _width.GetHashCode();
            result = (result * 397) ^ _height.GetHashCode();
            return result;
        }

        public static Boolean operator ==(Bounds left, Bounds right)
        {
            // Object.Equals treats two nulls as equal and one null as unequal before calling the
            // instance Equals.
            return Object.Equals(left, right);
        }

        public static Boolean operator !=(Bounds left, Bounds right)
        {
            return !Object.Equals(left, right);
        }

        #endregion
    }
}

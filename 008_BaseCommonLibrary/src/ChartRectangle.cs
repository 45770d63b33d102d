/*
 * Describes an axis-aligned rectangle by two ChartPoint corners that share one unit, zoom and
 * offset. It exposes size, centre and exports to drawing rectangles, bounds and corner polygons.
 */
using System;
using System.Drawing;

namespace BaseCommonLibrary
{
	[Serializable]
	public class ChartRectangle
	{
		readonly ChartPoint _min;
		readonly ChartPoint _max;

		/// <summary>
		/// Both corners get identical unit, zoom and offsets, so the whole rectangle carries one
		/// coordinate setting.
		/// </summary>
		public ChartRectangle(ChartUnit unit, double minX, double minY, double maxX, double maxY, double zoom = 1, double dx = 0, double dy = 0)
		{
			_min = new ChartPoint(unit, minX, minY, zoom, dx, dy);
			_max = new ChartPoint(unit, maxX, maxY, zoom, dx, dy);
		}

		public ChartPoint Min
		{
			get { return _min; }
		}

		public ChartPoint Max
		{
			get { return _max; }
		}

		/// <summary>
		/// No ordering between the corners is enforced, so Width and Height come out negative when
		/// the max corner lies below the min corner.
		/// </summary>
		public double Width
		{
			get { return _max.X - _min.X; }
		}

		public double Height
		{
			get { return _max.Y - _min.Y; }
		}

		public Rectangle GetRectangle()
		{
			return Rectangle.FromLTRB((int)_min.X, (int)_min.Y, (int)_max.X, (int)_max.Y);
		}

		public RectangleF GetRectangleF()
		{
			return RectangleF.FromLTRB((float)_min.X, (float)_min.Y, (float)_max.X, (float)_max.Y);
		}

		public Bounds GetBounds()
		{
			return new Bounds(_min.X, _min.Y, _max.X, _max.Y);
		}

		public ChartPoint GetCenterPoint()
		{
			// The centre inherits unit, zoom and offsets from the min corner, which match the max
			// corner's because both are set up by the constructor.
			return new ChartPoint(_min.Unit, (_min.X + _max.X) / 2.0, (_min.Y + _max.Y) / 2.0, _min.Zoom, _min.DX, _min.DY);
		}

		public override string ToString()
		{
			return string.Format("[{0}; {1}] - [{2}; {3}]", _min.X, _min.Y, _max.X, _max.Y);
		}

		/// <summary>
		/// The corners run min-min, max-min, max-max, min-max. When close is true the first corner
		/// is repeated, giving 5 points that form a closed outline; otherwise the array has 4.
		/// </summary>
		public PointF[] GetPointsF(bool close = true)
		{
			if (close)
				return new PointF[]
				{
					new PointF((float)_min.X, (float)_min.Y),
					new PointF((float)_max.X, (float)_min.Y),
					new PointF((float)_max.X, (float)_max.Y),
					new PointF((float)_min.X, (float)_max.Y),
					new PointF((float)_min.X, (float)_min.Y),
				};

			return new PointF[]
				{
					new PointF((float)_min.X, (float)_min.Y),
					new PointF((float)_max.X, (float)_min.Y),
					new PointF((float)_max.X, (float)_max.Y),
					new PointF((float)_min.X, (float)_max.Y),
				};
		}
	}
}

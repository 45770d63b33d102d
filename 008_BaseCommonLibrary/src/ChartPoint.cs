/*
 * Holds a 2D point tagged with the coordinate unit it is expressed in, together with the zoom and
 * panel offset for units that need them. The static Convert method moves coordinates along a chain
 * of units. Source values are mapped by each axis into Chart100. Chart100 is multiplied by zoom to
 * give ZoomedChart. ZoomedChart minus the offset gives Panel. Any other pair is reached by undoing
 * steps back to Chart100 and then applying the target's steps. The remaining members export the
 * point as drawing types or text, or copy it.
 */
using System;
using System.Drawing;

namespace BaseCommonLibrary
{
	[Serializable]
	public class ChartPoint
	{
		ChartUnit _unit;
		double _x;
		double _y;
		double _dx;
		double _dy;
		/// <summary>
		/// Stays at 1 for units other than ZoomedChart and Panel, because the constructor copies
		/// zoom only for those two units.
		/// </summary>
		double _zoom = 1;

		public ChartPoint()
		{
		}

		public ChartPoint(ChartUnit unit, double x, double y, double zoom = 1, double dx = 0, double dy = 0)
		{
			_unit = unit;
			_x = x;
			_y = y;
			// The arguments are filtered by unit. Zoom is kept only for ZoomedChart and Panel, and
			// the offsets only for Panel. For other units the zoom stays 1 and the offsets stay 0,
			// whatever values are passed in.
			if (unit == ChartUnit.ZoomedChart || unit == ChartUnit.Panel)
				_zoom = zoom;
			if (unit == ChartUnit.Panel)
			{
				_dx = dx;
				_dy = dy;
			}
		}

		public ChartUnit Unit
		{
			get { return _unit; }
			set { _unit = value; }
		}

		public double Zoom
		{
			get { return _zoom; }
			set { _zoom = value; }
		}

		public double X
		{
			get { return _x; }
			set { _x = value;}
		}

		public double Y
		{
			get { return _y; }
			set { _y = value; }
		}

		public double DX
		{
			get { return _dx; }
			set { _dx = value; }
		}

		public double DY
		{
			get { return _dy; }
			set { _dy = value; }
		}

		/// <summary>
		/// Works on raw numbers rather than ChartPoint objects, and each side passes its own zoom
		/// and offsets. Example, using an axis that maps 2.5 to 25: Source 2.5 becomes Chart100 25.
		/// With a target zoom of 2 it becomes ZoomedChart 50. With a target dx of 10 it becomes
		/// Panel 40.
		/// </summary>
		public static void Convert(
			ChartUnit fromUnit, ChartUnit toUnit, 
			IAxis axisX, IAxis axisY,
			double fromX, double fromY, double fromZoom, double fromDX, double fromDY, 
			out double toX, out double toY, double toZoom, double toDX, double toDY)
		{
			// Independent has no defined relation to the other units, so converting either from it
			// or to it throws.
			if (fromUnit == ChartUnit.Independent)
				throw new ArgumentException("Конвертирование из ChartUnit.Independent не поддерживается", "fromUnit");
			if (toUnit == ChartUnit.Independent)
				throw new ArgumentException("Конвертирование в ChartUnit.Independent не поддерживается", "toUnit");

			// The outputs start as the input, so a same-unit pair, or any pair the switches do not
			// list, returns the coordinates unchanged.
			toX = fromX;
			toY = fromY;
			switch (fromUnit)
			{
				case ChartUnit.Source:
					switch (toUnit)
					{
						case ChartUnit.Source:
							{
								break;
							}
						case ChartUnit.Chart100:
							{
								toX = axisX.ValueToChart(fromX);
								toY = axisY.ValueToChart(fromY);
								break;
							}
						case ChartUnit.ZoomedChart:
							{
								toX = axisX.ValueToChart(fromX) * toZoom;
								toY = axisY.ValueToChart(fromY) * toZoom;
								break;
							}
						case ChartUnit.Panel:
							{
								toX = axisX.ValueToChart(fromX) * toZoom - toDX;
								toY = axisY.ValueToChart(fromY) * toZoom - toDY;
								break;
							}
					}
					break;
				case ChartUnit.Chart100:
					switch (toUnit)
					{
						case ChartUnit.Source:
							{
								toX = axisX.ValueFromChart(fromX);
								toY = axisY.ValueFromChart(fromY);
								break;
							}
						case ChartUnit.Chart100:
							{
								break;
							}
						case ChartUnit.ZoomedChart:
							{
								toX = fromX * toZoom;
								toY = fromY * toZoom;
								break;
							}
						case ChartUnit.Panel:
							{
								toX = fromX * toZoom - toDX;
								toY = fromY * toZoom - toDY;
								break;
							}
					}
					break;
				case ChartUnit.ZoomedChart:
					switch (toUnit)
					{
						case ChartUnit.Source:
							{
								toX = axisX.ValueFromChart(fromX / fromZoom);
								toY = axisY.ValueFromChart(fromY / fromZoom);
								break;
							}
						case ChartUnit.Chart100:
							{
								toX = fromX / fromZoom;
								toY = fromY / fromZoom;
								break;
							}
						case ChartUnit.ZoomedChart:
							{
								toX = fromX / fromZoom * toZoom;
								toY = fromY / fromZoom * toZoom;
								break;
							}
						case ChartUnit.Panel:
							{
								toX = fromX / fromZoom * toZoom - toDX;
								toY = fromY / fromZoom * toZoom - toDY;
								break;
							}
					}
					break;
				case ChartUnit.Panel:
					switch (toUnit)
					{
						case ChartUnit.Source:
							{
								// The offset is added back and the result is divided by the panel
								// zoom to recover Chart100 before the axis maps it back. Example:
								// Panel 40 with dx 10 and zoom 2 gives (40 + 10) / 2 = 25, which
								// maps to Source 2.5.
								toX = axisX.ValueFromChart((fromX + fromDX) / fromZoom);
								toY = axisY.ValueFromChart((fromY + fromDY) / fromZoom);
								break;
							}
						case ChartUnit.Chart100:
							{
								toX = (fromX + fromDX) / fromZoom;
								toY = (fromY + fromDY) / fromZoom;
								break;
							}
						case ChartUnit.ZoomedChart:
							{
								toX = (fromX + fromDX) / fromZoom * toZoom;
								toY = (fromY + fromDY) / fromZoom * toZoom;
								break;
							}
						case ChartUnit.Panel:
							{
								toX = (fromX + fromDX) / fromZoom * toZoom - toDX;
								toY = (fromY + fromDY) / fromZoom * toZoom - toDY;
								break;
							}
					}
					break;
			}
		}

		public Point GetPoint()
		{
			// The int cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
			return new Point((int)_x, (int)_y);
		}

		public PointF GetPointF()
		{
			return new PointF((float)_x, (float)_y);
		}

		public PointD GetPointD()
		{
			return new PointD(_x, _y);
		}

		public override string ToString()
		{
			return string.Format("[{0}; {1}]", _x, _y);
		}

		/// <summary>
		/// The copy is built through the constructor, so zoom and offsets survive only for the
		/// units that constructor keeps them for.
		/// </summary>
		public ChartPoint Clone()
		{
			return new ChartPoint(_unit, _x, _y, _zoom, _dx, _dy);
		}
	}
}

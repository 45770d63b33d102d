/*
 * Builds chart points and rectangles in a given coordinate unit and converts them between units
 * for one chart. Panel values take the chart's zoom and use the buffer area's minimum corner as
 * offsets. ZoomedChart values take only the zoom, and other units get zoom 1 with no offset.
 * Rectangle conversion converts each corner through the point Convert.
 */
using System;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;

namespace Chart
{
	/// <summary>
	/// Методы расширения для элементов графика.
	/// </summary>
	public static class ChartExtensions
	{
		/// <summary>
		/// Converts a point to toUnit, using the chart's own axes when axisX or axisY is null. The
		/// result always carries the chart's current zoom and buffer offsets, whatever the target
		/// unit.
		/// </summary>
		public static ChartPoint Convert(this IChart chart, ChartUnit toUnit, ChartPoint point, IAxis axisX = null, IAxis axisY = null)
		{
			if (ReferenceEquals(null, point))
				throw new ArgumentNullException(@"point");
			if (point.Unit == ChartUnit.Independent)
				throw new ArgumentException(@"Конвертирование из ChartUnit.Independent не поддерживается", @"point.Unit");
			if (toUnit == ChartUnit.Independent)
				throw new ArgumentException(@"Конвертирование в ChartUnit.Independent не поддерживается", @"toUnit");
			if (ReferenceEquals(null, axisX))
				axisX = chart.AxisX;
			if (ReferenceEquals(null, axisY))
				axisY = chart.AxisY;
			// The offsets stay 0 when the chart has no buffer area.
			var nullPoint = 0.0;
			var bufferZero = 0.0;
			var buffer = chart.GetBufferArea();
			if (!ReferenceEquals(null, buffer))
			{
				nullPoint = buffer.Min.X;
				bufferZero = buffer.Min.Y;
			}
			double outputX, outputY;
			ChartPoint.Convert(point.Unit, toUnit, axisX, axisY, point.X, point.Y, point.Zoom, point.DX, point.DY, out outputX, out outputY, chart.Zoom, nullPoint, bufferZero);
			return new ChartPoint(toUnit, outputX, outputY, chart.Zoom, nullPoint, bufferZero);
		}
		/// <summary>
		/// Converts the rectangle corner by corner, so both corners must share a zoom.
		/// </summary>
		public static ChartRectangle Convert(this IChart chart, ChartUnit unit, ChartRectangle rec)
		{
			return GetChartRectangle(chart, unit, rec.Min, rec.Max);
		}
		public static ChartPoint GetChartPoint(this IChart chart, ChartUnit unit, double x, double y)
		{
			switch (unit)
			{
				// Panel (buffer) coordinates are offset by the buffer area's minimum corner. For example,
				// a buffer starting at (10, 20) gives DX = 10 and DY = 20.
				case ChartUnit.Panel:
					var nullPoint = 0.0;
					var bufferZero = 0.0;
					var buffer = chart.GetBufferArea();
					if (!ReferenceEquals(null, buffer))
					{
						nullPoint = buffer.Min.X;
						bufferZero = buffer.Min.Y;
					}
					return new ChartPoint(unit, x, y, chart.Zoom, nullPoint, bufferZero);
				case ChartUnit.ZoomedChart:
					return new ChartPoint(unit, x, y, chart.Zoom, 0, 0);
				// Chart100 ignores zoom and offsets, so it gets zoom 1 and no shift.
				case ChartUnit.Chart100:
				default:
					return new ChartPoint(unit, x, y, 1, 0, 0);
			}
		}
		/// <summary>
		/// Applies GetChartPoint's per-unit choice of zoom and offsets to a whole rectangle.
		/// </summary>
		public static ChartRectangle GetChartRectangle(this IChart chart, ChartUnit unit, double minX, double minY, double maxX, double maxY)
		{
			switch (unit)
			{
				case ChartUnit.Panel:
					var nullPoint = 0.0;
					var bufferZero = 0.0;
					var buffer = chart.GetBufferArea();
					if (!ReferenceEquals(null, buffer))
					{
						nullPoint = buffer.Min.X;
						bufferZero = buffer.Min.Y;
					}
					return new ChartRectangle(unit, minX, minY, maxX, maxY, chart.Zoom, nullPoint, bufferZero);
				case ChartUnit.ZoomedChart:
					return new ChartRectangle(unit, minX, minY, maxX, maxY, chart.Zoom, 0, 0);
				case ChartUnit.Chart100:
				default:
					return new ChartRectangle(unit, minX, minY, maxX, maxY, 1, 0, 0);
			}
		}
		public static ChartRectangle GetChartRectangle(this IChart chart, ChartUnit unit, ChartPoint min, ChartPoint max)
		{
			if (ReferenceEquals(null, min))
				throw new ArgumentNullException(@"min");
			if (ReferenceEquals(null, max))
				throw new ArgumentNullException(@"max");
			// The rectangle keeps only one zoom, so corners with different zooms are refused.
			if (!min.Zoom.Equals(max.Zoom))
				throw new ArgumentException(@"min.Zoom != max.Zoom");
			// A corner already in the target unit is reused unchanged. Any other corner goes
			// through Convert with the chart's axes, which throws if that corner's unit or the
			// target is Independent.
			var minConv = unit == min.Unit ? min : Convert(chart, unit, min);
			var maxConv = unit == max.Unit ? max : Convert(chart, unit, max);
			// Zoom and offsets come from the min corner only.
			return new ChartRectangle(unit, minConv.X, minConv.Y, maxConv.X, maxConv.Y, minConv.Zoom, minConv.DX, minConv.DY);
		}
	}

}

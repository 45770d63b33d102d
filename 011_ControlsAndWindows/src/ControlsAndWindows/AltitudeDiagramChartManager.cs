/*
 * Draws a flight's altitude profile. Setting Data to a Flight (anything else clears it) updates
 * the tool window header and rebuilds the chart. UpdateChart keeps only the plan points with a set
 * AccurateTime. It scales elapsed minutes to the chart width and altitude to its height inside a
 * 10-unit margin. It then replaces all visualizers with two axis lines plus one line per
 * consecutive pair of points. Source and chart bounds are both set to the control size, so the
 * computed coordinates map one to one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using BaseCommonLibrary;
using Chart.OpenGL;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// Профиль полёта: высота по точкам плана во времени (ломаная по точкам плана, по оси X - время
	/// от первой точки, по оси Y - высота), с осями по нижнему и левому краю.
	/// </summary>
	public class AltitudeDiagramChartManager : ChartDiagramManager
	{
		private Flight _flight;

		private LineStyle _profileStyle;
		private LineStyle _axisStyle;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override object Data
		{
			get { return _flight; }
			set
			{
				// Значение, не являющееся полётом, очищает диаграмму
				_flight = value as Flight;
				UpdateToolWindowHeader();
				UpdateChart();
			}
		}

		protected override void UpdateToolWindowHeader()
		{
			if (ReferenceEquals(null, _toolWindow))
				return;

			_toolWindow.ImageKey = "chart_line.png";
			_toolWindow.Header = ReferenceEquals(null, _flight) ? "Профиль полета" : "Профиль полета " + _flight.Number;
		}

		protected override void InitializeChart()
		{
			_chart.BackColor = Color.White;
			_chart.ShowHints = false;
			InitializeStyles();
		}

		protected override void InitializeStyles()
		{
			_profileStyle = new LineStyle(10, new PenInfo(Color.Blue));
			_axisStyle = new LineStyle(5, new PenInfo(Color.Black));
		}

		public override void UpdateChart(bool async = false, bool updateBounds = true)
		{
			// Returns before the chart exists or is initialized, leaving any earlier visualizers
			// in place.
			if (ReferenceEquals(null, _chart) || !_chart.Initialized)
				return;

			try
			{
				_chart.RemoveAllVisualizers();

				List<FlightPoint> points = new List<FlightPoint>();
				if (!ReferenceEquals(null, _flight) && !ReferenceEquals(null, _flight.FlightPlan))
					foreach (FlightPoint point in _flight.FlightPlan.Points)
						if (point.AccurateTime != DateTime.MinValue)
							points.Add(point);

				// Visualizers were already removed above, so with fewer than two timed points the
				// chart is refreshed empty.
				if (points.Count < 2)
				{
					_chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
					return;
				}

				// Sizes below 100 are raised to 100 so the drawing area inside the two margins
				// stays positive.
				double chartXSize = Math.Max(_chart.Width, 100);
				double chartYSize = Math.Max(_chart.Height, 100);
				double margin = 10;

				DateTime begin = points[0].AccurateTime;
				// Both start at 1 so the divisions in toChart never divide by zero, for example
				// when all points share one time or every altitude is zero.
				double totalMinutes = 1, maxAltitude = 1;
				foreach (FlightPoint point in points)
				{
					totalMinutes = Math.Max(totalMinutes, (point.AccurateTime - begin).TotalMinutes);
					maxAltitude = Math.Max(maxAltitude, point.Altitude);
				}

				// Example: for a 400 x 300 chart, 120 total minutes and a maximum altitude of
				// 10000, a point at 60 minutes and 5000 maps to x = 10 + 0.5 × 380 = 200 and y =
				// 10 + 0.5 × 280 = 150.
				Func<FlightPoint, ChartPoint> toChart = p => new ChartPoint(ChartUnit.Source,
					margin + (p.AccurateTime - begin).TotalMinutes / totalMinutes * (chartXSize - 2 * margin),
					margin + p.Altitude / maxAltitude * (chartYSize - 2 * margin), 1.0);

				List<Visualizer> visualizers = new List<Visualizer>();

				// оси
				visualizers.Add(CreateLine(new ChartPoint(ChartUnit.Source, margin, margin, 1.0),
					new ChartPoint(ChartUnit.Source, chartXSize - margin, margin, 1.0), _axisStyle));
				visualizers.Add(CreateLine(new ChartPoint(ChartUnit.Source, margin, margin, 1.0),
					new ChartPoint(ChartUnit.Source, margin, chartYSize - margin, 1.0), _axisStyle));

				// профиль
				for (int i = 1; i < points.Count; i++)
					visualizers.Add(CreateLine(toChart(points[i - 1]), toChart(points[i]), _profileStyle));

				_chart.BeginUpdate();
				_chart.SetSourceAndChartBounds(new Bounds(0, 0, chartXSize, chartYSize), new Bounds(0, 0, chartXSize, chartYSize));

				visualizers.ForEach(v => { v.SetChart(_chart, false, false, false); });
				visualizers.ForEach(v => { v.Refresh(); });
				_chart.AddRange(visualizers);

				_chart.EndUpdate(false);
				_chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
			}
			catch (Exception exc)
			{
				// Exceptions are logged and swallowed, so callers of UpdateChart never see a
				// failed rebuild.
				Utils.Log.Add(exc);
			}
		}

		private static LineVisualizer CreateLine(ChartPoint point1, ChartPoint point2, LineStyle style)
		{
			LineVisualizer lv = new LineVisualizer();
			lv.BeginUpdate();
			{
				lv.IsBackground = false;
				lv.Point1 = point1;
				lv.Point2 = point2;
				lv.Style = style;
			}
			lv.EndUpdate(false);
			return lv;
		}
	}//public class AltitudeDiagramChartManager
}

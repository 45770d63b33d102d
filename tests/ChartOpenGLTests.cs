using System.Drawing;
using System.Windows.Forms;
using BaseCommonLibrary;
using Chart.OpenGL;
using Xunit;

namespace Tests
{
	public class ChartOpenGLTests
	{
		private static OpenGLChart NewChart()
		{
			var chart = new OpenGLChart { Size = new Size(400, 300) };
			// Source 0..100 maps onto chart 0..1000; the Y axis grows upward in source values.
			chart.SetSourceAndChartBounds(new Bounds(0, 0, 100, 100), new Bounds(0, 0, 1000, 1000));
			return chart;
		}

		// Job: zoom keeps the view centre and the unit conversions follow axes, zoom and scroll.
		[Fact]
		public void ZoomKeepsCentreAndConvertsUnits()
		{
			using (var chart = NewChart())
			{
				chart.SetViewArea(new ChartPoint(ChartUnit.Source, 50, 50), ChangeShowBoundsReason.Manual, true);
				var view = chart.GetViewArea();
				chart.Zoom = 2;
				var centre = chart.Convert(ChartUnit.Panel, new ChartPoint(ChartUnit.Source, 50, 50));
				Assert.Equal(view.Width / 2, centre.X, 6);
				Assert.Equal(view.Height / 2, centre.Y, 6);
				// 10 source units = 100 chart units = 200 pixels at zoom 2; up in source is up on screen.
				var right = chart.Convert(ChartUnit.Panel, new ChartPoint(ChartUnit.Source, 60, 50));
				var up = chart.Convert(ChartUnit.Panel, new ChartPoint(ChartUnit.Source, 50, 60));
				Assert.Equal(centre.X + 200, right.X, 6);
				Assert.Equal(centre.Y - 200, up.Y, 6);
				var back = chart.Convert(ChartUnit.Source, right);
				Assert.Equal(60, back.X, 6);
				Assert.Equal(50, back.Y, 6);
			}
		}

		// Job: hit test returns the items under a point, the active point above the background
		// polygon found through the layer grid.
		[Fact]
		public void HitTestFindsActiveAboveBackground()
		{
			using (var chart = NewChart())
			{
				var polygon = new PolylineVisualizer(new[] { new PointF(100, 100), new PointF(500, 100), new PointF(500, 500), new PointF(100, 500), new PointF(100, 100) })
				{ Style = new PolylineStyle(1, new PenInfo(Color.Navy), new BrushInfo(Color.Blue)), CanBePolygon = true };
				polygon.SetPointsUnits(ChartUnit.Chart100);
				polygon.SetIsBackground(true);
				var point = new PointVisualizer { Style = new PointStyle(5, new PenInfo(Color.Black), new BrushInfo(Color.Red)), Point = new ChartPoint(ChartUnit.Chart100, 300, 300), Size = new SizeF(10, 10) };
				polygon.SetChart(chart, false);
				point.SetChart(chart, false);
				chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);

				Assert.Equal(new Visualizer[] { point, polygon }, chart.GetVisualizers(300, 300));
				Assert.Equal(new Visualizer[] { polygon }, chart.GetVisualizers(150, 450));
				Assert.Empty(chart.GetVisualizers(700, 700));
			}
		}

		// At zoom 0.5 a 10-pixel marker covers 20 chart units, so a point 8 units from its centre
		// is on it (the quick reject by Bounds must not drop it).
		[Fact]
		public void HitTestCoversMarkerAtSmallZoom()
		{
			using (var chart = NewChart())
			{
				chart.Zoom = 0.5;
				var point = new PointVisualizer { Style = new PointStyle(5, new PenInfo(Color.Black), new BrushInfo(Color.Red)), Point = new ChartPoint(ChartUnit.Chart100, 300, 300), Size = new SizeF(10, 10) };
				point.SetChart(chart, false);

				Assert.Equal(new Visualizer[] { point }, chart.GetVisualizers(308, 300));
			}
		}

		// Job: the control draws its visualizers with OpenGL (Mesa under Xvfb).
		[Fact]
		public void DrawsVisualizersIntoTheWindow()
		{
			using (var form = new Form { Width = 400, Height = 300 })
			{
				var point = new PointVisualizer { Style = new PointStyle(5, new PenInfo(Color.Red), new BrushInfo(Color.Red)), Point = new ChartPoint(ChartUnit.Source, 50, 50), Size = new SizeF(30, 30) };
				var caption = new CaptionVisualizer { Style = new CaptionStyle(6, new FontInfo(new Font(FontFamily.GenericSansSerif, 10f)), new BrushInfo(Color.Black), new BrushInfo(Color.Yellow), new PenInfo(Color.Black)), Point = new ChartPoint(ChartUnit.Source, 50, 50), Text = "Текст", Shift = new ChartPoint(ChartUnit.Independent, 40, 40) };
				var chart = ShowChart(form, point, caption);
				for (int i = 0; i < 20; i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(20);
				}
				chart.Refresh();

				// What reached the screen: the red marker at the view centre, white background at a corner.
				var view = chart.GetViewArea();
				var surface = chart.Controls[0];
				Assert.Equal(Color.Red.ToArgb(), ScreenPixel(surface, (int)view.Width / 2, (int)view.Height / 2).ToArgb());
				Assert.Equal(Color.White.ToArgb(), ScreenPixel(surface, 2, 2).ToArgb());
			}
		}

		// A polyline whose points are all removed (a flight route whose plan is gone) is no longer drawn.
		[Fact]
		public void EmptiedPolylineIsNoLongerDrawn()
		{
			using (var form = new Form { Width = 400, Height = 300 })
			{
				var line = new PolylineVisualizer(new[] { new PointF(0, 50), new PointF(100, 50) }) { Style = new PolylineStyle(1, new PenInfo(Color.Red, 9), new BrushInfo(Color.Red)) };
				var chart = ShowLine(form, line);
				Assert.Equal(Color.Red.ToArgb(), CentrePixel(chart));

				line.Points.Clear();
				WindowHarness.Pump();
				Assert.Equal(Color.White.ToArgb(), CentrePixel(chart));
			}
		}

		// A polyline given a line style is drawn with the style's pen.
		[Fact]
		public void PolylineWithLineStyleIsDrawn()
		{
			using (var form = new Form { Width = 400, Height = 300 })
			{
				var line = new PolylineVisualizer(new[] { new PointF(0, 50), new PointF(100, 50) });
				line.SetStyle(new LineStyle(1, new PenInfo(Color.Red, 9)));
				Assert.Equal(Color.Red.ToArgb(), CentrePixel(ShowLine(form, line)));
			}
		}

		// The chart with the line across its centre (source units) shown and painted.
		private static OpenGLChart ShowLine(Form form, PolylineVisualizer line)
		{
			line.SetPointsUnits(ChartUnit.Source);
			var chart = ShowChart(form, line);
			chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
			WindowHarness.Pump();
			return chart;
		}

		// The colour on screen at the centre of the chart's view.
		private static int CentrePixel(OpenGLChart chart)
		{
			var view = chart.GetViewArea();
			return ScreenPixel(chart.Controls[0], (int)view.Width / 2, (int)view.Height / 2).ToArgb();
		}

		// A chart filling the shown form, source 0..100 on chart 0..100, with the visualizers on it and the view at (50, 50).
		private static OpenGLChart ShowChart(Form form, params Visualizer[] visualizers)
		{
			var chart = new OpenGLChart { Dock = DockStyle.Fill, BackColor = Color.White };
			form.Controls.Add(chart);
			chart.SetSourceAndChartBounds(new Bounds(0, 0, 100, 100), new Bounds(0, 0, 100, 100));
			foreach (var visualizer in visualizers)
				visualizer.SetChart(chart, false);
			form.Show();
			chart.Initialize();
			chart.SetViewArea(new ChartPoint(ChartUnit.Source, 50, 50), ChangeShowBoundsReason.Manual, true);
			return chart;
		}

		private static Color ScreenPixel(Control control, int x, int y)
		{
			var p = control.PointToScreen(new Point(x, y));
			using (var bmp = new Bitmap(1, 1))
			{
				using (var g = Graphics.FromImage(bmp))
				{
					g.CopyFromScreen(p, Point.Empty, new Size(1, 1));
				}
				return bmp.GetPixel(0, 0);
			}
		}
	}
}

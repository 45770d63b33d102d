using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using BaseCommonLibrary;
using Chart.OpenGL;
using Visualization.OpenGL;
using Xunit;
using ZENDALOR;

namespace Tests
{
	[Collection("Map")]
	public class VisualizationTests
	{
		static VisualizationTests()
		{
			if (ReferenceEquals(null, Utils.Settings))
				Utils.Settings = new BaseApplicationSettings();
			if (ReferenceEquals(null, Utils.Settings.UserSettings))
				Utils.Settings.UserSettings = new UserSettings();
		}

		static AirspaceVolume Volume(string code, VolumeType type, params double[] latLon)
		{
			var v = new AirspaceVolume { Code = code, Type = type };
			for (int i = 0; i < latLon.Length; i += 2)
				v.Border.Add(Coordinate.FromGeographical(latLon[i], latLon[i + 1]));
			return v;
		}

		// The map chart as the map window makes it: an OpenGL chart docked in a shown form, its fonts, a manager over the map.
		static MapChartManager ChartIn(System.Windows.Forms.Form form, Map map, GisMap gis)
		{
			var chart = new OpenGLChart { Dock = System.Windows.Forms.DockStyle.Fill };
			form.Controls.Add(chart);
			form.Show();
			System.Windows.Forms.Application.DoEvents();
			chart.Initialize();
			chart.CreateAllFonts(MapChartStyle.MapChart.GetRequiredFonts());
			var mgr = new MapChartManager { Chart = chart, Map = map, GisMap = gis };
			mgr.UpdateChart(false);
			return mgr;
		}

		// Job: the map style is written as a binary *.mapstyle file and read back with the GIS and
		// airway styles (the classes written for 023) intact.
		[Fact]
		public void MapStyleFileKeepsGisAndAirwayStyles()
		{
			var style = new MapChartStyle();
			style.Reset();
			string file = Path.Combine(Path.GetTempPath(), "VisualizationTests_" + Guid.NewGuid().ToString("N") + ".mapstyle");
			style.PathToFile = file;
			style.Save();

			MapChartStyle loaded;
			using (Stream s = File.OpenRead(file))
				loaded = (MapChartStyle)new BinaryFormatter().Deserialize(s);

			Assert.Equal(style.Gis.Railroad.ForegroundPen.Color, loaded.Gis.Railroad.ForegroundPen.Color);
			Assert.Equal(Color.Transparent.ToArgb(), loaded.Gis.Railroad.FillBrush.Color.ToArgb());
			Assert.Equal(style.Gis.Lake.FillBrush.Color, loaded.Gis.Lake.FillBrush.Color);
			Assert.Equal(style.Airways.Airway.ClosedPen.Color, loaded.Airways.Airway.ClosedPen.Color);
			Assert.Equal(style.Airways.Airway.CaptionStyle.MinZoom, loaded.Airways.Airway.CaptionStyle.MinZoom);
			Assert.Equal(style.Airways.Airway.ZIndex + 1, loaded.Airways.Airway.CaptionStyle.ZIndex);
		}

		// Job: a highlight pen saved with the map style is the one the map highlights with after a
		// restart (a new process: PenInfo.Highlight back at its default).
		[Fact]
		public void SavedHighlightPenIsUsedAfterRestart()
		{
			MapChartStyle current = MapChartStyle.MapChart;
			var styles = new List<MapChartStyle>(MapChartStyle.Styles);
			var style = new MapChartStyle { Name = "VisualizationTests_" + Guid.NewGuid().ToString("N"), IsDefault = true };
			style.Another.HighlightBrush = new PenInfo(Color.Red, 7);
			style.Save();
			try
			{
				PenInfo.Highlight = new PenInfo(Color.Black, 4);
				MapChartStyle.Styles.Clear();
				MapChartStyle.LoadStyles();
				Assert.Equal(style.Name, MapChartStyle.MapChart.Name);
				Assert.Equal(Color.Red.ToArgb(), PenInfo.Highlight.Color.ToArgb());
				Assert.Equal(7, PenInfo.Highlight.Width);
			}
			finally
			{
				File.Delete(Path.Combine(VisualStyle.GetStylesFolder(), style.Name + ".mapstyle"));
				MapChartStyle.Styles.Clear();
				MapChartStyle.Styles.AddRange(styles);
				MapChartStyle.MapChart = current;
			}
		}

		// Job: a wind mark (021's U and V, m/s) is an arrow the way the wind blows: U to the east, V
		// to the north, up the screen; 30 m/s is 70 px.
		[Fact]
		public void WindMarkPointsDownwind()
		{
			using (var chart = new OpenGLChart { Size = new Size(400, 300) })
			{
				chart.SetSourceAndChartBounds(new Bounds(0, 0, 400, 300), new Bounds(0, 0, 400, 300));
				var v = new MeteoCellDataVisualizer();
				v.SetChart(chart, false);
				v.MeteoCell = Tuple.Create(new Coordinate(100, 100), new Meteo.BaseMeteoCell(6, 15));
				v.Refresh(false);
				Assert.Equal(100 + 14, v.Points[1].X, 3);
				Assert.Equal(300 - 100 - 35, v.Points[1].Y, 3);
			}
		}

		// Job: a restricted zone is drawn with its open style, and switches to the closed style when
		// its working time range closes it; UpdateRestriction reports the change once.
		[Fact]
		public void VolumeSwitchesToClosedStyleWhenItCloses()
		{
			DateTime now = DateTime.UtcNow;
			var zone = Volume("ЗОНА1", VolumeType.RestrictedZone, 54, 36, 58, 36, 58, 40, 54, 40);
			zone.WorkingTimeRange = new TimeRange { Kind = TimeRangeKind.Once, Begin = now.AddHours(1), End = now.AddHours(2), IntervalOfClosing = true };

			var v = new AirspaceVolumeVisualizer();
			v.SetAirspaceVolume(zone);
			Assert.False(v.UpdateRestriction(now));
			Assert.Same(MapChartStyle.MapChart.Volumes.RestrictedZone.OpenStyle, v.Style);
			Assert.Equal(VolumeType.RestrictedZone.ToString(), v.GroupName);

			Assert.True(v.UpdateRestriction(now.AddMinutes(90)));
			Assert.Same(MapChartStyle.MapChart.Volumes.RestrictedZone.ClosedStyle, v.Style);
			Assert.False(v.UpdateRestriction(now.AddMinutes(91)));
		}

		// Job: a volume's border becomes a closed polygon, and a circular volume a closed ring of
		// points at its radius.
		[Fact]
		public void VolumeBorderAndCircleBecomeClosedRings()
		{
			var zone = Volume("ЗОНА2", VolumeType.Sector, 54, 36, 58, 36, 58, 40);
			var v = new AirspaceVolumeVisualizer { AirspaceVolume = zone };
			v.Refresh(false);
			Assert.Equal(4, v.Points.Count);
			Assert.Equal(v.Points[0], v.Points[3]);
			Assert.True(v.CanBePolygon);

			var circle = new AirspaceVolume { Code = "КРУГ", Type = VolumeType.AirportSpace };
			circle.Center = new Coordinate(100, 200);
			circle.ShapeType = VolumeShapeType.Circle;
			circle.Radius = 50;
			var c = new AirspaceVolumeVisualizer { AirspaceVolume = circle };
			c.Refresh(false);
			Assert.True(c.Points.Count > 8);
			Assert.Equal(c.Points[0], c.Points[c.Points.Count - 1]);
			Assert.All(c.Points, p => Assert.InRange(Math.Sqrt((p.X - 100) * (p.X - 100) + (p.Y - 200) * (p.Y - 200)), 49.9, 50.1));
		}

		// Job: a GIS object is drawn by its type's style: a closed list is a filled polygon, an open
		// one a line; it joins the layer named by its type's attachment.
		[Fact]
		public void GisObjectTakesItsTypesStyleAndShape()
		{
			var lake = new GisMapObject { Type = GisMapObjectType.Lake };
			lake.List.AddRange(new float[] { 0, 0, 10, 0, 10, 10, 0, 10, 0, 0 });
			var lv = new MapObjectVisualizer { MapObject = lake };
			lv.Refresh(false);
			Assert.Same(MapChartStyle.MapChart.Gis.Lake, lv.Style);
			Assert.True(lv.CanBePolygon);
			Assert.Equal(5, lv.Points.Count);
			Assert.Equal("Озера", lv.GroupName);

			var rail = new GisMapObject { Type = GisMapObjectType.Railroad };
			rail.List.AddRange(new float[] { 0, 0, 5, 5, 10, 5 });
			var rv = new MapObjectVisualizer { MapObject = rail };
			rv.Refresh(false);
			Assert.False(rv.CanBePolygon);
			Assert.NotEqual(0, rv.Style.ForegroundPen.Color.A);
			Assert.Equal("Дороги", rv.GroupName);
		}
			// Job: MapChartManager builds the map chart over a small map on an OpenGLChart in a shown
		// window: a visualizer per point, airway, volume and GIS object; selecting the volume lays a
		// selected copy over it until it is unselected.
		[Fact]
		public void ManagerDrawsSmallMapAndSelectsVolume()
		{
			Utils.Settings.ControlArea = "ББ2";
			var map = new Map();
			Map.Current = map;
			Manager.Map = map;
			MapPoint a = new MapPoint(Coordinate.FromGeographical(55, 37)) { Code = "АА1", Type = FacilityType.PDZ };
			MapPoint b = new MapPoint(Coordinate.FromGeographical(56, 38)) { Code = "ББ2", Type = FacilityType.Airport };
			map.Points.AddRange(new[] { a, b });
			var aw = new Airway { Code = "А1", Name = "А1" };
			aw.Points.Add(a); aw.Points.Add(b);
			map.Airways.Add(aw);
			var zone = Volume("ЗОНА3", VolumeType.Sector, 54.5, 38.5, 56.5, 38.5, 56.5, 41, 54.5, 41);
			map.Volumes.Add(zone);
			var gis = new GisMap();
			var lake = new GisMapObject { Type = GisMapObjectType.Lake };
			foreach (var ll in new[] { 56.6, 36.6, 57.2, 36.8, 57.0, 37.6, 56.6, 36.6 }.Select((v, i) => new { v, i }).GroupBy(x => x.i / 2, x => x.v))
			{
				var c = Coordinate.FromGeographical(ll.First(), ll.Last());
				lake.List.Add((float)c.X); lake.List.Add((float)c.Y);
			}
			gis.Objects.Add(lake);

			using (var form = new System.Windows.Forms.Form { Width = 600, Height = 500 })
			{
				var mgr = ChartIn(form, map, gis);
				var chart = mgr.Chart;

				Assert.Equal(2, chart.Visualizers.OfType<MapPointVisualizer>().Count());
				Assert.Same(aw, Assert.Single(chart.Visualizers.OfType<AirwayVisualizer>()).Airway);
				var vv = Assert.Single(chart.Visualizers.OfType<AirspaceVolumeVisualizer>());
				Assert.Same(zone, vv.AirspaceVolume);
				Assert.Same(lake, Assert.Single(chart.Visualizers.OfType<MapObjectVisualizer>()).MapObject);

				// The selected volume gets a foreground copy in the Select state over the background one.
				SelectObjectinfo info = mgr.SelectObject(zone, this, false);
				var sel = Assert.IsType<AirspaceVolumeVisualizer>(Assert.Single(info.AppendedVisualizers));
				Assert.Same(zone, sel.AirspaceVolume);
				Assert.Equal(VisualizerShowState.Select, sel.ShowState);
				Assert.Contains(sel, chart.Visualizers);
				mgr.UnSelectObject(zone, this);
				Assert.DoesNotContain(sel, chart.Visualizers);
			}
		}
			// Job: a flight with a plan, once in FlightManager's lists, gets its spot and route from
		// MapChartManager; selecting the flight selects its route; point captions
		// (children built after the point joined the chart) reach the chart with their owners.
		[Fact]
		public void ManagerDrawsFlightRouteAndSelectsIt()
		{
			// The runner's folder has no Images/: the spot's marks are loaded by name.
			foreach (var mark in new[] { "BluePlaneMark.png", "OrangePlaneMark.png", "RedPlaneMark.png" })
				if (!Resources.AllImages.ContainsKey(mark)) Resources.AllImages.Add(mark, new Bitmap(8, 8));
			Utils.Settings.ControlArea = "ББ2";
			var map = new Map();
			Map.Current = map;
			Manager.Map = map;
			MapPoint a = new MapPoint(Coordinate.FromGeographical(55, 37)) { Code = "АА1", Type = FacilityType.PDZ };
			MapPoint b = new MapPoint(Coordinate.FromGeographical(56, 38)) { Code = "ББ2", Type = FacilityType.Airport };
			map.Points.AddRange(new[] { a, b });
			var flight = new Flight { Number = "АФЛ101" };
			var mid = Coordinate.FromGeographical(55, 39);
			var pts = new[] { new Coordinate(b), mid, new Coordinate(a) };
			for (int i = 0; i < pts.Length; i++)
				flight.FlightPlan.Points.Add(new FlightPoint(pts[i]) { Time = DateTime.UtcNow.AddMinutes(30 * i), OffTime = DateTime.UtcNow.AddMinutes(30 * i), Altitude = 9100 });

			using (var form = new System.Windows.Forms.Form { Width = 600, Height = 500 })
			{
				var mgr = ChartIn(form, map, new GisMap());
				var chart = mgr.Chart;
				try
				{
					FlightManager.Flights.Add(flight);
					FlightManager.SelectedFlights.Add(flight);

					var pv = chart.Visualizers.OfType<MapPointVisualizer>().First(v => ReferenceEquals(v.MapPoint, b));
					Assert.Contains(pv.Childs.OfType<CaptionVisualizer>().Single(), chart.Visualizers);
					// Other tests may leave flights in FlightManager's static lists: look ours up.
					Assert.Single(mgr.FlightSpotsVisualizers, v => ReferenceEquals(v.Flight, flight));
					var route = Assert.Single(mgr.SelectedFlightRouteVisualizers, v => ReferenceEquals(v.Flight, flight));
					Assert.Equal(3, route.Points.Count);
					Assert.Contains(route, chart.Visualizers);

					SelectObjectinfo info = mgr.SelectObject(flight, this, false);
					Assert.Contains(route, info.ActiveVisualizers);
					Assert.Equal(VisualizerShowState.Select, route.ShowState);
				}
				finally
				{
					FlightManager.SelectedFlights.Remove(flight);
					FlightManager.Flights.Remove(flight);
				}
			}
		}

		// A route whose flight is taken away takes its arrows and point captions off the chart.
		[Fact]
		public void RouteWithoutFlightLeavesNoArrowsOrCaptions()
		{
			var flight = new Flight { Number = "АФЛ102" };
			foreach (var c in new[] { Coordinate.FromGeographical(55, 37), Coordinate.FromGeographical(56, 38) })
				flight.FlightPlan.Points.Add(new FlightPoint(c) { Time = DateTime.UtcNow, OffTime = DateTime.UtcNow, Altitude = 9100 });
			using (var chart = new OpenGLChart { Size = new Size(400, 300) })
			{
				chart.SetSourceAndChartBounds(new Bounds(-1e4, -1e4, 1e4, 1e4), new Bounds(0, 0, 1e5, 1e5));
				var route = new FlightRouteVisualizer { Flight = flight };
				route.SetChart(chart, false);
				Assert.Contains(chart.Visualizers, v => v is SmallTriangleVisualizer && ReferenceEquals(v.Owner, route));
				Assert.Contains(chart.Visualizers, v => v is CaptionVisualizer && ReferenceEquals(v.Owner, route));

				route.Flight = null;
				Assert.DoesNotContain(chart.Visualizers, v => ReferenceEquals(v.Owner, route));
			}
		}

		// Removing a zone from the map drops the zone's own visualizer; the border-strip volume
		// drawn in the same list keeps its one.
		[Fact]
		public void RemovedZoneTakesOnlyItsOwnVisualizer()
		{
			Utils.Settings.ControlArea = "ДД8";
			var map = new Map();
			Map.Current = map;
			Manager.Map = map;
			map.Points.Add(new MapPoint(Coordinate.FromGeographical(55.5, 38.5)) { Code = "ДД8", Type = FacilityType.PDZ });
			var kept = Volume("ЗОНА8", VolumeType.Sector, 55, 38, 56, 38, 56, 39, 55, 39);
			var strip = Volume("ПОЛОСА8", VolumeType.Sector, 55, 36, 56, 36, 56, 37, 55, 37);
			map.Volumes.Add(kept);
			map.BorderSpacesVolumes.Add(strip);
			using (var form = new System.Windows.Forms.Form { Width = 600, Height = 500 })
			{
				var mgr = ChartIn(form, map, new GisMap());
				var zone = Volume("ЗОНА9", VolumeType.Sector, 55, 40, 56, 40, 56, 41, 55, 41);
				map.Volumes.Add(zone);
				map.Volumes.Remove(zone);
				Assert.Equal(new[] { kept, strip }, mgr.VolumesVisualizer.Select(v => v.AirspaceVolume));
			}
		}

		// Job: a map point drawn through MapChartManager shows its icon (Images/MapPoints, loaded by
		// type name) and, at a zoom above its caption's minimum, its caption beside it on the screen.
		[Fact]
		public void ManagerDrawsPointIconAndCaption()
		{
			Utils.Settings.ControlArea = "ВВ5";
			var map = new Map();
			Map.Current = map;
			Manager.Map = map;
			MapPoint p = new MapPoint(Coordinate.FromGeographical(56, 38)) { Code = "ВВ5", Type = FacilityType.VORDME };
			map.Points.Add(new MapPoint(Coordinate.FromGeographical(55, 37)) { Code = "ГГ6", Type = FacilityType.PDZ });
			map.Points.Add(p);
			map.Volumes.Add(Volume("ЗОНА6", VolumeType.Sector, 54.5, 36.5, 56.5, 36.5, 56.5, 38.5, 54.5, 38.5)); // the chart's extent comes from volumes

			using (var form = new System.Windows.Forms.Form { Width = 600, Height = 500 })
			{
				var mgr = ChartIn(form, map, new GisMap());
				var chart = mgr.Chart;
				chart.Zoom = 3;
				chart.ScrollToDefault();
				for (int i = 0; i < 20; i++)
				{
					System.Windows.Forms.Application.DoEvents();
					System.Threading.Thread.Sleep(20);
				}
				chart.Refresh();

				var pv = chart.Visualizers.OfType<MapPointVisualizer>().Single(v => ReferenceEquals(v.MapPoint, p));
				var centre = chart.Convert(ChartUnit.Panel, new ChartPoint(ChartUnit.Source, p.X, p.Y));
				var captionBounds = pv.CaptionVisualizer.Bounds;
				var topLeft = chart.Convert(ChartUnit.Panel, new ChartPoint(ChartUnit.Chart100, captionBounds.Left, captionBounds.Top));
				var size = new Size((int)(captionBounds.Width * chart.Zoom), (int)(captionBounds.Height * chart.Zoom));
				using (var shot = new Bitmap(size.Width, size.Height))
				{
					using (var g = Graphics.FromImage(shot))
						g.CopyFromScreen(chart.Controls[0].PointToScreen(new Point((int)topLeft.X, (int)topLeft.Y)), Point.Empty, size);
					// The VORDME icon is a 12x12 grey square; the caption's black text lies in its frame.
					Assert.Equal(Color.FromArgb(0x40, 0x40, 0x40).ToArgb(), ScreenPixel(chart.Controls[0], (int)centre.X, (int)centre.Y).ToArgb());
					int dark = 0;
					for (int x = 0; x < shot.Width; x++)
						for (int y = 0; y < shot.Height; y++)
							if (shot.GetPixel(x, y).GetBrightness() < 0.15f) dark++; // darker than the icon (0.25)
					Assert.True(dark > 10, "caption text pixels: " + dark);
				}
			}
		}

		// Job: the map chart's grid captions follow the view: UpdateLatLongCaptionsPositions moves them to its edges.
		[Fact]
		public void GridCaptionsMoveToViewEdges()
		{
			Coordinate zero = Coordinate.ZeroPoint;
			Coordinate.ZeroPoint = Coordinate.FromGeographical(57.5, 34.5);
			try
			{
				var map = new Map();
				Map.Current = map;
				Manager.Map = map;
				map.Volumes.Add(Volume("ЗОНА7", VolumeType.Sector, 55, 29, 61, 29, 61, 39, 55, 39));
				using (var form = new System.Windows.Forms.Form { Width = 600, Height = 500 })
				{
					var mgr = ChartIn(form, map, new GisMap());
					var captions = mgr.Chart.Visualizers.OfType<CaptionVisualizer>().Where(c => c.GroupName == "GeographicBoundary[Captions]").ToList();
					var placed = captions.ToDictionary(c => c, c => new PointF((float)c.Point.X, (float)c.Point.Y));
					mgr.UpdateLatLongCaptionsPositions();
					Assert.All(captions, c => Assert.NotEqual(placed[c], new PointF((float)c.Point.X, (float)c.Point.Y)));
				}
			}
			finally { Coordinate.ZeroPoint = zero; }
		}

		// Without a point named by ControlArea the map centres on the projection's zero point, whose
		// own X and Y stay those it had before it became the zero.
		[Fact]
		public void ManagerCentresOnZeroPointWithoutControlPoint()
		{
			Coordinate zero = Coordinate.ZeroPoint;
			Coordinate.ZeroPoint = Coordinate.FromGeographical(57.5, 34.5);
			try
			{
				Utils.Settings.ControlArea = "ЗОНА7";
				var map = new Map();
				Map.Current = map;
				Manager.Map = map;
				map.Volumes.Add(Volume("ЗОНА7", VolumeType.Sector, 55, 29, 61, 29, 61, 39, 55, 39));
				using (var chart = new OpenGLChart { Size = new Size(400, 300) })
				{
					new MapChartManager { Chart = chart, Map = map, GisMap = new GisMap() }.UpdateChart(false);
					var centre = chart.Convert(ChartUnit.Source, chart.DefaultPoint);
					Assert.Equal(0, centre.X, 3);
					Assert.Equal(0, centre.Y, 3);
				}
			}
			finally { Coordinate.ZeroPoint = zero; }
		}

		private static Color ScreenPixel(System.Windows.Forms.Control control, int x, int y)
		{
			var p = control.PointToScreen(new Point(x, y));
			using (var bmp = new Bitmap(1, 1))
			{
				using (var g = Graphics.FromImage(bmp))
					g.CopyFromScreen(p, Point.Empty, new Size(1, 1));
				return bmp.GetPixel(0, 0);
			}
		}
	}
}

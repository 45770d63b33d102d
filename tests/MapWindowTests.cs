using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BaseCommonLibrary;
using Chart.OpenGL;
using ControlsAndWindows;
using Meteo;
using Visualization.OpenGL;
using Xunit;
using static Tests.WindowHarness;
using ZENDALOR;

namespace Tests
{
	// The map window (011 MapWindow) at work over a small map: search, layer schemes, the weather layer.
	[Collection("Map")]
	public class MapWindowTests
	{
		// The map window as the workstation makes it (Arm.CreateMapWindow), over the core tests' map
		// (УУЕЕ, ТУСОС, УЛЛИ) and the control zone (LCP) that gives the chart its extent.
		private static void InMapWindow(Action<MapWindow> job)
		{
			ZENDALORCoreTests.FlightMap();
			GuiStartTests.GiveImages();
			var sector = new AirspaceVolume { Code = "ЗОНА9", Type = VolumeType.LCP };
			foreach (var ll in new[] { Tuple.Create(54.0, 29.0), Tuple.Create(61.0, 29.0), Tuple.Create(61.0, 39.0), Tuple.Create(54.0, 39.0) })
				sector.Border.Add(Coordinate.FromGeographical(ll.Item1, ll.Item2));
			lock (Manager.Map.Volumes) Manager.Map.Volumes.Add(sector);
			string controlArea = Utils.Settings.ControlArea;
			Utils.Settings.ControlArea = "ТУСОС"; // the point the map opens on
			var started = TestArm.Start();
			Arm.LoadStyles();
			var window = new MapWindow();
			try
			{
				App.Current.Elements.Add("MapChartWindow", window);
				window.Show();
				for (int i = 0; i < 100 && !window.Chart.Visualizers.OfType<MapPointVisualizer>().Any(); i++) Pump(50);
				Pump(500);
				job(window);
			}
			finally
			{
				window.Dispose();
				lock (Manager.Map.Volumes) Manager.Map.Volumes.Remove(sector);
				started.Dispose();
				Utils.Settings.ControlArea = controlArea;
			}
		}

		// Job: the search box selects the point it names and centres the map on it.
		[Fact]
		public void SearchSelectsAndCentresOnPoint()
		{
			InMapWindow(window =>
			{
				MapPoint tusos = Manager.Map.Points.First(p => p.Code == "ТУСОС");
				window.SetSearchToolStripTextBox("ТУСОС [" + EnumHandler.GetEnumAttachment2(FacilityType.PDZ) + "]");
				Pump(300);
				Assert.Contains(window.Chart.ActiveVisualizers, v => v is MapPointVisualizer && ReferenceEquals(v.TargetObject, tusos) && v.ShowState == VisualizerShowState.Select);
				var view = window.Chart.GetViewArea();
				var at = window.Chart.Convert(ChartUnit.Panel, new ChartPoint(ChartUnit.Source, tusos.X, tusos.Y));
				Assert.Equal(view.Width / 2, at.X, 0);
				Assert.Equal(view.Height / 2, at.Y, 0);
			});
		}

		// Job: a layer scheme that hides the PDZ point captions hides them on the map; the default
		// scheme shows them again.
		[Fact]
		public void LayersSchemeHidesAndShowsAGroup()
		{
			InMapWindow(window =>
			{
				var scheme = new MapLayersScheme { Name = "без подписей ПДЗ" };
				scheme.Layers.Add(new Pair<string, bool>("PDZ[Caption]", false));
				window.ApplyLayersScheme(scheme);
				Assert.False(window.Chart.GetGroupVisible("PDZ[Caption]"));
				var caption = window.Chart.Visualizers.OfType<MapPointVisualizer>().First(v => v.MapPoint.Code == "ТУСОС").CaptionVisualizer;
				Assert.False(caption.Visible);
				window.ApplyLayersScheme(new MapLayersScheme { Name = "все" });
				Assert.True(window.Chart.GetGroupVisible("PDZ[Caption]"));
				Assert.True(caption.Visible);
			});
		}

		// Job: the weather layer window shows the chosen height and forecast of MeteoStorage (here read
		// from the MeteoData.dat 021's decoder wrote) as wind marks on the map.
		[Fact]
		public void WeatherLayerWindowDrawsMeteoStorage()
		{
			var grib = new GribFolderFixture();
			MeteoDataManager kept = MeteoStorage.MeteoDataStorage;
			try
			{
				Assert.True(MeteoStorage.LoadMeteoData(System.IO.Path.Combine(grib.Dir, "MeteoData.dat")));
				InMapWindow(window =>
				{
					var select = new SelectMeteoLayerWindow();
					var form = new Form();
					select.Dock = DockStyle.Fill;
					form.Controls.Add(select);
					form.Show();
					Pump(200);
					select.SelectedHeight = 5500;
					select.SelectedForecast = 6;
					All(select).OfType<Button>().First(b => b.Text == "Применить").PerformClick();
					Pump(300);
					var cells = window.Chart.Visualizers.OfType<MeteoCellDataVisualizer>().ToList();
					Assert.Equal(MeteoStorage.MeteoDataStorage.GetLayer(5500, 6).Count, cells.Count);
					// Each wind mark is drawn where its cell lies on the map.
					var first = cells[0].MeteoCell;
					var at = window.Chart.Convert(ChartUnit.Chart100, new ChartPoint(ChartUnit.Source, first.Item1.X, first.Item1.Y));
					Assert.True(cells[0].Bounds.Contains((float)at.X, (float)at.Y) || cells[0].Points.Any(p => Math.Abs(p.X - at.X) < 20 && Math.Abs(p.Y - at.Y) < 20));
					form.Dispose();
				});
			}
			finally
			{
				MeteoStorage.MeteoDataStorage = kept;
				grib.Dispose();
			}
		}

		// Job: "Погода" lists one weather mark per image of Images/WeatherImages, and a weather note made
		// from one of them (as the map's click makes it) is drawn with its image.
		[Fact]
		public void WeatherButtonListsTheWeatherMarks()
		{
			InMapWindow(window =>
			{
				var button = (ToolStripSplitButton)typeof(MapWindow).GetField("_weatherTSSB", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(window);
				Assert.NotEmpty(button.DropDownItems);
				Assert.Equal(System.IO.Directory.GetFiles(System.IO.Path.Combine(Utils.GetStartupPath(), "Images", "WeatherImages")).Length, button.DropDownItems.Count);
				string mark = button.DropDownItems[0].Text;
				Assert.True(new Note(mark, mark, mark, "") { Type = NoteType.Meteo }.HasImage);
				Assert.True(NoteVisualizer.WeatherImages.ContainsKey(mark));
			});
		}

		// Job: the weather button's load (MeteoStorage.LoadData over 014's MeteoDataConnection) reads the
		// finished forecast's grid step and the wind rows from the database.
		[Fact]
		public void WeatherButtonLoadsMeteoFromDatabase()
		{
			Action<string> exec = sql =>
			{
				using (var c = new Npgsql.NpgsqlConnection("Host=127.0.0.1;Port=5432;Database=rusppvd;Username=ptappvd;Password=<password>"))
				{
					c.Open();
					using (var cmd = new Npgsql.NpgsqlCommand(sql, c)) cmd.ExecuteNonQuery();
				}
			};
			const string cleanup = "DELETE FROM ptappvd.meteo_data WHERE mconf_id = 9190; DELETE FROM ptappvd.meteo_config WHERE mconf_id = 9190;";
			MeteoDataManager kept = MeteoStorage.MeteoDataStorage;
			exec(cleanup + @"INSERT INTO ptappvd.meteo_config (mconf_id, net_type, where_from, receipt_time, date_forcst, status) VALUES (9190, 1.25, 'TEST', '2025-06-01 01:00', '2025-06-01 00:00', 'OK');
				INSERT INTO ptappvd.cells (cell_id, latitude, longitude) VALUES (12991, 56.25, 37.5) ON CONFLICT DO NOTHING;
				INSERT INTO ptappvd.meteo_data (md_id, u, v, height, forecast, cell_id, mconf_id) VALUES (9190001, -7.5, 3, 9100, 18, 12991, 9190);");
			try
			{
				MeteoStorage.MeteoDataStorage = new MeteoDataManager();
				MeteoStorage.MeteoDataStorage.LoadData(new Zentenor.Navigation.MeteoDataConnection());
				BaseMeteoCell wind = MeteoStorage.MeteoDataStorage.GetWind(12991, 9100, 18);
				Assert.Equal(-7.5f, wind.U);
				Assert.Equal(3f, wind.V);
				// cell 12991 lies at 56.25N 37.5E on the 1.25-degree grid
				Assert.Equal(1.25, MeteoStorage.MeteoDataStorage.GridStep);
			}
			finally
			{
				MeteoStorage.MeteoDataStorage = kept;
				exec(cleanup);
			}
		}
	}
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Atfcm;
using BaseCommonLibrary;
using ControlsAndWindows;
using Npgsql;
using ZENDALOR;
using Xunit;
using static Tests.WindowHarness;

namespace Tests
{
	// Reports, route maker and sector loads windows of 011, hosted in a form as the workstation docks
	// them and worked through their own buttons; the data (map points and airways, plan rows in PostgreSQL) is
	// made here.
	public class ReportsRoutesLoadsTests
	{
		private static void InArm(Action<Form> job)
		{
			ZENDALORCoreTests.FlightMap();
			GuiStartTests.GiveImages();
			var started = TestArm.Start();
			Form form = new Form { Width = 900, Height = 600 };
			try { job(form); }
			finally
			{
				form.Dispose();
				started.Dispose();
			}
		}

		private static void Until(Func<bool> done)
		{
			for (int i = 0; i < 300 && !done(); i++) Pump(100);
		}

		private static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		// Airways over the core tests' airports: А-РРЛ УУЕЕ-РРЛА-РРЛБ-УЛЛИ (the short way), Б-РРЛ УУЕЕ-РРЛВ-УЛЛИ
		// (a detour east), and an airport РРЛГ on no airway. RouteManager takes its copy of the map at its first
		// use, so all of it is in the map before.
		private static readonly Lazy<Airport> Unreachable = new Lazy<Airport>(() =>
		{
			Func<string, MapPoint> find = code => { lock (Manager.Map.Points) return Manager.Map.Points.First(p => p.Code == code); };
			Func<string, double, double, MapPoint> point = (code, lat, lon) =>
			{
				var p = new MapPoint(Coordinate.FromGeographical(lat, lon)) { Code = code, Type = FacilityType.PDZ };
				lock (Manager.Map.Points) Manager.Map.Points.Add(p);
				return p;
			};
			MapPoint a = point("РРЛА", 56.6, 36.3), b = point("РРЛБ", 58.9, 33.0), c = point("РРЛВ", 58.4, 39.5);
			var shortWay = new Airway { Code = "А-РРЛ" };
			foreach (var p in new[] { find("УУЕЕ"), a, b, find("УЛЛИ") }) shortWay.Points.Add(p);
			var detour = new Airway { Code = "Б-РРЛ" };
			foreach (var p in new[] { find("УУЕЕ"), c, find("УЛЛИ") }) detour.Points.Add(p);
			lock (Manager.Map.Airways) { Manager.Map.Airways.Add(shortWay); Manager.Map.Airways.Add(detour); }
			var alone = new Airport(Coordinate.FromGeographical(61.0, 40.0)) { Code = "РРЛГ", Type = FacilityType.Airport };
			lock (Manager.Map.Points) Manager.Map.Points.Add(alone);
			RouteManager.BuildPath(alone, alone);
			return alone;
		});

		private static RouteMakerWindow Search(Form form, Airport departure, Airport destination)
		{
			var window = Host(form, new RouteMakerWindow());
			window.SearchRouteInfo = new SearchRouteInfo { Departure = departure, Destination = destination };
			Field<Button>(window, "_searchButton").PerformClick();
			Until(() => !Field<System.ComponentModel.BackgroundWorker>(window, "_worker").IsBusy);
			Pump();
			return window;
		}

		// Job: the reports window makes the chosen report into its text box, and "Отправить по АФТН" makes of it
		// an outgoing telegram to the default mailing list.
		[Fact]
		public void ReportIsMadeAndSentAsTelegram()
		{
			InArm(form =>
			{
				var window = Host(form, new ReportsWindow());
				var combo = Field<ComboBox>(window, "_reportTypeComboBox");
				combo.SelectedItem = combo.Items.OfType<MapPointsReportMaker>().Single();
				Field<Button>(window, "_createReportButton").PerformClick();
				Assert.Contains("ТУСОС", Field<TextBox>(window, "_reportBox").Text);

				Field<Button>(window, "_sendByAftnButton").PerformClick();
				Telegram sent;
				lock (TelegramManager.Telegrams) sent = TelegramManager.Telegrams.Last();
				try
				{
					Assert.False(sent.Incoming);
					Assert.Equal(Manager.CurrentUTCTime.Date, sent.TelegramReceivingDateTime.Date);
					Assert.StartsWith("ГГ " + Utils.Settings.DefaultAftnMailingList, sent.Text);
					Assert.Contains("ТУСОС", sent.Text);
				}
				finally { lock (TelegramManager.Telegrams) TelegramManager.Telegrams.Remove(sent); }
			});
		}

		// Job: the route maker finds the shortest way over the airways between the two airports and lists it from
		// departure to destination with its great-circle length.
		[Fact]
		public void RouteIsMadeBetweenTwoAirports()
		{
			InArm(form =>
			{
				Airport alone = Unreachable.Value;
				Func<string, Airport> port = code => { lock (Manager.Map.Points) return Manager.Map.Points.OfType<Airport>().First(p => p.Code == code); };
				var window = Search(form, port("УУЕЕ"), port("УЛЛИ"));

				RouteInfo route = Assert.Single(window.Routes);
				Assert.Equal(new[] { "УУЕЕ", "РРЛА", "РРЛБ", "УЛЛИ" }, route.RoutePoints.Select(p => p.ToString()));
				Assert.InRange(route.OrthodromicsLenght, 600, 610);
			});
		}

		// Airway parts go both ways unless marked Forward or Backward (PartDirection.Both is the default): the way
		// back is found over the same airways.
		[Fact]
		public void RouteIsFoundAgainstTheAirwaysOrder()
		{
			InArm(form =>
			{
				Airport alone = Unreachable.Value;
				Func<string, Airport> port = code => { lock (Manager.Map.Points) return Manager.Map.Points.OfType<Airport>().First(p => p.Code == code); };
				var window = Search(form, port("УЛЛИ"), port("УУЕЕ"));
				Assert.Equal(new[] { "УЛЛИ", "РРЛБ", "РРЛА", "УУЕЕ" }, Assert.Single(window.Routes).RoutePoints.Select(p => p.ToString()));
			});
		}

		// An airport no airway reaches gives no route (and no error).
		[Fact]
		public void UnreachableAirportGivesNoRoute()
		{
			InArm(form =>
			{
				Airport alone = Unreachable.Value;
				Airport uuee;
				lock (Manager.Map.Points) uuee = Manager.Map.Points.OfType<Airport>().First(p => p.Code == "УУЕЕ");
				var window = Search(form, uuee, alone);
				Assert.Empty(window.Routes);
				Assert.Equal("Подобрать", Field<Button>(window, "_searchButton").Text);
			});
		}

		// The route maker's airport pickers are GuidesWindows opened beside the workstation's own: each must find
		// its list handlers under their names (they were kept under the unique ids IdManager gave them).
		[Fact]
		public void SecondPointPickerOpens()
		{
			InArm(form =>
			{
				for (int i = 0; i < 2; i++)
					using (var guide = new GuidesWindow(GuidesListEnum.MapPoint, new Filter("Аэродромы", (p, f) => p is Airport), null))
						Assert.Empty(guide.SelectedItems);
			});
		}

		// Job: the sector loads window (a GC workstation: RunSettings.DBConnect) counts for each hour the plans
		// that stay in the sector, from PostgreSQL (PKG_OPVD_ALL_STAGES.GETSECTORLOADS_TBL), and the sector's load
		// diagram opens on that day.
		[Fact]
		public void SectorLoadsAreCountedPerHour()
		{
			long k = 820000000 + DateTime.UtcNow.Ticks % 100000000;
			DateTime day = new DateTime(2024, 6, 3);
			using (var c = new NpgsqlConnection("Host=127.0.0.1;Port=5432;Database=rusppvd;Username=ptappvd;Password=<password>"))
			{
				c.Open();
				// plan 1 in the sector 10:05-11:20, plan 2 10:30-10:50
				using (var cmd = new NpgsqlCommand($@"INSERT INTO PTAPPVD.PLANS_TACTIC (PLANS_ID, ACFT_IDENT, ISDELETE) VALUES ({k}, 'RRL1', false), ({k + 1}, 'RRL2', false);
					INSERT INTO PTAPPVD.ROUTECOMP_TACTIC (ROUTECOMP_ID, PLANS_ID, SECTOR_IN_ID, SECTOR_OUT_ID, POINTTIME) VALUES
					({k}, {k}, {k}, NULL, '2024-06-03 10:05'), ({k + 1}, {k}, NULL, {k}, '2024-06-03 11:20'),
					({k + 2}, {k + 1}, {k}, NULL, '2024-06-03 10:30'), ({k + 3}, {k + 1}, NULL, {k}, '2024-06-03 10:50');", c))
					cmd.ExecuteNonQuery();
			}
			var sector = new Sector { Code = "РРЛ" + k, Name = "РРЛ" + k, Type = VolumeType.Sector, Id = k, Norm = 1, MaxNorm = 2 };
			bool dbConnect = RunSettings.Settings.DBConnect;
			var connections = Manager.AtfcmConnections;
			CultureInfo culture = CultureInfo.DefaultThreadCurrentCulture;
			InArm(form =>
			{
				// the window takes every volume of type Sector for a Sector: the plain volumes other tests left are set aside
				List<AirspaceVolume> strays;
				lock (Manager.Map.Volumes)
				{
					strays = Manager.Map.Volumes.Where(v => v.Type == VolumeType.Sector && !(v is Sector)).ToList();
					foreach (var v in strays) Manager.Map.Volumes.Remove(v);
					Manager.Map.Volumes.Add(sector);
				}
				RunSettings.Settings.DBConnect = true;
				Manager.AtfcmConnections = new ConcurrentBag<IAtfcmConnection> { new AtfcmConnection() };
				// AtfcmConnection hands the day to TO_DATE(..,'dd.mm.yy') in the short date form of the culture.
				CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("ru-RU");
				bool finished = false;
				EventHandler done = (s, e) => finished = true;
				AirspaceLoadsManager.SectorLoadsUpdateFinished += done;
				try
				{
					var window = Host(form, new SectorLoadsWindow());
					Field<ToolStripDateTimePicker>(window, "_dateStart").Value = day;
					Field<ToolStripButton>(window, "_refreshTSB").PerformClick();
					Until(() => finished);
					Pump();

					ListViewItem row = window.Controls.OfType<SplitContainer>().Single().Panel2.Controls.OfType<SpecialListView>().Single()
						.ListView.Items.Cast<ListViewItem>().Single(it => it.Tag == sector);
					// columns: sector, НПС, МДПС, then the hours 0..23
					Assert.Equal(new[] { "2", "1" }, new[] { row.SubItems[3 + 10].Text, row.SubItems[3 + 11].Text });
					Assert.Equal(22, Enumerable.Range(3, 24).Count(i => string.IsNullOrEmpty(row.SubItems[i].Text)));
					Assert.Equal(2, AirspaceLoadsManager.SectorPeakLoads[sector]);

					using (var diagram = new SectorLoadDetailsWindow { Sector = sector })
					{
						diagram.Show();
						Pump();
						Assert.Equal("Диаграмма загрузки сектора " + sector.Name + " на " + day.ToShortDateString(), diagram.Text);
					}
				}
				finally
				{
					AirspaceLoadsManager.SectorLoadsUpdateFinished -= done;
					CultureInfo.DefaultThreadCurrentCulture = culture;
					Manager.AtfcmConnections = connections;
					RunSettings.Settings.DBConnect = dbConnect;
					lock (Manager.Map.Volumes) { Manager.Map.Volumes.Remove(sector); foreach (var v in strays) Manager.Map.Volumes.Add(v); }
				}
			});
		}

		// The sector's load diagram window for the day, shown, with the day's empty slots of the sector as the
		// loads window's refresh makes them.
		static SectorLoadDetailsWindow ShowLoadDiagram(Sector sector, DateTime day)
		{
			AirspaceLoadsManager.LoadsDate = day;
			for (DateTime t = AirspaceLoadsManager.LoadsDate; t <= AirspaceLoadsManager.LoadsMaxDate; t += AirspaceLoadsManager.LoadsStep)
				AirspaceLoadsManager.SectorLoads.Add(sector, t, new List<Flight>());
			var diagram = new SectorLoadDetailsWindow { Sector = sector };
			diagram.Show();
			Pump();
			return diagram;
		}

		// Job: a double click inside the day of a sector's load diagram opens the sector's flights list for that time.
		[Fact]
		public void LoadDiagramDoubleClickOpensSectorFlights()
		{
			var sector = new Sector { Code = "РРЛД", Name = "РРЛД", Type = VolumeType.Sector, Norm = 1, MaxNorm = 2 };
			InArm(form =>
			{
				lock (Manager.Map.Volumes) Manager.Map.Volumes.Add(sector);
				try
				{
					using (var diagram = ShowLoadDiagram(sector, new DateTime(2024, 6, 4)))
					{
						Control surface = diagram.SectorLoadsDiagram.Chart.Controls[0];
						surface.GetType().GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(surface,
							new object[] { new MouseEventArgs(MouseButtons.Left, 2, surface.Width / 2, surface.Height / 2, 0) });
						Pump();
						Form list = Application.OpenForms.Cast<Form>().FirstOrDefault(f => All(f).OfType<FlightsListWindowBySector>().Any());
						Assert.NotNull(list);
						list.Dispose();
					}
				}
				finally { lock (Manager.Map.Volumes) Manager.Map.Volumes.Remove(sector); }
			});
		}

		// Job: the load diagram of a sector whose norm equals its max norm is drawn, with no error box.
		[Fact]
		public void LoadDiagramDrawsWhenNormEqualsMaxNorm()
		{
			var sector = new Sector { Code = "РРЛЕ", Name = "РРЛЕ", Type = VolumeType.Sector, Norm = 2, MaxNorm = 2 };
			InArm(form =>
			{
				lock (Manager.Map.Volumes) Manager.Map.Volumes.Add(sector);
				string message = null;
				var close = new Timer { Interval = 200 };
				close.Tick += (s, e) => { foreach (MessageBoxWindow box in Application.OpenForms.OfType<MessageBoxWindow>().ToList()) { message = box.Message; box.Close(); } };
				close.Start();
				try
				{
					using (ShowLoadDiagram(sector, new DateTime(2024, 6, 5)))
						Assert.Null(message);
				}
				finally
				{
					close.Dispose();
					lock (Manager.Map.Volumes) Manager.Map.Volumes.Remove(sector);
				}
			});
		}

		// A load is in the norm up to Norm * 0.8, higher up to Norm, over the norm up to MaxNorm, beyond it over
		// the maximum; the table and the diagram colour the cells by this.
		[Fact]
		public void LoadStateBands()
		{
			var sector = new Sector { Norm = 10, MaxNorm = 12 };
			Assert.Equal(
				new[] { SectorLoadState.NoLoad, SectorLoadState.NormalLoad, SectorLoadState.HigherLoad, SectorLoadState.HigherLoad, SectorLoadState.LoadOverNorm, SectorLoadState.LoadOverNorm, SectorLoadState.LoadOverMaxNorm },
				new[] { 0, 8, 9, 10, 11, 12, 13 }.Select(n => AirspaceLoadsManager.GetSectorLoadState(sector, n)).ToArray());
		}
	}
}

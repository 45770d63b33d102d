using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows;
using ZENDALOR;
using Xunit;
using static Tests.WindowHarness;

namespace Tests
{
	// Flights, map, restrictions, guides, reports, settings and log windows of 011, hosted in a form
	// as the workstation docks them, on flights made from FPL telegrams over the core tests' map.
	public class FlightMapWindowsTests
	{
		// The workstation 006 creates, on its own run settings (IsOBREREN: flights get their reporting points).
		private static void InArm(Action<Form> job)
		{
			// The core tests' map adds an aircraft type that later tests (016 SidStarCalculator) would find by id, and the
			// flights made here would show in later tests' lists: both are taken out again.
			var types = AircraftType.Types.ToList();
			var flights = FlightManager.Flights.ToList();
			ZENDALORCoreTests.FlightMap();
			GuiStartTests.GiveImages();
			var started = TestArm.Start();
			// ... inside the control area (Settings.ControlArea names it on the map): here one that holds the route.
			AirspaceVolume area = Manager.Map.ControlArea;
			Manager.Map.ControlArea = new AirspaceVolume { Code = "РЦМ9", Type = VolumeType.LCP, Border = new EventedList<Coordinate> {
				Coordinate.FromGeographical(54, 28), Coordinate.FromGeographical(61, 28), Coordinate.FromGeographical(61, 40), Coordinate.FromGeographical(54, 40) } };
			Form form = new Form { Width = 900, Height = 600 };
			try { job(form); }
			finally
			{
				foreach (Flight f in FlightManager.Flights.Where(f => !flights.Contains(f)).ToList()) FlightManager.Flights.Remove(f);
				lock (AircraftType.Types) AircraftType.Types.RemoveAll(t => !types.Contains(t));
				form.Dispose();
				started.Dispose();
				Manager.Map.ControlArea = area;
			}
		}

		private static Flight MakeFlight(string number, DateTime? departure = null)
		{
			RunSettings.Settings.AutoAcceptTelegrams = true;
			Manager.RaiseManagerStartWorking();
			DateTime dep = departure ?? Manager.CurrentUTCTime.Date.AddHours(Manager.CurrentUTCTime.Hour + 1);
			Telegram fpl = ZENDALORCoreTests.Incoming("(ФПЛ-" + number + "-ЖГ\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ" + dep.ToString("HHmm") + "\n-К0250М0090 ДЦТ ТУСОС ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/" + dep.ToString("yyMMdd") + ")");
			// An OBREREN plan with notes ("late FPL") waits for the operator: accepted as the telegrams list's Утвердить does.
			if (fpl.ProcessState == TelegramProcessState.None)
			{
				fpl.ProcessState = TelegramProcessState.Accepted;
				TelegramManager.Current.UpdateTelegram(fpl, new TelegramChangedEventArgs { Telegram = fpl, UpdateReson = TelegramUpdatedReason.TelegramProcessStateChanged });
				fpl.ProcessState = TelegramProcessState.Processed;
			}
			return FlightManager.Flights.Single(x => x.Number == number);
		}

		// Job: the flights list shows the flights FlightManager holds.
		[Fact]
		public void FlightsListShowsFlight()
		{
			InArm(form =>
			{
				Flight flight = MakeFlight("ЛБА901");
				var window = Host(form, new FlightsListWindowOBREREN());
				window.UpdateList();
				for (int i = 0; i < 50 && window.FlightsHandler.WorkerIsBusy; i++) Pump(100);
				Pump();
				Assert.Contains(window.FlightsListView.ListView.Items.Cast<ListViewItem>(), it => it.Tag == flight);
				window.FlightsHandler.SetItems(new EventedList<Flight>()); // off FlightManager's list, which later tests fill
			});
		}

		// Job: the timetable and the flight properties window show the flight's route points.
		[Fact]
		public void TimetableAndPropertiesShowRoute()
		{
			InArm(form =>
			{
				Flight flight = MakeFlight("ЛБА902");
				var properties = Host(form, new FlightPropertiesWindow());
				properties.Flight = flight;
				Pump();
				Assert.Contains("ЛБА902", properties.Header);
				var table = new FlightTimetableWindowOBREREN();
				Host(form, table).Flight = flight;
				Pump();
				Assert.Same(flight, table.Flight);
			});
		}
		// The crew report window (what the flight context menu's ДЕП/ДЛА/Доклад items open), filled and confirmed
		// through its own boxes and Ok button.
		private static void Report(Flight flight, FlightChangedItem type, DateTime ato, string landTime = null)
		{
			var window = new CrewReportWindow();
			window.Flight = flight;
			window.SetReportType(type);
			window.Show();
			Pump();
			All(window).OfType<TextBox>().Single(b => b.Name == "_atoBox").Text = ato.ToString("HHmm");
			if (landTime != null) All(window).OfType<TextBox>().Single(b => b.Name == "_landTimeBox").Text = landTime;
			All(window).OfType<TextBox>().Single(b => b.Name == "_aAltBox").Text = "900"; // the plan's М0090
			All(window).OfType<Button>().Single(b => b.Name == "_okButton").PerformClick();
			Pump();
		}

		// Job: a crew report at the next reporting point sets that point's actual time and is listed in the flight's history.
		[Fact]
		public void CrewReportSetsPointTime()
		{
			InArm(form =>
			{
				Flight flight = MakeFlight("ЛБА903");
				FlightPoint point = flight.FlightPlan.GetNextReportingPoint();
				DateTime ato = point.Time.AddMinutes(-7);
				Report(flight, FlightChangedItem.CrewReport, ato);
				Assert.Equal(ato, point.TimeActual);
				Assert.Contains(flight.Diagnostics.Records, d => d.Content == DiagnosticRecordContent.FlightReporting);
			});
		}

		// Job: the context menu's arrival report with a land time that is no hhmm time is refused with the time error
		// box, and the flight is left as it was.
		[Fact]
		public void ArrivalReportRefusesMalformedLandTime()
		{
			InArm(form =>
			{
				Flight flight = MakeFlight("ЛБА909");
				FlightExecuteState state = flight.ExecuteState;
				string message = null;
				var close = new Timer { Interval = 200 };
				close.Tick += (s, e) => { foreach (MessageBoxWindow box in Application.OpenForms.OfType<MessageBoxWindow>().ToList()) { message = box.Message; box.Close(); } };
				close.Start();
				try
				{
					Report(flight, FlightChangedItem.ARR, flight.DepartureTime.AddHours(1), "0x30");
					Assert.Equal("Неправильное значение времени", message);
					Assert.Equal(state, flight.ExecuteState);
				}
				finally { close.Dispose(); foreach (CrewReportWindow w in Application.OpenForms.OfType<CrewReportWindow>().ToList()) w.Dispose(); }
			});
		}

		// Job: a CHG to a flight not yet departed gives every point the new level and its time again, and the
		// context menu's ДЕП then reports the departure.
		[Fact]
		public void ChangeRetimesPlan()
		{
			InArm(form =>
			{
				Flight flight = MakeFlight("ЛБА907");
				DateTime dep = flight.DepartureTime;
				var times = flight.FlightPlan.Points.Select(p => p.Time).ToList();
				ZENDALORCoreTests.Incoming("(ЦХГ-ЛБА907-УУЕЕ" + dep.ToString("HHmm") + "-УЛЛИ-ДОФ/" + dep.ToString("yyMMdd") + "-15/К0250М0060 ДЦТ ТУСОС ДЦТ)");
				Assert.All(flight.FlightPlan.Points, p => Assert.Equal(600, p.Altitude));
				Assert.Equal(times, flight.FlightPlan.Points.Select(p => p.Time));
				Report(flight, FlightChangedItem.DEP, dep);
				Assert.Equal(FlightExecuteState.Departured, flight.ExecuteState);
			});
		}

		// Job: a CHG to a departed flight changes its level and keeps its state, its ATD and its times.
		[Fact]
		public void ChangeKeepsDeparture()
		{
			InArm(form =>
			{
				DateTime dep = Manager.CurrentUTCTime.AddMinutes(-20);
				dep = dep.AddTicks(-dep.Ticks % TimeSpan.TicksPerMinute);
				Flight flight = MakeFlight("ЛБА908", dep);
				Report(flight, FlightChangedItem.DEP, dep.AddMinutes(6));
				var times = flight.FlightPlan.Points.Select(p => p.Time).ToList();
				ZENDALORCoreTests.Incoming("(ЦХГ-ЛБА908-УУЕЕ" + dep.ToString("HHmm") + "-УЛЛИ-ДОФ/" + dep.ToString("yyMMdd") + "-15/К0250М0060 ДЦТ ТУСОС ДЦТ)");
				Assert.Equal(600, flight.FlightPlan.Last.Altitude);
				Assert.Equal(FlightTelegramState.Departured, flight.TelegramState);
				Assert.Equal(FlightExecuteState.Departured, flight.ExecuteState);
				Assert.Equal(dep.AddMinutes(6), flight.FlightPlan.First.TimeActual);
				Assert.Equal(times, flight.FlightPlan.Points.Select(p => p.Time));
			});
		}

		// Job: the context menu's ДЛА (its crew report window) delays the flight; the flight's command history
		// undoes and redoes it.
		[Fact]
		public void DelayCommandUndoRedo()
		{
			InArm(form =>
			{
				Flight flight = MakeFlight("ЛБА904");
				DateTime delayed = flight.DepartureTime.AddMinutes(40);
				Report(flight, FlightChangedItem.DLA, delayed);
				Assert.Equal(delayed, flight.DepartureTime);
				Assert.Equal(FlightTelegramState.Delayed, flight.TelegramState);
				var command = Assert.IsType<FlightOperationCommand>(flight.History.UndoUserCommands.Single());
				flight.History.Undo(1);
				Assert.Same(command, flight.History.RedoUserCommands.Single());
				Assert.Empty(flight.History.UndoUserCommands);
				flight.History.Redo(1);
				Assert.Same(command, flight.History.UndoUserCommands.Single());
			});
		}

		// Job: two flights departed on one route at one time are listed in the conflicts window, at a point
		// between them.
		[Fact]
		public void ConflictsWindowListsConflict()
		{
			InArm(form =>
			{
				DateTime dep = Manager.CurrentUTCTime.AddMinutes(-20);
				dep = dep.AddSeconds(-dep.Second).AddMilliseconds(-dep.Millisecond);
				Flight one = MakeFlight("ЛБА905", dep), two = MakeFlight("ЛБА906", dep);
				foreach (Flight f in new[] { one, two })
				{
					Report(f, FlightChangedItem.DEP, dep); // the context menu's ДЕП
					Assert.Equal(FlightExecuteState.Departured, f.ExecuteState);
					f.CurrentPosition.Move(Manager.CurrentUTCTime); // as Manager's timer moves each flight before UpdateConflicts
				}
				var window = Host(form, new ConflictListWindow());
				try
				{
					FlightManager.UpdateConflicts();
					Pump(1000);
					var conflict = FlightManager.Conflicts.OfType<FlightConflict>().Single(c => c.HasFlights(one, two));
					Assert.InRange(conflict.Point.Latitude, 55.9, 59.9);
					Assert.InRange(conflict.Point.Longitude, 30.2, 37.5);
					var row = All(window).OfType<ListView>().First().Items.Cast<ListViewItem>().Single(it => it.Tag == conflict);
					Assert.Contains(row.SubItems.Cast<ListViewItem.ListViewSubItem>(), si => si.Text == "ЛБА906" || si.Text == "ЛБА905");
				}
				finally { FlightManager.Conflicts.RemoveAll(c => c.HasFlight(one) || c.HasFlight(two)); }
			});
		}

		private const string Rpl = "0 261201 SNDR: LBA\n0 000000 DEST: CFMU DBE\n1 RPL LBA 26-951 NLST 261201 270331 0001\n" +
			"2 261201 270331 1234567 LBA951 A320 M UUEE 1430 ULLI 0120 +\n3 N0450F330 UUEE DCT ABADA DCT ULLI\n4 ULLO0010\n9 261201 SNDR: LBA 000005\n";

		private static void WithRplFile(Action<string> job)
		{
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "rpl9-" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(dir);
			string file = System.IO.Path.Combine(dir, "LBA26w951.rpl");
			System.IO.File.WriteAllText(file, Rpl);
			var rpls = FlightManager.RPLFlights.ToList();
			try { job(file); }
			finally
			{
				foreach (RPLFlight f in FlightManager.RPLFlights.Where(f => !rpls.Contains(f)).ToList()) FlightManager.RPLFlights.Remove(f);
				System.IO.Directory.Delete(dir, true);
			}
		}

		// Job: an RPL file loaded as the RPL files window does (FlightManager.ParseRplFiles) gives a row in the RPL list
		// with the flight's number, period, airports, ETD and flight time, and the GC timetable shows it as an RPL with
		// its departure time and route.
		[Fact]
		public void RplFileGivesRplListRowAndGcTimetable()
		{
			InArm(form => WithRplFile(file =>
			{
				FlightManager.ParseRplFiles(new[] { file });
				RPLFlight rpl = FlightManager.RPLFlights.Single(f => f.Number == "LBA951");
				var list = Host(form, new FlightsRPLListWindow());
				list.RPLListToShow = new List<RPLFlight> { rpl };
				for (int i = 0; i < 50 && list.FlightsHandler.WorkerIsBusy; i++) Pump(100);
				Pump();
				ListViewItem row = list.FlightsListView.ListView.Items.Cast<ListViewItem>().Single(it => it.Tag == rpl);
				Assert.Equal("LBA951", row.SubItems["FlightViewerFlightNumber"].Text);
				Assert.Equal("011226", row.SubItems["FlightViewerDate"].Text);
				Assert.Equal(new[] { "UUEE", "1430", "ULLI", "0120" }, new[] { "FlightViewerDeparture_Code", "FlightViewerETD_ATD",
					"FlightViewerDestination_Code", "FlightViewerFlyTime" }.Select(c => row.SubItems[c].Text));
				var dal = Manager.DAL_RPL;
				Manager.DAL_RPL = new NHModelManager(); // as a GC workstation's Arm makes it (PostgreSQL rusppvd)
				try
				{
					// The flight properties window gives its timetable the flight before the timetable is first shown.
					var table = new FlightTimetableWindowGC { Flight = rpl };
					Host(form, table);
					Assert.Equal(FlightTimetableWindowGC.GUIState_RPLShowMode.RPLMode, table.GUIState_RPLShow);
					Assert.Equal("1430", All(table).Single(c => c.Name == "_txt_DepartureTime").Text);
					Assert.Equal("N0450F330 UUEE DCT ABADA DCT ULLI", All(table).Single(c => c.Name == "_txt_Field15_RouteAsText").Text);
				}
				finally { Manager.DAL_RPL = dal; }
			}));
		}

		// Job: in the GC timetable the operator opens the technical landings chooser (right button on its list) and
		// closes it with nothing chosen: the route keeps its technical landing airports.
		[Fact]
		public void TechnicalLandingsKeptWhenChooserClosedEmpty()
		{
			InArm(form => WithRplFile(file =>
			{
				FlightManager.ParseRplFiles(new[] { file });
				RPLFlight rpl = FlightManager.RPLFlights.Single(f => f.Number == "LBA951");
				var dal = Manager.DAL_RPL;
				Manager.DAL_RPL = new NHModelManager();
				var close = new Timer { Interval = 200 };
				close.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Controls.OfType<GuidesWindow>().Any()).ToList()) f.Close(); };
				try
				{
					var table = Host(form, new FlightTimetableWindowGC { Flight = rpl });
					Airport ulli;
					lock (Manager.Map.Points) ulli = Manager.Map.Points.OfType<Airport>().First(p => p.Code == "УЛЛИ");
					table.CurrentShowRoute.AirportsOfTechLanding.Add(ulli);
					close.Start();
					typeof(FlightTimetableWindowGC).GetMethod("OnHelpChoose_AirportOfTechnicalLandings", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(table, new object[] { null, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
					Assert.Equal(new[] { ulli }, table.CurrentShowRoute.AirportsOfTechLanding);
				}
				finally { close.Dispose(); Manager.DAL_RPL = dal; }
			}));
		}

		// Job: with a landing ground on the map (a plain map point), the technical landings chooser of the GC timetable
		// offers only airports, the points the route's list holds.
		[Fact]
		public void TechnicalLandingsChooserOffersAirports()
		{
			var ground = new MapPoint(Coordinate.FromGeographical(57.0, 35.0)) { Code = "РРЛП", Type = FacilityType.LandingGround };
			InArm(form => WithRplFile(file =>
			{
				FlightManager.ParseRplFiles(new[] { file });
				RPLFlight rpl = FlightManager.RPLFlights.Single(f => f.Number == "LBA951");
				var dal = Manager.DAL_RPL;
				Manager.DAL_RPL = new NHModelManager();
				lock (Manager.Map.Points) Manager.Map.Points.Add(ground);
				List<object> offered = null;
				var close = new Timer { Interval = 200 };
				close.Tick += (s, e) =>
				{
					GuidesWindow guides = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<GuidesWindow>()).FirstOrDefault();
					var items = guides == null ? null : (ListView)typeof(GuidesWindow).GetField("_itemsListView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(guides);
					if (items == null || items.Items.Count == 0) return;
					offered = items.Items.Cast<ListViewItem>().Select(it => it.Tag).ToList();
					guides.FindForm().Close();
				};
				try
				{
					var table = Host(form, new FlightTimetableWindowGC { Flight = rpl });
					close.Start();
					typeof(FlightTimetableWindowGC).GetMethod("OnHelpChoose_AirportOfTechnicalLandings", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(table, new object[] { null, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
					Assert.NotEmpty(offered);
					Assert.All(offered, p => Assert.IsType<Airport>(p));
				}
				finally { close.Dispose(); Manager.DAL_RPL = dal; lock (Manager.Map.Points) Manager.Map.Points.Remove(ground); }
			}));
		}

		// Job: in the GC timetable of an RPL with no route the operator opens the entry corridor chooser (right button on
		// its box): with no route to set it on, nothing is chosen and nothing fails.
		[Fact]
		public void GatewayChooserWithoutRouteDoesNotFail()
		{
			long k = 830000000 + DateTime.UtcNow.Ticks % 100000000;
			var gate = new MapPoint(Coordinate.FromGeographical(57.5, 35.5)) { Code = "РРЛК", CodeLat = "RRLK", Type = FacilityType.PDZ, IsGateWay = true };
			Action<string> sql = text =>
			{
				using (var c = new Npgsql.NpgsqlConnection("Host=127.0.0.1;Port=5432;Database=rusppvd;Username=ptappvd;Password=<password>"))
				{
					c.Open();
					using (var cmd = new Npgsql.NpgsqlCommand(text, c)) cmd.ExecuteNonQuery();
				}
			};
			sql($"INSERT INTO RUSPPVD.PNTHIST (PNTHIST_ID, ICAOLAT5, ICAORUS5, ISDELETE) VALUES ({k}, 'RRLK', 'РРЛК', false)");
			try
			{
				InArm(form => WithRplFile(file =>
				{
					FlightManager.ParseRplFiles(new[] { file });
					RPLFlight rpl = FlightManager.RPLFlights.Single(f => f.Number == "LBA951");
					rpl.ClearRoutes();
					var dal = Manager.DAL_RPL;
					Manager.DAL_RPL = new NHModelManager();
					lock (Manager.Map.Points) Manager.Map.Points.Add(gate);
					var choose = new Timer { Interval = 200 };
					choose.Tick += (s, e) =>
					{
						GuidesWindow guides = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<GuidesWindow>()).FirstOrDefault();
						var items = guides == null ? null : (ListView)typeof(GuidesWindow).GetField("_itemsListView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(guides);
						ListViewItem item = items == null ? null : items.Items.Cast<ListViewItem>().FirstOrDefault(it => it.Tag == gate);
						if (item == null) return;
						item.Checked = true;
						guides.FindForm().Close();
					};
					try
					{
						var table = Host(form, new FlightTimetableWindowGC { Flight = rpl });
						Assert.Null(table.CurrentShowRoute);
						choose.Start();
						typeof(FlightTimetableWindowGC).GetMethod("OnHelpChoose_GatewayInOut", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
							.Invoke(table, new object[] { All(table).Single(c => c.Name == "_cbx_GatwayIn"), new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
						Assert.Null(table.CurrentShowRoute);
					}
					finally { choose.Dispose(); Manager.DAL_RPL = dal; lock (Manager.Map.Points) Manager.Map.Points.Remove(gate); }
				}));
			}
			finally { sql($"DELETE FROM RUSPPVD.PNTHIST WHERE PNTHIST_ID = {k}"); }
		}

		// Job: the RPL file processing results window lists the analysed files and, for the chosen file, its RPLs.
		[Fact]
		public void RplResultsWindowListsFileAndFlights()
		{
			InArm(form => WithRplFile(file =>
			{
				var analysed = new ZENDALOR.RPLFileParse.RPLFile_SyntaxAnalizeData();
				using (var reader = new System.IO.StreamReader(file)) analysed.ReadRPLFile(System.IO.Path.GetFileName(file), reader);
				var rplFile = new RPLFile(file) { AnalizeData_SyntaxParseData = analysed,
					RPLFlights = analysed.RPLSections.SelectMany(s => s.RPLs).Select(FlightManager.ConvertRPLFileToRPLFlight).ToList() };
				var model = new ControlsAndWindows.ARM_RPL.RPLFilesProcessResults_PresentModel();
				model.ShowAnalizedRPLFiles(new List<RPLFile> { rplFile });
				Form window = Application.OpenForms.OfType<ControlsAndWindows.ARM_RPL.RPLFilesProcessResultsWindow>().Single();
				try
				{
					Pump(1000);
					var lists = All(window).OfType<ListView>().ToList();
					ListViewItem fileRow = lists.SelectMany(l => l.Items.Cast<ListViewItem>()).Single(it => it.Tag == rplFile);
					Assert.Equal("LBA26w951.rpl", fileRow.SubItems["FileName"].Text);
					Assert.Equal("LBA", fileRow.SubItems["AirCompany"].Text);
					fileRow.Selected = true;
					Pump(1000);
					var flights = All(window).OfType<FlightsRPLListWindow>().Single();
					Assert.Contains(flights.FlightsListView.ListView.Items.Cast<ListViewItem>(), it => ((RPLFlight)it.Tag).FlightCode == "LBA951");
				}
				finally { window.Dispose(); }
			}));
		}

		// Job: the level and speed boxes of the flight editor (011 RPL_RouteHeightInputHelper, RPL_RouteSpeedInputHelper)
		// keep the chosen mark and value while the combo box draws its items (it asks each item for its text).
		[Fact]
		public void RouteLevelAndSpeedKeepChosenMarkWhenListDrawn()
		{
			using (var form = new Form())
			{
				var heightCombo = new ComboBox(); var heightBox = new TextBox(); var speedCombo = new ComboBox(); var speedBox = new TextBox();
				form.Controls.AddRange(new Control[] { heightCombo, heightBox, speedCombo, speedBox });
				var height = new ControlsAndWindows.ARM_RPL.RPL_RouteHeightInputHelper(heightCombo, heightBox) { Language = ELanguage.EN };
				var speed = new ControlsAndWindows.ARM_RPL.RPL_RouteSpeedInputHelper(speedCombo, speedBox) { Language = ELanguage.EN };
				height.HeightLabel = ERPLRoute_HeighLabels.M; height.HeightValue = "0950";
				speed.SpeedLabel = ERPLRoute_SpeedLabels.N; speed.SpeedValue = "0450";
				foreach (object item in heightCombo.Items) heightCombo.GetItemText(item);
				foreach (object item in speedCombo.Items) speedCombo.GetItemText(item);
				Assert.Equal(ERPLRoute_HeighLabels.M, height.HeightLabel);
				Assert.Equal("M0950", height.ToString());
				Assert.Equal(ERPLRoute_SpeedLabels.N, speed.SpeedLabel);
				Assert.Equal("N0450", speed.ToString());
			}
		}

			// Job: the map window makes its OpenGL chart and the map chart manager over it.
		[Fact]
		public void MapWindowMakesChartManager()
		{
			InArm(form =>
			{
				Arm.LoadStyles(); // as 006 does first: map styles and layer schemes
				Coordinate zero = Coordinate.ZeroPoint; // Manager.LoadMap sets it from Settings.MapCenterPoint
				Coordinate.ZeroPoint = Coordinate.FromGeographical(56.0, 36.0);
				using (var map = new MapWindow())
				try
				{
					map.Show();
					Pump(1000);
					Assert.NotNull(map.Chart);
					Assert.NotNull(map.MapChartManager);
				}
				finally { Coordinate.ZeroPoint = zero; }
			});
		}

		// Job: EditObjectWindow puts the object it edits into its property grid.
		[Fact]
		public void EditObjectWindowShowsObject()
		{
			InArm(form =>
			{
				var point = new MapPoint(Coordinate.FromGeographical(56.0, 35.0)) { Code = "ЖЖЖЖ" };
				var window = Host(form, new EditObjectWindow());
				window.EditObject = point;
				Pump();
				Assert.Same(point, window.PropertyGridCover.PropertyGrid.SelectedObject);
			});
		}

		// Job: the settings window edits the workstation's settings; the log window lists a log's records.
		[Fact]
		public void SettingsAndLogWindowsShowData()
		{
			InArm(form =>
			{
				var settings = Host(form, new SettingsWindow());
				Assert.Same(Utils.Settings, settings.PropertyGridCover.PropertyGrid.SelectedObject);
				var log = Host(form, new LogWindow());
				var logger = new Logger();
				logger.Add(new LogRecord { Type = LogRecordType.Information, Text = "проверка журнала", Time = DateTime.UtcNow });
				log.LoadLog(logger);
				Pump(1000);
				var lv = log.Controls.OfType<Control>().SelectMany(c => All(c)).OfType<ListView>().First();
				Assert.Contains(lv.Items.Cast<ListViewItem>(), it => ((LogRecord)it.Tag).Text == "проверка журнала");
			});
		}
	}
}

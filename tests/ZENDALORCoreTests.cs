using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using BaseCommonLibrary;
using ZENDALOR;
using Xunit;

namespace Tests
{
	public class ZENDALORCoreTests
	{
		// The host program (006) sets App.Current, the settings and the map before 013 runs; the tests do the same.
		private class HostApp : App
		{
			protected override void InitGuides() { }
			protected override void SaveGuides() { }
			protected override void InitializeRunSettings(RunSettings runSettings) { }
			protected override void InitializeDBConnection() { }
			protected override void InitializeDataGates() { }
			public override List<StartupTasks> GetStartupTasks() { return new List<StartupTasks>(); }
			protected override void InitializeEvents() { }
			public override bool OnShutdown() { return true; }
		}

		private static readonly object Sync = new object();
		private static bool _ready;

		internal static void Host()
		{
			lock (Sync)
			{
				if (_ready) return;
				if (App.Current == null) new HostApp();
				Utils.LoadSettings(Path.Combine(Path.GetTempPath(), "zendalor-core-tests-Settings.xml"));
				Utils.Settings.ControlArea = "";
				Utils.Settings.ViewArea = "";
				Manager.SetMap(new Map());
				_ready = true;
			}
		}

		private const string Fpl =
			"ЗЦЗЦ 121200 ЗЦЗЦ\nФФ УУУУЗРЗЬ\n121200 УУЕЕЗТЗЬ\n(ФПЛ-АФЛ101-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ1200\n-Н0450Ф330 ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/201213)\n";

		[Fact]
		public void FplTelegramIsParsedIntoFields()
		{
			Host();
			Telegram t = Telegram.CreateTelegram(Fpl);
			Assert.Equal(TelegramType.FPL, t.Type);
			Assert.Equal("АФЛ101", t.TelegramField[FieldType.FlightNumber, true].Value.Trim());
			Assert.Equal("А320", t.TelegramField[FieldType.AircraftType, true].Value.Trim());
		}

		// Rule: at a workstation's first start there is neither the map folder nor map.dat: the map is the empty one
		// (a null map kept the GUI's main form from being made).
		[Fact]
		public void FirstStartWithoutAnyMapGivesTheEmptyMap()
		{
			Host();
			Map map = Manager.Map;
			string local = Utils.Settings.PathToLocalData;
			string empty = Path.Combine(Path.GetTempPath(), "zendalor-no-map-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(empty);
			Coordinate zero = Coordinate.ZeroPoint; // Manager.LoadMap sets it from these settings
			try
			{
				Utils.Settings.PathToLocalData = empty;
				Manager.Map = null;
				Manager.LoadMap();
				Assert.NotNull(Manager.Map);
			}
			finally
			{
				Utils.Settings.PathToLocalData = local;
				Manager.Map = map;
				Coordinate.ZeroPoint = zero;
				Directory.Delete(empty, true);
			}
		}

		[Fact]
		public void TableReportListsEveryRowUnderItsColumns()
		{
			var rows = new List<Dictionary<string, string>>
			{
				new Dictionary<string, string> { { "Рейс", "Рейс" }, { "Тип", "Тип" } },
				new Dictionary<string, string> { { "Рейс", "АФЛ101" }, { "Тип", "А320" } },
			};
			TableReportMaker maker = TableReportMaker.FromRows(rows);
			string text = maker.GetTextReport(rows);
			Assert.Contains("АФЛ101", text);
			Assert.Contains("А320", text);
			// The HTML report of a maker that writes only text carries that text.
			Assert.Contains("АФЛ101", maker.GetHtmlReport(rows));
		}

		// Job: FlightManager.ParseRplFile reads an RPL file through 005's record parser into
		// repetitive plans routed over the map, the file's last record included; an unknown route
		// point is a diagnostic of its plan.
		[Fact]
		public void RplFileGivesRepetitivePlansWithRoutes()
		{
			Host();
			lock (Manager.Map.Points)
			{
				Manager.Map.Points.Add(new Airport(Coordinate.FromGeographical(55.97, 37.41)) { Code = "УУЕЕ", Type = FacilityType.Airport });
				Manager.Map.Points.Add(new Airport(Coordinate.FromGeographical(47.49, 39.92)) { Code = "УРСС", Type = FacilityType.Airport });
				Manager.Map.Points.Add(new MapPoint(Coordinate.FromGeographical(52.0, 39.0)) { Code = "ТУСОС", Type = FacilityType.PDZ });
			}
			var layer = new AircraftCharacteristicsLayer { LevelStart = 0, LevelEnd = 12000, IAS = 300, Vy = 15 };
			var category = new AircraftPerformanceCategory { Vk = 830, Vo = 250, Ascend = new List<AircraftCharacteristicsLayer> { layer }, Descent = new List<AircraftCharacteristicsLayer> { layer } };
			AircraftType.Types.Add(new AircraftType { Code = "А321", Vk = 830, Category = category });
			string file = Path.Combine(Path.GetTempPath(), "QQQ16w951.rpl");
			File.WriteAllText(file, "0 161001 SNDR: QQQ\n1 RPL QQQ 16-951 NLST 161030 170325 0001\n" +
				"2 161030 170325 1234567 QQQ951 A321 M UUEE 0830 URSS 0215 +\n3 N0450F350 DCT TUSOS DCT\n4 UUWV0010\n" +
				"2 161030 170325 1030000 QQQ952 A321 M UUEE 1230 URSS 0215 +\n3 N0450F350 DCT XXXXX DCT\n4 UUWV0010\n" +
				"9 161001 SNDR: QQQ 000002\n");
			try { FlightManager.ParseRplFile(file); }
			finally { File.Delete(file); }

			RPLFlight first = FlightManager.RPLFlights.Single(f => f.Number == "QQQ951");
			Assert.Equal(new[] { "УУЕЕ", "ТУСОС", "УРСС" }, first.FlightPlan.Points.Select(p => p.Point.Code).Where(c => !string.IsNullOrEmpty(c)));
			Assert.Equal(new TimeSpan(8, 30, 0), first.DepartureTime.TimeOfDay);
			Assert.Equal("1234567", first.WeekDays);
			Assert.Equal(new DateTime(2017, 3, 25), first.EndDate);
			RPLFlight last = FlightManager.RPLFlights.Single(f => f.Number == "QQQ952");
			Assert.Contains(last.Diagnostics.Records, d => d.Content == DiagnosticRecordContent.PointNotFound);
		}

		// Loads an RPL file of QQQ records over the flights map; gives the error of the load (null if none).
		private static FormatException LoadRpl(string name, string records)
		{
			FlightMap();
			string file = Path.Combine(Path.GetTempPath(), name);
			File.WriteAllText(file, "0 161001 SNDR: QQQ\n1 RPL QQQ 16-962 NLST 161030 170325 0001\n" + records + "9 161001 SNDR: QQQ 000002\n");
			try { FlightManager.ParseRplFiles(new[] { file }); return null; }
			catch (FormatException e) { return e; }
			finally { File.Delete(file); }
		}

		// Job: an RPL record's times are read on a 24-hour clock: a 14:30 departure is not made 02:30.
		[Fact]
		public void RplFileKeepsAfternoonDeparture()
		{
			LoadRpl("QQQ16w962.rpl", "2 161030 170325 1234567 QQQ962 A320 M UUEE 1430 ULLI 0120 +\n3 N0450F330 DCT TUSOS DCT\n4 ULLO0010\n");
			RPLFlight rpl = FlightManager.RPLFlights.Single(f => f.Number == "QQQ962");
			FlightManager.RPLFlights.Remove(rpl);
			Assert.Equal(new TimeSpan(14, 30, 0), rpl.DepartureTime.TimeOfDay);
		}

		// Job: a record that does not read (departure "1X00") is reported with its file and line, and the good record
		// beside it is loaded.
		[Fact]
		public void RplFileBadRecordLeavesItsNeighbourLoaded()
		{
			FormatException error = LoadRpl("QQQ16w963.rpl", "2 161030 170325 1234567 QQQ963 A320 M UUEE 1X00 ULLI 0120 +\n3 N0450F330 DCT TUSOS DCT\n4 ULLO0010\n" +
				"2 161030 170325 1234567 QQQ964 A320 M UUEE 0830 ULLI 0120 +\n3 N0450F330 DCT TUSOS DCT\n4 ULLO0010\n");
			RPLFlight good = FlightManager.RPLFlights.SingleOrDefault(f => f.Number == "QQQ964");
			FlightManager.RPLFlights.Remove(good);
			Assert.NotNull(good);
			Assert.StartsWith("QQQ16w963.rpl, строка 3: запись не загружена.", error.Message);
			Assert.DoesNotContain(FlightManager.RPLFlights, f => f.Number == "QQQ963");
		}

		// Job: a record whose flight index is not six characters is reported with its line and not loaded.
		[Fact]
		public void RplFileRecordWithShortIndexIsReported()
		{
			FormatException error = LoadRpl("QQQ16w965.rpl", "2 161030 170325 1234567 QQQ96 A320 M UUEE 0830 ULLI 0120 +\n3 N0450F330 DCT TUSOS DCT\n4 ULLO0010\n");
			Assert.Equal("QQQ16w965.rpl, строка 3: запись не загружена. Ошибка записи индекса рейса", error?.Message);
		}

		// Job: the OBREREN RPL list saves RPLFlights to a file (StaticSerializer.SerializeToBinary) and
		// FlightManager.LoadRplFlights reads it back, the plans' diagnostic records with them.
		[Fact]
		public void SavedRplFlightsLoadWithTheirDiagnostics()
		{
			Host();
			var rpl = new RPLFlight { Number = "QQQ961" };
			rpl.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.WrongSpeed);
			string file = Path.Combine(Path.GetTempPath(), "QQQ961-RplFlights.dat");
			try
			{
				StaticSerializer.SerializeToBinary(file, new EventedList<RPLFlight> { rpl });
				FlightManager.LoadRplFlights(file);
				RPLFlight loaded = FlightManager.RPLFlights.Single(f => f.Number == "QQQ961");
				FlightManager.RPLFlights.Remove(loaded);
				Assert.Equal(DiagnosticType.Warning, Assert.Single(loaded.Diagnostics.Records).Type);
			}
			finally { File.Delete(file); }
		}

		// Job: the shipped directory gate (Settings/Directory.gate.xml, read as 011 Arm.CreateDataGate
		// reads it), started by Manager.StartDataGatesWorking, takes a folder of telegram files into
		// TelegramManager, parsed into fields; a malformed telegram comes with its error.
		[Fact]
		public void DirectoryGateTakesTelegramFilesIn()
		{
			Host();
			string gateFile = Path.Combine(Path.GetDirectoryName(typeof(Manager).Assembly.Location), "Settings", "Directory.gate.xml");
			DataGateSettings settings = StaticSerializer.DeserializeFromXml<DataGateSettings>(XmlReader.Create(gateFile), true);
			Assert.Equal(DataGateType.Directory, settings.GateType);
			string dir = Path.Combine(Path.GetTempPath(), "gate-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			const string header = "ЗЦЗЦ ЛБА001\nФФ УУУУЗРЗЬ\n121200 УУЕЕЗТЗЬ\n";
			File.WriteAllText(Path.Combine(dir, "1.txt"), header + "(ФПЛ-АФЛ901-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ1200\n-Н0450Ф330 ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/201213)\n");
			File.WriteAllText(Path.Combine(dir, "2.txt"), header + "(ЦНЛ-АФЛ901-УУЕЕ1200-УЛЛИ-ДОФ/201213)\n");
			File.WriteAllText(Path.Combine(dir, "3.txt"), header + "(ФПЛ-АФЛ902-ИС\n-А320/М\n-УУЕЕ12\n)\n");
			settings.DirectoryIn = dir;
			var gate = new DirectoryDataGate { Settings = settings };
			Func<string, Telegram> from = name => TelegramManager.Telegrams.FirstOrDefault(t => t.SourceFiles.Contains(Path.Combine(dir, name)));
			Manager.DataGates.Add(gate);
			try
			{
				Manager.StartDataGatesWorking();
				for (int i = 0; i < 60; i++)
				{
					try { if (from("3.txt") != null) break; }
					catch (InvalidOperationException) { }  // the gate's thread is adding telegrams
					Thread.Sleep(500);
				}
			}
			finally
			{
				Manager.StopDataGatesWorking();
				Manager.DataGates.Remove(gate);
				Directory.Delete(dir, true);
			}

			Telegram fpl = from("1.txt");
			Assert.Equal(TelegramType.FPL, fpl.Type);
			Assert.Equal("АФЛ901", fpl.TelegramField[FieldType.FlightNumber, true].Value.Trim());
			Assert.Equal(TelegramType.CNL, from("2.txt").Type);
			Assert.Contains(from("3.txt").Diagnostics.Records, d => d.Type == DiagnosticType.Error && d.Comment.Contains("13"));
		}

		// A watching directory gate (PollPeriod 0) reads a telegram file once its writer lets it go,
		// without a record logged for every try while the writer holds it.
		[Fact]
		public void WatchingGateReadsAFileOnceItsWriterLetsItGo()
		{
			Host();
			string dir = Path.Combine(Path.GetTempPath(), "watch-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, "1.txt");
			var gate = new DirectoryDataGate { Settings = new DataGateSettings { GateType = DataGateType.Directory, DirectoryIn = dir, PollPeriod = 0 } };
			string text = null;
			gate.DataReceived += (o, e) => text = e.Text;
			Func<int> tries = () => { lock (Utils.Log.Records) return Utils.Log.Records.Count(r => r.Attachment is IOException && ((IOException)r.Attachment).Message.Contains(file)); };
			Logger errors = Utils.ErrorsLog;
			Utils.ErrorsLog = null;   // errors stay in Utils.Log, which is not saved and cleared at 1000
			gate.Start();
			try
			{
				using (var writer = new StreamWriter(File.Create(file)))   // shares the file with no reader
				{
					writer.Write("(ЦНЛ-АФЛ901-УУЕЕ1200-УЛЛИ-ДОФ/201213)");
					Thread.Sleep(2000);
				}
				for (int i = 0; i < 50 && text == null; i++) Thread.Sleep(100);
				Assert.Equal("(ЦНЛ-АФЛ901-УУЕЕ1200-УЛЛИ-ДОФ/201213)", text);
				Assert.InRange(tries(), 1, 10);
			}
			finally
			{
				gate.Stop();
				Utils.ErrorsLog = errors;
				Directory.Delete(dir, true);
			}
		}

		// Map points and an aircraft type the flight tests route over; added once, whichever test runs first.
		internal static void AddPoint(string code, double lat, double lon, FacilityType type)
		{
			lock (Manager.Map.Points)
				if (!Manager.Map.Points.Any(p => p.Code == code))
					Manager.Map.Points.Add(type == FacilityType.Airport ? new Airport(Coordinate.FromGeographical(lat, lon)) { Code = code, Type = type } : new MapPoint(Coordinate.FromGeographical(lat, lon)) { Code = code, Type = type });
			// A ground control workstation (RunSettings.IsGC) checks airports against the map's ports.
			lock (Manager.Map.Ports)
				if (type == FacilityType.Airport && Manager.Map.FindPort(code) == null)
					Manager.Map.Ports.Add(new AirspaceElement { Code = code });
		}

		internal static void FlightMap()
		{
			Host();
			AddPoint("УУЕЕ", 55.97, 37.41, FacilityType.Airport);
			AddPoint("УЛЛИ", 59.80, 30.26, FacilityType.Airport);
			AddPoint("ТУСОС", 57.0, 34.0, FacilityType.PDZ);
			lock (AircraftType.Types)
				if (!AircraftType.Types.Any(a => a.Code == "А320"))
				{
					var layer = new AircraftCharacteristicsLayer { LevelStart = 0, LevelEnd = 12000, IAS = 300, Vy = 15 };
					var category = new AircraftPerformanceCategory { Vk = 830, Vo = 250, Ascend = new List<AircraftCharacteristicsLayer> { layer }, Descent = new List<AircraftCharacteristicsLayer> { layer } };
					AircraftType.Types.Add(new AircraftType { Code = "А320", Vk = 830, Category = category });
				}
		}

		internal static Telegram Incoming(string body)
		{
			Telegram t = Telegram.CreateTelegram("ЗЦЗЦ ЛБА" + (++_serial).ToString("000") + "\nФФ УУУУЗРЗЬ\n" + Manager.CurrentUTCTime.ToString("ddHHmm") + " УУЕЕЗТЗЬ\n" + body + "\n");
			TelegramManager.Current.AddTelegram(t);
			return t;
		}
		private static int _serial;

		// Job: telegrams handed to TelegramManager (as Manager.OnTextRecieved does) reach FlightManager:
		// an FPL gives a flight with its route over the map, CHG/DLA/DEP/ARR update it, CNL cancels it;
		// an FPL over an unknown point carries that diagnostic.
		[Fact]
		public void FlightsFollowTheirTelegrams()
		{
			FlightMap();
			RunSettings.Settings.AutoAcceptTelegrams = true;
			Manager.RaiseManagerStartWorking();
			// Operative telegrams are dated to lie within 12 hours of now, so the times follow the clock.
			DateTime dep = Manager.CurrentUTCTime.Date.AddHours(Manager.CurrentUTCTime.Hour + 1);
			Func<DateTime, string> hm = d => d.ToString("HHmm");
			string dof = dep.ToString("yyMMdd");
			Incoming("(ФПЛ-ЛБА511-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ" + hm(dep) + "\n-Н0450Ф330 ДЦТ ТУСОС ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/" + dof + ")");
			Flight f = FlightManager.Flights.Single(x => x.Number == "ЛБА511");
			Assert.Equal(new[] { "УУЕЕ", "ТУСОС", "УЛЛИ" }, f.FlightPlan.Points.Select(p => p.Point.Code).Where(c => !string.IsNullOrEmpty(c)));

			Incoming("(ЦХГ-ЛБА511-УУЕЕ" + hm(dep) + "-УЛЛИ-ДОФ/" + dof + "-15/Н0450Ф350 ДЦТ ТУСОС ДЦТ)");
			Assert.Contains("Ф350", f.Info.Route);
			Incoming("(ДЛА-ЛБА511-УУЕЕ" + hm(dep.AddMinutes(30)) + "-УЛЛИ-ДОФ/" + dof + ")");
			Assert.Equal(dep.AddMinutes(30), f.DepartureTime);
			Assert.Equal(FlightTelegramState.Delayed, f.TelegramState);
			Incoming("(ДЕП-ЛБА511-УУЕЕ" + hm(dep.AddMinutes(35)) + "-УЛЛИ-ДОФ/" + dof + ")");
			Assert.Equal(FlightExecuteState.Departured, f.ExecuteState);
			Incoming("(АРР-ЛБА511-УУЕЕ" + hm(dep.AddMinutes(35)) + "-УЛЛИ" + hm(dep.AddMinutes(115)) + ")");
			Assert.Equal(FlightTelegramState.Arrived, f.TelegramState);
			Assert.Equal(FlightExecuteState.Executed, f.ExecuteState);
			Incoming("(ЦНЛ-ЛБА511-УУЕЕ" + hm(dep.AddMinutes(35)) + "-УЛЛИ-ДОФ/" + dof + ")");
			Assert.Equal(FlightTelegramState.Canceled, f.TelegramState);

			Incoming("(ФПЛ-ЛБА512-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ" + hm(dep) + "\n-Н0450Ф330 ДЦТ ЖЖЖЖЖ ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/" + dof + ")");
			Flight bad = FlightManager.Flights.Concat(FlightManager.NotAcceptedFlights).Single(x => x.Number == "ЛБА512");
			Assert.Contains(bad.Diagnostics.Records, d => d.Content == DiagnosticRecordContent.PointNotFound);
		}

		// Job: a telegram linked to its flight once more (FlightManager.LinkFlightWithTelegram) is not added to the
		// flight's sources again, and gives false, so the link is not stored twice.
		[Fact]
		public void TelegramAmongTheSourcesIsNotAddedAgain()
		{
			Host();
			var flight = new Flight();
			Telegram t = Telegram.CreateTelegram(Fpl);
			Assert.True(flight.TryAddSource(t));
			Assert.False(flight.TryAddSource(t));
			Assert.Single(flight.Sources);
		}

		// Job: the flight menu's "АЛР" makes the alerting message from the flight.
		[Fact]
		public void AlrMessageIsMadeFromTheFlight()
		{
			FlightMap();
			RunSettings.Settings.AutoAcceptTelegrams = true;
			Manager.RaiseManagerStartWorking();
			DateTime dep = Manager.CurrentUTCTime.Date.AddHours(Manager.CurrentUTCTime.Hour + 1);
			Incoming("(ФПЛ-ЛБА521-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ" + dep.ToString("HHmm") + "\n-Н0450Ф330 ДЦТ ТУСОС ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/" + dep.ToString("yyMMdd") + ")");
			string alr = FlightManager.Flights.Single(x => x.Number == "ЛБА521").GenerateMessage(TelegramType.ALR);
			Assert.StartsWith("(АЛР-ЛБА521-", alr);
			Assert.Contains("ДАТА/" + dep.ToString("ddMM") + " УТЦ/", alr);
		}

		// Runs the telegrams with Manager's playing-mode clock started at now.
		private static void AtClock(DateTime now, Action telegrams)
		{
			FlightMap();
			RunSettings.Settings.AutoAcceptTelegrams = true;
			Manager.RaiseManagerStartWorking();
			Manager.PlayModeStart(now, DateTime.MaxValue);
			try { telegrams(); }
			finally { Manager.PlayModeStop(); }
		}

		// Job: an ARR sent after midnight finds the flight that left before midnight and lands it on the next day.
		[Fact]
		public void ArrivalAfterMidnightLandsTheFlightOnTheNextDay()
		{
			Flight f = null;
			AtClock(new DateTime(2030, 12, 13, 23, 20, 0), () =>
			{
				Incoming("(ФПЛ-ЛБА531-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ2335\n-Н0450Ф330 ДЦТ ТУСОС ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/301213)");
				f = FlightManager.Flights.Single(x => x.Number == "ЛБА531");
				Manager.Timer.Time = new DateTime(2030, 12, 13, 23, 36, 0);
				Incoming("(ДЕП-ЛБА531-УУЕЕ2335-УЛЛИ)");
				Manager.Timer.Time = new DateTime(2030, 12, 14, 0, 56, 0);
				Incoming("(АРР-ЛБА531-УУЕЕ2335-УЛЛИ0055)");
			});
			Assert.Equal(FlightTelegramState.Arrived, f.TelegramState);
			Assert.Equal(FlightExecuteState.Executed, f.ExecuteState);
			Assert.Equal(new DateTime(2030, 12, 14, 0, 55, 0), f.ArrivialTime);
		}

		// Job: the clock window at 02:00 local time shows the night that began the previous evening (23:10) and ends
		// at this morning's sunrise (04:30), not tonight's start and tomorrow's sunrise.
		[Fact]
		public void ClockWindowAfterMidnightShowsLastEveningsNight()
		{
			FlightMap();
			var day = new DateTime(2030, 12, 14);
			var times = new[]
			{
				new DayLightStateTimes { Date = day.AddDays(-1), Sunrise = new TimeSpan(4, 20, 0), Day = new TimeSpan(5, 30, 0), Sunset = new TimeSpan(22, 0, 0), Night = new TimeSpan(23, 10, 0) },
				new DayLightStateTimes { Date = day, Sunrise = new TimeSpan(4, 30, 0), Day = new TimeSpan(5, 40, 0), Sunset = new TimeSpan(22, 10, 0), Night = new TimeSpan(23, 20, 0) },
				new DayLightStateTimes { Date = day.AddDays(1), Sunrise = new TimeSpan(4, 40, 0), Day = new TimeSpan(5, 50, 0), Sunset = new TimeSpan(22, 20, 0), Night = new TimeSpan(23, 30, 0) },
			};
			DayLightStateTimes.Times.AddRange(times);
			Manager.PlayModeStart(day.AddHours(2 - Utils.Settings.TimeZone), DateTime.MaxValue);
			try
			{
				using (var window = new ControlsAndWindows.ClockWindow())
				{
					window.Show();
					Func<string, object> field = name => typeof(ControlsAndWindows.ClockWindow).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(window);
					Func<string, string> text = name => ((System.Windows.Forms.Label)field(name)).Text;
					((System.Windows.Forms.RadioButton)field("_localRB")).Checked = true;
					WindowHarness.Pump(1500);
					Assert.StartsWith("02:0", text("_timeLabel"));
					Assert.Equal("23:10", text("_beginValueLabel"));
					Assert.Equal("04:30", text("_endValueLabel"));
				}
			}
			finally
			{
				Manager.PlayModeStop();
				foreach (var t in times) DayLightStateTimes.Times.Remove(t);
			}
		}

		// Job: a telegram sent at 00:05 with the previous day's DOF (a CNL; DEP and DLA carry no field 18 here) is
		// dated that night, not a month back nor, on the 1st with a DOF of the 31st, a month early, and finds its flight.
		[Theory]
		[InlineData("ЛБА532", 13, "301213")]
		[InlineData("ЛБА534", 31, "301231")]
		public void CancelSentAfterMidnightFindsYesterdaysFlight(string number, int day, string dof)
		{
			Flight f = null;
			AtClock(new DateTime(2030, 12, day, 23, 30, 0), () =>
			{
				Incoming($"(ФПЛ-{number}-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ2345\n-Н0450Ф330 ДЦТ ТУСОС ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/{dof})");
				f = FlightManager.Flights.Single(x => x.Number == number);
				Manager.Timer.Time = new DateTime(2030, 12, day, 0, 5, 0).AddDays(1);
				Incoming($"(ЦНЛ-{number}-УУЕЕ2345-УЛЛИ-ДОФ/{dof})");
			});
			Assert.Equal(FlightTelegramState.Canceled, f.TelegramState);
		}

		// Job: an FPL sent on 31 December with DOF 1 January is dated in the DOF's year and gives its flight.
		[Fact]
		public void PlanSentOnNewYearsEveForJanuaryGivesItsFlight()
		{
			AtClock(new DateTime(2030, 12, 31, 23, 30, 0), () =>
				Incoming("(ФПЛ-ЛБА533-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ0030\n-Н0450Ф330 ДЦТ ТУСОС ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/310101)"));
			Flight f = FlightManager.Flights.Single(x => x.Number == "ЛБА533");
			Assert.Equal(new DateTime(2031, 1, 1, 0, 30, 0), f.DepartureTime);
		}

		// Job: with the day changing at 06:00, a flight that leaves at 02:00 stands in the АНО МДП report under the
		// report day before, in one slice with one date heading.
		[Fact]
		public void FlightsTimeReportDaysRunFromTheDayChangeTime()
		{
			Host();
			TimeSpan change = Utils.Settings.TimeOfDateChanging;
			try
			{
				AtClock(new DateTime(2030, 12, 20, 1, 0, 0), () =>
					Incoming("(ФПЛ-ЛБА535-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ0200\n-Н0450Ф330 ДЦТ ТУСОС ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/301220)"));
				Assert.Contains(FlightManager.Flights, x => x.Number == "ЛБА535");
				Utils.Settings.TimeOfDateChanging = TimeSpan.FromHours(6);
				var maker = new FlightsTimeReportMaker { FromDate = new DateTime(2030, 12, 19), ToDate = new DateTime(2030, 12, 20) };
				string text = maker.GetTextReport(null);
				Assert.StartsWith("АНОМДП 191230", text);
				Assert.DoesNotContain("АНОМДП 201230", text);
			}
			finally { Utils.Settings.TimeOfDateChanging = change; }
		}

		// Job: the route text made from a plan writes the speed and level group at the point where they change.
		[Fact]
		public void PlanRouteTextWritesTheLevelChange()
		{
			FlightMap();
			AddPoint("ГОГОЛ", 57.6, 33.2, FacilityType.PDZ);
			AddPoint("ВЕДЕР", 58.2, 32.4, FacilityType.PDZ);
			AddPoint("КОПОР", 58.9, 31.4, FacilityType.PDZ);
			RunSettings.Settings.AutoAcceptTelegrams = true;
			Manager.RaiseManagerStartWorking();
			DateTime dep = Manager.CurrentUTCTime.Date.AddHours(Manager.CurrentUTCTime.Hour + 1);
			Incoming("(ФПЛ-ЛБА536-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ" + dep.ToString("HHmm") + "\n-Н0450Ф330 ДЦТ ТУСОС ДЦТ ГОГОЛ ДЦТ ВЕДЕР/Н0450Ф350 ДЦТ КОПОР ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/" + dep.ToString("yyMMdd") + ")");
			Flight f = FlightManager.Flights.Single(x => x.Number == "ЛБА536");
			string route = f.FlightPlan.GenerateRoute(new List<string>());
			// ВЕДЕР/<speed and level>/<time>; ГОГОЛ before it keeps the level: no group.
			Assert.Matches(@"ВЕДЕР/[^/ ]+/\d{4} ", route);
			Assert.Matches(@"ГОГОЛ/\d{4} ", route);
		}

		// Job: a plan from a foreign aerodrome enters the control area at an entry point near its border, followed
		// at once by a point inside the area: that point stays in the plan.
		[Fact]
		public void PlanEnteringTheAreaKeepsThePointAfterTheEntry()
		{
			FlightMap();
			AddPoint("НИАР", 55.9, 35.0, FacilityType.PDZ);
			AddPoint("ИНСАЙ", 57.0, 35.5, FacilityType.PDZ);
			lock (Manager.Map.Points) Manager.Map.Points.First(p => p.Code == "НИАР").IsInOut = true;
			Assert.Equal(new[] { "НИАР", "ИНСАЙ", "ТУСОС" }, PlanThroughSquareArea("ЛБА537", "НИАР ИНСАЙ ДЦТ ТУСОС ДЦТ").Take(3));
		}

		// Sends the plan of a flight from the foreign aerodrome ЕВРА along the route given, through a control area
		// ЗОНА of 56-58 N, 33-37 E, and gives its plan's named points; the map's own area is put back after.
		static string[] PlanThroughSquareArea(string number, string route)
		{
			// The foreign aerodrome is known as a port (a GC workstation checks that), not as a map point.
			lock (Manager.Map.Ports)
				if (Manager.Map.FindPort("ЕВРА") == null) Manager.Map.Ports.Add(new AirspaceElement { Code = "ЕВРА" });
			RunSettings.Settings.AutoAcceptTelegrams = true;
			Manager.RaiseManagerStartWorking();
			DateTime dep = Manager.CurrentUTCTime.Date.AddHours(Manager.CurrentUTCTime.Hour + 1);
			AirspaceVolume area = Manager.Map.ControlArea;
			Manager.Map.ControlArea = new AirspaceVolume { Code = "ЗОНА" };
			foreach (var c in new[] { new[] { 56.0, 33.0 }, new[] { 58.0, 33.0 }, new[] { 58.0, 37.0 }, new[] { 56.0, 37.0 } })
				Manager.Map.ControlArea.Border.Add(Coordinate.FromGeographical(c[0], c[1]));
			try
			{
				Incoming("(ФПЛ-" + number + "-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-ЕВРА" + dep.ToString("HHmm") + "\n-Н0450Ф330 " + route + "\n-УЛЛИ0120 УЛЛИ\n-ДОФ/" + dep.ToString("yyMMdd") + ")");
				Flight f = FlightManager.Flights.Concat(FlightManager.NotAcceptedFlights).Single(x => x.Number == number);
				return f.FlightPlan.Points.Select(p => p.Point.Code).Where(c => !string.IsNullOrEmpty(c)).ToArray();
			}
			finally { Manager.Map.ControlArea = area; }
		}

		// Job: a plan from a foreign aerodrome that enters by an airway across the control area (both ends on its
		// border), naming next a point of it away from the border, starts with the airway's points up to that point,
		// from the end it comes from (north: it goes on south-west).
		[Fact]
		public void PlanEnteringByAnAirwayStartsWithItsPoints()
		{
			FlightMap();
			AddPoint("ВХДА", 56.0, 35.0, FacilityType.PDZ);
			AddPoint("ВХДБ", 57.2, 35.0, FacilityType.PDZ);
			AddPoint("ВХДВ", 58.0, 35.0, FacilityType.PDZ);
			var airway = new Airway { Code = "Р987", Name = "Р987" };
			lock (Manager.Map.Points)
				foreach (string code in new[] { "ВХДА", "ВХДБ", "ВХДВ" }) airway.Points.Add(Manager.Map.Points.First(p => p.Code == code));
			lock (Manager.Map.Airways) Manager.Map.Airways.Add(airway);
			try
			{
				Assert.Equal(new[] { "ВХДВ", "ВХДБ", "ТУСОС" }, PlanThroughSquareArea("ЛБА538", "Р987 ВХДБ ДЦТ ТУСОС ДЦТ").Take(3));
			}
			finally
			{
				lock (Manager.Map.Airways) Manager.Map.Airways.Remove(airway);
			}
		}

		// Job: an outgoing telegram made by TelegramManager.AddTelegram and sent by SendTelegram is written
		// to the directory gate's out folder; DistributionManager writes each control zone's plans into
		// that zone's sub-folder through the same gate.
		[Fact]
		public void TelegramsAndDistributionGoOutThroughTheDirectoryGate()
		{
			FlightMap();
			RunSettings.Settings.AutoAcceptTelegrams = true;
			Manager.RaiseManagerStartWorking();
			string gateFile = Path.Combine(Path.GetDirectoryName(typeof(Manager).Assembly.Location), "Settings", "Directory.gate.xml");
			DataGateSettings settings = StaticSerializer.DeserializeFromXml<DataGateSettings>(XmlReader.Create(gateFile), true);
			string dir = Path.Combine(Path.GetTempPath(), "out-" + Guid.NewGuid().ToString("N"));
			settings.DirectoryOut = dir;
			var gate = new DirectoryDataGate { Settings = settings };
			try
			{
				Telegram t = TelegramManager.Current.AddTelegram("(ЦНЛ-ЛБА777-УУЕЕ1200-УЛЛИ-ДОФ/201213)", PriorityRank.FF, "УЛЛЛЗРЗЬ", null, false);
				Assert.False(t.Incoming);
				TelegramManager.SendTelegram(t, gate);
				Assert.Equal(TelegramProcessState.Processed, t.ProcessState);
				string sent = File.ReadAllText(Directory.GetFiles(dir).Single());
				Assert.Contains("ФФ УЛЛЛЗРЗЬ", sent);
				Assert.Contains("(ЦНЛ-ЛБА777-УУЕЕ1200-УЛЛИ-ДОФ/201213)", sent);

				DateTime dep = Manager.CurrentUTCTime.Date.AddHours(Manager.CurrentUTCTime.Hour + 1);
				Incoming("(ФПЛ-ЛБА611-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ" + dep.ToString("HHmm") + "\n-Н0450Ф330 ДЦТ ТУСОС ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/" + dep.ToString("yyMMdd") + ")");
				var zc = new AirspaceVolume { Code = "ЗЦА", Type = VolumeType.ZC };
				foreach (var c in new[] { 50.0, 25.0, 62.0, 25.0, 62.0, 45.0, 50.0, 45.0 }.Select((v, i) => new { v, i }).GroupBy(x => x.i / 2))
					zc.Border.Add(Coordinate.FromGeographical(c.First().v, c.Last().v));
				zc.DistributionSettings = new DistributionSettings { Zc = zc, ChannelType = ChannelType.Directory, FormatSettings = new DistributionFormatSettings { UseAdexp = false }, MailingList = "УЛЛЛЗРЗЬ" };
				var d = new Distribution();
				d.ZCList.Clear();
				d.ZCList.Add(zc);
				var done = new ManualResetEventSlim();
				EventHandler completed = (o, e) => done.Set();
				DistributionManager.DistributionCompleted += completed;
				Manager.DataGates.Add(gate);
				try
				{
					DistributionManager.SendTelegrams(d);
					Assert.True(done.Wait(30000));
				}
				finally
				{
					DistributionManager.DistributionCompleted -= completed;
					Manager.DataGates.Remove(gate);
				}
				string zoneText = File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "ЗЦА")).Single());
				Assert.Contains("ЛБА611", zoneText);
				Assert.Contains("====", zoneText);
			}
			finally
			{
				if (Directory.Exists(dir)) Directory.Delete(dir, true);
			}
		}

		private const string NotamText = "ЗЦЗЦ ЛБА201\nГГ УЛЛИЗРЗЬ\n121200 УУУУЮНЬЬ\n(А0123/30 НОТАМН\nЩ) УЛЛИ/ЩМРЛЦ/ИВ/НБО/А/000/999/5948С03016Е005\nА) УЛЛИ Б) 3012140800 Ц) 3012141000\nЕ) ВПП 10/28 ЗАКРЫТА)\n";

		// Job: a NOTAM telegram gives a restriction closing its aerodrome for the NOTAM's period; IsClosed
		// follows it; restrictions and NOTAMs are saved and loaded back.
		[Fact]
		public void NotamGivesRestrictionThatClosesItsAerodrome()
		{
			FlightMap();
			Airport port;
			lock (Manager.Map.Points) port = (Airport)Manager.Map.Points.First(p => p.Code == "УЛЛИ");
			Telegram t = Telegram.CreateTelegram(NotamText);
			Assert.Equal(TelegramType.NOTAM, t.Type);
			Restriction r = RestrictionsManager.CreateRestrictionFromTelegram(t);
			Assert.Same(port, r.Elements.Single());
			DateTime day = new DateTime(2030, 12, 14);
			RestrictionsManager.AddRestriction(r);
			string file = Path.Combine(Path.GetTempPath(), "restrictions-" + Guid.NewGuid().ToString("N"));
			try
			{
				Assert.True(RestrictionsManager.IsClosed(port, day.AddHours(9)));
				Assert.False(RestrictionsManager.IsClosed(port, day.AddHours(11)));
				// A second closing period of the same restriction leaves the first one closed.
				r.TimeRanges.Add(new RestrictionTimeRange { Begin = day.AddHours(14), End = day.AddHours(16), IntervalOfClosing = true });
				Assert.True(RestrictionsManager.IsClosed(port, day.AddHours(9)));
				Assert.True(RestrictionsManager.IsClosed(port, day.AddHours(8.5), day.AddHours(9.5)));

				RestrictionsManager.AddNotam(Notam.CreateNotamFromTelegram(t));
				Assert.True(RestrictionsManager.SaveRestrictions(file) && RestrictionsManager.SaveNotams(file + ".n"));
				int restrictions = RestrictionsManager.Restrictions.Count, notams = RestrictionsManager.Notams.Count;
				Assert.True(RestrictionsManager.LoadRestrictions(file) && RestrictionsManager.LoadNotams(file + ".n"));
				Assert.Equal(2, RestrictionsManager.Restrictions.Count(x => x.Id == r.Id));
				Assert.Equal(2 * notams, RestrictionsManager.Notams.Count);
				Assert.Equal(new DateTime(2030, 12, 14, 10, 0, 0), RestrictionsManager.Notams.Last().EndTime);
				Assert.Equal(2 * restrictions, RestrictionsManager.Restrictions.Count);
			}
			finally
			{
				RestrictionsManager.Restrictions.RemoveAll(x => x.Id == r.Id);
				RestrictionsManager.Notams.RemoveAll(x => x.Id == r.Id);
				File.Delete(file); File.Delete(file + ".n");
			}
		}

		// Job: each report maker writes its report for data made here (a flight, map points, an airway,
		// a restriction telegram, the control area); the flight card goes through the shipped FlightReport.xslt
		// (bin/Data) with the flight's fields (times on the 24-hour clock) and its points.
		[Fact]
		public void ReportMakersWriteTheirReports()
		{
			FlightMap();
			RunSettings.Settings.AutoAcceptTelegrams = true;
			Manager.RaiseManagerStartWorking();
			DateTime dep = Manager.CurrentUTCTime.Date.AddHours(Manager.CurrentUTCTime.Hour + 1);
			Incoming("(ФПЛ-ЛБА711-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ" + dep.ToString("HHmm") + "\n-Н0450Ф330 ДЦТ ТУСОС ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/" + dep.ToString("yyMMdd") + ")");
			Flight flight = FlightManager.Flights.Single(x => x.Number == "ЛБА711");
			var airway = new Airway { Code = "Б999" };
			lock (Manager.Map.Points) airway.Points.Add(Manager.Map.Points.First(p => p.Code == "ТУСОС"));
			Manager.Map.ControlArea = new AirspaceVolume { Code = "ЗОНА" };
			Manager.Map.ControlArea.Border.Add(Coordinate.FromGeographical(50.5, 25.0));
			lock (Manager.Map.Airways) Manager.Map.Airways.Add(airway);
			try
			{
				Func<ReportMaker, string> text = m => { m.FromDate = dep.Date; m.ToDate = dep.Date.AddDays(1); return m.GetTextReport(null); };
				Assert.Contains("Б999", text(new AirwaysReportMaker()));
				Assert.Contains("ТУСОС", text(new MapPointsReportMaker()));
				Assert.Contains(CoordinateFormat.Classic.LatitudeToString(Manager.Map.ControlArea.Border[0]), text(new BordersReportMaker()));
				Assert.Contains("ЛБА711", text(new DailyPlanReportMaker()));
				// The day's heading stands only over flights of that day (rows need control-area entry/exit points).
				Assert.StartsWith("АНОМДП " + dep.ToString("ddMMyy"), text(new FlightsTimeReportMaker()));
				Assert.StartsWith("Сводный отчет по обстановке в зоне ответственности " + dep.ToString("ddMMyy"), text(new ComplexFISReportMaker()));
				Assert.StartsWith("Сводный отчет по метеоинформации " + dep.ToString("ddMMyy"), text(new MeteoReportMaker()));
				Assert.StartsWith("ОГРАНИЧЕНИЯ ПО МДП " + dep.ToString("ddMMyy"), text(new RestrictionsReportMaker()));
				string card = new FlightReportMaker().GetHtmlReport(flight);
				Assert.Contains("<td>DepTime</td><td>" + dep.ToString("dd.MM.yyyy HH:mm") + "</td>", card);
				Assert.Contains("<td>ТУСОС</td><td>ТУСОС</td>", card);
			}
			finally
			{
				lock (Manager.Map.Airways) Manager.Map.Airways.Remove(airway);
				Manager.Map.ControlArea = null;
			}
		}

		// The flight card's XML text holds the whole document, down to its closing root element.
		[Fact]
		public void FlightToXmlGivesTheWholeDocument()
		{
			Host();
			var flight = new Flight { Number = "АФЛ101", FlightType = FlightType.Common };
			flight.FlightPlan.AircraftType = new AircraftType { Code = "А320", TurbulenceCategory = 'М' };
			string xml = flight.ToXML();
			Assert.Contains("<Number>АФЛ101</Number>", xml);
			Assert.EndsWith("</FlightPlans>", xml);
		}

		// Job: the alarm of each SoundNotificationEventType has its sound (Sounds/*.wav beside the programs)
		// loaded into a player of Manager, which PlaySound plays.
		[Fact]
		public void AlarmSoundsLoad()
		{
			Host();
			var players = (Dictionary<SoundNotificationEventType, System.Media.SoundPlayer>)typeof(Manager).GetField("_soundPlayers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
			Assert.Equal(EnumHandler.GetEnumValues<SoundNotificationEventType>(), players.Keys.OrderBy(k => k));
			Assert.All(players.Values, p => Assert.True(p.IsLoadCompleted));
		}

		// Job: StoreSessionLogData writes the session (.pts) with its telegrams and flights, LoadSessions
		// reads them back.
		[Fact]
		public void SessionIsStoredAndLoadedBack()
		{
			FlightMap();
			RunSettings.Settings.AutoAcceptTelegrams = true;
			Manager.RaiseManagerStartWorking();
			DateTime dep = Manager.CurrentUTCTime.Date.AddHours(Manager.CurrentUTCTime.Hour + 1);
			Telegram fpl = Incoming("(ФПЛ-ЛБА811-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ" + dep.ToString("HHmm") + "\n-Н0450Ф330 ДЦТ ТУСОС ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/" + dep.ToString("yyMMdd") + ")");
			string logs = Utils.Settings.PathToLogs, dir = Path.Combine(Path.GetTempPath(), "logs-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			Utils.Settings.PathToLogs = dir;
			try
			{
				Func<Tuple<List<Telegram>, List<Flight>>> load = () =>
				{
					var telegrams = new List<Telegram>(); var flights = new List<Flight>();
					Manager.LoadSessions(DateTime.MinValue, DateTime.MaxValue, telegrams, flights, new List<RPLFlight>(), new List<LogRecord>());
					return Tuple.Create(telegrams, flights);
				};
				Manager.StoreSessionLogData(false);
				string pts = SessionLogData.LogData.OutputFileName;
				Assert.True(File.Exists(pts));
				var back = load();
				Assert.Contains(back.Item1, t => t.Text == fpl.Text);
				Assert.Equal(new[] { "УУЕЕ", "ТУСОС", "УЛЛИ" }, back.Item2.Single(f => f.Number == "ЛБА811").FlightPlan.Points.Select(p => p.Point.Code).Where(c => !string.IsNullOrEmpty(c)));
			}
			finally
			{
				Utils.Settings.PathToLogs = logs;
				Directory.Delete(dir, true);
			}
		}

		// Job: a stored session is registered by SessionLogData.Import(.pts) in SessionLogs.xml, Export
		// zips it with that list, and Import of the archive into another log folder gives back the same
		// telegrams and flights.
		[Fact]
		public void SessionIsExportedToAZipAndImportedBack()
		{
			FlightMap();
			RunSettings.Settings.AutoAcceptTelegrams = true;
			Manager.RaiseManagerStartWorking();
			DateTime dep = Manager.CurrentUTCTime.Date.AddHours(Manager.CurrentUTCTime.Hour + 1);
			Telegram fpl = Incoming("(ФПЛ-ЛБА821-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ" + dep.ToString("HHmm") + "\n-Н0450Ф330 ДЦТ ТУСОС ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/" + dep.ToString("yyMMdd") + ")");
			string logs = Utils.Settings.PathToLogs, here = Path.Combine(Path.GetTempPath(), "logs-" + Guid.NewGuid().ToString("N")), there = here + "-import";
			string zip = here + ".zendalor-archive";
			SessionLogData current = SessionLogData.LogData;
			Directory.CreateDirectory(here);
			Directory.CreateDirectory(there);
			Utils.Settings.PathToLogs = here;
			try
			{
				Manager.StoreSessionLogData(false);
				string pts = SessionLogData.LogData.OutputFileName;
				SessionLogData.Import(pts);
				SessionLogData.Export(SessionLogData.LogData.Session.Start.AddMinutes(-1), Manager.CurrentUTCTime, zip);
				Session.SessionLog.Records.Clear();
				Utils.Settings.PathToLogs = there;
				SessionLogData.Import(zip);
				Assert.True(File.Exists(Path.Combine(there, Path.GetFileName(pts))));
				var telegrams = new List<Telegram>(); var flights = new List<Flight>();
				Manager.LoadSessions(DateTime.MinValue, DateTime.MaxValue, telegrams, flights, new List<RPLFlight>(), new List<LogRecord>());
				Assert.Contains(telegrams, t => t.Text == fpl.Text);
				Assert.Equal(new[] { "УУЕЕ", "ТУСОС", "УЛЛИ" }, flights.Single(f => f.Number == "ЛБА821").FlightPlan.Points.Select(p => p.Point.Code).Where(c => !string.IsNullOrEmpty(c)));
				var listed = new Logger();
				listed.LoadFromXml(Path.Combine(there, "SessionLogs.xml"));
				Assert.Equal(Path.GetFileName(pts), ((Session)listed.Records.Single().Attachment).GetSessionFileName());
			}
			finally
			{
				SessionLogData.LogData = current;
				Session.SessionLog.Records.Clear();
				Session.SessionLog.LogPath = Logger.LogsPath;
				Utils.Settings.PathToLogs = logs;
				Directory.Delete(here, true);
				Directory.Delete(there, true);
				File.Delete(zip);
			}
		}

		// An archive's session list is read as sessions only: a list holding another type is refused.
		[Fact]
		public void ArchiveSessionListHoldingAnotherTypeIsRefused()
		{
			Host();
			string logs = Utils.Settings.PathToLogs, dir = Path.Combine(Path.GetTempPath(), "logs-" + Guid.NewGuid().ToString("N")), zip = dir + ".zendalor-archive";
			Directory.CreateDirectory(dir);
			Utils.Settings.PathToLogs = dir;
			try
			{
				var list = new Logger();
				list.Add(new Version(1, 0));
				using (var z = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(zip)))
				{
					z.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("SessionLogs"));
					StaticSerializer.SerializeToBinary(z, list, false);
				}
				Assert.Throws<System.Runtime.Serialization.SerializationException>(() => SessionLogData.Import(zip));
			}
			finally
			{
				Session.SessionLog.Records.Clear();
				Session.SessionLog.LogPath = Logger.LogsPath;
				Utils.Settings.PathToLogs = logs;
				Directory.Delete(dir, true);
				File.Delete(zip);
			}
		}

		// Job: PelengManagerInit connects to the direction finder the settings name (here a peer on
		// 127.0.0.1 sending packets coded by 024's PelengRawBuilder, as 027's SenderApp codes them);
		// a bearing updates Pelengator.Current, a packet with the ARP fault flag leaves it as it was and
		// sets the device's state to Warning.
		[Fact]
		public void DirectionFinderPacketsUpdateThePelengator()
		{
			Host();
			var device = new TcpListener(IPAddress.Loopback, 0);
			device.Start();
			string address = Utils.Settings.PelengatorAddress;
			int port = Utils.Settings.PelengatorPort;
			Utils.Settings.PelengatorAddress = "127.0.0.1";
			Utils.Settings.PelengatorPort = ((IPEndPoint)device.LocalEndpoint).Port;
			RunSettings.Settings.UsePeleng = true;
			Socket link = null;
			var added = new AutoResetEvent(false);
			try
			{
				PelengManager.PelengManagerInit();
				PelengManager.Manager.PelengAdded += (o, e) => added.Set();
				var accepted = device.AcceptSocketAsync();
				Assert.True(accepted.Wait(20000));
				link = accepted.Result;
				Func<bool, double, byte[]> packet = (arp, azimuth) => Protocol.PelengRawBuilder.BuildRaw(
					new Protocol.PelengPacket(chanelNumber: 7, startCommunicationSign: false, arpState: arp, chanelState: true, azimuth: azimuth));
				link.Send(packet(true, 123.4));
				Assert.True(added.WaitOne(10000));
				Assert.Equal(123.4, Pelengator.Current.Azimuth, 6);
				Assert.Equal(7, Pelengator.Current.Code);
				for (int i = 0; i < 20 && Pelengator.Current.PelengState != PelengState.Relevant; i++) Thread.Sleep(100);
				Assert.Equal(PelengState.Relevant, Pelengator.Current.PelengState);
				link.Send(packet(false, 200.0));
				Assert.True(added.WaitOne(10000));
				Assert.Equal(123.4, Pelengator.Current.Azimuth, 6);
				Thread.Sleep(200);
				Assert.Equal(EquipmentState.Warning, PelengManager.Manager.EquipmentState);
				byte[] flagged = packet(true, 200.0);
				flagged[3] |= 0x40;   // flag bit 14 alone (not a service packet) weighs nothing
				link.Send(flagged);
				Assert.True(added.WaitOne(10000));
				Assert.Equal(200.0, Pelengator.Current.Azimuth, 6);
			}
			finally
			{
				if (PelengManager.Manager != null)
				{
					PelengManager.Manager.StopConnecting = true;
					PelengManager.Manager.StopWatch = true;
					PelengManager.Manager = null;
				}
				link?.Close();
				device.Stop();
				RunSettings.Settings.UsePeleng = false;
				Utils.Settings.PelengatorAddress = address;
				Utils.Settings.PelengatorPort = port;
			}
		}

		// Job: a workstation's first start on a new machine (an empty config folder): the settings make the
		// local data and log folders, so RunSettings.xml is saved and PelengManager opens peleng.dat there.
		[Fact]
		public void FirstStartWritesRunSettingsAndThePelengLog()
		{
			Host();
			ApplicationSettings application = ApplicationSettings.Settings;
			BaseApplicationSettings settings = Utils.Settings;
			string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), home = Path.Combine(Path.GetTempPath(), "config-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
			PelengManager manager = null;
			try
			{
				Utils.LoadSettings(Path.Combine(home, "Settings.xml"));
				RunSettings.SaveRunSettings();
				manager = new PelengManager(Utils.Settings.PelengatorPort, "127.0.0.1");
				Assert.True(File.Exists(Path.Combine(home, "Data", "RunSettings.xml")));
				Assert.True(File.Exists(Path.Combine(home, "Logs", "peleng.dat")));
			}
			finally
			{
				if (manager != null) manager.StopConnecting = manager.StopWatch = true;
				ApplicationSettings.Settings = application;
				Utils.Settings = settings;
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
				if (Directory.Exists(home)) Directory.Delete(home, true);
			}
		}

		// Job: MailManager.SendNewMailsAsync sends the outgoing mails through the SMTP server of the
		// settings and LoadMailAsync fetches the mailbox over POP3 into IncomingMails, storing the
		// attachments (the local Postfix/Dovecot of stubs/ActiveUp.Net.Mail/mail-server-setup.sh).
		[Fact]
		public void MailIsSentAndLoadedBackThroughTheLocalServer()
		{
			Host();
			Func<int, MailSettings> server = p => new MailSettings { MailServerAdress = "127.0.0.1", MailServerPort = p, MailUserName = "zmail", MailPassword = "zmail", Email = "zmail@localhost" };
			Utils.Settings.PopSettings = server(110);
			Utils.Settings.SmtpSettings = server(25);
			string subject = "План ЛБА911 " + Guid.NewGuid().ToString("N");
			string file = Path.Combine(Path.GetTempPath(), "plan-" + Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(file, "(ФПЛ-ЛБА911-ИС)");
			var msg = new ActiveUp.Net.Mail.Message { Subject = subject };
			msg.To.Add("zmail@localhost");
			msg.BodyText.Text = "Рейс ЛБА911";
			msg.Attachments.Add(file, false);
			var done = new AutoResetEvent(false);
			EventHandler finished = (o, e) => { if (MailManager.Status == "Завершено") done.Set(); };
			MailManager.StatusChanged += finished;
			try
			{
				MailManager.OutgoingMails.Add(msg);
				MailManager.SendNewMailsAsync();
				Assert.True(done.WaitOne(30000));
				Assert.Contains(msg, MailManager.SentMails);
				Assert.Equal(subject, msg.Subject);
				ActiveUp.Net.Mail.Message got = null;
				for (int i = 0; i < 20 && got == null; i++)   // Postfix delivers into the mailbox in a moment
				{
					MailManager.LoadMailAsync();
					Assert.True(done.WaitOne(30000));
					got = MailManager.IncomingMails.Find(m => m.Subject == subject);
					if (got == null) Thread.Sleep(500);
				}
				Assert.NotNull(got);
				Assert.Equal("zmail@localhost", got.From.Email);
				Assert.Contains("Рейс ЛБА911", got.BodyText.Text);
				Assert.Equal("(ФПЛ-ЛБА911-ИС)", File.ReadAllText(Path.Combine(Utils.ExtendPathToLocalData("Attachments"), got.MessageId, Path.GetFileName(file))));
			}
			finally
			{
				MailManager.StatusChanged -= finished;
				File.Delete(file);
			}
		}

		// Field rules, each through 013's Field.Create<T> (as Field16Field, FlightManager and the
		// telegram parser call it); the last rows of each theory are the error paths.
		private static List<DiagnosticRecord> Diagnosed(Field f)
		{
			var d = new Diagnostics();
			f.FillDiagnostics(d);
			return d.Records;
		}

		[Theory]
		[InlineData("1230", 12, 30, false)]
		[InlineData("-УУЕЕ0945", 9, 45, false)]
		[InlineData("1275", 12, 0, true)]   // minutes over 59: an error, read as 0
		public void TimeFieldReadsHoursAndMinutes(string text, int hours, int minutes, bool error)
		{
			TimeField f = Field.Create<TimeField>(null, text);
			Assert.Equal(new TimeSpan(hours, minutes, 0), f.Time);
			Assert.Equal(error, Diagnosed(f).Any(d => d.Type == DiagnosticType.Error && d.Content == DiagnosticRecordContent.IncorrectTime));
		}

		[Theory]
		[InlineData("5548С03730В", false, 55.8, 37.5)]
		[InlineData("(554830N0373015E)", false, 55.808333, 37.504167)]
		[InlineData("5548,5N03730E", false, 55.808333, 37.5)]   // after a comma: tenths of a minute
		[InlineData("3348S07030W", false, -33.8, -70.5)]   // south and west: negative
		[InlineData("5548N03730", false, double.NaN, double.NaN)]   // a hemisphere letter missing: no coordinate
		public void CoordinateFieldReadsDegreesMinutesSeconds(string text, bool allowMissingCodes, double lat, double lon)
		{
			var settings = new ParseCoordinateFieldSettings { AllowMissingLatitudeLongitudeCode = allowMissingCodes };
			CoordinateField f = Field.Create<CoordinateField>(settings, text);
			if (double.IsNaN(lat)) { Assert.Null(f); return; }
			Assert.Equal(lat, f.Coordinate.Latitude, 5);
			Assert.Equal(lon, f.Coordinate.Longitude, 5);
		}

		// Job: the records of the airport (ARD) and point (TVT) guide telegrams give their coordinates signed by the
		// hemisphere letter; a record whose coordinates are unknown ("?") gives its airport or point without an error.
		[Theory]
		[InlineData("УУЕЕ=UUEE=SVO=ШЕРЕМЕТЬЕВО=55С=37В=?=?=?=?=/", 55.0, 37.0)]
		[InlineData("САЕЗ=SAEZ=EZE=ЭЗЕЙСА=34Ю=58З=?=?=?=?=/", -34.0, -58.0)]
		[InlineData("УУЕЕ=UUEE=SVO=ШЕРЕМЕТЬЕВО=?=?=?=?=?=?=/", 0.0, 0.0)]
		public void GuideRecordsGiveSignedCoordinates(string ard, double lat, double lon)
		{
			ARDField f = Field.Create<ARDField>(null, ard);
			Assert.DoesNotContain(Diagnosed(f), d => d.Type == DiagnosticType.Error);
			Airport a = f.Airport;
			Assert.Equal(ard.Substring(0, 4), a.Code);
			Assert.Equal(lat, a.Latitude, 6);
			Assert.Equal(lon, a.Longitude, 6);
			string tvt = "ТОЧКА=" + string.Join("=", ard.Split('=').Skip(3).Take(3)) + "=?=?=/";
			TVTField t = Field.Create<TVTField>(null, tvt);
			Assert.DoesNotContain(Diagnosed(t), d => d.Type == DiagnosticType.Error);
			MapPoint p = t.MapPoint;
			Assert.Equal("ТОЧКА", p.Code);
			Assert.Equal(lat, p.Latitude, 6);
			Assert.Equal(lon, p.Longitude, 6);
		}

		// Job: in a route a word that reads both as an airway and as a SID of the same length (УЛ29) is the airway.
		[Fact]
		public void RouteWordOfAirwayAndSidShapeIsTheAirway()
		{
			Field15Field f = Field.Create<Field15Field>(null, "Н0450Ф330 ТУСОС УЛ29 ГОГОЛ");
			var traces = new List<TraceField>();
			f.FindAllSubFieldsByType(traces, true);
			Assert.Equal("УЛ29", string.Join(" ", traces.Select(t => t.Value.Trim())));
		}

		[Theory]
		[InlineData("К0830С1100", 830.0, 11000.0, false)]
		[InlineData("Н0450", 833.4, double.NaN, false)]   // knots in km/h, no level
		[InlineData("М078С1200", 881.4, 12000.0, false)]   // Mach hundredths times 11.3
		[InlineData("К830С1100", 830.0, 11000.0, true)]   // three-digit K speed: a warning
		public void SpeedAndLevelAreReadInKilometresAndMetres(string text, double speed, double level, bool warning)
		{
			SpeedAndAltitudeField f = Field.Create<SpeedAndAltitudeField>(null, text);
			Assert.Equal(speed, f.Speed.Speed, 6);
			if (double.IsNaN(level)) Assert.Null(f.Altitude);
			else Assert.Equal(level, f.Altitude.Altitude, 6);
			Assert.Equal(warning, Diagnosed(f).Any(d => d.Content == DiagnosticRecordContent.IncorrectSpeed));
		}

		[Theory]
		[InlineData("ФФ УУУУЗРЗЬ УЛЛЛЗРЗЬ", PriorityRank.FF, "УУУУЗРЗЬ УЛЛЛЗРЗЬ")]
		[InlineData("GG ULLIZRZX", PriorityRank.GG, "ULLIZRZX")]
		[InlineData("ФФ УУУУЗРЗ", PriorityRank.Undefined, null)]   // seven letters: no address
		[InlineData("УУУУЗРЗЬ", PriorityRank.Undefined, null)]   // no priority rank: no address line
		public void AddressLineGivesPriorityAndRecipients(string text, PriorityRank rank, string recipients)
		{
			MailingListField f = Field.Create<MailingListField>(null, text);
			if (recipients == null) { Assert.Null(f); return; }
			Assert.Equal(rank, f.PriorityRank);
			Assert.Equal(recipients, string.Join(" ", f.GetFields(FieldType.Recipient).Select(r => r.Value)));
		}

		// Job: an AFTN header's day group names the send date relative to the receive time; a day
		// larger than the receive day lies in an earlier month (and year) long enough for it.
		[Theory]
		[InlineData("2025-03-01 08:00", 30, "2025-01-30 10:00")]
		[InlineData("2025-01-10 08:00", 25, "2024-12-25 10:00")]
		public void SendTimeOfAnEarlierDayIsInAnEarlierMonth(string receive, int day, string send)
		{
			DateTime r = DateTime.Parse(receive, System.Globalization.CultureInfo.InvariantCulture);
			Assert.Equal(DateTime.Parse(send, System.Globalization.CultureInfo.InvariantCulture), Telegram.GetSendTimeByReceiveTime(r, day, 10, 0));
		}

		// Job: shifting a plan point with a stay (landing or work point) moves passage and
		// departure by the same delta, so the stay keeps its length.
		[Fact]
		public void TimeDeltaKeepsTheStayOnAPoint()
		{
			Host();
			var point = new FlightPoint(new Coordinate(0, 0));
			point.Time = new DateTime(2025, 3, 5, 10, 0, 0);
			point.OffTime = new DateTime(2025, 3, 5, 10, 30, 0);
			point.ApplyTimeDelta(TimeSpan.FromMinutes(10));
			Assert.Equal(new DateTime(2025, 3, 5, 10, 10, 0), point.Time);
			Assert.Equal(new DateTime(2025, 3, 5, 10, 40, 0), point.OffTime);
		}

		// Job: a zone in field 15 with no closing slash keeps its whole name.
		[Fact]
		public void ZoneWithoutClosingSlashKeepsItsName()
		{
			Host();
			ZoneField f = Field.Create<ZoneField>(null, "/ЗОНА ПОЛИГОН");
			Assert.Equal("ПОЛИГОН", f.Name.Trim());
		}

		[Theory]
		[InlineData("Н0450Ф330 ДЦТ ТУСОС ДЦТ", "ТУСОС")]
		[InlineData("Н0450Ф330 ТУСОС 5548С03730В ГОГОЛ", "ТУСОС ГОГОЛ")]
		[InlineData("Н0450Ф330 ТУСОС 12345 ГОГОЛ", "ТУСОС ГОГОЛ")]   // a token of no known kind is no point
		public void RouteFieldFindsItsPoints(string text, string points)
		{
			Field15Field f = Field.Create<Field15Field>(null, text);
			var names = new List<PointNameField>();
			f.FindAllSubFieldsByType(names, true);
			Assert.Equal(points, string.Join(" ", names.Select(n => n.Value.Trim())));
		}
	}
}

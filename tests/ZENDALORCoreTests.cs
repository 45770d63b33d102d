using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
	}
}

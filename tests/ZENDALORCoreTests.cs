using System;
using System.Collections.Generic;
using System.IO;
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

		private static void Host()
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
	}
}

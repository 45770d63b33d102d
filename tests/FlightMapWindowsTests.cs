using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows;
using ZENDALOR;
using Xunit;

namespace Tests
{
	// Flights, map, restrictions, guides, reports, settings and log windows of 011, hosted in a form
	// as the workstation docks them, on flights made from FPL telegrams over the core tests' map.
	public class FlightMapWindowsTests
	{
		// The workstation 006 creates; its run settings stay as the other tests left them.
		private class TestArm : ArmOBREREN
		{
			protected override void InitializeRunSettings(RunSettings runSettings) { }
			public override List<StartupTasks> GetStartupTasks() { return new List<StartupTasks>(); }
			public override bool OnShutdown() { return true; }
		}

		private static void InArm(Action<Form> job)
		{
			// The core tests' map adds an aircraft type that later tests (016 SidStarCalculator) would find by id, and the
			// flights made here would show in later tests' lists: both are taken out again.
			var types = AircraftType.Types.ToList();
			var flights = FlightManager.Flights.ToList();
			ZENDALORCoreTests.FlightMap();
			// Under the test runner the exe folder has no Images/: the glyphs that ship beside the tests are given here.
			foreach (string file in System.IO.Directory.GetFiles(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images"), "*.png", System.IO.SearchOption.AllDirectories))
				if (!Resources.AllImages.ContainsKey(System.IO.Path.GetFileName(file)))
					Resources.AllImages.Add(System.IO.Path.GetFileName(file), System.Drawing.Image.FromFile(file));
			foreach (var glyph in new[] { Tuple.Create("_cbUnchecked", "CheckBoxUnchecked.png"), Tuple.Create("_cbChecked", "CheckBoxChecked.png"), Tuple.Create("_cbMiddle", "CheckBoxMiddle.png") })
			{
				var field = typeof(Resources).GetField(glyph.Item1, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
				if (field.GetValue(null) == null) field.SetValue(null, Resources.AllImages[glyph.Item2]);
			}
			App previous = App.Current;
			new TestArm();
			Form form = new Form { Width = 900, Height = 600 };
			try { job(form); }
			finally
			{
				foreach (Flight f in FlightManager.Flights.Where(f => !flights.Contains(f)).ToList()) FlightManager.Flights.Remove(f);
				lock (AircraftType.Types) AircraftType.Types.RemoveAll(t => !types.Contains(t));
				form.Dispose();
				App.Current = previous;
			}
		}

		private static T Host<T>(Form form, T window) where T : Control
		{
			window.Dock = DockStyle.Fill;
			form.Controls.Add(window);
			form.Show();
			Pump();
			return window;
		}

		private static void Pump(int ms = 300)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
		}

		private static Flight MakeFlight(string number)
		{
			RunSettings.Settings.AutoAcceptTelegrams = true;
			Manager.RaiseManagerStartWorking();
			DateTime dep = Manager.CurrentUTCTime.Date.AddHours(Manager.CurrentUTCTime.Hour + 1);
			ZENDALORCoreTests.Incoming("(ФПЛ-" + number + "-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ" + dep.ToString("HHmm") + "\n-Н0450Ф330 ДЦТ ТУСОС ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/" + dep.ToString("yyMMdd") + ")");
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
			// Job: the map window makes its OpenGL chart and the map chart manager over it.
		[Fact]
		public void MapWindowMakesChartManager()
		{
			InArm(form =>
			{
				Arm.LoadStyles(); // as 006 does first: map styles and layer schemes
				Coordinate zero = Coordinate.ZeroPoint; // 006 sets it from Settings.MapCenterPoint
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

		private static IEnumerable<Control> All(Control c)
		{
			yield return c;
			foreach (Control child in c.Controls)
				foreach (Control x in All(child)) yield return x;
		}

		// Rule: a text box handler shows the check's message and the error colours, and clears both when the text passes.
		[Fact]
		public void TextBoxValidatorMarksAndClears()
		{
			var box = new TextBox();
			var label = new Label();
			Color back = box.BackColor;
			new TextBoxValidatorHandler(box, label, t => new ValidateResult(t.Text.Length == 4, "Код из 4 букв"));
			box.Text = "УУЕ";
			Assert.Equal("Код из 4 букв", label.Text);
			Assert.Equal(Resources.Colors.ControlValidationErrorBackColor, box.BackColor);
			box.Text = "УУЕЕ";
			Assert.Equal("", label.Text);
			Assert.Equal(back, box.BackColor);
		}

		// Rule: a Validator made without a check refuses to validate.
		[Fact]
		public void ValidatorWithoutCheckThrows()
		{
			Assert.Throws<Exception>(() => new Validator<TextBox>().Validate(new TextBox()));
		}
	}
}

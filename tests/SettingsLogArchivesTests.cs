using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows;
using MySql.Data.MySqlClient;
using ZENDALOR;
using Zentenor.Navigation;
using Xunit;
using static Tests.WindowHarness;

namespace Tests
{
	// The log window, the archives' time range and store, the visual style editor (011, 002, 014, 008).
	public class SettingsLogArchivesTests
	{
		internal const string AftnDb = "database=aftn_db;port=3306;server=127.0.0.1;User Id=user;Password=PASSWORD_PLACEHOLDER;Allow Zero Datetime=true;Convert Zero Datetime=true;Charset=utf8";

		// Job: the log window's search keeps only the records that hold the text.
		[Fact]
		public void LogWindowFiltersItsRecords()
		{
			GuiStartTests.GiveImages();
			var started = TestArm.Start();
			var log = new Logger();
			log.Add("Начало работы, пользователь root", LogRecordType.Information);
			log.Add("Диспетчер изменил свойство \"Максимальная скорость, км/ч\" c \"500\" на \"777\".", LogRecordType.Event);
			try
			{
				using (var form = new Form())
				using (var window = new LogWindow { Dock = DockStyle.Fill })
				{
					form.Controls.Add(window);
					form.Show();
					window.LoadLog(log);
					Pump();
					Assert.Equal(2, window.ListViewHandler.ShownItems.Count);
					window.ListViewHandler.SpecialListView.SetCommonFilter("777");
					Pump();
					ListViewItem shown = Assert.Single(window.ListViewHandler.ShownItems);
					Assert.Same(log.Records[1], shown.Tag);
				}
			}
			finally { started.Dispose(); }
		}

		// Job: the archives window reads aftn_db for its chosen days through the OBREREN store: a telegram stored on
		// the day comes back, one of the day before does not.
		[Fact]
		public void ArchiveRangeReadsTheTelegramsStoredInIt()
		{
			ZENDALORCoreTests.Host();
			string saved = Utils.Settings.ConnectionString;
			Utils.Settings.ConnectionString = AftnDb;
			DateTime day = new DateTime(2019, 1, 1).AddDays(DateTime.UtcNow.Ticks % 300);
			var keys = new List<long>();
			try
			{
				using (var c = new MySqlConnection(AftnDb))
				{
					c.Open();
					foreach (DateTime at in new[] { day.AddHours(10), day.AddDays(-1).AddHours(10) })
					{
						string text = "(ФПЛ-АДМ7" + at.Day.ToString("00") + "-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ1000\n-Н0450Ф330 ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/" + at.ToString("yyMMdd") + ")";
						var cmd = new MySqlCommand("INSERT INTO tbl_msg (msg_type, kind_msg, msg_status, datetime_prm, str_datetime, msg_text, full_text, arm_process) " +
							"VALUES ('IN', 'TLG', 'READED', @at, @sent, @text, @full, 'NONE')", c);
						cmd.Parameters.AddWithValue("@at", at);
						cmd.Parameters.AddWithValue("@sent", at.ToString("ddHHmm"));
						cmd.Parameters.AddWithValue("@text", text);
						cmd.Parameters.AddWithValue("@full", "ЗЦЗЦ АДМ001\nФФ УУУУЗРЗЬ\n" + at.ToString("ddHHmm") + " УУЕЕЗТЗЬ\n" + text);
						cmd.ExecuteNonQuery();
						keys.Add(cmd.LastInsertedId);
					}
				}
				var store = new DataAccessLayer_OBREREN();
				Assert.True(store.Open());
				List<Telegram> read = store.GetTelegrams(day, day.AddDays(1), 0, Int64.MaxValue);
				Telegram mine = Assert.Single(read, t => keys.Contains(t.ID));
				Assert.Equal(keys[0], mine.ID);
				Assert.Equal(TelegramType.FPL, mine.Type);
			}
			finally
			{
				Utils.Settings.ConnectionString = saved;
				using (var c = new MySqlConnection(AftnDb))
				{
					c.Open();
					foreach (long key in keys)
					{
						var cmd = new MySqlCommand("DELETE FROM tbl_msg WHERE key_id = @id", c);
						cmd.Parameters.AddWithValue("@id", key);
						cmd.ExecuteNonQuery();
					}
				}
			}
		}

		// Rule: a session stored at shutdown, whose log holds a settings change (the grid's log record carries the
		// settings), is read back for the archive's days with its log records.
		[Fact]
		public void ArchiveReadsTheLogOfAStoredSession()
		{
			ZENDALORCoreTests.Host();
			string saved = Utils.Settings.PathToLogs;
			string logs = Path.Combine(Path.GetTempPath(), "SettingsLogArchivesTests");
			Directory.CreateDirectory(logs);
			DateTime day = new DateTime(2019, 3, 5);
			try
			{
				Utils.Settings.PathToLogs = logs;
				var settings = new BaseApplicationSettings();
				Assert.NotNull(settings.CoverForPathToLogs);
				var session = new SessionLogData { Log = new Logger() };
				session.Log.Add(new LogRecord { Text = "Диспетчер изменил свойство", Attachment = settings, Type = LogRecordType.Event, Time = day.AddHours(10) });
				session.SaveCompressedData(Path.Combine(logs, "2019.03.05 10.00.00-2019.03.05 11.00.00-root.pts"));
				var records = new List<LogRecord>();
				Manager.LoadSessions(day, day.AddDays(1), new List<Telegram>(), new List<Flight>(), new List<RPLFlight>(), records, false);
				LogRecord back = Assert.Single(records);
				Assert.IsType<BaseApplicationSettings>(back.Attachment);
			}
			finally
			{
				Utils.Settings.PathToLogs = saved;
				Directory.Delete(logs, true);
			}
		}

		// Rule: the archives window lays its time range out in an auto-sized table row, so the control asks for the
		// room of its pickers and buttons (it used to get none: the range could not be chosen).
		[Fact]
		public void TimeRangeControlAsksForItsPickersAndButtons()
		{
			GuiStartTests.GiveImages();
			using (var range = new ChooseTimeRangeControl { ShowOkCancelButton = true })
			{
				Size size = range.GetPreferredSize(Size.Empty);
				Assert.True(size.Height >= range.FromDTP.Height + range.ToDTP.Height + range.OkButton.Height, size.ToString());
			}
		}

		// Job: the style editor changes the menu font of a style, applies it to the open forms and saves it to the
		// style's file.
		[Fact]
		public void StyleEditorAppliesAndSavesAStyle()
		{
			GuiStartTests.GiveImages();
			VisualStyle current = VisualStyle.Current;
			var style = (VisualStyle)current.Clone();
			style.Name = "SettingsLogArchivesTests";
			style.PathToFile = Path.Combine(Path.GetTempPath(), "SettingsLogArchivesTests.style");
			VisualStyle.Styles.Add(style);
			try
			{
				using (var form = new Form())
				using (var editor = new VisualStyleEditorWindow { Dock = DockStyle.Fill })
				{
					var menu = new MenuStrip();
					menu.Items.Add(new ToolStripMenuItem("Файл"));
					form.Controls.Add(editor);
					form.Controls.Add(menu);
					form.Show();
					Pump();
					var tools = (ToolStrip)editor.Controls.Find("_toolStrip", true)[0];
					tools.Items.OfType<ToolStripComboBox>().Single().SelectedItem = style;
					object edited = ((PropertyGridCover)editor.Controls.Find("_propertyGridCover", true)[0]).PropertyGrid.SelectedObject;
					Assert.Same(style, edited);
					TypeDescriptor.GetProperties(edited)["MenuItemsFont"].SetValue(edited, new Font("DejaVu Sans", 14f));
					((Button)editor.Controls.Find("_acceptButton", true)[0]).PerformClick();
					Assert.Same(style, VisualStyle.Current);
					Assert.Equal(14f, menu.Items[0].Font.Size);
					tools.Items["_saveTSB"].PerformClick();
				}
				using (Stream file = File.OpenRead(style.PathToFile))
					Assert.Equal(14f, ((VisualStyle)new BinaryFormatter().Deserialize(file)).MenuItemsFont.Size);
			}
			finally
			{
				VisualStyle.Styles.Remove(style);
				VisualStyle.Current = current;
				File.Delete(style.PathToFile);
			}
		}

		// Rule: a mail settings group in the settings grid shows its port (the grid lists the names GetProperties gives).
		[Fact]
		public void SettingsGridShowsTheMailPort()
		{
			var pop = new MailSettings();
			PropertyDescriptorCollection shown = new ExpandConverter().GetProperties(null, pop, null);
			Assert.NotNull(shown["MailServerPort"]);
		}
	}

	// AdminTools' log and archive tabs. Its archive's filter tree stays subscribed to Manager's static
	// events, as a started workstation's windows do, so these run last with GuiStartTests (TestOrder.cs).
	[Collection("AdminTools tabs, run last with GuiStartTests")]
	public class AdminToolsLogArchivesTests
	{
		// Job: AdminTools' log tab lists the program's own log; a settings change logged while it runs
		// shows after "Обновить".
		[Fact]
		public void AdminToolsLogTabListsTheProgramsLog()
		{
			ZENDALORCoreTests.Host();
			GuiStartTests.GiveImages();
			var started = TestArm.Start();
			try
			{
				using (var form = (Form)Activator.CreateInstance(System.Reflection.Assembly.Load("AdminTools").GetType("AdminTools.AdminToolsForm")))
				{
					form.Show();
					Pump();
					var change = new LogRecord { Text = "Диспетчер изменил свойство \"Максимальная скорость, км/ч\"", Type = LogRecordType.Event };
					Utils.Log.Add(change);
					LogWindow window = form.Controls.Find("_logTP", true)[0].Controls.OfType<LogWindow>().Single();
					window.RefreshTSB.PerformClick();
					Pump();
					Assert.Contains(window.ListViewHandler.ShownItems, item => item.Tag == change);
				}
			}
			finally { started.Dispose(); }
		}

		// Job: the archive of one day (From = To, the window's "С" and "По") lists the telegrams stored
		// in that day.
		[Fact]
		public void ArchiveListsTheTelegramsOfItsLastDay()
		{
			ZENDALORCoreTests.Host();
			GuiStartTests.GiveImages();
			string saved = Utils.Settings.ConnectionString;
			IDataConnection connection = Manager.DataConnection;
			DateTime day = new DateTime(2019, 1, 1).AddDays(DateTime.UtcNow.Ticks % 300);
			long key = 0;
			var started = TestArm.Start();
			try
			{
				using (var c = new MySqlConnection(SettingsLogArchivesTests.AftnDb))
				{
					c.Open();
					var cmd = new MySqlCommand("INSERT INTO tbl_msg (msg_type, kind_msg, msg_status, datetime_prm, msg_text, full_text, arm_process) " +
						"VALUES ('IN', 'TLG', 'READED', @at, @text, @text, 'NONE')", c);
					cmd.Parameters.AddWithValue("@at", day.AddHours(10));
					cmd.Parameters.AddWithValue("@text", "(ДЛА-АРХ21-УУЕЕ1100-УЛЛИ-ДОФ/" + day.ToString("yyMMdd") + ")");
					cmd.ExecuteNonQuery();
					key = cmd.LastInsertedId;
				}
				Utils.Settings.ConnectionString = SettingsLogArchivesTests.AftnDb;
				Manager.DataConnection = new DataAccessLayer_OBREREN();
				using (var form = (Form)Activator.CreateInstance(System.Reflection.Assembly.Load("AdminTools").GetType("AdminTools.AdminToolsForm")))
				{
					form.Show();
					var tab = (TabPage)form.Controls.Find("_archiveTP", true)[0];
					((TabControl)tab.Parent).SelectedTab = tab;
					Pump();
					ArchivesWindow archive = tab.Controls.OfType<ArchivesWindow>().Single();
					var range = (ChooseTimeRangeControl)archive.Controls.Find("_chooseTimeRangeControl", true)[0];
					range.From = range.To = day;
					range.OkButton.PerformClick();
					for (DateTime end = DateTime.Now.AddSeconds(30); !range.OkButton.Enabled && DateTime.Now < end; ) Pump(50);
					Assert.Contains(archive.Telegrams, t => t.ID == key);
				}
			}
			finally
			{
				started.Dispose();
				Utils.Settings.ConnectionString = saved;
				Manager.DataConnection = connection;
				using (var c = new MySqlConnection(SettingsLogArchivesTests.AftnDb))
				{
					c.Open();
					var cmd = new MySqlCommand("DELETE FROM tbl_msg WHERE key_id = @id", c);
					cmd.Parameters.AddWithValue("@id", key);
					cmd.ExecuteNonQuery();
				}
			}
		}

		// Job: "Записать на DVD" (the programs started in bin/, as README says) writes the monthly session
		// (SessionLogData.LogData) as Monthly.pts into the logs folder and hands it to ./burn-dvd.sh, which writes it on
		// the disc (~/DVD); the window then says "Запись завершена".
		[Fact]
		public void DvdExportWritesTheMonthlySessionOnTheDisc()
		{
			ZENDALORCoreTests.Host();
			GuiStartTests.GiveImages();
			string logs = Utils.Settings.PathToLogs, dir = Path.Combine(Path.GetTempPath(), "logs-" + Guid.NewGuid().ToString("N"));
			string cwd = Environment.CurrentDirectory, disc = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "DVD");
			Utils.Settings.PathToLogs = dir;
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			var started = TestArm.Start();
			string message = null;
			// The window shows the writer's result from the process's Exited event, on a pool thread.
			var close = new Timer { Interval = 200 };
			close.Tick += (s, e) => { foreach (MessageBoxWindow box in Application.OpenForms.OfType<MessageBoxWindow>().ToList()) box.Invoke(new Action(() => { message = box.Message; box.Close(); })); };
			try
			{
				using (var form = (Form)Activator.CreateInstance(System.Reflection.Assembly.Load("AdminTools").GetType("AdminTools.AdminToolsForm")))
				{
					form.Show();
					var tab = (TabPage)form.Controls.Find("_archiveTP", true)[0];
					((TabControl)tab.Parent).SelectedTab = tab;
					Pump();
					close.Start();
					tab.Controls.OfType<ArchivesWindow>().Single().ExportToDVDButton.PerformClick();
					for (int i = 0; i < 100 && message == null; i++) Pump(100);
				}
				Assert.Equal("Запись завершена", message);
				Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "Monthly.pts")), File.ReadAllBytes(Path.Combine(disc, "Monthly.pts")));
				Assert.Equal(SessionLogData.LogData.Session.GetSessionID(), SessionLogData.LoadCompressedData(Path.Combine(disc, "Monthly.pts")).Session.GetSessionID());
			}
			finally
			{
				close.Dispose();
				started.Dispose();
				Utils.Settings.PathToLogs = logs;
				Environment.CurrentDirectory = cwd;
				foreach (string folder in new[] { dir, disc }) if (Directory.Exists(folder)) Directory.Delete(folder, true);
			}
		}

		// Job: AdminTools, started as its Program.Main runs it, lists in the archive the aftn_db telegrams
		// of the chosen days (the archive read through a data connection that nothing made).
		[Fact]
		public void AdminToolsArchiveListsTheTelegramsOfItsRange()
		{
			string file = ApplicationSettings.SettingsPath;
			byte[] kept = File.Exists(file) ? File.ReadAllBytes(file) : null;
			BaseApplicationSettings settings = Utils.Settings;
			App app = App.Current;
			IDataConnection connection = Manager.DataConnection;
			bool mail = RunSettings.Settings.UseEMail;
			GuiStartTests.GiveImages();
			DateTime day = new DateTime(2019, 1, 1).AddDays(DateTime.UtcNow.Ticks % 300);
			var keys = new List<long>();
			var listed = new List<Telegram>();
			try
			{
				using (var c = new MySqlConnection(SettingsLogArchivesTests.AftnDb))
				{
					c.Open();
					foreach (DateTime at in new[] { day.AddHours(10), day.AddDays(-1).AddHours(10) })
					{
						var cmd = new MySqlCommand("INSERT INTO tbl_msg (msg_type, kind_msg, msg_status, datetime_prm, msg_text, full_text, arm_process) " +
							"VALUES ('IN', 'TLG', 'READED', @at, @text, @text, 'NONE')", c);
						cmd.Parameters.AddWithValue("@at", at);
						cmd.Parameters.AddWithValue("@text", "(ФПЛ-АДМ7" + at.Day.ToString("00") + "-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ1000\n-Н0450Ф330 ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/" + at.ToString("yyMMdd") + ")");
						cmd.ExecuteNonQuery();
						keys.Add(cmd.LastInsertedId);
					}
				}
				EventHandler shown = null;
				shown = (s, e) =>
				{
					Application.Idle -= shown;
					Form form = Application.OpenForms.Cast<Form>().Single(f => f.GetType().FullName == "AdminTools.AdminToolsForm");
					try
					{
						var tab = (TabPage)form.Controls.Find("_archiveTP", true)[0];
						((TabControl)tab.Parent).SelectedTab = tab;
						Pump();
						ArchivesWindow archive = tab.Controls.OfType<ArchivesWindow>().Single();
						var range = (ChooseTimeRangeControl)archive.Controls.Find("_chooseTimeRangeControl", true)[0];
						range.From = day;
						range.To = day.AddDays(1);
						range.OkButton.PerformClick();
						DateTime end = DateTime.Now.AddSeconds(30);
						while (!range.OkButton.Enabled && DateTime.Now < end) Pump(50);
						listed.AddRange(archive.Telegrams);
					}
					finally { form.Close(); }
				};
				Application.Idle += shown;
				System.Reflection.Assembly.Load("AdminTools").GetType("AdminTools.Program")
					.GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
				Telegram mine = Assert.Single(listed, t => keys.Contains(t.ID));
				Assert.Equal(keys[0], mine.ID);
			}
			finally
			{
				if (kept != null) File.WriteAllBytes(file, kept); else File.Delete(file);
				Utils.Settings = settings;
				App.Current = app;
				Manager.DataConnection = connection;
				if (settings != null) RunSettings.Settings.DetermineOptions();
				RunSettings.Settings.UseEMail = mail;
				using (var c = new MySqlConnection(SettingsLogArchivesTests.AftnDb))
				{
					c.Open();
					foreach (long key in keys)
					{
						var cmd = new MySqlCommand("DELETE FROM tbl_msg WHERE key_id = @id", c);
						cmd.Parameters.AddWithValue("@id", key);
						cmd.ExecuteNonQuery();
					}
				}
			}
		}
	}
}

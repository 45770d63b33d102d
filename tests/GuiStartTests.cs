using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaseCommonLibrary;
using Chart.OpenGL;
using ControlsAndWindows;
using ZENDALOR;
using Xunit;
using static Tests.WindowHarness;

namespace Tests
{
	// The start of a workstation as 006 Program.Main runs it: settings of the type, the Arm 006 creates for it,
	// the startup form running its tasks, the main form with the shipped window layout; then 004's settings tab.
	public class GuiStartTests
	{
		private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
		// The layouts as they ship (the program writes its layout back into bin/Data when it closes).
		private static readonly string ShippedData = Path.Combine(Bin, "..", "006_ZENDALORGUI", "Data");

		// Under the test runner the exe folder is the runner's: the images 006 ships in bin/Images are given here.
		internal static void GiveImages()
		{
			foreach (string file in Directory.GetFiles(Path.Combine(Bin, "Images"), "*.png", SearchOption.AllDirectories))
			{
				string name = Path.GetFileName(file);
				if (!Resources.AllImages.ContainsKey(name))
				{
					Resources.AllImages.Add(name, System.Drawing.Image.FromFile(file));
					Resources.AllImages.Add("gray_" + name, System.Drawing.Image.FromFile(file));
				}
			}
			foreach (var glyph in new[] { Tuple.Create("_cbUnchecked", "CheckBoxUnchecked.png"), Tuple.Create("_cbChecked", "CheckBoxChecked.png"), Tuple.Create("_cbMiddle", "CheckBoxMiddle.png") })
			{
				FieldInfo field = typeof(Resources).GetField(glyph.Item1, BindingFlags.NonPublic | BindingFlags.Static);
				if (field.GetValue(null) == null) field.SetValue(null, Resources.AllImages[glyph.Item2]);
			}
		}

		private static void InStart(string type, Action<MainForm> job)
		{
			BaseApplicationSettings settings = Utils.Settings;
			App app = App.Current;
			RunSettings runSettings = RunSettings.Settings;
			Coordinate zero = Coordinate.ZeroPoint;
			GiveImages();
			Arm.LoadStyles();
			try
			{
				Utils.LoadSettings(new[] { type });
				// The layout is read from, and written back to, a copy of the shipped shared data folder.
				string shared = Path.Combine(Path.GetTempPath(), "GuiStartTests");
				Directory.CreateDirectory(shared);
				foreach (string file in Directory.GetFiles(ShippedData))
					File.Copy(file, Path.Combine(shared, Path.GetFileName(file)), true);
				Utils.Settings.PathToSharedData = shared;
				FirstStart();
				// 006's own choice of workstation (Program is internal to ZENDALOR.GUI.exe).
				Type program = System.Reflection.Assembly.Load("ZENDALOR.GUI").GetType("ZENDALOR.GUI.Program");
				program.GetMethod("CreateArm", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { type });
				MainForm f;
				using (var startup = new StartupForm(App.Current.GetStartupTasks()))
				{
					startup.ShowDialog();
					f = startup.MainForm;
				}
				Assert.NotNull(f);
				try
				{
					f.Show();
					Pump();
					job(f);
				}
				finally { f.Close(); f.Dispose(); }
			}
			finally
			{
				Utils.Settings = settings;
				App.Current = app;
				PutBack(runSettings);
				Coordinate.ZeroPoint = zero;
				if (settings != null) RunSettings.Settings.DetermineOptions();
			}
		}

		// Job: OBREREN (MariaDB aftn_db) and ARMGC (PostgreSQL) start: tasks run, the main form gets its windows.
		[Fact]
		public void WorkstationsStartAndBuildTheMainForm()
		{
			InStart("OBREREN", f =>
			{
				Assert.IsType<ArmOBREREN>(App.Current);
				Assert.Equal("КСА ПИВП МДП", f.Text);
				Assert.Contains(Arm.Current.ToolWindows, w => w is TelegramsListWindow);
			});
			InStart("ARMGC", f =>
			{
				Assert.IsType<ArmARMGC>(App.Current);
				Assert.DoesNotContain(Arm.Current.ToolWindows, w => w is LogWindow);
			});
		}

		// Job: ARMGC and OBREREN offer the map window ("Карта") in their windows menu.
		[Fact]
		public void WorkstationsOfferTheMapWindow()
		{
			foreach (string type in new[] { "ARMGC", "OBREREN" })
				InStart(type, f => Assert.Contains(Arm.Current.WindowsMenuItems, mi => mi.Text == "Карта"));
		}

		// Job: on the map window of ARMGC and OBREREN, started with their shipped settings, north is up and
		// the status line reads the place under the cursor (УУЕЕ, 55°58'N 37°24'E).
		[Fact]
		public void MapStatusLineReadsThePlaceUnderTheCursor()
		{
			foreach (string type in new[] { "ARMGC", "OBREREN" })
				InStart(type, f =>
				{
					// the map the window is made over: a control zone around Moscow
					var zone = new AirspaceVolume { Code = "ЗОНА20", Type = VolumeType.LCP };
					foreach (var ll in new[] { Tuple.Create(54.0, 29.0), Tuple.Create(61.0, 29.0), Tuple.Create(61.0, 40.0), Tuple.Create(54.0, 40.0) })
						zone.Border.Add(Coordinate.FromGeographical(ll.Item1, ll.Item2));
					lock (Manager.Map.Volumes) Manager.Map.Volumes.Add(zone);
					MapWindow window = null;
					for (int i = 0; i < 40 && (window = App.Current.GetElement<MapWindow>("MapChartWindow")) == null; i++) Pump(250);
					Assert.NotNull(window);
					try
					{
						Pump();
						Coordinate uuee = Coordinate.FromGeographical(55.97, 37.4), north = Coordinate.FromGeographical(56.97, 37.4);
						ChartPoint at = window.Chart.Convert(ChartUnit.Panel, new ChartPoint(ChartUnit.Source, uuee.X, uuee.Y));
						ChartPoint up = window.Chart.Convert(ChartUnit.Panel, new ChartPoint(ChartUnit.Source, north.X, north.Y));
						Assert.True(Math.Abs(up.X - at.X) < 0.02 * (at.Y - up.Y), type + ": north is not up");
						Control surface = window.Chart.Controls[0];
						surface.GetType().GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(surface,
							new object[] { new MouseEventArgs(MouseButtons.None, 0, (int)Math.Round(at.X), (int)Math.Round(at.Y), 0) });
						Pump(100);
						var read = System.Text.RegularExpressions.Regex.Match(window.Chart.StatusText, @"^(\d\d)(\d\d)(\d\d)с (\d\d\d)(\d\d)(\d\d)в");
						Assert.True(read.Success, window.Chart.StatusText);
						Func<int, double> deg = g => int.Parse(read.Groups[g].Value) + int.Parse(read.Groups[g + 1].Value) / 60.0 + int.Parse(read.Groups[g + 2].Value) / 3600.0;
						Assert.InRange(deg(1), 55.94, 56.0);
						Assert.InRange(deg(4), 37.35, 37.45);
					}
					finally { window.Dispose(); lock (Manager.Map.Volumes) Manager.Map.Volumes.Remove(zone); }
				});
		}

		// Job: OBREREN started, a message template added: the telegram list's "Создать" drop-down offers it.
		[Fact]
		public void CreateDropDownOffersTemplates()
		{
			var template = new TelegramTemplate("Отмена АФЛ908", "Тест", "ГГ УУУУЗРЗЬ\r\n(ЦНЛ-АФЛ908-УУЕЕ1430-УЛЛИ-0)");
			InStart("OBREREN", f =>
			{
				TelegramTemplate.Templates.Add(template);
				try
				{
					Pump(100);
					var list = Arm.Current.ToolWindows.OfType<TelegramsListWindow>().First(w => w.IsMainTelegramsList);
					var menu = (ContextMenuStrip)typeof(TelegramsListWindow).GetField("_createTelegramCMS", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
					Assert.Contains(menu.Items.Cast<ToolStripItem>(), item => item.Tag == template);
				}
				finally { TelegramTemplate.Templates.Remove(template); }
			});
		}

		// Job: the main menu's change-user item logs in a user of the file 007's manager writes.
		[Fact]
		public void ChangeUserMenuLogsTheUserIn()
		{
			string saved = Session.CurrentSession.UserName;
			InStart("OBREREN", f =>
			{
				string file = Utils.ExtendPathToSharedData("Passwords.xml");
				try
				{
					var manager = new global::Authentication.PasswordManagerForm();
					manager.GetType().GetField("_users", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, new List<global::Authentication.User>
					{
						new global::Authentication.User { Name = "admin", Kind = global::Authentication.UserKind.Administrator, Identity = global::Authentication.LoginForm.PasswordToIdentity("adminpass1") },
						new global::Authentication.User { Name = "operator", Kind = global::Authentication.UserKind.User, Identity = global::Authentication.LoginForm.PasswordToIdentity("userpass1") },
					});
					manager.GetType().GetMethod("ShowUsers", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, null);
					manager.Show();
					manager.Close();

					bool answered = false;
					var timer = new Timer { Interval = 50 };
					timer.Tick += (s, e) =>
					{
						Form login = Application.OpenForms.Cast<Form>().LastOrDefault(w => w.Visible && w.GetType().Name == "LoginForm");
						if (answered || login == null) return;
						answered = true;
						login.BeginInvoke((Action)(() =>
						{
							login.Controls.Find("_nameBox", true)[0].Text = "operator";
							login.Controls.Find("_passwordBox", true)[0].Text = "userpass1";
							((Button)login.Controls.Find("_okButton", true)[0]).PerformClick();
						}));
					};
					timer.Start();
					var item = (ToolStripMenuItem)typeof(Arm).GetField("_changeUserTSMI", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Arm.Current);
					try { item.PerformClick(); }
					finally { timer.Dispose(); }
					Assert.True(answered);
					Assert.Equal("operator", Session.CurrentSession.UserName);
				}
				finally { File.Delete(file); Session.CurrentSession.UserName = saved; }
			});
		}

		// Rule: each workplace type reads Settings/Settings_<type>.xml under its own name, and the layout file that
		// 008 names for it (Attachment2) ships and is one 011 reads: a root with a tab control of windows.
		[Fact]
		public void EveryWorkplaceTypeHasItsSettingsAndLayout()
		{
			BaseApplicationSettings settings = Utils.Settings;
			try
			{
				foreach (WorkplaceType type in Enum.GetValues(typeof(WorkplaceType)))
				{
					string layout = Path.Combine(ShippedData, (string)type.GetEnumAttachment2());
					DockingUCInfo info = DockingUserControl.LoadStruct(layout);
					Assert.True(info.IsRoot, layout);
					Assert.Equal(DockingUserControlTypes.Tab, info.Child.Type);
					if (type == WorkplaceType.Default) continue;
					Utils.LoadSettings(new[] { type.ToString() });
					Assert.Equal(type.ToString(), Utils.Settings.WorkplaceType);
					Assert.Contains("127.0.0.1", Utils.Settings.ConnectionString);
				}
			}
			finally { Utils.Settings = settings; }
		}

		// Job: as 004 Program.Main runs it, a value changed in AdminToolsForm's settings tab is written by
		// Utils.SaveSettings to the Settings.xml that the next start reads.
		[Fact]
		public void AdminToolsSettingsChangeIsSaved()
		{
			string file = ApplicationSettings.SettingsPath;
			byte[] kept = File.Exists(file) ? File.ReadAllBytes(file) : null;
			BaseApplicationSettings settings = Utils.Settings;
			App app = App.Current;
			Coordinate zero = Coordinate.ZeroPoint; // Manager.LoadMap sets it from these settings
			GiveImages();
			try
			{
				Utils.LoadSettings((string[])null);
				App.Current = new ArmOBREREN();
				RunSettings.Settings.DetermineOptions();
				Manager.LoadMap();
				var form = (Form)Activator.CreateInstance(System.Reflection.Assembly.Load("AdminTools").GetType("AdminTools.AdminToolsForm"));
				try
				{
					SettingsWindow window = form.Controls.Find("_settingsTP", true)[0].Controls.OfType<SettingsWindow>().Single();
					object shown = window.PropertyGridCover.PropertyGrid.SelectedObject;
					Assert.Same(Utils.Settings, shown);
					double speed = Utils.Settings.MaximumSpeed + 77;
					TypeDescriptor.GetProperties(shown)["MaximumSpeed"].SetValue(shown, speed);
					Utils.SaveSettings();
					Utils.LoadSettings((string[])null);
					Assert.Equal(speed, Utils.Settings.MaximumSpeed);
				}
				finally { form.Dispose(); }
			}
			finally
			{
				if (kept != null) File.WriteAllBytes(file, kept); else File.Delete(file);
				Utils.Settings = settings;
				App.Current = app;
				Coordinate.ZeroPoint = zero;
				if (settings != null) RunSettings.Settings.DetermineOptions();
			}
		}

		// Rule: the ARMZCUC name that 006 matches, 008's DetermineOptions and the layout file agree (ZC workstation
		// does not take the larger control area).
		[Fact]
		public void ArmzcucNameMeetsDetermineOptions()
		{
			BaseApplicationSettings settings = Utils.Settings;
			RunSettings rs = RunSettings.Settings;
			try
			{
				Utils.LoadSettings(new[] { "ARMZCUC" });
				rs.ControlAreaLargerThenZone = true;
				rs.DetermineOptions();
				Assert.False(rs.ControlAreaLargerThenZone);
				Assert.True(rs.IsGC);
			}
			finally { Utils.Settings = settings; if (settings != null) rs.DetermineOptions(); }
		}
	}
}

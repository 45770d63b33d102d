using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows;
using ZENDALOR;

namespace Tests
{
	// The workstation the windows ask for (Arm.Current, as 006 creates one) without its startup tasks, on the run
	// settings of its first start.
	internal class TestArm : ArmOBREREN
	{
		// Its Dispose puts back the workstation and the run settings in force before.
		public static Started Start() { var started = new Started(App.Current, WindowHarness.FirstStart()); new TestArm(); return started; }

		internal sealed class Started : IDisposable
		{
			private readonly App _app;
			private readonly RunSettings _runSettings;
			public Started(App app, RunSettings runSettings) { _app = app; _runSettings = runSettings; }
			public void Dispose() { App.Current = _app; WindowHarness.PutBack(_runSettings); }
		}
		public override List<StartupTasks> GetStartupTasks() { return new List<StartupTasks>(); }
		public override bool OnShutdown() { return true; }
	}

	// A window docked in a shown form, and the messages it posts handled.
	internal static class WindowHarness
	{
		private static readonly FieldInfo RunSettingsField = typeof(RunSettings).GetField("_settings", BindingFlags.NonPublic | BindingFlags.Static);

		// A workstation's first start on a machine: new run settings and none saved yet (other workstations and
		// programs of the run write theirs to the same file), so App's constructor gives the workstation its own.
		// Gives the run settings in force before.
		public static RunSettings FirstStart()
		{
			string file = Utils.ExtendPathToLocalData("RunSettings.xml");
			if (File.Exists(file)) File.Delete(file);
			RunSettings before = RunSettings.Settings;
			RunSettingsField.SetValue(null, new RunSettings());
			return before;
		}

		public static void PutBack(RunSettings settings) { RunSettingsField.SetValue(null, settings); }

		public static void Pump(int ms = 500)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
		}

		public static T Host<T>(Form form, T window) where T : Control
		{
			window.Dock = DockStyle.Fill;
			form.Controls.Add(window);
			form.Show();
			Pump();
			return window;
		}

		// The control and every control inside it.
		public static IEnumerable<Control> All(Control c)
		{
			yield return c;
			foreach (Control child in c.Controls)
				foreach (Control x in All(child)) yield return x;
		}
	}
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows;

namespace Tests
{
	// The workstation the windows ask for (Arm.Current, as 006 creates one) without its startup tasks; its run
	// settings stay as they are.
	internal class TestArm : ArmOBREREN
	{
		protected override void InitializeRunSettings(RunSettings runSettings) { }
		public override List<StartupTasks> GetStartupTasks() { return new List<StartupTasks>(); }
		public override bool OnShutdown() { return true; }
	}

	// A window docked in a shown form, and the messages it posts handled.
	internal static class WindowHarness
	{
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

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaseCommonLibrary;
using Xunit;
using ZENDALOR;

namespace Tests
{
	public class CoordinatesTests
	{
		// Job: the Coordinates window's formatting tab builds a format from the chosen expressions, then
		// parses a string into latitude/longitude, writes a point back, and rejects a malformed string.
		[Fact]
		public void FormatParsesWritesBackAndRejectsMalformed()
		{
			CoordinateFormat chosen = CoordinateFormat.Telegram15e;
			var format = new CoordinateFormat(chosen.Expression, chosen.LatitudeExpression, chosen.LongitudeExpression);

			Coordinate point = format.Parse("554500N0373600E");
			Assert.Equal(55.75, point.Latitude, 6);
			Assert.Equal(37.6, point.Longitude, 6);

			Assert.Equal("483000N1353000E", format.ToString(Coordinate.FromGeographical(48.5, 135.5)));

			var e = Assert.Throws<CoordinateFormatException>(() => format.Parse("55X500N0373600E"));
			Assert.Equal(2, e.StringPosition);
			Assert.Equal("55X500N0373600E", e.Value);
		}

		// South and west markers give negative latitude and longitude.
		[Fact]
		public void SouthAndWestParseNegative()
		{
			Coordinate point = CoordinateFormat.Telegram15e.Parse("554500S0373600W");
			Assert.Equal(-55.75, point.Latitude, 6);
			Assert.Equal(-37.6, point.Longitude, 6);
		}

		// South and west are written by their markers, not by a minus (Telegram15e is what 013 Flight writes
		// ADEXP LATTD/LONGTD with).
		[Fact]
		public void SouthAndWestWrittenByMarkers()
		{
			Coordinate point = Coordinate.FromGeographical(-33.875, -70.5);
			Assert.Equal("335230S0703000W", CoordinateFormat.Telegram15e.ToString(point));
			Assert.Equal("335230S", CoordinateFormat.Telegram15e.LatitudeToString(point));
			Assert.Equal("0703000W", CoordinateFormat.Telegram15e.LongitudeToString(point));
		}

		// Job: the "Преобразование" tab of the window that Program.Main makes converts X/Y to latitude and
		// longitude on Enter, and a malformed number answers "Неправильный ввод.".
		[Fact]
		public void WindowConvertsOnEnterAndRejectsMalformed()
		{
			BaseApplicationSettings settings = Utils.Settings;
			string userFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Default", "Settings.xml");
			bool hadUserFile = File.Exists(userFile), hadUserDir = Directory.Exists(Path.GetDirectoryName(userFile));
			var shown = new List<string>();
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
				{
					shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
					box.DialogResult = DialogResult.OK;
				}
			};
			var form = (Form)Activator.CreateInstance(typeof(CoordinateFormat).Assembly.GetType("Coordinates.MainForm"));
			try
			{
				form.Show();
				timer.Start();
				double lat, lon;
				Coordinate.Projection.ToGeographical(100, 50, out lat, out lon);
				form.Controls.Find("_xBox", true)[0].Text = "100";
				PressEnter(form, "_yBox", "50");
				Assert.Equal(lat.ToString(), form.Controls.Find("_latitudeBox", true)[0].Text);
				Assert.Equal(lon.ToString(), form.Controls.Find("_longitudeBox", true)[0].Text);

				PressEnter(form, "_xBox", "abc");
				Assert.Equal(new[] { "Неправильный ввод." }, shown);
			}
			finally
			{
				timer.Dispose();
				form.Dispose();
				Utils.Settings = settings;
				if (!hadUserFile) File.Delete(userFile);
				if (!hadUserDir) Directory.Delete(Path.GetDirectoryName(userFile));
			}
		}

		// Types text into the named box and presses Enter there.
		private static void PressEnter(Form form, string name, string text)
		{
			Control box = form.Controls.Find(name, true)[0];
			box.Text = text;
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyPressEventArgs('\r') });
		}

		// The telegram writer rounds seconds and carries them into minutes and degrees.
		[Fact]
		public void Telegram11CarriesRoundedSecondsIntoDegrees()
		{
			Assert.Equal("5600С03800В", CoordinateFormat.Telegram11.ToString(Coordinate.FromGeographical(55.9999, 37.99999)));
		}

		// TryParse of the default format answers false for a malformed string instead of throwing.
		[Fact]
		public void TryParseRejectsMalformed()
		{
			Coordinate point;
			Assert.True(Coordinate.TryParse("4830С13530В", out point));
			Assert.Equal(48.5, point.Latitude, 6);
			Assert.False(Coordinate.TryParse("48X0С13530В", out point));
		}

		// Gauss-Krüger with a zero point: the zero projects to (0, 0) and later points are measured from it.
		[Fact]
		public void GaussKrugerZeroMovesOriginToZero()
		{
			var plain = new GaussKrugerProjection { Zone = 7 };
			double zx, zy, px, py, x, y;
			plain.FromGeographical(56, 37, out zx, out zy);
			plain.FromGeographical(57, 38, out px, out py);
			var shifted = new GaussKrugerProjection { Zone = 7, Zero = Coordinate.FromGeographical(56, 37) };
			shifted.FromGeographical(56, 37, out x, out y);
			Assert.Equal(0, x, 9);
			Assert.Equal(0, y, 9);
			shifted.FromGeographical(57, 38, out x, out y);
			Assert.Equal(px - zx, x, 9);
			Assert.Equal(py - zy, y, 9);
		}
	}
}

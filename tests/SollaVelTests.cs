using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Tests
{
	// 019 SollaVel against the zentenor database on the MariaDB at 127.0.0.1 (db/mariadb-setup.sh; same user as
	// SollaVel.exe.config). Form1 runs in its own AppDomain whose config file is SollaVel.exe.config, as when the
	// program starts, and its buttons' handlers are called; the file dialog and message boxes are answered by a timer.
	public class SollaVelTests : IDisposable
	{
		readonly List<string> _workDirs = new List<string>();

		const string Zentenor = "database=zentenor;server=127.0.0.1;port=3306;User Id=navuser;Password=<password>;Charset=utf8";
		static readonly string[] Tables = { "PA", "PB", "PC", "PD", "PE", "PF", "PG", "PI", "PM", "PN", "PV", "D", "DB", "ER", "EA", "UF" };

		// Job: Begin splits the file by section code into TXT/, fills the tables and creates and fills the MySQL tables.
		[Fact]
		public void BeginLoadsTheArincFileIntoTables()
		{
			DropTables();
			string work = MakeWorkDir();
			string file = Path.Combine(work, "arinc.txt");
			// A header, an airport (PA), a VHF navaid (D) and an en-route waypoint (EA) cut short after its
			// longitude, with no line end: its missing part must not take the navaid's bytes.
			File.WriteAllText(file,
				Record("VOL1 TEST") + "\r\n" +
				Record("SEEUP ", 6, "UUEE", 10, "UU", 12, "A", 13, "SVO", 32, "N55583000", 41, "E037245000", 93, "MOSCOW SHEREMETYEVO") + "\r\n" +
				Record("SEEUD ", 10, "UU", 13, "MR", 19, "UU", 22, "11460", 32, "N55581440", 41, "E037303720", 74, "E0090", 93, "SHEREMETYEVO VOR DME LONGNAME") + "\r\n" +
				Record("SEEUEA", 6, "ENRT", 10, "UU", 13, "BESTA", 19, "UU", 32, "N56000000", 41, "E039000000").Substring(0, 51),
				Encoding.ASCII);

			Result r = Run(work, file, "bbegin_Click");

			Assert.DoesNotContain(r.Messages, m => m.Contains("Ошибка"));
			Assert.Equal(13, r.Messages.Count(m => m.Contains("нет данных")));
			Assert.Equal(134, new FileInfo(Path.Combine(work, "TXT", "PA.TXT")).Length);
			Assert.Equal(134, new FileInfo(Path.Combine(work, "TXT", "D .TXT")).Length);
			Assert.Equal(134, new FileInfo(Path.Combine(work, "TXT", "EA.TXT")).Length);
			Assert.Equal(0, new FileInfo(Path.Combine(work, "TXT", "PB.TXT")).Length);
			Assert.Equal(16, Query("SHOW TABLES").Count);
			Assert.Equal(new[] { "UUEE|SVO|N55583000|MOSCOW SHEREMETYEVO" }, Query("SELECT PA_ARPT_IDENT, PA_ATA_IATA, PA_LATITUDE_CP, TRIM(PA_ARPT_NAME) FROM PA"));
			Assert.Equal(new[] { "MR|11460|E0090|SHEREMETYEVO VOR DME LONGNAME" }, Query("SELECT TRIM(D_VOR_NDB_IDENT), D_VOR_NDB_FREQ, D_STN_DEC, TRIM(D_VOR_NAME) FROM D"));
			Assert.Equal(new[] { "BESTA|N56000000|E039000000|||" }, Query("SELECT EA_FIX_IDENT, EA_LATITUDE_PPM, EA_LONGITUDE_PPM, TRIM(EA_MAG_VAR_PPM), TRIM(EA_DATUM), TRIM(EA_NAME_DESC) FROM EA"));
			Assert.Empty(Query("SELECT * FROM PB"));
		}

		// A file that does not begin with "VOL" is refused before anything is split or created.
		[Fact]
		public void BeginRefusesAFileWithoutVolHeader()
		{
			DropTables();
			string work = MakeWorkDir();
			string file = Path.Combine(work, "other.txt");
			File.WriteAllText(file, Record("SEEUP ", 6, "UUEE", 12, "A") + "\r\n", Encoding.ASCII);

			Result r = Run(work, file, "bbegin_Click");

			Assert.Contains(r.Messages, m => m.Contains("не является файлом АРИНК"));
			Assert.Empty(Directory.GetFiles(Path.Combine(work, "TXT")));
			Assert.Empty(Query("SHOW TABLES"));
		}

		// Job: "Удалить таблицы" drops the sixteen tables.
		[Fact]
		public void DeleteDropsTheTables()
		{
			DropTables();
			foreach (string t in Tables) Execute("CREATE TABLE `" + t + "` (ID INT)");

			Result r = Run(MakeWorkDir(), null, "bdel_Click");

			Assert.Empty(r.Messages);
			Assert.Empty(Query("SHOW TABLES"));
		}

		// Job: "Готово" closes the window.
		[Fact]
		public void ReadyClosesTheWindow()
		{
			Result r = Run(MakeWorkDir(), null, "bready_Click");

			Assert.True(r.FormClosed);
		}

		static string Record(string start, params object[] fields)
		{
			char[] r = (start + new string(' ', 132 - start.Length)).ToCharArray();
			for (int i = 0; i < fields.Length; i += 2)
				((string)fields[i + 1]).CopyTo(0, r, (int)fields[i], ((string)fields[i + 1]).Length);
			return new string(r);
		}

		public void Dispose()
		{
			foreach (string dir in _workDirs) Directory.Delete(dir, true);
		}

		string MakeWorkDir()
		{
			string work = Path.Combine(Path.GetTempPath(), "sollavel-" + Guid.NewGuid().ToString("N"));
			_workDirs.Add(work);
			Directory.CreateDirectory(Path.Combine(work, "XML"));
			Directory.CreateDirectory(Path.Combine(work, "TXT"));
			return work;
		}

		static void DropTables()
		{
			foreach (string t in Query("SHOW TABLES")) Execute("DROP TABLE `" + t + "`");
		}

		static void Execute(string sql)
		{
			using (var con = new MySqlConnection(Zentenor))
			{
				con.Open();
				new MySqlCommand(sql, con).ExecuteNonQuery();
			}
		}

		// Rows as their values joined by '|'.
		static List<string> Query(string sql)
		{
			var rows = new List<string>();
			using (var con = new MySqlConnection(Zentenor))
			{
				con.Open();
				using (var reader = new MySqlCommand(sql, con).ExecuteReader())
					while (reader.Read())
						rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i)))));
			}
			return rows;
		}

		static Result Run(string workDir, string file, string handler)
		{
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			var setup = new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = Path.Combine(bin, "SollaVel.exe.config") };
			AppDomain domain = AppDomain.CreateDomain("SollaVel", null, setup);
			string cd = Environment.CurrentDirectory;
			try
			{
				var driver = (SollaVelDriver)domain.CreateInstanceAndUnwrap(typeof(SollaVelDriver).Assembly.FullName, typeof(SollaVelDriver).FullName);
				return driver.Run(workDir, file, handler);
			}
			finally
			{
				Environment.CurrentDirectory = cd;
				AppDomain.Unload(domain);
			}
		}

		[Serializable]
		public class Result
		{
			public List<string> Messages = new List<string>();
			public bool FormClosed;
		}

		// Runs inside the SollaVel AppDomain.
		public class SollaVelDriver : MarshalByRefObject
		{
			public Result Run(string workDir, string file, string handler)
			{
				var result = new Result();
				// The program works in the current directory: XML/zentenor.xsd and TXT/<code>.TXT.
				Environment.CurrentDirectory = workDir;
				var form = new SollaVel.Form1();
				form.FormClosed += (s, e) => result.FormClosed = true;
				form.Show();
				var fdField = typeof(SollaVel.Form1).GetField("fd", BindingFlags.Instance | BindingFlags.NonPublic);
				var timer = new Timer { Interval = 100 };
				timer.Tick += (s, e) => Answer(form, (OpenFileDialog)fdField.GetValue(form), file, result);
				timer.Start();
				try
				{
					typeof(SollaVel.Form1).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(form, new object[] { form, EventArgs.Empty });
				}
				finally
				{
					timer.Stop();
					if (!form.IsDisposed) form.Close();
				}
				return result;
			}

			// The open file dialog gets the file's name and Open; a message box is noted and closed.
			static void Answer(Form main, OpenFileDialog fd, string file, Result result)
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (f == main || !f.Visible) continue;
					var dialogForm = typeof(CommonDialog).GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fd);
					if (f == dialogForm)
					{
						var name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fd);
						name.Text = file;
						((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fd)).PerformClick();
						continue;
					}
					// Mono's message box keeps its text in this field and paints it.
					var text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
					result.Messages.Add(f.Text + " " + (text == null ? "" : (string)text.GetValue(f)));
					f.DialogResult = DialogResult.OK;
				}
			}
		}
	}
}

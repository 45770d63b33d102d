using System;
using System.Diagnostics;
using System.IO;
using MySql.Data.MySqlClient;
using Xunit;

namespace Tests
{
	// 001 aftndbdump against aftn_db on the MariaDB at 127.0.0.1 (db/mariadb-setup.sh; same user as bin/Settings.xml).
	public class AftnDbDumpTests
	{
		const string AftnDb = "database=aftn_db;port=3306;server=127.0.0.1;User Id=user;Password=PASSWORD_PLACEHOLDER;Charset=utf8";

		// Job: print every tbl_msg.full_text in key order, each followed by a blank line; a NULL text gives the blank line only.
		[Fact]
		public void DumpPrintsFullTextsInKeyOrderAndNullAsBlankLine()
		{
			string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
			using (var con = new MySqlConnection(AftnDb))
			{
				con.Open();
				// One INSERT, so the three rows get consecutive keys.
				var cmd = new MySqlCommand("INSERT INTO tbl_msg (kind_msg, full_text) VALUES ('TLG', @a), ('TLG', NULL), ('TLG', @c)", con);
				cmd.Parameters.AddWithValue("@a", "ZCZC A" + tag + "\nGG UUEEZZZZ\n(FPL-АФЛ1)");
				cmd.Parameters.AddWithValue("@c", "ZCZC C" + tag);
				Assert.Equal(3, cmd.ExecuteNonQuery());
			}

			string bin = AppDomain.CurrentDomain.BaseDirectory;
			var start = new ProcessStartInfo("mono", "aftn_db_dump.exe")
			{
				WorkingDirectory = bin, UseShellExecute = false, RedirectStandardOutput = true,
				StandardOutputEncoding = System.Text.Encoding.UTF8
			};
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			// Mono writes the console in the locale's encoding; the Russian text needs a UTF-8 one.
			start.EnvironmentVariables["LANG"] = "C.UTF-8";
			string output;
			int exitCode;
			using (Process p = Process.Start(start))
			{
				output = p.StandardOutput.ReadToEnd();
				Assert.True(p.WaitForExit(60000));
				exitCode = p.ExitCode;
			}

			Assert.Equal(0, exitCode);
			string nl = Environment.NewLine;
			Assert.Contains("ZCZC A" + tag + "\nGG UUEEZZZZ\n(FPL-АФЛ1)" + nl + nl + nl + "ZCZC C" + tag + nl + nl, output);
		}
	}
}

using System;
using System.Diagnostics;
using System.IO;
using Npgsql;
using Xunit;

namespace Tests
{
	// The server-side programs as README starts them (mono X.exe ..., working folder bin/), on the rows of
	// tests/data/server_programs_pg.sql in the PostgreSQL that stands in for the Oracle database:
	// 018 MapLoader writes the local guides and map, 020 MessageProcessingServer computes the scheduled
	// RPL's route from them and uploads it, 028 Server starts with Settings/Settings_RSServer.xml.
	[Collection("Map")]
	public class ServerProgramsTests
	{
		const string Pg = "Host=127.0.0.1;Port=5432;Database=rusppvd;Username=ptappvd;Password=<password>";
		static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(ServerProgramsTests).Assembly.CodeBase).LocalPath);
		static readonly object Once = new object();
		static string _mapLoaderOutput;

		static string Run(string exe, string args)
		{
			var psi = new ProcessStartInfo("mono", Path.Combine(Bin, exe) + " " + args)
			{
				WorkingDirectory = Bin,
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
			};
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (var p = Process.Start(psi))
			{
				var err = p.StandardError.ReadToEndAsync();
				string output = p.StandardOutput.ReadToEnd();
				Assert.True(p.WaitForExit(300000), exe + " did not finish");
				return output + err.Result;
			}
		}

		static object Scalar(string sql)
		{
			using (var c = new NpgsqlConnection(Pg))
			{
				c.Open();
				using (var cmd = new NpgsqlCommand(sql, c)) return cmd.ExecuteScalar();
			}
		}

		// rows, then MapLoader once: the guides and the map the other programs read
		static string LoadRowsAndGuides()
		{
			lock (Once)
			{
				if (_mapLoaderOutput == null)
				{
					string sql = File.ReadAllText(Path.Combine(Bin, "..", "tests", "data", "server_programs_pg.sql"));
					using (var c = new NpgsqlConnection(Pg))
					{
						c.Open();
						using (var cmd = new NpgsqlCommand(sql, c)) cmd.ExecuteNonQuery();
					}
					Directory.CreateDirectory(Path.Combine(Bin, "Data"));
					_mapLoaderOutput = Run("MapLoader.exe", "");
				}
				return _mapLoaderOutput;
			}
		}

		[Fact]
		public void MapLoader_ImportsAircraftTypesCompaniesAndMap()
		{
			LoadRowsAndGuides();
			string data = Path.Combine(Bin, "Data");
			Assert.Contains("<Code>А320</Code>", File.ReadAllText(Path.Combine(data, "Aircrafts.xml")));
			Assert.Contains("АФЛ", File.ReadAllText(Path.Combine(data, "Companies.xml")));
			Assert.Contains("БЕКАС", File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Data", "Map", "Points.xml")));
			Assert.Contains("Б999", File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Data", "Map", "Airways.xml")));
		}

		[Fact]
		public void MessageProcessingServer_Rpl_UploadsComputedRoute()
		{
			LoadRowsAndGuides();
			Scalar("DELETE FROM ptappvd.sched_rpl_routecomp WHERE rpl_id = 1001");
			string output = Run("MessageProcessingServer.exe", "RPL 1001");
			Assert.Contains("AFL123 - Ok", output);
			// departure, the airway's two points and the destination, with the climb and descent points between
			Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT count(*) FROM ptappvd.sched_rpl_routecomp WHERE rpl_id = 1001 AND icaorus6 = 'БЕКАС'")));
			Assert.Equal("УЛЛИ", Scalar("SELECT icaorus6 FROM ptappvd.sched_rpl_routecomp WHERE rpl_id = 1001 ORDER BY pointtime DESC LIMIT 1"));
			Assert.True(Convert.ToInt64(Scalar("SELECT count(*) FROM ptappvd.sched_rpl_routecomp WHERE rpl_id = 1001")) >= 4);
		}

		[Fact]
		public void Server_StartsWithItsSettingsAndShutsDown()
		{
			LoadRowsAndGuides();
			string output = Run("Server.exe", "RSServer");
			Assert.DoesNotContain("Данный тип сервера не известен", output);
			Assert.Contains("Корректное завершение сервера", output);
		}
	}
}

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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

		// values given are bound as @p0, @p1, ...
		static object Scalar(string sql, params object[] values)
		{
			using (var c = new NpgsqlConnection(Pg))
			{
				c.Open();
				using (var cmd = new NpgsqlCommand(sql, c))
				{
					for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("p" + i, values[i]);
					return cmd.ExecuteScalar();
				}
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
		public void NHModelManagerReadsScheduledRplAndTacticPlans()
		{
			LoadRowsAndGuides();
			ZENDALORCoreTests.Host();
			var manager = new ZENDALOR.NHModelManager();
			Assert.True(manager.Open());
			var info = Assert.Single(manager.GetSchedRPLInfo(new System.Collections.Generic.List<int> { 1001 }));
			Assert.Equal("AFL123", info.FlightNumber);
			Assert.Equal("K0830S1010 ABADA B999 BEKAS", info.Route);
			Assert.Equal(new[] { 2001m }, manager.GetFlightIdTactic(new DateTime(2026, 1, 15)));
			Assert.Equal("AFL124", manager.GetFlightById(2001).Number);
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

		// Job: the map MapLoader writes holds the database's airports (Map.Ports, Ports.xml), which a GC
		// workstation's FPL check looks in: an FPL УУЕЕ → УЛЛИ has no "Аэропорт не найден"
		[Fact]
		public void MapLoader_MapKeepsTheAirportsForTheGcFplCheck()
		{
			LoadRowsAndGuides();
			ZENDALORCoreTests.Host();
			ZENDALOR.Map before = ZENDALOR.Map.Current;
			ZENDALOR.Coordinate zero = ZENDALOR.Coordinate.ZeroPoint; // Manager.LoadMap sets it from these settings
			bool gc = BaseCommonLibrary.RunSettings.Settings.IsGC;
			BaseCommonLibrary.RunSettings.Settings.IsGC = true;
			try
			{
				ZENDALOR.Manager.LoadMap();
				Assert.Equal(11m, ZENDALOR.Manager.Map.FindPort("УУЕЕ")?.Id);
				ZENDALOR.Telegram fpl = ZENDALOR.Telegram.CreateTelegram("ЗЦЗЦ 150800 ЗЦЗЦ\nФФ УУУУЗРЗЬ\n150800 УУЕЕЗТЗЬ\n" +
					"(ФПЛ-АФЛ125-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ0900\n-Н0450Ф330 АБАДА Б999 БЕКАС\n-УЛЛИ0120 УЛЛИ\n-ДОФ/260115)\n");
				ZENDALOR.FlightManager.MakeInfos(fpl);
				Assert.DoesNotContain(fpl.Diagnostics.Records, d => d.Content == ZENDALOR.DiagnosticRecordContent.AirportNotFound);
			}
			finally
			{
				ZENDALOR.Map.Current = before;
				ZENDALOR.Coordinate.ZeroPoint = zero;
				BaseCommonLibrary.RunSettings.Settings.IsGC = gc;
			}
		}

		// a type without its ACFTCAT link looks its category up inside the reader loop over the types: the
		// types after it are written too
		[Fact]
		public void MapLoader_WritesTheTypesAfterOneWithoutCategoryLink()
		{
			LoadRowsAndGuides();
			const string remove = "DELETE FROM ptappvd.acftcat WHERE aircraft_id BETWEEN 918001 AND 918003; DELETE FROM rusppvd.acfthist WHERE acfthist_id BETWEEN 918001 AND 918003; DELETE FROM rusppvd.aircraft WHERE aircraft_id BETWEEN 918001 AND 918003;";
			Scalar(remove + @"INSERT INTO rusppvd.aircraft (aircraft_id, namerus, maximumweight, cruisingspeed, rangeapplied, maxflylevel, ascendrate, descendrate, turbulencecat, landingspeed, begindate, enddate, isdelete) VALUES
				(918001, 'Тип1', 70000, 800, 5000, 390, 12, 15, 'M', 250, '2000-01-01', '2099-12-31', false),
				(918002, 'Тип2', 20000, 500, 2000, 250, 8, 10, 'L', 200, '2000-01-01', '2099-12-31', false),
				(918003, 'Тип3', 90000, 850, 7000, 410, 12, 15, 'H', 260, '2000-01-01', '2099-12-31', false);
				INSERT INTO rusppvd.acfthist (acfthist_id, aircraft_id, acftbegindate, enddate, icaolat4, tacft_type, isarch, isdelete) VALUES
				(918001, 918001, '2000-01-01', '2099-12-31', 'TYA', 'ТЯА', false, false), (918002, 918002, '2000-01-01', '2099-12-31', 'TYB', 'ТЯБ', false, false),
				(918003, 918003, '2000-01-01', '2099-12-31', 'TYC', 'ТЯВ', false, false);
				INSERT INTO ptappvd.acftcat (aircraft_id, acftcatp_id) VALUES (918001, 1), (918003, 1);");
			try
			{
				Run("MapLoader.exe", "");
				string types = File.ReadAllText(Path.Combine(Bin, "Data", "Aircrafts.xml"));
				Assert.Contains("<Code>ТЯА</Code>", types);
				Assert.Contains("<Code>ТЯБ</Code>", types);
				Assert.Contains("<Code>ТЯВ</Code>", types);
			}
			finally { Scalar(remove); }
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
			// TOTALDISTANCE is the length flown up to the point, which the plan keeps in the point's DISTANCE
			Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT count(*) FROM ptappvd.sched_rpl_routecomp WHERE rpl_id = 1001 AND totaldistance <> distance")));
			// lengths on the projection whose zero is the site's map centre (bin/Settings.xml): within 0.5 % of the
			// great-circle legs УУЕЕ–АБАДА–БЕКАС–УЛЛИ worked out by hand, 187.65 + 243.90 + 175.10 = 606.64 km
			Assert.InRange(Convert.ToDouble(Scalar("SELECT totaldistance FROM ptappvd.sched_rpl_routecomp WHERE rpl_id = 1001 AND icaorus6 = 'УЛЛИ'")), 603.6, 609.7);
		}

		// Without writing (uploadFlights false) the uploader keeps each flight of FlightManager.Flights there once.
		[Fact]
		public void MessageProcessingServer_UploadWithoutWritingKeepsEachFlightOnce()
		{
			var flights = ZENDALOR.FlightManager.Flights;
			var kept = flights.ToList();
			flights.Clear();
			try
			{
				flights.Add(new ZENDALOR.Flight());
				flights.Add(new ZENDALOR.Flight());
				object uploader = Activator.CreateInstance(typeof(MessageProcessingServer.Program).Assembly.GetType("MessageProcessingServer.SchedUploader"), true);
				uploader.GetType().GetMethod("upload").Invoke(uploader, new object[] { false, false, null, null, null });
				Assert.Equal(2, flights.Count);
			}
			finally
			{
				flights.Clear();
				flights.AddRange(kept);
			}
		}

		[Fact]
		public void Server_StartsWithItsSettingsAndShutsDown()
		{
			LoadRowsAndGuides();
			string output = Run("Server.exe", "RSServer");
			Assert.DoesNotContain("Данный тип сервера не известен", output);
			Assert.Contains("Корректное завершение сервера", output);
		}
	

		[Fact]
		public void LoadPlan_TacticCorrect_UploadsRouteCorrectedWithMeteo()
		{
			LoadRowsAndGuides();
			Run("LoadPlan.exe", "TACTICCORRECT");
			// the west wind of the forecast slows the north-west flight: every point re-uploaded with meteo, landing later
			// than in still air (10:10:03: 187.44 km at a mean 415 km/h, 243.75 km at 830, 175.16 km at 415)
			Assert.Equal(4L, Convert.ToInt64(Scalar("SELECT count(*) FROM ptappvd.routecomp_tactic WHERE plans_id = 2001 AND iscalcwithmeteo")));
			Assert.True((DateTime)Scalar("SELECT max(pointtime) FROM ptappvd.routecomp_tactic WHERE plans_id = 2001") > new DateTime(2026, 1, 15, 10, 10, 3));
			Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT count(*) FROM ptappvd.routecomp_tactic WHERE plans_id = 2001 AND totaldistance <> distance")));
		}

		[Fact]
		public void LoadPlan_TacticCorrect_LogsTheErrorThatEndedAPlansTransaction()
		{
			LoadRowsAndGuides();
			// a plan of its own, whose delete waits on a row lock held here until the server ends that session:
			// the rollback then fails ("Transaction not connected") and the log must still name the error (57P01)
			const long k = 930000001;
			Scalar(@"INSERT INTO ptappvd.plans_tactic (plans_id, dep_aprthist_id, dest_aprthist_id, acfttype, planfly_date, acft_ident, depdatetime, field15, isdelete)
				VALUES (@p0, 11, 12, 'A320', '2026-01-16', 'AFL125', '2026-01-16 09:00', 'K0830S1010 ABADA B999 BEKAS', false);
				INSERT INTO ptappvd.routecomp_tactic (routecomp_id, plans_id, pnthist_id, latitude, longitude, icaorus6, speed, altitude, pointtime, iscalcwithmeteo)
				SELECT @p0 + n, @p0, pnthist_id, latitude, longitude, icaorus6, 830, 10100, timestamp '2026-01-16 09:00' + n * interval '20 minutes', false
				FROM rusppvd.pnthist, (VALUES (201, 0), (203, 1), (204, 2), (202, 3)) r(id, n) WHERE pnthist_id = r.id", k);
			string output;
			try
			{
				using (var hold = new NpgsqlConnection(Pg))
				{
					hold.Open();
					using (var tx = hold.BeginTransaction())
					{
						var lockRows = new NpgsqlCommand("SELECT routecomp_id FROM ptappvd.routecomp_tactic WHERE plans_id = @p0 FOR UPDATE", hold, tx);
						lockRows.Parameters.AddWithValue("p0", k);
						lockRows.ExecuteNonQuery();
						int holder = hold.ProcessID;
						var end = System.Threading.Tasks.Task.Run(() =>
						{
							for (int i = 0; i < 600; i++, System.Threading.Thread.Sleep(100))
							{
								object waiting = Scalar("SELECT pid FROM pg_stat_activity WHERE @p0 = ANY(pg_blocking_pids(pid)) LIMIT 1", holder);
								if (waiting != null) { Scalar("SELECT pg_terminate_backend(@p0)", waiting); return; }
							}
						});
						output = Run("LoadPlan.exe", "TACTICCORRECT");
						end.Wait();
						tx.Rollback();
					}
				}
			}
			finally
			{
				Scalar("DELETE FROM ptappvd.routecomp_tactic WHERE plans_id = @p0; DELETE FROM ptappvd.plans_tactic WHERE plans_id = @p0", k);
			}
			Assert.Contains("Transaction not connected", output);
			Assert.Contains("57P01", output);
		}

		[Fact]
		public void SidStarCalculator_FindsTheTacticFlightsSidAndStarAndTimesThem()
		{
			LoadRowsAndGuides();
			ZENDALORCoreTests.Host();
			var manager = new ZENDALOR.NHModelManager();
			Assert.True(manager.Open());
			// as TacticFlightsCorrector.RunCorrection: the map and the types MapLoader saved (LoadTypes appends, so
			// the types other tests left are set aside meanwhile), then the flight
			var types = ZENDALOR.AircraftType.Types.List.ToArray();
			ZENDALOR.AircraftType.Types.List.Clear();
			ZENDALOR.Coordinate zero = ZENDALOR.Coordinate.ZeroPoint; // Manager.LoadMap sets it from these settings
			try
			{
				ZENDALOR.Manager.LoadMap();
				ZENDALOR.AircraftType.LoadTypes();
				ZENDALOR.Flight flight = manager.GetFlightById(2001);
				// SID ABA1A (UUEE runway to ABADA, climb to 1500 m) and STAR BEK1B (BEKAS to the ULLI runway) of the rows
				var r = Assert.Single(ZENDALOR.TacticFlightsCorrect.SidStarCalculator.RunCorrectionWithSidStar(new System.Collections.Generic.List<ZENDALOR.Flight> { flight }, manager));
				Assert.Equal(801, r.Item2);
				Assert.Equal(802, r.Item4);
				Assert.True(r.Item1 > TimeSpan.Zero);
			}
			finally
			{
				ZENDALOR.AircraftType.Types.List.Clear();
				ZENDALOR.AircraftType.Types.List.AddRange(types);
				ZENDALOR.Coordinate.ZeroPoint = zero;
			}
		}

		[Fact]
		public void TelegramSimulator_ReplaysTelegramsIntoTheDirectoryGateInTimeOrder()
		{
			LoadRowsAndGuides();
			string dir = Path.Combine(Bin, "Telegrams");
			if (Directory.Exists(dir)) Directory.Delete(dir, true);
			// the gate's folders (Settings/Directory.gate.xml): the program lists Telegrams/Out before sending
			Directory.CreateDirectory(Path.Combine(dir, "In"));
			Directory.CreateDirectory(Path.Combine(dir, "Out"));
			string file = Path.Combine(Path.GetTempPath(), "server-programs-tlg.txt");
			File.WriteAllText(file, "ЗЦЗЦ ЕАА002 0010\nФФ УУУУЗРЗЬ\n000010 УУЕЕЗТЗЬ\n(ДЕП-АФЛ101-УУЕЕ1205-УЛЛИ)\nНННН\n" +
				"ЗЦЗЦ ЕАА001 0005\nФФ УУУУЗРЗЬ\n000005 УУЕЕЗТЗЬ\n(ФПЛ-АФЛ101-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ1200\n-Н0450Ф330 ДЦТ\n-УЛЛИ0120 УЛЛИ\n-0)\nНННН\n");
			Run("TelegramSimulator.exe", "RSServer Directory.gate.xml " + file);
			string[] sent = Directory.GetFiles(Path.Combine(dir, "Out"));
			Array.Sort(sent);
			Assert.Equal(2, sent.Length);
			Assert.StartsWith("ЗЦЗЦ ЕАА001 0005", File.ReadAllText(sent[0]));
			Assert.Contains("(ДЕП-АФЛ101", File.ReadAllText(sent[1]));
		}

		// 026 as README starts it (RoutingServiceHost.exe 8790), with a home of its own that holds only the map
		// MapLoader wrote (not the run settings other programs left in this one), until requests are done
		static void RoutingHost(Action<System.Net.WebClient> requests)
		{
			LoadRowsAndGuides();
			string home = Path.Combine(Path.GetTempPath(), "routing-host-home"), map = Path.Combine(home, ".config", "Data", "Map");
			if (Directory.Exists(home)) Directory.Delete(home, true);
			Directory.CreateDirectory(map);
			foreach (string f in Directory.GetFiles(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Data", "Map")))
				File.Copy(f, Path.Combine(map, Path.GetFileName(f)));
			var psi = new ProcessStartInfo("mono", Path.Combine(Bin, "RoutingServiceHost.exe") + " 8790")
			{ WorkingDirectory = Bin, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			psi.EnvironmentVariables["HOME"] = home;
			psi.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
			using (var p = Process.Start(psi))
			{
				var open = new System.Threading.ManualResetEventSlim();
				p.OutputDataReceived += (s, e) => { if (e.Data == null || e.Data.StartsWith("RoutingService: ")) open.Set(); };
				p.ErrorDataReceived += (s, e) => { };
				p.BeginOutputReadLine();
				p.BeginErrorReadLine();
				try
				{
					Assert.True(open.Wait(120000) && !p.HasExited);
					using (var web = new System.Net.WebClient()) requests(web);
				}
				finally
				{
					if (!p.HasExited) p.StandardInput.WriteLine();
					if (!p.WaitForExit(10000)) p.Kill();
					Directory.Delete(home, true);
				}
			}
		}

		// AnalizeRoute (PUT) of an RplEntity with this route, then GetAnanlizedInfo (POST) until the worker has its diagnostics
		static string Analize(System.Net.WebClient web, string route)
		{
			web.Headers["Content-Type"] = "application/xml";
			string rpl = "<RplEntity xmlns=\"http://schemas.datacontract.org/2004/07/\"><acTypeField>А320</acTypeField><airCompanyField>АФЛ</airCompanyField><airCompanyIdField>1</airCompanyIdField><arrAprtField>УЛЛИ</arrAprtField><beginDateField>2026-01-01T00:00:00</beginDateField><daysField xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><a:int>1</a:int></daysField><depAprtField>УУЕЕ</depAprtField><depTimeField>540</depTimeField><endDateField>2027-12-31T00:00:00</endDateField><field18Field>DOF/260115</field18Field><flightField>АФЛ125</flightField><flightTimeField>120</flightTimeField><inPassField/><inPointField/><outPassField/><outPointField/><routesField>" + route + "</routesField><rplIdField/></RplEntity>";
			string id = System.Text.RegularExpressions.Regex.Replace(web.UploadString("http://127.0.0.1:8790/Routing/", "PUT", rpl), "<[^>]*>", "");
			Assert.True(Guid.TryParse(id, out _));
			string diag = null;
			for (int i = 0; i < 60 && (diag == null || !diag.Contains("_result")); i++)
			{
				System.Threading.Thread.Sleep(500);
				web.Headers["Content-Type"] = "application/xml";
				diag = web.UploadString("http://127.0.0.1:8790/Routing/", "POST", "<string xmlns=\"http://schemas.microsoft.com/2003/10/Serialization/\">" + id + "</string>");
			}
			return diag;
		}

		// the route's speed and level (field 15) are checked: the good route has no diagnostics
		[Fact]
		public void RoutingServiceHost_AnalizesRouteAndAnswersPing()
		{
			RoutingHost(web =>
			{
				Assert.Contains("<dateTime", web.DownloadString("http://127.0.0.1:8790/Routing/Ping"));
				Assert.Contains("<_result>Ok</_result>", Analize(web, "К0830С1010 АБАДА Б999 БЕКАС"));
			});
		}

		// the answer is the analysis of the RplEntity sent (its diagnostic records linked to fields go out without the fields)
		[Fact]
		public void RoutingServiceHost_PointOffTheAirwayIsAnError()
		{
			RoutingHost(web =>
			{
				string diag = Analize(web, "К0830С1010 АБАДА Б999 NOSUC");
				Assert.Contains("Трасса Б999 не содержит точку NOSUC", diag);
				Assert.Contains("<_result>Error</_result>", diag);
			});
		}

		// Log gives the log's records as text, not the logger's type name
		[Fact]
		public void RoutingServiceHost_LogGivesTheRecords()
		{
			RoutingHost(web =>
			{
				string log = web.DownloadString("http://127.0.0.1:8790/Routing/Log");
				Assert.StartsWith("<string", log);
				Assert.DoesNotContain("BaseCommonLibrary.Logger", log);
			});
		}

		// a request the service can't read is answered with its error; the host goes on
		[Fact]
		public void RoutingServiceHost_SurvivesAnEmptyRplEntity()
		{
			RoutingHost(web =>
			{
				web.Headers["Content-Type"] = "application/xml";
				var e = Assert.Throws<System.Net.WebException>(() => web.UploadString("http://127.0.0.1:8790/Routing/", "PUT", "<RplEntity/>"));
				Assert.Equal(System.Net.HttpStatusCode.InternalServerError, ((System.Net.HttpWebResponse)e.Response).StatusCode);
				Assert.Contains("<dateTime", web.DownloadString("http://127.0.0.1:8790/Routing/Ping"));
			});
		}
	}
}

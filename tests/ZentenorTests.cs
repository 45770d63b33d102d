using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using Atfcm;
using BaseCommonLibrary;
using MySql.Data.MySqlClient;
using Npgsql;
using Xunit;
using ZENDALOR;
using Zentenor.Navigation;

namespace Tests
{
	// 014 Zentenor data access against the local servers: MariaDB (zentenor navigation tables) and
	// PostgreSQL standing in for Oracle (db/oracle_pg.sql + db/oracle_pg_014.sql, through the Devart
	// stand-in). The code assumes the ru-RU culture (comma decimals, dd.MM.yyyy dates).
	[Collection("Map")]
	public class ZentenorTests
	{
		const string Pg = "Host=127.0.0.1;Port=5432;Database=rusppvd;Username=ptappvd;Password=<password>";
		const string My = "server=127.0.0.1;port=3306;database=zentenor;User Id=navuser;Password=<password>";
		const string aftnDb = "database=aftn_db;port=3306;server=127.0.0.1;User Id=user;Password=PASSWORD_PLACEHOLDER;Allow Zero Datetime=true;Convert Zero Datetime=true;Charset=utf8";

		static void Pg_(string sql)
		{
			using (var c = new NpgsqlConnection(Pg))
			{
				c.Open();
				using (var cmd = new NpgsqlCommand(sql, c)) cmd.ExecuteNonQuery();
			}
		}

		static T InRu<T>(Func<T> f)
		{
			CultureInfo saved = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
			try { return f(); }
			finally { Thread.CurrentThread.CurrentCulture = saved; }
		}

		// The zentenor table of a row class as its mapping attributes describe it (019 SollaVel makes
		// these tables; a test run on an empty database makes them here).
		static void EnsureTable(MySqlConnection c, Type row)
		{
			string name = ((string)Attr(row, "TableAttribute", "Name")).Split('.')[1];
			var cols = row.GetProperties().Where(p => Attr(p, "ColumnAttribute", "Name") != null)
				.Select(p => "`" + Attr(p, "ColumnAttribute", "Name") + "` " + ((bool)Attr(p, "ColumnAttribute", "IsPrimaryKey")
					? "int unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY" : ((string)Attr(p, "ColumnAttribute", "DbType")).Replace("NOT NULL", "NULL")));
			using (var cmd = new MySqlCommand("CREATE TABLE IF NOT EXISTS `" + name + "` (" + string.Join(", ", cols) + ")", c))
				cmd.ExecuteNonQuery();
		}

		// a System.Data.Linq.Mapping attribute's property, read by name
		static object Attr(MemberInfo m, string attribute, string property)
		{
			object a = m.GetCustomAttributes(false).FirstOrDefault(x => x.GetType().Name == attribute);
			return a == null ? null : a.GetType().GetProperty(property).GetValue(a);
		}

		static void My_(MySqlConnection c, string sql)
		{
			using (var cmd = new MySqlCommand(sql, c)) cmd.ExecuteNonQuery();
		}

		// Job: LoadAirspaceStructure reads VHF navaids (D), NDBs (DB), waypoints (EA), airway legs (ER)
		// and airports (PA) of the control area's two-letter code and adds those inside the view area.
		[Fact]
		public void AirspaceStructureLoadsFromZentenorTables()
		{
			const string area = "ZU";  // control area ЗУЦЦ
			using (var c = new MySqlConnection(My))
			{
				c.Open();
				foreach (Type t in new[] { typeof(NavaidRecord), typeof(VorNdbRecord), typeof(WaypointRecord), typeof(AirwayLegRecord), typeof(Airport2) })
					EnsureTable(c, t);
				foreach (string t in new[] { "D", "DB", "EA", "ER", "PA" })
					My_(c, "DELETE FROM `" + t + "` WHERE " + (t == "D" ? "D_VOR_ICAO" : t == "DB" ? "DB_VOR_NDB_ICAO" : t == "EA" ? "EA_ICAO_CODE_PPM" : t == "ER" ? "ER_FIX_ICAO" : "PA_ICAO_CODE") + " = '" + area + "'");
				My_(c, "INSERT INTO D (D_VOR_ICAO, D_VOR_NDB_IDENT, D_VOR_NAME, D_VOR_LATITUDE, D_VOR_LONGITUDE, D_DME_LATITUDE, D_DME_LONGITUDE, D_STN_DEC, D_DME_ELEV) VALUES ('" + area + "', 'MR ', 'MOSCOW VOR', 'N55300000', 'E037300000', '', '', 'E0100', '01500')");
				My_(c, "INSERT INTO DB (DB_VOR_NDB_ICAO, DB_VOR_NDB_IDENT, DB_NAME_OPRS, DB_LATITUDE_VOR_NDB, DB_LONGITUDE_VOR_NDB, DB_MAG_VAR) VALUES ('" + area + "', 'NB', 'NDB ONE', 'N55400000', 'E037400000', 'W0050')");
				My_(c, "INSERT INTO EA (EA_ICAO_CODE_PPM, EA_FIX_IDENT, EA_NAME_DESC, EA_LATITUDE_PPM, EA_LONGITUDE_PPM, EA_MAG_VAR_PPM) VALUES ('" + area + "', 'ABCDE', 'FIX ABCDE', 'N55450000', 'E037450000', 'E0100'), ('" + area + "', 'FARAW', 'FAR AWAY', 'N10000000', 'E010000000', 'E0100')");
				My_(c, "INSERT INTO ER (ER_FIX_ICAO, ER_ROUTE_IDENT, ER_SEQ_NR, ER_FIX_IDENT) VALUES ('" + area + "', 'B1', '0020', 'ABCDE'), ('" + area + "', 'B1', '0010', 'MR')");
				My_(c, "INSERT INTO PA (PA_ICAO_CODE, PA_ARPT_IDENT, PA_ARPT_NAME, PA_LATITUDE_CP, PA_LONGITUDE_CP, PA_MAG_VAR, PA_ELEV) VALUES ('" + area + "', 'UUEE', 'SHEREMETYEVO', 'N55580000', 'E037250000', 'E0100', '00622')");
			}

			var map = new Map();
			map.ControlArea = new AirspaceVolume { Code = "ЗУЦЦ" };
			map.ViewArea = new AirspaceVolume();
			foreach (var ll in new[] { new[] { 50.0, 30.0 }, new[] { 60.0, 30.0 }, new[] { 60.0, 45.0 }, new[] { 50.0, 45.0 } })
				map.ViewArea.Border.Add(Coordinate.FromGeographical(ll[0], ll[1]));

			InRu(() => { new ZentenorAirspaceStructureLoader().LoadAirspaceStructure(map, DateTime.Now); return 0; });

			Assert.Equal(new[] { "ABCDE", "MR", "NB", "UUEE" }, map.Points.Select(p => p.CodeLat).OrderBy(s => s).ToArray());
			MapPoint vor = map.Points.First(p => p.CodeLat == "MR");
			Assert.Equal(FacilityType.VORDME, vor.Type);
			Assert.Equal(55.5, vor.Latitude, 3);
			Assert.Equal(-5.0, (double)map.Points.First(p => p.CodeLat == "NB").MagneticDeclination, 3);
			Assert.IsType<Airport>(map.Points.First(p => p.CodeLat == "UUEE"));
			Airway b1 = Assert.Single(map.Airways);
			Assert.Equal(new[] { "MR", "ABCDE" }, b1.Points.Cast<MapPoint>().Select(p => p.CodeLat));
		}

		// Job: DataAccessLayer_OBREREN adds a telegram to aftn_db's tbl_msg, reads it back by its new
		// key (with its send time from str_datetime) and queues it in tbl_queue.
		[Fact]
		public void ObrerenStoreAddsReadsAndQueuesATelegram()
		{
			WithObrerenStore(dal =>
			{
				Telegram t = Telegram.CreateTelegram("ЗЦЗЦ 121200 ЗЦЗЦ\nФФ УУУУЗРЗЬ\n121200 УУЕЕЗТЗЬ\n(ФПЛ-АФЛ101-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ1200\n-Н0450Ф330 ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/201213)\n");
				dal.SendTelegram(t);
				Assert.True(t.ID > 0);

				Telegram back = dal.GetTelegram(t.ID);
				Assert.Equal(TelegramType.FPL, back.Type);
				Assert.True(back.Incoming);
				Assert.Equal(t.TelegramField.Value, back.TelegramField.Value);
				using (var c = new MySqlConnection(aftnDb))
				{
					c.Open();
					var sent = new MySqlCommand("SELECT str_datetime FROM tbl_msg WHERE key_id = @id", c);
					sent.Parameters.AddWithValue("@id", t.ID);
					Assert.Equal((string)sent.ExecuteScalar(), back.TelegramSendingDateTime.ToString("ddHHmm"));
					var queued = new MySqlCommand("SELECT COUNT(*) FROM tbl_queue WHERE msg_id = @id AND tx_state = 'WAIT'", c);
					queued.Parameters.AddWithValue("@id", t.ID);
					Assert.Equal(1L, Convert.ToInt64(queued.ExecuteScalar()));
				}
			});
		}

		// Job: when the server has dropped the store's connection (its wait_timeout, a restart), the BeginTransaction of
		// UploadTelegram (or of ChangeTelegramProcessState) fails: that call fails and the next upload, from another
		// thread, is stored.
		[Fact]
		public void ObrerenStoreUploadsAgainAfterTheServerDroppedItsConnection()
		{
			WithObrerenStore(dal =>
			{
				var connection = (MySqlConnection)typeof(DataAccessLayer_OBREREN).GetField("_connection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dal);
				Action drop = () =>
				{
					using (var c = new MySqlConnection(aftnDb))
					{
						c.Open();
						My_(c, "KILL " + connection.ServerThread);
					}
				};
				const string cnl = "ЗЦЗЦ 121200 ЗЦЗЦ\nФФ УУУУЗРЗЬ\n121200 УУЕЕЗТЗЬ\n(ЦНЛ-АФЛ102-УУЕЕ1200-УЛЛИ-ДОФ/201213)\n";
				Func<Telegram> uploadFromAnotherThread = () =>
				{
					Telegram t = Telegram.CreateTelegram(cnl);
					var other = new Thread(() => dal.UploadTelegram(t));
					other.Start();
					other.Join();
					return t;
				};
				drop();
				Record.Exception(() => dal.UploadTelegram(Telegram.CreateTelegram(cnl)));
				Telegram stored = uploadFromAnotherThread();
				Assert.True(stored.ID > 0);
				drop();
				Record.Exception(() => dal.ChangeTelegramProcessState(new List<Telegram> { stored }, TelegramProcessState.Ignored));
				Assert.True(uploadFromAnotherThread().ID > 0);
			});
		}

		// Opens DataAccessLayer_OBREREN on aftn_db, through the connection setting it reads, for the job given.
		static void WithObrerenStore(Action<DataAccessLayer_OBREREN> job)
		{
			ZENDALORCoreTests.Host();
			string saved = Utils.Settings.ConnectionString;
			Utils.Settings.ConnectionString = aftnDb;
			try
			{
				var dal = new DataAccessLayer_OBREREN();
				Assert.True(dal.Open());
				job(dal);
			}
			finally { Utils.Settings.ConnectionString = saved; }
		}

		// Job: ImportAircrafts fills 013's aircraft performance categories and types from the Oracle
		// tables (here PostgreSQL through the Devart stand-in), skipping deleted and expired types.
		[Fact]
		public void ImportAircraftsReadsCategoriesAndTypes()
		{
			long k = 700000000 + DateTime.UtcNow.Ticks % 100000000;
			Pg_($@"INSERT INTO PTAPPVD.ACFTCATP (ACFTCATP_ID, INITIAL_TYPE, CRUISE_SPD, NORM_CRUISE_LVL, MAX_IAS, MIN_IAS, V0, CLLVL1, CLGRADIENT1, CLIAS1, CLVY1, VP, DSLVL1, DSGRADIENT1, DSIAS1, DSVY1)
				VALUES ({k}, 'A320', 830, 350, 340, 140, 150, 100, 5, 250, 15, 250, 100, 5, 260, 12);
				INSERT INTO RUSPPVD.AIRCRAFT (AIRCRAFT_ID, NAMERUS, MAXIMUMWEIGHT, CRUISINGSPEED, RANGEAPPLIED, MAXFLYLEVEL, ASCENDRATE, DESCENDRATE, TURBULENCECAT, LANDINGSPEED, BEGINDATE, ENDDATE, ISDELETE)
				VALUES ({k}, 'Эйрбас A320', 78000, 830, 6000, 390, 12, 15, 'M', 250, now() - interval '1 year', now() + interval '1 year', false),
				       ({k + 1}, 'Удалён', 1, 1, 1, 1, 1, 1, 'L', 1, now() - interval '1 year', now() + interval '1 year', true);
				INSERT INTO RUSPPVD.ACFTHIST (ACFTHIST_ID, AIRCRAFT_ID, TACFT_TYPE, ICAOLAT4, ACFTBEGINDATE, ENDDATE, ISARCH, ISDELETE)
				VALUES ({k}, {k}, 'А320', 'A320', now() - interval '1 year', now() + interval '1 year', false, false),
				       ({k + 1}, {k + 1}, 'УДЛ', 'DELD', now() - interval '1 year', now() + interval '1 year', false, false);
				INSERT INTO PTAPPVD.ACFTCAT (AIRCRAFT_ID, ACFTCATP_ID) VALUES ({k}, {k});");

			using (var dba = new OracleDBAConnection())
			{
				Assert.True(dba.Open(string.Empty));
				dba.ImportAircrafts();
			}

			AircraftPerformanceCategory cat = AircraftType.Categories.Single(c => c.ID == (uint)k);
			Assert.Equal(830, cat.Vk);
			Assert.Equal(250, Assert.Single(cat.Ascend).IAS);
			AircraftType t = AircraftType.Types.Single(x => x.Id == k);
			Assert.Equal("A320", t.CodeLat);
			Assert.Equal(78000, t.Wmax);
			Assert.Equal('M', t.TurbulenceCategory);
			Assert.Same(cat, t.Category);
			Assert.DoesNotContain(AircraftType.Types, x => x.Id == k + 1);
		}

		// Open with an empty string connects to the database that hibernate.cfg.xml names.
		[Fact]
		public void OpenWithEmptyStringUsesTheConfiguredDatabase()
		{
			string configured = Zentenor.Navigation.NHibernateModel.SessionHelper.Configuration.GetProperty(NHibernate.Cfg.Environment.ConnectionString);
			using (var dba = new OracleDBAConnection())
			using (var stat = new DraviTia.OracleDBAConnection())
			{
				Assert.True(dba.Open(string.Empty));
				Assert.Equal(configured, dba.Connection.ConnectionString);
				Assert.True(stat.Open(string.Empty));
				Assert.Equal(configured, stat.Connection.ConnectionString);
			}
		}

		// A window that began ten days ago is read from the archived plans (PLANARCH), not the tactical ones.
		[Fact]
		public void FlightsOfAPastWindowComeFromTheArchive()
		{
			long k = 900000000 + DateTime.UtcNow.Ticks % 100000000;
			DateTime t = DateTime.Now.AddDays(-10);
			Pg_($@"INSERT INTO PTAPPVD.PLANS_TACTIC (PLANS_ID, ACFT_IDENT, ISDELETE) VALUES ({k}, 'AFL9', false);
				INSERT INTO PTAPPVD.ROUTECOMP_TACTIC (ROUTECOMP_ID, PLANS_ID, SECTOR_IN_ID, POINTTIME) VALUES ({k}, {k}, {k}, '{t:yyyy-MM-dd HH:mm}');
				INSERT INTO RUSPPVD.PLANARCH (PLANARCH_ID, PLANSID, ACFT_IDENT, ISDELETE) VALUES ({k + 1}, {k}, 'AFL9', false);");

			var flights = new AtfcmConnection().GetFlightsInSectorWithInterval(k, t.AddHours(-1), t.AddHours(1));

			Assert.Equal(k + 1, Assert.Single(flights).Id);
		}

		// Job: GetSectorLoads asks PKG_OPVD_ALL_STAGES.GETSECTORLOADS_TBL (db/oracle_pg_014.sql) through
		// 014's NHibernate session and gives one load per step over the day, 0 where no flight is in.
		[Fact]
		public void SectorLoadsCountFlightsInsideTheSector()
		{
			long k = 800000000 + DateTime.UtcNow.Ticks % 100000000;
			decimal sector = k;
			DateTime day = new DateTime(2024, 5, 1);
			// plan 1 in the sector 10:05-10:40, plan 2 10:20 (entry only), plan 3 deleted
			Pg_($@"INSERT INTO PTAPPVD.PLANS_TACTIC (PLANS_ID, ACFT_IDENT, ISDELETE) VALUES ({k}, 'AFL1', false), ({k + 1}, 'AFL2', false), ({k + 2}, 'AFL3', true);
				INSERT INTO PTAPPVD.ROUTECOMP_TACTIC (ROUTECOMP_ID, PLANS_ID, SECTOR_IN_ID, SECTOR_OUT_ID, POINTTIME) VALUES
				({k}, {k}, {sector}, NULL, '2024-05-01 10:05'), ({k + 1}, {k}, NULL, {sector}, '2024-05-01 10:40'),
				({k + 2}, {k + 1}, {sector}, NULL, '2024-05-01 10:20'), ({k + 3}, {k + 2}, {sector}, NULL, '2024-05-01 10:10');");

			var loads = InRu(() => new AtfcmConnection().GetSectorLoads(sector, day, TimeSpan.FromMinutes(30)));

			Assert.NotNull(loads);
			Assert.Equal(48, loads.Count);
			Assert.Equal(2, loads[20]);  // 10:00-10:30
			Assert.Equal(1, loads[21]);  // 10:30-11:00
			Assert.Equal(0, loads.Sum() - loads[20] - loads[21]);
		}
	}
}

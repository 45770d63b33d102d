using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using ControlsAndWindows;
using DraviTia;
using Npgsql;
using Xunit;

namespace Tests
{
	// 011 DraviTia statistics on the archive flights (PostgreSQL standing in for Oracle, through the Devart
	// stand-in) and 011's GIS map import over the GIS stand-in (stubs/gis: no map).
	public class StatisticsGisTests
	{
		const string Pg = "Host=127.0.0.1;Port=5432;Database=rusppvd;Username=ptappvd;Password=<password>";

		static void Pg_(string sql)
		{
			using (var c = new NpgsqlConnection(Pg))
			{
				c.Open();
				using (var cmd = new NpgsqlCommand(sql, c)) cmd.ExecuteNonQuery();
			}
		}

		// Job: the statistics form (ВП РФ, by kinds of flight, for a period) counts the archive flights of the
		// period as the GUI's "Показать статистику" does (initF loads the element lists, then GetData1_1) and
		// writes the table page. Rules it rests on: counts come back from the Devart stand-in as Oracle's
		// NUMBER (decimal), the lists' readers left open don't stop the counts, the 'dd.MM.yy' literals are
		// read day first (13.02.41 is no month), deleted plans and days outside the period are not counted.
		[Fact]
		public void PeriodTableCountsArchiveFlights()
		{
			long k = 930000000 + DateTime.UtcNow.Ticks % 10000000;
			Pg_($@"INSERT INTO RUSPPVD.PLANARCH (PLANARCH_ID, FLY_DATE, ACFT_IDENT, TYPEFLIGHT, ISINTERFLIGHT, ISTRANSIT, ISDELETE) VALUES
				({k}, '2041-02-13', 'AFL1', 'S', true, false, false),
				({k + 1}, '2041-02-14', 'DLH2', 'S', true, true, false),
				({k + 2}, '2041-02-14', 'SBI3', 'N', false, false, false),
				({k + 3}, '2041-02-15', 'SBI4', 'S', false, false, false),
				({k + 4}, '2041-02-14', 'SBI5', 'S', false, false, true),
				({k + 5}, '2041-03-02', 'SBI6', 'S', false, false, false);");
			// under the test runner the window glyphs are not loaded: the ones that ship beside the tests are given here
			foreach (string png in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images"), "*.png", SearchOption.AllDirectories))
				if (!ZENDALOR.Resources.AllImages.ContainsKey(Path.GetFileName(png)))
					ZENDALOR.Resources.AllImages.Add(Path.GetFileName(png), System.Drawing.Image.FromFile(png));
			var form = new StatisticsMainForm();
			var windows = new[] { new WebBrowserForm(), new WebBrowserForm(), new WebBrowserForm(), new WebBrowserForm() };
			try
			{
				form.initF();
				// the form's own templates ship in bin/Data/Stat (the runner's own folder is the start-up path here); pages go to a temp folder
				string stat = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Stat"), exp = Path.GetTempPath();
				form._strForm1_1 = Path.Combine(stat, Path.GetFileName(form._strForm1_1)); form._strForm1_1Temp = Path.Combine(exp, $"form1_1T{k}.htm");
				form._strColumn1_1 = Path.Combine(stat, Path.GetFileName(form._strColumn1_1)); form._strColumn1_1Temp = Path.Combine(exp, $"column1_1T{k}.htm");
				form._strBar1_1 = Path.Combine(stat, Path.GetFileName(form._strBar1_1)); form._strBar1_1Temp = Path.Combine(exp, $"bar1_1T{k}.htm");
				form._strPie1_1 = Path.Combine(stat, Path.GetFileName(form._strPie1_1)); form._strPie1_1Temp = Path.Combine(exp, $"pie1_1T{k}.htm");
				form.FlyDate1 = new DateTime(2041, 2, 13);
				form.FlyDate2 = new DateTime(2041, 2, 15);
				int page = form._HtmFileNameNumber;

				form.GetData1_1(windows[0], windows[1], windows[2], windows[3]);

				string html = File.ReadAllText(form._strForm1_1Temp.Insert(form._strForm1_1Temp.Length - 4, page.ToString()), Encoding.UTF8);
				Assert.Contains("<TD>Всего</TD><TD>4</TD>", html);
				Assert.Contains("<TD>Международные</TD><TD>2</TD>", html);
				Assert.Contains("<TD>Из них транзит через ВП РФ</TD><TD>1</TD>", html);
				Assert.Contains("<TD>Внутренние</TD><TD>2</TD>", html);
				Assert.Contains("<TD>Макс. сутки</TD><TD>" + new DateTime(2041, 2, 14) + "</TD>", html);
				Assert.Contains("<TD>Макс. суточное количество полетов ВС</TD><TD>2</TD>", html);
				// the pie (written after the table, column and bar pages) has the form's four slices and none made up
				string pie = File.ReadAllText(form._strPie1_1Temp.Insert(form._strPie1_1Temp.Length - 4, (page + 3).ToString()), Encoding.UTF8);
				Assert.DoesNotContain("'Data", pie);
				Assert.Equal(4, pie.Split('\n').Count(line => line.StartsWith("['")));
			}
			finally
			{
				foreach (var w in windows) w.Dispose();
				if (form.InputForm != null) form.InputForm.Dispose();
				if (form._connection != null) form._connection.Dispose();
				form.Dispose();
				Pg_($"DELETE FROM RUSPPVD.PLANARCH WHERE PLANARCH_ID BETWEEN {k} AND {k + 5};");
				foreach (string page in Directory.GetFiles(Path.GetTempPath(), $"*1_1T{k}*.htm")) File.Delete(page);
			}
		}

		// 2005: three flights in March (two on the 10th), two in May; 2006: two in March
		static long InsertYears()
		{
			long k = 940000000 + DateTime.UtcNow.Ticks % 10000000;
			Pg_($@"INSERT INTO RUSPPVD.PLANARCH (PLANARCH_ID, FLY_DATE, ACFT_IDENT, TYPEFLIGHT, ISINTERFLIGHT, ISTRANSIT, ISZONEIN, ISDOMINTAIRL, ISDELETE) VALUES
				({k}, '2005-03-10', 'AFL1', 'S', true, true, false, false, false),
				({k + 1}, '2005-03-10', 'DLH2', 'S', true, false, false, true, false),
				({k + 2}, '2005-03-21', 'SBI3', 'N', false, true, true, false, false),
				({k + 3}, '2005-05-05', 'DLH4', 'H', true, false, false, true, false),
				({k + 4}, '2005-05-06', 'SBI5', 'S', false, false, true, false, false),
				({k + 5}, '2006-03-15', 'AFL6', 'S', true, true, true, false, false),
				({k + 6}, '2006-03-16', 'SBI7', 'N', false, false, false, false, false);");
			return k;
		}

		// the statistics form after initF, reading the templates of bin/Data/Stat and writing its pages as <temp>/<k>_*
		static StatisticsMainForm OpenStatistics(long k)
		{
			foreach (string png in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images"), "*.png", SearchOption.AllDirectories))
				if (!ZENDALOR.Resources.AllImages.ContainsKey(Path.GetFileName(png)))
					ZENDALOR.Resources.AllImages.Add(Path.GetFileName(png), System.Drawing.Image.FromFile(png));
			var form = new StatisticsMainForm();
			form.initF();
			string stat = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Stat") + "/", exp = Path.Combine(Path.GetTempPath(), k + "_");
			foreach (var field in typeof(StatisticsMainForm).GetFields().Where(f => f.Name.StartsWith("_str") && f.FieldType == typeof(string)))
				if (field.GetValue(form) is string path)
					field.SetValue(form, path.Replace(form._WorkDir + "/Data/Stat/", stat).Replace(form._WorkDir + "/Data/Exp/", exp));
			return form;
		}

		static string Page(long k, int number) => File.ReadAllText(Directory.GetFiles(Path.GetTempPath(), $"{k}_*T{number}.htm").Single(), Encoding.UTF8);

		static void CloseStatistics(StatisticsMainForm form, long k)
		{
			form._WebBrowserForm1_1.Dispose();
			form._graphlineform.Dispose();
			form.InputForm.Dispose();
			form._connection.Dispose();
			form.Dispose();
			Pg_($"DELETE FROM RUSPPVD.PLANARCH WHERE PLANARCH_ID BETWEEN {k} AND {k + 6};");
			foreach (string page in Directory.GetFiles(Path.GetTempPath(), $"{k}_*.htm")) File.Delete(page);
		}

		// Job: "С накоплением данных" for 2005 (ВП РФ) as "Показать статистику" runs it (MakeZapros: the year's months,
		// then GetData1_1n..1_4n), for each of the four forms: the table page (form1_Nn.htm) holds the months and the
		// year's total of each figure, the line page (line1_N.htm) one series per figure the form fills, and no marker
		// of either template is left.
		[Fact]
		public void AccumulationPagesShowMonthsAndYearTotal()
		{
			long k = InsertYears();
			var form = OpenStatistics(k);
			try
			{
				var element = form.InputForm._element;
				element._ElementType = 1; element._ElementDateType = 2; element._year1 = 2005;
				int[] series = { 4, 11, 12, 5 };
				string none = string.Concat(Enumerable.Repeat("<TD>0</TD>", 7));
				for (int f = 1; f <= 4; f++)
				{
					element._ElementFormType = f;
					int page = form._HtmFileNameNumber;

					form.MakeZapros();

					string table = Page(k, page), line = Page(k, page + 1);
					Assert.Contains("<TR><TD>Всего</TD><TD>0</TD><TD>0</TD><TD>3</TD><TD>0</TD><TD>2</TD>" + none + "<TD>5</TD></TR>", table);
					Assert.DoesNotContain("param", table);
					Assert.Contains("{name:'Всего',data:[0,0,3,0,2,0,0,0,0,0,0,0]}", line);
					Assert.DoesNotContain("Series", line);
					Assert.Equal(series[f - 1], line.Split('\n').Count(l => l.StartsWith("{name:")));
				}
			}
			finally { CloseStatistics(form, k); }
		}

		// Job: "Со сравнением данных" (ВП РФ) as "Показать статистику" runs it: 2005 against 2006, month by month, form 1
		// by kinds (form1_1s.htm), forms 2-4 by regular flights (form1_2s.htm); the code appends the rows and closes
		// the template's open table.
		[Fact]
		public void ComparisonTablesShowMonthsOfBothYears()
		{
			long k = InsertYears();
			var form = OpenStatistics(k);
			try
			{
				var element = form.InputForm._element;
				element._ElementType = 1; element._ElementDateType = 3; element._year1 = 2005; element._year2 = 2006;
				string[] march = { "|Март|3|2|" + 150.0.ToString("00.0") + "|2|1|" + 200.0.ToString("00.0") + "|2|1|" + 200.0.ToString("00.0") + "|1|1|",
					"|Март|3|2|" + 150.0.ToString("00.0") + "|2|1|" };
				for (int f = 1; f <= 2; f++)
				{
					element._ElementFormType = f;
					int page = form._HtmFileNameNumber;

					form.MakeZapros();

					string table = Page(k, page).Replace("<TD COLSPAN=1 ROWSPAN=1>", "|").Replace("</TD>", "");
					Assert.Contains(march[f - 1], table);
					Assert.Contains("|Май|2|0|", table);
					Assert.Equal(2, table.Split(new[] { "</TABLE>" }, StringSplitOptions.None).Length);
				}
			}
			finally { CloseStatistics(form, k); }
		}

		// Job: a year's data of the comparison (by kinds, GetDataFor1_1s; by types, GetDataFor1_2s): each month is laid
		// out for its own column of the form (param<row>.<month>), the year's total for the column after the twelfth.
		[Fact]
		public void ComparisonYearDataLaysOutMonthsAndTotal()
		{
			long k = InsertYears();
			var form = OpenStatistics(k);
			try
			{
				form.MakeDateList(2005);
				CForm1_1n kinds = form.GetDataFor1_1s();
				CForm1_2n types = form.GetDataFor1_2s();
				Assert.Equal(Enumerable.Range(1, 6).Select(r => $"param{r}.3<"), kinds._formList[2]._file._params);
				Assert.Equal(Enumerable.Range(1, 6).Select(r => $"param{r}.13<"), kinds._formList.Last()._file._params);
				Assert.Equal("param1.3<", types._formList[2]._file._params.First());
				Assert.All(types._formList.Last()._file._params, p => Assert.EndsWith(".13<", p));
			}
			finally { CloseStatistics(form, k); }
		}

		// Elements of every kind with archive flights of their own (ids from K): states S1, S2 with towns T1, T2 and
		// airports A1, A2; an airline; a ЗЦ of the lists' fixed state 94 with its РЦ K+71, and a ЗЦ K+71 (the РЦ's id)
		// with its РЦ K+72; a corridor point P1 and a ПОД point P2; a sector and an airway segment. Plans of November
		// 2007 (K+201..203 counted, K+204 deleted, K+205 in December, all through РЦ K+71; K+207 through РЦ K+72 only),
		// K+206 in January 2006 and the sector's archive plan of 1 April 2006 for the lists, whose dates are fixed.
		// Flags: K+201 A1->A2 regular international РАК, through P1, P2; K+202 A2->A1 regular international transit
		// in-zone ИАК, through P1; K+203 A1->A1 charter domestic РАК, through P2.
		const int K = 8450000;
		static readonly DateTime Nov1 = new DateTime(2007, 11, 1), Nov30 = new DateTime(2007, 11, 30);

		static StatisticsMainForm StatisticsWithElements()
		{
			Pg_($@"INSERT INTO RUSPPVD.STATES (STATES_ID, NAMERUS) VALUES (94, 'РФ тест') ON CONFLICT DO NOTHING;
				INSERT INTO RUSPPVD.STATES (STATES_ID, NAMERUS) VALUES ({K + 1}, 'С1'), ({K + 2}, 'С2');
				INSERT INTO RUSPPVD.TOWN (TOWN_ID, STATES_ID, NAMERUS, ISDELETE) VALUES ({K + 11}, {K + 1}, 'Т1', false), ({K + 12}, {K + 2}, 'Т2', false);
				INSERT INTO RUSPPVD.AIRPORTS (AIRPORTS_ID, STATES_ID, TOWN_ID, NAMERUS) VALUES ({K + 21}, {K + 1}, {K + 11}, 'А1'), ({K + 22}, {K + 2}, {K + 12}, 'А2');
				INSERT INTO RUSPPVD.APRTHIST (APRTHIST_ID, AIRPORTS_ID) VALUES ({K + 31}, {K + 21}), ({K + 32}, {K + 22});
				INSERT INTO RUSPPVD.AIRLINES (AIRLINES_ID) VALUES ({K + 41});
				INSERT INTO RUSPPVD.AIRLHIST (AIRLHIST_ID, AIRLINES_ID, NAMERUS, AIRLBEGINDATE, ENDDATE) VALUES ({K + 51}, {K + 41}, 'АК', '2000-01-01', '2099-12-31');
				INSERT INTO RUSPPVD.ZC (ZC_ID, STATES_ID, NAMERUS, EXPIRYDATE) VALUES ({K + 61}, 94, 'ЗЦ', '2099-12-31'), ({K + 71}, 94, 'ЗЦ2', '2099-12-31');
				INSERT INTO RUSPPVD.FIRS (FIRS_ID, ZC_ID, STATES_ID, ICAORUS4) VALUES ({K + 71}, {K + 61}, 94, 'ЪЪЪЪ'), ({K + 72}, {K + 71}, 94, 'ЪЪЪЫ');
				INSERT INTO RUSPPVD.POINTS (POINTS_ID, ISINOUT, ISRPTONQRY) VALUES ({K + 81}, true, false), ({K + 82}, false, true);
				INSERT INTO RUSPPVD.PNTHIST (PNTHIST_ID, POINTS_ID) VALUES ({K + 91}, {K + 81}), ({K + 92}, {K + 82}), ({K + 93}, null);
				INSERT INTO RUSPPVD.SECTORS (SECTORS_ID, NAMERUS) VALUES ({K + 101}, 'Сектор');
				INSERT INTO RUSPPVD.SEGMENTS (SEGMENTS_ID, POINTS1_ID, POINTS2_ID) VALUES ({K + 111}, {K + 81}, {K + 82});
				INSERT INTO RUSPPVD.PLANARCH (PLANARCH_ID, FLY_DATE, CALC_AIRLHIST_ID, DEP_APRTHIST_ID, FACTDEST_APRTHIST_ID, TYPEFLIGHT, ISINTERFLIGHT, ISTRANSIT, ISZONEIN, ISDOMINTAIRL, ISDELETE) VALUES
					({K + 201}, '2007-11-05', {K + 51}, {K + 31}, {K + 32}, 'S', true, false, false, false, false), ({K + 202}, '2007-11-10', {K + 51}, {K + 32}, {K + 31}, 'S', true, true, true, true, false),
					({K + 203}, '2007-11-12', {K + 51}, {K + 31}, {K + 31}, 'N', false, false, false, false, false), ({K + 204}, '2007-11-15', null, {K + 31}, {K + 32}, 'S', true, false, false, false, true),
					({K + 205}, '2007-12-02', {K + 51}, {K + 31}, {K + 32}, 'S', true, false, false, false, false), ({K + 206}, '2006-01-15', {K + 51}, {K + 31}, {K + 32}, 'S', true, false, false, false, false),
					({K + 207}, '2007-11-20', null, null, null, 'S', true, false, false, false, false);
				INSERT INTO RUSPPVD.ROUTES (ROUTES_ID, PLANARCH_ID) VALUES ({K + 401}, {K + 201}), ({K + 402}, {K + 202}), ({K + 403}, {K + 203}), ({K + 404}, {K + 204}), ({K + 405}, {K + 205}), ({K + 406}, {K + 207});
				INSERT INTO RUSPPVD.ROUTCOMP (ROUTCOMP_ID, ROUTES_ID, BEGIN_PNTHIST_ID, FIRS_ID) VALUES ({K + 501}, {K + 401}, {K + 91}, {K + 71}), ({K + 502}, {K + 401}, {K + 92}, {K + 71}),
					({K + 503}, {K + 402}, {K + 91}, {K + 71}), ({K + 504}, {K + 403}, {K + 92}, {K + 71}), ({K + 505}, {K + 404}, {K + 91}, {K + 71}), ({K + 506}, {K + 405}, {K + 91}, {K + 71}),
					({K + 507}, {K + 406}, {K + 93}, {K + 72});
				INSERT INTO PTAPPVD.PLANS_ARCH (PLANS_ID, FLY_DATE, TYPEFLIGHT, ISINTERFLIGHT, ISTRANSIT, EXECUTIONPLAN, ISDELETE) VALUES
					({K + 301}, '2007-11-05', 'S', true, false, 1, false), ({K + 302}, '2007-11-06', 'N', false, true, 1, false), ({K + 303}, '2006-04-01', 'S', true, false, 1, false);
				INSERT INTO RUSPPVD.PLANS (PLANS_ID) VALUES ({K + 301}), ({K + 302}), ({K + 303});
				INSERT INTO RUSPPVD.ROUTES (ROUTES_ID, PLANS_ID) VALUES ({K + 411}, {K + 301}), ({K + 412}, {K + 302}), ({K + 413}, {K + 303});
				INSERT INTO PTAPPVD.ROUTECOMP_ARCH (PLANTIMES_ID, PLANS_ID, SECTOR_IN_ID, SEGMENTS_ID) VALUES
					({K + 601}, {K + 301}, {K + 101}, {K + 111}), ({K + 602}, {K + 302}, {K + 101}, {K + 111}), ({K + 603}, {K + 303}, {K + 101}, null);");
			try { return OpenStatistics(K); }
			catch { Close(null); throw; }
		}

		static void Close(StatisticsMainForm form)
		{
			if (form != null)
			{
				foreach (var w in form._WebBrowserFormList.Concat(form._colformList).Concat(form._barformList).Concat(form._pieformList).Concat(form._lineformList)) w.Dispose();
				form._WebBrowserForm1_1.Dispose();
				form._graphlineform.Dispose();
				form.InputForm.Dispose();
				form._connection.Dispose();
				form.Dispose();
			}
			foreach (string page in Directory.GetFiles(Path.GetTempPath(), $"{K}_*.htm")) File.Delete(page);
			string ids = $" BETWEEN {K} AND {K + 9999};";
			Pg_("DELETE FROM PTAPPVD.ROUTECOMP_ARCH WHERE PLANTIMES_ID" + ids + "DELETE FROM PTAPPVD.PLANS_ARCH WHERE PLANS_ID" + ids
				+ "DELETE FROM RUSPPVD.ROUTCOMP WHERE ROUTCOMP_ID" + ids + "DELETE FROM RUSPPVD.ROUTES WHERE ROUTES_ID" + ids
				+ "DELETE FROM RUSPPVD.PLANS WHERE PLANS_ID" + ids + "DELETE FROM RUSPPVD.PLANARCH WHERE PLANARCH_ID" + ids
				+ "DELETE FROM RUSPPVD.SEGMENTS WHERE SEGMENTS_ID" + ids + "DELETE FROM RUSPPVD.SECTORS WHERE SECTORS_ID" + ids
				+ "DELETE FROM RUSPPVD.PNTHIST WHERE PNTHIST_ID" + ids + "DELETE FROM RUSPPVD.POINTS WHERE POINTS_ID" + ids
				+ "DELETE FROM RUSPPVD.FIRS WHERE FIRS_ID" + ids + "DELETE FROM RUSPPVD.ZC WHERE ZC_ID" + ids
				+ "DELETE FROM RUSPPVD.AIRLHIST WHERE AIRLHIST_ID" + ids + "DELETE FROM RUSPPVD.AIRLINES WHERE AIRLINES_ID" + ids
				+ "DELETE FROM RUSPPVD.APRTHIST WHERE APRTHIST_ID" + ids + "DELETE FROM RUSPPVD.AIRPORTS WHERE AIRPORTS_ID" + ids
				+ "DELETE FROM RUSPPVD.TOWN WHERE TOWN_ID" + ids + "DELETE FROM RUSPPVD.STATES WHERE STATES_ID" + ids
				+ "DELETE FROM RUSPPVD.STATES WHERE STATES_ID = 94 AND NAMERUS = 'РФ тест';");
		}

		// Job: the lists of airlines, airports and sectors offer the elements with archive flights (through the views
		// VCSR_AK_RANGE, VCSR_AIRPORTS and the tables PLANS_ARCH, ROUTECOMP_ARCH), and form 1 for a period counts
		// each element's flights and those between pairs of states, towns and airports (VCSR_AIRPORTS_TOWN).
		[Fact]
		public void ListsOfferElementsAndForm1CountsTheirFlights()
		{
			var form = StatisticsWithElements();
			try
			{
				Assert.Contains(form._AkList, e => e.id == K + 41);
				Assert.Equal(2, form._AirportList.Count(e => e.id == K + 21 || e.id == K + 22));
				Assert.Contains(form._SectorsList, e => e.id == K + 101);
				Func<int, int, int[]> count = (type, id) =>
				{
					var f = new CForm1_1();
					form.ReadForm_1_Un(f, Nov1, Nov30, type, id);
					return new[] { f.iAll, f.iInternational, f.iTransit };
				};
				Assert.Equal(new[] { 3, 2, 1 }, count(11, K + 41));
				Assert.Equal(new[] { 3, 2, 1 }, count(6, K + 21));
				Assert.Equal(new[] { 2, 1, 1 }, count(4, K + 101));
				Assert.Equal(2, count(8, K + 111)[0]);
				var pair = new CForm1_1();
				form.ReadForm_1_Un2(pair, Nov1, Nov30, 12, K + 1, K + 2);
				Assert.Equal(2, pair.iAll);
				pair = new CForm1_1();
				form.ReadForm_1_Un2(pair, Nov1, Nov30, 13, K + 11, K + 12);
				Assert.Equal(2, pair.iAll);
				pair = new CForm1_1();
				form.ReadForm14_1(pair, Nov1, Nov30, "", K + 21, "", K + 22);
				Assert.Equal(new[] { 2, 2, 1 }, new[] { pair.iAll, pair.iInternational, pair.iTransit });
			}
			finally { Close(form); }
		}

		// Job: the ЗЦ list, whose given SQL writes "expirydate > = '01.01.06'" (the Devart stand-in reads it as >=).
		[Fact]
		public void ZcListOffersZoneOfState94()
		{
			var form = StatisticsWithElements();
			try { Assert.Contains(form._ZcList, e => e.id == K + 61); }
			finally { Close(form); }
		}

		// Job: corridors (kind 9) and ПОД points (kind 10) count the plans of the period, not deleted, whose route
		// passes the point, by kind (form 1) and by airline group (form 4: РАК international is isinterflight 1).
		[Fact]
		public void CorridorAndPodPointCountPlansThroughThem()
		{
			var form = StatisticsWithElements();
			try
			{
				var f1 = new CForm1_1();
				form.ReadForm_1_Un(f1, Nov1, Nov30, 9, K + 81);
				Assert.Equal(new[] { 2, 2, 1, 0 }, new[] { f1.iAll, f1.iInternational, f1.iTransit, f1.iInner });
				var f4 = new CForm1_4();
				form.ReadForm_4_Un(f4, Nov1, Nov30, 10, K + 82);
				Assert.Equal(new[] { 2, 2, 1, 1, 0 }, new[] { f4.iAll, f4.iRAKAll, f4.iRAKInternal, f4.iRAKInner, f4.iIAK });
			}
			finally { Close(form); }
		}

		// Job: form 4 of a pair of states and of towns (ZENDALOR_states, ZENDALOR_town from dual) counts the flights
		// between the two in either way: all, РАК, РАК international, ИАК (a flight within the first is not one).
		[Fact]
		public void StatePairAndTownPairForm4CountFlightsBetweenThem()
		{
			var form = StatisticsWithElements();
			try
			{
				foreach (var pair in new[] { new[] { 12, K + 1, K + 2 }, new[] { 13, K + 11, K + 12 } })
				{
					var f4 = new CForm1_4();
					form.ReadForm_4_Un2(f4, Nov1, Nov30, pair[0], pair[1], pair[2]);
					Assert.Equal(new[] { 2, 1, 1, 0, 1 }, new[] { f4.iAll, f4.iRAKAll, f4.iRAKInternal, f4.iRAKInner, f4.iIAK });
				}
			}
			finally { Close(form); }
		}

		// Job: form 4 (by airline groups) of airport A2 and of the pairs A1-A2, S1-S2, T1-T2 read from the archive
		// table: of the two flights only K+201 is РАК, and it is international, so "Международные РАК" is 1, as in
		// the database function of the pairs above.
		[Fact]
		public void AirlineGroupFormsCountInternationalRakFlights()
		{
			var form = StatisticsWithElements();
			try
			{
				var forms = new[] { new CForm1_4(), new CForm1_4(), new CForm1_4(), new CForm1_4() };
				form.ReadForm_4_Un(forms[0], Nov1, Nov30, 6, K + 22);
				form.ReadForm14_4(forms[1], Nov1, Nov30, "", K + 21, "", K + 22);
				form.ReadForm12_4(forms[2], Nov1, Nov30, "", K + 1, "", K + 2);
				form.ReadForm13_4(forms[3], Nov1, Nov30, "", K + 11, "", K + 12);
				foreach (var f4 in forms)
					Assert.Equal(new[] { 2, 1, 1, 0, 1 }, new[] { f4.iAll, f4.iRAKAll, f4.iRAKInternal, f4.iRAKInner, f4.iIAK });
			}
			finally { Close(form); }
		}

		static readonly string TenEmptyMonths = string.Concat(Enumerable.Repeat("<TD>0</TD>", 10));

		// "Показать статистику" (MakeZapros) on the elements of the fixture that elements picks, for the kind, the date kind
		// (1 November 2007, 2 the year 2007) and the form given: the page of its table.
		static string ShowStatistics(int type, int dateType, int formType, Func<StatisticsMainForm, ElementStat[]> elements)
		{
			var form = StatisticsWithElements();
			try
			{
				var element = form.InputForm._element;
				element._ElementType = type; element._ElementDateType = dateType; element._ElementFormType = formType;
				element.FlyDate1 = Nov1; element.FlyDate2 = Nov30; element._year1 = 2007;
				element._selectedElements.AddRange(elements(form));
				int page = form._HtmFileNameNumber;

				form.MakeZapros();

				return Page(K, page);
			}
			finally { Close(form); }
		}

		// Job: "С накоплением данных" for an airport by types (GetData6_2n) as "Показать статистику" runs it: the year's
		// total ("Итого") is the sum of the months and no marker is left.
		[Fact]
		public void AirportAccumulationShowsYearTotal()
		{
			string table = ShowStatistics(6, 2, 2, form => new[] { form._AirportList.Find(e => e.id == K + 21) });

			Assert.Contains("<TR><TD>Всего</TD>" + TenEmptyMonths + "<TD>3</TD><TD>1</TD><TD>4</TD></TR>", table);
			Assert.DoesNotContain("param", table);
		}

		// Job: a ЗЦ "По характеру полетов" for a period (GetData2_3, ReadForm2_3): the table's twelve rows count the
		// zone's plans of the period, not deleted.
		[Fact]
		public void ZcCharacterTableCountsZonePlans()
		{
			string table = ShowStatistics(2, 1, 3, form => new[] { form._ZcList.Find(e => e.id == K + 61) });

			var rows = table.Split('\n').Where(l => l.StartsWith("<TR>")).Select(l => l.Split(new[] { "<TD>", "</TD>" }, StringSplitOptions.RemoveEmptyEntries)[2]);
			Assert.Equal(new[] { "3", "2", "1", "1", "1", "0", "0", "0", "0", "1", "1", "0" }, rows);
		}

		// Job: a РЦ "С накоплением данных" by types (GetData3_2n) counts each month the plans through the РЦ itself, not
		// those of the ЗЦ whose id equals the РЦ's (ЗЦ K+71, whose РЦ K+72 carries K+207).
		[Fact]
		public void RcAccumulationCountsPlansThroughTheRc()
		{
			string table = ShowStatistics(3, 2, 2, form => new[] { form._RcList.Find(e => e.id == K + 71) });

			Assert.Contains("<TR><TD>Всего</TD>" + TenEmptyMonths + "<TD>3</TD><TD>1</TD><TD>4</TD></TR>", table);
			Assert.Contains("<TR><TD>Всего ЧАРТЕРНЫЕ</TD>" + TenEmptyMonths + "<TD>1</TD><TD>0</TD><TD>1</TD></TR>", table);
		}

		// Job: "С накоплением данных" for a pair of states (GetData12_1n) run on its own: the months count the flights
		// between the two states chosen (K+201, K+202 in November, K+205 in December).
		[Fact]
		public void StatePairAccumulationCountsFlightsBetweenTheChosenStates()
		{
			string table = ShowStatistics(12, 2, 1, form => new[] { form._CountryList.Find(e => e.id == K + 1), form._CountryList.Find(e => e.id == K + 2) });

			Assert.Contains("<TR><TD>Всего</TD>" + TenEmptyMonths + "<TD>2</TD><TD>1</TD><TD>3</TD></TR>", table);
		}

		// Job: the GIS import (GisMapObjectsService.LoadGisMapObjectsForVolumeBounds after its dialogs: open
		// the map, MapParser.Parser into the chosen folder, close) on a file that holds no map: the stand-in
		// knows no map (handle 0, no sheets), so nothing is imported and no file is written.
		[Fact]
		public void GisImportOfFileWithoutMapWritesNothing()
		{
			string dir = Path.Combine(Path.GetTempPath(), "gis-import-" + Guid.NewGuid().ToString("N"));
			string output = Path.Combine(dir, "out");
			Directory.CreateDirectory(output);
			string file = Path.Combine(dir, "empty.map");
			File.WriteAllBytes(file, new byte[16]);
			int added = MapParser.AddedCount;
			try
			{
				Assert.Equal(0, MapAccess.mapCheckFile(file));
				int hMap = MapAccess.mapOpenData(file, 0);
				MapParser.Parser(hMap, output, new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true });
				MapAccess.mapCloseData(hMap);

				Assert.Equal(0, hMap);
				Assert.Empty(Directory.GetFiles(output));
				Assert.Equal(added, MapParser.AddedCount);
			}
			finally { Directory.Delete(dir, true); }
		}

		// Job: "Объединить сегменты" (GisMapObjectsService.UnionParts on the objects of a file) joins chained
		// segments; an object whose own list is empty but whose sub-object holds points stays and is not joined.
		[Fact]
		public void UnionPartsJoinsSegmentsBesideAnObjectWithoutOwnPoints()
		{
			var empty = new ZENDALOR.GisMapObject();
			var sub = new ZENDALOR.BaseGisMapObject();
			sub.List.AddRange(new float[] { 5, 5, 6, 6 });
			empty.SubObjects.Add(sub);
			var first = new ZENDALOR.GisMapObject();
			first.List.AddRange(new float[] { 0, 0, 1, 1 });
			var second = new ZENDALOR.GisMapObject();
			second.List.AddRange(new float[] { 1, 1, 2, 2 });
			var objects = new System.Collections.Generic.List<ZENDALOR.GisMapObject> { empty, first, second };

			Assert.Equal(1, GisMapObjectsService.UnionParts(objects));
			Assert.Equal(2, objects.Count);
			Assert.Equal(new float[] { 0, 0, 1, 1, 2, 2 }, objects[1].List);
		}

		// Job: the GIS objects window's Ctrl+S saves its listed objects with longitude and latitude (the file dialog
		// answered); saved twice, both files hold the same coordinates and the listed object keeps its map ones.
		[Fact]
		public void GisObjectsSavedTwiceHoldTheSameCoordinates()
		{
			ZENDALORCoreTests.Host();
			GuiStartTests.GiveImages();
			var started = TestArm.Start();
			var form = new System.Windows.Forms.Form { Width = 900, Height = 600 };
			string dir = Path.Combine(Path.GetTempPath(), "gis-save-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				double x, y;
				ZENDALOR.Coordinate.Projection.FromGeographical(56.0, 37.5, out x, out y);
				var obj = new ZENDALOR.GisMapObject();
				obj.List.AddRange(new[] { (float)x, (float)y });
				var window = WindowHarness.Host(form, new EditGisMapObjectsWindow());
				window.ListViewHandler.SetItems(new System.Collections.Generic.List<ZENDALOR.GisMapObject> { obj }, null);
				var keyDown = typeof(System.Windows.Forms.Control).GetMethod("OnPreviewKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				foreach (string file in new[] { "first.dat", "second.dat" })
				{
					TelegramWindowsTests.AnswerFileDialog(Path.Combine(dir, file));
					keyDown.Invoke(window.ListViewHandler.ListView, new object[] { new System.Windows.Forms.PreviewKeyDownEventArgs(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S) });
				}
				Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "first.dat")), File.ReadAllBytes(Path.Combine(dir, "second.dat")));
				Assert.Equal(new[] { (float)x, (float)y }, obj.List);
			}
			finally
			{
				form.Dispose();
				started.Dispose();
				Directory.Delete(dir, true);
			}
		}
	}
}

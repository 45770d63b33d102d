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

					string table = Page(k, page).Replace("<TD COLSPAN=0 ROWSPAN=0>", "|").Replace("</TD>", "");
					Assert.Contains(march[f - 1], table);
					Assert.Contains("|Май|2|0|", table);
					Assert.Equal(2, table.Split(new[] { "</TABLE>" }, StringSplitOptions.None).Length);
				}
			}
			finally { CloseStatistics(form, k); }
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
	}
}

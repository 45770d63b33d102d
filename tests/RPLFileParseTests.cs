using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using ZENDALOR.RPLFileParse;

namespace Tests
{
	public class RPLFileParseTests
	{
		const string GoodRpl =
			"0 161001 SNDR: AFL\n0 000000 DEST: CFMU DBE\n1 RPL AFL 16-153 NLST 161030 170325 0001\n" +
			"2 161030 170325 1234567 AFL123 A321 M UUEE 0830 URSS 0215 +\n3 N0450F350 UUEE DCT TUSOS B145 URSS\n" +
			"4 UUWV0010 URRV0140\n9 161001 SNDR: AFL 000004\n";

		static RPLFile_SyntaxAnalizeData Read(string name, string text)
		{
			var data = new RPLFile_SyntaxAnalizeData();
			using (var reader = new StreamReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text))))
				data.ReadRPLFile(name, reader);
			return data;
		}

		// Job: the RPL window analyses a folder of .rpl files (one good, one without its type 3
		// record), then writes one back; the written file reads again without errors.
		[Fact]
		public void AnalysesFolderAndWritesFileBack()
		{
			string dir = Path.Combine(Path.GetTempPath(), "rpl-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				File.WriteAllText(Path.Combine(dir, "AFL16w153.rpl"), GoodRpl);
				File.WriteAllText(Path.Combine(dir, "AFL16w042.rpl"), GoodRpl.Replace("3 N0450F350 UUEE DCT TUSOS B145 URSS\n", ""));

				var manager = new IncomingRPLFilesManager(new RPLFilesLocation_InLocalDirectory(dir));
				manager.ProcessIncomingRPLFiles();

				var good = manager.RPLFilesToAnalize.Single(f => f.FileName == "AFL16w153.rpl");
				var bad = manager.RPLFilesToAnalize.Single(f => f.FileName == "AFL16w042.rpl");
				Assert.Empty(good.FoundedErrors);
				Assert.Contains(bad.FoundedErrors, er => er.ErrorMsg == AnalizeErrorsList.RPLFile_Err004_SupposeRPLRecordsOfType3);
				RPLRecordInRPLFile flight = good.RPLSections.Single().RPLs.Single();
				Assert.Equal("AFL123", flight.AircraftIndex);
				Assert.Equal(new TimeSpan(8, 30, 0), flight.Time_Departure_UTC);

				var toSave = new RPLFile_SyntaxAnalizeData();
				toSave.SetFileNameData("AFL", 2001, RPLStdTypes.Seasons.Winter, 153, RPLStdTypes.RPLFileType.RPLType);
				string written = Path.Combine(dir, toSave.FileName);
				using (var writer = new StreamWriter(written))
					good.WriteRPLToFile(writer);

				var again = Read(toSave.FileName, File.ReadAllText(written));
				Assert.Empty(again.FoundedErrors);
				Assert.Equal("N0450F350 UUEE DCT TUSOS B145 URSS",
					again.RPLSections.Single().RPLs.Single().SpeedAndHeightOfFlight.FormattedStr() + " " + again.RPLSections.Single().RPLs.Single().Route);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		// A name outside LL[L]YYSNNN[C] is one error and the body is not read.
		[Fact]
		public void WrongFileNameStopsReading()
		{
			var data = Read("AFL16.rpl", GoodRpl);
			Assert.Single(data.FoundedErrors);
			Assert.Empty(data.RPLSections);
		}

		// A header without the SNDR: keyword is reported, and the rest of the file is still read.
		[Fact]
		public void HeaderWithoutSenderKeywordIsReported()
		{
			var data = Read("AFL16w153.rpl", GoodRpl.Replace("0 161001 SNDR: AFL", "0 161001 SNDX: AFL"));
			Assert.Single(data.FoundedErrors);
			Assert.Contains("SNDR:", data.FoundedErrors[0].ErrorMsg);
			Assert.Single(data.RPLSections);
		}

		// The generated name keeps three digits for the order number, so it reads back the same.
		[Fact]
		public void GeneratedFileNameReadsBack()
		{
			var data = new RPLFile_SyntaxAnalizeData();
			data.SetFileNameData("AFL", 2016, RPLStdTypes.Seasons.Summer, 42, RPLStdTypes.RPLFileType.CharterType);
			Assert.Equal("AFL16s042c.rpl", data.FileName);

			var read = Read(data.FileName, GoodRpl);
			Assert.Equal(42, read.FileOrderNumberInSeason);
			Assert.Equal(RPLStdTypes.RPLFileType.CharterType, read.FileKind);
		}

		// Long records are split into lines of at most 70 characters, each with its type digit.
		[Fact]
		public void LongRecordIsSplitWithTypePrefix()
		{
			string route = string.Join(" ", Enumerable.Range(0, 20).Select(i => "POINT" + i));
			List<string> lines = RPLStdTypes.CheckLineLengthAndSplit("3 N0450F350 " + route);
			Assert.True(lines.Count > 1);
			Assert.All(lines, l => { Assert.True(l.Length <= 70); Assert.StartsWith("3 ", l); });
			Assert.Equal("N0450F350 " + route, string.Join(" ", lines.Select(l => l.Substring(2))));
		}

		// A record whose last piece after splitting is one character is still split.
		[Fact]
		public void LongRecordEndingInOneCharacterPieceIsSplit()
		{
			string route = "N0450F350 " + string.Join(" ", Enumerable.Range(10, 9).Select(i => "PNT" + i)) + " DCT Z";
			Assert.Equal(71, ("3 " + route).Length);
			List<string> lines = RPLStdTypes.CheckLineLengthAndSplit("3 " + route);
			Assert.Equal(new[] { "3 " + route.Substring(0, route.Length - 2), "3 Z" }, lines);
		}

		// An 8-character name with a three-letter sender code is a name error, not a crash.
		[Fact]
		public void ShortNameWithThreeLetterSenderIsReported()
		{
			var data = Read("AFL16w15.rpl", GoodRpl);
			Assert.Single(data.FoundedErrors);
			Assert.Empty(data.RPLSections);
		}

		// A flight index that is not six characters is reported.
		[Fact]
		public void WrongLengthFlightIndexIsReported()
		{
			var data = Read("AFL16w153.rpl", GoodRpl.Replace("AFL123", "AFL12"));
			Assert.Contains(data.FoundedErrors, er => er.ErrorMsg == "Ошибка записи индекса рейса");
		}

		// Job: the window's test-save button in a folder with no .rpl file writes nothing and does not fail.
		[Fact]
		public void TestSaveWithNoFileWritesNothing()
		{
			string dir = Path.Combine(Path.GetTempPath(), "rpl-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string cwd = Environment.CurrentDirectory;
			Environment.CurrentDirectory = dir;
			try
			{
				using (var form = new frmRPLFileParsing_Main())
					typeof(frmRPLFileParsing_Main).GetMethod("btnTestSaveRPLFile_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(form, new object[] { null, EventArgs.Empty });
				Assert.Empty(Directory.GetFiles(dir));
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
				Directory.Delete(dir, true);
			}
		}
	}
}

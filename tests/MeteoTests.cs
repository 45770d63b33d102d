using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Meteo;
using Meteo.MeteoCalculation;
using Xunit;
using ZENDALOR;

namespace Tests
{
	/// <summary>
	/// Writes GRIB-1 wind files (U and V, 500 and 300 hPa, forecasts 0 and 6 h, Moscow centre) on a
	/// 5 x 4 grid of 1.25 degrees from 50N 30E, and runs the decoder on their folder once.
	/// U = base + column (base 20 at 500 hPa, 10 at 300 hPa, plus the forecast hour), V = 3 + row.
	/// </summary>
	public class GribFolderFixture : IDisposable
	{
		public readonly string Dir;
		public readonly int ExitCode;
		public readonly DateTime Analysis = new DateTime(2024, 3, 5, 12, 0, 0);

		public static float U(int pressure, int forecast, int column) { return (pressure == 500 ? 20 : 10) + forecast + column; }
		public static float V(int row) { return 3 + row; }

		public GribFolderFixture()
		{
			Dir = Path.Combine(Path.GetTempPath(), "MeteoTests_" + Guid.NewGuid().ToString("N"));
			string grib = Path.Combine(Dir, "grib");
			Directory.CreateDirectory(grib);
			foreach (int pressure in new[] { 500, 300 })
				foreach (int forecast in new[] { 0, 6 })
				{
					File.WriteAllBytes(Path.Combine(grib, "u" + pressure + "_" + forecast + ".bin1"), Grib(33, pressure, forecast, (i, j) => U(pressure, forecast, i)));
					File.WriteAllBytes(Path.Combine(grib, "v" + pressure + "_" + forecast + ".bin1"), Grib(34, pressure, forecast, (i, j) => V(j)));
				}
			ExitCode = Decode(Dir);
		}

		// Runs the decoder on the files of dir/grib into a new MeteoStorage and dir/MeteoData.dat.
		public static int Decode(string dir)
		{
			// The trim box drops the first column (30E): West is 31 degrees in thousandths.
			string settings = Path.Combine(dir, "GRIB_decode.xml");
			File.WriteAllText(settings,
				"<GRIB_decode>" +
				"<Files GRIBsPath=\"" + Path.Combine(dir, "grib") + "\" GRIBsPathNew=\"\" FileType=\"grib\" MoveFiles=\"False\" LogPath=\"" + Path.Combine(dir, "decode.log") + "\"/>" +
				"<Console Useful=\"False\" Decoding=\"False\" Errors=\"True\" InsertDB=\"False\"/>" +
				"<Trim West=\"31000\" East=\"360000\" North=\"90000\" South=\"0\"/>" +
				"<Insert InsBD=\"False\" Ins_Meteo_Inform=\"True\"/>" +
				"</GRIB_decode>");
			MeteoStorage.MeteoDataStorage = new MeteoDataManager();
			string cwd = Environment.CurrentDirectory;
			Environment.CurrentDirectory = dir; // MeteoData.dat is written to the working directory
			try { return GRIB_decode.Main(new[] { settings }); }
			finally { Environment.CurrentDirectory = cwd; }
		}

		// One GRIB-1 message: sections 0, 1 (28 bytes), 2 (32 bytes, regular lat/lon, +i +j), 4 and 5.
		internal byte[] Grib(byte parameter, int pressure, int forecast, Func<int, int, float> value, byte centre = 4, byte grid = 255, int ni = 5, int nj = 4, int count = 0)
		{
			var pds = new List<byte>();
			pds.AddRange(Int(28, 3));
			pds.AddRange(new byte[] { 2, centre, 0, grid, 0x80, parameter, 100 });
			pds.AddRange(Int(pressure, 2));
			pds.AddRange(new byte[] { (byte)(Analysis.Year % 100), (byte)Analysis.Month, (byte)Analysis.Day, (byte)Analysis.Hour, 0, 1, (byte)forecast, 0, 0, 0, 0, 0, 21, 0, 0, 0 });
			var gds = new List<byte>();
			gds.AddRange(Int(32, 3));
			gds.AddRange(new byte[] { 0, 255, 0 });
			gds.AddRange(Int(ni, 2)); gds.AddRange(Int(nj, 2));
			gds.AddRange(Int(50000, 3)); gds.AddRange(Int(30000, 3)); gds.Add(0x80);
			gds.AddRange(Int(53750, 3)); gds.AddRange(Int(35000, 3));
			gds.AddRange(Int(1250, 2)); gds.AddRange(Int(1250, 2)); gds.Add(0x40);
			gds.AddRange(new byte[4]);
			// Simple packing, 8 bits a value, E = 0, D = 0, reference R = -20: value = -20 + X.
			var bds = new List<byte>();
			int dataLength = count > 0 ? count : ni * nj, length = 11 + dataLength + (dataLength + 11) % 2;
			bds.AddRange(Int(length, 3));
			bds.Add(0);
			bds.AddRange(Int(0, 2));
			bds.AddRange(new byte[] { 0xC2, 0x14, 0x00, 0x00 }); // -20 as an IBM float
			bds.Add(8);
			for (int k = 0; k < dataLength; k++)
				bds.Add((byte)(value(k % ni, k / ni) + 20));
			while (bds.Count < length) bds.Add(0);
			var all = new List<byte>();
			all.AddRange(new byte[] { (byte)'G', (byte)'R', (byte)'I', (byte)'B' });
			all.AddRange(Int(8 + pds.Count + gds.Count + bds.Count + 4, 3));
			all.Add(1);
			all.AddRange(pds); all.AddRange(gds); all.AddRange(bds);
			all.AddRange(new byte[] { (byte)'7', (byte)'7', (byte)'7', (byte)'7' });
			return all.ToArray();
		}

		static byte[] Int(int value, int bytes)
		{
			var result = new byte[bytes];
			for (int k = bytes - 1; k >= 0; k--, value >>= 8) result[k] = (byte)value;
			return result;
		}

		public void Dispose()
		{
			try { Directory.Delete(Dir, true); } catch { }
		}
	}

	[Collection("Map")]
	public class MeteoTests : IClassFixture<GribFolderFixture>
	{
		readonly GribFolderFixture _grib;
		public MeteoTests(GribFolderFixture grib) { _grib = grib; }

		static int Cell(double lat, double lon) { return new MeteoCoordinate(lat, lon, 1.25, null).CellId; }

		// Job: the decoder reads its settings, names the GRIB files by their contents, decodes
		// each U/V pair into MeteoStorage (trimmed to the box) and saves MeteoData.dat.
		[Fact]
		public void DecoderFillsMeteoStorageFromGribFolder()
		{
			Assert.Equal(0, _grib.ExitCode);
			string[] names = Directory.GetFiles(Path.Combine(_grib.Dir, "grib")).Select(Path.GetFileName).OrderBy(n => n).ToArray();
			Assert.Contains("HUA50_RUMS_051200.grib", names);
			Assert.Contains("HVB30_RUMS_051200.grib", names);
			Assert.True(File.Exists(Path.Combine(_grib.Dir, "MeteoData.dat")));

			MeteoDataManager storage = MeteoStorage.MeteoDataStorage;
			Assert.Equal(1.25, storage.GridStep);
			Assert.Equal(_grib.Analysis, storage.AnalizDate);
			Assert.Equal(new[] { 5500, 9000 }, storage.GetHights().OrderBy(h => h));
			Assert.Equal(new[] { 0, 6 }, storage.GetForecasts().OrderBy(f => f));
			// 4 rows x 4 columns are left after the 30E column is trimmed.
			Assert.Equal(16, storage.GetCells().Count);
			Assert.Null(storage.GetWind(Cell(50, 30), 9000, 0));
			BaseMeteoCell wind = storage.GetWind(Cell(52.5, 33.75), 9000, 6);
			Assert.Equal(GribFolderFixture.U(300, 6, 3), wind.U);
			Assert.Equal(GribFolderFixture.V(2), wind.V);
			wind = storage.GetWind(Cell(53.75, 31.25), 5500, 0);
			Assert.Equal(GribFolderFixture.U(500, 0, 1), wind.U);
			Assert.Equal(GribFolderFixture.V(3), wind.V);
		}

		// Rule: a pair whose part 4 runs past the end of its files is not stored, not with the winds of
		// the pair decoded before it either.
		[Fact]
		public void CutPairIsNotStored()
		{
			string dir = Path.Combine(_grib.Dir, "cut");
			Directory.CreateDirectory(Path.Combine(dir, "grib"));
			foreach (byte parameter in new byte[] { 33, 34 })
			{
				File.WriteAllBytes(Path.Combine(dir, "grib", parameter + "_0.bin1"), _grib.Grib(parameter, 500, 0, (i, j) => 1));
				byte[] cut = _grib.Grib(parameter, 500, 6, (i, j) => 2);
				File.WriteAllBytes(Path.Combine(dir, "grib", parameter + "_6.bin1"), cut.Take(cut.Length - 20).ToArray());
			}
			MeteoDataManager kept = MeteoStorage.MeteoDataStorage;
			try
			{
				GribFolderFixture.Decode(dir);
				Assert.Equal(new[] { 0 }, MeteoStorage.MeteoDataStorage.GetForecasts());
			}
			finally { MeteoStorage.MeteoDataStorage = kept; }
		}

		// Job: the wind correction along a leg is computed from the decoded MeteoStorage: an eastward
		// leg at 7000 m, between the 5500 m and 9000 m levels, 2 h after the analysis.
		[Fact]
		public void CorrectionAlongLegFromStorage()
		{
			var segment = new MeteoSegment(null);
			double correction = segment.CalcCorrection(Coordinate.FromGeographical(51, 31.5), Coordinate.FromGeographical(51, 34.5), 7000, _grib.Analysis.AddHours(2));
			// Begin, middle and end fall in columns 1, 2 and 3: mean U is 12 at 9000 m and 22 at
			// 5500 m; blended for 7000 m that gives 838/49; V is across the leg and adds nothing.
			double expected = 838.0 / 49;
			Assert.Equal(expected, correction, 6);
			// Flying west the same wind is a headwind.
			Assert.Equal(-expected, segment.CalcCorrection(Coordinate.FromGeographical(51, 34.5), Coordinate.FromGeographical(51, 31.5), 7000, _grib.Analysis.AddHours(2)), 6);
		}

		// EGRR pairs (centre 74, grid 37: 73 thinned rows from the equator up, 330E to 60E, 3447
		// values in row order) at 500 and 300 hPa, decoded into a new MeteoStorage. U is the value's
		// index mod 100, plus 100 at 300 hPa; V is 5.
		MeteoDataManager DecodeEgrr(string name)
		{
			string dir = Path.Combine(_grib.Dir, name);
			Directory.CreateDirectory(Path.Combine(dir, "grib"));
			foreach (int pressure in new[] { 500, 300 })
			{
				File.WriteAllBytes(Path.Combine(dir, "grib", "u" + pressure + ".bin1"), _grib.Grib(33, pressure, 0, (i, j) => i % 100 + (pressure == 300 ? 100 : 0), 74, 37, 65535, 73, 3447));
				File.WriteAllBytes(Path.Combine(dir, "grib", "v" + pressure + ".bin1"), _grib.Grib(34, pressure, 0, (i, j) => 5, 74, 37, 65535, 73, 3447));
			}
			GribFolderFixture.Decode(dir);
			return MeteoStorage.MeteoDataStorage;
		}

		// Job: an EGRR pair is spread onto the regular 1.25 degree grid; the equator row has a node
		// every 1.25 degrees, so 0N 335E takes the fifth node's wind.
		[Fact]
		public void EgrrPairFillsRegularGrid()
		{
			MeteoDataManager kept = MeteoStorage.MeteoDataStorage;
			try
			{
				MeteoDataManager storage = DecodeEgrr("egrr");
				Assert.Equal(4, storage.GetWind(268 + 1, 5500, 0).U);
				Assert.Equal(104, storage.GetWind(268 + 1, 9000, 0).U);
				Assert.Equal(5, storage.GetWind(268 + 1, 9000, 0).V);
			}
			finally { MeteoStorage.MeteoDataStorage = kept; }
		}

		// Rule: between two thinned nodes the nearer one weighs more, at either level. At 87.5N five
		// nodes lie 22.5 degrees apart from 330E (U 37 to 41); 335E is 5 degrees past the first.
		[Fact]
		public void EgrrNearerNodeWeighsMore()
		{
			MeteoDataManager kept = MeteoStorage.MeteoDataStorage;
			try
			{
				MeteoDataManager storage = DecodeEgrr("egrr2");
				Assert.Equal(37 + 5 / 22.5, storage.GetWind(288 * 70 + 268 + 1, 5500, 0).U, 4);
				Assert.Equal(137 + 5 / 22.5, storage.GetWind(288 * 70 + 268 + 1, 9000, 0).U, 4);
			}
			finally { MeteoStorage.MeteoDataStorage = kept; }
		}

		// Rule: grid cell ids count 288 cells a row from the south-west corner of the cell, from 1.
		// A comment among the settings' elements is skipped; the settings around it are read.
		[Fact]
		public void SettingsWithACommentAreRead()
		{
			string settings = Path.Combine(_grib.Dir, "commented.xml");
			File.WriteAllText(settings, "<GRIB_decode>\n  <!-- files -->\n  <Files GRIBsPath=\"GRIB\" FileType=\"grib\" MoveFiles=\"True\"/>\n</GRIB_decode>");
			var config = new ConfigurationFile_XML(settings);
			Assert.Equal("GRIB", config.GetPathToFiles());
			Assert.True(config.MoveFiles());
		}

		// A file opened with OpenReadOne is the one that CloseOne closes.
		[Fact]
		public void CloseOneClosesTheFileOfOpenReadOne()
		{
			string dir = Path.Combine(_grib.Dir, "one") + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(dir);
			File.WriteAllBytes(dir + "one.grib", new byte[] { 1 });
			Type type = typeof(GRIB_decode).Assembly.GetType("Meteo.MeteoFile");
			object file = Activator.CreateInstance(type, dir, "one.grib");
			object[] opened = new object[1];
			type.GetMethod("OpenReadOne").Invoke(file, opened);
			Stream stream = ((BinaryReader)opened[0]).BaseStream;
			type.GetMethod("CloseOne").Invoke(file, null);
			Assert.False(stream.CanRead);
		}

		[Fact]
		public void CellIds()
		{
			Assert.Equal(288 * 40 + 24 + 1, Cell(50.0, 30.0));
			Assert.Equal(288 * 40 + 24 + 1, Cell(51.2, 31.2));
			Assert.Equal(288 * 41 + 25 + 1, Cell(51.25, 31.25));
			var manager = new MeteoDataManager { GridStep = 1.25 };
			Coordinate corner = manager.DecodeCellId(Cell(51.2, 31.2));
			Assert.Equal(50.0, corner.Latitude, 6);
			Assert.Equal(30.0, corner.Longitude, 6);
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BaseCommonLibrary;
using Xunit;
using ZENDALOR;

namespace Tests
{
	[Collection("Map")]
	public class MapTests
	{
		static MapPoint Point(string code, double lat, double lon)
		{
			var p = new MapPoint(Coordinate.FromGeographical(lat, lon)) { Code = code, Name = code + " пункт", Type = FacilityType.PDZ };
			return p;
		}

		static AirspaceVolume Volume(AirspaceVolume v, string code, VolumeType type, params double[] latLon)
		{
			v.Code = code;
			v.Type = type;
			for (int i = 0; i < latLon.Length; i += 2)
				v.Border.Add(Coordinate.FromGeographical(latLon[i], latLon[i + 1]));
			return v;
		}

		static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "MapTests_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		// Points АА1, ББ2, ВВ3 (in the map), ГГ4 (only on airway Б2), airway А1 over the first three,
		// restricted zone ЗОНА1 with child sector СЕК1, route М1 and one GIS caption.
		static Map BuildMap()
		{
			if (ReferenceEquals(null, Utils.Settings))
				Utils.Settings = new BaseApplicationSettings();
			if (ReferenceEquals(null, Utils.Settings.UserSettings))
				Utils.Settings.UserSettings = new UserSettings();

			var map = new Map();
			Map.Current = map;
			MapPoint a = Point("АА1", 55, 37), b = Point("ББ2", 56, 38), c = Point("ВВ3", 57, 39), d = Point("ГГ4", 58, 41);
			map.Points.AddRange(new[] { a, b, c });
			var aw = new Airway { Code = "А1", Name = "А1" };
			aw.Points.Add(a); aw.Points.Add(b); aw.Points.Add(c);
			map.Airways.Add(aw);
			var aw2 = new Airway { Code = "Б2", Name = "Б2" };
			aw2.Points.Add(c); aw2.Points.Add(d);
			map.Airways.Add(aw2);
			var zone = Volume(new AirspaceVolume(), "ЗОНА1", VolumeType.RestrictedZone, 54, 36, 58, 36, 58, 40, 54, 40);
			var sector = (Sector)Volume(new Sector(), "СЕК1", VolumeType.Sector, 54.5, 36.5, 56.5, 36.5, 56.5, 38.5, 54.5, 38.5);
			zone.Children.Add(sector);
			map.Volumes.Add(zone);
			map.Volumes.Add(sector);
			var route = new FlightRoute { Code = "М1" };
			route.Points.Add(a); route.Points.Add(c);
			map.Routes.Add(route);
			map.AddGisCaptionPlace(a.ObjectId, new Dictionary<string, object> { { "Angle", 12.5 }, { "Text", "АА1" } });
			return map;
		}

		// Job: a map saved to the XML folder with SerializeToXmlFiles loads back equal with
		// DeserializeFromXmlFiles, its airways and routes linked to the loaded map's own points.
		[Fact]
		public void XmlFolderSaveAndLoadGiveEqualMap()
		{
			Map map = BuildMap();
			string dir = TempDir();
			Map.SerializeToXmlFiles(map, dir);
			Map loaded = Map.DeserializeFromXmlFiles(dir);

			// ГГ4 was saved as an additional point of airway Б2 and joins the loaded map's points.
			Assert.Equal(new[] { "АА1", "ББ2", "ВВ3", "ГГ4" }, loaded.Points.Select(p => p.Code).OrderBy(s => s).ToArray());
			foreach (MapPoint p in map.Points)
				Assert.True(p.Equals(loaded.FindPoint(p.Code)), p.Code);

			Assert.Equal(2, loaded.Airways.Count);
			foreach (Airway aw in map.Airways)
			{
				Airway other = loaded.FindAirway(aw.Code);
				Assert.Equal(CompareResultsType.ExistInBothListAndEquals, aw.GetCompareResults(other).Type);
				Assert.Equal(aw.Points.Cast<MapPoint>().Select(p => p.Code), other.Points.Cast<MapPoint>().Select(p => p.Code));
				Assert.Equal(aw.Parts.Count, other.Parts.Count);
				Assert.All(other.Points, p => Assert.True(loaded.Points.ContainsByRE((MapPoint)p)));
			}

			AirspaceVolume zone = loaded.FindVolume("ЗОНА1"), sector = loaded.FindVolume("СЕК1");
			Assert.True(map.FindVolume("ЗОНА1").Equals(zone));
			Assert.IsType<Sector>(sector);
			Assert.Same(sector, Assert.Single(zone.Children));

			FlightRoute route = Assert.Single(loaded.Routes);
			Assert.Equal(CompareResultsType.ExistInBothListAndEquals, map.Routes[0].GetCompareResults(route).Type);
			Assert.Same(loaded.FindPoint("ВВ3"), route.Points[1]);

			GisCaptionPlace caption = Assert.Single(loaded.GisCaptionPlaces);
			Assert.Equal(12.5, caption.Dictionary["Angle"]);
			Assert.Equal("АА1", caption.Dictionary["Text"]);
			Assert.Empty(loaded.AdditionalPoints);
		}

		// Job: points are imported from a CSV file (sections, CSV coordinates, elevation).
		[Fact]
		public void CsvImportReadsPoints()
		{
			string dir = TempDir(), file = Path.Combine(dir, "points.csv");
			File.WriteAllText(file, "Населенные пункты;;\r\nПОСЕЛОК;;554500с0373000в;;150\r\nбитая строка;;xx\r\n", Encoding.UTF8);
			Map map = Map.LoadFromCsv(file, CsvFileType.Points);
			MapPoint p = Assert.Single(map.Points);
			Assert.Equal("ПОСЕЛОК", p.Code);
			Assert.Equal(FacilityType.GeoPoint, p.Type);
			Assert.Equal(55.75, p.Latitude, 6);
			Assert.Equal(37.5, p.Longitude, 6);
			Assert.Equal(150, p.Elevation);
		}

		// Job: routes are imported from a CSV file whose last route header has no points yet.
		[Fact]
		public void CsvImportReadsRoutesEndingWithAHeader()
		{
			string dir = TempDir(), file = Path.Combine(dir, "routes.csv");
			File.WriteAllText(file, "НГМ1 ПЕРВЫЙ\r\nАА1\r\n554500с0373000в\r\nНГМ2 ВТОРОЙ\r\n", Encoding.UTF8);
			Map map = Map.LoadFromCsv(file, CsvFileType.Routes);
			Assert.NotNull(map);
			Assert.Equal(new[] { "НГМ1", "НГМ2" }, map.Routes.Select(r => r.Code).ToArray());
			Assert.Equal(new[] { 1, 0 }, map.Routes.Select(r => r.Points.Count).ToArray());
		}

		// Job: an airway segment's return true track runs from its end back to its begin.
		[Fact]
		public void AirwaySegmentReturnTrackIsTheWayBack()
		{
			BuildMap();
			MapPoint a = Point("АА1", 55, 37), b = Point("ББ2", 56, 38);
			var segment = new AirwaySegment(new Airway { Code = "А1" }, a, b);
			Assert.Equal(Coordinate.ComputeAzimuth(b, a), segment.ReturnTrueAzimuth, 6);
			Assert.InRange(segment.ReturnTrueAzimuth - segment.DirectTrueAzimuth, 179.0, 181.0);
		}

		// Job: the binary map file is written with a backup of the previous one and reads back with
		// its points, airways and volumes found by code.
		[Fact]
		public void BinarySaveKeepsBackupAndLoadsBack()
		{
			Map map = BuildMap();
			string dir = TempDir(), file = Path.Combine(dir, "map.dat");
			map.SaveMap(file);
			map.SaveMap(file);
			Assert.True(File.Exists(Path.Combine(dir, "Backup of map.dat")));

			Map loaded = StaticSerializer.DeserializeFromBinary<Map>(file);
			Assert.True(map.FindPoint("ББ2").Equals(loaded.FindPoint("ББ2")));
			Assert.Equal(new[] { "АА1", "ББ2", "ВВ3" }, loaded.FindAirway("А1").Points.Cast<MapPoint>().Select(p => p.Code));
			Assert.True(map.FindVolume("ЗОНА1").Equals(loaded.FindVolume("ЗОНА1")));
		}

		// Job: the airports of a GC workstation's map (Map.Ports, which its FPL check looks in) come back
		// from the map folder that Manager.LoadMap reads first, as from the binary file.
		[Fact]
		public void MapFolderKeepsTheAirports()
		{
			ZENDALORCoreTests.Host();
			Map before = Map.Current, map = BuildMap();
			map.Ports.Add(new AirspaceElement { Id = 7, Code = "УУЕЕ", CodeLat = "UUEE" });
			string dir = TempDir(), saved = Utils.Settings.PathToLocalData;
			bool obreren = RunSettings.Settings.IsOBREREN;
			RunSettings.Settings.IsOBREREN = false;
			Utils.Settings.PathToLocalData = dir;
			try
			{
				Manager.SaveMap(Path.Combine(dir, "map.dat"));
				Map.Current = null;
				Manager.LoadMap(Path.Combine(dir, "map.dat"));
				Assert.Equal(7, Manager.Map.FindPort("УУЕЕ").Id);
			}
			finally
			{
				Utils.Settings.PathToLocalData = saved;
				RunSettings.Settings.IsOBREREN = obreren;
				Map.Current = before;
			}
		}

		// Job: the shipped OBREREN settings make the map's LCP volume УХХХ (README) the workstation's
		// control and view area.
		[Fact]
		public void ShippedObrerenSettingsGiveTheControlArea()
		{
			ZENDALORCoreTests.Host();
			BaseApplicationSettings settings = Utils.Settings;
			Map before = Map.Current, map = BuildMap();
			AirspaceVolume lcp = Volume(new AirspaceVolume(), "УХХХ", VolumeType.LCP, 54, 36, 58, 36, 58, 40, 54, 40);
			map.Volumes.Add(lcp);
			try
			{
				Utils.LoadSettings(new[] { "OBREREN" });
				GuiStartTests.GiveImages();
				using (TestArm.Start())
					Manager.SetMap(map);
				Assert.Same(lcp, map.ControlArea);
				Assert.Same(lcp, map.ViewArea);
			}
			finally { Utils.Settings = settings; Map.Current = before; }
		}

		// a GC-type map load (ControlAreaLargerThenZone) on a new home, whose local data folder is empty
		static void OnNewHome(Action<Map> check)
		{
			ZENDALORCoreTests.Host();
			Map before = Map.Current;
			string saved = Utils.Settings.PathToLocalData;
			bool larger = RunSettings.Settings.ControlAreaLargerThenZone;
			Utils.Settings.PathToLocalData = TempDir();
			RunSettings.Settings.ControlAreaLargerThenZone = true;
			try { Manager.SetMap(new Map()); check(Manager.Map); }
			finally { Utils.Settings.PathToLocalData = saved; RunSettings.Settings.ControlAreaLargerThenZone = larger; Map.Current = before; }
		}

		// Job: on a new home the control area is the site's russia_bnd.txt shipped in bin/Data: the
		// "Границы" report lists its ten corners, and the test network's points lie inside it.
		[Fact]
		public void NewHomeTakesTheShippedControlArea()
		{
			OnNewHome(map =>
			{
				string[] corners = new BordersReportMaker().GetTextReport(null).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				Assert.Equal(10, corners.Length);
				Coordinate first = Coordinate.FromGeographical(56, 27);
				Assert.Equal(CoordinateFormat.Classic.LatitudeToString(first) + ";\t" + CoordinateFormat.Classic.LongitudeToString(first), corners[0]);
				foreach (double[] p in new[] { new[] { 55.97, 37.42 }, new[] { 59.8, 30.27 }, new[] { 57.0, 35.0 }, new[] { 58.5, 32.0 } })
					Assert.True(map.ControlArea.HasInside(Coordinate.FromGeographical(p[0], p[1])));
			});
		}

		// Job: on a new home the state border is the site's Boundary.txt shipped in bin/Data, one ring,
		// and the border-strip recalculation makes its volume.
		[Fact]
		public void NewHomeTakesTheShippedStateBorder()
		{
			OnNewHome(map =>
			{
				Assert.Equal(11, Assert.Single(map.StateBorder).Count);
				Assert.Single(map.CalculateStateBorderSpaceVolumes());
			});
		}

		// Job: the border-strip recalculation makes one volume for each ring of the map's state border.
		[Fact]
		public void StateBorderStripIsOneVolumePerRing()
		{
			Map map = BuildMap();
			map.StateBorder.Add(new[] { 50.0, 51.0, 52.0 }.Select(lat => Coordinate.FromGeographical(lat, 30)).ToList());
			map.StateBorder.Add(new[] { 50.0, 51.0, 52.0 }.Select(lat => Coordinate.FromGeographical(lat, 45)).ToList());
			List<AirspaceVolume> volumes = map.CalculateStateBorderSpaceVolumes();
			Assert.Equal(2, volumes.Count);
			Assert.Equal(new[] { 30.0, 45.0 }, volumes.Select(v => Math.Round(v.Border[0].Longitude, 3)));
		}

		// Job: cropping to a volume keeps the points and volumes inside it, trims the airways to the
		// kept points, makes the volume the control area and writes map-cut.dat.
		[Fact]
		public void CropToVolumeKeepsWhatIsInside()
		{
			Map map = BuildMap();
			string dir = TempDir(), saved = Utils.Settings.PathToLocalData;
			Utils.Settings.PathToLocalData = dir;
			try
			{
				AirspaceVolume sector = map.FindVolume("СЕК1");
				map.Crop2(sector);
				Assert.Equal(new[] { "АА1", "ББ2" }, map.Points.Select(p => p.Code).ToArray());
				Assert.Equal(new[] { "СЕК1" }, map.Volumes.Select(v => v.Code).ToArray());
				Airway aw = Assert.Single(map.Airways);
				Assert.Equal(new[] { "АА1", "ББ2" }, aw.Points.Cast<MapPoint>().Select(p => p.Code));
				Assert.Same(sector, map.ControlArea);
				Assert.True(File.Exists(Path.Combine(dir, "map-cut.dat")));
			}
			finally
			{
				Utils.Settings.PathToLocalData = saved;
			}
		}

		// Rule: a point and its copy, an airport and its copy too, are equal and find each other in a
		// hash set; so do two volumes built alike, each with its own lists.
		[Fact]
		public void CopiedPointsAreFoundInHashSets()
		{
			MapPoint point = Point("АА1", 55, 37);
			point.Names.Add("ПЕРВЫЙ");
			var airport = new Airport(Coordinate.FromGeographical(56, 38)) { Code = "УУЕЕ", Type = FacilityType.Airport };
			foreach (MapPoint copy in new[] { new MapPoint(point), new Airport(airport) })
			{
				MapPoint original = copy is Airport ? airport : point;
				Assert.True(original.Equals(copy));
				Assert.True(new HashSet<MapPoint> { original }.Contains(copy), original.Code);
			}
			AirspaceVolume zone = Volume(new AirspaceVolume(), "З", VolumeType.RestrictedZone, 54, 36, 58, 36, 58, 40);
			AirspaceVolume same = Volume(new AirspaceVolume(), "З", VolumeType.RestrictedZone, 54, 36, 58, 36, 58, 40);
			Assert.True(zone.Equals(same));
			Assert.True(new HashSet<AirspaceVolume> { zone }.Contains(same));
		}

		// Rule: volume hit tests - inside, on the border, outside; a border-less volume is hit
		// through its children.
		[Fact]
		public void VolumeHitTests()
		{
			var zone = Volume(new AirspaceVolume(), "З", VolumeType.RestrictedZone, 54, 36, 58, 36, 58, 40, 54, 40);
			Assert.True(zone.HasInside(Coordinate.FromGeographical(56, 38)));
			Assert.False(zone.HasInside(Coordinate.FromGeographical(59, 38)));
			Assert.True(zone.HasBorderPoint(Coordinate.FromGeographical(58, 40)));
			Assert.True(zone.HasInsideOrNearBorder(Coordinate.FromGeographical(58, 40)));
			var parent = new AirspaceVolume { Code = "Р" };
			parent.Border = null;
			parent.Children.Add(zone);
			Assert.True(parent.HasInside(Coordinate.FromGeographical(56, 38)));
			Assert.False(parent.HasInside(Coordinate.FromGeographical(50, 38)));
		}

		// Rule: in the offset-line mode every sharp corner is cut off, the second corner's too, so no
		// outline point of the strip lies farther than 1.5 widths from the line.
		[Fact]
		public void OffsetStripCutsEverySharpCorner()
		{
			var line = new List<Coordinate> { new Coordinate(1000, -200), new Coordinate(0, 0), new Coordinate(100, 0), new Coordinate(20, 40) };
			AirspaceVolume strip = AirspaceVolume.MakeVolume(line, 10, 2);
			Func<Coordinate, Coordinate, Coordinate, double> toSegment = (c, a, b) =>
			{
				double dx = b.X - a.X, dy = b.Y - a.Y, t = Math.Max(0, Math.Min(1, ((c.X - a.X) * dx + (c.Y - a.Y) * dy) / (dx * dx + dy * dy)));
				return Math.Sqrt(Math.Pow(c.X - a.X - t * dx, 2) + Math.Pow(c.Y - a.Y - t * dy, 2));
			};
			Assert.True(strip.Border.Count > line.Count + 2);
			foreach (Coordinate c in strip.Border)
				Assert.InRange(Enumerable.Range(0, line.Count - 1).Min(k => toSegment(c, line[k], line[k + 1])), 0, 15.001);
		}

		// Rule: a facility type's numeric code maps back to that type alone; the heliport keeps its own.
		[Fact]
		public void FacilityCodesMapBackToTheirType()
		{
			foreach (FacilityType t in EnumHandler.GetEnumValues(typeof(FacilityType)))
				Assert.Equal(t, Assert.Single(EnumHandler.GetEnumValues(typeof(FacilityType)), v => EnumHandler.GetEnumAttachment(v).Equals(EnumHandler.GetEnumAttachment(t))));
		}

		// Rule: flight levels and metres convert through the standard table, off-table values by
		// the foot factor.
		[Fact]
		public void LevelConversions()
		{
			Assert.Equal(1850, Level.FLToMeters(60));
			Assert.Equal(60, Level.MetersToFL(1850));
			Assert.Equal(457, Level.FLToMeters(15));
			Assert.Equal(32, Level.MetersToFL(1000));
		}

		// Rule: a daily interval that crosses midnight is closed after midnight too.
		[Fact]
		public void DailyIntervalAcrossMidnight()
		{
			var interval = new TimeInterval
			{
				Kind = TimeIntervalKind.Daily,
				Close = new DateTime(2024, 1, 1, 22, 0, 0),
				Open = new DateTime(2024, 1, 1, 6, 0, 0)
			};
			Assert.True(interval.IsClosed(new DateTime(2024, 3, 5, 23, 0, 0)));
			Assert.True(interval.IsClosed(new DateTime(2024, 3, 5, 3, 0, 0)));
			Assert.False(interval.IsClosed(new DateTime(2024, 3, 5, 12, 0, 0)));
			Assert.False(new TimeInterval(true).IsClosed(new DateTime(2024, 3, 5, 3, 0, 0)));
			// Open dated the next day, as the Kind setter's defaults are after 18:00: only the times of day count.
			interval.Open = new DateTime(2024, 1, 2, 6, 0, 0);
			Assert.True(interval.IsClosed(new DateTime(2024, 3, 5, 23, 0, 0)));
			Assert.True(interval.IsClosed(new DateTime(2024, 3, 5, 23, 0, 0), new DateTime(2024, 3, 5, 23, 30, 0)));
			// A range that begins before closing time and runs into the window is closed; one between two windows is not.
			Assert.True(interval.IsClosed(new DateTime(2024, 3, 5, 21, 0, 0), new DateTime(2024, 3, 5, 23, 0, 0)));
			Assert.False(interval.IsClosed(new DateTime(2024, 3, 5, 12, 0, 0), new DateTime(2024, 3, 5, 13, 0, 0)));
			interval.Close = new DateTime(2024, 1, 1, 8, 0, 0);
			interval.Open = new DateTime(2024, 1, 1, 17, 0, 0);
			Assert.True(interval.IsClosed(new DateTime(2024, 3, 5, 7, 0, 0), new DateTime(2024, 3, 5, 9, 0, 0)));
			Assert.False(interval.IsClosed(new DateTime(2024, 3, 5, 18, 0, 0), new DateTime(2024, 3, 5, 19, 0, 0)));
		}
	}
}

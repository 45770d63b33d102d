/*
 * Loads map content (flight routes, points and airways) from semicolon-separated text and CSV
 * files into a Map, and looks up its points by code, coordinate or id. The static Fill methods
 * parse text into the map passed in. ImportMapDataFromFiles reads three Windows-1251 files from
 * one folder in a fixed order: points, then airports filtered by the first volume's border, then
 * airways that reuse already loaded points by coordinate or code. FindPoint(string) tries the
 * sorted index, then the point lists, then rewritten code variants before giving up. Private
 * helpers turn airspace text (working time, height band, border points, radius) into
 * AirspaceVolume settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using BaseCommonLibrary;


namespace ZENDALOR {
    public partial class Map : BaseBeginEndUpdateClass {


        /// <summary>
        /// Parses route blocks: a one-column row matching the route header starts a route, then
        /// each point takes two rows, a code row followed by a coordinate row with optional
        /// elevation as the last column. Rows before the first header are skipped. A header as the
        /// very last row gives a route with no points.
        /// </summary>
        public static void FillRoutesFromCsv(Map map, string contetnt) {
            // Splitting on both CR and LF with RemoveEmptyEntries means CRLF endings and blank
            // lines give no empty rows, so every row indexed below has at least one character.
            var rows = contetnt.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Coordinate coordinate = null;
            MapPoint point = null;
            FlightRoute route = null;
            for (var i = 0; i < rows.Length; i++) {
                string colum = rows[i];
                var columns = getColumsCSV(colum);
                // A header must be exactly one non-empty column that starts with НГМ and a digit;
                // any other row outside a route block is passed over by the outer loop.
                if (columns.Length == 1 && isRouteHeader(columns.First())) { // route header found
                    // The route code is the first space-separated word of the header, and the name
                    // is the rest of the header. For example, "НГМ1 Северный" gives Code "НГМ1"
                    // and Name "Северный".
                    var tmp = columns.First().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First();
                    route = new FlightRoute();
                    bool routeBuilding = true;
                    route.Code = tmp;
                    route.Name = columns.First().Remove(columns.First().IndexOf(tmp), tmp.Length).Trim();
                    // Each pass reads two rows, a code row and a coordinate row. It only starts
                    // while at least two rows follow the current index, and it leaves i on the
                    // coordinate row so the outer for's increment moves past it.
                    while (routeBuilding && i + 2 < rows.Length) {
                        i++;
                        colum = rows[i];
                        columns = colum.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        var p_code = columns.First();
                        i++;
                        colum = rows[i];
                        columns = colum.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        // The coordinate text is transliterated first so that Latin-typed letters
                        // can match the Cyrillic letters in the format pattern below.
                        var tempCoordinate = Utils.TransliterateToRus(columns.First(), false);
                        // If the coordinate row does not parse, both rows are consumed but no
                        // point is created and the route gets nothing for them.
                        if (new CoordinateFormat("%L%d[2]%m[2]%s[2]%n:с%N:ю%h%l%d[3]%m[2]%s[2]%e:в%E:з%v").TryParse(tempCoordinate, out coordinate)) {
                            point = new MapPoint(coordinate);
                            point.Type = FacilityType.GeoPoint;
                            // A code like "ABC (Some name)" gives Code "ABC" and Name "Some name".
                            // Without a parenthesis the whole trimmed text becomes the code.
                            if (p_code.Contains('(')) {
                                    point.Code = p_code.Split(new[] { '(' }).First().Trim();
                                    point.Name = p_code.Split(new[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries).ElementAt(1).Trim();
                            }else
                                point.Code = p_code.Trim();
                            // elevation
                            try {
                                // Elevation comes from the last column only when the coordinate
                                // row has two or more non-empty columns. If that value cannot be
                                // parsed, a warning is logged and the point is kept without
                                // elevation.
                                if (columns.Length >= 2)
                                    point.Elevation = double.Parse(columns.Last());
                            } catch (Exception exc) {
                                Utils.Log.Add("Не удалось добавить высоту рельефа местности для точки:" + p_code, LogRecordType.Warning);
                            }

                            // The point goes into map.Points only if no existing point has the
                            // same upper-cased code, compared with the transliterated code. The
                            // route always receives this new instance, even when the map already
                            // held a point with that code.
                            var p_code_rus = Utils.TransliterateToRus(point.Code, false).ToUpper();
                            if (!map.Points.Any(p => p.Code.ToUpper() == p_code_rus)) {
                                map.Points.Add(point);
                            }

                            route.Points.Add(point);
                        }

                        // The route ends at the end of input, at a next row starting with '*', or
                        // at a next row that is itself a header. Stopping before a header lets the
                        // outer loop start the following route from it.
                        if ((i + 1) >= rows.Length || rows[i + 1][0] == '*' || isRouteHeader(getColumsCSV(rows[i + 1]).First()))
                            routeBuilding = false;
                    }
                    // The route is added even when none of its points parsed.
                    map.Routes.Add(route);
                }

            }

        }

        /// <summary>
        /// Empty columns are dropped, so ";;x" gives ["x"] and later columns shift left.
        /// </summary>
        static string[] getColumsCSV(string row) {
            return row.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        static bool isRouteHeader(string header) {
            return Regex.IsMatch(header, @"^НГМ[0-9]");
        }


        public static void FillTracesFromCsv(Map map, string contetnt) {
            map.Airways.AddRange(FillAirways(contetnt, map));
        }

        /// <summary>
        /// Rows without a value at index 2 are section titles: a helipad title or a settlement
        /// title sets the type for every data row after it. The type starts as LandingGround. On
        /// data rows, index 0 gives code and name, 2 the coordinate and 4 an integer elevation.
        /// </summary>
        public static void FillPointsFromCsv(Map map, string contetnt) {
            var rows = contetnt.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            List<MapPoint> points = new List<MapPoint>();
            MapPoint newPoint = new MapPoint();
            FacilityType type = FacilityType.LandingGround;
            foreach (var row in rows)
                try {
                    var values = FindNotEmpty(row);
                    if (!values.ContainsKey(2)) {
                        if (values[0].Contains("Вертолетные площадки"))
                            type = FacilityType.LandingGround;
                        if (values[0].Contains("Населенные пункты"))
                            type = FacilityType.GeoPoint;
                        continue;
                    }

                    // If the coordinate or elevation fails to parse, the exception is logged with
                    // the row and only that row is skipped; the current section type carries on.
                    newPoint = new MapPoint(CSVCoordinateFormat.Parse(values[2].Trim()));
                    newPoint.Type = type;
                    newPoint.Code = newPoint.Name = values[0];
                    if (values.ContainsKey(4)) newPoint.Elevation = int.Parse(values[4]);
                    points.Add(newPoint);
                } catch (Exception exp) {
                    Utils.Log.Add("Error white parsing on: " + row, exp);
                }
            // The parsed points are appended together at the end, with no check against points
            // already on the map.
            map.Points.AddRange(points);
        }



        /// <summary>
        /// Round-the-clock text marks the interval as closing; NOTAM text marks it as not closing;
        /// both use the Always kind. Any other text leaves the volume unchanged and returns false.
        /// </summary>
        private static bool ParseTimeIntervals(string p, AirspaceVolume vol) {
            // Matching uses Contains on the trimmed text, so the keyword may appear anywhere in
            // the string.
            if (String.IsNullOrWhiteSpace(p))
                return false;

            if (p.Trim().Contains("Круглосуточно"))
                vol.WorkingTimeRange = new TimeRange { Kind = TimeRangeKind.Always, IntervalOfClosing = true };
            else if (p.Trim().Contains("NOTAM"))
                vol.WorkingTimeRange = new TimeRange { Kind = TimeRangeKind.Always, IntervalOfClosing = false };
            else
                return false;

            return true;
        }

        /// <summary>
        /// The text must split on '-' into exactly two parts. "GND-UNL" gives Bottom 0 and Top
        /// 99999; "1000-3000" gives 1000 and 3000. If the top part fails after the bottom part
        /// succeeded, Bottom is already written when false is returned.
        /// </summary>
        private static bool ParseHeigth(string heigth, AirspaceVolume vol) {
            if (String.IsNullOrWhiteSpace(heigth))
                return false;

            var spl = heigth.Split(new char[] { '-' });

            if (spl.Length != 2)
                return false;

            if (spl[0].Trim() == "GND")
                vol.Bottom = 0;
            else {
                var bottom = 0;
                if (!int.TryParse(spl[0].Trim(), out bottom))
                    return false;
                vol.Bottom = bottom;
            }

            if (spl[1].Trim() == "UNL")
                vol.Top = 99999;
            else {
                var top = 0;
                if (!int.TryParse(spl[1].Trim(), out top))
                    return false;
                vol.Top = top;
            }
            return true;
        }

        /// <summary>
        /// Parses a comma-separated list of coordinates and stops at the first part containing
        /// "исключая". A part with the state-border phrase adds the border section between the
        /// previous coordinate and the one in that part, then that coordinate itself, so such a
        /// part needs at least one coordinate before it. A part that fails to parse throws out of
        /// this method. Blank input returns null.
        /// </summary>
        private static List<Coordinate> ParsePoints(string points, Map map) {
            if (string.IsNullOrWhiteSpace(points))
                return null;

            var spl0 = points.Trim().Split(new char[] { ',' });
            List<Coordinate> coordList = new List<Coordinate>();
            string format = "далее по государственной границе до геоточки с координатами:";
            foreach (var spl in spl0) {
                if (spl.Contains("исключая")) {
                    break;
                }
                if (spl.Contains(format)) {
                    var s = spl.Replace(format, " ").Trim();
                    var last = coordList.Last();
                    var coordD = CSVCoordinateFormat.Parse(s);
                    var arr = map.GetStateBorderPart(last, coordD, false);
                    coordList.AddRange(arr);
                    coordList.Add(coordD);
                    continue;
                }
                var parsed = CSVCoordinateFormat.Parse(spl);
                coordList.Add(parsed);
            }
            return coordList;
        }


        /// <summary>
        /// Turns "R=5" into ("R", 5). The part must contain '=' so that index 1 exists. A value
        /// that double.TryParse rejects under the current culture gives null.
        /// </summary>
        private static Tuple<string, double> ParseRadPart(string part) {
            if (string.IsNullOrWhiteSpace(part))
                return null;
            var i = part.Trim().Split(new char[] { '=' });
            var rad = 0.0;
            if (!double.TryParse(i[1], out rad))
                return null;

            return new Tuple<string, double>(i[0], rad);
        }

        /// <summary>
        /// A single token "R=x" sets Radius to x and returns RType. A single "W=x" returns WType
        /// without touching the volume. Three tokens take the larger of the first two values, so
        /// "R1=3 R2=5 W=2" sets Radius 5 and returns RABAType. Any other token count, or an
        /// unparsable R part, returns none.
        /// </summary>
        private static RadiusType ParseRadius(string radiuses, AirspaceVolume volume) {
            if (string.IsNullOrWhiteSpace(radiuses))
                return RadiusType.none;
            radiuses = radiuses.Trim();

            var splRad = radiuses.Split(new char[] { ' ' });
            if (splRad.Length == 1) {
                var s = ParseRadPart(splRad[0]);
                if (s == null) {
                    return RadiusType.none;
                } else {
                    if (s.Item1 == "R") {
                        volume.Radius = s.Item2;
                        return RadiusType.RType;
                    }

                    if (s.Item1 == "W") {
                        return RadiusType.WType;
                    }
                }
            }
            if (splRad.Length == 3) {
                var R1 = ParseRadPart(splRad[0]);
                var R2 = ParseRadPart(splRad[1]);
                var W = ParseRadPart(splRad[2]);
                if (R1 == null || R2 == null) {
                    return RadiusType.none;
                } else {
                    var maxRad = R1.Item2 > R2.Item2 ? R1.Item2 : R2.Item2;
                    volume.Radius = maxRad;
                    return RadiusType.RABAType;
                }
            }
            return RadiusType.none;
        }

        /// <summary>
        /// Maps a section title to a volume type by exact match after trimming; two different
        /// titles both give ConstraintsZone, and unknown titles give null.
        /// </summary>
        private static VolumeType? GetVolumeType(string name) {
            if (string.IsNullOrWhiteSpace(name))
                return null;

            name = name.Trim();
            switch (name) {
                case "Запретные зоны":
                    return VolumeType.RestrictedZone;
                case "Опасные зоны":
                    return VolumeType.DangerousZone;
                case "Зоны ограничения":
                    return VolumeType.ConstraintsZone;
                case "Лесопатрульные маршруты":
                    return VolumeType.Default;
                case "Лесопатрульные районы":
                    return VolumeType.RAR;
                case "Предложенные зоны ограничений":
                    return VolumeType.ConstraintsZone;
            }
            return null;
        }

        public void ImportMapDataFromFiles(string path) {
            // Only _points is cleared here; airports and airway points found below are looked up
            // against what this pass and the sorted index already hold.
            _points.Clear();

            var coordFormat = new CoordinateFormat("%L%n:с%N:ю %h%d[2]%m[4f1] %l%e:в%E:з %v%d[3]%m[4f1]");
            // Columns are name;lat;lon;code;…, and each row must have at least six columns or the
            // indexing throws.
            var pointLines = File.ReadAllLines(Path.Combine(path, "irk_point.csv"), System.Text.Encoding.GetEncoding("WINDOWS-1251"));
            foreach (var line in pointLines) {
                var spl = line.Split(';');
                var lat = Utils.TransliterateToRus(spl[1].Trim(), false).ToLower();
                var lon = Utils.TransliterateToRus(spl[2].Trim(), false).ToLower();
                var name = spl[0].Trim();
                var code = spl[3].Trim();
                var cc = spl[4].Trim();
                var lu = spl[5].Trim();
                Coordinate coord = null;
                // A coordinate that fails to parse leaves coord null, and the point is still
                // created and added.
                try { coord = coordFormat.Parse(lat + " " + lon); } catch { }
                var newPoint = new MapPoint(coord);
                newPoint.Code = code;
                // The type is chosen from the code. If every character is a letter: length 2 gives
                // OPRS, length 4 starting with У or Ь gives Airport, length 5 gives POD, and
                // anything else gives GeoPoint. Otherwise codes containing "ИИ" are POD and the
                // rest are GeoPoint. An empty code counts as all letters and ends as GeoPoint.
                bool letters = true;
                for (int i = 0; i < code.Length; i++)
                    letters &= char.IsLetter(code, i);
                if (letters)
                    if (code.Length == 2)
                        newPoint.Type = FacilityType.OPRS;
                    else if (code.Length == 4 && (code[0] == 'У' || code[0] == 'Ь'))
                        newPoint.Type = FacilityType.Airport;
                    else if (code.Length == 5)
                        newPoint.Type = FacilityType.POD;
                    else
                        newPoint.Type = FacilityType.GeoPoint;
                else
                    if (code.Contains("ИИ"))
                    newPoint.Type = FacilityType.POD;
                else
                    newPoint.Type = FacilityType.GeoPoint;
                newPoint.Name = name;
                _points.Add(newPoint);
            }

            // Import information about airports
            pointLines = File.ReadAllLines(Path.Combine(path, "port.csv"), System.Text.Encoding.GetEncoding("WINDOWS-1251"));
            foreach (var line in pointLines) {
                // Skips the column-title row, which begins with a quoted "Код".
                if (line.StartsWith("\"Код"))
                    continue;
                var spl = line.Split(';');
                var code = spl[0].Trim(' ', '\"');
                var codeLat = spl[1].Trim(' ', '\"');
                var name = spl[2].Trim(' ', '\"');
                var lat = Utils.TransliterateToRus(spl[3].Trim(' ', '\"'), false).ToUpper();
                var lon = Utils.TransliterateToRus(spl[4].Trim(' ', '\"'), false).ToUpper();
                var lastUpdate = spl[5].Trim(' ', '\"');
                Coordinate coord = null;
                try { coord = CoordinateFormat.Telegram11.Parse(lat + " " + lon); } catch { }
                // Only airports inside the first volume's border are kept, so _volumes must be
                // loaded before this method runs. A row whose coordinate failed to parse is
                // skipped.
                if (coord == null || !coord.IsInside(_volumes[0].Border))
                    continue;
                var newPoint = new MapPoint(coord);
                newPoint.Type = FacilityType.Airport;
                newPoint.Code = code;
                newPoint.CodeLat = codeLat;
                newPoint.Name = name;
                newPoint.LastUpdate = DateTime.Parse(lastUpdate);
                // When FindPoint already resolves the code, the existing point is kept as it is
                // and the airport row is dropped.
                var sameCodePoint = FindPoint(code);
                if (sameCodePoint != null) {
                } else
                    _points.Add(newPoint);
            }

            // Import information about Airways
            _airways.Clear();
            var airwayLines = File.ReadAllLines(Path.Combine(path, "irk_mvl.csv"), System.Text.Encoding.GetEncoding("WINDOWS-1251"));
            Airway newAirway = null;
            var airwayName = string.Empty;
            foreach (var line in airwayLines) {
                var spl = line.Split(';');
                // A first column starting with a quote and Ю names the airway for the rows after
                // it; such a row adds no point.
                if (spl[0].ToUpper().StartsWith("\"Ю")) {
                    airwayName = spl[0].Trim('\"', ' ').ToUpper();
                    continue;
                }
                var ps = spl[0].Trim('\"', ' ');
                var pointCode = spl[1].Trim('\"', ' ');
                var lat = Utils.TransliterateToRus(spl[2].Trim('\"', ' '), false).ToLower();
                var lon = Utils.TransliterateToRus(spl[3].Trim('\"', ' '), false).ToLower();

                // A new Airway starts whenever the current name differs from the open airway's
                // code, and the previous airway is stored first.
                if (newAirway == null || newAirway.Code != airwayName) {
                    if (newAirway != null)
                        _airways.Add(newAirway);
                    newAirway = new Airway();
                    newAirway.Code = Utils.TransliterateToRus(airwayName, false);
                }

                Coordinate coord = null;
                // A row whose coordinate fails to parse is skipped, but the airway opened for it
                // above remains open.
                try { coord = coordFormat.Parse(lat + " " + lon); } catch { continue; }

                // The point is resolved in order: exact coordinate match, then FindPoint by code,
                // then a direct code match in _points. If all fail, a new GeoPoint is created with
                // the row's code and added to _points so later rows can reuse it.
                MapPoint foundpoint = FindPoint(coord);
                if (foundpoint == null && pointCode != string.Empty)
                    foundpoint = FindPoint(pointCode);
                MapPoint finalPoint;
                if (foundpoint == null && pointCode != string.Empty)
                    lock (_points)
                        finalPoint = _points.Find(p => p.Code == pointCode);
                else
                    finalPoint = foundpoint;

                if (finalPoint == null) {
                    finalPoint = new MapPoint(coord);
                    finalPoint.Type = FacilityType.GeoPoint;
                    finalPoint.Code = pointCode;
                    _points.Add(finalPoint);
                }
                newAirway.Points.Add(finalPoint);
            }
            // The last open airway has no following header to trigger its storing, so it is added
            // after the loop.
            if (newAirway != null)
                _airways.Add(newAirway);
        }



        /// <summary>
        /// For each MHP0 or PDZ point, the first airway whose points match it via ContainsByRE
        /// decides IsMvl: true for LAL1 or LAL2 airways, false for any other type. The change is
        /// wrapped in BeginUpdate/EndUpdate(false). Points on no airway keep their flag.
        /// </summary>
        public void DetermineMVLPoints() {
            List<MapPoint> toLAL1 = new List<MapPoint>();
            List<MapPoint> toLAL2 = new List<MapPoint>();
            List<MapPoint> toReserve = new List<MapPoint>();

            foreach (var point in _points) {
                if (point.Type == FacilityType.MHP0 || point.Type == FacilityType.PDZ) {
                    var airway = _airways.Find(a => a.Points.ContainsByRE(point));
                    if (airway == null) {
                        toReserve.Add(point);
                        continue;
                    }
                    point.BeginUpdate();
                    if (airway.Type == AirwayType.LAL1 || airway.Type == AirwayType.LAL2) {
                        toLAL1.Add(point);
                        point.IsMvl = true;
                    } else {
                        toLAL2.Add(point);
                        point.IsMvl = false;
                    }
                    point.EndUpdate(false);
                }
            }
        }


        /// <summary>
        /// Returns null when the code is not found, or when inControlArea is set and the point is
        /// neither inside nor near the control area border.
        /// </summary>
        public MapPoint FindPoint(string code, bool inControlArea, Coordinate nearPoint = null) {
            var point = FindPoint(code);
            if (point == null)
                return null;
            if (inControlArea && inControlArea && !_controlArea.HasInsideOrNearBorder(point))
                return null;
            return point;
        }

        /// <summary>
        /// Empty or null codes return null. Unless IsGC is set, the code is transliterated; it is
        /// then upper-cased. A nearPoint hands the search to FindNearestPoint, and otherwise an
        /// exact hit in _sortedPoints returns at once.
        /// </summary>
        public MapPoint FindPoint(string code, Coordinate nearPoint = null) {
            MapPoint point = null;
            if (string.IsNullOrEmpty(code))
                return null;

            if (!RunSettings.Settings.IsGC)
                code = Utils.TransliterateToRus(code, false);

            code = code.ToUpper();
            if (nearPoint != null) {
                return FindNearestPoint(code, nearPoint);
            }

            lock (_sortedPoints)
                point = _sortedPoints.ContainsKey(code) ? _sortedPoints[code] : null;
            if (point != null)
                return point;

            // For four-letter codes starting with У or Ь, Replace swaps every occurrence of that
            // letter, so "ЬААА" becomes "УААА", and only _sortedPoints is tried with the new code.
            if (code.Length == 4 && (code[0] == 'У' || code[0] == 'Ь')) {
                if (code.StartsWith("Ь"))
                    code = code.Replace('Ь', 'У');
                else if (code.StartsWith("У"))
                    code = code.Replace('У', 'Ь');
                point = _sortedPoints.ContainsKey(code) ? _sortedPoints[code] : null;
            } else
                if (!RunSettings.Settings.IsGC) {

                if (point == null)
                    lock (_points)
                        point = _points.Find(p => p.Code == code);

                if (point != null)
                    return point;

                if (point == null)
                    lock (_tempPoints) {
                        if (_tempPoints.Count > 0)
                            point = _tempPoints.Find(p => p.Code == code);
                    }

                if (point != null)
                    return point;

                // Code variants tried last: a two-letter code gets TwoLetterCodePrefix in front; a
                // three-letter code starting with that prefix loses its first character; a
                // five-letter code has every Ж swapped for В, or otherwise every В for Ж.
                if (point == null) {
                    if (code.Length == 2)
                        code = Utils.Settings.TwoLetterCodePrefix + code;
                    else if (code.Length == 3 && code.StartsWith(Utils.Settings.TwoLetterCodePrefix))
                        code = code.Substring(1);
                    else if (code.Length == 5) {
                        if (code.Contains("Ж"))
                            code = code.Replace('Ж', 'В');
                        else if (code.Contains("В"))
                            code = code.Replace('В', 'Ж');

                    }
                }

                lock (_sortedPoints)
                    point = _sortedPoints.ContainsKey(code) ? _sortedPoints[code] : null;
            }
            return point;
        }

        /// <summary>
        /// Returns every point in both lists whose code matches exactly and case-sensitively; the
        /// code is not transliterated, and an empty list means no match.
        /// </summary>
        public List<MapPoint> FindPoints(string code) {
            var res = new List<MapPoint>();
            lock (_points)
                res.AddRange(_points.FindAll(p => p.Code == code));
            lock (_tempPoints)
                res.AddRange(_tempPoints.FindAll(p => p.Code == code));
            return res;
        }

        /// <summary>
        /// Exact coordinate equality is tried in _points, then _tempPoints. Only with a nonzero
        /// precision does it fall back to the first point in _points within that distance, which is
        /// not necessarily the nearest one.
        /// </summary>
        public MapPoint FindPoint(Coordinate coord, double precision = 0.0) {
            MapPoint point = null;
            if (coord == null)
                return null;

            lock (_points)
                point = _points.Find(p => (p as Coordinate).Equals(coord));

            if (point == null)
                lock (_tempPoints) {
                    if (_tempPoints.Count > 0)
                        point = _tempPoints.Find(p => (p as Coordinate).Equals(coord));
                }

            if (point == null && precision != 0.0)
                lock (_points)
                    point = _points.Find(p => Math.Abs(Coordinate.DistanceBetween(p, coord)) <= precision);
            return point;
        }

        public MapPoint FindPoint(decimal? id) {
            if (!id.HasValue)
                return null;
            MapPoint point = null;
            lock (_points)
                point = _points.Find(p => p.Id == id);
            return point;
        }

        /// <summary>
        /// Candidates are points in _points with exactly this transliterated code. A single match
        /// is returned even without coord, while several matches need coord to choose. Squared
        /// distance gives the same ordering as distance, and with equal distances the earlier point
        /// wins.
        /// </summary>
        public MapPoint FindNearestPoint(string code, Coordinate coord) {
            code = Utils.TransliterateToRus(code, false);
            List<MapPoint> points;
            lock (_points)
                if (code.Length == 2)
                    points = _points.FindAll(p => p.Code == code);
                else
                    points = _points.FindAll(p => p.Code == code);
            if (points == null || points.Count == 0)
                return null;
            if (points.Count == 1)
                return points[0];

            if (coord == null) {
                Utils.Log.Add("Проблема с поиском точки " + code, null, LogRecordType.Error);
                return null;
            }

            double minDistance = Double.MaxValue;
            int minPoint = -1;
            foreach (var p in points) {
                double distance = Coordinate.DistanceSquared(coord, p);
                if (distance < minDistance) {
                    minDistance = distance;
                    minPoint = points.IndexOf(p);
                }
            }
            return points[minPoint];
        }

        /// <summary>
        /// Uses the same selection as FindNearestPoint: one exact-code match is returned directly,
        /// and several are resolved by the smallest squared distance to coord.
        /// </summary>
        public MapPoint FindNearest2LetterPoint(string code, Coordinate coord) {
            code = Utils.TransliterateToRus(code, false);
            List<MapPoint> points;
            lock (_points)
                points = _points.FindAll(p => p.Code == code);
            if (points == null || points.Count == 0)
                return null;
            if (points.Count == 1)
                return points[0];

            if (coord == null) {
                Utils.Log.Add("Проблема с поиском точки " + code, null, LogRecordType.Error);
                return null;
            }

            double minDistance = Double.MaxValue;
            int minPoint = -1;
            foreach (var p in points) {
                double distance = Coordinate.DistanceSquared(coord, p);
                if (distance < minDistance) {
                    minDistance = distance;
                    minPoint = points.IndexOf(p);
                }
            }
            return points[minPoint];
        }






    }

}

/*
 * Finds a latitude/longitude pair in telegram text, such as "4340N01336E" or a bracketed form with
 * seconds, and turns it into a Coordinate. The pattern is built from the settings on each call.
 * With ParseCoordinateFieldSettings that allow missing hemisphere codes, a second alternative with
 * optional codes is appended. Search reuses the parse pattern and reports where the whole match
 * starts. Parsing stores the matched text and position, converts each half with GetLatLon and then
 * applies the hemisphere sign.
 */
using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Класс информационного поля, содержащего географические координаты, полученные при разборе.
    /// По умолчанию парный разбор строки и разбор шаблона происходит корректно.
    /// </summary>
    /// <example>
    /// <code>
    /// "4340N01336E", "(433743N1340827E)".
    /// </code>
    /// </example>
    [Serializable]
    public class CoordinateField : Field
    {
        protected Coordinate _coordinate = null;
        public CoordinateField() : base() { }

        /// <summary>
        /// Географические координаты, полученные при разборе.
        /// </summary>
        public Coordinate Coordinate { get { return _coordinate; } }
        protected override Regex CreateParseRegex(Settings settings)
        {
            ParseCoordinateFieldSettings parseSettings = settings as ParseCoordinateFieldSettings;
            // Null settings, or settings of any other type, give the strict pattern, in which both
            // hemisphere letters are required.
            bool allowMissing = !object.ReferenceEquals(null, parseSettings) && parseSettings.AllowMissingLatitudeLongitudeCode;
            // Latitude always has two degree digits. Longitude first tries two degree digits with
            // optional minutes, then falls back to three digits with optional seconds. For
            // "(433743N1340827E)" the two-digit branch stops at 13 40 with "8" left over, so the
            // three-digit branch yields 134°08'27"E. Both Cyrillic and Latin letters are accepted
            // for each hemisphere.
            string strRegex =
                @"(?<coordinate>" +
                  @"( " + @"\( \s* )?" +
                  @"(?<latitude>" + @"(?<latitudeDegrees> \d{2})"  + @"\s* (\.|\,)? \s*" + @"(?<latitudeMinutes> \d{2})?" + @"\s* (\.|\,)? \s*" + @"(?<latitudeSeconds> \d{1,2})?" + @"\s*(?<latitudeCode> (С|C|N|Ю|S))" + @")" +
                  @" \s* " +
                  @"(?<longitude>" + @"((" + @"(?<longitudeDegrees> \d{2})" + @"\s* (\.|\,)? \s*" + @"(?<longitudeMinutes> \d{2})?" + @") | (" + @"(?<longitudeDegrees> \d{3})" + @"\s* (\.|\,)? \s*" + @"(?<longitudeMinutes> \d{2})?" + @"\s* (\.|\,)? \s*" + @"(?<longitudeSeconds> \d{1,2})?" + @"))\s*(?<longitudeCode> (В|B|Е|E|З|W))" + @")" +
                  @"" + @"( \s* \) )?" + @"" +
                @")";
            if (allowMissing)
            {
                // The code-optional alternative comes after "|", so at any position the fully
                // coded form is tried first. Both alternatives use the same group names, so
                // ParseField reads them without knowing which one matched.
                strRegex += "|" +
                @"(?<coordinate>" +
                    @"( " + @"\( \s* )?" +
                    @"(?<latitude>" + @"(?<latitudeDegrees> \d{2})" + @"\s* (\.|\,)? \s*" + @"(?<latitudeMinutes> \d{2})?" + @"\s* (\.|\,)? \s*" + @"(?<latitudeSeconds> \d{1,2})?" + @"\s*(?<latitudeCode> (С|C|N|Ю|S))?" + @")" +
                    @" \s* " +
                    @"(?<longitude>" + @"((" + @"(?<longitudeDegrees> \d{2})" + @"\s* (\.|\,)? \s*" + @"(?<longitudeMinutes> \d{2})?" + @") | (" + @"(?<longitudeDegrees> \d{3})" + @"\s* (\.|\,)? \s*" + @"(?<longitudeMinutes> \d{2})?" + @"\s* (\.|\,)? \s*" + @"(?<longitudeSeconds> \d{1,2})?" + @"))\s*(?<longitudeCode> (В|B|Е|E|З|W))?" + @")" +
                    @"" + @"( \s* \) )?" + @"" +
                @")";
            }
            return new Regex(strRegex, RegexOptions);
        }
        protected override Regex CreateSearchRegex(Settings settings)
        {
            return CreateParseRegex(settings);
        }
        protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["coordinate"].Success)
                return match.Groups["coordinate"].Index;
            return -1;
        }
        protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            // Reset first, so a failed match or conversion leaves Coordinate null instead of a
            // value from an earlier parse.
            _coordinate = null;
            Match match = parseRegex.Match(text, startIndex, length);
            if (match.Success)
            {
                Group gCoordinate = match.Groups["coordinate"];
                Group gLatDeg = match.Groups["latitudeDegrees"];
                Group gLatMin = match.Groups["latitudeMinutes"];
                Group gLatSec = match.Groups["latitudeSeconds"];
                Group gLatCode = match.Groups["latitudeCode"];
                Group gLonDeg = match.Groups["longitudeDegrees"];
                Group gLonMin = match.Groups["longitudeMinutes"];
                Group gLonSec = match.Groups["longitudeSeconds"];
                Group gLonCode = match.Groups["longitudeCode"];

                // Text, index and length are stored before conversion. They therefore stay set
                // even when the numbers cannot be converted and Coordinate remains null.
                _value = gCoordinate.Value;
                _startIndex = gCoordinate.Index;
                _length = gCoordinate.Length;

                try
                {
                    // S and W hemisphere codes make the value negative; N, E or a missing code
                    // leaves it positive.
                    double latitude = GetLatLon(text, gLatDeg, gLatMin, gLatSec);
                    double longitude = GetLatLon(text, gLonDeg, gLonMin, gLonSec);
                    string latCode = gLatCode.Success ? gLatCode.Value.Trim().ToUpperInvariant() : string.Empty;
                    string lonCode = gLonCode.Success ? gLonCode.Value.Trim().ToUpperInvariant() : string.Empty;
                    if (latCode == "S" || latCode == "Ю")
                        latitude = -latitude;
                    if (lonCode == "W" || lonCode == "З")
                        longitude = -longitude;
                    _coordinate = Coordinate.FromGeographical(latitude, longitude);
                }
                catch { }
            }
        }

        /// <summary>
        /// Combines degrees, minutes and seconds into decimal degrees, counting a missing minutes
        /// or seconds group as zero. For "4340" the result is 43 + 40/60 ≈ 43.6667.
        /// </summary>
        static double GetLatLon(string text, Group degreesGroup, Group minutesGroup, Group secondsGroup)
        {
            double degrees = int.Parse(degreesGroup.Value);
            double minutes = minutesGroup.Success ? int.Parse(minutesGroup.Value) : 0;
            double seconds = secondsGroup.Success ? int.Parse(secondsGroup.Value) : 0;

            // A comma between the minutes and the last digits means those digits are a decimal
            // fraction of a minute, not seconds. "4337,5" gives 5/10 = 0.5 minute = 30 seconds, so
            // 43 + 37/60 + 30/3600 = 43.625. In "4337.5" the 5 is read as whole seconds.
            if (minutesGroup.Success && secondsGroup.Success)
            {
                int secondsBeginIndex = minutesGroup.Index + minutesGroup.Length;
                int secondsEndIndex = secondsGroup.Index;
                if (secondsEndIndex > secondsBeginIndex)
                {
                    // Поиск ведется ли дробная часть секунд через запятую, или точку
                    if (text.IndexOf(",", secondsBeginIndex, secondsEndIndex - secondsBeginIndex) != -1)
                    {
                        // Если через запятую, то это дробная часть минут:
                        // переводим ее в секунды
                        if (secondsGroup.Length == 1)
                            seconds /= 10.0;
                        else if (secondsGroup.Length == 2)
                            seconds /= 100.0;
                        seconds *= 60.0;
                    }
                }
            }
            return degrees + (minutes / 60.0) + (seconds / 3600.0);
        }
    }
}

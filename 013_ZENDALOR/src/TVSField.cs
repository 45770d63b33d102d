/*
 * Finds an aircraft type record and builds an AircraftType from it. The record holds two codes, a
 * turbulence category, weight, speed, a name, a date and a flag, joined by '=' and ending in '=/'.
 * Search and parse use one pattern, and SearchField returns where the whole record starts, or -1.
 * ParseField stores the matched span, then copies the codes, category and name and converts weight
 * and speed using the invariant culture.
 */
namespace ZENDALOR
{
    using System;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    [Serializable]
    public class TVSField : Field
    {
        /// <summary>
        /// Null until a parse succeeds, and reset first in ParseField.
        /// </summary>
        private AircraftType _aircraftType;

        public TVSField()
        {
        }

        public AircraftType AircraftType
        {
            get
            {
                return this._aircraftType;
            }
        }

        protected override Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            // Weight allows up to five digits or dots and speed up to four, so '12.75' and '8.5'
            // both fit. The name starts with a non-space and is at most 30 characters long.
            string pattern = @"(?<tvs> (?<coderus> ((\d | \w){1,4} | \?))=(?<codelat> ((\d | \w){1,4} | \?))=(?<catturb> (\w | \?))=(?<weight> ((\d | \.){1,5} | \?))=(?<speed> ((\d | \.){1,4} | \?))=(?<name> ((\S (\s|\S){0,29}) | \?))=(?<moddate> (\d{6} | \?))=(?<actual> (\w | \?))=/)";
            return new Regex(pattern, Field.RegexOptions);
        }

        protected override Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return this.CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["tvs"].Success)
            {
                return match.Groups["tvs"].Index;
            }
            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            this._aircraftType = null;
            Match match = parseRegex.Match(text, startIndex, length);
            if (match.Success)
            {
                Group group = match.Groups["tvs"];
                Group group2 = match.Groups["coderus"];
                Group group3 = match.Groups["codelat"];
                Group group4 = match.Groups["catturb"];
                Group group5 = match.Groups["weight"];
                Group group6 = match.Groups["speed"];
                Group group7 = match.Groups["name"];
                Group group8 = match.Groups["moddate"];
                Group group9 = match.Groups["actual"];
                base._value = group.Value;
                base._startIndex = group.Index;
                base._length = group.Length;
                this._aircraftType = new AircraftType();
                this._aircraftType.Code = group2.Value;
                this._aircraftType.CodeLat = group3.Value;
                // The category group is exactly one character, either a word character or '?', so
                // its first character is the whole value. A '?' is stored as the character '?'.
                this._aircraftType.TurbulenceCategory = group4.Value[0];
                // The weight is parsed as a double and then truncated, e.g. "12.75" gives 12. A
                // value of "?" leaves the weight unset.
                double weight;
                // The invariant culture makes '.' the decimal separator regardless of the
                // machine's locale. Five characters give at most 99999, which fits in an int.
                if (double.TryParse(group5.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out weight))
                {
                    this._aircraftType.Wmax = (int)weight;
                }
                // Speed allows dots in the pattern and is truncated the same way, so "8.5" gives 8;
                // a value of "?" leaves the speed unset.
                double speed;
                if (double.TryParse(group6.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out speed))
                {
                    // Four characters give at most 9999, which fits in a short.
                    this._aircraftType.Vk = (short)speed;
                }
                this._aircraftType.Name = group7.Value;
            }
        }
    }
}

/*
 * Finds a point record and builds a MapPoint from it. The record holds a code, a name, a latitude,
 * a longitude, a date and a flag, joined by '=' and ending in '=/'. Search and parse use one
 * pattern, and SearchField returns where the whole record starts, or -1. ParseField stores the
 * matched span in the base field, fills the code and name, and passes both coordinate strings to
 * SetSignedCoordinates.
 */
namespace ZENDALOR
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Parses a waypoint record into a MapPoint whose Type is always Coordinate.
    /// </summary>
    [Serializable]
    public class TVTField : Field
    {
        /// <summary>
        /// Null until a parse succeeds. ParseField resets it first, so a failed parse leaves no
        /// point from an earlier call.
        /// </summary>
        private MapPoint _mapPoint;

        public TVTField()
        {
        }

        public MapPoint MapPoint
        {
            get
            {
                return this._mapPoint;
            }
        }

        protected override Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            // Latitude is one to four digits with a С or Ю suffix, and longitude is one to five
            // digits with a З or В suffix. The name may start with any non-space character and is
            // at most 30 characters long.
            string pattern = @"(?<tvt> (?<coderus> (\w{1,5} | \?))=(?<name>((\S (\s|\S){0,29}) | \?))=(?<latitude> ((\d{1,4} (С|Ю)) | \?))=(?<longitude> ((\d{1,5} (З|В)) | \?))=(?<moddate> (\d{6} | \?))=(?<actual> (\w | \?))=/)";
            return new Regex(pattern, Field.RegexOptions);
        }

        protected override Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return this.CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["tvt"].Success)
            {
                return match.Groups["tvt"].Index;
            }
            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            this._mapPoint = null;
            Match match = parseRegex.Match(text, startIndex, length);
            if (match.Success)
            {
                Group group = match.Groups["tvt"];
                Group group2 = match.Groups["coderus"];
                Group group3 = match.Groups["name"];
                Group group4 = match.Groups["latitude"];
                Group group5 = match.Groups["longitude"];
                Group group6 = match.Groups["moddate"];
                Group group7 = match.Groups["actual"];
                base._value = group.Value;
                base._startIndex = group.Index;
                base._length = group.Length;
                this._mapPoint = new MapPoint();
                // The code and name are copied as matched, so a '?' slot is stored as '?'.
                this._mapPoint.Code = group2.Value;
                this._mapPoint.Name = group3.Value;
                // The hemisphere letter sets the sign; a coordinate given as "?" is left unset.
                SetSignedCoordinates(this._mapPoint, group4.Value, group5.Value);
                this._mapPoint.Type = FacilityType.Coordinate;
            }
        }
    }
}

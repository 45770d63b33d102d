/*
 * Finds an airport record of ten '='-separated values that ends in '=/' and turns a match into an
 * Airport. Search and parse use one pattern, so any record SearchField can locate can also be
 * parsed. SearchField returns where the whole record starts, or -1. ParseField stores the matched
 * span in the base field. It then copies the two codes, the name and both coordinates into a new
 * Airport and sets its Type to Airport.
 */
namespace ZENDALOR
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    [Serializable]
    public class ARDField : Field
    {
        /// <summary>
        /// Null until a parse succeeds. ParseField resets it to null before matching, so a text
        /// that does not match leaves no airport from an earlier parse.
        /// </summary>
        private Airport _airport;

        public ARDField()
        {
        }

        public Airport Airport
        {
            get
            {
                return this._airport;
            }
        }

        protected override Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            // Each slot takes either its own form or a lone '?'. Latitude is one to four digits
            // plus С or Ю, and longitude is one to five digits plus З or В. The name starts with a
            // word character, a digit or one of .-+() and is at most 30 characters long.
            string pattern = @"(?<ard> (?<coderus> (\w{1,4} | \?))=(?<codelat> (\w{1,4} | \?))=(?<codeiata> (\w{1,3} | \?))=(?<name>(((\w|\d|\.|\-|\+|\(|\)) (\s|(\w|\d|\.|\-|\+|\(|\))){0,29}) | \?))=(?<latitude> ((\d{1,4} (С|Ю)) | \?))=(?<longitude> ((\d{1,5} (З|В)) | \?))=(?<codeofpoint> ((\d | \w){1,5} | \?))=(?<navcallsign> ((\d | \w){1,3} | \?))=(?<moddate> (\d{6} | \?))=(?<actual> (\w | \?))=/)";
            return new Regex(pattern, Field.RegexOptions);
        }

        protected override Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return this.CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["ard"].Success)
            {
                return match.Groups["ard"].Index;
            }
            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            this._airport = null;
            Match match = parseRegex.Match(text, startIndex, length);
            if (match.Success)
            {
                Group group = match.Groups["ard"];
                Group group2 = match.Groups["coderus"];
                Group group3 = match.Groups["codelat"];
                Group group4 = match.Groups["codeiata"];
                Group group5 = match.Groups["name"];
                Group group6 = match.Groups["latitude"];
                Group group7 = match.Groups["longitude"];
                Group group8 = match.Groups["codeofpoint"];
                Group group9 = match.Groups["navcallsign"];
                Group group10 = match.Groups["moddate"];
                Group group11 = match.Groups["actual"];
                // The stored span runs from the first code to the closing '/'. Its index counts
                // from the start of text, not from startIndex, because Match with a start and
                // length reports indexes in the whole string.
                base._value = group.Value;
                base._startIndex = group.Index;
                base._length = group.Length;
                this._airport = new Airport();
                this._airport.Code = group2.Value;
                this._airport.CodeLat = group3.Value;
                this._airport.Name = group5.Value;
                // The hemisphere letter sets the sign; a coordinate given as "?" is left unset.
                SetSignedCoordinates(this._airport, group6.Value, group7.Value);
                this._airport.Type = FacilityType.Airport;
            }
        }
    }
}

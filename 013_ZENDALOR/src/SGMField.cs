/*
 * Finds an airway segment record and builds an AirwaySegment from it. The record holds a begin
 * point, an end point, a length, a fir code, a six-digit date and a flag, joined by '=' and ending
 * in '=/'. Begin and End are looked up by code through Map.Current.FindPoint, so the result
 * depends on what the current map holds. Search and parse use one pattern, and SearchField returns
 * the start of the whole record or -1.
 */
namespace ZENDALOR
{
    using Coordinates;
    using System;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    [Serializable]
    public class SGMField : Field
    {
        /// <summary>
        /// Null until a parse succeeds, and reset at the start of each parse.
        /// </summary>
        private AirwaySegment _airwaySegment;

        public SGMField()
        {
        }

        public AirwaySegment AirwaySegment
        {
            get
            {
                return this._airwaySegment;
            }
        }

        protected override Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            // Point codes are one to five word characters, and the length is one to four digits.
            // Any slot may be a lone '?' instead.
            string pattern = @"(?<sgm> (?<begin> (\w{1,5} | \?))=(?<end> (\w{1,5} | \?))=(?<lenght> (\d{1,4} | \?))=(?<fir> (\w{1,4} | \?))=(?<moddate> (\d{6} | \?))=(?<actual> (\w | \?))=/)";
            return new Regex(pattern, Field.RegexOptions);
        }

        protected override Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return this.CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["sgm"].Success)
            {
                return match.Groups["sgm"].Index;
            }
            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            this._airwaySegment = null;
            Match match = parseRegex.Match(text, startIndex, length);
            if (match.Success)
            {
                Group group = match.Groups["sgm"];
                Group group2 = match.Groups["begin"];
                Group group3 = match.Groups["end"];
                Group group4 = match.Groups["lenght"];
                Group group5 = match.Groups["fir"];
                Group group6 = match.Groups["moddate"];
                Group group7 = match.Groups["actual"];
                base._value = group.Value;
                base._startIndex = group.Index;
                base._length = group.Length;
                this._airwaySegment = new AirwaySegment();
                // The code text, '?' included, goes to the map lookup as matched. FindPoint
                // decides what an unknown code returns.
                this._airwaySegment.Begin = Map.Current.FindPoint(group2.Value, null);
                this._airwaySegment.End = Map.Current.FindPoint(group3.Value, null);
                // A length of "?" is unknown and leaves the length unset.
                if (group4.Value != "?")
                {
                    // Only digits reach this line, so '1250' gives a length of 1250.0.
                    this._airwaySegment.Length = double.Parse(group4.Value);
                }
            }
        }
    }
}

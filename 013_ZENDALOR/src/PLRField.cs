/*
 * Finds a record of fifteen '='-separated values that ends in '=/' and produces an RPLFlight for
 * each match. The values are key, begin and end dates, a seven-digit day field, flight number,
 * aircraft type, dep with deptime, dest with timeinair, flight type, route, firs, firintime and
 * firroute. Search and parse use one pattern: SearchField returns where the whole record starts,
 * or -1. ParseField stores the matched span in the base field and creates a new RPLFlight.
 */
namespace ZENDALOR
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    [Serializable]
    public class PLRField : Field
    {
        /// <summary>
        /// Null until a parse succeeds, and reset first in ParseField.
        /// </summary>
        private RPLFlight _rplFlight;

        public PLRField()
        {
        }

        public RPLFlight RPLFlight
        {
            get
            {
                return this._rplFlight;
            }
        }

        protected override Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            // The aircraft type, route, firs and firroute slots are runs of non-space characters
            // joined by whitespace, so each starts and ends on a non-space. Dates are six digits,
            // times four digits and the day field exactly seven digits. Any slot may be a lone
            // '?'.
            string pattern = @"(?<plr> (?<key> ((\d | \w){1,8} | \?))=(?<begindate> (\d{6} | \?))=(?<enddate> (\d{6} | \?))=(?<flightdays> (\d{7} | \?))=(?<flightnumber> ((\d | \w){1,8} | \?))=(?<aircrafttype> ((\S (\s* \S)*) | \?))=(?<dep> (\w{1,4} | \?))=(?<deptime> (\d{4} | \?))=(?<dest> (\w{1,4} | \?))=(?<timeinair> (\d{4} | \?))=(?<flighttype> (\w | \?))=(?<route> ((\S (\s* \S)*) | \?))=(?<firs> ((\S (\s* \S)*) | \?))=(?<firintime> (\d{4} | \?))=(?<firroute> ((\S (\s* \S)*) | \?))=/)";
            return new Regex(pattern, Field.RegexOptions);
        }

        protected override Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return this.CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["plr"].Success)
            {
                return match.Groups["plr"].Index;
            }
            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            this._rplFlight = null;
            Match match = parseRegex.Match(text, startIndex, length);
            if (match.Success)
            {
                Group group = match.Groups["plr"];
                Group group2 = match.Groups["key"];
                Group group3 = match.Groups["begindate"];
                Group group4 = match.Groups["enddate"];
                Group group5 = match.Groups["flightdays"];
                Group group6 = match.Groups["flightnumber"];
                Group group7 = match.Groups["aircrafttype"];
                Group group8 = match.Groups["dep"];
                Group group9 = match.Groups["deptime"];
                Group group10 = match.Groups["dest"];
                Group group11 = match.Groups["timeinair"];
                Group group12 = match.Groups["flighttype"];
                Group group13 = match.Groups["route"];
                Group group14 = match.Groups["firs"];
                Group group15 = match.Groups["firintime"];
                Group group16 = match.Groups["firroute"];
                base._value = group.Value;
                // The index counts from the start of text, not from startIndex, so a caller can
                // cut the record out of the original string directly.
                base._startIndex = group.Index;
                base._length = group.Length;
                this._rplFlight = new RPLFlight();
            }
        }
    }
}

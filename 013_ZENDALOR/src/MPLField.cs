/*
 * Finds a route record made of route text, a six-digit date and a one-character flag. The parts
 * are separated by '=' and the record ends in '=/'. A match becomes a FlightRoute that carries the
 * route text. Search and parse use one pattern: SearchField gives the start of the whole record or
 * -1, and ParseField stores the matched span in the base field before building the FlightRoute.
 */
namespace ZENDALOR
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    [Serializable]
    public class MPLField : Field
    {
        /// <summary>
        /// Null until a parse succeeds, and reset at the start of each parse.
        /// </summary>
        private FlightRoute _flightRoute;

        public MPLField()
        {
        }

        public FlightRoute FlightRoute
        {
            get
            {
                return this._flightRoute;
            }
        }

        protected override Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            // The route must start with a non-space character and may run to 64 characters, spaces
            // included. A lone '?' is accepted in its place.
            string pattern = @"(?<mpl> (?<route> ((\S (\s|\S){0,63}) | \?))=(?<moddate> (\d{6} | \?))=(?<actual> (\w | \?))=/)";
            return new Regex(pattern, Field.RegexOptions);
        }

        protected override Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return this.CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["mpl"].Success)
            {
                return match.Groups["mpl"].Index;
            }
            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            this._flightRoute = null;
            Match match = parseRegex.Match(text, startIndex, length);
            if (match.Success)
            {
                Group group = match.Groups["mpl"];
                Group group2 = match.Groups["route"];
                Group group3 = match.Groups["moddate"];
                Group group4 = match.Groups["actual"];
                base._value = group.Value;
                base._startIndex = group.Index;
                base._length = group.Length;
                this._flightRoute = new FlightRoute();
                this._flightRoute.Route = group2.Value;
            }
        }
    }
}

/*
 * Finds an airway record and builds an Airway that carries the code. The record holds a code,
 * route text, a direction, a six-digit date and a flag, joined by '=' and ending in '=/'. Search
 * and parse use one pattern. SearchField returns where the whole record starts, or -1. ParseField
 * stores the matched span in the base field before it creates the Airway.
 */
namespace ZENDALOR
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    [Serializable]
    public class TRSField : Field
    {
        /// <summary>
        /// Null until a parse succeeds, and reset first in ParseField.
        /// </summary>
        private Airway _airway;

        public TRSField()
        {
        }

        public Airway Airway
        {
            get
            {
                return this._airway;
            }
        }

        protected override Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            // The code is one to six letters or digits. The route starts with a non-space and is
            // at most 64 characters long. The direction is a single word character. Any slot may
            // be a lone '?'.
            string pattern = @"(?<trs> (?<code> ((\d | \w){1,6} | \?))=(?<route> ((\S (\s|\S){0,63}) | \?))=(?<direction> (\w | \?))=(?<moddate> (\d{6} | \?))=(?<actual> (\w | \?))=/)";
            return new Regex(pattern, Field.RegexOptions);
        }

        protected override Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return this.CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["trs"].Success)
            {
                return match.Groups["trs"].Index;
            }
            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            this._airway = null;
            Match match = parseRegex.Match(text, startIndex, length);
            if (match.Success)
            {
                Group group = match.Groups["trs"];
                Group group2 = match.Groups["code"];
                Group group3 = match.Groups["route"];
                Group group4 = match.Groups["direction"];
                Group group5 = match.Groups["moddate"];
                Group group6 = match.Groups["actual"];
                base._value = group.Value;
                base._startIndex = group.Index;
                base._length = group.Length;
                this._airway = new Airway();
                this._airway.Code = group2.Value;
            }
        }
    }
}

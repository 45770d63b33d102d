/*
 * Finds a company record of five '='-separated values that ends in '=/' and builds a Company from
 * it. Search and parse use one pattern. SearchField returns where the whole record starts, or -1.
 * ParseField stores the matched span in the base field, then copies the coderus and codelat codes
 * and the name into a new Company.
 */
namespace ZENDALOR
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    [Serializable]
    public class KMPField : Field
    {
        /// <summary>
        /// Null until a parse succeeds. ParseField clears it first, so a text that does not match
        /// leaves it null.
        /// </summary>
        private Company _company;

        public KMPField()
        {
        }

        public Company Company
        {
            get
            {
                return this._company;
            }
        }

        protected override Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            // Both codes are one to three word characters, and the date is exactly six digits. The
            // name starts with a word character, a digit or one of .-+() and is at most 30
            // characters long. Any slot may be a lone '?' instead.
            string pattern = @"(?<kmp> (?<coderus> (\w{1,3} | \?))\=(?<codelat> (\w{1,3} | \?))\=(?<name> (((\w|\d|\.|\-|\+|\(|\)) (\s|(\w|\d|\.|\-|\+|\(|\))){0,29}) | \?))\=(?<moddate> (\d{6} | \?))\=(?<actual> (\w | \?))\=\/)";
            return new Regex(pattern, Field.RegexOptions);
        }

        protected override Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return this.CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["kmp"].Success)
            {
                return match.Groups["kmp"].Index;
            }
            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            this._company = null;
            Match match = parseRegex.Match(text, startIndex, length);
            if (match.Success)
            {
                Group group = match.Groups["kmp"];
                Group group2 = match.Groups["coderus"];
                Group group3 = match.Groups["codelat"];
                Group group4 = match.Groups["name"];
                Group group5 = match.Groups["moddate"];
                Group group6 = match.Groups["actual"];
                base._value = group.Value;
                base._startIndex = group.Index;
                base._length = group.Length;
                this._company = new Company();
                // Values are copied as matched, so a '?' slot is stored as '?'.
                this._company.Code = group2.Value;
                this._company.CodeLat = group3.Value;
                this._company.Name = group4.Value;
            }
        }
    }
}

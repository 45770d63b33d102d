/*
 * Parses one four-digit time, optionally followed by a slash and a second time, into two TimeField
 * subfields; search and parse share one regex.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZENDALOR
{
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
    public class TimesField : Field
    {
        /// <summary>
        /// Set after every successful match; reset to null at the start of ParseField.
        /// </summary>
        protected TimeField _first;
        /// <summary>
        /// Null when the slash and second time are absent; also reset at the start of ParseField.
        /// </summary>
        protected TimeField _second;
        public TimesField()
        {
            
        }

        public TimeField First
        {
            get
            {
                return _first;
            }
        }

        public TimeField Second 
        {
            get 
            {
                return _second;
            }
        }

        protected override System.Text.RegularExpressions.Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            // Example: 1230 / 1415 gives First 12:30 and Second 14:15, and spaces around the slash
            // are allowed.
            return new Regex(@"(?<times>(?<first> \d{4})(\s* / \s* (?<second> \d{4}))?)", Field.RegexOptions);
        }

        protected override System.Text.RegularExpressions.Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, System.Text.RegularExpressions.Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);

            if (match.Success && match.Groups["times"].Success)
            {
                return match.Groups["times"].Index;
            }

            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, System.Text.RegularExpressions.Regex parseRegex,
            string text, int startIndex, int length)
        {
            _first = null;
            _second = null;

            Match m = parseRegex.Match(text, startIndex, length);

            if (m.Success)
            {
                Group gTimes = m.Groups["times"];
                Group gFirst = m.Groups["first"];
                Group gSecond = m.Groups["second"];

                _value = gTimes.Value;

                _startIndex = gTimes.Index;
                _length = gTimes.Length;

                // Each part is reparsed by TimeField over its own four digits, so the minute check
                // and diagnostic apply to each part separately.
                _subfields.Add(_first = Create<TimeField>(null, text, gFirst.Index, gFirst.Length));

                if (gSecond.Success)
                {
                    _subfields.Add(_second = Create<TimeField>(null, text, gSecond.Index, gSecond.Length));
                }
            }
        }
    }
}

/*
 * Parses a four-digit hhmm value into a TimeSpan; search and parse share the same regex, and
 * SearchField returns where the digits start.
 */
using System;
using System.Text.RegularExpressions;

namespace ZENDALOR
{
    [Serializable]
    public class TimeField : Field
    {
        /// <summary>
        /// Zero until a successful parse, and keeps its previous value if a later match fails.
        /// </summary>
        protected TimeSpan _time;

        public TimeField()
        {
            
        }

        public TimeSpan Time
        {
            get
            {
                return _time;
            }
        }

        protected override System.Text.RegularExpressions.Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            return new Regex(@"(?<time>(?<hours> \d{2})(?<minutes> \d{2}))", Field.RegexOptions);
        }

        protected override System.Text.RegularExpressions.Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, System.Text.RegularExpressions.Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);

            if (match.Success && match.Groups["time"].Success )
            {
                return match.Groups["time"].Index;
            }

            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, System.Text.RegularExpressions.Regex parseRegex,
            string text, int startIndex, int length)
        {
            Match m = parseRegex.Match(text, startIndex, length);

            if (m.Success)
            {
                Group gTime = m.Groups["time"];
                Group gHours = m.Groups["hours"];
                Group gMinutes = m.Groups["minutes"];

                _value = gTime.Value;

                _startIndex = gTime.Index;
                _length = gTime.Length;

                // Example: 0945 gives hours 9 and minutes 45.
                int hours = int.Parse(gHours.Value);
                int minutes = int.Parse(gMinutes.Value);

                // Only the minutes are range-checked: values 60 to 99 add an error diagnostic and
                // become 0, so 1275 becomes 12:00.
                if (minutes < 0 || minutes > 59)
                {
                    AddDiagnostic(new DiagnosticRecord(DiagnosticType.Error, DiagnosticRecordContent.IncorrectTime, this, ""));
                    minutes = 0;
                }

                _time = new TimeSpan(hours, minutes, 0);
            }
        }
    }
}

/*
 * Finds a date in telegram text and reads it into a UTC midnight DateTime. By default the form is
 * day-month with an optional year; with DateFieldSettings in RPL mode it is a six-digit
 * year-month-day date. Search reuses the parse pattern. Parsing stores the matched text and
 * position, then checks the month and day and records an IncorrectDate diagnostic when either is
 * out of range.
 */
using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Класс информационных полей, предназначенных для разбора и обнаружения дат.
    /// По умолчанию парный разбор строки и разбор шаблона происходит корректно.
    /// </summary>
    /// <example>
    /// <code>
    /// "01.05", "011105(R)", "01.05.98", "01.05.2005".
    /// </code>
    /// </example>
    [Serializable]
    public class DateField : Field
    {
        public DateField() : base() { }

        protected DateTime _date = DateTime.MinValue;
        public DateTime Date { get { return _date; } }
        protected override Regex CreateParseRegex(Settings settings)
        {
            bool rplBeginEndDateFormat = false;
            bool hasYear = true;
            // Null settings, or settings of any other type, keep the default day-month form with
            // an optional year.
            if (!object.ReferenceEquals(null, settings) && settings is DateFieldSettings)
            {
                rplBeginEndDateFormat = ((DateFieldSettings)settings).RplBeginEndDateFormat;
                hasYear = ((DateFieldSettings)settings).HasYear;
            }

            // In RPL mode the year has two digits and comes first, so "050301" is 1 March 2005.
            // Otherwise the parts may be separated by optional dots and whitespace, and the year,
            // when allowed, has four or two digits.
            if (rplBeginEndDateFormat)
                // yyMMdd - для сообщений RPL начала,окончательного всего/последнего рейса
                return new Regex(
                   @"(?<date>(?<year> \d{2})(?<month> \d{2})(?<day> \d{2}))",
                   RegexOptions);
            else
                return new Regex(
                   @"(?<date>(?<day> \d{2})\.? \s*(?<month> \d{2})" + (!hasYear ? "" : @"(\.? \s*(?<year> \d{4} | \d{2}))?") + ")",
                   RegexOptions);
        }
        protected override Regex CreateSearchRegex(Settings settings)
        {
            return CreateParseRegex(settings);
        }
        protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["date"].Success)
                return match.Groups["date"].Index;
            return -1;
        }
        protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            _date = DateTime.MinValue;
            Match match = parseRegex.Match(text, startIndex, length);
            if (match.Success)
            {
                Group gDate = match.Groups["date"];
                Group gDay = match.Groups["day"];
                Group gMonth = match.Groups["month"];
                Group gYear = match.Groups["year"];

                _value = gDate.Value;
                _startIndex = gDate.Index;
                _length = gDate.Length;

                int day = int.Parse(match.Groups["day"].Value);
                int month = int.Parse(match.Groups["month"].Value);
                // A two-digit year gets 2000 added, so "01.05.05" becomes 2005. With no year, the
                // current year of Telegram.Timer is used.
                int year = gYear.Success ? int.Parse(gYear.Value) + (gYear.Length == 2 ? 2000 : 0) : Telegram.Timer.Time.Year;

                // A month outside 1–12 ends parsing with Date left at DateTime.MinValue, although
                // the matched text and position are already stored.
                if (month < 1 || month > 12)
                {
                    AddDiagnostic(new DiagnosticRecord(DiagnosticType.Error, DiagnosticRecordContent.IncorrectDate, this));
                    month = 1;
                    return;
                }
                int daysInMonth = DateTime.DaysInMonth(year, month);
                // The day range depends on the year, so 29.02 passes only in leap years. A bad day
                // is reported but replaced by 1, so "31.02.2005" still yields 1 February 2005.
                if (day < 1 || day > daysInMonth)
                {
                    AddDiagnostic(new DiagnosticRecord(DiagnosticType.Error, DiagnosticRecordContent.IncorrectDate, this));
                    day = 1;
                }

                _date = new DateTime(year, month, day, 0, 0, 0, DateTimeKind.Utc);
            }
        }
    }
}

/*
 * Reads the sender block of a telegram header: a two-digit day, a four-digit time and an
 * eight-letter sender. ParseField adds day, time and sender subfields, then builds a full UTC
 * sending date from the day and time. The block carries no month or year, so those are taken from
 * Manager.CurrentUTCTime. Search and parse share one regex, and SearchField returns where the
 * block starts.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZENDALOR
{
    [Serializable]
    public class TelegramHeaderSenderInfoField : Field
    {
        /// <summary>
        /// Set on a successful parse; null before that or after a failed match.
        /// </summary>
        protected Field _senderField;
        /// <summary>
        /// Left unchanged when the day is out of range or building the date throws.
        /// </summary>
        protected DateTime _time;

        public TelegramHeaderSenderInfoField()
        {

        }

        /// <summary>
        /// Reads the sender field's value, so it needs a prior successful parse.
        /// </summary>
        public string Sender
        {
            get
            {
                return _senderField.Value;
            }
        }

        public DateTime TelegramSendingDateTime
        {
            get
            {
                return _time;
            }
        }

        protected override System.Text.RegularExpressions.Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            // Example: 051230 followed by eight letters gives day 05, time 12:30 and those letters
            // as the sender.
            return new Regex(@"(?<senderInfo>(?<day> \d{2})(?<time> \d{4})\s*(?<sender> \p{L}{8}))", Field.RegexOptions);
        }

        protected override System.Text.RegularExpressions.Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, System.Text.RegularExpressions.Regex searchRegex, string text, int startIndex, int length)
        {
            Match m = searchRegex.Match(text, startIndex, length);

            if (m.Success && m.Groups["senderInfo"].Success)
                return m.Groups["senderInfo"].Index;

            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, System.Text.RegularExpressions.Regex parseRegex,
            string text, int startIndex, int length)
        {
            _senderField = null;

            Match m = parseRegex.Match(text, startIndex, length);

            if (m.Success)
            {
                Group gSenderInfo = m.Groups["senderInfo"];
                Group gDay = m.Groups["day"];
                Group gTime = m.Groups["time"];
                Group gSender = m.Groups["sender"];

                _value = gSenderInfo.Value;

                _startIndex = gSenderInfo.Index;
                _length = gSenderInfo.Length;

                Field field = Create(gDay, ZENDALOR.FieldType.SendingDateDay);
                _subfields.Add(field);

                TimeField timeField = Create<TimeField>(null, text, gTime.Index, gTime.Length);
                _subfields.Add(timeField);

                _subfields.Add(_senderField = Create(gSender, ZENDALOR.FieldType.Sender));


                try
                {
                    // A day outside 1 to 31 adds an error diagnostic and leaves the sending date
                    // unset.
                    int day = int.Parse(field.Value);
                    if (day < 1 || day > 31)
                    {
                        AddDiagnostic(new DiagnosticRecord(DiagnosticType.Error, DiagnosticRecordContent.IncorrectDate, this, "Некорректная дата в заголовке телеграммы"));
                        return;
                    }

                    DateTime currentTime = Manager.CurrentUTCTime;

                    int month = currentTime.Month;
                    int year = currentTime.Year;

                    // A day later than today's is taken from the previous month, except tomorrow's
                    // day: a sender whose clock is a little ahead sends it just before midnight.
                    if (day > currentTime.Day && day != currentTime.AddDays(1).Day)
                    {
                        month--;
                        if (month == 0)
                        {
                            month = 12;
                            year--;
                        }
                    }

                    // Steps back further while the month is too short for the day, moving to the
                    // previous year past month 1. With current month 3, current day 3 and header
                    // day 30, the first step gives month 2; February has at most 29 days, so the
                    // loop moves on to month 1, where day 30 exists.
                    while (day > DateTime.DaysInMonth(year, month))
                    {
                        month--;
                        if (month == 0)
                        {
                            month = 12;
                            year--;
                        }
                    }


                    // Seconds are zero; the hours and minutes come from the TimeField parsed
                    // above.
                    _time = new DateTime(year, month, day, timeField.Time.Hours, timeField.Time.Minutes, 0, 0, DateTimeKind.Utc);
                }
                catch (Exception)
                {

                }
            }
        }
    }
}

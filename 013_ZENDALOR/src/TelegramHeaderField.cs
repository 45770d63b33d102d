/*
 * Recognises a telegram's opening marker, written in either Cyrillic or Latin letters and
 * optionally followed by a channel number and a four-digit time. Search and parse share the same
 * regex. SearchField returns where the marker starts. ParseField stores the header span, a
 * channel-number subfield and, when present, a TimeField parsed from the time digits.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZENDALOR
{
    [Serializable]
    public class TelegramHeaderField : Field
    {
        /// <summary>
        /// Created from the channel group and added to the subfields on every successful match,
        /// whether or not that group captured.
        /// </summary>
        protected Field _channelNumberField;
        /// <summary>
        /// Null unless the header carries the four-digit time.
        /// </summary>
        protected TimeField _timeField;

        public TelegramHeaderField()
        {

        }

        public Field ChannelNumber
        {
            get
            {
                return _channelNumberField;
            }
        }

        public TimeField TelegramReceivingTime
        {
            get
            {
                return _timeField;
            }
        }

        protected override System.Text.RegularExpressions.Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            // The channel number is three word characters followed by three digits; e.g. a marker
            // followed by ABC123 and 0915 gives channel ABC123 and time 09:15.
            return new Regex(@"(?<header> (ЗЦЗЦ | ZCZC)(\s+ (?<channelNumber> \w{3}\d{3}))?(\s+ (?<time> \d{4}))?)", Field.RegexOptions);
        }

        protected override System.Text.RegularExpressions.Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);

            if (match.Success && match.Groups["header"].Success)
            {
                return match.Groups["header"].Index;
            }

            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, System.Text.RegularExpressions.Regex parseRegex,
            string text, int startIndex, int length)
        {
            _channelNumberField = null;
            _timeField = null;

            Match m = parseRegex.Match(text, startIndex, length);

            if (m.Success)
            {
                Group gHeader = m.Groups["header"];
                Group gChannelNumber = m.Groups["channelNumber"];
                Group gTime = m.Groups["time"];

                _value = gHeader.Value;

                _startIndex = gHeader.Index;
                _length = gHeader.Length;

                _subfields.Add(_channelNumberField = Create(gChannelNumber, ZENDALOR.FieldType.ChannelNumber));

                if (gTime.Success)
                {
                    // The time is reparsed by TimeField over exactly the captured digits, so its
                    // minute check and diagnostic apply here too.
                    _subfields.Add(_timeField = Create<TimeField>(null, text, gTime.Index, gTime.Length));
                }
            }
        }
    }
}

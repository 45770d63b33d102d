/*
 * Parses a destination entry: four letters, a four-digit time, and optional four-letter alternate
 * airfields after them. The search and parse regexes are built from the settings. ParseField fills
 * Destination and Time. It adds a name subfield when the destination is ZZZZ or ЗЗЗЗ and that
 * lookup is enabled. It then collects the alternates and rebuilds this field from all subfields.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>Аэродром назначения</summary>
    [Serializable]
    public class Field16Field : Field
    {
        /// <summary>Подполе - Аэродром назначения</summary>
        protected Field _destinationField;
        /// <summary>Если аэродром назначения ЗЗЗЗ, тут может быть подполе с кратким названии аэродро назначения</summary>
        protected Field _airportNameField;

        /// <summary>Подполе - Полетное время</summary>
        protected TimeField _timeField;

        /// <summary>
        /// The first alternate may follow the previous subfield directly. Every later one needs
        /// whitespace before it, which is why the search switches to the second regex after the
        /// first match.
        /// </summary>
        private static readonly Regex _alternateAirfieldRegex = new Regex(@"(?<airfield> \p{L}{4})", RegexOptions);
        private static readonly Regex _alternateAirfieldRegexWithBeforBlank = new Regex(@"\s (?<airfield> \p{L}{4})", RegexOptions);

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public Field16Field()
        {

        }

        /// <summary>
        /// Destination is set by every successful parse. Time and AirportName stay null when they
        /// are absent.
        /// </summary>
        public Field Destination { get { return _destinationField; } }

        public Field AirportName { get { return _airportNameField; } }

        public TimeField Time { get { return _timeField; } }

        /// <summary>
        /// Создать регулярное выражения для выполнения разбора.
        /// </summary>
        /// <returns></returns>
        protected override Regex CreateParseRegex(Settings settings)
        {
            // hasTime defaults to true, so the time is required unless Field13_16ParseSettings
            // turns it off. A dash between the name and the time is accepted only when allowDash
            // is set.
            bool hasTime = true;
            bool allowDash = false;
            if (!object.ReferenceEquals(null, settings))
            {
                if (settings is SearchFieldBaseSettings)
                {
                    SearchFieldBaseSettings s = settings as SearchFieldBaseSettings;
                    bool rightToLeft = s.RightToLeft;
                    bool fromNewLine = s.FromNewLine;
                    bool dashRequired = s.DashRequired;
                }
                if (settings is Field13_16ParseSettings)
                {
                    Field13_16ParseSettings s = settings as Field13_16ParseSettings;
                    hasTime = s.HasTime;
                    bool searchAirportNameForZZZZ = s.SearchAirportNameForZZZZ;
                    allowDash = s.AllowDashBetweenAirportNameAndTime;
                }
            }
            // Example with the defaults: "ABCD 0130" matches, giving destination ABCD and time
            // 0130. With HasTime off, "ABCD" alone also matches. With
            // AllowDashBetweenAirportNameAndTime, "ABCD-0130" matches.
            string str = @"(?<field16> (?<destination> \p{L}{4})" + @"(\s*" + (allowDash ? "(-\\s*)?" : "") + @"(?<time>\d{4}))" + (hasTime ? "" : "?") + @")";
            return new Regex(str, RegexOptions);
        }

        /// <summary>
        /// Создать регулярное выражения для выполнения поиска.
        /// </summary>
        /// <returns></returns>
        protected override Regex CreateSearchRegex(Settings settings)
        {
            // The defaults are a right-to-left search, no newline or dash prefix, and a required
            // time. Each settings type overrides only the values it carries.
            bool rightToLeft = true;//параметр из настроек
            bool fromNewLine = false;
            bool hasTime = true;
            bool dashRequired = false;
            bool searchAirportNameForZZZZ = false;
            bool allowDash = false;
            if (!object.ReferenceEquals(null, settings))
            {
                if (settings is SearchFieldBaseSettings)
                {
                    SearchFieldBaseSettings s = settings as SearchFieldBaseSettings;
                     rightToLeft = s.RightToLeft;
                     fromNewLine = s.FromNewLine;
                     dashRequired = s.DashRequired;
                }
                if (settings is Field13_16ParseSettings)
                {
                    Field13_16ParseSettings s = settings as Field13_16ParseSettings;
                     hasTime = s.HasTime;
                     searchAirportNameForZZZZ = s.SearchAirportNameForZZZZ;
                     allowDash = s.AllowDashBetweenAirportNameAndTime;
                }
            }

            // The newline prefix stays optional even when FromNewLine is set, and it sits inside
            // field16 together with any required dash.
            string str = @"(?<field16> " +
                          (fromNewLine ? @"(\n \s*)?" : "") +
                          (dashRequired ? @"- \s*" : "") +
                          @"(?<destination> \p{L}{4})" +
                          @"(\s*" + (allowDash ? "(- \\s*)?" : "") + @"(?<time>\d{4}))" + (hasTime ? "" : "?") + @")";

            // On Linux the search always runs left to right, whatever the settings say.
            if (RunSettings.Linux)
            { rightToLeft = false; }
            return new Regex(str, rightToLeft ? RightToLeftRegexOptions : RegexOptions);
        }

        /// <summary>
        /// Найти поле с помощью регулярного выражения.
        /// </summary>
        /// <param name="searchRegex"></param>
        /// <param name="text"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match Matches = searchRegex.Match(text, startIndex, length);
            if (Matches.Success && Matches.Groups["field16"].Success)
            {
                // Returns the start of field16, which includes any newline or dash prefix that the
                // search pattern added. Returns -1 if nothing matches.
                return Matches.Groups["field16"].Index;
            }
            return -1;
        }

        /// <summary>
        /// Выполнить разбор с помощью регулярного выражения.
        /// </summary>
        /// <param name="parseRegex"></param>
        /// <param name="text"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            Match m = parseRegex.Match(text, startIndex, length);
            if (m.Success)
            {
                Group field16 = m.Groups["field16"];
                Group destination = m.Groups["destination"];
                Group time = m.Groups["time"];

                _value = field16.Value;
                _startIndex = field16.Index;
                _length = field16.Length;

                _subfields.Add(_destinationField = Field.Create(destination, FieldType.Destination));
                // The time is optional in the pattern, so it is added only when its group matched.
                if (!object.ReferenceEquals(null, time) && time.Success)
                {
                    _subfields.Add(_timeField = Field.Create<TimeField>(null, text, time.Index, time.Length));
                }

                // end limits both the airport-name search and the alternate search to the given
                // range.
                int start = 0, end = startIndex + length, i = -1;
                if (!object.ReferenceEquals(null, settings) && settings is Field13_16ParseSettings && (settings as Field13_16ParseSettings).SearchAirportNameForZZZZ)
                {
                    // Both the Cyrillic and the Latin spelling trigger the name lookup. The name
                    // runs from the end of the last subfield (the time if present, else the
                    // destination) up to the first '-' or ')', or to the range end.
                    if (_destinationField.Value == "ЗЗЗЗ" || _destinationField.Value == "ZZZZ")
                    {
                        start = _subfields[_subfields.Count - 1].End;
                        i = text.IndexOfAny(new char[] { '-', ')' }, start, end - start);
                        if (i == -1)
                        {
                            i = end;
                        }

                        // When Field.Create returns null, no name subfield is added and
                        // AirportName stays null.
                        _airportNameField = Field.Create<AnyNotEmptyField>(null, text, start, i - start);
                        if (!object.ReferenceEquals(null, _airportNameField))
                        {
                            _airportNameField.FieldType = ZENDALOR.FieldType.PointName;
                            _subfields.Add(_airportNameField);
                        }
                    }
                }

                #region Alternate Airfield

                // Alternates are searched after the last subfield so far, so they never overlap
                // the destination, the time or the airport name. Example: after "ABCD0130", the
                // text " EFGH IJKL" yields EFGH and then IJKL, each search resuming at the
                // previous End.
                start = _subfields[_subfields.Count - 1].End;
                Regex searchAlternateAirfieldRegex = _alternateAirfieldRegex;
                bool first = true;
                while ((m = searchAlternateAirfieldRegex.Match(text, start, end - start)).Success)
                {
                    if (first)
                    {
                        searchAlternateAirfieldRegex = _alternateAirfieldRegexWithBeforBlank;
                        first = false;
                    }

                    Field field = ZENDALOR.Field.Create(m.Groups["airfield"], FieldType.AlternateAirfield);
                    _subfields.Add(field);
                    start = field.End;
                }

                #endregion

                // Runs last so it sees every subfield collected above.
                SetBySubfields(false, false, text);
            }
        }

    }
}

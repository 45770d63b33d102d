/*
 * Recognises a telegram type keyword and records which TelegramType matched. The static
 * constructor splits the enum into a service set holding only SVC and a normal set holding every
 * other value except Undefined, with CNL added last. Both regex builders read
 * TelegramTypeFieldParseSettings.ServiceTypes to pick one set, and they emit one named group per
 * type with the enum attachment as its pattern. ParseField finds the type by checking which named
 * group succeeded, first in the normal set and then in the service set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZENDALOR
{
    [Serializable]
    public class TelegramTypeField : Field
    {
        /// <summary>
        /// Keeps its previous value when ParseField finds no match.
        /// </summary>
        protected TelegramType _telegramType;

        public TelegramTypeField()
        {
        }

        public TelegramType TelegramType
        {
            get
            {
                return _telegramType;
            }
        }

        /// <summary>
        /// Both lists are SortedList instances keyed by enum name, so their iteration order, and
        /// with it the order of the regex alternatives, is alphabetical rather than enum order. CNL
        /// is skipped in the loop and added afterwards.
        /// </summary>
        static TelegramTypeField()
        {
            _serviceTelegramTypes = new SortedList<string, TelegramType>();
            _serviceTelegramTypes.Add(ZENDALOR.TelegramType.SVC.ToString(), ZENDALOR.TelegramType.SVC);

            _telegramTypes = new SortedList<string, TelegramType>();
            foreach (TelegramType type in BaseCommonLibrary.EnumHandler.GetEnumValues(typeof(TelegramType)))
            {
                switch (type)
                {
                    case ZENDALOR.TelegramType.Undefined:
                    case ZENDALOR.TelegramType.CNL:
                        break;
                    default:
                        {
                            if (!_serviceTelegramTypes.Values.Contains(type))
                                _telegramTypes.Add(type.ToString(), type);
                            break;
                        }
                }
            }

            _telegramTypes.Add(ZENDALOR.TelegramType.CNL.ToString(), ZENDALOR.TelegramType.CNL);
        }
       
        /// <summary>
        /// Имя, созданный тип
        /// </summary>
        private static SortedList<string, TelegramType> _serviceTelegramTypes;
        /// <summary>
        /// Имя, созданный тип
        /// </summary>
        private static SortedList<string, TelegramType> _telegramTypes;

        /// <summary>
        /// In normal mode CNL is skipped during the loop and appended as the final alternative, so
        /// every other type's pattern is tried before CNL at the same position. The whole
        /// alternation is bounded by \b on both sides.
        /// </summary>
        protected override Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            bool serviceTypes = false;

            if (!object.ReferenceEquals(null, settings) && settings is TelegramTypeFieldParseSettings)
                serviceTypes = (settings as TelegramTypeFieldParseSettings).ServiceTypes;

            var regexags = new List<string>();

            if ( serviceTypes )
            {
                foreach (var type in _serviceTelegramTypes)
                {
                    regexags.Add(string.Format(@"(?<{0}> {1})", type.Key, BaseCommonLibrary.EnumHandler.GetEnumAttachment(type.Value).ToString()));
                }
            }
            else
            {
                foreach (var type in _telegramTypes)
                {
                    if (type.Value != ZENDALOR.TelegramType.Undefined && type.Value != ZENDALOR.TelegramType.CNL )
                        regexags.Add(string.Format(@"(?<{0}> {1})", type.Key, BaseCommonLibrary.EnumHandler.GetEnumAttachment(type.Value).ToString()));
                }

                regexags.Add(string.Format(@"(?<{0}> {1})", ZENDALOR.TelegramType.CNL.ToString(), BaseCommonLibrary.EnumHandler.GetEnumAttachment(ZENDALOR.TelegramType.CNL).ToString()));
            }

            // Starts from regexags[0]; each set always yields at least one alternative, SVC in
            // service mode and CNL otherwise.
            string regexagsJoined = @"\b ( " + regexags[0];

            for (int i = 1; i < regexags.Count; i++)
            {
                regexagsJoined += " | " + regexags[i];
            }

            regexagsJoined += @" ) \b";

            return new Regex(@"(?<telegramType> " + regexagsJoined + @")", Field.RegexOptions);
        }

        /// <summary>
        /// Uses the same alternatives as the parse regex, but in normal mode the keyword must sit
        /// between an opening parenthesis and a dash. Both of those lie inside the telegramType
        /// group, so SearchField returns the parenthesis position. The optional preceding line that
        /// ends in a newline lies outside that group.
        /// </summary>
        protected override Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            bool serviceTypes = false;

            if (!object.ReferenceEquals(null, settings) && settings is TelegramTypeFieldParseSettings)
                serviceTypes = (settings as TelegramTypeFieldParseSettings).ServiceTypes;

            var regexags = new List<string>();

            if (serviceTypes)
            {
                foreach (var type in _serviceTelegramTypes)
                {
                    regexags.Add(string.Format(@"(?<{0}> {1})", type.Key, BaseCommonLibrary.EnumHandler.GetEnumAttachment(type.Value).ToString()));
                }
            }
            else
            {
                foreach (var type in _telegramTypes)
                {
                    if (type.Value != ZENDALOR.TelegramType.Undefined && type.Value != ZENDALOR.TelegramType.CNL)
                        regexags.Add(string.Format(@"(?<{0}> {1})", type.Key, BaseCommonLibrary.EnumHandler.GetEnumAttachment(type.Value).ToString()));
                }

                regexags.Add(string.Format(@"(?<{0}> {1})", ZENDALOR.TelegramType.CNL.ToString(), BaseCommonLibrary.EnumHandler.GetEnumAttachment(ZENDALOR.TelegramType.CNL).ToString()));
            }

            string regexagsJoined = @"\b ( " + regexags[0];

            for (int i = 1; i < regexags.Count; i++)
            {
                regexagsJoined += " | " + regexags[i];
            }

            regexagsJoined += @" ) \b";

            return new Regex(@"(\S* \n \s*)?(?<telegramType> " 
                + ( !serviceTypes ? @"\( \s*" : "" ) 
                + regexagsJoined 
                + ( !serviceTypes ? @"\s* -" : "" ) + @")", Field.RegexOptions);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);

            if (match.Success && match.Groups["telegramType"].Success)
            {
                return match.Groups["telegramType"].Index;
            }

            return -1;
        }

        /// <summary>
        /// The parse regex has no parenthesis, so the recorded span is the keyword alone. Groups
        /// whose names are absent from the current regex report failure, so checking both sets
        /// works in either mode, and the first group that succeeded ends the search.
        /// </summary>
        protected override void ParseField(BaseCommonLibrary.Settings settings, System.Text.RegularExpressions.Regex parseRegex, 
            string text, int startIndex, int length)
        {
            Match m = parseRegex.Match(text, startIndex, length);

            if (m.Success)
            {
                Group gTelegramType = m.Groups["telegramType"];

                _value = gTelegramType.Value;

                _startIndex = gTelegramType.Index;
                _length = gTelegramType.Length;

                foreach (var type in _telegramTypes)
                {
                    if (m.Groups[type.Key].Success)
                    {
                        _telegramType = type.Value;
                        return;
                    }
                }

                foreach (var type in _serviceTelegramTypes)
                {
                    if (m.Groups[type.Key].Success)
                    {
                        _telegramType = type.Value;
                        return;
                    }
                }
            }
        }
    }
}

/*
 * Parses a radius entry into an integer-valued Radius and an optional TimesField. The entry is a
 * keyword or single-letter form with '=' or '-', then one to three digits, an optional km unit
 * and, optionally, one or two four-digit times after '/'. ParseField adds a sub-field for the
 * radius digits to the base field. When the times are present and parse, it also adds the
 * TimesField, which the Time property returns as well.
 */
namespace ZENDALOR
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    [Serializable]
    public class RadiusField : Field
    {
        /// <summary>
        /// 0 when nothing was parsed. ParseField resets this to 0 and _times to null before
        /// matching.
        /// </summary>
        private double _radius;
        private TimesField _times;

        public RadiusField()
        {
        }

        public double Radius
        {
            get
            {
                return this._radius;
            }
        }

        public TimesField Time
        {
            get
            {
                return this._times;
            }
        }

        protected override Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            // The single-letter form needs '=' or '-' after the letter, while РАДИУС or RADIUS may
            // omit it. The unit letters may mix Cyrillic and Latin forms and may end with a dot.
            string pattern = @"(?<radius> (((РАДИУС | RADIUS) \s* (= | -)?) | ((Р | R) \s* (= | -))) \s* (?<radiusValue> \d{1,3})(?<additions> \s* (К | K)(М | M)(\.)?)?(\s* / \s* (?<times>(?<first> \d{4})(\s* / \s* (?<second> \d{4}))?))?)";
            return new Regex(pattern, Field.RegexOptions);
        }

        protected override Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return this.CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["radius"].Success)
            {
                return match.Groups["radius"].Index;
            }
            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            this._radius = 0.0;
            this._times = null;
            Match match = parseRegex.Match(text, startIndex, length);
            if (match.Success)
            {
                Group group = match.Groups["radius"];
                Group nValue = match.Groups["radiusValue"];
                Group group3 = match.Groups["times"];
                base._value = group.Value;
                base._startIndex = group.Index;
                base._length = group.Length;
                // radiusValue is one to three digits, so the radius ranges from 0 to 999; 'R=25KM'
                // gives 25.0.
                int num = int.Parse(nValue.Value);
                this._radius = num;
                // The radius digits become their own sub-field, typed ZoneRadius, that covers just
                // the number.
                base._subfields.Add(Field.Create(nValue, FieldType.ZoneRadius));
                if (group3.Success)
                {
                    // The times part is parsed again as a TimesField over its own span of the same
                    // text, with null settings. If that parse yields null, nothing is attached and
                    // Time stays null.
                    TimesField item = Field.Parse<TimesField>(null, text, group3.Index, group3.Length);
                    if (!object.ReferenceEquals(null, item))
                    {
                        base._subfields.Add(this._times = item);
                    }
                }
            }
        }
    }
}

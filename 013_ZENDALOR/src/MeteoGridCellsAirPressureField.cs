/*
 * Finds a pressure entry written as Р, an optional space, МИН, a space and three digits, and
 * exposes the digits as the integer Pressure. Search and parse use one pattern. SearchField
 * returns where the entry starts. ParseField stores the span of the whole entry in the base field,
 * then converts the three-digit value.
 */
namespace ZENDALOR
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    [Serializable]
    public class MeteoGridCellsAirPressureField : Field
    {
        /// <summary>
        /// -1 means no pressure was parsed. It is restored at the start of every parse, so a text
        /// that does not match reports -1.
        /// </summary>
        private int _pressure = -1;

        public MeteoGridCellsAirPressureField()
        {
        }

        public int Pressure
        {
            get
            {
                return this._pressure;
            }
        }

        protected override Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            string pattern = @"(?<pressure> Р(\s)?МИН\s(?<value> \d{3}))";
            return new Regex(pattern, Field.RegexOptions);
        }

        protected override Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return this.CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["pressure"].Success)
            {
                return match.Groups["pressure"].Index;
            }
            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            this._pressure = -1;
            Match match = parseRegex.Match(text, startIndex, length);
            if (match.Success)
            {
                Group group = match.Groups["pressure"];
                Group group2 = match.Groups["value"];
                base._value = group.Value;
                base._startIndex = group.Index;
                base._length = group.Length;
                int result = -1;
                // Three digits give 0 to 999; for example, '085' gives 85. If the conversion
                // fails, the pressure stays at -1.
                if (int.TryParse(group2.Value, out result))
                {
                    this._pressure = result;
                }
            }
        }
    }
}

using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>Потребности в поиске и спасении на местности и любая дополнительная информация.</summary>
    [Serializable]
    public class Field19Field : Field
    {
        public Field19Field()
        {

        }

        /// <summary>
        /// Создать регулярное выражения для выполнения разбора.
        /// </summary>
        /// <returns></returns>
        protected override Regex CreateParseRegex(Settings settings)
        {
            // The item value starts at the first non-blank after "newline dash". It may span
            // spaces and lines and ends at the last non-blank before the end of the range.
            return new Regex(@"\n \s* - \s*(?<field19> \S (\S | \s*\S)*)", RegexOptions);
        }

        /// <summary>
        /// Создать регулярное выражения для выполнения поиска.
        /// </summary>
        /// <returns></returns>
        protected override Regex CreateSearchRegex(Settings settings)
        {
            // The search matches only a dash at the start of a line, so the item is found at its
            // leading line break.
            return new Regex(@"(?<field19> \n \s* -)", RegexOptions);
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
            if (Matches.Success && Matches.Groups["field19"].Success)
            {
                return Matches.Groups["field19"].Index;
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
                Group field19 = m.Groups["field19"];

                // If the parse fails, value, start and length are left as they were.
                _value = field19.Value;
                _startIndex = field19.Index;
                _length = field19.Length;
            }
        }

    }
}

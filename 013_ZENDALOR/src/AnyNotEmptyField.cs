/*
 * Finds a field as the longest stretch of text in the given window that starts and ends on a
 * non-whitespace character. Search and parse share one pattern, so the position that search
 * reports is where parsing takes its value. Only the matched text, its index and its length are
 * stored.
 */
using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Класс информационного поля, содержащего любое не пустое значение.
    /// По умолчанию парный разбор строки и разбор шаблона происходит корректно.
    /// </summary>
    [Serializable]
    public class AnyNotEmptyField : Field
    {
        public AnyNotEmptyField() : base() { }
        protected override Regex CreateParseRegex(Settings settings)
        {
            // Every match starts on a non-whitespace character, and each repetition ends on one.
            // Inner spaces and line breaks are kept, while trailing whitespace is dropped, so "
            // ab c  " gives "ab c".
            return new Regex("(?<field> \\S (\\S | \\s*\\S)*)", RegexOptions);
        }
        protected override Regex CreateSearchRegex(Settings settings)
        {
            return CreateParseRegex(settings);
        }
        protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["field"].Success)
                return match.Groups["field"].Index;
            return -1;
        }
        protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            Match match = parseRegex.Match(text, startIndex, length);
            // With no match, the value, index and length from any earlier parse stay as they were.
            if (match.Success)
            {
                Group gField = match.Groups["field"];
                _value = gField.Value;
                _startIndex = gField.Index;
                _length = gField.Length;
            }
        }
    }
}

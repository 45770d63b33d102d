/*
 * Splits other-information text into tagged subfields. Each TagField starts at a tag name followed
 * by '/' and runs up to the next tag name or the end of the range. The regexes are built from
 * TagField.TagTypes. The indexer and GetFields then look subfields up by tag type.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>Прочая информация</summary>
    [Serializable]
    public class Field18Field : Field
    {
        public Field18Field()
        {
        }

        /// <summary>
        /// Returns the TagValue of the first subfield with this tag type, or null when there is
        /// none. GetFields returns every match as a TagField entry, not as a value.
        /// </summary>
        public Field this[TagFieldType tagType]
        {
            get
            {
                var tagField = _subfields.Find(f => f is TagField && (f as TagField).TagType == tagType);
                if (!object.ReferenceEquals(null, tagField))
                {
                    return (tagField as TagField).TagValue;
                }
                return null;
            }
        }

        /// <param name="tagType"></param>
        /// <returns></returns>
        public List<Field> GetFields(TagFieldType tagType)
        {
            return _subfields.FindAll(f => f is TagField && (f as TagField).TagType == tagType);
        }

        /// <summary>
        /// Создать регулярное выражения для выполнения разбора.
        /// </summary>
        /// <returns></returns>
        protected override Regex CreateParseRegex(Settings settings)
        {
            // Each TagTypes entry adds a named group (Item2 as the name, Item3 as the pattern) to
            // one alternation inside tagName, followed by optional whitespace and '/'. Example:
            // entries A/p1 and B/p2 give "(?<tagName> (?<A> p1) | (?<B> p2)) \s* /".
            List<string> ss = new List<string>();
            foreach (Tuple<TagFieldType, string, string, string> v in TagField.TagTypes)
            {
                ss.Add(string.Format("(?<{0}> {1})", v.Item2, v.Item3));
            }
            string str = @"(?<tagName> ";
            for (int i = 0; i < ss.Count; i++)
            {
                str += (i > 0 ? @" | " : @"") + ss[i];
            }
            str += @") \s* /";
            return new Regex(str, RegexOptions);
        }

        /// <summary>
        /// Создать регулярное выражения для выполнения поиска.
        /// </summary>
        /// <returns></returns>
        protected override Regex CreateSearchRegex(Settings settings)
        {
            List<string> ss = new List<string>();
            foreach (Tuple<TagFieldType, string, string, string> v in TagField.TagTypes)
            {
                // The search pattern leaves out the RPU and PAP tag types, so they cannot start a
                // search for this field. The parse pattern still includes them.
                if (v.Item2 != "RPU" && v.Item2 != "PAP")
                {
                    ss.Add(string.Format(@"(?<{0}> {1})", v.Item2, v.Item3));
                }
            }

            bool fromNewLine = false;
            bool dashRequired = false;
            if (!object.ReferenceEquals(null, settings))
            {
                if (settings is SearchFieldBaseSettings)
                {
                    SearchFieldBaseSettings s = settings as SearchFieldBaseSettings;
                    fromNewLine = s.FromNewLine;
                    dashRequired = s.DashRequired;
                }
            }

            // Before the tag, the pattern allows a newline (with FromNewLine), a dash that is
            // optional unless DashRequired is set, and at most one non-letter character.
            string str = (fromNewLine ? @"\n \s* " : "") + @"(- \s*)" + (dashRequired ? "" : "?") + @"[^\p{L}]? (?<tagName> ";
            for (int i = 0; i < ss.Count; i++)
            {
                str += (i > 0 ? @" | " : @"") + ss[i];
            }
            str += @") \s* /";
            return new Regex(str, RegexOptions);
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
            if (Matches.Success && Matches.Groups["tagName"].Success)
            {
                // Returns the start of the tag name, not of any dash or newline before it. Returns
                // -1 when there is no tag.
                return Matches.Groups["tagName"].Index;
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
            int end = startIndex + length;

            int start, i, j;
            TagField field = new TagField();
            // Tags are located with TagField's own search regex, built with null settings.
            Regex searchRegex = field.GetSearchRegex(null);

            Match m = searchRegex.Match(text, startIndex, end - startIndex);
            // If no tag is found in the range, nothing is added and SetBySubfields is not called.
            if (m.Success)
            {
                i = m.Groups["tagName"].Index;
                j = m.Index + m.Length;
                _startIndex = i;
                bool retur = false;
                // In each round the current tag starts at i, and the next tag found after j marks
                // where it ends. The last tag runs to end. Example: "AAA/x BBB/y" gives "AAA/x "
                // and "BBB/y". Text before the first tag name belongs to no subfield.
                while (!retur)
                {
                    field = new TagField();
                    start = i;
                    m = searchRegex.Match(text, j, end - j);
                    if (m.Success)
                    {
                        i = m.Groups["tagName"].Index;
                        j = m.Index + m.Length;
                    }
                    if (!m.Success || i > end)
                    {
                        i = end;
                        retur = true;
                    }
                    field.Parse(null, field.GetParseRegex(null), text, start, i - start);
                    _subfields.Add(field);
                }
                SetBySubfields(false, false, text);
            }
        }

    }
}

/*
 * Splits template text into literal runs and $name$ placeholders, and fills the placeholders from
 * per-name value lists to produce repeated output. GetPatternParts does the splitting, and
 * GetPatternParameters and Generate both work from its parts. Name is serialized as an XML
 * attribute and Text as the element's text content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace BaseCommonLibrary
{
    [Serializable]
    public class Pattern
    {
        private static Regex _findParameterRegex;
        private static RegexOptions _regexOptions;
        static Pattern()
        {
            _regexOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline;
            _regexOptions |= RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace;
            // IgnorePatternWhitespace makes the regex ignore the spaces inside it, so it matches a
            // dollar sign, one or more word characters and a dollar sign; "$user$" yields the name
            // "user".
            _findParameterRegex = new Regex(@"(?<parameter> \$(?<name> \w+)\$)", _regexOptions);
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlText]
        public string Text { get; set; }



        public static List<PatternPart> GetPatternParts(string pattern)
        {
            // i marks where the last consumed match ended, and the text from i up to the next
            // match is a literal. Example: "Hi $a$$b$!" yields "Hi ", parameter a, parameter b,
            // "!". The two adjacent placeholders produce no empty literal, because Index > i is
            // false between them.
            int i = 0;
            var result = new List<PatternPart>();

            // A null pattern makes Regex.Matches throw ArgumentNullException; an empty pattern
            // gives an empty list.
            MatchCollection matches = _findParameterRegex.Matches(pattern);

            for (int j = 0; j < matches.Count; j++)
            {
                if (matches[j].Index > i)
                {
                    result.Add(new PatternPart() { Parameter = false, Text = pattern.Substring(i, matches[j].Index - i) });
                }

                result.Add(new PatternPart() { Parameter = true, Text = matches[j].Groups["name"].Value });
                i = matches[j].Index + matches[j].Length;
            }


            // This emits whatever text follows the last placeholder, or the whole string when
            // there are no placeholders.
            if (pattern.Length > i)
            {
                result.Add(new PatternPart() { Parameter = false, Text = pattern.Substring(i) });
            }

            return result;
        }

        public static List<string> GetPatternParameters(string pattern)
        {
            var parts = GetPatternParts(pattern);
            var result = new List<string>();
            string name;

            foreach (var part in parts)
            {
                if (part.Parameter)
                {
                    name = part.Text;
                    if (string.IsNullOrEmpty(name) == false)
                    {
                        // Keeps names in order of first occurrence and drops repeats using
                        // case-sensitive string equality.
                        if (result.Contains(name) == false)
                        {
                            result.Add(name);
                        }
                    }
                }
            }

            return result;
        }

        public static string Generate(string pattern, IDictionary<string, List<string>> parameters, int count)
        {
            var result = new StringBuilder();
            var parts = GetPatternParts(pattern);

            List<string> parameterValues;

            // The whole pattern is emitted count times, and repetition i takes the i-th value of
            // each list. Example: "$a$;" with a = ["x","y"] and count 2 gives "x;y;". A count of 0
            // or less gives an empty string.
            for (int i = 0; i < count; i++)
            {
                foreach (var part in parts)
                {
                    if (part.Parameter == false)
                    {
                        result.Append(part.Text);
                    }
                    else if (parameters.ContainsKey(part.Text))
                    {
                        //Получим список значений этого параметра
                        parameterValues = parameters[part.Text];

                        // A list that is null or holds fewer than count values contributes nothing
                        // in any repetition.
                        if (object.ReferenceEquals(null, parameterValues) == false && parameterValues.Count >= count)
                        {
                            result.Append(parameterValues[i]);
                        }
                    }
                    else
                    {
                        // Names missing from the dictionary are written back as $name$, so their
                        // placeholders survive.
                        result.Append(string.Format("${0}$", part.Text));
                    }
                }
            }

            return result.ToString();
        }


    }

    [Serializable]
    public class PatternPart
    {
        public bool Parameter { get; set; }

        public string Text { get; set; }
    }
}

/*
 * Splits a block of received text into separate telegrams at start and end markers. Each piece is
 * trimmed, and empty leftovers or pieces made only of an end marker are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZENDALOR
{
    public static class TelegramCutter
    {
        static System.Text.RegularExpressions.Regex _regex;

        static TelegramCutter()
        {
            // IgnorePatternWhitespace removes the unescaped spaces and the CR and LF characters in
            // this literal. The pattern therefore matches the four bare four-letter markers
            // anywhere in the text, case-insensitively.
            _regex = new Regex("\r\nНННН | NNNN | ЗЦЗЦ | ZCZC\r\n",
                RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);
        }

        public static List<string> Cut(string text)
        {
            var telegrams = new List<string>();
            var matches = _regex.Matches(text);
            if (matches.Count > 0)
            {
                var match0 = matches[0];
                for (int i = 1; i < matches.Count; i++)
                {
                    var match1 = matches[i];
                    // A piece after an end marker starts past that marker, while a piece at a
                    // start marker keeps it. For example, "ZCZC A\r\nNNNN\r\nZCZC B" gives "ZCZC
                    // A", an empty piece, then "ZCZC B". StartsWith compares the markers as
                    // written.
                    if (match0.Value.StartsWith("NNNN") ||
                        match0.Value.StartsWith("НННН"))
                        telegrams.Add(text.Substring(match0.Index + match0.Length, match1.Index - (match0.Index + match0.Length)).Trim());
                    else
                        telegrams.Add(text.Substring(match0.Index, match1.Index - match0.Index).Trim());

                    match0 = match1;
                }
                if (match0.Value.StartsWith("NNNN") ||
                    match0.Value.StartsWith("НННН"))
                    telegrams.Add(text.Substring(match0.Index + match0.Length).Trim());
                else
                    telegrams.Add(text.Substring(match0.Index).Trim());
            }
            else
            {
                // With no marker, the whole trimmed text becomes one telegram.
                telegrams.Add(text.Trim());
            }

            var tlgs = new List<string>();
            // Drops pieces of five characters or fewer, such as the empty one in the example, and
            // any piece that still starts with an end marker.
            foreach (var tlg in telegrams)
                if (tlg.Length > 5 &&
                    !tlg.StartsWith("NNNN") &&
                    !tlg.StartsWith("НННН"))
                    tlgs.Add(tlg);

            return tlgs;
        }
    }
}

/*
 * Parses a grid-cell reference: a five-digit number with optional subsector letters, optionally
 * followed by '-' and a second such number. It expands the reference into the matching
 * MeteoGridCell objects from the shared MeteoGridCell.Cells list. The reference must have a comma
 * or whitespace on each side, but the stored span and the SearchField result cover only the
 * reference itself. ParseField clears Cells, then walks each number in the range and each chosen
 * letter, adding every cell whose code it finds.
 */
namespace ZENDALOR
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    [Serializable]
    public class MeteoGridCellsField : Field
    {
        /// <summary>
        /// Created once and reused. ParseField clears this list instead of replacing it, so a
        /// caller that holds the list sees its contents change on the next parse.
        /// </summary>
        private List<MeteoGridCell> _cells = new List<MeteoGridCell>();

        public MeteoGridCellsField()
        {
        }

        public List<MeteoGridCell> Cells
        {
            get
            {
                return this._cells;
            }
        }

        protected override Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {
            // Subsector letters must appear in the order А, Б, В, Г, Д, Е, each at most once. Only
            // the first number's letters are used when the range is expanded.
            string pattern = @"[,\s](?<cells> (?<cells1> (?<number1> \d{5})(?<subsectors1> А? Б? В? Г? Д? Е?))(-(?<cells2> (?<number2> \d{5})(?<subsectors2> А? Б? В? Г? Д? Е?)))?)[,\s]";
            return new Regex(pattern, Field.RegexOptions);
        }

        protected override Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            return this.CreateParseRegex(settings);
        }

        protected override int SearchField(BaseCommonLibrary.Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["cells"].Success)
            {
                return match.Groups["cells"].Index;
            }
            return -1;
        }

        protected override void ParseField(BaseCommonLibrary.Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            this._cells.Clear();
            Match match = parseRegex.Match(text, startIndex, length);
            if (match.Success)
            {
                Group group = match.Groups["cells"];
                Group group2 = match.Groups["number1"];
                Group group3 = match.Groups["subsectors1"];
                Group group4 = match.Groups["number2"];
                Group group5 = match.Groups["subsectors2"];
                base._value = group.Value;
                base._startIndex = group.Index;
                base._length = group.Length;
                int num = -1;
                int.TryParse(group2.Value, out num);
                if (num != -1)
                {
                    // No letters means all six subsectors, so '12345' alone expands to six codes,
                    // 12345[А] through 12345[Е].
                    string str = string.IsNullOrEmpty(group3.Value) ? "АБВГДЕ" : group3.Value;
                    int result = -1;
                    // Without a second number, the range is just the first number.
                    if (!int.TryParse(group4.Value, out result))
                    {
                        result = num;
                    }
                    // The range is inclusive. For example, '12345А-12346' walks 12345 and 12346
                    // with only А and looks up 12345[А] and 12346[А]. If the second number is
                    // smaller than the first, nothing is added.
                    for (int i = num; i <= result; i++)
                    {
                        int index = 0;
                        while (index < str.Length)
                        {
                            // The code is the number padded to five digits followed by the letter
                            // in brackets, for example 00123[Б].
                            string id = string.Format("{0}[{1}]", i.ToString("00000"), str[index]);
                            // Each lookup is a linear scan of the shared list for an exact code
                            // match.
                            MeteoGridCell item = MeteoGridCell.Cells.Find(delegate (MeteoGridCell c) {
                                return c.Code == id;
                            });
                            // A code with no matching cell is skipped, so the result may hold
                            // fewer cells than the range implies.
                            if (!object.ReferenceEquals(null, item))
                            {
                                this._cells.Add(item);
                            }
                            index++;
                        }
                    }
                }
            }
        }
    }
}

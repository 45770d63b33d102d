/*
 * Recognizes a route point name. The pattern depends on the IsGC run setting. Search and parse
 * share it, and ParseField stores the pointName group's text and position.
 */
using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Point name
	/// </summary>
	[Serializable]
	public class PointNameField : Field
	{
		public PointNameField()
		{
		}

		protected override Regex CreateParseRegex(Settings settings)
		{
			// With IsGC set, only two to five letters are accepted.
			if (RunSettings.Settings.IsGC)
			{
				return new Regex("(?<pointName>\\p{L}{2,5})", RegexOptions);
			}
			// Otherwise it accepts two forms. The first is a letter followed by at least one more
			// letter, which may be preceded by a backslash or dot, or by a hyphen plus word
			// characters; examples are "AB", "A.B" and "A-1", and an opening bracket may come
			// before it. The second is three digits and two letters, which a closing bracket may
			// follow.
			return new Regex("(?<pointName>\\(?(\\p{L} ( (\\\\ | \\.)? \\p{L} | -\\w+)+) | (\\d{3} \\p{L}{2})\\)?)", RegexOptions);
		}
		protected override Regex CreateSearchRegex(Settings settings)
		{
			return CreateParseRegex(settings);
		}
		protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["pointName"].Success)
			{
				return match.Groups["pointName"].Index;
			}
			return -1;
		}
		protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			Match match = parseRegex.Match(text, startIndex, length);

			if (match.Success)
			{
				Group groupPointName = match.Groups["pointName"];

				_value = groupPointName.Value;
				_startIndex = groupPointName.Index;
				_length = groupPointName.Length;
			}
		}
	}
}

/*
 * Recognizes a reserved word. The regex is built at run time from the text attached to each
 * ReservedWordType value other than Another. ParseField then finds which enum value's named group
 * matched and records that type with the group's text and position.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Reserved word
	/// </summary>
	[Serializable]
	public class ReservedWordField : Field
	{
		/// <summary>
		/// Keeps its last value when no enum-named group matched.
		/// </summary>
		protected ReservedWordType _type;

		public ReservedWordField()
		{
		}

		public ReservedWordType Type
		{
			get { return _type; }
		}

		protected override Regex CreateParseRegex(Settings settings)
		{
			// Each included attachment is joined with " | ". The closing bracket is appended only
			// after the entry at the last enum index.
			String expression = "(?<reservedWord> ";

			for (int i = 0; i < EnumHandler.GetEnumValues(typeof(ReservedWordType)).Count; i++)
			{
				ReservedWordType resWord = (ReservedWordType)EnumHandler.GetEnumValues(typeof(ReservedWordType))[i];

				if (resWord != ReservedWordType.Another)
				{
					expression += EnumHandler.GetEnumAttachment(EnumHandler.GetEnumValues(typeof(ReservedWordType))[i]) + (i < EnumHandler.GetEnumValues(typeof(ReservedWordType)).Count - 1 ? " | " : ")");
				}
			}

			return new Regex(expression, RegexOptions);
		}
		protected override Regex CreateSearchRegex(Settings settings)
		{
			return CreateParseRegex(settings);
		}
		protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["reservedWord"].Success)
			{
				return match.Groups["reservedWord"].Index;
			}
			return -1;
		}
		protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			Match match = parseRegex.Match(text, startIndex, length);

			if (match.Success)
			{
				Group groupWord;

				foreach (ReservedWordType resWord in EnumHandler.GetEnumValues(typeof(ReservedWordType)))
				{
					// Groups are looked up by each enum value's name, so a word is identified only
					// if its attachment pattern defines a group with that name. The first such
					// value, in enum order, wins.
					if ((groupWord = match.Groups[resWord.ToString()]).Success)
					{
						_type = resWord;
						_value = groupWord.Value;
						_startIndex = groupWord.Index;
						_length = groupWord.Length;

						break;
					}
				}
			}
		}
	}
}

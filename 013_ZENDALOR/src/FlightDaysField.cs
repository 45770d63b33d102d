/*
 * Recognizes a flight-days entry as a run of seven digits. Search and parse share one pattern:
 * SearchField gives the group's start or -1, and ParseField stores the group's text and position.
 */
using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Days of week
	/// </summary>
	[Serializable]
	public class FlightDaysField : Field
	{
		public FlightDaysField()
		{
		}

		protected override Regex CreateParseRegex(Settings settings)
		{
			// Exactly seven digits are captured, so in "12345678" only "1234567" becomes the
			// group.
			return new Regex("(?<flightDays> \\d{7})", RegexOptions);
		}
		protected override Regex CreateSearchRegex(Settings settings)
		{
			return CreateParseRegex(settings);
		}
		protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["flightDays"].Success)
			{
				return match.Groups["flightDays"].Index;
			}
			return -1;
		}
		protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			Match match = parseRegex.Match(text, startIndex, length);

			// When nothing matches, the previous value, start and length are kept.
			if (match.Success)
			{
				Group groupFlightDays = match.Groups["flightDays"];

				_value = groupFlightDays.Value;
				_startIndex = groupFlightDays.Index;
				_length = groupFlightDays.Length;
			}
		}
	}
}

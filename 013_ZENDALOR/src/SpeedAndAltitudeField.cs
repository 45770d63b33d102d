/*
 * Recognizes a speed, an altitude, or a speed followed by an altitude in one token. ParseField
 * records the whole match as the value. It then creates a SpeedField and an AltitudeField over the
 * captured sub-ranges of the same text. Each child reads its own part with its own patterns, and
 * the parent keeps references to both.
 */
using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Speed and altitude
	/// </summary>
	[Serializable]
	public class SpeedAndAltitudeField : Field
	{
		/// <summary>
		/// Either may stay null when that part is absent from the match.
		/// </summary>
		protected SpeedField _speedField;
		protected AltitudeField _altitudeField;

		public SpeedAndAltitudeField()
		{
		}

		#region Properties

		public SpeedField Speed
		{
			get { return _speedField; }
		}
		public AltitudeField Altitude
		{
			get { return _altitudeField; }
		}

		#endregion

		#region Protected member functions

		protected override Regex CreateParseRegex(Settings settings)
		{
			// There are three alternatives, tried in order: speed then optional whitespace then
			// altitude; altitude alone; speed alone. In the combined form a K or N speed takes
			// three or four digits, while speed alone requires four. Altitude is C, S or M with
			// four digits, F or A with three, or an optional code before a flight-rules word. For
			// example, "N0450F350" splits into speed N0450 and altitude F350.
			return new Regex("(?<speedAndAltitude> (?<speed> ((?<speedCode> (К|K|N|Н)) (?<speedValue> \\d{3,4}))|((?<speedCode> (М|M)) (?<speedValue> \\d{3})))\\s*(?<altitude> ((?<altitudeCode> (С|C|S|М|M))(?<altitudeValue> \\d{4}))|((?<altitudeCode> (F|Ф|А|A))(?<altitudeValue> \\d{3}))|((?<altitudeCode> (С|C|S|F|Ф|М|M|А|A))?(?<altitudeValue> П(В|B|П)П | IFR | VFR)))|(?<altitude> ((?<altitudeCode> (С|C|S|М|M))(?<altitudeValue> \\d{4}))|((?<altitudeCode> (F|Ф|А|A))(?<altitudeValue> \\d{3}))|((?<altitudeCode> (С|C|S|F|Ф|М|M|А|A))?(?<altitudeValue> П(В|B|П)П | IFR | VFR)))|(?<speed>((?<speedCode> (К|K|N|Н)) (?<speedValue> \\d{4}))|((?<speedCode> (М|M)) (?<speedValue> \\d{3}))))", RegexOptions);
		}
		protected override Regex CreateSearchRegex(Settings settings)
		{
			return CreateParseRegex(settings);
		}
		protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["speedAndAltitude"].Success)
			{
				return match.Groups["speedAndAltitude"].Index;
			}
			return -1;
		}
		protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			// Cleared so that a missing part reads as null instead of a value from an earlier
			// parse.
			_speedField = null;
			_altitudeField = null;
			Match match = parseRegex.Match(text, startIndex, length);

			if (match.Success)
			{
				Group groupSpeedAndAltitude = match.Groups["speedAndAltitude"];
				Group groupSpeed = match.Groups["speed"];
				Group groupAltitude = match.Groups["altitude"];

				_value = groupSpeedAndAltitude.Value;
				_startIndex = groupSpeedAndAltitude.Index;
				_length = groupSpeedAndAltitude.Length;

				if (groupSpeed.Success)
				{
					// Only the range is passed on; the child parses the speed from the text
					// itself.
					_subfields.Add(_speedField = Field.Create<SpeedField>(null, text, groupSpeed.Index, groupSpeed.Length));
				}
				if (groupAltitude.Success)
				{
					_subfields.Add(_altitudeField = Field.Create<AltitudeField>(null, text, groupAltitude.Index, groupAltitude.Length));
				}
			}
		}

		#endregion
	}
}

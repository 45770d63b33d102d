/*
 * Parses a speed token and converts its number to km/h. A code of K or N takes three or four
 * digits, and a code of M takes three. K values are kept as written, N values are multiplied by
 * 1.852, and M values by 11.3. A K or N speed with three digits adds a warning diagnostic but
 * still produces a value.
 */
using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Speed
	/// </summary>
	[Serializable]
	public class SpeedField : Field
	{
		/// <summary>
		/// 0 when no match was made.
		/// </summary>
		protected double _speed;

		public SpeedField()
		{
		}

		#region Properties

		public double Speed
		{
			get { return _speed; }
		}

		#endregion

		#region Protected member functions

		protected override Regex CreateParseRegex(Settings settings)
		{
			return new Regex("(?<speed> ((?<speedCode> (К|K|N|Н)) (?<speedValue> \\d{3,4}))|((?<speedCode> (М|M)) (?<speedValue> \\d{3})))", RegexOptions);
		}
		protected override Regex CreateSearchRegex(Settings settings)
		{
			return CreateParseRegex(settings);
		}
		protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["speed"].Success)
			{
				return match.Groups["speed"].Index;
			}
			return -1;
		}
		protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			_speed = 0;

			Match match = parseRegex.Match(text, startIndex, length);

			if (match.Success)
			{
				Group groupSpeed = match.Groups["speed"];
				Group groupSpeedCode = match.Groups["speedCode"];
				Group groupSpeedValue = match.Groups["speedValue"];

				_value = groupSpeed.Value;
				_startIndex = groupSpeed.Index;
				_length = groupSpeed.Length;

				// For example, "K450" passes the pattern but adds an IncorrectSpeed warning.
				// Parsing continues after it.
				if ("КKNН".Contains(groupSpeedCode.Value) && groupSpeedValue.Length == 3)
				{
					AddDiagnostic(new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.IncorrectSpeed, this));
				}

				// скорость в узлах переводится в километры в час: 1 узел = 1,852 км./ч.
				_speed = Double.Parse(groupSpeedValue.Value);
				// N0450 gives 450 × 1.852 = 833.4. A K speed skips both branches and stays as
				// written.
				if ("НN".Contains(groupSpeedCode.Value))
				{
					_speed *= 1.852;
				}
				// скорость по числу Маха: 0.78 М = 880 км./ч.
				else if ("MМ".Contains(groupSpeedCode.Value))
				{
					// The three digits are hundredths of Mach, so M078 gives 78 × 11.3 = 881.4.
					_speed *= 11.3;
				}
			}
		}

		#endregion
	}
}

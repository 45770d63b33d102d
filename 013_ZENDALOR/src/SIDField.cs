/*
 * Recognizes a SID written as a point name of two to five letters, then one or two digits and an
 * optional letter. ParseField stores the whole token and adds two child fields, PointName and
 * Addition, made from the two groups. The search and parse patterns differ only in the trailing
 * whitespace the search pattern requires.
 */
using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// SID
	/// </summary>
	[Serializable]
	public class SIDField : Field
	{
		/// <summary>
		/// Both stay null until a successful ParseField, and both are also held in _subfields.
		/// </summary>
		protected Field _pointNameField;
		protected Field _additionField;

		public SIDField()
		{
		}

		public Field PointName
		{
			get { return _pointNameField; }
		}
		public Field Addition
		{
			get { return _additionField; }
		}

		protected override Regex CreateParseRegex(Settings settings)
		{
			// Regex defines not required terminal space suffix
			return new Regex("(?<sid> (?<pointName>\\p{L}{2,5})(?<sidAddition>\\d{1,2} \\p{L}{0,1}))", RegexOptions);
		}
		protected override Regex CreateSearchRegex(Settings settings)
		{
			// Regex defines required terminal space suffix in order to exclude false recognition in long
			// sequence with several sids divided by spaces
			return new Regex("(?<sid> (?<pointName>\\p{L}{2,5})(?<sidAddition>\\d{1,2} \\p{L}{0,1})) \\s+", RegexOptions);
		}
		/// <summary>
		/// The reported start is that of the sid group, so the whitespace required after it is not
		/// part of the position.
		/// </summary>
		protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["sid"].Success)
			{
				return match.Groups["sid"].Index;
			}
			return -1;
		}
		protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			// Cleared so that a failed match does not leave children from an earlier parse.
			_pointNameField = null;
			_additionField = null;

			Match match = parseRegex.Match(text, startIndex, length);

			if (match.Success)
			{
				Group groupSid = match.Groups["sid"];
				Group groupPointName = match.Groups["pointName"];
				Group groupSIDAddition = match.Groups["sidAddition"];

				_value = groupSid.Value;
				_startIndex = groupSid.Index;
				_length = groupSid.Length;

				// For "XYZ12B", PointName is "XYZ" and Addition is "12B".
				_subfields.Add(_pointNameField = Field.Create(groupPointName, FieldType.PointName));
				_subfields.Add(_additionField = Field.Create(groupSIDAddition, FieldType.SIDAddition));
			}
		}
	}
}

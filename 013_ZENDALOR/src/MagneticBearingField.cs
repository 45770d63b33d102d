/*
 * Recognizes a magnetic bearing made of a bearing point, an angle, a distance and an optional K
 * marker, all in one regex. Search and parse use the same pattern. ParseField stores the whole
 * match as this field's value. It then adds one child field per captured part to the subfields and
 * keeps references to them. The four properties expose those children.
 */
using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Magnetic bearing
	/// </summary>
	[Serializable]
	public class MagneticBearingField : Field
	{
		/// <summary>
		/// These point at children also held in _subfields. They stay null until a successful
		/// ParseField.
		/// </summary>
		protected Field _bearingPointField;
		protected Field _angleField;
		protected Field _distanceField;
		protected Field _kField;

		public MagneticBearingField()
		{
		}

		public Field BearingPoint
		{
			get { return _bearingPointField; }
		}
		public Field Angle
		{
			get { return _angleField; }
		}
		public Field Distance
		{
			get { return _distanceField; }
		}
		public Field K
		{
			get { return _kField; }
		}

		protected override Regex CreateParseRegex(Settings settings)
		{
			// The pattern reads two or three letters, then three digits for the angle, then three
			// digits for the distance. It ends with an optional K, written as either the Cyrillic
			// or the Latin letter.
			return new Regex("(?<magneticBearing> (?<bearingPoint> \\p{L}{2,3}) (?<angle> \\d{3}) (?<distance> \\d{3})(?<k> (К|K))? )", RegexOptions);
		}
		protected override Regex CreateSearchRegex(Settings settings)
		{
			return CreateParseRegex(settings);
		}
		protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["magneticBearing"].Success)
			{
				return match.Groups["magneticBearing"].Index;
			}
			return -1;
		}
		protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			// The references are cleared first, so a failed match leaves the properties null
			// rather than pointing at an earlier parse.
			_bearingPointField = null;
			_angleField = null;
			_distanceField = null;
			_kField = null;

			Match match = parseRegex.Match(text, startIndex, length);

			if (match.Success)
			{
				Group groupMagneticBearing = match.Groups["magneticBearing"];
				Group groupBearingPoint = match.Groups["bearingPoint"];
				Group groupAngle = match.Groups["angle"];
				Group groupDistance = match.Groups["distance"];
				Group groupK = match.Groups["k"];

				_value = groupMagneticBearing.Value;
				_startIndex = groupMagneticBearing.Index;
				_length = groupMagneticBearing.Length;

				// Each child is built from its own regex group, so it carries that group's text
				// and position inside the original text.
				_subfields.Add(_bearingPointField = Field.Create(groupBearingPoint, FieldType.BearingPoint));
				_subfields.Add(_angleField = Field.Create(groupAngle, FieldType.Angle));
				_subfields.Add(_distanceField = Field.Create(groupDistance, FieldType.Distance));

				// The K child is created only when the marker was captured. Otherwise K stays null
				// and the subfields hold three entries.
				if (groupK.Success)
				{
					_subfields.Add(_kField = Field.Create(groupK, FieldType.K));
				}
			}
		}
	}
}

/*
 * Parses a NOTAM header: an identifier made of series, four-digit number, two-digit year and
 * optional addition, then the NOTAM keyword with a type letter, then an optional second identifier
 * of the same shape. ParseField takes the whole header as the value. It copies the captured parts
 * into the string and date fields, turns the two-digit years into January 1 dates, and maps the
 * type letter from either alphabet onto NotamType. A part that was not captured leaves its field
 * as it was.
 */
using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// NOTAM header
	/// </summary>
	[Serializable]
	public class NotamHeaderField : Field
	{
		/// <summary>
		/// The id holds the full identifier, including the optional addition.
		/// </summary>
		protected string _id;
		protected string _series;
		protected string _number;
		/// <summary>
		/// Only the year is meaningful; the date is always January 1 of it.
		/// </summary>
		protected DateTime _year;
		protected NotamType _notamType;
		/// <summary>
		/// The Another* fields come from the optional identifier after the type letter and mirror
		/// the first set.
		/// </summary>
		protected string _anotherId;
		protected string _anotherSeries;
		protected string _anotherNumber;
		protected DateTime _anotherYear;

		public NotamHeaderField()
		{
		}

		#region Proeprties

		public string Id
		{
			get { return _id; }
		}
		public string Series
		{
			get { return _series; }
		}
		public string Number
		{
			get { return _number; }
		}
		public DateTime Year
		{
			get { return _year; }
		}
		public NotamType NotamType
		{
			get { return _notamType; }
		}
		public string AnotherId
		{
			get { return _anotherId; }
		}
		public string AnotherSeries
		{
			get { return _anotherSeries; }
		}
		public string AnotherNumber
		{
			get { return _anotherNumber; }
		}
		public DateTime AnotherYear
		{
			get { return _anotherYear; }
		}

		#endregion

		#region Protected member functions

		protected override Regex CreateParseRegex(Settings settings)
		{
			// The keyword and type letter are accepted in Latin or Cyrillic letters.
			return new Regex("(?<header> (?<id> (?<series> \\w) (?<number> \\d{4}) / (?<year> \\d{2}) (?<addition> \\w \\d{2})?)\\s+ ((НОТАМ | NOTAM) (?<notamType>(N|Н|R|Р|C|Ц))) (\\s+ (?<id2> (?<series2> \\w) (?<number2> \\d{4}) / (?<year2> \\d{2}) (?<addition2> \\w \\d{2})?))?)", RegexOptions);
		}
		protected override Regex CreateSearchRegex(Settings settings)
		{
			// This differs from the parse pattern only in allowing an opening bracket and
			// whitespace before the identifier. Because the header group includes them,
			// SearchField can report the bracket's position as the start.
			return new Regex("(?<header> \\(? \\s* (?<id> (?<series> \\w) (?<number> \\d{4}) / (?<year> \\d{2}) (?<addition> \\w \\d{2})?)\\s+ ((НОТАМ | NOTAM) (?<notamType>(N|Н|R|Р|C|Ц))) (\\s+ (?<id2> (?<series2> \\w) (?<number2> \\d{4}) / (?<year2> \\d{2}) (?<addition2> \\w \\d{2})?))?)", RegexOptions);
		}
		protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["header"].Success)
			{
				return match.Groups["header"].Index;
			}
			return -1;
		}
		protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			Match match = parseRegex.Match(text, startIndex, length);

			if (match.Success)
			{
				Group groupHeader = match.Groups["header"];
				Group groupId = match.Groups["id"];
				Group groupSeries = match.Groups["series"];
				Group groupNumber = match.Groups["number"];
				Group groupYear = match.Groups["year"];
				Group groupNotamType = match.Groups["notamType"];
				Group groupId2 = match.Groups["id2"];
				Group groupSeries2 = match.Groups["series2"];
				Group groupNumber2 = match.Groups["number2"];
				Group groupYear2 = match.Groups["year2"];

				_value = groupHeader.Value;
				_startIndex = groupHeader.Index;
				_length = groupHeader.Length;

				if (groupId.Success && groupId.Length > 0)
				{
					_id = groupId.Value;
				}

				if (groupSeries.Success && groupSeries.Length > 0)
				{
					_series = groupSeries.Value;
				}

				if (groupNumber.Success && groupNumber.Length > 0)
				{
					_number = groupNumber.Value;
				}

				if (groupYear.Success && groupYear.Length > 0)
				{
					// Two digits can never reach 2000, so 2000 is always added: "07" gives 2007
					// and "99" gives 2099.
					int year = int.Parse(groupYear.Value);
					if (year < 2000)
					{
						year += 2000;
					}
					_year = new DateTime(year, 1, 1);
				}

				if (groupNotamType.Success && groupNotamType.Length > 0)
				{
					// Each type is recognized by its Latin or Cyrillic letter. Both spellings map
					// to the same NotamType value.
					char notamType = groupNotamType.Value[0];
					// Новый
					if (notamType == 'N' || notamType == 'Н')
					{
						_notamType = NotamType.N;
					}
					// Изменение
					else if (notamType == 'R' || notamType == 'Р')
					{
						_notamType = NotamType.R;
					}
					// Аннуляция
					else if (notamType == 'C' || notamType == 'Ц')
					{
						_notamType = NotamType.C;
					}
				}

				if (groupId2.Success && groupId2.Length > 0)
				{
					_anotherId = groupId2.Value;
				}
				if (groupSeries2.Success && groupSeries2.Length > 0)
				{
					_anotherSeries = groupSeries2.Value;
				}
				if (groupNumber2.Success && groupNumber2.Length > 0)
				{
					_anotherNumber = groupNumber2.Value;
				}
				// The second year is converted the same way as the first.
				if (groupYear2.Success && groupYear2.Length > 0)
				{
					int year = int.Parse(groupYear2.Value);
					if (year < 2000)
					{
						year += 2000;
					}
					_anotherYear = new DateTime(year, 1, 1);
				}
			}
		}

		#endregion
	}
}

/*
 * Splits message text into typed fields and subfields using regular expressions, and provides two
 * settings classes that tune that parsing. Each field class builds a parse regex and a search
 * regex, sometimes shaped by the Settings passed in. SearchField returns the index of the class's
 * outer named group inside the window that starts at startIndex and runs for length characters, or
 * -1 if there is none. ParseField runs the parse regex over the same window and copies the outer
 * group's value, start and length into the base state. It then adds one subfield per inner group
 * that matched and keeps a typed reference to each one for the read-only properties. Settings of
 * another type, or null, leave every option at its local default.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Parses a slash-delimited block that holds a depth item, a range item, or both, each split
	/// into its name and its digits.
	/// </summary>
	[Serializable]
	public class DepthRangeField : Field
	{
		#region Поля

		/// <summary>
		/// Stays null when the block has no depth item; _rangeField behaves the same way for the
		/// range item.
		/// </summary>
		protected Field _depthField;
		protected Field _rangeField;

		#endregion

		#region Конструкторы

		public DepthRangeField()
		{
		}

		#endregion

		#region Свойства

		public Field Depth
		{
			get { return _depthField; }
		}

		public Field Range
		{
			get { return _rangeField; }
		}

		#endregion

		protected override Regex CreateParseRegex(Settings settings)
		{
			// The first alternative needs both items in the order depth then range. The other two
			// alternatives take either item alone. Because the combined form is tried first, a
			// block holding both items yields both subfields rather than stopping after the depth
			// item.
			return new Regex(@"(?<depthAndRange>/((?<depth>(?<depthName> ГЛУБ)(?<depthValue> \d{1,2}))/(?<range>(?<rangeName> ДИАП)(?<rangeValue> \d{1,3}))|(?<depth>(?<depthName> ГЛУБ)(?<depthValue> \d{1,2}))|(?<range>(?<rangeName> ДИАП)(?<rangeValue> \d{1,3})))/)", RegexOptions);
		}

		protected override Regex CreateSearchRegex(Settings settings)
		{
			// Search reuses the parse pattern, so anything search finds can also be parsed with
			// the same window.
			return CreateParseRegex(settings);
		}

		protected override int SearchField(Settings settings, Regex searchRegex, string text, Int32 startIndex, Int32 length)
		{
			// The match is limited to the window, but Group.Index is still measured from the start
			// of the whole text.
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["depthAndRange"].Success)
			{
				return match.Groups["depthAndRange"].Index;
			}
			return -1;
		}

		protected override void ParseField(Settings settings, Regex parseRegex, string text, Int32 startIndex, Int32 length)
		{
			// Clearing first means a failed match, or a block without one of the items, leaves
			// that property null instead of holding a subfield from an earlier parse.
			_depthField = null;
			_rangeField = null;

			Match match = parseRegex.Match(text, startIndex, length);
			if (match.Success)
			{
				Group depthAndRange = match.Groups["depthAndRange"];
				Group depth = match.Groups["depth"];
				Group depthName = match.Groups["depthName"];
				Group depthValue = match.Groups["depthValue"];
				Group range = match.Groups["range"];
				Group rangeName = match.Groups["rangeName"];
				Group rangeValue = match.Groups["rangeValue"];

				// The outer group includes the surrounding slashes, so the field's span covers its
				// delimiters.
				_value = depthAndRange.Value;
				_startIndex = depthAndRange.Index;
				_length = depthAndRange.Length;

				if (depth.Success)
				{
					// Each item becomes a subfield of this field with its own name and value
					// children, so the digits sit two levels down from here.
					_subfields.Add(_depthField = Create(depth, FieldType.Depth));
					_depthField.Subfields.Add(Create(depthName, FieldType.DepthName));
					_depthField.Subfields.Add(Create(depthValue, FieldType.DepthValue));
				}

				if (range.Success)
				{
					_subfields.Add(_rangeField = Create(range, FieldType.Range));
					_rangeField.Subfields.Add(Create(rangeName, FieldType.RangeName));
					_rangeField.Subfields.Add(Create(rangeValue, FieldType.RangeValue));
				}
			}
		}
	}

	/// <summary>
	/// Parses a point name of 2 to 5 letters, optionally followed by a four-digit time, with an
	/// optional slash between them.
	/// </summary>
	[Serializable]
	public class EETValueField : Field
	{
		#region Поля

		protected Field _pointNameField;
		protected TimeField _timeField;

		#endregion

		#region Конструкторы

		public EETValueField()
		{
		}

		#endregion

		#region Свойства

		public Field PointName
		{
			get { return _pointNameField; }
		}

		public TimeField Time
		{
			get { return _timeField; }
		}

		#endregion

		protected override Regex CreateParseRegex(Settings settings)
		{
			// When no time follows, the optional tail is skipped and the field is only the point
			// name.
			return new Regex(@"(?<eet>(?<departure> \p{L}{2,5})(\s* /? \s* (?<time> \d{4}))?)", RegexOptions);
		}

		protected override Regex CreateSearchRegex(Settings settings)
		{
			return CreateParseRegex(settings);
		}

		protected override int SearchField(Settings settings, Regex searchRegex, string text, Int32 startIndex, Int32 length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["eet"].Success)
			{
				return match.Groups["eet"].Index;
			}
			return -1;
		}

		protected override void ParseField(Settings settings, Regex parseRegex, string text, Int32 startIndex, Int32 length)
		{
			Match match = parseRegex.Match(text, startIndex, length);
			if (match.Success)
			{
				Group eet = match.Groups["eet"];
				Group departure = match.Groups["departure"];
				Group time = match.Groups["time"];

				_value = eet.Value;
				_startIndex = eet.Index;
				_length = eet.Length;

				_subfields.Add(_pointNameField = Create(departure, FieldType.PointName));
				if (time.Success)
				{
					// The time is built from the digits' own span, so TimeField applies its own
					// parsing to exactly those four characters.
					_subfields.Add(_timeField = Create<TimeField>(null, text, time.Index, time.Length));
				}
			}
		}
	}

	/// <summary>
	/// Holds a nested Telegram assigned from outside; this class declares no regex or parsing of
	/// its own.
	/// </summary>
	public class SubTelegramField : Field
	{
		private Telegram _telegram;

		public Telegram Telegram
		{
			get { return _telegram; }
			set { _telegram = value; }
		}

		public SubTelegramField()
		{
		}
	}

	/// <summary>
	/// Parses a flight number of 2 to 7 word characters, optionally followed by a slash and a part
	/// that holds a letter mode and/or up to four digits of code.
	/// </summary>
	[Serializable]
	public class Field07Field : Field
	{
		#region Поля

		protected Field _flightNumberField;
		protected Field _vrlField;
		protected Field _vrlModeField;
		protected Field _vrlCodeField;

		#endregion

		#region Конструкторы

		public Field07Field()
		{
		}

		#endregion

		#region Свойства

		public Field FlightNumber
		{
			get { return _flightNumberField; }
		}

		public Field VrlField
		{
			get { return _vrlField; }
		}

		public Field VrlModeField
		{
			get { return _vrlModeField; }
		}

		public Field VrlCodeField
		{
			get { return _vrlCodeField; }
		}

		#endregion

		protected override Regex CreateParseRegex(Settings settings)
		{
			// One alternative requires the letter and the other requires the digits, so when vrl
			// matches it is never empty. Both alternatives reuse the names mode and code, and
			// whichever alternative matched fills them.
			return new Regex(@"(?<field7>(?<flightNumber> \w{2,7})( / (?<vrl>(?<mode> \p{L})(?<code> \d{1,4})? | (?<mode> \p{L})?(?<code> \d{1,4})))?)", RegexOptions);
		}

		protected override Regex CreateSearchRegex(Settings settings)
		{
			return CreateParseRegex(settings);
		}

		protected override int SearchField(Settings settings, Regex searchRegex, string text, Int32 startIndex, Int32 length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["field7"].Success)
			{
				return match.Groups["field7"].Index;
			}
			return -1;
		}

		protected override void ParseField(Settings settings, Regex parseRegex, string text, Int32 startIndex, Int32 length)
		{
			_flightNumberField = null;
			_vrlField = null;
			_vrlModeField = null;
			_vrlCodeField = null;

			Match match = parseRegex.Match(text, startIndex, length);
			if (match.Success)
			{
				Group field7 = match.Groups["field7"];
				Group flightNumber = match.Groups["flightNumber"];
				Group vrl = match.Groups["vrl"];
				Group vrlMode = match.Groups["mode"];
				Group vrlCode = match.Groups["code"];

				_value = field7.Value;
				_startIndex = field7.Index;
				_length = field7.Length;

				_subfields.Add(_flightNumberField = Create(flightNumber, FieldType.FlightNumber));
				if (vrl.Success)
				{
					_subfields.Add(_vrlField = Create(vrl, FieldType.VRL));
				}
				// mode and code can only match inside vrl, so _vrlField is already set whenever
				// either of these branches runs.
				if (vrlMode.Success)
				{
					_vrlField.Subfields.Add(_vrlModeField = Create(vrlMode, FieldType.VrlMode));
				}
				if (vrlCode.Success)
				{
					_vrlField.Subfields.Add(_vrlCodeField = Create(vrlCode, FieldType.VrlCode));
				}

				// Each direct subfield gets this field as its owner.
				for (int i = 0; i < _subfields.Count; i++)
				{
					_subfields[i].Owner = this;
				}
				// The mode and code subfields also point to this field as owner, not to the VRL
				// subfield that holds them.
				if (!ReferenceEquals(null, _vrlField))
				{
					for (int i = 0; i < _vrlField.Subfields.Count; i++)
					{
						_vrlField.Subfields[i].Owner = this;
					}
				}
			}
		}
	}

	/// <summary>
	/// Parses two single letters for flight rules and flight type, optionally separated by a slash.
	/// </summary>
	[Serializable]
	public class Field08Field : Field
	{
		#region Поля

		protected Field _flightRulesField;
		protected Field _flightTypeField;

		#endregion

		#region Конструкторы

		public Field08Field()
		{
		}

		#endregion

		#region Свойства

		public Field FlightRules
		{
			get { return _flightRulesField; }
		}

		public Field FlightType
		{
			get { return _flightTypeField; }
		}

		#endregion

		protected override Regex CreateParseRegex(Settings settings)
		{
			return new Regex(@"(?<field8>(?<flightRules> \p{L})\s* /? \s*(?<flightType> \p{L}))", RegexOptions);
		}

		protected override Regex CreateSearchRegex(Settings settings)
		{
			// Search requires a leading dash and a following dash or whitespace, so it only finds
			// the pair as a standalone dash-delimited item. Parse drops these delimiters because
			// it runs on the window that search located.
			return new Regex(@"- \s* (?<field8>(?<flightRules> \p{L})\s* /? \s*(?<flightType> \p{L})) (- | \s)", RegexOptions);
		}

		protected override int SearchField(Settings settings, Regex searchRegex, string text, Int32 startIndex, Int32 length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["field8"].Success)
			{
				// The index returned is that of the inner group, which is after the dash and any
				// spaces.
				return match.Groups["field8"].Index;
			}
			return -1;
		}

		protected override void ParseField(Settings settings, Regex parseRegex, string text, Int32 startIndex, Int32 length)
		{
			_flightRulesField = null;
			_flightTypeField = null;

			Match match = parseRegex.Match(text, startIndex, length);
			if (match.Success)
			{
				Group field8 = match.Groups["field8"];
				Group flightRules = match.Groups["flightRules"];
				Group flightType = match.Groups["flightType"];

				_value = field8.Value;
				_startIndex = field8.Index;
				_length = field8.Length;

				_subfields.Add(_flightRulesField = Create(flightRules, FieldType.FlightRules));
				_subfields.Add(_flightTypeField = Create(flightType, FieldType.FlightType));
			}
		}
	}

	/// <summary>
	/// Parses an optional aircraft count of 1 to 2 digits, an aircraft type, and an optional slash
	/// followed by a one-letter turbulence category. It also checks that category and can collect
	/// further count/type entries on the same line.
	/// </summary>
	[Serializable]
	public class FlightCountTypeCategoryField : Field
	{
		#region Поля

		protected Field _flightsCountField;
		protected Field _aircraftTypeField;
		protected Field _turbulenceCategoryField;

		#endregion

		#region Конструкторы

		public FlightCountTypeCategoryField()
		{
		}

		#endregion

		#region Свойства

		public Field FlightsCount
		{
			get { return _flightsCountField; }
		}

		public Field AircraftType
		{
			get { return _aircraftTypeField; }
		}

		public Field TurbulenceCategory
		{
			get { return _turbulenceCategoryField; }
		}

		#endregion

		protected override Regex CreateParseRegex(Settings settings)
		{
			// The type is one or more letters, then either a dash with digits or plain digits,
			// then optional letters. Because of this, a category letter written without a slash is
			// absorbed into the end of the type.
			return new Regex(@"(?<flightCountTypeCategory>((?<flightsCount> \d{1,2})\s*)?(?<aircraftType> \p{L}+ (-\d+ | \d*) \p{L}*)(\s* / \s*(?<turbulenceCategory> \p{L}))?)", RegexOptions);
		}

		protected override Regex CreateSearchRegex(Settings settings)
		{
			return CreateParseRegex(settings);
		}

		protected override int SearchField(Settings settings, Regex searchRegex, string text, Int32 startIndex, Int32 length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["flightCountTypeCategory"].Success)
			{
				return match.Groups["flightCountTypeCategory"].Index;
			}
			return -1;
		}

		protected override void ParseField(Settings settings, Regex parseRegex, string text, Int32 startIndex, Int32 length)
		{
			// Extra entries are collected only when a Field09ParseSettings with AllowMultipleTypes
			// set is passed in.
			bool allowMultipleTypes = false;
			Field09ParseSettings field09Settings = settings as Field09ParseSettings;
			if (!ReferenceEquals(null, field09Settings))
				allowMultipleTypes = field09Settings.AllowMultipleTypes;

			_flightsCountField = null;
			_aircraftTypeField = null;
			_turbulenceCategoryField = null;

			Match match = parseRegex.Match(text, startIndex, length);
			if (match.Success)
			{
				Group flightCountTypeCategory = match.Groups["flightCountTypeCategory"];
				Group flightsCount = match.Groups["flightsCount"];
				Group aircraftType = match.Groups["aircraftType"];
				Group turbulenceCategory = match.Groups["turbulenceCategory"];

				_value = flightCountTypeCategory.Value;
				_startIndex = flightCountTypeCategory.Index;
				_length = flightCountTypeCategory.Length;

				if (flightsCount.Success)
				{
					_subfields.Add(_flightsCountField = Create(flightsCount, FieldType.FlightsCount));
				}
				_subfields.Add(_aircraftTypeField = Create(aircraftType, FieldType.AircraftType));
				if (turbulenceCategory.Success)
				{
					_subfields.Add(_turbulenceCategoryField = Create(turbulenceCategory, FieldType.TurbulenceCategory));

					// The category is checked against a fixed set of letters. An unknown letter
					// only adds a warning; the subfield is still kept.
					if (!"ХНММЛL".Contains(_turbulenceCategoryField.Value))
						_turbulenceCategoryField.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.Other, null, "Некорректное обозначение категории турбулентности. Разрешенные обозначения: Х(Н), М(М), Л(L)"));
				}
				else
				{
					string type = _aircraftTypeField.Value;
					// The type always starts with a letter, so it is never empty and taking its
					// last character is safe.
					if ("ХНММЛL".Contains(type[type.Length - 1].ToString()))//Не указан разделитель, но указана категория турбулентности.
					{
						AircraftType ai = ZENDALOR.AircraftType.FindType(type, " ");
						string newType = type.Substring(0, type.Length - 1);
						AircraftType nai = ZENDALOR.AircraftType.FindType(newType, " ");
						bool ch = ReferenceEquals(null, ai);
						bool nch = ReferenceEquals(null, nai);
						// The hint is given only when the full text is not a known type but the
						// text without its last letter is. For example, if a type ends in М and
						// only the part before it is known, the hint shows that part followed by
						// /М.
						if (ch && !nch)
						{
							_aircraftTypeField.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.Other, null, String.Format("Возможно имелось в виду: {0}", type.Insert(type.Length - 1, "/"))));
						}
					}
				}
			}

			if (allowMultipleTypes)//Поиск "дополнительных воздушных судов".
			{
				// The scan starts right after this field and stops at the first newline inside the
				// window, so extra entries are looked for only on the rest of the current line.
				int index = End;
				int end = startIndex + length;
				end = text.IndexOf("\n", index, end - index);
				// Without a newline, the method returns before SetBySubfields, so the field keeps
				// the span of its first entry.
				if (end == -1) return; //У определения АТ нет конца - выходим.
				// Each pass looks for another entry between index and the line end. It parses that
				// entry as a Field09Field and then moves index past it.
				while (Find<FlightCountTypeCategoryField>(settings, text, index, end - index) != -1)
				{
					Field09Field field = Create<Field09Field>(null, text, index, end - index);
					_subfields.Add(field);
					index = field.End;
				}
				// Recomputes this field's span from its subfields, so it covers the extra entries
				// as well.
				SetBySubfields(true, false, text);
			}
		}
	}

	/// <summary>
	/// Parses like its base class. It is the type that the multiple-types scan creates for each
	/// extra entry.
	/// </summary>
	[Serializable]
	public class Field09Field : FlightCountTypeCategoryField
	{
		public Field09Field()
		{
		}
	}

	/// <summary>
	/// Settings for count/type/category parsing. Its one option turns on the scan for extra
	/// entries.
	/// </summary>
	[Serializable]
	public class Field09ParseSettings : SearchFieldBaseSettings
	{
		#region Поля

		private bool _allowMultipleTypes;

		#endregion

		#region Конструкторы/Деструкторы

		public Field09ParseSettings()
		{
			// Adds the property name to the base list, next to the names that the base class
			// registers.
			_properties.Add("AllowMultipleTypes");
		}

		#endregion

		#region Свойства

		/// <summary>
		/// Если true - то после считывания типа и/или кол-ва ВС будет осуществлен поиск "дополнительных типов" - Если до конца поля (телеграммы) идет <numberOfAircraft> <aircraftType> - свой для каждого типа (perhaps followed by solidus /)).
		/// </summary>
		public bool AllowMultipleTypes
		{
			get { return _allowMultipleTypes; }
			set { _allowMultipleTypes = value; }
		}

		#endregion
	}

	/// <summary>
	/// Parses an equipment code that starts with a letter, optionally followed by a slash and a
	/// second code of the same form.
	/// </summary>
	[Serializable]
	public class Field10Field : Field
	{
		#region Поля

		protected Field _equipmentField;
		protected Field _vrlEquipmentField;

		#endregion

		#region Конструкторы

		public Field10Field()
		{
		}

		#endregion

		#region Свойства

		public Field Equipment
		{
			get { return _equipmentField; }
		}

		public Field VRLEquipment
		{
			get { return _vrlEquipmentField; }
		}

		#endregion

		protected override Regex CreateParseRegex(Settings settings)
		{
			return new Regex(@"(?<field10>(?<equipment> \p{L} (\d | \p{L})* )( / (?<vrlEquipment> \p{L} (\d | \p{L})*))?)", RegexOptions);
		}

		protected override Regex CreateSearchRegex(Settings settings)
		{
			// In search the slash is optional, and the item must sit between a dash and a
			// following dash or whitespace.
			return new Regex(@"- \s* (?<field10>(?<equipment> \p{L} (\d | \p{L})*) /?(?<vrlEquipment> \p{L} (\d | \p{L})*)?) (- | \s)", RegexOptions);
		}

		protected override int SearchField(Settings settings, Regex searchRegex, string text, Int32 startIndex, Int32 length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["field10"].Success)
			{
				return match.Groups["field10"].Index;
			}
			return -1;
		}

		protected override void ParseField(Settings settings, Regex parseRegex, string text, Int32 startIndex, Int32 length)
		{
			_equipmentField = null;
			_vrlEquipmentField = null;

			Match match = parseRegex.Match(text, startIndex, length);
			if (match.Success)
			{
				Group field10 = match.Groups["field10"];
				Group equipment = match.Groups["equipment"];
				Group vrlEquipment = match.Groups["vrlEquipment"];

				_value = field10.Value;
				_startIndex = field10.Index;
				_length = field10.Length;

				_subfields.Add(_equipmentField = Create(equipment, FieldType.Equipment));
				if (vrlEquipment.Success)
				{
					_subfields.Add(_vrlEquipmentField = Create(vrlEquipment, FieldType.VRLEquipment));
				}
			}
		}
	}

	/// <summary>
	/// Parses a four-letter point code, an optional time, and optional depth/range, second-time and
	/// additional-times parts, depending on Field13_16ParseSettings. It can also read a point name
	/// that follows the code.
	/// </summary>
	[Serializable]
	public class Field13Field : Field
	{
		#region Поля

		protected Field _departureField;
		protected Field _airportNameField;
		protected TimeField _timeField;
		protected TimeField _secondTimeField;
		protected Field _depthField;
		protected Field _altitudesRangeField;
		/// <summary>
		/// Stays null unless additional times are enabled, matched and created.
		/// </summary>
		private TimesField _additionalTimes;

		#endregion

		#region Конструкторы

		public Field13Field()
		{
		}

		#endregion

		#region Свойства

		public Field Departure
		{
			get { return _departureField; }
		}

		public Field AirportName
		{
			get { return _airportNameField; }
		}

		public TimeField Time
		{
			get { return _timeField; }
		}

		public TimeField SecondTime
		{
			get { return _secondTimeField; }
		}

		public Field Depth
		{
			get { return _depthField; }
		}

		public Field AltitudesRange
		{
			get { return _altitudesRangeField; }
		}

		public TimesField AdditionalTimes
		{
			get { return _additionalTimes; }
		}

		#endregion

		protected override Regex CreateParseRegex(Settings settings)
		{
			// These defaults apply when settings is null or of another type: the time is required
			// and every optional part is left out of the pattern.
			bool fromNewLine = false;
			bool dashRequired = false;
			bool hasTime = true;
			bool hasSecondTime = false;
			bool allowAdditionalTimes = false;
			bool allowDashBetweenAirportNameAndTime = false;

			Field13_16ParseSettings _settings;
			if (!ReferenceEquals(null, settings) && settings is Field13_16ParseSettings)
			{
				_settings = settings as Field13_16ParseSettings;
				fromNewLine = _settings.FromNewLine;
				dashRequired = _settings.DashRequired;
				hasTime = _settings.HasTime;
				hasSecondTime = _settings.HasSecondTime;
				allowAdditionalTimes = _settings.AllowAdditionalTimes;
				allowDashBetweenAirportNameAndTime = _settings.AllowDashBetweenAirportNameAndTime;
			}

			// With the defaults, the pattern is the four letters, optional whitespace, four
			// digits, then an optional depth/range pair. HasTime false adds a ? after the time
			// group so the time can be missing. HasSecondTime, AllowAdditionalTimes and
			// AllowDashBetweenAirportNameAndTime each add their own optional fragment, while
			// FromNewLine and DashRequired add a prefix outside the field13 group.
			return new Regex((fromNewLine ? @"(\n \s*)?" : "") + (dashRequired ? @"- \s*" : "") + @"(?<field13> (?<departure> \p{L}{4})(\s*" + (allowDashBetweenAirportNameAndTime ? @"(-\s*)?" : "") + @"(?<time> \d{4})" + (!hasSecondTime ? "" : @"(\s* / \s* (?<secondTime> \d{4}) )?") + @")" + (hasTime ? "" : "?") +
					  @"(\s+(?<depth> \d{1,2})\s* / \s*(?<altitudesRange> \d{2,3}))?" + (!allowAdditionalTimes ? "" : @"(\s+ (?<additionalTimes> \d{4} \s* / \s* \d{4}))?") +
							   @")", RegexOptions);
		}

		protected override Regex CreateSearchRegex(Settings settings)
		{
			return CreateParseRegex(settings);
		}

		protected override int SearchField(Settings settings, Regex searchRegex, string text, Int32 startIndex, Int32 length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["field13"].Success)
			{
				return match.Groups["field13"].Index;
			}
			return -1;
		}

		protected override void ParseField(Settings settings, Regex parseRegex, string text, Int32 startIndex, Int32 length)
		{
			_departureField = null;
			_timeField = null;
			_secondTimeField = null;
			_airportNameField = null;
			_depthField = null;
			_altitudesRangeField = null;
			_additionalTimes = null;

			Match match = parseRegex.Match(text, startIndex, length);
			if (match.Success)
			{
				Group field13 = match.Groups["field13"];
				Group departure = match.Groups["departure"];
				Group time = match.Groups["time"];
				Group secondTime = match.Groups["secondTime"];
				Group depth = match.Groups["depth"];
				Group altitudesRange = match.Groups["altitudesRange"];
				Group additionalTimes = match.Groups["additionalTimes"];

				_value = field13.Value;
				_startIndex = field13.Index;
				_length = field13.Length;

				_subfields.Add(_departureField = Create(departure, FieldType.Departure));
				if (time.Success)
				{
					_subfields.Add(_timeField = Create<TimeField>(null, text, time.Index, time.Length));
					// A time whose total hours reach 24 or more keeps its subfield but gets an
					// error diagnostic.
					if (_timeField.Time.TotalHours >= 24)
					{
						_timeField.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Error, DiagnosticRecordContent.IncorrectTime, _timeField, ""));
					}
				}
				if (secondTime.Success)
				{
					_subfields.Add(
						_secondTimeField = Create<TimeField>(null, text, secondTime.Index, secondTime.Length));
				}
				// Start of the text from which the point name is read.
				Int32 epIntInd = 0; //!!!Используется для поиска имени аэропорта для ZZZZ.
				Int32 end = startIndex + length;
				if (!ReferenceEquals(null, settings) && settings is Field13_16ParseSettings && (settings as Field13_16ParseSettings).SearchAirportNameForZZZZ)
				{
					// Both spellings of the code turn on the name search.
					if (_departureField.Value == "ЗЗЗЗ" || _departureField.Value == "ZZZZ")//Если в поле 13 указано ЗЗЗЗ...
					{
						// The name is searched for after the last subfield added so far: the
						// second time, the time, or the code itself.
						epIntInd = _subfields[_subfields.Count - 1].End;
						// The name ends at the first dash or closing parenthesis, or at the end of
						// the window if there is neither.
						int ind = text.IndexOfAny(new[] { '-', ')' }, epIntInd, end - epIntInd);//(Ищем конец названия аэропорта - либо " - РАДАР" либо " )").
						if (ind == -1) ind = end;//Если нет конца - используем конец поля (сообщения).
						// If an opening parenthesis or slash comes before that end, the name
						// starts right after it.
						int ind2 = text.IndexOfAny(new[] { '(', '/' }, epIntInd, ind - epIntInd);//Является ли начало поля 13 временем?
						if (ind2 != -1) epIntInd = ind2 + 1;//Если да - пропускаем время - начинаем с конца этого поля и поиска названия аэропорта.
						_airportNameField = Create<AnyNotEmptyField>(null, text, epIntInd, ind - epIntInd);
						// Create can return null here, and in that case no name subfield is added.
						if (!ReferenceEquals(null, _airportNameField))
						{
							_airportNameField.FieldType = FieldType.PointName;//Устанавливаем имя.
							_subfields.Add(_airportNameField);
						}
					}
				}
				if (depth.Success)
				{
					_subfields.Add(_depthField = Create(depth, FieldType.Field13Depth));
				}
				if (altitudesRange.Success)
				{
					_subfields.Add(_altitudesRangeField = Create(altitudesRange, FieldType.Field13AltitudesRange));
				}
				// The Length check skips an empty capture, so Create<TimesField> gets only
				// non-empty text.
				if (additionalTimes.Success && additionalTimes.Length > 0)
				{
					if (!ReferenceEquals(null, (_additionalTimes = Create<TimesField>(null, text, additionalTimes.Index, additionalTimes.Length))))
						_subfields.Add(_additionalTimes);
				}
				// Recomputes this field's span from its subfields, so a point name beyond the
				// regex match becomes part of the field.
				SetBySubfields(false, false, text);
			}
		}
	}

	/// <summary>
	/// Параметры форматного контроля для полей 13, 16
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class Field13_16ParseSettings : SearchFieldBaseSettings
	{
		#region Поля
		/// <summary>
		/// The time is required unless this is cleared; every other option starts off false.
		/// </summary>
		protected bool _hasTime = true;
		protected bool _hasSecondTime;
		protected bool _searchAirportNameForZZZZ;
		private bool _allowAdditionalTimes;
		private bool _allowDashBetweenAirportNameAndTime;
		#endregion

		#region Конструкторы

		public Field13_16ParseSettings()
		{
			// Sets a flag in the base class that marks these settings as right-to-left.
			_rightToLeft = true;

			_properties.Add("HasTime");
			_properties.Add("HasSecondTime");
			_properties.Add("SearchAirportNameForZZZZ");
			_properties.Add("AllowAdditionalTimes");
			_properties.Add("AllowDashBetweenAirportNameAndTime");
		}

		/// <summary>
		/// Copies the five options declared here. Every other value comes from the parameterless
		/// constructor run first.
		/// </summary>
		public Field13_16ParseSettings(Field13_16ParseSettings other)
			: this()
		{
			this._hasTime = other._hasTime;
			this._hasSecondTime = other._hasSecondTime;
			this._searchAirportNameForZZZZ = other._searchAirportNameForZZZZ;
			this._allowAdditionalTimes = other._allowAdditionalTimes;
			this._allowDashBetweenAirportNameAndTime = other._allowDashBetweenAirportNameAndTime;
		}
		#endregion

		#region Свойства

		public bool HasTime
		{
			get { return _hasTime; }
			set { _hasTime = value; }
		}
		public bool HasSecondTime
		{
			get { return _hasSecondTime; }
			set { _hasSecondTime = value; }
		}
		public bool SearchAirportNameForZZZZ
		{
			get { return _searchAirportNameForZZZZ; }
			set { _searchAirportNameForZZZZ = value; }
		}
		public bool AllowAdditionalTimes
		{
			get { return _allowAdditionalTimes; }
			set { _allowAdditionalTimes = value; }
		}
		public bool AllowDashBetweenAirportNameAndTime
		{
			get { return _allowDashBetweenAirportNameAndTime; }
			set { _allowDashBetweenAirportNameAndTime = value; }
		}
		#endregion
	}
}

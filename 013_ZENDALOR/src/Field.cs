using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections;
using System.Net;

using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;
using ZENDALOR.Common;
using Settings = BaseCommonLibrary.Settings;

namespace ZENDALOR
{
#if !SILVERLIGHT
	[Serializable]
#endif
	public class Field
	{
		#region Поля

		protected int _startIndex, _length;
		protected string _value;
		private Diagnostics _diagnostics = null;
		protected Field _owner = null;
		protected object _tag;

		#endregion

		#region Конструкторы
        protected readonly List<Field> _subfields = new List<Field>();

		public Field()
		{ }
		#endregion

		#region Статический конструктор

		private static Dictionary<FieldType, Dictionary<string, Regex>> SearchRegexs = new Dictionary<FieldType, Dictionary<string, Regex>>();
		private static Dictionary<FieldType, Dictionary<string, Regex>> ParseRegexs = new Dictionary<FieldType, Dictionary<string, Regex>>();

		private static Dictionary<Type, FieldType> _fieldsCodes = new Dictionary<Type, FieldType>();
		private static Dictionary<Type, Settings> _fieldsDefaultSettings = new Dictionary<Type, Settings>();
		private static Dictionary<FieldType, string> _fieldsDisplayName = new Dictionary<FieldType, string>();
		private static Dictionary<FieldType, string> _fieldsDescriptions = new Dictionary<FieldType, string>();
		private static Dictionary<FieldType, string> _fieldsInfo = new Dictionary<FieldType, string>();
		private static Dictionary<FieldType, Color> _fieldsColor = new Dictionary<FieldType, Color>();

		public static readonly RegexOptions RegexOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace;
		public static readonly RegexOptions RightToLeftRegexOptions = RegexOptions | RegexOptions.RightToLeft;
		public static readonly Color Blue = Color.Blue;
        public static readonly Color Green = Color.Green;
        public static readonly Color Gray = Color.Gray;
        public static readonly Color Brown = Color.Brown;
		public static readonly Color Red = Color.Red;
        public static readonly Color Purple = Color.Purple;
        public static readonly Color Orange = Color.Orange;
        public static readonly Color Black = Color.Black;

		static Field()
		{
			#region Обшие поля:

			Field.RegFieldCode(FieldType.Telegram, "Телеграмма", "", "", Color.Black);

			Field.RegFieldType(typeof(SubTelegramField), null, FieldType.SubTelegram, "Подтелеграмма", "", "", Color.Black);

			Field.RegFieldType(typeof(SpeedAndAltitudeField), null, FieldType.SpeedAndAltitude, "Скорость и Эшелон", "", "", Color.Purple);
			Field.RegFieldType(typeof(AltitudeField), null, FieldType.Altitude, "Эшелон", "", "", Color.Purple);
			Field.RegFieldType(typeof(SpeedField), null, FieldType.Speed, "Скорость", "", "", Color.Purple);

			Field.RegFieldType(typeof(CoordinateField), null, FieldType.Coordinate, "Координаты", "", "", Color.Brown);

			Field.RegFieldType(typeof(DateField), null, FieldType.Date, "Дата", "", "", Color.Green);
			Field.RegFieldType(typeof(TimeField), null, FieldType.Time, "Время", "", "", Color.Green);

			#endregion

			#region Поля заголовка телеграммы

			Field.RegFieldType(typeof(TelegramHeaderField), null, FieldType.TelegramHeader, "Заголовок телеграммы", "", "", Color.Black);
			Field.RegFieldCode(FieldType.ChannelNumber, "ChannelNumber", "Канальный номер", "", Color.Blue);

			Field.RegFieldType(typeof(TelegramHeaderSenderInfoField), null, FieldType.SenderInfo, "Информация об отправителе", "", "", Color.Black);
			Field.RegFieldCode(FieldType.Sender, "Отправитель", "Отправитель телеграммы", "", Color.Blue);
			Field.RegFieldCode(FieldType.SendingDateDay, "День отправления", "День отправления", "", Color.Blue);

			#endregion

			#region Поля АФТН телеграмм

			Field.RegFieldType(typeof(TelegramTypeField), null, FieldType.TelegramType, "Тип телеграммы", "", "", Color.Blue);

			Field.RegFieldType(typeof(Field03Field), null, FieldType.Field03, "Поле 03 - Тип телеграммы", "", "", Color.Blue);

			Field.RegFieldType(typeof(Field07Field), null, FieldType.Field07, "Поле 07", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.FlightNumber, "Номер рейса", "", "", Color.Blue);

			Field.RegFieldCode(FieldType.VRL, "ВРЛ", "", "", Color.Blue);
				Field.RegFieldCode(FieldType.VrlMode, "Режим ВРЛ", "", "", Color.Blue);
				Field.RegFieldCode(FieldType.VrlCode, "Код ВРЛ", "", "", Color.Blue);
			Field.RegFieldType(typeof(Field08Field), null, FieldType.Field08, "Поле 08", "", "", Color.Blue);

			Field.RegFieldCode(FieldType.FlightRules, "Правила полета", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.FlightType, "Тип полета", "", "", Color.Blue);

			Field.RegFieldType(typeof(FlightCountTypeCategoryField), null, FieldType.FlightCountTypeCategory, "Количество и типы ВС, категория турбулентности следа", "", "", Color.Blue);
			Field.RegFieldType(typeof(Field09Field), null, FieldType.Field09, "Поле 09", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.FlightsCount, "Количество ВС", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.AircraftType, "Тип ВС", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.TurbulenceCategory, "Категория турбулентности", "", "", Color.Blue);

			Field.RegFieldType(typeof(Field10Field), null, FieldType.Field10, "Поле 10", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.Equipment, "Оборудование", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.VRLEquipment, "Оборудование ВРЛ", "", "", Color.Blue);

			Field.RegFieldType(typeof(Field13Field), null, FieldType.Field13, "Поле 13", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.Departure, "Аэродром вылета", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.Field13Depth, "Глубина боевого порядка", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.Field13AltitudesRange, "Диапазон занимаемых высот", "", "", Color.Blue);

			Field.RegFieldType(typeof(Field15Field), null, FieldType.Field15, "Поле 15", "", "", Color.Blue);

			Field.RegFieldType(typeof(Field16Field), null, FieldType.Field16, "Поле 16", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.Destination, "Аэродром назначения", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.AlternateAirfield, "Запасной аэродром назначения", "", "", Color.Blue);

			Field.RegFieldType(typeof(Field18Field), null, FieldType.Field18, "Поле 18", "", "", Color.Blue);

			Field.RegFieldType(typeof(Field19Field), null, FieldType.Field19, "Поле 19", "", "", Color.Blue);

			Field.RegFieldType(typeof(Field22Field), null, FieldType.Field22, "Поле 22", "", "", Color.Blue);

			Field.RegFieldType(typeof(Field22SubField), null, FieldType.Field22SubField, "Подполе поля 22", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.Field22Number, "Номер поля", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.Field22Value, "Значение поля", "", "", Color.Blue);

			Field.RegFieldType(typeof(MagneticBearingField), null, FieldType.MagneticBearing, "Магнитный пеленг", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.BearingPoint, "Маркированная точка", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.Angle, "Угол", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.Distance, "Расстояние", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.K, "K", "", "", Color.Blue);

			Field.RegFieldType(typeof(RouteField), null, FieldType.Route, "Маршрут", "", "", Color.Blue);

			Field.RegFieldType(typeof(TagField), null, FieldType.Tag, "Тэг", "", "", Color.Gray);
			Field.RegFieldCode(FieldType.TagName, "Имя тэга", "", "", Color.Purple);
			Field.RegFieldCode(FieldType.TagValue, "Содержимое тэга", "", "", Color.Gray);

			Field.RegFieldType(typeof(TraceField), null, FieldType.Trace, "Трасса", "", "", Color.Blue);
			Field.RegFieldType(typeof(TimesField), null, FieldType.Times, "Время", "Объединяет одно/два поля Time", "", Color.Green);

			Field.RegFieldType(typeof(PointNameField), null, FieldType.PointName, "Название точки", "", "", Color.Blue);

			Field.RegFieldType(typeof(PointField), null, FieldType.Point, "Точка", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.TraceCode, "Код трассы", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.TraceAddition, "Дополнение", "", "", Color.Blue);

			Field.RegFieldType(typeof(SIDField), null, FieldType.SID, "СИД/СТАР", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.SIDAddition, "Дополнение", "", "", Color.Blue);

			Field.RegFieldType(typeof(ReservedWordField), null, FieldType.ReservedWord, "Служебное слово", "", "", Color.Gray);

			Field.RegFieldType(typeof(SpecialWordField), null, FieldType.SpecialWord, "Шаблон замены", "", "", Color.Green);

			Field.RegFieldType(typeof(DepthRangeField), null, FieldType.DepthRange, "DepthRange", "", "", Color.Orange);
			Field.RegFieldCode(FieldType.Depth, "Глубина боевого порядка", "", "", Color.Orange);
			Field.RegFieldCode(FieldType.DepthName, "Признак", "", "", Color.Orange);
			Field.RegFieldCode(FieldType.DepthValue, "Значение", "", "", Color.Orange);

			Field.RegFieldCode(FieldType.Range, "Диапазон высот", "", "", Color.Orange);
			Field.RegFieldCode(FieldType.RangeName, "Признак", "", "", Color.Orange);
			Field.RegFieldCode(FieldType.RangeValue, "Значение", "", "", Color.Orange);

			#endregion

			#region Поля сообщения EET

			Field.RegFieldType(typeof(EETValueField), null, FieldType.EETValue, "EET", "", "", Color.Blue);

			#endregion

			#region Поля сообщения ЛИК

			Field.RegFieldType(typeof(MailingListField), null, FieldType.MailingList, "Адресаты", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.Recipient, "Получатель", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.PriorityRank, "Категория срочности", "", "", Color.Blue);

			Field.RegFieldType(typeof(FlightDaysField), null, FieldType.Days, "Дни полета", "", "", Color.Blue);

			#endregion

			#region Поля сообщения ЗОНА

			Field.RegFieldType(typeof(ZoneField), null, FieldType.Zone, "Зона", "", "", Color.Black);
			Field.RegFieldCode(FieldType.ZoneWord, "ЗОНА", "", "", Color.Purple);
			Field.RegFieldCode(FieldType.ZoneName, "Назание зоны", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.ZoneRadius, "Радиус зоны", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.ZoneClose, "ЗОНА", "", "", Color.Purple);

			#endregion

			#region Поля сообщения НОТАМ

			Field.RegFieldType(typeof(NotamHeaderField), null, FieldType.NotamHeader, "Заголовок НОТАМ", "", "", Color.Blue);

			Field.RegFieldCode(FieldType.NotamFieldHeader, "Заголовок поля НОТАМ-а", "", "", Color.Purple);
			Field.RegFieldCode(FieldType.NotamFieldValue, "Содержание поля НОТАМ-а", "", "", Color.Blue);

			Field.RegFieldCode(FieldType.NotamFieldQ, "Поле Q(Щ) НОТАМ-а", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.NotamFieldA, "Поле A(А) НОТАМ-а", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.NotamFieldB, "Поле B(Б) НОТАМ-а", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.NotamFieldC, "Поле C(Ц) НОТАМ-а", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.NotamFieldD, "Поле D(Д) НОТАМ-а", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.NotamFieldE, "Поле E(Е) НОТАМ-а", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.NotamFieldF, "Поле F(Ф) НОТАМ-а", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.NotamFieldG, "Поле G(Г) НОТАМ-а", "", "", Color.Blue);

			Field.RegFieldCode(FieldType.NotamFieldQSubfieldA, "Подполе A поля Q(Щ) НОТАМ-а", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.NotamFieldQSubfieldB, "Подполе B поля Q(Щ) НОТАМ-а", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.NotamFieldQSubfieldC, "Подполе C поля Q(Щ) НОТАМ-а", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.NotamFieldQSubfieldD, "Подполе D поля Q(Щ) НОТАМ-а", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.NotamFieldQSubfieldE, "Подполе E поля Q(Щ) НОТАМ-а", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.NotamFieldQSubfieldF, "Подполе F поля Q(Щ) НОТАМ-а", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.NotamFieldQSubfieldG, "Подполе G поля Q(Щ) НОТАМ-а", "", "", Color.Blue);
			Field.RegFieldCode(FieldType.NotamFieldQSubfieldH, "Подполе H поля Q(Щ) НОТАМ-а", "", "", Color.Blue);

			Field.RegFieldCode(FieldType.RegimeId, "Идентификатор режима", "", "", Color.Blue);

			#endregion

            #region Поля для метеосводок

            Field.RegFieldType(typeof(MeteoGridCellsField), null, FieldType.MeteoGridCells, "Ячейки метеосетки", "", "", Color.Blue);

            Field.RegFieldType(typeof(MeteoGridCellsAirPressureField), null, FieldType.MeteoGridCellsAirPressure, "Атмосферное давление", "", "", Color.Blue);

            #endregion

            #region Поля для круга опасности

            Field.RegFieldType(typeof(RadiusField), null, FieldType.Radius, "Радиус", "", "", Color.Blue);

            #endregion

            RegFieldType(typeof(ARDField), null, FieldType.ARDField, "Аэродром", "", "", Color.Blue);
            RegFieldType(typeof(KMPField), null, FieldType.KMPField, "Компания", "", "", Color.Blue);
            RegFieldType(typeof(MPLField), null, FieldType.MPLField, "Маршрут полета", "", "", Color.Blue);
            RegFieldType(typeof(PLRField), null, FieldType.PLRField, "РПЛ", "", "", Color.Blue);
            RegFieldType(typeof(SGMField), null, FieldType.SGMField, "Участок трассы", "", "", Color.Blue);
            RegFieldType(typeof(TRSField), null, FieldType.TRSField, "Трасса", "", "", Color.Blue);
            RegFieldType(typeof(TVSField), null, FieldType.TVSField, "Тип ВС", "", "", Color.Blue);
            RegFieldType(typeof(TVTField), null, FieldType.TVTField, "Точка", "", "", Color.Blue);
        }

		public static void RegFieldType(Type type, Settings defaultSettings, FieldType fieldType, string displayName, string descriptions, string info, Color color)
		{
			Field._fieldsCodes.Add(type, fieldType);
			Field._fieldsDefaultSettings.Add(type, defaultSettings);

			RegFieldCode(fieldType, displayName, descriptions, info, color);
		}

		public static void RegFieldCode(FieldType fieldType, string displayName, string descriptions, string info, Color color)
		{
			if (Field._fieldsDisplayName.ContainsKey(fieldType))
				Field._fieldsDisplayName[fieldType] = displayName;
			else
				Field._fieldsDisplayName.Add(fieldType, displayName);

			if (Field._fieldsDescriptions.ContainsKey(fieldType))
				Field._fieldsDescriptions[fieldType] = descriptions;
			else
				Field._fieldsDescriptions.Add(fieldType, descriptions);

			if (Field._fieldsInfo.ContainsKey(fieldType))
				Field._fieldsInfo[fieldType] = info;
			else
				Field._fieldsInfo.Add(fieldType, info);

            if (Field._fieldsColor.ContainsKey(fieldType))
                Field._fieldsColor[fieldType] = color;
            else
                Field._fieldsColor.Add(fieldType, color);
		}
		#endregion
		private static string GetFormatStringForColor(bool rtfOrHtml, Color color, Color previousColor)
		{
			string formatString = "", header = "", footer = "";
			if (rtfOrHtml)
			{
				if (previousColor == Field.Red || previousColor == Field.Orange)
					return "{0}";

				if (color != previousColor)
				{
					switch (color)
					{
						case Color.Blue: header = "\\cf1 "; break;
                        case Color.Green: header = "\\cf2 "; break;
                        case Color.Gray: header = "\\cf3 "; break;
                        case Color.Brown: header = "\\cf4 "; break;
                        case Color.Red: header = "\\cf5 "; break;
                        case Color.Purple: header = "\\cf6 "; break;
                        case Color.Orange: header = "\\cf7 "; break;
                        case Color.Black: header = "\\cf0 "; break;
					}
					switch (previousColor)
					{
						case Color.Blue: footer = "\\cf1 "; break;
                        case Color.Green: footer = "\\cf2 "; break;
                        case Color.Gray: footer = "\\cf3 "; break;
                        case Color.Brown: footer = "\\cf4 "; break;
                        case Color.Red: footer = "\\cf5 "; break;
                        case Color.Purple: footer = "\\cf6 "; break;
                        case Color.Orange: footer = "\\cf7 "; break;
                        case Color.Black: footer = "\\cf0 "; break;
					}
				}
				formatString = header + "{0}" + footer;
			}
			else
			{
                switch (color)
                {
                    case Color.Blue: formatString = "<span style=\"color: Blue\" title=\"{0}\">{1}</span>"; break;
                    case Color.Green: formatString = "<span style=\"color: Green\" title=\"{0}\">{1}</span>"; break;
                    case Color.Gray: formatString = "<span style=\"color: Gray\" title=\"{0}\">{1}</span>"; break;
                    case Color.Brown: formatString = "<span style=\"color: Brown\" title=\"{0}\">{1}</span>"; break;
                    case Color.Red: formatString = "<span style=\"color: Red\" title=\"{0}\">{1}</span>"; break;
                    case Color.Purple: formatString = "<span style=\"color: Purple\" title=\"{0}\">{1}</span>"; break;
                    case Color.Orange: formatString = "<span style=\"color: Orange\" title=\"{0}\">{1}</span>"; break;
                    case Color.Black: formatString = "<span style=\"color: Black\" title=\"{0}\">{1}</span>"; break;
                }
			}
			return formatString;
		}

		#region Свойства

		public Field this[FieldType fieldType, bool recursive = false]
		{
			get
			{
				Field field = _subfields.Find(f => f.FieldType == fieldType);
				if (null != field)
					return field;

				if (recursive)
					for (int i = 0; i < _subfields.Count; i++)
						if (null != (field = _subfields[i][fieldType, true]))
							return field;

				return null;
			}
		}

		public Field this[int index]
		{
			get { return this._subfields[index]; }
		}

		protected FieldType _fieldType = 0;
		public FieldType FieldType
		{
			get
			{
				if (this._fieldType != 0)
					return this._fieldType;

				if (Field._fieldsCodes.ContainsKey(this.GetType()))
					return Field._fieldsCodes[this.GetType()];

				return FieldType.Undefined;
			}
			set { _fieldType = value; }
		}

		protected string _displayName;
		public string DisplayName
		{
			get
			{
				if (!string.IsNullOrEmpty(this._displayName))
					return this._displayName;

				if (Field._fieldsDisplayName.ContainsKey(this.FieldType))
					return Field._fieldsDisplayName[this.FieldType];

				return "Неопределенное поле";
			}
			set { _displayName = value; }
		}
		protected string _description;
		public string Description
		{
			get
			{
				if (!string.IsNullOrEmpty(this._description))
					return this._description;

				if (Field._fieldsDescriptions.ContainsKey(this.FieldType))
                    return string.IsNullOrEmpty(Field._fieldsDescriptions[this.FieldType]) ? DisplayName : Field._fieldsDescriptions[this.FieldType];

				return "Тип данного поля определить не удалось";
			}
			set { _description = value; }
		}
		protected string _info;
		public string Info
		{
			get
			{
				if (!string.IsNullOrEmpty(this._info))
					return this._info;

				if (Field._fieldsInfo.ContainsKey(this.FieldType))

					return Field._fieldsInfo[this.FieldType];

				return "";
			}
			set { _info = value; }
		}
        protected Color _color;
		
		public Color Color
		{
			get
			{
                if (_color != 0)
                    return this._color;

                if (Field._fieldsColor.ContainsKey(this.FieldType))
					return Field._fieldsColor[this.FieldType];

                return Color.Black;
			}
			set 
            {
                _color = value; 
            }
		}
	
		public int StartIndex
		{
			get { return _startIndex; }
		}
		public int Length
		{
			get { return _length; }
		}
		public int End
		{
			get { return _startIndex + _length; }
		}

		public string Value
		{
			get { return _value; }
		}
		public Diagnostics Diagnostics
		{
			get { return this._diagnostics; }
		}

		public object Tag
		{
			get { return this._tag; }
			set { _tag = value; }
		}
		public Settings DefaultSettings
		{
			get { return Field._fieldsDefaultSettings[this.GetType()]; }
		}
		public List<Field> Subfields
		{
			get { return this._subfields; }
		}

		public Field Owner
		{
			get { return this._owner; }
			set { this._owner = value; }
		}

		protected int _fieldNumber = -1;
		public int FieldNumber
		{
			get { return this._fieldNumber; }
			set { this._fieldNumber = value; }
		}
		#endregion

		#region Методы определения диагностик

		public Diagnostics GetDiagnostics()
		{
			if (null == this._diagnostics)
				this._diagnostics = new Diagnostics();

			return this._diagnostics;
		}
		public void AddDiagnostic(DiagnosticRecord dr)
		{
			if (null == this._diagnostics)
				this._diagnostics = new Diagnostics();

			this._diagnostics.Add(dr);
		}
		public void ClearDiagnostics()
		{
			if (null != this._diagnostics)
				this._diagnostics.Clear();
			this._diagnostics = null;
		}
		public void FillDiagnostics(Diagnostics diagnostics)
		{
			if (null == this || null == diagnostics)
				return;

			try
			{
				if (null != this.Diagnostics)
					diagnostics.Add(this.Diagnostics);

				foreach (Field subField in Subfields)
					if (null != subField)
						subField.FillDiagnostics(diagnostics);
					else
						System.Console.WriteLine("\r\n\r\n\r\n\r\n\r\nsubField== null в Field.FillDiagnostics(Diagnostics diagnostics)\r\n\r\n\r\n\r\n\r\n");
			}
			catch (Exception ex)
			{
				Log.Add(ex);
			}
		}

		public List<Field> GetFields(FieldType fieldType)
		{
			return this._subfields.FindAll(f => f.FieldType == fieldType);
		}

		#endregion

		#region Реализация IComparer

		public void SortSubfields()
		{
			if (_subfields.Count > 1)
				_subfields.Sort(
				  delegate(Field f1, Field f2)
				  {
					  if (f1.StartIndex == f2.StartIndex)
						  if (f1.Length == f2.Length)
							  return 0;
						  else
							  return f1.Length < f2.Length ? 1 : -1;
					  else
						  return f1.StartIndex < f2.StartIndex ? -1 : 1;
				  }
				);
		}
		#endregion

		#region Работа с подполями результата

		public void SetBySubfields(bool onlyLength, bool recursive, string text)
		{
			if (_subfields.Count == 0)
				return;
			if (recursive)
				foreach (Field f in _subfields)
					f.SetBySubfields(onlyLength, recursive, text);

			if (_subfields.Count > 0)
			{
				if (!onlyLength)
					_startIndex = _subfields[0]._startIndex;

				_length = _subfields[_subfields.Count - 1].End - _startIndex;
				_value = text.Substring(_startIndex, _length);
			}
		}

		public List<Field> GetFieldsAtIndex(int startIndex)
		{
			List<Field> fields = new List<Field>(), fields1;
			try
			{
				if (startIndex >= this._startIndex && startIndex <= this._startIndex + this._length)
					fields.Add(this);

				if (this._subfields.Count > 0)
					foreach (Field field in this._subfields)
					{
						fields1 = field.GetFieldsAtIndex(startIndex);
						fields.AddRange(fields1);
						if (fields1.Count > 0)
							break;
					}
			}
			catch (Exception ex)
			{
				Log.Add(ex);
				return new List<Field>();
			}
			return fields;
		}

        public Field GetNearestLeftSubfield(int startIndex, Predicate<Field> extraCondition)
        {
            if (_subfields.Count > 0)
            {
                if (_subfields[0].StartIndex > startIndex)
                    return null;

                for (int i = 1; i < _subfields.Count; i++)
                    if (_subfields[i].StartIndex > startIndex)
                    {
                        if (null == extraCondition)
                            return _subfields[i - 1];
                        else
                        {
                            for (int j = i - 1; j >= 0; j--)
                                if (extraCondition(_subfields[j]))
                                    return _subfields[j];

                            return null;
                        }
                    }
            }
            else
                return null;
            if (null != extraCondition)
            {
                for (int j = _subfields.Count - 1; j >= 0; j--)
                    if (extraCondition(_subfields[j]))
                        return _subfields[j];

                return null;
            }
            return _subfields[_subfields.Count - 1];
        }

		public void FindAllSubFieldsByType<T>(List<T> fields, bool recursive) where T : Field
		{
			foreach (Field f in _subfields)
			{
				if (f is T)
					fields.Add(f as T);
				else if (recursive)
					f.FindAllSubFieldsByType(fields, recursive);
			}
		}
		#endregion

		#region Отображение

		public void WriteText(string text, StringBuilder sb, bool rtfOrHtml, Color previousColor)
		{
			StringBuilder sb1 = new StringBuilder();
			Color color = BaseCommonLibrary.Utils.Settings.UserSettings.ColorfulTelegramHighlightsScheme ? this.Color : Field.Black;

			bool hightLight = false;

			if (null != this._diagnostics)
				switch (this._diagnostics.Result)
				{
					case DiagnosticType.Warning:
						color = Field.Orange;
						hightLight = true;
						break;
					case DiagnosticType.Error:
						color = Field.Red;
						hightLight = true;
						break;
				}

			if (this is Field15Field || this.FieldType == FieldType.Telegram)
				hightLight = false;

			string formatString = Field.GetFormatStringForColor(rtfOrHtml, color, previousColor);

			if (hightLight || this._subfields.Count == 0)
			{
				if (rtfOrHtml)
					sb.Append(string.Format(formatString, Encode(text.Substring(this._startIndex, this._length))));
				else
					sb.Append(string.Format(formatString, WebUtility.HtmlEncode(this.ToString() ?? ""), WebUtility.HtmlEncode(text.Substring(this._startIndex, this._length)).Replace(" ", "&nbsp;&nbsp;")));

				return;
			}

			int index = this._startIndex, innerStart = 0;
			formatString = rtfOrHtml ? "{0}" : "<span title=\"{0}\">{1}</span>";
			foreach (Field innerField in this._subfields) // в подполях всегда рекурсивно
			{
				innerStart = innerField.StartIndex;
				if (innerStart - index > 0)
					if (rtfOrHtml)
						sb1.Append(string.Format(formatString, Encode(text.Substring(index, innerStart - index))));
					else
						sb1.Append(string.Format(formatString, "", WebUtility.HtmlEncode(text.Substring(index, innerStart - index)).Replace(" ", "&nbsp;&nbsp;")));

				innerField.WriteText(text, sb1, rtfOrHtml, color);
				index = innerField.End;
			}

			innerStart = this._startIndex + this._length;
			if (innerStart - index > 0)
				if (rtfOrHtml)
					sb1.Append(string.Format(formatString, Encode(text.Substring(index, innerStart - index))));
				else
					sb1.Append(string.Format(formatString, "", WebUtility.HtmlEncode(text.Substring(index, innerStart - index)).Replace(" ", "&nbsp;&nbsp;")));

			formatString = Field.GetFormatStringForColor(rtfOrHtml, color, previousColor);
			if (rtfOrHtml)
				sb.Append(string.Format(formatString, sb1.ToString()));
			else
				sb.Append(string.Format(formatString, "", sb1.ToString()));
		}

		private string Encode(string source)
		{
			Encoding enc = Telegram.RtfEncoding;
			string[] strings = source.Split(new char[] { '\n' });

			StringBuilder sb = new StringBuilder();

			for (int i = 0; i < strings.Length; i++)
			{
				byte[] bytes = Encoding.Convert(Encoding.Unicode, enc, Encoding.Unicode.GetBytes(strings[i]));
				sb.Append(i > 0 ? "\\par" : "");
				foreach (byte b in bytes)
				{
					sb.Append(string.Format("\\'{0:X2}", b));
				}
			}

			return sb.ToString();
		}

		public string GetHTMLText(string text)
		{
			StringBuilder sb = new StringBuilder();
			this.WriteText(text, sb, false, Field.Gray);
			string t = sb.ToString();
			t = t.Replace("\n", "<br/>");
			return "<p><b>" + t + "</b></p>";
		}
		#endregion

		#region Регулярные выражения работы с текстом

		public Regex GetParseRegex(Settings settings)
		{
			Regex _parseRegex;

			FieldType fieldType = this.FieldType;
			string settingsString = settings == null ? "" : settings.ToString();

			lock (Field.ParseRegexs)
			{
				if (Field.ParseRegexs.ContainsKey(fieldType))
				{
					if (Field.ParseRegexs[fieldType].ContainsKey(settingsString))
						_parseRegex = Field.ParseRegexs[this.FieldType][settingsString];
					else
					{
						_parseRegex = CreateParseRegex(settings);
						Field.ParseRegexs[fieldType].Add(settingsString, _parseRegex);
					}
				}
				else
				{
					_parseRegex = CreateParseRegex(settings);
					Dictionary<string, Regex> parseRegexs = new Dictionary<string, Regex>();
					parseRegexs.Add(settingsString, _parseRegex);
					Field.ParseRegexs.Add(fieldType, parseRegexs);
				}
			}

			return _parseRegex;
		}

		public Regex GetSearchRegex(Settings settings)
		{
			Regex _searchRegex;

			FieldType fieldType = this.FieldType;
			string settingsString = settings == null ? "" : settings.ToString();

			lock (Field.SearchRegexs)
			{
				if (Field.SearchRegexs.ContainsKey(fieldType))
				{
					if (Field.SearchRegexs[fieldType].ContainsKey(settingsString))
						_searchRegex = Field.SearchRegexs[this.FieldType][settingsString];
					else
					{
						_searchRegex = CreateSearchRegex(settings);
						Field.SearchRegexs[fieldType].Add(settingsString, _searchRegex);
					}
				}
				else
				{
					_searchRegex = CreateSearchRegex(settings);
					Dictionary<string, Regex> searchRegexs = new Dictionary<string, Regex>();
					searchRegexs.Add(settingsString, _searchRegex);
					Field.SearchRegexs.Add(fieldType, searchRegexs);
				}
			}

			return _searchRegex;
		}

		protected virtual Regex CreateParseRegex(Settings settings)
		{
			throw new NotImplementedException("Метод \"protected virtual Regex GetParseRegex(Settings settings)\" класса \"ZENDALOR.Field\" должен быть переопределен в классах-наследниках.");
		}

		protected virtual Regex CreateSearchRegex(Settings settings)
		{
			throw new NotImplementedException("Метод \"protected virtual Regex GetSearchRegex(Settings settings)\" класса \"ZENDALOR.Field\" должен быть переопределен в классах-наследниках.");
		}

		public int Find(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			if (null == searchRegex)
				throw new Exception("public int Find(Regex searchRegex, string text, int startIndex, int length): ReferenceEquals(null, _searchRegex)");
			if (null == text)
				throw new Exception("public int Find(Regex searchRegex, string text, int startIndex, int length): ReferenceEquals(null, text)");
			if (startIndex < 0 || startIndex >= text.Length)
				throw new Exception("public int Find(Regex searchRegex, string text, int startIndex, int length): startIndex < 0 || startIndex >= text.Length");
			if (startIndex + length > text.Length)
				throw new Exception("public int Find(Regex searchRegex, string text, int startIndex, int length): startIndex + length > text.Length");

			return this.SearchField(settings, searchRegex, text, startIndex, length);
		}

		protected virtual int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			throw new NotImplementedException("Метод \"protected virtual int SearchField(string text, int startIndex, int length)\" класса \"ZENDALOR.Field\" должен быть переопределен в классах-наследниках.");
		}

		public void Parse(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			try
			{
				this._subfields.Clear();

				if (null == parseRegex)
					throw new Exception("public void Parse(Regex parseRegex, string text, int startIndex, int length): ReferenceEquals(null, _parseRegex)");
				if (null == text)
					throw new Exception("public void Parse(Regex parseRegex, string text, int startIndex, int length): ReferenceEquals(null, text)");
				if (startIndex < 0 || startIndex >= text.Length)
					throw new Exception("public void Parse(Regex parseRegex, string text, int startIndex, int length): startIndex < 0 || startIndex >= text.Length");
				if (startIndex + length > text.Length)
					throw new Exception("public void Parse(Regex parseRegex, string text, int startIndex, int length): startIndex + length > text.Length");

				this.ParseField(settings, parseRegex, text, startIndex, length);

				this.SortSubfields();

				if (Field._fieldsCodes.ContainsKey(this.GetType()))
					this._fieldType = Field._fieldsCodes[this.GetType()];
			}
			catch (Exception ex)
			{
				this.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Error, DiagnosticRecordContent.UnexpectedError, ex, ex.Message, null));
			}
		}

		protected virtual void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			throw new NotImplementedException("Метод \"protected virtual int ParseField(string text, int startIndex, int length)\" класса \"ZENDALOR.Field\" должен быть переопределен в классах-наследниках.");
		}

		public Field Create(Settings settings, string text, int startIndex, int length)
		{
			Field subfield = this.GetType().GetConstructor(Type.EmptyTypes).Invoke(null) as Field;
			int _firstMatchIndex = subfield.Find(settings, subfield.GetSearchRegex(settings), text, startIndex, length);

			if (_firstMatchIndex == -1)
				return null;

			subfield.Parse(settings, subfield.GetParseRegex(settings), text, _firstMatchIndex, length - (_firstMatchIndex - startIndex));

			return subfield;
		}

		public static int Find<T>(Settings settings, string text, int startIndex, int length) where T : Field, new()
		{
			T subfield = new T();
			return subfield.Find(settings, subfield.GetSearchRegex(settings), text, startIndex, length);
		}

		public static T Parse<T>(Settings settings, string text, int startIndex, int length) where T : Field, new()
		{
			T subfield = new T();
			subfield.Parse(settings, subfield.GetParseRegex(settings), text, startIndex, length);
			return subfield;
		}

		public static T Create<T>(Settings settings, string text) where T : Field, new()
		{
			return Create<T>(settings, text, 0, text.Length);
		}

		public static T Create<T>(Settings settings, string text, int startIndex, int length) where T : Field, new()
		{
			T subfield = new T();
			int _firstMatchIndex = subfield.Find(settings, subfield.GetSearchRegex(settings), text, startIndex, length);

			if (_firstMatchIndex == -1)
				return null;

			subfield.Parse(settings, subfield.GetParseRegex(settings), text, _firstMatchIndex, length - (_firstMatchIndex - startIndex));

			return subfield;
		}

		public static Field Create(Capture match, FieldType fieldType, string displayName, string description, string info, Color color, Diagnostics diagnostics = null)
		{
			if (null == match)
				return null;

			return new Field().Custom(
				fieldType,

				displayName,
				description,
				info,

				color,

				match.Index, match.Length, match.Value, diagnostics);
		}

		public static Field Create(Capture match, FieldType fieldType)
		{
			return Field.Create(match, fieldType, "", "", "", Color.Empty, null);
		}
		#endregion

		public Field Custom(FieldType fieldType, string displayName, string description, string info, Color color, int startIndex, int length, string value, Diagnostics diagnostics = null)
		{
			this._fieldType = fieldType;

			this._displayName = displayName;
			this._description = description;
			this._info = info;

			this._color = color;

			this._startIndex = startIndex;
			this._length = length;
			this._value = value;
			if (null != diagnostics)
				this._diagnostics = diagnostics;
			return this;
		}

		public Field Custom(int startIndex, int length, string value)
		{
			_startIndex = startIndex;
			_length = length;
			_value = value;

			return this;
		}

		public Field Custom(int startIndex, int length, string value, FieldType fieldType)
		{
			_startIndex = startIndex;
			_length = length;
			_value = value;
			this._fieldType = fieldType;

			return this;
		}

		public Field Custom(int startIndex, int length, string value, FieldType fieldType, bool valueOrText)
		{
			_startIndex = startIndex;
			_length = length;
			_value = valueOrText ? value : value.Substring(_startIndex, _length);
			this._fieldType = fieldType;

			return this;
		}

		public static bool IfNotEmpty(string text, int start, int end) { return IfNotEmpty(text, start, end, false); }
		public static bool IfNotEmpty(string text, int start, int end, bool endIsLenght /*иначе endIsEndIndex(по умолчанию)*/)
		{
			int startIndex = start;
			int endIndex = endIsLenght ? start + end : end;
			int _firstMatchIndex = Field.Find<AnyNotEmptyField>(null, text, startIndex, endIndex - startIndex);
			return !(_firstMatchIndex == -1);
		}

		public void SearchUnidentifiedFields(string text, int fromSubfiled = -1, int toSubfield = -1, bool ignoreHyphen = true, bool recursive = false, bool searchBeforeFirstSubfield = false, bool searchAfterLastSubfield = false)
		{
			int start = this._startIndex, end;

			if (recursive && fromSubfiled == -1 && toSubfield == -1)
				for (int i = 0; i < this._subfields.Count; i++)
					this._subfields[i].SearchUnidentifiedFields(text, -1, -1, ignoreHyphen, recursive, searchBeforeFirstSubfield, searchAfterLastSubfield);

			if (searchBeforeFirstSubfield && this._subfields.Count > 0 && fromSubfiled == -1)
			{
				end = this._subfields[0].StartIndex;
				var f1 = Field.Create<AnyNotEmptyField>(null, text, start, end - start);
				bool found = true;
				while (true)
				{
					if (null == f1 || ignoreHyphen && f1.Value == "-")
					{
						found = false;
						break;
					}
					else if (f1.Value.EndsWith("-"))
					{
						start = f1.StartIndex;
						end = f1.End - 1;
						f1 = Field.Create<AnyNotEmptyField>(null, text, start, end - start);
					}
					else
						break;
				}
				if (found)
				{
					this._subfields.Insert(0, f1);
					f1.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.UnidentifiedToken, f1, "", null));
				}
			}

			int subfieldStart = fromSubfiled == -1 ? 0 : fromSubfiled,
				subfieldEnd = toSubfield == -1 ? this._subfields.Count - 1 : toSubfield;
			if (subfieldStart < 0)
				subfieldStart = 0;
			if (subfieldEnd > this._subfields.Count - 1)
				subfieldEnd = this._subfields.Count - 1;

			for (int i = subfieldStart; i < subfieldEnd; i++)
			{
				start = this._subfields[i].End;
				end = this._subfields[i + 1].StartIndex;
				var F1 = Field.Create<AnyNotEmptyField>(null, text, start, end - start);
				bool found = true;
				while (true)
				{
					if (null == F1 || ignoreHyphen && F1.Value == "-")
					{
						found = false;
						break;
					}
					else if (F1.Value.EndsWith("-"))
					{
						start = F1.StartIndex;
						end = F1.End - 1;
						F1 = Field.Create<AnyNotEmptyField>(null, text, start, end - start);
					}
					else
						break;
				}
				if (found)
				{
					this._subfields.Insert(i + 1, F1);
					F1.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.UnidentifiedToken, F1, "", null));
					subfieldEnd++;
					i++;
				}
			}

			if (searchAfterLastSubfield && this._subfields.Count > 0 && toSubfield == -1)
			{
				start = this._subfields[this._subfields.Count - 1].End;
				end = this.End;
				if (end > start)
				{
					var f = Field.Create<AnyNotEmptyField>(null, text, start, end - start);
					bool found = true;
					while (true)
					{
						if (null == f || ignoreHyphen && f.Value == "-")
						{
							found = false;
							break;
						}
						else if (f.Value.EndsWith("-"))
						{
							start = f.StartIndex;
							end = f.End - 1;
							f = Field.Create<AnyNotEmptyField>(null, text, start, end - start);
						}
						else
							break;
					}
					if (found)
					{
						this._subfields.Add(f);
						f.AddDiagnostic(new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.UnidentifiedToken, f, "", null));
					}
				}
			}
		}

		public void ClearFields(bool rec)
		{
			if (rec)
				for (int i = 0; i < this._subfields.Count; i++)
					this._subfields[i].ClearFields(rec);

			this._subfields.Clear();
		}

		public override string ToString()
		{
			return string.Format("{0}: \"{1}\"", this.DisplayName, this._value);
		}

        public T GetParentField<T>() where T : Field
        {
            Field field = this;
            while (null != field)
            {
                if (field is T)
                    return field as T;
                field = field.Owner;
            }
            return null;
        }

        public Field GetParentField(FieldType type)
        {
            Field field = this;
            while (null != field)
            {
                if (field.FieldType == type)
                    return field;
                field = field.Owner;
            }
            return null;
        }

        /// <summary>
        /// Sets the point's latitude and longitude from texts such as "5545С" and "03730В": spaces and
        /// the hemisphere letter, in either case, are removed before parsing, and the letter then sets
        /// the sign, so south and west are negative. A value that does not parse, such as "?", is left unset.
        /// </summary>
        protected static void SetSignedCoordinates(MapPoint point, string latitudeText, string longitudeText)
        {
            double latitude;
            double longitude;
            if (double.TryParse(latitudeText.Trim(new char[] { ' ', 'С', 'Ю', 'с', 'ю' }), out latitude))
            {
                point.Latitude = (latitudeText.IndexOfAny(new char[] { 'Ю', 'ю' }) >= 0) ? -latitude : latitude;
            }
            if (double.TryParse(longitudeText.Trim(new char[] { ' ', 'З', 'В', 'з', 'в' }), out longitude))
            {
                point.Longitude = (longitudeText.IndexOfAny(new char[] { 'З', 'з' }) >= 0) ? -longitude : longitude;
            }
        }
	}
}

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	// Зона
	[Serializable]
	public class ZoneField : Field
	{
		// Название зоны
		protected string _name;
		// Радиус зоны
		protected double _radius;
		// Координаты центр окружности
		protected CoordinateField _center;
		// Координаты точек границы
		protected List<CoordinateField> _border = new List<CoordinateField>();
		// Воздушный объем
		protected AirspaceVolume _airspaceVolume;

		// Конструктор
		public ZoneField()
		{
		}
		
		#region Свойства
		
		// Название зоны
		public string Name
		{
			get { return _name; }
		}

		// Радиус зоны
		public double Radius
		{
			get { return _radius; }
		}

		// Координаты центр окружности
		public CoordinateField Center
		{
			get { return _center; }
		}

		// Координаты точек границы 
		public List<CoordinateField> Border
		{
			get { return _border; }
		}
		
		// Воздушный объем
		public AirspaceVolume AirspaceVolume
		{
			get { return _airspaceVolume; }
			set { _airspaceVolume = value; }
		}

		#endregion
		
		#region Инициализация
		
		// Создает регулярное выражение для парсинга
		protected override Regex CreateParseRegex(Settings settings)
		{
			return new Regex(@"(?<zone> /ЗОНА)", RegexOptions);
		}
		
		// Создает регулярное выражение для поиска
		protected override Regex CreateSearchRegex(Settings settings)
		{
			return CreateParseRegex(settings);
		}
		
		// Ищет поле в заданном тексте.
		// Если параметр startIndex < 0, то текст парсится начиная с начала.
		// Если параметр length < 0, то текст парсится до конца.
		// Возвращает позицию найденной поля. Если не найдено, возвращается отрицательное число.
		protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			// Применяем регулярное выражение
			Match match = searchRegex.Match(text, startIndex, length);
			
			// Выполняем проверки
			if (match.Success && match.Groups["zone"].Success)
			{
				// Возвращаем позицию зоны
				return match.Groups["zone"].Index;
			}
			
			// Поле не найдено
			return -1;
		}
		
		// Интерпретирует поле.
		// Если параметр startIndex < 0, то текст парсится начиная с начала.
		// Если параметр length < 0, то текст парсится до конца.
		protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			// Отчищаем значения
			_name      = "";
			_radius    = 0;
			_center    = null;
			_border.Clear();

			// Применяем регулярное выражение
			Match match = parseRegex.Match(text, startIndex, length);
			
			// Выполняем инициализацию
			if (match.Success)
			{
				//  Локальные переменные
				Field radiusField = null;
				Field closingSignField = null;
				
				// Выполняем инициализацию
				Group zoneGroup      = match.Groups["zone"];
				
				// Выполняем первичную инициализацию
				int pos = zoneGroup.Index + zoneGroup.Length;
				// The zone ends at the first slash after "/ЗОНА" within the given range. That
				// slash becomes the closing-sign subfield and is counted in the zone length.
				int end = text.IndexOf("/", pos, startIndex + length - pos);
				
				if (end == -1)
				{
					// With no closing slash the zone runs to the end of the given range.
					end = startIndex + length;
				}
				else
				{
					closingSignField = new Field().Custom(FieldType.ZoneClose, "", "", "", Common.Color.Empty, end, 1, text.Substring(end, 1), null);
					end += 1;
				}
				
				_startIndex = zoneGroup.Index;
				_length     = end - zoneGroup.Index;
				_value      = text.Substring(_startIndex, _length);
				
				_subfields.Add(Create(zoneGroup, FieldType.ZoneWord));
				
				// Парсим радиус
				Match radiusMatch = _radiusRegex.Match(text, pos, end - pos);

				if (radiusMatch.Success)
				{
					// A failed parse leaves _radius at 0, and the zone is then treated as bordered
					// rather than circular.
					double.TryParse(radiusMatch.Groups["value"].Value, out _radius);

					radiusField = Create(radiusMatch, FieldType.ZoneRadius);
					// Coordinates are read from after the radius, so in "/ЗОНА NAME R=10 ..." the
					// point list starts after "R=10".
					pos = radiusField.End;
				}
				
				// Координаты
				List<CoordinateField> coordinates = new List<CoordinateField>();
				
				// Consecutive coordinates are read until one fails to parse, so anything after the
				// first unparsable token is ignored.
				while (true)
				{
					// Парсим координату
					CoordinateField coord = Create<CoordinateField>(null, text, pos, end - pos);
					
					if (ReferenceEquals(null, coord))
					{
						break;
					}
					
					// Добавляем координату в список
					coordinates.Add(coord);
					pos = coord.End;
				}
				
				// Получаем имя зоны
				pos = zoneGroup.Index + zoneGroup.Length;
				// The name runs from just after "/ЗОНА" up to the radius, or up to the first
				// coordinate, or up to end. With a closing slash that last
				// limit excludes the slash.
				int nameLen = ReferenceEquals(null, radiusField) ? (coordinates.Count > 0 ? coordinates[0].StartIndex : (ReferenceEquals(null, closingSignField) ? end : end - 1)) : radiusField.StartIndex;
				AnyNotEmptyField nameField = Create<AnyNotEmptyField>(null, text, pos, nameLen - pos);
				
				if (!ReferenceEquals(null, nameField))
				{
					Field name = new Field().Custom(FieldType.ZoneName, "",  "", "", Common.Color.Empty, nameField.StartIndex, nameField.Length, nameField.Value, null);
						
					_subfields.Add(name);
					_name = name.Value;
				}
				
				// Устанавливаем радиус
				if (!ReferenceEquals(null, radiusField))
				{
					_subfields.Add(radiusField);
				}
				
				// Проверяем зону
				if (_radius > 0)
				{
					if (coordinates.Count > 0)
					{
						_center = coordinates[0];
						_subfields.Add(_center);
						
						if (coordinates.Count > 1)
						{
							AddDiagnostic(new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.UnnecessaryPointsInZone, this));
						}
					}
					else
					{
						AddDiagnostic(new DiagnosticRecord(DiagnosticType.Error, DiagnosticRecordContent.MissingCenterPointOfZone, this));
					}
				}
				else if (coordinates.Count > 0)
				{
					_subfields.AddRange(coordinates.ConvertAll<Field>(delegate(CoordinateField f) { return f; }));
					_border.AddRange(coordinates);

					if (coordinates.Count < 3)
					{
						AddDiagnostic(new DiagnosticRecord(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.LessThan3PointsInZone, this));
					}
				}
				else if (string.IsNullOrEmpty(_name))
				{
					// A zone with no radius, no points and no name gets the same point-count
					// diagnostic. A named zone with no points gets none, because it can be looked
					// up by name.
					AddDiagnostic(new DiagnosticRecord(FlightManager.GetRouteDiagnosticsType(), DiagnosticRecordContent.LessThan3PointsInZone, this));
				}
				
				// This check is independent of the shape checks, so an unnamed zone can receive
				// two diagnostics.
				if (string.IsNullOrEmpty(_name))
				{
					AddDiagnostic(new DiagnosticRecord(DiagnosticType.Warning, DiagnosticRecordContent.MissingZoneName, this));
				}
				
				// The closing sign is added last so that subfields stay in text order.
				if (!ReferenceEquals(null, closingSignField))
				{
					_subfields.Add(closingSignField);
				}
			}
		}
		
		#endregion
		
		#region Взаимодействие с картой
		
		// Ищет зону на карте
		public void FindZoneOnMap()
		{
			if (ReferenceEquals(null, Map.Current))
			{
				return;
			}
			
			// Lookup is by name only. An unnamed zone clears the volume, while a missing map
			// leaves it unchanged.
			_airspaceVolume = string.IsNullOrEmpty(_name) ? null : Map.Current.FindVolume(_name);
		}
		
		#endregion

		#region Регулярные выражения
		
		// Выражение для парсинга радиуса
		private static Regex _radiusRegex = new Regex(@"(?<radius> (Р|R) = (?<value> \d{1,3}))", RegexOptions);
		
		#endregion
	}
}

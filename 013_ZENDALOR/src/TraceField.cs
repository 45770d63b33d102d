using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;
using System.Xml.Serialization;

namespace ZENDALOR
{
	// Трасса ZENDALOR
	[Serializable]
	public class TraceField : Field
	{
		// Код трассы
		protected Field _traceCodeField;
		// Уточнение трассы
		protected Field _traceAdditionField;
		// Найденная трасса на карте
		protected Airway _airway;
		
		// Конструктор
		public TraceField()
		{
		}

		// Код трассы и его позиция в маршруте
		public Field TraceCode
		{
			get { return _traceCodeField; }
		}

		// Уточнение трассы
		public Field TraceAddition
		{
			get { return _traceAdditionField; }
		}
		
		// Найденная трасса на карте
		public Airway Airway
		{
			get { return _airway; }
			set { _airway = value; }
		}

		
		// Создает регулярное выражение для парсинга трассы
		protected override Regex CreateParseRegex(Settings settings)
		{
			// The pattern accepts a Latin or Cyrillic route prefix, one to three digits and an
			// optional trailing letter, as in "UL123A", followed by an optional space or slash
			// that stays outside the "trace" group. It defines no "traceAddition" group.
			return new Regex(@"(?<trace> (?<traceCode> (A(R)? | B(D|G|R)? | C(A)? | D | E | F(E|K|R|V)? | G | H | I(N|P)? | J(L)? | K(D|H|I|L|Q|T)?   | L | M(F|G)? | N | P | Q | R | T(B|G|L|R|S)? | U(A|B|G|H|J|K|L|M|N|P|Q|R|T|V|W|Y|Z)?   | V(A|B|G|W)? | W | Y(N|U)? | Z(Z)? |  А(Р)? | Б(Д|Г|Р)? | Ц(А)? | Д | Е | Ф(Е|К|Р|Ж)? | Г | Х | И(Н|П)? | Й(Л)? | К(Д|Х|И|Л|Щ|Т|Я)? | Л | М(Ф|Г)? | Н | П | Щ | Р | Т(Б|Г|Л|Р|С)? | У(А|Б|Г|Х|Й|К|Л|М|Н|П|Щ|Р|Т|Ж|В|Ы|З|Ш)? | Ж(А|Б|Г|В)? | В | Ы(Н|У)? | З(З)? | Ю | Э | Ш | Я(А)?) \d{1,3} \p{L}?) ) (\s | /)?", RegexOptions);
		}

		// Создает регулярное выражение для поиска трассы
		protected override Regex CreateSearchRegex(Settings settings)
		{
			return CreateParseRegex(settings);
		}
		
		// Ищет трассу в заданном тексте
		protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			// Применяем регулярное выражение
			Match match = searchRegex.Match(text, startIndex, length);
			
			// Выполняем проверки
			if (match.Success && match.Groups["trace"].Success)
			{
				// Возвращаем позицию трассы
				return match.Groups["trace"].Index;
			}
			
			// Трасса не найдена
			return -1;
		}
		
		// Интерпретирует трассу
		protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			// Both subfields are reset first so that a failed match leaves no code or addition
			// from a previous parse.
			_traceCodeField = null;
			_traceAdditionField = null;
			
			// Применяем регулярное выражение
			Match match = parseRegex.Match(text, startIndex, length);
			
			// Выполняем инициализацию
			if (match.Success)
			{
				// Выполняем инициализацию
				Group  traceGroup      = match.Groups["trace"];
				Group  traceCodeGroup  = match.Groups["traceCode"];
				// The regex has no group with this name, so this group never succeeds and the
				// addition subfield is never created.
				Group  traceAddtionGroup = match.Groups["traceAddition"];
				
				_value      = traceGroup.Value;
				_startIndex = traceGroup.Index;
				_length     = traceGroup.Length;
				
				// The code subfield is always added on success, because "traceCode" is required
				// inside "trace".
				_subfields.Add(_traceCodeField = Create(traceCodeGroup, FieldType.TraceCode));
				
				if (traceAddtionGroup.Success)
				{
					_subfields.Add(_traceAdditionField = Create(traceAddtionGroup, FieldType.TraceAddition));
				}
			}
		}
		
		#region Взаимодействие с картой
		
		// Ищет трассу на карте
		public void FindTraceOnMap()
		{
			// Without a loaded map the previous Airway value is kept rather than cleared.
			if (ReferenceEquals(null, Map.Current))
			{
				return;
			}

			// The lookup uses only the code text, so any addition plays no part in finding the
			// airway.
			_airway = ReferenceEquals(null, _traceCodeField) ? null : Map.Current.FindAirway(_traceCodeField.Value);
		}
		
		#endregion
	}
}

/*
 * Splits a route text into an ordered list of typed subfields and then groups them into route
 * points. ParseField first pins fixed special words from left to right. It then fills each gap
 * between them by repeatedly taking the best match among the candidate parsers, and appends the
 * special word after each gap so the list stays in text order. Point names, bearings and
 * coordinates are then folded into PointField groups, each group and the whole field are rebuilt
 * from their subfields, and traces, points and zones are looked up on the map.
 * ParseField15Settings can narrow the candidates to point names and coordinates, or drop traces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>Маршрут</summary>
    [Serializable]
    public class Field15Field: Field
    {
        /// <summary>Список для разбора</summary>
        private static List<Field> _parseFields = new List<Field>();

        /// <summary>
        /// Статический конструктор
        /// </summary>
        static Field15Field()
        {
            // Candidate parsers shared by every instance of this class. Each gap in the route text
            // is offered to all of them, and the sort in ParseField picks the winner.
            _parseFields.Add(new ZoneField()); //Зона
            _parseFields.Add(new PointNameField()); //Пункт пути или точка
            _parseFields.Add(new SIDField()); //SID
            _parseFields.Add(new CoordinateField()); //Координаты
            _parseFields.Add(new MagneticBearingField()); //Магнитный пеленг
            _parseFields.Add(new SpeedAndAltitudeField()); //Скорость и высота полета
            _parseFields.Add(new RadiusField()); //Радиус
            _parseFields.Add(new TimesField()); //Время
            _parseFields.Add(new TraceField()); //След
            _parseFields.Add(new RouteField()); //Воздушная трасса и/или линия пути / В ТОЧКУ ВОССТАНОВЛЕНИЯ НЕ ВЫХОДИТЬ / РАДИАЛ / УДАЛЕНИЕ / РНАВ
            _parseFields.Add(new ReservedWordField()); //Зарезервированное слово
            _parseFields.Add(new DepthRangeField());
        }

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public Field15Field()
        {
        }

        /// <summary>
        /// Создать регулярное выражения для выполнения разбора.
        /// </summary>
        /// <returns></returns>
        protected override Regex CreateParseRegex(Settings settings)
        {
            // Parsing reuses the search pattern.
            return CreateSearchRegex(settings);
        }

        /// <summary>
        /// Создать регулярное выражения для выполнения поиска.
        /// </summary>
        /// <returns></returns>
        protected override Regex CreateSearchRegex(Settings settings)
        {
            // Matches an optional dash and whitespace, then either a run of word characters or a
            // slash-delimited marker: a slash, an optional М, an optional А, up to two digits and
            // a closing slash, such as "/М5/".
            return new Regex(@"\s* -? \s* (?<route> (\w+) | (/ МР?А? (\d{1,2})? /))", RegexOptions);
        }

        /// <summary>
        /// Найти поле с помощью регулярного выражения.
        /// </summary>
        /// <param name="searchRegex"></param>
        /// <param name="text"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match Matches = searchRegex.Match(text, startIndex, length);
            if (Matches.Success && Matches.Groups["route"].Success)
            {
                // Returns the start of the route group, so a leading dash and whitespace are not
                // counted. Returns -1 when nothing matches in the range.
                return Matches.Groups["route"].Index;
            }
            return -1;
        }

        /// <summary>
        /// Выполнить разбор с помощью регулярного выражения.
        /// </summary>
        /// <param name="parseRegex"></param>
        /// <param name="text"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            ParseField15Settings parsingSettings = settings as ParseField15Settings;
            // Without ParseField15Settings, including null settings, both flags are false and the
            // coordinate settings stay null, so the full candidate list is used.
            bool parseOnlyPointNamesAndCoordinates = !object.ReferenceEquals(null, parsingSettings) && parsingSettings.ParseOnlyPointNamesAndCoordinates;
            bool airways = !object.ReferenceEquals(null, parsingSettings) && parsingSettings.NotSearchAirways;

            ParseCoordinateFieldSettings parseCoordinateFieldSettings = object.ReferenceEquals(null, parsingSettings) ? null : parsingSettings.ParseCoordinateFieldSettings;

            int start = startIndex;
            int end = startIndex + length;
            Field field = null, group = null;
            Field field2 = null;
            // spesialFields collects the chosen special words in text order. specials is a scratch
            // list reused by both passes and cleared after every pick.
            List<Field> spesialFields = new List<Field>();
            List<Field> specials = new List<Field>();
            if (!parseOnlyPointNamesAndCoordinates)
            {
                #region Определяем спец поля.
                // Greedy left-to-right scan. Each round searches every special word from start to
                // end, keeps the leftmost hit (the longest on a tie) and resumes after it, so
                // picked words never overlap. Example: with hits at 4, at 10 with length 3 and at
                // 10 with length 5, the word at 4 wins and the next round starts at its End.
                while (true)
                {
                    foreach (SpecialWord pair in SpecialWord.SpecialWords)
                    {
                        if (!string.IsNullOrEmpty(pair.SearchText))
                        {
                            int index = text.IndexOf(pair.SearchText, start, end - start);
                            if (index != -1)
                            {
                                // Special words of the route-like types become the same field
                                // classes that the candidate parsers produce, so the grouping
                                // below treats them alike. Any other type is wrapped in a
                                // SpecialWordField that holds the word.
                                switch (pair.Type)
                                {
                                    case SpecialWordType.ReservedWord:
                                        field = new ReservedWordField();
                                        break;
                                    case SpecialWordType.PointName:
                                        field = new PointNameField();
                                        break;
                                    case SpecialWordType.SID:
                                        field = new SIDField();
                                        break;
                                    case SpecialWordType.Trace:
                                        field = new TraceField();
                                        break;
                                    case SpecialWordType.Route:
                                        field = new RouteField();
                                        break;
                                    default:
                                        field = new SpecialWordField { SpecialWord = pair };
                                        break;
                                }
                                field.Custom(index, pair.SearchText.Length, text.Substring(index, pair.SearchText.Length));
                                specials.Add(field);
                            }
                        }
                    }
                    // The loop ends only when a round finds nothing. An empty special-word list,
                    // or no hits, leaves spesialFields empty, and the whole range becomes one gap.
                    if (specials.Count == 0)
                        break;

                    specials.Sort(delegate(Field f1, Field f2)
                    {
                        if (f1.StartIndex == f2.StartIndex)
                        {
                            if (f1.Length == f2.Length)
                                return 0;
                            return f1.Length > f2.Length ? -1 : 1;
                        }
                        return f1.StartIndex < f2.StartIndex ? -1 : 1;
                    });
                    spesialFields.Add(field = specials[0]);
                    start = field.End;
                    specials.Clear();
                }
                #endregion Определяем спец поля.
            }

            start = startIndex;
            end = startIndex + length;
            // With ParseOnlyPointNamesAndCoordinates, only two fresh parsers are tried; otherwise
            // the shared static list is used.
            List<Field> fields = parseOnlyPointNamesAndCoordinates ? new List<Field>(new Field[] { new PointNameField(), new CoordinateField() }) : _parseFields;
            BaseCommonLibrary.Settings localSetting;
            CoordinateField cf;
            int i;
            // specialIndex -1 is the gap before the first special word. Gap k runs from the End of
            // special word k to the start of special word k+1, and the last gap runs to the end of
            // the range. With no special words, one pass covers startIndex to startIndex+length.
            for (int specialIndex = -1; specialIndex < spesialFields.Count; specialIndex++)
            {
                start = specialIndex == -1 ? startIndex : spesialFields[specialIndex].End;
                end = specialIndex == spesialFields.Count - 1 ? startIndex + length : spesialFields[specialIndex + 1].StartIndex;

                do
                {
                    foreach (ZENDALOR.Field f in fields)
                    {
                        localSetting = null;
                        // Only coordinate parsing receives settings; every other candidate is
                        // created with null settings.
                        if (f is ZENDALOR.CoordinateField)
                        {
                            localSetting = parseCoordinateFieldSettings;
                        }
                        group = f.Create(localSetting, text, start, end - start);
                        field = group;
                        // Null or zero-length results are not candidates, so every winner moves
                        // start forward.
                        if (!object.ReferenceEquals(null, group) && field.Length > 0)
                            specials.Add(field);
                    }
                    // NotSearchAirways drops the trace candidates, so that text has to be matched
                    // by another parser or be left over.
                    if (airways)
                        specials.RemoveAll(f => f.FieldType == ZENDALOR.FieldType.Trace);

                    // No candidate fits the rest of the gap. That remainder gets no subfield, and
                    // parsing moves on to the next special word.
                    if (specials.Count == 0)
                        break;
                    foreach (ZENDALOR.Field f in specials)
                    {
                        //если есть координата, то, выходит что точка это часть координаты (1231231010000E)
                        if (f is PointNameField)
                        {
                            // When a coordinate was also found and its text appears inside the
                            // point name after position 0, the point name is cut back to the part
                            // before it. Only the first coordinate in the list is checked.
                            // Example: a point value made of "AB" followed by the coordinate's
                            // value gives i = 2 and a point name of length 2. An i of 0 or -1
                            // leaves the name unchanged.
                            cf = (specials.Find(tf => tf is CoordinateField)) as CoordinateField;
                            if (!object.ReferenceEquals(null, cf))
                            {
                                i = f.Value.IndexOf(cf.Value);
                                if (i > 0)
                                {
                                    f.Custom(f.StartIndex, i, f.Value.Substring(0, i));
                                }
                            }
                        }
                    }
                    // Order: leftmost start first; at the same start a reserved word beats
                    // everything; then the longer match wins; on equal length, trace beats SID and
                    // trace beats speed/altitude.
                    specials.Sort(delegate(Field f1, Field f2)
                    {
                        // Example: at the same start, a 7-character trace beats a 7-character SID,
                        // while a 5-character reserved word still beats that 7-character trace.
                        if (f1.StartIndex == f2.StartIndex)
                        {
                            if (f1 is ReservedWordField && f2 is ReservedWordField) return 0;
                            if (f1 is ReservedWordField || f2 is ReservedWordField)
                            {
                                return f1 is ReservedWordField ? -1 : 1;
                            }
                            if (f1.Length == f2.Length)
                            {
                                if (f1 is TraceField && f2 is SIDField) return -1; //что бы не было путаницы SIDSTARA-BVV! SIDSTAR это след
                                if (f1 is SIDField && f2 is TraceField) return 1;

                                if(f1 is TraceField && f2 is SpeedAndAltitudeField) return -1;//что бы не было путаницы NUKRA29-100! 100-это точка
                                if (f1 is SpeedAndAltitudeField && f2 is TraceField) return 1;
                                // Other equal-length ties return 0. List<T>.Sort is not stable, so
                                // the order of _parseFields does not reliably decide which of them
                                // ends up first.
                                return 0;
                            }
                            return f1.Length > f2.Length ? -1 : 1;
                        }
                        return f1.StartIndex < f2.StartIndex ? -1 : 1;
                    });

                    // Only the winner is kept, and the next round starts at its End. The gap is
                    // finished when start lands exactly on end.
                    _subfields.Add(field = specials[0]);
                    start = field.End;
                    specials.Clear();
                } while (start != end);

                // Appends the special word that closes this gap, keeping _subfields in text order.
                if (specialIndex + 1 < spesialFields.Count)
                {
                    _subfields.Add(spesialFields[specialIndex + 1]);
                }
            }

            // Moves the flat list into spesialFields and empties _subfields, so the grouping below
            // can rebuild _subfields with PointField groups.
            spesialFields.Clear();
            spesialFields.AddRange(_subfields);
            _subfields.Clear();

            // pf2 is the point group currently open. Fields that neither close it nor open a new
            // one, such as speed and altitude, radius or times after a point name, are attached to
            // it.
            PointField pf2 = null;

            //объединяем подполя (например, точку (пункт пути) и координату или пеленг) в под-поле "ПУНКТ ПУТИ"
            for (i = 0; i < spesialFields.Count; i++)
            {
                field = spesialFields[i];
                field2 = i == 0 ? null : spesialFields[i - 1];

                // These types close the open point group, so they and the fields after them stay
                // top-level until the next point name, bearing or separate coordinate.
                if (field is SIDField || field is ZoneField || field is TraceField || field is RouteField || field is ReservedWordField || field is DepthRangeField || field is SpecialWordField)
                {
                    pf2 = null;
                }
                // Each point name or magnetic bearing opens its own PointField.
                if (field is PointNameField || field is MagneticBearingField)
                {
                    _subfields.Add(pf2 = new PointField());
                }
                if (field is CoordinateField)
                {
                    // A coordinate opens a new point unless a point name comes right before it. If
                    // it touches that name (End equals StartIndex), it joins that point. If it is
                    // separated from the name, it joins only when it starts with '(' or a '/' lies
                    // between them. Example: a name ending at 20 and a coordinate at 21, with only
                    // a space between, gives find = true and a new point.
                    bool find = false;
                    if (!(field2 is PointNameField))
                    {
                        find = true;
                    }
                    else if (field2.End == field.StartIndex)
                    {
                        find = false;
                    }
                    else if (text[field.StartIndex] != '(' && text.IndexOf('/', field2.End, field.StartIndex - field2.End) == -1)//если не начинается со скобки и не имеет "дробного указателя", то уникальная
                    {
                        find = true;
                    }
                    if (find)
                    {
                        _subfields.Add(pf2 = new PointField());
                    }
                }
                // Grouped fields get the group as their Owner. With no group open, the field stays
                // top-level in _subfields.
                if (!object.ReferenceEquals(null, pf2))
                {
                    pf2.Subfields.Add(field);
                    field.Owner = pf2;
                }
                else
                {
                    _subfields.Add(field);
                }
            }
            // SetBySubfields runs on every PointField first and then on this field, so the inner
            // groups are complete before the outer one is rebuilt.
            foreach (ZENDALOR.Field f in _subfields)
            {
                if (f is PointField)
                    f.SetBySubfields(false, false, text);
            }

            SetBySubfields(false, false, text);

            // last passes the previous PointField's Point into the next lookup, so points are
            // matched on the map in route order.
            Coordinate last = null;

            for (int k = 0; k < _subfields.Count; k++)
            {
                if (_subfields[k] is TraceField)
                {
                    (_subfields[k] as TraceField).FindTraceOnMap();
                }
                // Point lookup runs only when SearchMapPointsForFields is set, and last stays null
                // otherwise. Trace and zone lookups run regardless.
                if (_subfields[k] is PointField && RunSettings.Settings.SearchMapPointsForFields)
                {
                    (_subfields[k] as PointField).FindPointOnMap(last);
                    last = (_subfields[k] as PointField).Point;
                }
                if (_subfields[k] is ZoneField)
                {
                    (_subfields[k] as ZoneField).FindZoneOnMap();
                }
            }
        }
    }
}

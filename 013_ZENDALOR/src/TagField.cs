/*
 * Parses a tag made of a name from the TagFieldType set, a slash and an optional value, then
 * splits the value into typed subfields according to which tag name matched. The static
 * constructor turns every TagFieldType value into a tuple whose third item is a regex fragment.
 * The search and parse regexes are both alternations of those fragments, each wrapped in a group
 * named after the enum value, so ParseField can tell the tag type by checking which named group
 * succeeded. SearchField only locates the name and slash. ParseField takes the name, the whole
 * value and the type, then passes the value span to a type-specific parser or narrows it with a
 * private regex.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ZENDALOR
{
    [Serializable]
    public class TagField : Field
    {
        /// <summary>
        /// Subfield for the matched tag name; reset to null at the start of every ParseField.
        /// </summary>
        protected Field _tagNameField;
        /// <summary>
        /// Subfield for the text after the slash. It stays null when the tag has no value, and for
        /// REG and ORGN it is replaced by a narrower field.
        /// </summary>
        protected Field _tagValueField;

        /// <summary>
        /// Set from whichever named tag group succeeded. Unlike the two fields above it is not
        /// cleared at the start of ParseField, so after a failed match it keeps its previous value.
        /// </summary>
        protected TagFieldType _tagType;

        public TagField()
        {

        }

        public Field TagName
        {
            get
            {
                return _tagNameField;
            }
        }

        public Field TagValue
        {
            get
            {
                return _tagValueField;
            }
        }

        public TagFieldType TagType
        {
            get
            {
                return _tagType;
            }
        }

        /// <summary>
        /// Runs before the first instance or static member is used, so TagTypes and the two private
        /// regexes are ready before any regex is built or parsed. For each TagFieldType value it
        /// stores the value, its name (later used as a regex group name), its enum attachment as
        /// text (used as that group's pattern) and its description. The list order follows
        /// GetEnumValues, and that order becomes the order of the regex alternatives.
        /// </summary>
        static TagField()
        {
            // REG keeps only the leading run of digits and letters. The optional trailing space
            // lies outside the tagValue group, so it never becomes part of the value.
            _regRegex = new Regex(@"\s* (?<tagValue> (\d | \p{L})+) \s?", Field.RegexOptions);
            // ORGN keeps only the first one to eight non-space characters, e.g. a value ABCDEFGHIJ
            // yields ABCDEFGH.
            _orgnRegex = new Regex(@"\s* (?<tagValue> \S{1,8})", Field.RegexOptions);

            TagTypes = new List<Tuple<TagFieldType,string,string,string>>();
            
            foreach(TagFieldType type in BaseCommonLibrary.EnumHandler.GetEnumValues(typeof(TagFieldType)))
            {
                TagTypes.Add(new Tuple<TagFieldType, string, string, string>(type, type.ToString(), 
                    BaseCommonLibrary.EnumHandler.GetEnumAttachment(type).ToString(), BaseCommonLibrary.EnumHandler.GetEnumDescription(type) ) );
            }
        }

        /// <summary>
        /// {Тип группы, Имя, Регулярное выражение, Данные для списка}
        /// </summary>
        [NonSerialized]
        public static List<Tuple<TagFieldType, string, string, string>> TagTypes;

        

        /// <summary>
        /// Builds one named group per TagTypes entry, joins them with |, and appends the slash and
        /// an optional value. Joining starts from regexags[0], so TagTypes must hold at least one
        /// entry. The value must begin and end on a non-space character but may contain spaces, so
        /// it runs to the last non-space character in the range and trailing whitespace is left
        /// out.
        /// </summary>
        protected override Regex CreateParseRegex(BaseCommonLibrary.Settings settings)
        {            
            var regexags = new List<string>();

            foreach (var type in TagTypes)
            {
                regexags.Add(string.Format(@"(?<{0}> {1})", type.Item2, type.Item3 ));
            }

            string regexagsJoined = regexags[0];

            for (int i = 1; i < regexags.Count; i++)
            {
                regexagsJoined += " | " + regexags[i];
            }

            return new Regex(@"(?<tag> (?<tagName> " + regexagsJoined + @")\s* / " +
                
              @"(\s*(?<tagValue> \S (\S | \s*\S)*))?)", Field.RegexOptions);
        }

        /// <summary>
        /// Uses the same alternation as the parse regex but ends at the slash, so a search needs
        /// only the tag name and its slash and never depends on the value.
        /// </summary>
        protected override Regex CreateSearchRegex(BaseCommonLibrary.Settings settings)
        {
            var regexags = new List<string>();

            foreach (var type in TagTypes)
            {
                regexags.Add(string.Format(@"(?<{0}> {1})", type.Item2, type.Item3));
            }

            string regexagsJoined = regexags[0];

            for (int i = 1; i < regexags.Count; i++)
            {
                regexagsJoined += " | " + regexags[i];
            }

            bool rightToLeft;
            // Only SearchFieldBaseSettings carry a direction; any other settings, including null,
            // search left to right.
            if (settings is SearchFieldBaseSettings)
                rightToLeft = (settings as SearchFieldBaseSettings).RightToLeft;
            else
                rightToLeft = false;

            return new Regex(@"(?<tag> (?<tagName> " + regexagsJoined + @")\s* /)", rightToLeft ? RightToLeftRegexOptions : Field.RegexOptions);
        }

        /// <summary>
        /// Returns where the whole tag group begins, which is the first character of the tag name,
        /// or -1 when nothing in the given range matched.
        /// </summary>
        protected override int SearchField(BaseCommonLibrary.Settings settings, System.Text.RegularExpressions.Regex searchRegex, string text, int startIndex, int length)
        {
            Match m = searchRegex.Match(text, startIndex, length);

            if (m.Success && m.Groups["tag"].Success)
                return m.Groups["tag"].Index;

            return -1;
        }

        static private Regex _regRegex;
        static private Regex _orgnRegex;

        /// <summary>
        /// Matches inside the given range, records the tag's text and span, and adds the name and
        /// value subfields before refining the value by tag type. After each refinement that
        /// changes children, this tag is rebuilt through SetBySubfields.
        /// </summary>
        protected override void ParseField(BaseCommonLibrary.Settings settings, System.Text.RegularExpressions.Regex parseRegex, 
            string text, int startIndex, int length)
        {
            _tagNameField = null;
            _tagValueField = null;

            Match m = parseRegex.Match(text, startIndex, length);

            if (m.Success)
            {
                Group gTag = m.Groups["tag"];
                Group gTagName = m.Groups["tagName"];
                Group gTagValue = m.Groups["tagValue"];

                _value = gTag.Value;

                _startIndex = gTag.Index;
                _length = gTag.Length;

                _subfields.Add(_tagNameField = Create(gTagName, ZENDALOR.FieldType.TagName));

                // There is no break, so if more than one group succeeded, the last one in TagTypes
                // order would win.
                foreach (var type in TagTypes)
                {
                    if (m.Groups[type.Item2].Success)
                        _tagType = type.Item1;
                }

                if (gTagValue.Success)
                {
                    _subfields.Add(_tagValueField = Create(gTagValue, ZENDALOR.FieldType.TagValue));
                }

                // A tag without a value keeps only its name subfield and skips the type-specific
                // parsing.
                if (object.ReferenceEquals(null, _tagValueField))
                    return;

                switch (_tagType)
                {
                    // Reads EETValueField items one after another. Each starts where the previous
                    // one ended, the range shrinks toward the value's end, and the loop stops at
                    // the first Create that returns null.
                    case TagFieldType.EET:
                        {
                            int currIndex = _tagValueField.StartIndex;
                            int end = _tagValueField.End;
                            EETValueField eetSubfield = null;

                            while (!object.ReferenceEquals(null, (eetSubfield = Field.Create<EETValueField>(null, text, currIndex, end - currIndex))))                            {
                                _tagValueField.Subfields.Add(eetSubfield);
                                currIndex = eetSubfield.End;
                            }

                            // The value field is rebuilt from its subfields before this tag, inner
                            // before outer. With no items, both keep their matched spans.
                            if (_tagValueField.Subfields.Count > 0)
                            {
                                _tagValueField.SetBySubfields(true, false, text);
                                this.SetBySubfields(true, false, text);
                            }
                            break;
                        }
                    // DATA and DOF parse the whole value as one DateField; DOF turns on
                    // RplBeginEndDateFormat while DATA sets HasYear to false. If no date is found,
                    // the value gets no subfield and neither field is rebuilt.
                    case TagFieldType.DATA:
                    case TagFieldType.DOF:
                        {
                            DateFieldSettings dateFieldSettings;
                            if (_tagType == TagFieldType.DOF)
                                dateFieldSettings = new DateFieldSettings() { RplBeginEndDateFormat = true };
                            else
                                dateFieldSettings = new DateFieldSettings() { HasYear = false };

                            DateField dateField = Create<DateField>(dateFieldSettings, text, _tagValueField.StartIndex, _tagValueField.Length);
                            if (!object.ReferenceEquals(null, dateField))
                            {
                                _tagValueField.Subfields.Add(dateField);
                                _tagValueField.SetBySubfields(true, false, text);
                                this.SetBySubfields(true, false, text);
                            }
                            break;
                        }
                    // Uses the same sequential loop as EET, with FlightCountTypeCategoryField for
                    // each item.
                    case TagFieldType.TYP:
                        {
                            int currIndex = _tagValueField.StartIndex;
                            int end = _tagValueField.End;
                            FlightCountTypeCategoryField fieldSubfield = null;
                            
                            while (!object.ReferenceEquals(null, (fieldSubfield = Field.Create<FlightCountTypeCategoryField>(null, text, currIndex, end - currIndex))))
                            {
                                _tagValueField.Subfields.Add(fieldSubfield);
                                currIndex = fieldSubfield.End;
                            }

                            if (_tagValueField.Subfields.Count > 0)
                            {
                                _tagValueField.SetBySubfields(true, false, text);
                                this.SetBySubfields(true, false, text);
                            }
                            break;
                        }
                    // These point tags use Field15Field to split the value. The children it
                    // produces later replace the value field's children.
                    case TagFieldType.ATO:
                    case TagFieldType.DEP:
                    case TagFieldType.DEST:
                    case TagFieldType.ALTN:
                    case TagFieldType.PAP:
                    {                            
                        Field15Field field15Subfield = Field15Field.Parse<Field15Field>(null, text, _tagValueField.StartIndex, _tagValueField.Length);

                        // For PAP the value ends up as a single PointField holding a name and at
                        // most one coordinate.
                        if (_tagType == TagFieldType.PAP)
                        {
                            // When Field15Field found nothing, the whole non-empty value text
                            // becomes one PointNameField.
                            if (field15Subfield.Subfields.Count == 0 )
                            {
                                if (!string.IsNullOrEmpty(_tagValueField.Value))
                                    field15Subfield.Subfields.Add(new PointNameField().Custom(_tagValueField.StartIndex, _tagValueField.Length, _tagValueField.Value));
                            }
                            else
                            {
                                // Flattens the grandchildren and merges everything before the
                                // first CoordinateField into one PointNameField. With
                                // grandchildren [A, B, coordinate, C], coordIndex is 2, the name
                                // runs from A's start to B's end including the text between them,
                                // and the list becomes [name, coordinate], so C is dropped.
                                // Without a coordinate, coordIndex equals the count and every item
                                // merges into the name. When the coordinate comes first,
                                // coordIndex is 0 and the children stay as Field15Field left them.
                                List<Field> allfields = new List<Field>();

                                foreach (Field f in field15Subfield.Subfields)
                                {
                                    allfields.AddRange(f.Subfields);
                                }

                                Field coordField = allfields.Find((f) => f is CoordinateField);

                                int coordIndex = !object.ReferenceEquals(null, coordField) ? allfields.IndexOf(coordField) : allfields.Count;

                                if (coordIndex > 0)
                                {
                                    int start = allfields[0].StartIndex;
                                    int nameLength = allfields[coordIndex - 1].End - start;
                                    field15Subfield.Subfields.Clear();
                                    field15Subfield.Subfields.Add(new PointNameField().Custom(start, nameLength, text.Substring(start, nameLength)));

                                    if (!object.ReferenceEquals(null, coordField))
                                        field15Subfield.Subfields.Add(coordField);
                                }
                            }

                            // The remaining children are wrapped in one new PointField, which
                            // becomes Field15Field's only child.
                            PointField pointField = new PointField();
                            pointField.Subfields.AddRange(field15Subfield.Subfields);
                            pointField.SetBySubfields(false, false, text);

                            field15Subfield.Subfields.Clear();
                            field15Subfield.Subfields.Add(pointField);
                        }
                        else
                        {
                            // For the other point tags, when Field15Field reports more than one
                            // point, every point is folded into the first: the grandchildren of
                            // each later child are appended to the first child, which then becomes
                            // the only child.
                            if ( field15Subfield.GetFields(ZENDALOR.FieldType.Point).Count > 1)
                            {
                                Field runFirstName = null;
                                Field firstSubfield = field15Subfield[0];                                

                                for (int i = 1; i < field15Subfield.Subfields.Count; i++)
                                {                                    
                                    firstSubfield.Subfields.AddRange(field15Subfield.Subfields[i].Subfields);
                                } 
                                
                                field15Subfield.Subfields.Clear();
                                field15Subfield.Subfields.Add(firstSubfield);

                                // Each run of adjacent PointNameFields becomes one name. The first
                                // name of the run is stretched to end where the next one ends, and
                                // the next one is removed; i-- makes the loop check the item that
                                // slides into its place. For children [N1, N2, coordinate, N3], N1
                                // grows to cover N1 through N2, the coordinate resets the run, and
                                // N3 starts a new run.
                                for (int i = 0; i < firstSubfield.Subfields.Count; i++)
                                {
                                    if (firstSubfield[i] is PointNameField )
                                    {
                                        if (object.ReferenceEquals(null, runFirstName))
                                        {
                                            runFirstName = firstSubfield[i];
                                            continue;
                                        }
                                        else
                                        {
                                            int newLength = firstSubfield[i].End - runFirstName.StartIndex;
                                            runFirstName.Custom(runFirstName.StartIndex, newLength, text.Substring(runFirstName.StartIndex, newLength));
                                            firstSubfield.Subfields.RemoveAt(i);
                                            i--;
                                        }
                                    }
                                    else
                                    {
                                        runFirstName = null;
                                    }
                                }
                                // The merged point is rebuilt from its new children.
                                firstSubfield.SetBySubfields(true, false, text);
                            }
                        }

                        // The value field takes over Field15Field's children and the tag is
                        // rebuilt from its own subfields; the value field itself is not rebuilt
                        // here.
                        _tagValueField.Subfields.Clear();
                        _tagValueField.Subfields.AddRange(field15Subfield.Subfields);
                        this.SetBySubfields(false, false, text);
                        break;
                    }
                    // REG and ORGN replace the value with a narrower one found by the private
                    // regexes, e.g. a REG value AB123-X becomes AB123. The old value field is
                    // removed from _subfields before the new one is added, so the tag keeps a
                    // single value subfield.
                    case TagFieldType.REG:
                    case TagFieldType.ORGN:
                        {
                            int currIndex = _tagValueField.StartIndex;
                            int end = _tagValueField.End;

                            try
                            {
                                Match match;
                                if (_tagType == TagFieldType.REG)
                                    match = _regRegex.Match(text, currIndex, end - currIndex);
                                else
                                    match = _orgnRegex.Match(text, currIndex, end - currIndex);

                                if (match.Success)
                                {
                                    _subfields.Remove(_tagValueField);
                                    _subfields.Add(_tagValueField = Create(match.Groups["tagValue"], ZENDALOR.FieldType.TagValue));
                                    this.SetBySubfields(false, false, text);
                                }
                            }
                            catch (Exception e)
                            {
                                // Any failure is logged with the value's start and end positions
                                // and then thrown again.
                                BaseCommonLibrary.Utils.Log.Add(string.Format("TagField.cs line {0} start {1} end {2} ", 410, currIndex, end), e);
                                throw e;
                            }
                            break;
                        }
                }
            }
        }
    }
}

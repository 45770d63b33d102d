/*
 * Parses amendment text made of one or more "-NN/value" items. Field22Field finds the first "-NN/"
 * marker, cuts the range at every later marker and gives each piece to a Field22SubField. Each
 * subfield reads its number and value. For numbers 7, 8, 9, 10, 13, 15, 16 and 18, it also parses
 * the value again with the matching field class.
 */
using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>Поправка</summary>
    [Serializable]
    public class Field22Field : Field
    {
        public Field22Field()
        {
            
        }

        /// <summary>
        /// Создать регулярное выражения для выполнения разбора.
        /// </summary>
        /// <returns></returns>
        protected override Regex CreateParseRegex(Settings settings)
        {
            // Matches a dash, one or two digits and a slash, then an optional value. The value
            // starts at a non-space and may contain inner whitespace but no trailing whitespace.
            // Example: "-7/ABC DEF " gives number 7 and value "ABC DEF".
            return new Regex(@"(?<field22> (?<fieldNumber> - \s* (?<number> \d{1,2}) \s* /)(\s*(?<fieldValue> \S (\S | \s*\S)*))?)", RegexOptions);
        }

        /// <summary>
        /// Создать регулярное выражения для выполнения поиска.
        /// </summary>
        /// <returns></returns>
        protected override Regex CreateSearchRegex(Settings settings)
        {
            return CreateParseRegex(settings);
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
            if (Matches.Success && Matches.Groups["field22"].Success)
            {
                // field22 starts with the dash, so this is the position of the marker. Returns -1
                // when nothing matches.
                return Matches.Groups["field22"].Index;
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
            int end = startIndex + length;

            int start, i, j;
            Field22SubField field = new Field22SubField();
            Regex searchRegex = field.GetSearchRegex(null);

            // The first marker is found with this class's search regex. Later markers are found
            // with Field22SubField's regex, which uses the same pattern.
            Match m = GetSearchRegex(null).Match(text, startIndex, length);
            if (m.Success)
            {
                Group fieldNumber = m.Groups["fieldNumber"];
                i = fieldNumber.Index;
                j = fieldNumber.Index + fieldNumber.Length;
                _startIndex = i;
                bool retur = false;
                // Each subfield runs from its marker to the start of the next marker, or to the
                // range end for the last one. Example: "-7/ABC -15/XYZ" gives "-7/ABC " and
                // "-15/XYZ". Any dash, digits and slash inside a value therefore starts a new
                // item.
                while (!retur)
                {
                    field = new Field22SubField();
                    start = i;
                    // Searching from j, just past the current marker's slash, keeps the current
                    // marker from being found again.
                    m = searchRegex.Match(text, j, end - j);
                    if (m.Success)
                    {
                        fieldNumber = m.Groups["fieldNumber"];
                        i = fieldNumber.Index;
                        j = fieldNumber.Index + fieldNumber.Length;
                    }
                    if (!m.Success || i > end)
                    {
                        i = end;
                        retur = true;
                    }
                    field.Parse(null, field.GetParseRegex(null), text, start, i - start);
                    _subfields.Add(field);
                }

                // Runs only after all items are added. With no marker in the range it is not
                // called, and no subfields are added.
                SetBySubfields(true, true, text);
            }
        }

    }


    /// <summary>Поправка</summary>
    [Serializable]
    public class Field22SubField : Field
    {
        /// <summary>Поле с номером</summary>
        protected Field _fieldNumber;
        /// <summary>Поле со значением</summary>
        protected Field _fieldValue;

        /// <summary>Число</summary>
        protected int _number = -1;

        public Field22SubField()
        {

        }

        /// <summary>
        /// Number is -1 until a parse succeeds.
        /// </summary>
        public int Number
        {
            get { return _number; }
        }

        public Field FieldNumber
        {
            get { return _fieldNumber; }
        }

        public Field FieldValue
        {
            get { return _fieldValue; }
        }

        /// <summary>
        /// Создать регулярное выражения для выполнения разбора.
        /// </summary>
        /// <returns></returns>
        protected override Regex CreateParseRegex(Settings settings)
        {
            return new Regex(@"(?<field22> (?<fieldNumber> - \s* (?<number> \d{1,2}) \s* /)(\s*(?<fieldValue> \S (\S | \s*\S)*))?)", RegexOptions);
        }

        /// <summary>
        /// Создать регулярное выражения для выполнения поиска.
        /// </summary>
        /// <returns></returns>
        protected override Regex CreateSearchRegex(Settings settings)
        {
            return CreateParseRegex(settings);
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
            if (Matches.Success && Matches.Groups["field22"].Success)
            {
                return Matches.Groups["field22"].Index;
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
            // Resetting first means a failed match leaves Number at -1 and both fields null, not
            // holding values from an earlier parse.
            _number = -1;
            _fieldNumber = null;
            _fieldValue = null;

            Match m = parseRegex.Match(text, startIndex, length);
            if (m.Success)
            {
                Group field22 = m.Groups["field22"];
                Group fieldNumber = m.Groups["number"];
                Group fieldValue = m.Groups["fieldValue"];

                _value = field22.Value;
                _startIndex = field22.Index;
                _length = field22.Length;

                _subfields.Add(_fieldNumber = Field.Create(fieldNumber, FieldType.Field22Number));
                // Number comes from the digits group alone, without the dash and the slash.
                _number = int.Parse(_fieldNumber.Value);
                if (fieldValue.Success)
                {
                    _subfields.Add(_fieldValue = Field.Create(fieldValue, FieldType.Field22Value));
                    // Only these numbers get a nested parse of the value span, with null settings;
                    // for any other number the value stays plain text. A nested route field
                    // therefore parses with every flag off.
                    switch (_number)
                    {
                        case 7:
                            _fieldValue.Subfields.Add(Field.Create<Field07Field>(null, text, _fieldValue.StartIndex, _fieldValue.Length));
                            break;
                        case 8:
                            _fieldValue.Subfields.Add(Field.Create<Field08Field>(null, text, _fieldValue.StartIndex, _fieldValue.Length));
                            break;
                        case 9:
                            _fieldValue.Subfields.Add(Field.Create<Field09Field>(null, text, _fieldValue.StartIndex, _fieldValue.Length));
                            break;
                        case 10:
                            _fieldValue.Subfields.Add(Field.Create<Field10Field>(null, text, _fieldValue.StartIndex, _fieldValue.Length));
                            break;
                        case 13:
                            _fieldValue.Subfields.Add(Field.Create<Field13Field>(null, text, _fieldValue.StartIndex, _fieldValue.Length));
                            break;
                        case 15:
                            _fieldValue.Subfields.Add(Field.Create<Field15Field>(null, text, _fieldValue.StartIndex, _fieldValue.Length));
                            break;
                        case 16:
                            _fieldValue.Subfields.Add(Field.Create<Field16Field>(null, text, _fieldValue.StartIndex, _fieldValue.Length));
                            break;
                        case 18:
                            _fieldValue.Subfields.Add(Field.Create<Field18Field>(null, text, _fieldValue.StartIndex, _fieldValue.Length));
                            break;
                    }
                    _fieldValue.Subfields.Find(f => object.ReferenceEquals(null, f));
                    // Field.Create may return null when the value does not parse as that field.
                    // Such entries are removed, so Subfields holds only successful parses.
                    _fieldValue.Subfields.RemoveAll(f => object.ReferenceEquals(null, f));
                }
            }

        }



    }




}

using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Класс информационного поля, содержащего информацию об эшелоне полета.
    /// По умолчанию парный разбор строки и разбор шаблона происходит корректно.
    /// </summary>
    /// <example>
    /// <code>
    /// "С0500", "S0500" - обычный эшелон полета.
    /// "F010"           - эшелоны полета над переходным уровнем.
    /// "ПВП"            - полет по визуальным правилам.
    /// "IFR"            - полет по приборам.
    /// </code>
    /// </example>
    [Serializable]
    public class AltitudeField : Field
    {
        /// <summary>
        /// Stays 0 when the text does not match or the number cannot be parsed.
        /// </summary>
        protected double _altitude = 0;
        public AltitudeField() : base() {}

        /// <summary>
        /// Эшелон.
        /// </summary>
        /// <remarks>
        /// <para>СХХХХ, С не над переходным эшелоном
        /// указывается без кода С (-1: 2)</para>
        /// <para>ЕХХХ, Е над переходным эшелоном (-2: 3)</para>
        /// <para>ХХХХ - абс.высота в метрах (-3: 4)</para>
        /// <para>НОТАМ F... - высота в футах выраженная в стандартном барическом уровне (-4: 5)</para>
        /// <para>НОТАМ А ... - высота над уровнем моря в футах(минимальная безопасная высота)“, (-5: 6) </para>
        /// <para>ПВП (VFR) - визуальный блюденик (-6: 7)</para>
        /// <para>PBPП (IFR) - по приборам (-7: 8)</para>
        /// <para>В ячейке "Высота полета" аэронавигационного блока не допускается указание высоты в эшеломах полета
        /// соответствующих системе контроля высоты полета. В случае ошибочного указания система скорректирует телеграмму
        /// с присвоением символа наибольшей высоты в Z пункте, значение которой превышает 99900М (или эквиваленне). – сокращение ОБД
        /// </para>
        /// <para>Примечания: 8-уровневая система состоит из: система контроля высоты полета – только отчет "ДОКЛАД ОБ УВД" (-8)</para>
        /// <para>Примечания: Символ "M" – только для 8-уровневой системы контроля высоты полета – отчет "Р" </para>
        /// <para>или по требованию УВД - отчет "Д".  (-9)</para>
        /// <para>Если используется код "M" или "Б", он должен заменить букву, обозначающую ЭТАП ПОЛЕТА "N", "G" или "Ч", значимое и сопоставимое по форме и смыслу (-10)</para>
        /// <para>отчет"Р" - в 7-ом пункте отметить высоту полета, след. пункт полета, уч. информации и данные о перех. эш./уровне полета. (-11)</para>
        /// <para>отчет "Д" - включает отчет "Р" и, кроме того, указывает следующие данные - расчетное время прибытия "Z" пункта и </para>
        /// <para> до пересечения границы "I" района по запросу ОВД, указание двух скобках данные пункта перед которым была определена высота полета (-12)</para>
        /// <para>Примечание: Коды символов "S", "C", "F", "M", не используются для обозначения эшелона полета в условиях восьмиуровневой системы контроля. (-13)</para>
        /// <para>Фактический уровень полета в условиях восьмиуровневой системы контроля высоты полета обозначается кодом "М", записанным перед значением абс.высоты или эшелона полета. (-14)</para>
        /// <para>Пример: , М1450, М0850, Δ12500, 35 - 35-й ПП с абс.высотой, М14000 - ениже и ПП с обьъявленной высотой 4200 метров, М31000D4200 </para>        
        /// </remarks>
        public double Altitude { get { return _altitude; } }
        /// <summary>
        /// Three alternatives: a code with 4 digits, a code with 3 digits (feet-type levels), or a
        /// visual/instrument flight mark with an optional code. Whitespace inside the pattern
        /// depends on the RegexOptions in use.
        /// </summary>
        protected override Regex CreateParseRegex(Settings settings)
        {
            return new Regex(
                "(?<altitude> " + 
                // Эшелон
                "((?<altitudeCode> (С|C|S|М|M))(?<altitudeValue> \\d{4}))|" +
                // В футах, выраженная в стандартном барическом уровне (-6: 7)
                "((?<altitudeCode> (F|Ф|А|A))(?<altitudeValue> \\d{3}))|" +
                // Полет по визуальным правилам и полет по приборам (-5: 6)(-6: 7)(-7: 8)
                "((?<altitudeCode> (С|C|S|F|Ф|М|M|А|A))?(?<altitudeValue> П(В|B|П)П | IFR | VFR))" + 
                ")",
                RegexOptions);
        }
        protected override Regex CreateSearchRegex(Settings settings)
        {
            return CreateParseRegex(settings);
        }
        protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
        {
            Match match = searchRegex.Match(text, startIndex, length);
            if (match.Success && match.Groups["altitude"].Success)
                return match.Groups["altitude"].Index;
            return -1;
        }
        protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
        {
            // Reset first, so a failed parse never keeps the previous altitude.
            _altitude = 0;
            Match match = parseRegex.Match(text, startIndex, length);
            if (match.Success)
            {
                Group gAltitude = match.Groups["altitude"];
                Group gAltitudeCode = match.Groups["altitudeCode"];
                Group gAltitudeValue = match.Groups["altitudeValue"];

                _value = gAltitude.Value;
                _startIndex = gAltitude.Index;
                _length = gAltitude.Length;

                // For VFR/IFR marks the value is not numeric, so the altitude stays 0 but the
                // field text and position are still recorded.
                try { _altitude = double.Parse(gAltitudeValue.Value); } catch { return; }

                // Cyrillic and Latin look-alike letters are both listed. Because the code is a
                // substring check, an empty code also counts as a match, which leaves 0 unchanged.
                if ("SMМСC".Contains(gAltitudeCode.Value))
                {
                    // Four-digit levels are in tens of metres: "С0500" gives 5000.
                    _altitude *= 10.0;
                }
                else if ("ФF".Contains(gAltitudeCode.Value))
                {
                    // Three-digit F levels are converted by Level.Align into a metre value. Codes
                    // "А"/"A" keep the raw number.
                    _altitude = Level.Align(AltitudeUnit.Meters, _altitude).GetValue();
                }
            }
        }
    }
}

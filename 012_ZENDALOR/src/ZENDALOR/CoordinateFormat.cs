/*
 * Compiles a pattern of % specifiers for degree, minute and second fields, hemisphere markers and
 * a latitude/longitude switch into IL methods that parse text into a Coordinate and write one back
 * as text. Each instance holds parse and to-string delegates for the whole coordinate, for
 * latitude alone and for longitude alone; the partial patterns are either given or cut from the
 * full one. The generated parsers walk the input with a position, skip blanks before each element,
 * add each number into a degree total and apply the sign last. Pattern mistakes throw at
 * construction; input mistakes throw from the generated code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Globalization;

namespace ZENDALOR
{
    /// <summary>
    /// Формат записи координат с возможностью преобразованием к строке с заданным форматом и выполнением обратной операции.
    /// Внимание! Перед использованием при программировании следует учесть нюансы, связанные с проверкой достоверности формата.
    /// </summary>
    public class CoordinateFormat
    {
        /// <summary>
        /// Экземпляр делегата, используемый для выполнения функции Parse
        /// </summary>
        protected ParseFunction _parse;
        /// <summary>
        /// Экземпляр делегата, используемый для выполнения функции ParseLatitude
        /// </summary>
        protected PartialParseFunction _parseLatitude;
        /// <summary>
        /// Экземпляр делегата, используемый для выполнения функции ParseLongitude
        /// </summary>
        protected PartialParseFunction _parseLongitude;
        /// <summary>
        /// Экземпляр делегата, используемый для выполнения функции ToString
        /// </summary>
        protected ToStringFunction _toString;
        /// <summary>
        /// Экземпляр делегата, используемый для выполнения функции LatitudeToString
        /// </summary>
        protected ToStringFunction _latitudeToString;
        /// <summary>
        /// Экземпляр делегата, используемый для выполнения функции LongitudeToString
        /// </summary>
        protected ToStringFunction _longitudeToString;
        /// <summary>
        /// Полное регулярное выражение для форматирования/выделения координат
        /// </summary>
        protected string _expression;
        /// <summary>
        /// Регулярное выражение, используемое для разбора широты
        /// </summary>
        protected string _latitudeExpression;
        /// <summary>
        /// Регулярное выражение, используемое для разбора долготы
        /// </summary>
        protected string _longitudeExpression;
        /// <summary>
        /// Формат, используемый по умолчанию
        /// </summary>
        protected static CoordinateFormat _default;
        /// <summary>
        /// Классический формат записи координат
        /// </summary>
        protected static CoordinateFormat _classic;
        /// <summary>
        /// Формат записи координат в датаграммах ADS-B (Телеграммы 7-, 11-, 15-значного кода ИАС)
        /// </summary>
        protected static CoordinateFormat _telegram7;
        /// <summary>
        /// Формат записи координат в датаграммах ADS-B (Телеграммы 7-, 11-, 15-значного кода ИАС)
        /// </summary>
        protected static CoordinateFormat _telegram11;
        /// <summary>
        /// Формат записи координат в датаграммах ADS-B (Телеграммы 7-, 11-, 15-значного кода ИАС)
        /// </summary>
        protected static CoordinateFormat _telegram15;
        /// <summary>
        /// Формат записи координат в датаграммах ADS-B (Телеграммы 7-, 11-, 15-значного кода ИАС)
        /// </summary>
        protected static CoordinateFormat _telegram15sp;
        /// <summary>
        /// Формат записи координат в датаграммах ADS-B (Телеграммы 7-, 11-, 15-значного кода ИАС)
        /// </summary>
        protected static CoordinateFormat _telegram15e;
        /// <summary>
        /// Формат записи координат в датаграммах ADS-B (Телеграммы 7-, 11-, 15-значного кода ИАС)
        /// </summary>
        protected static CoordinateFormat _telegram11a;
        /// <summary>
        /// Формат записи координат для обмена через файлы CSV
        /// </summary>
        protected static CoordinateFormat _formatCSV;
        /// <summary>
        /// Формат записи координат GPS
        /// </summary>
        protected static CoordinateFormat _GPS;
        /// <summary>
        /// Формат записи координат CBD
        /// </summary>
        protected static CoordinateFormat _CBD;
        /// <summary>
        /// Формат записи координат для Zap.reg.borders
        /// </summary>
        protected static CoordinateFormat _borders;
        /// <summary>
        /// Формат записи координат для ZENTENOR
        /// </summary>
        protected static CoordinateFormat _zentenor;
        /// <summary>
        /// int?.ctor
        /// </summary>
        protected static ConstructorInfo NullableIntDefaultConstructor;
        /// <summary>
        /// int?.ctor
        /// </summary>
        protected static ConstructorInfo NullableIntValueConstructor;
        /// <summary>
        /// CoordinateFormat.ThrowValueException
        /// </summary>
        protected static MethodInfo ThrowValueExceptionMethod;

        /// <summary>
        /// Формат записи координат LL format
        /// </summary>
        public static CoordinateFormat Default { get { return _default; } }
        /// <summary>
        /// Классический формат записи координат LLL format
        /// </summary>
        public static CoordinateFormat Classic { get { return _classic; } }


        /// <summary>
        /// These eleven getters, together with Default and Classic, are the thirteen public static
        /// parameterless getters of this class. GetStaticFormatsNamed finds them by reflection and
        /// names each by the text after "get_". Each returns the shared instance built once in the
        /// static constructor, so replacing a delegate on one of them changes it for every caller.
        /// A new public static property of any other type declared here would also be picked up,
        /// and it would fail the cast to CoordinateFormat.
        /// </summary>
        public static CoordinateFormat Telegram7 { get { return _telegram7; } }
        public static CoordinateFormat Telegram11 { get { return _telegram11; } }
        public static CoordinateFormat Telegram15 { get { return _telegram15; } }
        public static CoordinateFormat Telegram15sp { get { return _telegram15sp; } }
        public static CoordinateFormat Telegram15e { get { return _telegram15e; } }
        public static CoordinateFormat Telegram11a { get { return _telegram11a; } }
        public static CoordinateFormat FormatCSV { get { return _formatCSV; } }
        public static CoordinateFormat GPS { get { return _GPS; } }
        public static CoordinateFormat Zentenor { get { return _zentenor; } }
        public static CoordinateFormat CBD { get { return _CBD; } }
        public static CoordinateFormat Borders { get { return _borders; } }


        /// <summary>
        /// Этот метод используется для преобразования координат, записанных в виде двух строк: широты и долготы
        /// </summary>
        public Coordinate ParseSeparateStrings(string Latitude, string Longitude)
        {
            // Uses the latitude-only and longitude-only delegates, not the full parser, so each
            // string only has to fit its partial pattern; for Default that means no parentheses
            // and no "; " separator. Latitude is parsed first, and an exception from either call
            // propagates unchanged. If ParseLatitude or ParseLongitude was replaced through its
            // setter, the replacement is what runs here.
            return Coordinate.FromGeographical(ParseLatitude(Latitude), ParseLongitude(Longitude));
        }
        /// <summary>
        /// Runs once, before the class is first used. The reflection lookups come first because the
        /// formats built afterwards emit code that uses these fields; if the fields were still
        /// null, emitting the value-error code would fail and the type initializer would throw.
        /// </summary>
        static CoordinateFormat()
        {
            NullableIntDefaultConstructor = typeof(int?).GetConstructor(Type.EmptyTypes);
            // The int constructor wraps both the pattern position and the input position that the
            // generated code passes to ThrowValueException.
            NullableIntValueConstructor = typeof(int?).GetConstructor(new Type[] { typeof(int) });
            // ThrowValueException is protected, hence the NonPublic flag. The lookup is by name
            // and there is one method of that name, so renaming or overloading it breaks the IL
            // emitted for every format.
            ThrowValueExceptionMethod = typeof(CoordinateFormat).GetMethod("ThrowValueException", BindingFlags.Static | BindingFlags.NonPublic);

            // Default passes its partial patterns explicitly, so they leave out the parentheses
            // and "; " that the full form needs. Tracing "(55°45´21˝с; 37°37´02˝в)": "(" is
            // matched, %d reads 55 up to "°", %m[2] reads 45 and %s[2] reads 21, giving 55 + 45/60
            // + 21/3600 = 55.755833, and at %h the marker "с" gives +1. Longitude gives 37.617222
            // the same way. The bare %n before %h and the bare %e before %v make north and east
            // the defaults when no marker is present.
            _default = new CoordinateFormat("(%L%d°%m[2]´%s[2]˝%n:С%n:с%n:n%n:N%N:Ю%N:ю%N:s%N:S%n%h; %l%d°%m[2]´%s[2]˝%e:В%e:в%e:e%e:E%E:З%E:з%E:w%E:W%e%v)", "%d°%m[2]´%s[2]˝%n:С%n:с%n:n%n:N%N:Ю%N:ю%N:s%N:S%n%h", "%d°%m[2]´%s[2]˝%e:В%e:в%e:e%e:E%E:З%E:з%E:w%E:W%e%v");
            // Classic has the same layout, without parentheses and split by a space. Its partial
            // patterns come from FilterPartialExpression, and the latitude one keeps the space
            // before %l, so LatitudeToString output ends in a space. For 55.7559, 37.6173 the
            // generated ToString writes "55°45´21˝С 37°37´02˝В", using the first marker of each
            // list.
            _classic = new CoordinateFormat("%L%d°%m[2]´%s[2]˝%n:С%n:с%n:n%n:N%N:Ю%N:ю%N:s%N:S%n%h %l%d°%m[2]´%s[2]˝%e:В%e:в%e:e%e:E%E:З%E:з%E:w%E:W%e%v");

            // Fixed widths let the fields sit side by side with nothing between them. Parsing
            // "55С037З" reads exactly two digits for latitude degrees, takes "С" as +1, reads
            // three digits for longitude degrees and matches "З" as -1, giving 55, -37. There is
            // no default sign, so input without a hemisphere letter throws LatitudeSignRequired or
            // LongitudeSignRequired. The generated ToString truncates, so 55.7559, 37.6173 becomes
            // "55С037В".
            _telegram7 = new CoordinateFormat("%L%d[2]%n:С%N:Ю%h%l%d[3]%e:В%E:З%v");
            // Telegram11 adds two-digit minutes to each part, so "5545С03737В" parses to 55.75,
            // 37.616667. Its to-string delegates are replaced further down in this constructor;
            // its parse delegates stay generated.
            _telegram11 = new CoordinateFormat("%L%d[2]%m[2]%n:С%N:Ю%h%l%d[3]%m[2]%e:В%E:З%v");
            // Telegram11a differs from Telegram11 in its lower-case letters and the space before
            // the longitude. Blanks in the input are skipped before every element, so
            // "5545с03737в" without the space parses as well.
            _telegram11a = new CoordinateFormat("%L%d[2]%m[2]%n:с%N:ю%h %l%d[3]%m[2]%e:в%E:з%v");
            // FormatCSV has the fifteen-character layout with lower-case letters and no separator,
            // e.g. "554521с0373702в". Unlike Telegram15, its text output stays generated.
            _formatCSV = new CoordinateFormat("%L%d[2]%m[2]%s[2]%n:с%N:ю%h%l%d[3]%m[2]%s[2]%e:в%E:з%v");
            // Telegram15 reads two-digit seconds after the minutes, so "554521С0373702В" gives
            // 55.755833, 37.617222.
            _telegram15 = new CoordinateFormat("%L%d[2]%m[2]%s[2]%n:С%N:Ю%h%l%d[3]%m[2]%s[2]%e:В%E:З%v");
            _telegram15sp = new CoordinateFormat("%L%d[2]%m[2]%s[2]%n:С%N:Ю%h %l%d[3]%m[2]%s[2]%e:В%E:З%v");
            // Telegram15e has the same fields, with the Latin letters N, S, E and W as markers.
            _telegram15e = new CoordinateFormat("%L%d[2]%m[2]%s[2]%n:N%N:S%h%l%d[3]%m[2]%s[2]%e:E%E:W%v");
            // GPS puts the marker ahead of the digits and reads seconds with [4f], meaning up to
            // four characters of digits and decimal separator. So "N55°45´21.2˝ E37°37´02.3˝"
            // parses, while "21.24" stops the seconds at "21.2" and the following "˝" check fails
            // on the "4".
            _GPS = new CoordinateFormat("%L%n:N%N:S%h%d°%m[2]´%s[4f]˝ %l%e:E%E:W%v%d°%m[2]´%s[4f]˝");
            // CBD stores minutes with a fraction. %m[4f1] reads up to four characters, so "с55
            // 45.4 в037 37.0" gives 55 + 45.4/60 = 55.756667 for latitude. On output the minutes
            // use the format "{0:.0}", padded to four characters, with the decimal separator of
            // the current culture.
            _CBD = new CoordinateFormat("%L%n:с%N:ю%h%d[2] %m[4f1] %l%e:в%E:з%v%d[3] %m[4f1]");
            // Borders declares its markers before the digits but places %h and %v after them, so
            // the marker is read where %h stands. Example: "5545.4с 03737.0в" is read as 55
            // degrees, 45.4 minutes and "с", then the longitude part.
            _borders = new CoordinateFormat("%L%n:с%N:ю%d[2]%m[4f1]%h %l%e:в%E:з%d[3]%m[4f1]%v");
            // Zentenor reads up to five characters of seconds, such as "21.24", after fixed-width
            // degrees and minutes, with Latin markers before the digits.
            _zentenor = new CoordinateFormat("%L%n:N%N:S%h%d[2]%m[2]%s[5f2] %l%e:E%E:W%v%d[3]%m[2]%s[5f2]");


            // Replaces the generated to-string delegate of Telegram11 with one built on
            // GetValuesForToString, which carries a second that rounds up to 60 into the minutes
            // and degrees, so a latitude of 10.99999 is written as "1100". For 55.7559, 37.6173 it
            // writes "5545С03737В". A latitude of exactly 0 counts as south here, because
            // GetValuesForToString tests for a value above zero.
            _telegram11.ToString = delegate(Coordinate c)
                {
                    //Декомпозиция координат
                    int latDegrees, latMinutes, lonDegrees, lonMinutes;
                    bool north, east;
                    GetValuesForToString(c, out latDegrees, out latMinutes, out lonDegrees, out lonMinutes, out north, out east);

                    return string.Format("{0}{1}{2}{3}{4}{5}",
                        latDegrees.ToString("00"), latMinutes.ToString("00"), north ? "С" : "Ю",
                        lonDegrees.ToString("000"), lonMinutes.ToString("00"), east ? "В" : "З");
                };

            // Writes the latitude alone in the same shape, e.g. "5545С". The seconds are discarded
            // through out _ and only matter through the carry inside GetValuesForToString.
            _telegram11.LatitudeToString = delegate(Coordinate c)
                {
                    //Декомпозиция координат
                    int degrees, minutes;
                    bool northEast;
                    GetValuesForToString(c.Latitude, out degrees, out minutes, out _, out northEast);

                    return string.Format("{0}{1}{2}",
                        degrees.ToString("00"), minutes.ToString("00"),
                        northEast ? "С" : "Ю");
                };

            // Longitude uses three-digit degrees, so 37.6173 becomes "03737В". A longitude of
            // exactly 0 is written with "З".
            _telegram11.LongitudeToString = delegate(Coordinate c)
                {
                    //Декомпозиция координат
                    int degrees, minutes;
                    bool northEast;
                    GetValuesForToString(c.Longitude, out degrees, out minutes, out _, out northEast);

                    return string.Format("{0}{1}{2}",
                        degrees.ToString("000"), minutes.ToString("00"),
                        northEast ? "В" : "З");
                };




            // Writes the same digits as Telegram11 with lower-case letters and a space between the
            // halves, e.g. "5545с 03737в", matching the Telegram11a pattern, whose space is
            // optional when parsing.
            _telegram11a.ToString = delegate(Coordinate c)
            {
                //Декомпозиция координат
                int latDegrees, latMinutes, lonDegrees, lonMinutes;
                bool north, east;
                GetValuesForToString(c, out latDegrees, out latMinutes, out lonDegrees, out lonMinutes, out north, out east);

                return string.Format("{0}{1}{2} {3}{4}{5}",
                    latDegrees.ToString("00"), latMinutes.ToString("00"), north ? "с" : "ю",
                    lonDegrees.ToString("000"), lonMinutes.ToString("00"), east ? "в" : "з");
            };

            // Writes the latitude alone with its lower-case letter, e.g. "5545с".
            _telegram11a.LatitudeToString = delegate(Coordinate c)
            {
                //Декомпозиция координат
                int degrees, minutes;
                bool northEast;
                GetValuesForToString(c.Latitude, out degrees, out minutes, out _, out northEast);

                return string.Format("{0}{1}{2}",
                    degrees.ToString("00"), minutes.ToString("00"),
                    northEast ? "с" : "ю");
            };

            _telegram11a.LongitudeToString = delegate(Coordinate c)
            {
                //Декомпозиция координат
                int degrees, minutes;
                bool northEast;
                GetValuesForToString(c.Longitude, out degrees, out minutes, out _, out northEast);

                return string.Format("{0}{1}{2}",
                    degrees.ToString("000"), minutes.ToString("00"),
                    northEast ? "в" : "з");
            };


            // Telegram15 also writes seconds, rounded by GetValuesForToString. 55.7559, 37.6173
            // becomes "554521С0373702В", the same text the parse delegate reads back as 55.755833,
            // 37.617222.
            _telegram15.ToString = delegate(Coordinate c)
                {
                    //Декомпозиция координат
                    int latDegrees, latMinutes, latSeconds, lonDegrees, lonMinutes, lonSeconds;
                    bool north, east;
                    GetValuesForToString(c, out latDegrees, out latMinutes, out latSeconds, out lonDegrees, out lonMinutes, out lonSeconds, out north, out east);

                    return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}",
                        latDegrees.ToString("00"), latMinutes.ToString("00"), latSeconds.ToString("00"), north ? "С" : "Ю",
                        lonDegrees.ToString("000"), lonMinutes.ToString("00"), lonSeconds.ToString("00"), east ? "В" : "З");
                };

            // Writes the latitude alone with seconds, e.g. "554521С".
            _telegram15.LatitudeToString = delegate(Coordinate c)
                {
                    //Декомпозиция координат
                    int degrees, minutes, seconds;
                    bool northEast;
                    GetValuesForToString(c.Latitude, out degrees, out minutes, out seconds, out northEast);

                    return string.Format("{0}{1}{2}{3}",
                        degrees.ToString("00"), minutes.ToString("00"), seconds.ToString("00"),
                        northEast ? "С" : "Ю");
                };

            // Writes the longitude alone with seconds and three-digit degrees, e.g. "0373702В".
            _telegram15.LongitudeToString = delegate(Coordinate c)
                {
                    //Декомпозиция координат
                    int degrees, minutes, seconds;
                    bool northEast;
                    GetValuesForToString(c.Longitude, out degrees, out minutes, out seconds, out northEast);

                    return string.Format("{0}{1}{2}{3}",
                        degrees.ToString("000"), minutes.ToString("00"), seconds.ToString("00"),
                        northEast ? "В" : "З");
                };




            // Same as Telegram15, with a space between the halves: "554521С 0373702В".
            _telegram15sp.ToString = delegate(Coordinate c)
            {
                //Декомпозиция координат
                int latDegrees, latMinutes, latSeconds, lonDegrees, lonMinutes, lonSeconds;
                bool north, east;
                GetValuesForToString(c, out latDegrees, out latMinutes, out latSeconds, out lonDegrees, out lonMinutes, out lonSeconds, out north, out east);

                return string.Format("{0}{1}{2}{3} {4}{5}{6}{7}",
                    latDegrees.ToString("00"), latMinutes.ToString("00"), latSeconds.ToString("00"), north ? "С" : "Ю",
                    lonDegrees.ToString("000"), lonMinutes.ToString("00"), lonSeconds.ToString("00"), east ? "В" : "З");
            };

            _telegram15sp.LatitudeToString = delegate(Coordinate c)
            {
                //Декомпозиция координат
                int degrees, minutes, seconds;
                bool northEast;
                GetValuesForToString(c.Latitude, out degrees, out minutes, out seconds, out northEast);

                return string.Format("{0}{1}{2}{3}",
                    degrees.ToString("00"), minutes.ToString("00"), seconds.ToString("00"),
                    northEast ? "С" : "Ю");
            };

            _telegram15sp.LongitudeToString = delegate(Coordinate c)
            {
                //Декомпозиция координат
                int degrees, minutes, seconds;
                bool northEast;
                GetValuesForToString(c.Longitude, out degrees, out minutes, out seconds, out northEast);

                return string.Format("{0}{1}{2}{3}",
                    degrees.ToString("000"), minutes.ToString("00"), seconds.ToString("00"),
                    northEast ? "В" : "З");
            };
        }

        /// <summary>
        /// Splits both parts of a coordinate through the per-value overload and drops the seconds,
        /// so minutes are truncated, not rounded: 55.7559 gives 55 and 45, because 45.354 minutes
        /// keep only 45. The seconds are still computed, because the per-value overload carries a
        /// rounded 60 seconds into the minutes.
        /// </summary>
        public static void GetValuesForToString(Coordinate c, out int latDegrees, out int latMinutes, out int lonDegrees,
           out int lonMinutes, out bool north, out bool east)
        {
            int latSeconds, lonSeconds;
            GetValuesForToString(c.Latitude, out latDegrees, out latMinutes, out latSeconds, out north);
            GetValuesForToString(c.Longitude, out lonDegrees, out lonMinutes, out lonSeconds, out east);
        }

        /// <summary>
        /// Same split, keeping the seconds. North comes from the latitude and east from the
        /// longitude.
        /// </summary>
        public static void GetValuesForToString(Coordinate c, out int latDegrees, out int latMinutes, out int latSeconds,
            out int lonDegrees,
            out int lonMinutes, out int lonSeconds, out bool north, out bool east)
        {
            GetValuesForToString(c.Latitude, out latDegrees, out latMinutes, out latSeconds, out north);
            GetValuesForToString(c.Longitude, out lonDegrees, out lonMinutes, out lonSeconds, out east);
        }

        /// <summary>
        /// Splits a signed value in degrees into whole degrees, minutes and rounded seconds of its
        /// magnitude, plus a hemisphere flag. For 55.7559: 55 degrees; 0.7559 × 60 = 45.354 gives
        /// 45 minutes; 0.354 × 60 = 21.24 rounds to 21 seconds. For -37.6173 the flag is false and
        /// the same steps run on 37.6173.
        /// </summary>
        public static void GetValuesForToString(double latLon, out int degrees, out int minutes, out int seconds, out bool northEast)
        {
            // Strictly greater than zero, so 0 and -0 give false and are written with the southern
            // or western letter.
            northEast = latLon > 0;
            double val = northEast ? latLon : -latLon;

            degrees = (int) val;
            val -= degrees;
            val *= 60;
            minutes = (int) val;
            val -= minutes;
            val *= 60;
            // Math.Round without a mode rounds halves to even, so 20.5 seconds gives 20 and 21.5
            // gives 22.
            seconds = (int) System.Math.Round(val);
            // Rounding can reach 60. For 10.99999 the steps give 10, 59 and 60, and the two
            // carries turn that into 11, 0 and 0. Truncated minutes stay at 59 or below on their
            // own, so 60 minutes only arise through the first carry.
            if (seconds >= 60)
            {
                seconds -= 60;
                minutes += 1;
            }
            if (minutes >= 60)
            {
                minutes -= 60;
                degrees += 1;
            }
        }
        /// <summary>
        /// Создать новый экземпляр CoordinateFormat
        /// </summary>
        /// <param name="Expression">Регулярное выражение, описывающее формат координат</param>
        public CoordinateFormat(string Expression) : this(Expression, FilterPartialExpression(Expression, "LdmsnNh%", 'L', 'l'), FilterPartialExpression(Expression, "ldmseEv%", 'l', 'L')) { }
        /// <summary>
        /// Создать новый экземпляр CoordinateFormat
        /// </summary>
        /// <param name="Expression">Регулярное выражение, описывающее формат координат</param>
        /// <param name="LatitudeExpression">Регулярное выражение, описывающсее формат разбора широты</param>
        /// <param name="LongitudeExpression">Регулярное выражение, описывающее формат разбора долготы</param>
        public CoordinateFormat(string Expression, string LatitudeExpression, string LongitudeExpression)
        {
            // Stores the three patterns as given and compiles them in turn. A pattern error in any
            // of them throws out of the constructor, so no partly built instance is returned.
            // Replacing a delegate later doesn't change these stored patterns.
            _expression = Expression;
            _latitudeExpression = LatitudeExpression;
            _longitudeExpression = LongitudeExpression;
            UpdateLatitudeLongitude(Expression);
            UpdateLatitude(LatitudeExpression);
            UpdateLongitude(LongitudeExpression);
        }
        /// <summary>
        /// Функция, которая выполняет разбор координат
        /// </summary>
        public ParseFunction Parse { get { return _parse; } set { _parse = value; } }
        /// <summary>
        /// Функция, которая выполняет разбор широты
        /// </summary>
        public PartialParseFunction ParseLatitude { get { return _parseLatitude; } set { _parseLatitude = value; } }
        /// <summary>
        /// Функция, которая выполняет разбор долготы
        /// </summary>
        public PartialParseFunction ParseLongitude { get { return _parseLongitude; } set { _parseLongitude = value; } }
        /// <summary>
        /// Функция, которая выполняет приведение координат к строке согласно формату
        /// </summary>
        public ToStringFunction ToString { get { return _toString; } set { _toString = value; } }
        /// <summary>
        /// Функция, которая выполняет приведение широты к строке согласно формату
        /// </summary>
        public ToStringFunction LatitudeToString { get { return _latitudeToString; } set { _latitudeToString = value; } }
        /// <summary>
        /// Функция, которая выполняет приведение долготы к строке согласно формату
        /// </summary>
        public ToStringFunction LongitudeToString { get { return _longitudeToString; } set { _longitudeToString = value; } }
        /// <summary>
        /// Регулярное выражение, которое описывает формат, указанный ранее для этой функции
        /// </summary>
        public string Expression { get { return _expression; } }
        /// <summary>
        /// Регулярное выражение, которое описывает формат обработки широты, указанный ранее для этой функции
        /// </summary>
        public string LatitudeExpression { get { return _latitudeExpression; } }
        /// <summary>
        /// Регулярное выражение, которое описывает формат обработки долготы, указанный ранее для этой функции
        /// </summary>
        public string LongitudeExpression { get { return _longitudeExpression; } }
        /// <summary>
        /// Преобразовать строку в координаты
        /// </summary>
        /// <param name="Value">Строка, которую следует преобразовать в координаты</param>
        /// <param name="Result">Возвращаемое значение - результат преобразования</param>
        /// <returns>Возвращает значение, указывающее, успешно ли прошло преобразование</returns>
        public bool TryParse(string Value, out Coordinate Result)
        {
            // Only FormatException is turned into false, with Result set to null; any other
            // exception from the parse delegate propagates. Parse is read at call time, so a
            // delegate set through the property is the one tried.
            try
            {
                Result = Parse(Value);
                return true;
            }
            catch (FormatException)
            {
                Result = null;
                return false;
            }
        }
        /// <summary>
        /// Преобразовать строку в значение широты
        /// </summary>
        /// <param name="Value">Строка, которую следует преобразовать в координаты</param>
        /// <param name="Result">Возвращаемое значение - результат преобразования</param>
        /// <returns>Возвращает значение, указывающее, успешно ли прошло преобразование</returns>
        public bool TryParseLatitude(string Value, out double Result)
        {
            // Same as TryParse, for latitude alone. On a FormatException the result is 0, which is
            // also a valid latitude, so callers must rely on the returned flag.
            try
            {
                Result = ParseLatitude(Value);
                return true;
            }
            catch (FormatException)
            {
                Result = 0;
                return false;
            }
        }
        /// <summary>
        /// Преобразовать строку в значение долготы
        /// </summary>
        /// <param name="Value">Строка, которую следует преобразовать в координаты</param>
        /// <param name="Result">Возвращаемое значение - результат преобразования</param>
        /// <returns>Возвращает значение, указывающее, успешно ли прошло преобразование</returns>
        public bool TryParseLongitude(string Value, out double Result)
        {
            // Longitude counterpart; a failure likewise gives 0 and false.
            try
            {
                Result = ParseLongitude(Value);
                return true;
            }
            catch (FormatException)
            {
                Result = 0;
                return false;
            }
        }

        /// <param name="Expression">Регулярное выражение, описывающее формат координат</param>
        /// <remarks>Создает бинарный код используя свойства и требования, указанные в регулярном выражении</remarks>
        protected void UpdateLatitudeLongitude(string Expression)
        {
            // Builds the full parse and to-string methods in one left-to-right pass over the
            // pattern. It emits into both generators in step, so each element produces its parse
            // check and its piece of text at the same place. The DynamicMethods take the
            // instance's type as owner, and their delegates are created only after the final Ret
            // is emitted.
            DynamicMethod ParseMethod = new DynamicMethod("Parse", typeof(Coordinate), new Type[] { typeof(string) }, GetType());
            ILGenerator ParseEmitter = ParseMethod.GetILGenerator();
            DynamicMethod ToStringMethod = new DynamicMethod("ToString", typeof(string), new Type[] { typeof(Coordinate) }, GetType());
            ILGenerator ToStringEmitter = ToStringMethod.GetILGenerator();
            // emit local variable int Position = 0;
            LocalBuilder Position = ParseEmitter.DeclareLocal(typeof(int));
            ParseEmitter.Emit(OpCodes.Ldc_I4_0);
            ParseEmitter.Emit(OpCodes.Stloc, Position.LocalIndex);
            //emit local variable int Length = Value.Length;
            LocalBuilder Length = ParseEmitter.DeclareLocal(typeof(int));
            // The input length is read once at the start of each parse. The input string is not
            // changed, so this value serves all later end-of-input checks.
            ParseEmitter.Emit(OpCodes.Ldarg_0);
            ParseEmitter.Emit(OpCodes.Callvirt, typeof(string).GetMethod("get_Length"));
            ParseEmitter.Emit(OpCodes.Stloc, Length.LocalIndex);
            //emit local variable string Temp = string.Empty;
            LocalBuilder Temp = ParseEmitter.DeclareLocal(typeof(string));
            // Temp holds the text of the number being read; every digit field reuses this one
            // local.
            ParseEmitter.Emit(OpCodes.Ldsfld, typeof(string).GetField("Empty"));
            ParseEmitter.Emit(OpCodes.Stloc, Temp.LocalIndex);
            //emit string Result = string.Empty;
            LocalBuilder ToStringResult = null;
            // The to-string body works as a running concatenation on the evaluation stack. This
            // empty string is the first value, and each element concatenates its piece onto it, so
            // one string is on the stack between elements and the final Ret returns it.
            ToStringEmitter.Emit(OpCodes.Ldsfld, typeof(string).GetField("Empty"));
            //check latitude and longitude patterns
            List<string> LatitudePlusSigns = GetCoordinateSigns(Expression, 'n');
            List<string> LatitudeMinusSigns = GetCoordinateSigns(Expression, 'N');
            List<string> LongitudePlusSigns = GetCoordinateSigns(Expression, 'e');
            List<string> LongitudeMinusSigns = GetCoordinateSigns(Expression, 'E');
            // A marker in both lists would make the hemisphere ambiguous, so such a pattern is
            // rejected; e.g. "%n:S%N:S" throws LatitudeSignsIntersect.
            if (Intersect(LatitudePlusSigns, LatitudeMinusSigns).Count > 0)
                ThrowFormatException(CoordinateFormat.ReasonStrings.LatitudeSignsIntersect, Expression);
            if (Intersect(LongitudePlusSigns, LongitudeMinusSigns).Count > 0)
                ThrowFormatException(CoordinateFormat.ReasonStrings.LongitudeSignsIntersect, Expression);
            //Emit latitude and longitude variables
            LocalBuilder Latitude = ParseEmitter.DeclareLocal(typeof(double));
            // Both totals start at zero and every degree, minute and second field adds its share.
            // Fields may therefore come in any order, and a missing field adds nothing; with
            // %d[2]%m[2] the text "5545" adds 55 and 0.75, giving 55.75.
            ParseEmitter.Emit(OpCodes.Ldc_R8, 0d);
            ParseEmitter.Emit(OpCodes.Stloc, Latitude.LocalIndex);
            LocalBuilder Longitude = ParseEmitter.DeclareLocal(typeof(double));
            ParseEmitter.Emit(OpCodes.Ldc_R8, 0d);
            ParseEmitter.Emit(OpCodes.Stloc, Longitude.LocalIndex);
            // Duplicate checks, one flag per field and coordinate: %d uses the Any flags, %m the
            // plain ones and %s the Hide ones. So "%L%d%d" throws DegreesMoreThanOnce, while the
            // same letter under %L and under %l is allowed.
            bool LatitudeIsUsed = false, LatitudeHideIsUsed = false, LatitudeAnyIsUsed = false;
            bool LongitudeIsUsed = false, LongitudeHideIsUsed = false, LongitudeAnyIsUsed = false;
            // Tells which coordinate the digit fields belong to: 0 until %L (1) or %l (-1)
            // appears. A %d, %m or %s met while it is 0 throws its Homeless message.
            int LatitudeOrLongitude = 0;
            // Default signs set by a bare %n, %N, %e or %E. 0 means none; 1 or -1 is the sign used
            // when no marker matches, or when the pattern has no %h or %v.
            int defaultLatSign = 0, defaultLonSign = 0;
            bool latSignIsUsed = false, lonSignIsUsed = false;
            LocalBuilder latSign = null, lonSign = null;

            // Each case advances i itself: by one for a literal, and past any options for a
            // specifier. After "%" followed by a letter not handled here, i rests on that letter,
            // and the next pass matches it as a literal.
            for (int i = 0; i < Expression.Length; )
            {
                //emid Position = SkipSpaces(Value, Position);
                ParseEmitter.Emit(OpCodes.Ldarg_0);
                ParseEmitter.Emit(OpCodes.Ldloca, Position);
                // A SkipSpaces call is emitted before every element, including those that read
                // nothing. So blanks, tabs and line breaks are accepted between any two elements
                // of the input, whether or not the pattern has a blank there; they are not
                // accepted inside a number.
                ParseEmitter.Emit(OpCodes.Call, GetType().GetMethod("SkipSpaces", BindingFlags.Static | BindingFlags.NonPublic));
                bool SignDeclared;
                switch (Expression[i])
                {
                    // A blank in the pattern only adds that character to the text output; the
                    // parser relies on the SkipSpaces call emitted before each element instead of
                    // matching it.
                    case '\t':
                    case ' ':
                    case '\n':
                    case '\r':
                        ToStringEmitter.Emit(OpCodes.Ldc_I4, (int)Expression[i]);
                        ToStringEmitter.Emit(OpCodes.Box, typeof(char));
                        ToStringEmitter.Emit(OpCodes.Call, typeof(string).GetMethod("Concat", new Type[] { typeof(object), typeof(object) }));
                        i++;
                        break;
                    //Спецификаторы формата строки
                    case '%': //%e => ВОСТОЧНАЯ ДОЛГОТА
                        // A pattern ending in a lone % throws SpecifierExpected.
                        i++;
                        if (i >= Expression.Length)
                            ThrowFormatException(CoordinateFormat.ReasonStrings.SpecifierExpected, Expression, i);
                        switch (Expression[i])
                        {
                            // %% stands for a literal percent sign in both directions.
                            case '%':
                                EmitChar(ParseEmitter, '%', Position, Length, Expression, i, ToStringEmitter);
                                i++;
                                break;
                            // %L and %l read no input and write no text; they only route later
                            // digit fields to latitude or longitude.
                            case 'L':
                                LatitudeOrLongitude = 1;
                                i++;
                                break;
                            case 'l':
                                LatitudeOrLongitude = -1;
                                i++;
                                break;
                            // %d, %m and %s share one emitter that differs by divisor: 1, 60 or
                            // 3600 turns the number read into degrees. The emitter also moves i
                            // past the letter and any [width] or [widthfprecision] options.
                            case 'd':
                                EmitGeographicDigits(ParseEmitter, LatitudeOrLongitude, Expression, ref i, ref LatitudeAnyIsUsed, ref LongitudeAnyIsUsed, Position, Length, Temp, Latitude, Longitude, ReasonStrings.HomelessDegrees, ReasonStrings.DegreesMoreThanOnce, typeof(ReasonStrings).GetField("DegreesExpected"), 1d, ToStringEmitter, ToStringResult);
                                break;
                            case 'm':
                                EmitGeographicDigits(ParseEmitter, LatitudeOrLongitude, Expression, ref i, ref LatitudeIsUsed, ref LongitudeIsUsed, Position, Length, Temp, Latitude, Longitude, ReasonStrings.HomelessMinutes, ReasonStrings.MinutesMoreThenOnce, typeof(ReasonStrings).GetField("MinutesExpected"), 60d, ToStringEmitter, ToStringResult);
                                break;
                            case 's':
                                EmitGeographicDigits(ParseEmitter, LatitudeOrLongitude, Expression, ref i, ref LatitudeHideIsUsed, ref LongitudeHideIsUsed, Position, Length, Temp, Latitude, Longitude, ReasonStrings.HomelessSeconds, ReasonStrings.SecondsMoreThenOnce, typeof(ReasonStrings).GetField("SecondsExpected"), 3600d, ToStringEmitter, ToStringResult);
                                break;
                            // A sign letter comes in three forms: "%n:С" declares a one-character
                            // marker, "%n[...]" a marker of any length, and a bare "%n" the
                            // default sign. GetCoordinateSigns has already collected the declared
                            // forms, so here they are only skipped and emit no code.
                            case 'n':
                                //Парсинг координаты
                                i++;
                                SignDeclared = i == Expression.Length;
                                if (!SignDeclared)
                                {
                                    if (Expression[i] == ':')
                                    {
                                        // Skips the colon and exactly one marker character; a
                                        // longer marker needs the bracket form.
                                        i += 2;
                                        SignDeclared = true;
                                    }
                                    if (i < Expression.Length && Expression[i] == '[')
                                    {
                                        GetLongIdentifier(Expression, ref i);
                                        SignDeclared = true;
                                    }
                                }
                                if (SignDeclared)
                                    break;
                                // A default may be set only once and must come before %h, because
                                // EmitLatitudeSign writes the default into the code at the moment
                                // %h is reached.
                                if (defaultLatSign != 0)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.DefaultLatitudeSignSet, Expression, i);
                                if (latSignIsUsed)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.LatitudeSignUsed, Expression, i);
                                defaultLatSign = 1;
                                break;
                            // Mirror of %n that sets the default to negative, so unmarked
                            // latitudes become southern.
                            case 'N':
                                //Парсинг координаты
                                i++;
                                SignDeclared = i == Expression.Length;
                                if (!SignDeclared)
                                {
                                    if (Expression[i] == ':')
                                    {
                                        i += 2;
                                        SignDeclared = true;
                                    }
                                    if (i < Expression.Length && Expression[i] == '[')
                                    {
                                        GetLongIdentifier(Expression, ref i);
                                        SignDeclared = true;
                                    }
                                }
                                if (SignDeclared)
                                    break;
                                if (defaultLatSign != 0)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.DefaultLatitudeSignSet, Expression, i);
                                if (latSignIsUsed)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.LatitudeSignUsed, Expression, i);
                                defaultLatSign = -1;
                                break;
                            // Longitude markers are declared as for latitude; here only a second
                            // default is rejected.
                            case 'e':
                                i++;
                                SignDeclared = i == Expression.Length;
                                if (!SignDeclared)
                                {
                                    if (Expression[i] == ':')
                                    {
                                        i += 2;
                                        SignDeclared = true;
                                    }
                                    if (i < Expression.Length && Expression[i] == '[')
                                    {
                                        GetLongIdentifier(Expression, ref i);
                                        SignDeclared = true;
                                    }
                                }
                                if (SignDeclared)
                                    break;
                                if (defaultLonSign != 0)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.DefaultLongitudeSignSet, Expression, i);
                                defaultLonSign = 1;
                                break;
                            case 'E':
                                i++;
                                SignDeclared = i == Expression.Length;
                                if (!SignDeclared)
                                {
                                    if (Expression[i] == ':')
                                    {
                                        i += 2;
                                        SignDeclared = true;
                                    }
                                    if (i < Expression.Length && Expression[i] == '[')
                                    {
                                        GetLongIdentifier(Expression, ref i);
                                        SignDeclared = true;
                                    }
                                }
                                if (SignDeclared)
                                    break;
                                if (defaultLonSign != 0)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.DefaultLongitudeSignSet, Expression, i);
                                defaultLonSign = -1;
                                break;
                            // %h emits the latitude marker match at this point of the input and
                            // the marker output at this point of the text. A second %h throws
                            // LatitudeMoreThenOnce.
                            case 'h':
                                if (latSignIsUsed)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.LatitudeMoreThenOnce, Expression, i);
                                latSignIsUsed = true;
                                EmitLatitudeSign(Expression, i, ParseEmitter, Position, Length, ref latSign, ToStringEmitter, LatitudePlusSigns, LatitudeMinusSigns, defaultLatSign);
                                i++;
                                break;
                            // %v does the same for longitude, with its own once-only check.
                            case 'v':
                                if (lonSignIsUsed)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.LongitudeMoreThenOnce, Expression, i);
                                lonSignIsUsed = true;
                                EmitLongitudeSign(Expression, i, ParseEmitter, Position, Length, ToStringEmitter, LongitudePlusSigns, LongitudeMinusSigns, defaultLonSign, ref lonSign);
                                i++;
                                break;
                        }
                        break;
                    // Any other character must appear in the input exactly, compared by character
                    // code, and is copied to the output.
                    default:
                        //Проверяем каждый символ
                        EmitChar(ParseEmitter, Expression[i], Position, Length, Expression, i, ToStringEmitter);
                        i++;
                        break;
                }
            }

            // Emit latitude and longitude changing corresponding to sign mul operand
            if (ReferenceEquals(latSign, null))
            {
                // Without %h there is no sign local, so only a negative default changes the value;
                // with "%L%N%d[2]" the input "55" becomes -55.
                if (defaultLatSign == -1)
                {
                    ParseEmitter.Emit(OpCodes.Ldloc, Latitude.LocalIndex);
                    ParseEmitter.Emit(OpCodes.Neg);
                    ParseEmitter.Emit(OpCodes.Stloc, Latitude.LocalIndex);
                }
            }
            else
            {
                // With %h, the sign local holds +1 or -1 from the matched marker or from the
                // default, and the total is multiplied by it; 55.755833 followed by "ю" becomes
                // -55.755833.
                ParseEmitter.Emit(OpCodes.Ldloc, latSign.LocalIndex);
                ParseEmitter.Emit(OpCodes.Ldloc, Latitude.LocalIndex);
                ParseEmitter.Emit(OpCodes.Mul);
                ParseEmitter.Emit(OpCodes.Stloc, Latitude.LocalIndex);
            }
            if (ReferenceEquals(lonSign, null))
            {
                if (defaultLonSign == -1)
                {
                    ParseEmitter.Emit(OpCodes.Ldloc, Longitude.LocalIndex);
                    ParseEmitter.Emit(OpCodes.Neg);
                    ParseEmitter.Emit(OpCodes.Stloc, Longitude.LocalIndex);
                }
            }
            else
            {
                ParseEmitter.Emit(OpCodes.Ldloc, lonSign.LocalIndex);
                ParseEmitter.Emit(OpCodes.Ldloc, Longitude.LocalIndex);
                ParseEmitter.Emit(OpCodes.Mul);
                ParseEmitter.Emit(OpCodes.Stloc, Longitude.LocalIndex);
            }
            // emit return Coordinate.FromGeographical(Latitude, Longitude);
            ParseEmitter.Emit(OpCodes.Ldloc, Latitude.LocalIndex);
            ParseEmitter.Emit(OpCodes.Ldloc, Longitude.LocalIndex);
            // The totals go to Coordinate.FromGeographical, latitude first. Parsing stops here, so
            // characters left after the last element are not examined.
            ParseEmitter.Emit(OpCodes.Call, typeof(Coordinate).GetMethod("FromGeographical")); ;
            ParseEmitter.Emit(OpCodes.Ret);

            // The parse delegate is created once the method body is complete. Creating it finishes
            // the DynamicMethod, so nothing more can be emitted into ParseEmitter afterwards.
            this._parse = (ParseFunction)ParseMethod.CreateDelegate(typeof(ParseFunction));




            // Returns the one string that the running concatenation left on the stack.
            ToStringEmitter.Emit(OpCodes.Ret);
            this._toString = (ToStringFunction)ToStringMethod.CreateDelegate(typeof(ToStringFunction));
        }
        /// <param name="Expression">Регулярное выражение, описывающее формат координат</param>
        /// <remarks>Создает бинарный код используя свойства и требования, указанные в регулярном выражении</remarks>
        protected void UpdateLatitude(string Expression)
        {
            // Latitude-only version of the same pass. Digit fields are always bound to latitude
            // and only n and N markers are gathered; letters this method doesn't handle, such as
            // L, e or v, fall through and are matched as literal characters. The to-string method
            // takes a whole Coordinate but reads only its Latitude.
            DynamicMethod ParseMethod = new DynamicMethod("ParseLatitude", typeof(double), new Type[] { typeof(string) }, GetType());
            ILGenerator ParseEmitter = ParseMethod.GetILGenerator();
            DynamicMethod ToStringMethod = new DynamicMethod("LatitudeToString", typeof(string), new Type[] { typeof(Coordinate) }, GetType());
            ILGenerator ToStringEmitter = ToStringMethod.GetILGenerator();
            // emit local variable int Position = 0;
            LocalBuilder Position = ParseEmitter.DeclareLocal(typeof(int));
            ParseEmitter.Emit(OpCodes.Ldc_I4_0);
            ParseEmitter.Emit(OpCodes.Stloc, Position.LocalIndex);
            //emit local variable int Length = Value.Length;
            LocalBuilder Length = ParseEmitter.DeclareLocal(typeof(int));
            ParseEmitter.Emit(OpCodes.Ldarg_0);
            ParseEmitter.Emit(OpCodes.Callvirt, typeof(string).GetMethod("get_Length"));
            ParseEmitter.Emit(OpCodes.Stloc, Length.LocalIndex);
            //emit local variable string Temp = string.Empty;
            LocalBuilder Temp = ParseEmitter.DeclareLocal(typeof(string));
            ParseEmitter.Emit(OpCodes.Ldsfld, typeof(string).GetField("Empty"));
            ParseEmitter.Emit(OpCodes.Stloc, Temp.LocalIndex);
            //emit string Result = string.Empty;
            LocalBuilder ToStringResult = null;
            ToStringEmitter.Emit(OpCodes.Ldsfld, typeof(string).GetField("Empty"));
            //check latitude pattern
            List<string> LatitudePlusSigns = GetCoordinateSigns(Expression, 'n');
            List<string> LatitudeMinusSigns = GetCoordinateSigns(Expression, 'N');
            if (Intersect(LatitudePlusSigns, LatitudeMinusSigns).Count > 0)
                ThrowFormatException(CoordinateFormat.ReasonStrings.LatitudeSignsIntersect, Expression);

            //Emit latitude variable
            LocalBuilder Latitude = ParseEmitter.DeclareLocal(typeof(double));
            ParseEmitter.Emit(OpCodes.Ldc_R8, 0d);
            ParseEmitter.Emit(OpCodes.Stloc, Latitude.LocalIndex);
            // With the coordinate fixed to latitude, only the first flag passed to
            // EmitGeographicDigits is checked: %d uses LatitudeAnyIsUsed, %m LatitudeIsUsed and %s
            // LatitudeHideIsUsed, one per field.
            bool LatitudeIsUsed = false, LatitudeHideIsUsed = false, LatitudeAnyIsUsed = false;
            int defaultSign = 0;
            bool latSignIsUsed = false;
            LocalBuilder latSign = null;

            for (int i = 0; i < Expression.Length; )
            {
                //emid Position = SkipSpaces(Value, Position);
                ParseEmitter.Emit(OpCodes.Ldarg_0);
                ParseEmitter.Emit(OpCodes.Ldloca, Position);
                ParseEmitter.Emit(OpCodes.Call, GetType().GetMethod("SkipSpaces", BindingFlags.Static | BindingFlags.NonPublic));
                bool SignDeclared;
                switch (Expression[i])
                {
                    case '\t':
                    case ' ':
                    case '\n':
                    case '\r':
                        ToStringEmitter.Emit(OpCodes.Ldc_I4, (int)Expression[i]);
                        ToStringEmitter.Emit(OpCodes.Box, typeof(char));
                        ToStringEmitter.Emit(OpCodes.Call, typeof(string).GetMethod("Concat", new Type[] { typeof(object), typeof(object) }));
                        i++;
                        break;
                    //Спецификаторы формата строки
                    case '%': //%e => ВОСТОЧНАЯ ДОЛГОТА
                        i++;
                        if (i >= Expression.Length)
                            ThrowFormatException(CoordinateFormat.ReasonStrings.SpecifierExpected, Expression, i);
                        switch (Expression[i])
                        {
                            case '%':
                                EmitChar(ParseEmitter, '%', Position, Length, Expression, i, ToStringEmitter);
                                i++;
                                break;
                            case 'd':
                                // Longitude is passed as null here; with the part fixed to 1,
                                // EmitGeographicDigits only touches the Latitude local.
                                EmitGeographicDigits(ParseEmitter, 1, Expression, ref i, ref LatitudeAnyIsUsed, ref LatitudeHideIsUsed, Position, Length, Temp, Latitude, null, ReasonStrings.HomelessDegrees, ReasonStrings.DegreesMoreThanOnce, typeof(ReasonStrings).GetField("DegreesExpected"), 1d, ToStringEmitter, ToStringResult);
                                break;
                            case 'm':
                                EmitGeographicDigits(ParseEmitter, 1, Expression, ref i, ref LatitudeIsUsed, ref LatitudeHideIsUsed, Position, Length, Temp, Latitude, null, ReasonStrings.HomelessMinutes, ReasonStrings.MinutesMoreThenOnce, typeof(ReasonStrings).GetField("MinutesExpected"), 60d, ToStringEmitter, ToStringResult);
                                break;
                            case 's':
                                EmitGeographicDigits(ParseEmitter, 1, Expression, ref i, ref LatitudeHideIsUsed, ref LatitudeHideIsUsed, Position, Length, Temp, Latitude, null, ReasonStrings.HomelessSeconds, ReasonStrings.SecondsMoreThenOnce, typeof(ReasonStrings).GetField("SecondsExpected"), 3600d, ToStringEmitter, ToStringResult);
                                break;
                            case 'n':
                                //Парсинг координаты
                                i++;
                                SignDeclared = i == Expression.Length;
                                if (!SignDeclared)
                                {
                                    if (Expression[i] == ':')
                                    {
                                        i += 2;
                                        SignDeclared = true;
                                    }
                                    if (i < Expression.Length && Expression[i] == '[')
                                    {
                                        GetLongIdentifier(Expression, ref i);
                                        SignDeclared = true;
                                    }
                                }
                                if (SignDeclared)
                                    break;
                                if (defaultSign != 0)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.DefaultLatitudeSignSet, Expression, i);
                                if (latSignIsUsed)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.LatitudeSignUsed, Expression, i);
                                defaultSign = 1;
                                break;
                            case 'N':
                                //Парсинг координаты
                                i++;
                                SignDeclared = i == Expression.Length;
                                if (!SignDeclared)
                                {
                                    if (Expression[i] == ':')
                                    {
                                        i += 2;
                                        SignDeclared = true;
                                    }
                                    if (i < Expression.Length && Expression[i] == '[')
                                    {
                                        GetLongIdentifier(Expression, ref i);
                                        SignDeclared = true;
                                    }
                                }
                                if (SignDeclared)
                                    break;
                                if (defaultSign != 0)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.DefaultLatitudeSignSet, Expression, i);
                                if (latSignIsUsed)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.LatitudeSignUsed, Expression, i);
                                defaultSign = -1;
                                break;
                            // %h receives defaultSign, which is set only by a bare %n or %N
                            // earlier in the latitude pattern.
                            case 'h':
                                if (latSignIsUsed)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.LatitudeMoreThenOnce, Expression, i);
                                latSignIsUsed = true;
                                EmitLatitudeSign(Expression, i, ParseEmitter, Position, Length, ref latSign, ToStringEmitter, LatitudePlusSigns, LatitudeMinusSigns, defaultSign);
                                i++;
                                break;
                        }
                        break;
                    default:
                        //Проверяем каждый символ
                        EmitChar(ParseEmitter, Expression[i], Position, Length, Expression, i, ToStringEmitter);
                        i++;
                        break;
                }
            }

            // Emit latitude changing corresponding to sign mul operand
            if (ReferenceEquals(latSign, null))
            {
                // Same sign application as in the full method: negate for a negative default when
                // there is no %h, otherwise multiply by the sign local.
                if (defaultSign == -1)
                {
                    ParseEmitter.Emit(OpCodes.Ldloc, Latitude.LocalIndex);
                    ParseEmitter.Emit(OpCodes.Neg);
                    ParseEmitter.Emit(OpCodes.Stloc, Latitude.LocalIndex);
                }
            }
            else
            {
                ParseEmitter.Emit(OpCodes.Ldloc, latSign.LocalIndex);
                ParseEmitter.Emit(OpCodes.Ldloc, Latitude.LocalIndex);
                ParseEmitter.Emit(OpCodes.Mul);
                ParseEmitter.Emit(OpCodes.Stloc, Latitude.LocalIndex);
            }
            // emit return Latitude;
            ParseEmitter.Emit(OpCodes.Ldloc, Latitude.LocalIndex);
            ParseEmitter.Emit(OpCodes.Ret);

            this._parseLatitude = (PartialParseFunction)ParseMethod.CreateDelegate(typeof(PartialParseFunction));

            ToStringEmitter.Emit(OpCodes.Ret);
            this._latitudeToString = (ToStringFunction)ToStringMethod.CreateDelegate(typeof(ToStringFunction));
            this._parseLatitude = (PartialParseFunction)ParseMethod.CreateDelegate(typeof(PartialParseFunction));
        }
        /// <param name="Expression">Регулярное выражение, описывающее формат координат</param>
        /// <remarks>Создает бинарный код используя свойства и требования, указанные в регулярном выражении</remarks>
        protected void UpdateLongitude(string Expression)
        {
            // Longitude-only version: the part is fixed to -1, only e and E markers are gathered,
            // and the Latitude local passed on is null.
            DynamicMethod ParseMethod = new DynamicMethod("ParseLongitude", typeof(double), new Type[] { typeof(string) }, GetType());
            ILGenerator ParseEmitter = ParseMethod.GetILGenerator();
            DynamicMethod ToStringMethod = new DynamicMethod("LongitudeToString", typeof(string), new Type[] { typeof(Coordinate) }, GetType());
            ILGenerator ToStringEmitter = ToStringMethod.GetILGenerator();
            // emit local variable int Position = 0;
            LocalBuilder Position = ParseEmitter.DeclareLocal(typeof(int));
            ParseEmitter.Emit(OpCodes.Ldc_I4_0);
            ParseEmitter.Emit(OpCodes.Stloc, Position.LocalIndex);
            //emit local variable int Length = Value.Length;
            LocalBuilder Length = ParseEmitter.DeclareLocal(typeof(int));
            ParseEmitter.Emit(OpCodes.Ldarg_0);
            ParseEmitter.Emit(OpCodes.Callvirt, typeof(string).GetMethod("get_Length"));
            ParseEmitter.Emit(OpCodes.Stloc, Length.LocalIndex);
            //emit local variable string Temp = string.Empty;
            LocalBuilder Temp = ParseEmitter.DeclareLocal(typeof(string));
            ParseEmitter.Emit(OpCodes.Ldsfld, typeof(string).GetField("Empty"));
            ParseEmitter.Emit(OpCodes.Stloc, Temp.LocalIndex);
            //emit string Result = string.Empty;
            LocalBuilder ToStringResult = null;
            ToStringEmitter.Emit(OpCodes.Ldsfld, typeof(string).GetField("Empty"));
            //check longitude pattern
            List<string> LongitudePlusSigns = GetCoordinateSigns(Expression, 'e');
            List<string> LongitudeMinusSigns = GetCoordinateSigns(Expression, 'E');
            if (Intersect(LongitudePlusSigns, LongitudeMinusSigns).Count > 0)
                ThrowFormatException(CoordinateFormat.ReasonStrings.LongitudeSignsIntersect, Expression);
            //Emit longitude variable
            LocalBuilder Longitude = ParseEmitter.DeclareLocal(typeof(double));
            ParseEmitter.Emit(OpCodes.Ldc_R8, 0d);
            ParseEmitter.Emit(OpCodes.Stloc, Longitude.LocalIndex);
            // With the part fixed to -1, only the second flag passed to EmitGeographicDigits is
            // checked: %d uses LongitudeIsUsed, %m LongitudeAnyIsUsed and %s LongitudeHideIsUsed,
            // so each field may still appear once.
            bool LongitudeIsUsed = false, LongitudeHideIsUsed = false, LongitudeAnyIsUsed = false;
            int defaultSign = 0;
            bool lonSignIsUsed = false;
            LocalBuilder lonSign = null;
            for (int i = 0; i < Expression.Length; )
            {
                //emid Position = SkipSpaces(Value, Position);
                ParseEmitter.Emit(OpCodes.Ldarg_0);
                ParseEmitter.Emit(OpCodes.Ldloca, Position);
                ParseEmitter.Emit(OpCodes.Call, GetType().GetMethod("SkipSpaces", BindingFlags.Static | BindingFlags.NonPublic));
                bool SignDeclared;
                switch (Expression[i])
                {
                    case '\t':
                    case ' ':
                    case '\n':
                    case '\r':
                        ToStringEmitter.Emit(OpCodes.Ldc_I4, (int)Expression[i]);
                        ToStringEmitter.Emit(OpCodes.Box, typeof(char));
                        ToStringEmitter.Emit(OpCodes.Call, typeof(string).GetMethod("Concat", new Type[] { typeof(object), typeof(object) }));
                        i++;
                        break;
                    //Спецификаторы формата строки
                    case '%': //%e => ВОСТОЧНАЯ ДОЛГОТА
                        i++;
                        if (i >= Expression.Length)
                            ThrowFormatException(CoordinateFormat.ReasonStrings.SpecifierExpected, Expression, i);
                        switch (Expression[i])
                        {
                            case '%':
                                EmitChar(ParseEmitter, '%', Position, Length, Expression, i, ToStringEmitter);
                                i++;
                                break;
                            case 'd':
                                EmitGeographicDigits(ParseEmitter, -1, Expression, ref i, ref LongitudeAnyIsUsed, ref LongitudeIsUsed, Position, Length, Temp, null, Longitude, ReasonStrings.HomelessDegrees, ReasonStrings.DegreesMoreThanOnce, typeof(ReasonStrings).GetField("DegreesExpected"), 1d, ToStringEmitter, ToStringResult);
                                break;
                            case 'm':
                                EmitGeographicDigits(ParseEmitter, -1, Expression, ref i, ref LongitudeIsUsed, ref LongitudeAnyIsUsed, Position, Length, Temp, null, Longitude, ReasonStrings.HomelessMinutes, ReasonStrings.MinutesMoreThenOnce, typeof(ReasonStrings).GetField("MinutesExpected"), 60d, ToStringEmitter, ToStringResult);
                                break;
                            case 's':
                                EmitGeographicDigits(ParseEmitter, -1, Expression, ref i, ref LongitudeHideIsUsed, ref LongitudeHideIsUsed, Position, Length, Temp, null, Longitude, ReasonStrings.HomelessSeconds, ReasonStrings.SecondsMoreThenOnce, typeof(ReasonStrings).GetField("SecondsExpected"), 3600d, ToStringEmitter, ToStringResult);
                                break;
                            // Marker and default handling as in the full method; a second bare %e
                            // or %E throws DefaultLongitudeSignSet.
                            case 'e':
                                //Парсинг координаты
                                i++;
                                SignDeclared = i == Expression.Length;
                                if (!SignDeclared)
                                {
                                    if (Expression[i] == ':')
                                    {
                                        i += 2;
                                        SignDeclared = true;
                                    }
                                    if (i < Expression.Length && Expression[i] == '[')
                                    {
                                        GetLongIdentifier(Expression, ref i);
                                        SignDeclared = true;
                                    }
                                }
                                if (SignDeclared)
                                    break;
                                if (defaultSign != 0)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.DefaultLongitudeSignSet, Expression, i);
                                defaultSign = 1;
                                break;
                            case 'E':
                                //Парсинг координаты
                                i++;
                                SignDeclared = i == Expression.Length;
                                if (!SignDeclared)
                                {
                                    if (Expression[i] == ':')
                                    {
                                        i += 2;
                                        SignDeclared = true;
                                    }
                                    if (i < Expression.Length && Expression[i] == '[')
                                    {
                                        GetLongIdentifier(Expression, ref i);
                                        SignDeclared = true;
                                    }
                                }
                                if (SignDeclared)
                                    break;
                                if (defaultSign != 0)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.DefaultLongitudeSignSet, Expression, i);
                                defaultSign = -1;
                                break;
                            // %v emits the marker match with the default that is known at this
                            // point of the pattern.
                            case 'v':
                                if (lonSignIsUsed)
                                    ThrowFormatException(CoordinateFormat.ReasonStrings.LongitudeMoreThenOnce, Expression, i);
                                lonSignIsUsed = true;
                                EmitLongitudeSign(Expression, i, ParseEmitter, Position, Length, ToStringEmitter, LongitudePlusSigns, LongitudeMinusSigns, defaultSign, ref lonSign);
                                i++;
                                break;
                        }
                        break;
                    default:
                        //Проверяем каждый символ
                        EmitChar(ParseEmitter, Expression[i], Position, Length, Expression, i, ToStringEmitter);
                        i++;
                        break;
                }
            }
            // Emit longitude changing corresponding to sign mul operand
            if (ReferenceEquals(lonSign, null))
            {
                // A negative default without %v makes every parsed longitude western.
                if (defaultSign == -1)
                {
                    ParseEmitter.Emit(OpCodes.Ldloc, Longitude.LocalIndex);
                    ParseEmitter.Emit(OpCodes.Neg);
                    ParseEmitter.Emit(OpCodes.Stloc, Longitude.LocalIndex);
                }
            }
            else
            {
                ParseEmitter.Emit(OpCodes.Ldloc, lonSign.LocalIndex);
                ParseEmitter.Emit(OpCodes.Ldloc, Longitude.LocalIndex);
                ParseEmitter.Emit(OpCodes.Mul);
                ParseEmitter.Emit(OpCodes.Stloc, Longitude.LocalIndex);
            }
            // emit return Longitude;
            ParseEmitter.Emit(OpCodes.Ldloc, Longitude.LocalIndex);
            ParseEmitter.Emit(OpCodes.Ret);

            this._parseLongitude = (PartialParseFunction)ParseMethod.CreateDelegate(typeof(PartialParseFunction));


            ToStringEmitter.Emit(OpCodes.Ret);
            this._longitudeToString = (ToStringFunction)ToStringMethod.CreateDelegate(typeof(ToStringFunction));
        }


        /// <summary>
        /// Выполнить эмиттирование разбора знака долготы
        /// </summary>
        /// <param name="Expression">Регулярное выражение, описывающее формат координат</param>
        /// <param name="ParseEmitter">Интерфейс для генерации выражений IL</param>
        /// <param name="ValuePosition">Ссылка на локальную переменную, содержащую позицию обработки во входной строке</param>
        /// <param name="ValueLength">Ссылка на локальную переменную, содержащую длину входной строки</param>
        /// <param name="ToStringEmitter">Интерфейс для генерации выражений IL</param>
        /// <param name="LongitudePlusSigns">Список маркеров долготы, указывающих в позитивном направлении</param>
        /// <param name="LongitudeMinusSigns">Список маркеров долготы, указывающих в негативном направлении</param>
        /// <param name="DefaultLongitudeSign">Знак долготы по умолчанию (0 - нет по умолчанию, -1 - отрицательное, 1 - положительное)</param>
        /// <param name="LongitudeSign">Ссылка на локальную переменную, куда сохранять значение знака долготы для последующего определения разбора долготы и широты</param>
        private static void EmitLongitudeSign(string Expression, int ExpressionPosition, ILGenerator ParseEmitter, LocalBuilder Position, LocalBuilder Length, ILGenerator ToStringEmitter, List<string> LongitudePlusSigns, List<string> LongitudeMinusSigns, int DefaultLongitudeSign, ref LocalBuilder LongitudeSign)
        {
            // Accepts the pattern when a marker can be told apart from the default, or when both
            // directions have markers. "%e:В%E:З%v" and "%e%E:W%v" pass; "%e:E%v" with no default
            // throws LongitudeSignRequired, since nothing could mark west.
            if (!(DefaultLongitudeSign == 1 && LongitudeMinusSigns.Count > 0
                || DefaultLongitudeSign == -1 && LongitudePlusSigns.Count > 0)
                && (LongitudePlusSigns.Count <= 0 || LongitudeMinusSigns.Count <= 0))
                ThrowFormatException(CoordinateFormat.ReasonStrings.LongitudeSignRequired, Expression, ExpressionPosition);
            //emit double Longitude = 0d;
            LongitudeSign = ParseEmitter.DeclareLocal(typeof(double));
            ParseEmitter.Emit(OpCodes.Ldc_R8, 0d);
            ParseEmitter.Emit(OpCodes.Stloc, LongitudeSign.LocalIndex);
            int plusIndex = 0, minusIndex = 0;
            Label Ready = ParseEmitter.DefineLabel();
            // Markers are tried alternately (first plus, first minus, second plus and so on) and
            // the first match wins; for Default's longitude the order is В, З, в, з, e, w, E, W.
            // If one marker is a prefix of another, the one earlier in this order is taken.
            while (plusIndex < LongitudePlusSigns.Count || minusIndex < LongitudeMinusSigns.Count)
            {
                if (plusIndex < LongitudePlusSigns.Count)
                    EmitSignComparison(ParseEmitter, Position, Length, LongitudePlusSigns[plusIndex], LongitudeSign, Ready, 1d);
                if (minusIndex < LongitudeMinusSigns.Count)
                    EmitSignComparison(ParseEmitter, Position, Length, LongitudeMinusSigns[minusIndex], LongitudeSign, Ready, -1d);
                plusIndex++;
                minusIndex++;
            }
            // When nothing matched, a pattern with a default stores that default. Without one, the
            // generated code throws LongitudeSignRequired with the current input position.
            if (DefaultLongitudeSign == 0)
                EmitThrowValueException(ParseEmitter, typeof(ReasonStrings).GetField("LongitudeSignRequired"), Position, Expression, ExpressionPosition);
            ParseEmitter.Emit(OpCodes.Ldc_R8, DefaultLongitudeSign == 1 ? 1d : -1d);
            ParseEmitter.Emit(OpCodes.Stloc, LongitudeSign.LocalIndex);
            ParseEmitter.MarkLabel(Ready);

            // Text output compares the longitude with zero: below zero takes the branch that
            // appends the first minus marker, and other values the branch for the first plus
            // marker. Default writes "В" for 37.6 and for 0, and "З" for -37.6.
            ToStringEmitter.Emit(OpCodes.Ldarg_0);
            ToStringEmitter.Emit(OpCodes.Callvirt, typeof(Coordinate).GetMethod("get_Longitude"));
            ToStringEmitter.Emit(OpCodes.Ldc_R8, 0d);
            Label Negative = ToStringEmitter.DefineLabel();
            ToStringEmitter.Emit(OpCodes.Blt, Negative);
            Label LL = ToStringEmitter.DefineLabel();
            if (LongitudePlusSigns.Count > 0)
            {
                ToStringEmitter.Emit(OpCodes.Ldstr, LongitudePlusSigns[0]);
                ToStringEmitter.Emit(OpCodes.Call, typeof(string).GetMethod("Concat", new Type[] { typeof(string), typeof(string) }));
                ToStringEmitter.Emit(OpCodes.Br, LL);
            }
            ToStringEmitter.MarkLabel(Negative);
            if (LongitudeMinusSigns.Count > 0)
            {
                ToStringEmitter.Emit(OpCodes.Ldstr, LongitudeMinusSigns[0]);
                ToStringEmitter.Emit(OpCodes.Call, typeof(string).GetMethod("Concat", new Type[] { typeof(string), typeof(string) }));
            }
            ToStringEmitter.MarkLabel(LL);
        }
        /// <summary>
        /// Выполнить эмиттирование разбора знака широты
        /// </summary>
        /// <param name="Expression">Регулярное выражение, описывающее формат координат</param>
        /// <param name="ParseEmitter">Интерфейс для генерации выражений IL</param>
        /// <param name="ValuePosition">Ссылка на локальную переменную, содержащую позицию обработки во входной строке</param>
        /// <param name="ValueLength">Ссылка на локальную переменную, содержащую длину входной строки</param>
        /// <param name="ToStringEmitter">Интерфейс для генерации выражений IL</param>
        /// <param name="LatitudePlusSigns">Список маркеров широты, указывающих в позитивном направлении</param>
        /// <param name="LatitudeMinusSigns">Список маркеров широты, указывающих в негативном направлении</param>
        /// <param name="DefaultLatitudeSign">Знак широты по умолчанию (0 - нет по умолчанию, -1 - отрицательное, 1 - положительное)</param>
        /// <param name="LatitudeSign">Возвращаемое значение, куда сохранять значение знака широты для последующего определения разбора долготы и широты</param>
        private static void EmitLatitudeSign(string Expression, int ExpressionPosition, ILGenerator ParseEmitter, LocalBuilder Position, LocalBuilder Length, ref LocalBuilder LatitudeSign, ILGenerator ToStringEmitter, List<string> LatitudePlusSigns, List<string> LatitudeMinusSigns, int DefaultLatitudeSign)
        {
            // Same acceptance rule for latitude: "%n:С%N:Ю%h" passes, as does a default combined
            // with a marker of the other direction; markers for one direction only, without a
            // default, throw LatitudeSignRequired.
            if (!(DefaultLatitudeSign == 1 && LatitudeMinusSigns.Count > 0
                || DefaultLatitudeSign == -1 && LatitudePlusSigns.Count > 0)
                && (LatitudePlusSigns.Count <= 0 || LatitudeMinusSigns.Count <= 0))
                ThrowFormatException(CoordinateFormat.ReasonStrings.LatitudeSignRequired, Expression, ExpressionPosition);
            //emit double Latitude = 0d;
            LatitudeSign = ParseEmitter.DeclareLocal(typeof(double));
            ParseEmitter.Emit(OpCodes.Ldc_R8, 0d);
            ParseEmitter.Emit(OpCodes.Stloc, LatitudeSign.LocalIndex);
            int plusIndex = 0, minusIndex = 0;
            Label Ready = ParseEmitter.DefineLabel();
            // Same alternating order; for Default's latitude it is С, Ю, с, ю, n, s, N, S.
            while (plusIndex < LatitudePlusSigns.Count || minusIndex < LatitudeMinusSigns.Count)
            {
                if (plusIndex < LatitudePlusSigns.Count)
                    EmitSignComparison(ParseEmitter, Position, Length, LatitudePlusSigns[plusIndex], LatitudeSign, Ready, 1d);
                if (minusIndex < LatitudeMinusSigns.Count)
                    EmitSignComparison(ParseEmitter, Position, Length, LatitudeMinusSigns[minusIndex], LatitudeSign, Ready, -1d);
                plusIndex++; minusIndex++;
            }
            // Unmatched input falls back to the default, or throws LatitudeSignRequired when there
            // is none.
            if (DefaultLatitudeSign == 0)
                EmitThrowValueException(ParseEmitter, typeof(ReasonStrings).GetField("LatitudeSignRequired"), Position, Expression, ExpressionPosition);
            ParseEmitter.Emit(OpCodes.Ldc_R8, DefaultLatitudeSign == 1 ? 1d : -1d);
            ParseEmitter.Emit(OpCodes.Stloc, LatitudeSign.LocalIndex);
            ParseEmitter.MarkLabel(Ready);

            // For Default this writes "С" for latitudes of 0 and above and "Ю" for those below
            // zero.
            ToStringEmitter.Emit(OpCodes.Ldarg_0);
            ToStringEmitter.Emit(OpCodes.Callvirt, typeof(Coordinate).GetMethod("get_Latitude"));
            ToStringEmitter.Emit(OpCodes.Ldc_R8, 0d);
            Label Negative = ToStringEmitter.DefineLabel();
            ToStringEmitter.Emit(OpCodes.Blt, Negative);
            Label LL = ToStringEmitter.DefineLabel();
            if (LatitudePlusSigns.Count > 0)
            {
                ToStringEmitter.Emit(OpCodes.Ldstr, LatitudePlusSigns[0]);
                ToStringEmitter.Emit(OpCodes.Call, typeof(string).GetMethod("Concat", new Type[] { typeof(string), typeof(string) }));
                ToStringEmitter.Emit(OpCodes.Br, LL);
            }
            ToStringEmitter.MarkLabel(Negative);
            if (LatitudeMinusSigns.Count > 0)
            {
                ToStringEmitter.Emit(OpCodes.Ldstr, LatitudeMinusSigns[0]);
                ToStringEmitter.Emit(OpCodes.Call, typeof(string).GetMethod("Concat", new Type[] { typeof(string), typeof(string) }));
            }
            ToStringEmitter.MarkLabel(LL);
        }
        /// <summary>
        /// Emits one attempt to match a marker at the current position. It takes as many input
        /// characters as the marker has (fewer near the end) and compares them with
        /// String.CompareTo, which is culture-sensitive and case-sensitive. On a match it stores
        /// SignValue, moves the position past the marker and jumps to Ready; otherwise control
        /// falls through to the next attempt.
        /// </summary>
        private static void EmitSignComparison(ILGenerator ParseEmitter, LocalBuilder Position, LocalBuilder Length, string CurrentSign, LocalBuilder Sign, Label Ready, double SignValue)
        {
            ParseEmitter.Emit(OpCodes.Ldarg_0);
            ParseEmitter.Emit(OpCodes.Ldloc, Position.LocalIndex);
            // The Min clamp keeps Substring inside the string. At position 10 of an 11-character
            // input, a two-character marker is compared against one character; at the very end it
            // is compared against an empty string, which fails to match instead of throwing.
            ParseEmitter.Emit(OpCodes.Ldloc, Length.LocalIndex);
            ParseEmitter.Emit(OpCodes.Ldloc, Position.LocalIndex);
            ParseEmitter.Emit(OpCodes.Sub);
            ParseEmitter.Emit(OpCodes.Ldc_I4, CurrentSign.Length);
            ParseEmitter.Emit(OpCodes.Call, typeof(System.Math).GetMethod("Min", new Type[] { typeof(int), typeof(int) }));
            ParseEmitter.Emit(OpCodes.Callvirt, typeof(string).GetMethod("Substring", new Type[] { typeof(int), typeof(int) }));
            ParseEmitter.Emit(OpCodes.Ldstr, CurrentSign);
            ParseEmitter.Emit(OpCodes.Call, typeof(string).GetMethod("CompareTo", new Type[] { typeof(string) }));
            Label BreakSign = ParseEmitter.DefineLabel();
            // A non-zero comparison result means no match and skips to the next attempt.
            ParseEmitter.Emit(OpCodes.Brtrue, BreakSign);
            ParseEmitter.Emit(OpCodes.Ldc_R8, SignValue);
            ParseEmitter.Emit(OpCodes.Stloc, Sign.LocalIndex);
            // Advances by the marker's length, e.g. 1 for "С", so the next element starts right
            // after it.
            ParseEmitter.Emit(OpCodes.Ldloc, Position.LocalIndex);
            ParseEmitter.Emit(OpCodes.Ldc_I4, CurrentSign.Length);
            ParseEmitter.Emit(OpCodes.Add);
            ParseEmitter.Emit(OpCodes.Stloc, Position.LocalIndex);
            ParseEmitter.Emit(OpCodes.Br, Ready);
            ParseEmitter.MarkLabel(BreakSign);
        }

        /// <summary>
        /// Выполнить разбор целочисленной части
        /// </summary>
        /// <param name="Value">Строка, разбор целочисленной части координаты</param>
        /// <param name="Position">Позиция, начиная с которой следует анализировать целочисленную часть</param>
        /// <param name="Width">Число позиций в целочисленнoй части координат</param>
        /// <returns>Возвращает строку с целочисленной частью координаты</returns>
        protected static string GetNumericPart(string Value, ref int Position, int Width)
        {
            // Called from the generated code to take the characters of one number: digits and
            // decimal separators from the current position, at most Width characters when Width is
            // non-zero. On "5545С" with Width 2 it returns "55" and moves Position to 2; on "45.4
            // в" with Width 4 it returns "45.4". A first character that is neither gives an empty
            // string, which the caller reports as a missing value.
            string Result = string.Empty;
            // The separators are read from the culture when the call runs, so parsing follows the
            // culture current when the delegate runs, not the one current when the format was
            // built.
            string cultureDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string invariantDecimalSeparator = CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator;
            int CDeclLen = cultureDecimalSeparator.Length;
            int IDeclLen = invariantDecimalSeparator.Length;
            int len = Value.Length - Position;
            // Width 0 means no limit. The limit counts separator characters too, so [4f1] takes
            // "45.4" but stops "45.45" after "45.4".
            int minLen = Math.Min(Width == 0 ? int.MaxValue : Width, len);
            for (int i = 0; i < minLen; i++)
            {
                int index = Position + i;
                // The current culture's separator is checked first and the invariant "." second.
                // Under a culture using ",", both "45,4" and "45.4" are taken here; the caller's
                // two parse attempts then settle which culture reads the number.
                char ch = Value[index];
                //check digit
                if ('0' <= ch && ch <= '9')
                    Result += ch;
                //Check current culture decimal separator
                else if (Value.Substring(index, Math.Min(len, CDeclLen)) == cultureDecimalSeparator)
                    Result += cultureDecimalSeparator;
                //Check invariant culture decimal separator
                else if (Value.Substring(index, Math.Min(len, IDeclLen)) == invariantDecimalSeparator)
                    Result += invariantDecimalSeparator;
                else
                    break;
                // len tracks the characters left from index, so the separator comparison never
                // reads past the end.
                len--;
            }
            // Position moves on by the length of the returned text, so the next element starts
            // right after the number.
            Position = Position + Result.Length;
            return Result;
        }
        /// <summary>
        /// Сгенерировать исключение, указывающее, что форматная строка не прошла разбор и содержит ошибки
        /// </summary>
        /// <param name="Reason">Строка, содержащая сообщение об ошибке</param>
        /// <param name="Format">Форматная строка, не прошедшая разбор</param>
        protected static void ThrowFormatException(string Reason, string Format)
        {
            // Reports a pattern error that has no position.
            ThrowFormatException(Reason, Format, null);
        }
        /// <summary>
        /// Сгенерировать исключение, указывающее, что форматная строка не прошла разбор и содержит ошибки
        /// </summary>
        /// <param name="Reason">Строка, содержащая сообщение об ошибке</param>
        /// <param name="Format">Форматная строка, не прошедшая разбор</param>
        /// <param name="Position">Позиция в форматной строке, которая обработана с ошибками</param>
        protected static void ThrowFormatException(string Reason, string Format, int? Position)
        {
            ThrowFormatException(Reason, Format, Position, null);
        }
        /// <summary>
        /// Сгенерировать исключение, указывающее, что форматная строка не прошла разбор и содержит ошибки
        /// </summary>
        /// <param name="Reason">Строка, содержащая сообщение об ошибке</param>
        /// <param name="Format">Форматная строка, не прошедшая разбор</param>
        /// <param name="Position">Позиция в форматной строке, которая обработана с ошибками</param>
        /// <param name="InnerException">Вложенное исключение</param>
        protected static void ThrowFormatException(string Reason, string Format, int? Position, Exception InnerException)
        {
            // Every pattern error ends here as a CoordinateFormatException carrying the reason,
            // the pattern position and the pattern, with true as the flag argument and no input
            // value or input position.
            throw new CoordinateFormatException(Reason, Position, null, true, Format, null, InnerException);
        }
        /// <summary>
        /// Lets the caller emit the one instruction that pushes the inner-exception argument:
        /// ldnull, or a load of a caught exception.
        /// </summary>
        protected delegate void InnerExceptionAdder(ILGenerator Emitter);
        /// <summary>
        /// Сгенерировать исключение, указывающее, что значение не прошло разбор согласно формату
        /// </summary>
        /// <param name="Reason">Строка, содержащая сообщение об ошибке</param>
        /// <param name="Format">Форматная строка</param>
        /// <param name="FormatPosition">Позиция в форматной строке, которая обработана с ошибками</param>
        /// <param name="Value">Значение, не прошедшее разбор</param>
        /// <param name="ValuePosition">Позиция в значении, которая обработана с ошибками</param>
        /// <param name="InnerException">Вложенное исключение</param>
        protected static void ThrowValueException(string Reason, string Format, int? FormatPosition, string Value, int? ValuePosition, Exception InnerException)
        {
            // Called only from generated code, and found by name in the static constructor. Its
            // parameter list must match the order in which EmitThrowValueException pushes
            // arguments. It builds the same exception type with false as the flag, plus the input
            // and the input position.
            throw new CoordinateFormatException(Reason, FormatPosition, ValuePosition, false, Format, Value, InnerException);
        }
        /// <summary>
        /// Cuts one coordinate's part out of a full pattern. Copying starts after %PartSign and
        /// stops at %OtherSign; literal characters in between are copied, and a specifier is kept
        /// only if its letter is listed and isn't PartSign. For Telegram7 the latitude part is
        /// "%d[2]%n:С%N:Ю%h" and the longitude part "%d[3]%e:В%E:З%v".
        /// </summary>
        protected static string FilterPartialExpression(string Expression, string AllCopiedSpecifiers, char PartSign, char OtherSign)
        {
            string result = string.Empty;
            bool latPart = false;
            for (int i = 0; i < Expression.Length; i++)
            {
                if (Expression[i] == '%')
                {
                    // The letter after % is consumed here together with the loop's own step, so
                    // "%%" is copied as a whole and never starts a new specifier.
                    i++;
                    if (i < Expression.Length)
                    {
                        if (Expression[i] == PartSign)
                            latPart = true;
                        else if (Expression[i] == OtherSign)
                            latPart = false;
                        // Options after a specifier, such as ":С" or "[2]", are ordinary
                        // characters to this loop and are copied by the literal branch.
                        if (latPart)
                            if (AllCopiedSpecifiers.Contains(Expression[i].ToString()) && Expression[i] != PartSign)
                                result += "%" + Expression[i];
                    }
                }
                else if (latPart)
                    result += Expression[i];
            }
            return result;
        }
        /// <summary>
        /// Пропустить любые символы-разделители (пробелы, переносы строк, и т.п.)
        /// </summary>
        /// <param name="String">Строка для обработки</param>
        /// <param name="Position">Позиция, с которой надо удалить разделители</param>
        protected static void SkipSpaces(string String, ref int Position)
        {
            // Moves Position past blanks, tabs, carriage returns and line feeds (the same four
            // characters the pattern treats as blanks) and stops at the first other character or
            // at the end.
            while (Position < String.Length)
                if (String[Position] == ' ' || String[Position] == '\t' || String[Position] == '\r' || String[Position] == '\n')
                    Position++;
                else break;
        }
        /// <summary>
        /// Получить список возможных знаков для определённого направления
        /// </summary>
        /// <param name="Expression">Форматная строка</param>
        /// <param name="Sign">Символ спецификатора направления, для которого надо выполнить извлечение знаков</param>
        /// <returns>Возвращает список знаков в определённом направлении</returns>
        protected static List<string> GetCoordinateSigns(string Expression, char Sign)
        {
            // Lists the markers declared for one direction letter, in pattern order: for Telegram7
            // and 'n' it returns ["С"]; for Default and 'E' it returns ["З", "з", "w", "W"]. Bare
            // forms such as "%n" add nothing.
            List<string> Result = new List<string>();
            int i = 0;
            while (i < Expression.Length)
            {
                if (i >= Expression.Length)
                    break;
                if (Expression[i] != '%')
                {
                    i++;
                    continue;
                }
                i++;
                if (i >= Expression.Length)
                    ThrowFormatException(ReasonStrings.SpecifierExpected, Expression, i);
                if (Expression[i] != Sign)
                {
                    i++;
                    continue;
                }
                // At least two characters must follow the direction letter, so a pattern ending in
                // "%n" or "%n:" throws CoordinateSignExpected here, before the main pass runs.
                if (i + 3 > Expression.Length)
                    ThrowFormatException(ReasonStrings.CoordinateSignExpected, Expression, i);
                i++;
                // After ':' exactly one character is the marker; after '[' it is the bracketed
                // text. After anything else nothing is added, and i stays on that character so the
                // scan resumes there.
                if (Expression[i] == ':')
                    Result.Add((Expression[++i]).ToString());
                else if (Expression[i] == '[')
                    Result.Add(GetLongIdentifier(Expression, ref i));
            }
            return Result;
        }
        /// <summary>
        /// Returns the text between the '[' at i and its matching ']', counting nested pairs, and
        /// leaves i just past the ']'. From "[a[b]]x" it returns "a[b]" with i on "x". An unclosed
        /// bracket throws SpecifierBracketRequired.
        /// </summary>
        protected static string GetLongIdentifier(string Expression, ref int i)
        {
            i++;
            int count = 1;
            int j = i;
            for (; j < Expression.Length; j++)
            {
                if (Expression[j] == '[')
                    count++;
                else if (Expression[j] == ']')
                    count--;
                if (count == 0)
                    break;
            }
            if (count == 0)
            {
                string Result = Expression.Substring(i, j - i);
                i = j + 1;
                return Result;
            }
            ThrowFormatException(ReasonStrings.SpecifierBracketRequired, Expression, j);
            return string.Empty;
        }
        /// <summary>
        /// Returns the values present in both lists by sorting copies and walking them together.
        /// Copies are used because the callers' lists must keep declaration order, which decides
        /// the matching order and the marker written on output. ["N","S"] and ["S","W"] give ["S"].
        /// </summary>
        protected static List<T> Intersect<T>(List<T> First, List<T> Second) where T : IComparable<T>
        {
            First = new List<T>(First);
            Second = new List<T>(Second);
            First.Sort();
            Second.Sort();
            List<T> Result = new List<T>(); int fi = 0, si = 0;
            while (fi < First.Count && si < Second.Count)
                if (First[fi].Equals(Second[si]))
                {
                    Result.Add(First[fi]);
                    fi++; si++;
                }
                else if (First[fi].CompareTo(Second[si]) > 0)
                    si++;
                else
                    fi++;
            return Result;
        }

        /// <summary>
        /// Emits the check for one literal character: throw UnexpectedEnd if the input is used up,
        /// throw CharacterExpected if the character there differs, and otherwise step past it. The
        /// same character is appended to the text output.
        /// </summary>
        protected static void EmitChar(ILGenerator ParseEmitter, char CheckFor, LocalBuilder ValuePosition, LocalBuilder ValueLength, string Expression, int Position, ILGenerator ToStringEmitter)
        {
            ParseEmitter.Emit(OpCodes.Ldloc, ValuePosition.LocalIndex);
            ParseEmitter.Emit(OpCodes.Ldloc, ValueLength.LocalIndex);
            Label CharEnded = ParseEmitter.DefineLabel();
            // Blt goes on to the character check while Position < Length; falling through means
            // the input ended before this character.
            ParseEmitter.Emit(OpCodes.Blt, CharEnded);
            EmitThrowValueException(ParseEmitter, typeof(ReasonStrings).GetField("UnexpectedEnd"), ValuePosition, Expression, Position);
            ParseEmitter.MarkLabel(CharEnded);
            // if(Value[Position] != CheckFor) ThrowValueException(ReasonStrings.CharacterExpected, Expression, Position, Value, Position);
            ParseEmitter.Emit(OpCodes.Ldarg_0);
            ParseEmitter.Emit(OpCodes.Ldloc, ValuePosition.LocalIndex);
            ParseEmitter.Emit(OpCodes.Call, typeof(string).GetMethod("get_Chars"));
            ParseEmitter.Emit(OpCodes.Ldc_I4, (int)CheckFor);
            Label CharCorrect = ParseEmitter.DefineLabel();
            // Compares character codes, so the match is exact: "с" and "С" are different
            // characters here.
            ParseEmitter.Emit(OpCodes.Beq, CharCorrect);
            EmitThrowValueException(ParseEmitter, typeof(ReasonStrings).GetField("CharacterExpected"), ValuePosition, Expression, Position);
            ParseEmitter.MarkLabel(CharCorrect);
            ParseEmitter.Emit(OpCodes.Ldloc, ValuePosition.LocalIndex);
            ParseEmitter.Emit(OpCodes.Ldc_I4_1);
            ParseEmitter.Emit(OpCodes.Add);
            ParseEmitter.Emit(OpCodes.Stloc, ValuePosition.LocalIndex);

            ToStringEmitter.Emit(OpCodes.Ldc_I4, (int)CheckFor);
            ToStringEmitter.Emit(OpCodes.Box, typeof(char));
            ToStringEmitter.Emit(OpCodes.Call, typeof(string).GetMethod("Concat", new Type[] { typeof(object), typeof(object) }));
        }
        /// <summary>
        /// Emits a call to ThrowValueException with its six arguments pushed in parameter order:
        /// reason, pattern, pattern position, input, current input position and inner exception.
        /// The pattern and its position are baked in as constants, while the input and Position are
        /// read when the error happens.
        /// </summary>
        protected static void EmitThrowValueException(ILGenerator Emitter, FieldInfo ReasonString, LocalBuilder ValuePosition, string Expression, int? Position, InnerExceptionAdder Adder)
        {
            // The reason is loaded from its ReasonStrings field when the error occurs, so the text
            // thrown is the field's value at that moment.
            Emitter.Emit(OpCodes.Ldsfld, ReasonString);
            Emitter.Emit(OpCodes.Ldstr, Expression);
            if (!Position.HasValue)
                Emitter.Emit(OpCodes.Newobj, NullableIntDefaultConstructor);
            else
            {
                Emitter.Emit(OpCodes.Ldc_I4, Position.Value);
                Emitter.Emit(OpCodes.Newobj, NullableIntValueConstructor);
            }
            Emitter.Emit(OpCodes.Ldarg_0);
            Emitter.Emit(OpCodes.Ldloc, ValuePosition.LocalIndex);
            Emitter.Emit(OpCodes.Newobj, NullableIntValueConstructor);
            // The adder pushes the sixth argument, the inner exception.
            Adder(Emitter);
            Emitter.Emit(OpCodes.Call, ThrowValueExceptionMethod);
        }
        protected static void EmitThrowValueException(ILGenerator Emitter, FieldInfo ReasonString, LocalBuilder ValuePosition, string Expression, int? Position)
        {
            // Overload for errors without an inner exception: the sixth argument is null.
            EmitThrowValueException(Emitter, ReasonString, ValuePosition, Expression, Position, delegate(ILGenerator emitter)
            {
                emitter.Emit(OpCodes.Ldnull);
            });
        }
        /// <summary>
        /// Выполнить эмиттирование полей, разбора градусов, минут, секунд для координат
        /// </summary>
        /// <param name="Expression">Регулярное</param>
        /// <param name="ParseEmitter">Интерфейс для генерации выражений IL</param>
        /// <param name="Position">Позиция в форматной строке</param>
        /// <param name="LatitudeOrLongitude">Параметр, указывающий на тип конструируемой координаты (-1 = долгота, 0 = недостоверная, 1 = широта)</param>
        /// <param name="LatitudeUsed">Параметр, указывающий на то, использовался ли уже спецификатор для широты</param>
        /// <param name="LongitudeUsed">Параметр, указывающий на то, использовался ли уже спецификатор для долготы</param>
        /// <param name="ValuePosition">Ссылка на локальную переменную, содержащую позицию обработки во входной строке</param>
        /// <param name="Temp">Ссылка на локальную переменную, содержащую результат обработки общих символов</param>
        /// <param name="Latitude">Ссылка на локальную переменную, содержащую значение широты</param>
        /// <param name="Longitude">Ссылка на локальную переменную, содержащую значение долготы</param>
        /// <param name="HomelessMessage">Сообщение об ошибке, которое указывает, что спецификатор неприменим без указания этапа</param>
        /// <param name="MoreThanOnceMessage">Сообщение об ошибке, которое указывает, что спецификатор применяется более чем один раз</param>
        /// <param name="ValueExpectedMessage">Сообщение об ошибке, которое указывает, что ожидались значения, которые не введены</param>
        /// <param name="Divisor">Делитель, который используется для преобразования полученных величин к выражению в градусах</param>
        /// <remarks>Создает бинарный код используя свойства и требования, указанные в регулярном выражении</remarks>
        protected static void EmitGeographicDigits(ILGenerator ParseEmitter, int LatitudeOrLongitude, string Expression, ref int Position, ref bool LatitudeUsed, ref bool LongitudeUsed, LocalBuilder ValuePosition, LocalBuilder ValueLength, LocalBuilder Temp, LocalBuilder Latitude, LocalBuilder Longitude, string HomelessMessage, string MoreThanOnceMessage, FieldInfo ValueExpectedMessage, double Divisor, ILGenerator ToStringEmitter, LocalBuilder StringResult)
        {
            // Check desired variable processed
            if (LatitudeOrLongitude == 0)
                ThrowFormatException(HomelessMessage, Expression, Position);
            // Rejects a second use of this field for the current coordinate, then marks it as
            // used; a part of -1 uses the longitude flag.
            if (LatitudeOrLongitude == 1)
            {
                if (LatitudeUsed)
                    ThrowFormatException(MoreThanOnceMessage, Expression, Position);
                LatitudeUsed = true;
            }
            else
            {
                if (LongitudeUsed)
                    ThrowFormatException(MoreThanOnceMessage, Expression, Position);
                LongitudeUsed = true;
            }

            // Parse width and precision
            int Width;
            bool IsFloat;
            int FloatWidth;
            // Reads the [width] or [widthfprecision] options and leaves Position on the character
            // after the specifier and its options.
            ParseNumericSpecifiers(Expression, ref Position, out Width, out IsFloat, out FloatWidth);

            // emit if(Position >= Value.Length) ThrowValueException(ValueExpectedMessage, Expression, Position, Value, Position);
            ParseEmitter.Emit(OpCodes.Ldloc, ValuePosition.LocalIndex);
            ParseEmitter.Emit(OpCodes.Ldloc, ValueLength.LocalIndex);
            Label ValueNotEnded = ParseEmitter.DefineLabel();
            ParseEmitter.Emit(OpCodes.Blt, ValueNotEnded);
            EmitThrowValueException(ParseEmitter, ValueExpectedMessage, ValuePosition, Expression, Position);
            ParseEmitter.MarkLabel(ValueNotEnded);
            // emit 
            //Temp += GetNumericPart(Value, ref Position, Width)
            ParseEmitter.Emit(OpCodes.Ldarg_0);
            ParseEmitter.Emit(OpCodes.Ldloca_S, ValuePosition.LocalIndex);
            ParseEmitter.Emit(OpCodes.Ldc_I4, Width);
            ParseEmitter.Emit(OpCodes.Call, typeof(CoordinateFormat).GetMethod("GetNumericPart", BindingFlags.Static | BindingFlags.NonPublic));
            // Dup keeps one copy for the emptiness test and stores the other in Temp for parsing.
            // An empty result means no digit or separator stood at this position.
            ParseEmitter.Emit(OpCodes.Dup);
            ParseEmitter.Emit(OpCodes.Stloc, Temp.LocalIndex);
            // emit
            // if(string.IsNullOrEmpty(Temp)) throw new FormatException(ValueExpectedMessage);
            ParseEmitter.Emit(OpCodes.Call, typeof(string).GetMethod("IsNullOrEmpty"));
            Label ValueProcessed = ParseEmitter.DefineLabel();
            ParseEmitter.Emit(OpCodes.Brfalse, ValueProcessed);
            EmitThrowValueException(ParseEmitter, ValueExpectedMessage, ValuePosition, Expression, Position);
            ParseEmitter.MarkLabel(ValueProcessed);

            // emit double val = double.Parse(Temp);
            ParseEmitter.BeginExceptionBlock();
            // First attempt: double.Parse with the current culture, then division by the divisor
            // and addition to the total, all inside the try, so nothing is added if parsing fails.
            // Minutes "45" add 45 / 60 = 0.75.
            ParseEmitter.Emit(OpCodes.Ldloc, Temp.LocalIndex);
            ParseEmitter.Emit(OpCodes.Call, typeof(double).GetMethod("Parse", new Type[] { typeof(string) }));
            if (Divisor != 1d)
            {
                ParseEmitter.Emit(OpCodes.Ldc_R8, Divisor);
                ParseEmitter.Emit(OpCodes.Div);
            }
            if (LatitudeOrLongitude == 1)
            {
                //emit Latitude += val;
                ParseEmitter.Emit(OpCodes.Ldloc, Latitude.LocalIndex);
                ParseEmitter.Emit(OpCodes.Add);
                ParseEmitter.Emit(OpCodes.Stloc, Latitude.LocalIndex);
            }
            else
            {
                //emit Longitude += val;
                ParseEmitter.Emit(OpCodes.Ldloc, Longitude.LocalIndex);
                ParseEmitter.Emit(OpCodes.Add);
                ParseEmitter.Emit(OpCodes.Stloc, Longitude.LocalIndex);
            }

            // Any failure of the first attempt discards the exception and retries with the
            // invariant culture. Under a culture whose separator is ",", "45.4" fails the first
            // attempt and succeeds here.
            ParseEmitter.BeginCatchBlock(typeof(object));
            ParseEmitter.Emit(OpCodes.Pop);
            //emit double val = double.Parse(Temp, CultureInfo.InvariantCulture);
            ParseEmitter.BeginExceptionBlock();
            ParseEmitter.Emit(OpCodes.Ldloc, Temp.LocalIndex);
            ParseEmitter.Emit(OpCodes.Call, typeof(CultureInfo).GetMethod("get_InvariantCulture"));
            ParseEmitter.Emit(OpCodes.Call, typeof(double).GetMethod("Parse", new Type[] { typeof(string), typeof(IFormatProvider) }));
            if (Divisor != 1d)
            {
                ParseEmitter.Emit(OpCodes.Ldc_R8, Divisor);
                ParseEmitter.Emit(OpCodes.Div);
            }
            if (LatitudeOrLongitude == 1)
            {
                //emit Latitude += val;
                ParseEmitter.Emit(OpCodes.Ldloc, Latitude.LocalIndex);
                ParseEmitter.Emit(OpCodes.Add);
                ParseEmitter.Emit(OpCodes.Stloc, Latitude.LocalIndex);
            }
            else
            {
                //emit Longitude += val;
                ParseEmitter.Emit(OpCodes.Ldloc, Longitude.LocalIndex);
                ParseEmitter.Emit(OpCodes.Add);
                ParseEmitter.Emit(OpCodes.Stloc, Longitude.LocalIndex);
            }

            // If the invariant attempt fails too, the caught exception becomes the inner exception
            // of the value error thrown with the field's ValueExpected reason.
            ParseEmitter.BeginCatchBlock(typeof(Exception));
            LocalBuilder exception = ParseEmitter.DeclareLocal(typeof(Exception));
            ParseEmitter.Emit(OpCodes.Stloc, exception.LocalIndex);
            EmitThrowValueException(ParseEmitter, ValueExpectedMessage, ValuePosition, Expression, Position, delegate(ILGenerator emitter)
            {
                emitter.Emit(OpCodes.Ldloc, exception.LocalIndex);
            });

            ParseEmitter.EndExceptionBlock();



            ParseEmitter.EndExceptionBlock();

            // Builds the composite format for text output: [4f1] gives "{0:.0}", [4f] gives
            // "{0:}", [2] gives "{0:00}" and no options give "{0:#}".
            string format = "{0:"; string argument;
            if (IsFloat)
                argument = FloatWidth != 0 ? ("." + new string('0', FloatWidth)) : string.Empty;
            else if (Width != 0)
                argument = new string('0', Width);
            else
                argument = "#";
            format += argument + '}';
            ToStringEmitter.Emit(OpCodes.Ldstr, format);
            // Fields of the same coordinate all read the same property, and each derives its own
            // portion of its magnitude (the sign is the marker's) by scaling and the modulo 60.
            MethodInfo CurrentMethod = typeof(Coordinate).GetMethod(LatitudeOrLongitude == 1 ? "get_Latitude" : "get_Longitude");
            ToStringEmitter.Emit(OpCodes.Ldarg_0);
            ToStringEmitter.Emit(OpCodes.Callvirt, CurrentMethod);
            ToStringEmitter.Emit(OpCodes.Call, typeof(Math).GetMethod("Abs", new Type[] { typeof(double) }));
            // For 55.7559 the minutes field gives 3345.354 mod 60 = 45.354, and the seconds field
            // gives 200721.24, rounded to 200721, mod 60 = 21.
            if (Divisor != 1d)
            {
                ToStringEmitter.Emit(OpCodes.Ldc_R8, Divisor);
                ToStringEmitter.Emit(OpCodes.Mul);
                // Only seconds are rounded before the modulo; degrees and minutes are cut later by
                // Truncate.
                if (Divisor == 3600d)
                    ToStringEmitter.Emit(OpCodes.Call, typeof(Math).GetMethod("Round", new Type[] { typeof(double) }));
                ToStringEmitter.Emit(OpCodes.Ldc_R8, 60d);
                ToStringEmitter.Emit(OpCodes.Rem);
            }
            // Integer fields are truncated so that the format doesn't round them: 45.6 minutes
            // print as 45, not 46.
            if (!IsFloat)
                ToStringEmitter.Emit(OpCodes.Call, typeof(Math).GetMethod("Truncate", new Type[] { typeof(double) }));
            ToStringEmitter.Emit(OpCodes.Box, typeof(double));
            ToStringEmitter.Emit(OpCodes.Call, typeof(string).GetMethod("Format", new Type[] { typeof(string), typeof(object) }));
            // With a width, the text is left-padded with '0', which also widens float fields: with
            // "." as the current separator, minutes of 5.2 under [4f1] become "05.2".
            if (Width != 0)
            {
                ToStringEmitter.Emit(OpCodes.Ldc_I4, Width);
                ToStringEmitter.Emit(OpCodes.Ldc_I4_S, (byte)'0');
                ToStringEmitter.Emit(OpCodes.Call, typeof(string).GetMethod("PadLeft", new Type[] { typeof(int), typeof(char) }));
            }

            // Appends the field's text to the running output string.
            ToStringEmitter.Emit(OpCodes.Call, typeof(string).GetMethod("Concat", new Type[] { typeof(string), typeof(string) }));
        }

        /// <summary>
        /// Parses the options after a digit specifier. Index enters on the letter and leaves just
        /// after it, or after the closing ']'. [2] gives width 2; [4f1] gives width 4, float, 1
        /// decimal; [4f] gives width 4, float, 0 decimals; [f2] gives no width limit, float, 2
        /// decimals. Without '[' the width is 0 and output is integer. Non-digits in either number
        /// throw, with the int.Parse error as inner exception.
        /// </summary>
        protected static void ParseNumericSpecifiers(string Format, ref int Index, out int Width, out bool IsFloat, out int FloatWidth)
        {
            //Разбор параметров
            Width = 0; IsFloat = false; FloatWidth = 0;
            Index++;
            if (Index >= Format.Length) return;
            if (Format[Index] != '[') return;
            //Получаем длину секции
            int len = Format.IndexOf(']', Index);
            if (len < 0)
                ThrowFormatException(ReasonStrings.SpecifierBracketRequired, Format, Index);
            //Получаем флаг типа значения (дробное или целое)
            int fch = Format.IndexOf('f', Index, len - Index);
            IsFloat = fch > 0;
            if (!IsFloat)
                fch = len;
            //Получаем ширину дробной части
            if (IsFloat && fch + 1 != len)
                try
                { FloatWidth = int.Parse(Format.Substring(fch + 1, len - fch - 1)); }
                catch (Exception ex)
                { ThrowFormatException(ReasonStrings.SpecifierWrongInFloatWidth, Format, Index, ex); }
            //Получаем общую ширину 
            if (fch > Index + 1)
                try
                { Width = int.Parse(Format.Substring(Index + 1, fch - Index - 1)); }
                catch (Exception ex)
                { ThrowFormatException(ReasonStrings.SpecifierWrongInWidth, Format, Index, ex); }

            // Index moves past the ']' so the main loop continues with the next pattern character.
            Index = len + 1;
            //Разбор параметров - конец
        }


       
        /// <summary>
        /// Lazy sequence of the shared formats, in the order GetStaticFormatsNamed yields them.
        /// </summary>
        public static IEnumerable<CoordinateFormat> GetStaticFormats()
        {
            foreach (KeyValuePair<string, CoordinateFormat> pair in GetStaticFormatsNamed())
                yield return pair.Value;
        }

        public static IEnumerable<KeyValuePair<string, CoordinateFormat>> GetStaticFormatsNamed()
        {
            // Among the class's public static methods, selects the property getters declared on
            // this class (special name, "get_" prefix, no parameters), invokes each and pairs its
            // value with the property name, e.g. "Telegram15e". The order is whatever reflection
            // returns, which isn't guaranteed to match declaration order.
            MethodInfo[] methodInfos = typeof(CoordinateFormat).GetMethods(BindingFlags.Public | BindingFlags.Static);
            foreach (MethodInfo methodInfo in methodInfos)
            {
                if (methodInfo.Name.StartsWith("get_") && methodInfo.IsHideBySig && methodInfo.IsSpecialName && methodInfo.ReflectedType == typeof(CoordinateFormat) && methodInfo.GetParameters().Length == 0)
                    yield return new KeyValuePair<string, CoordinateFormat>(methodInfo.Name.Substring(4), (CoordinateFormat)methodInfo.Invoke(null, null));
            }
        }

        /// <summary>
        /// Вспомогательный класс, который содержит констатны ошибок
        /// </summary>
        public static class ReasonStrings
        {
            /// <summary>
            /// The messages are mutable static fields, and most are read as text when a format is
            /// built. DegreesExpected, MinutesExpected, SecondsExpected, UnexpectedEnd,
            /// CharacterExpected, LatitudeSignRequired and LongitudeSignRequired are also looked up
            /// by name and loaded by the generated code at parse time, so renaming any of those
            /// breaks format construction.
            /// </summary>
            public static string SpecifierBracketRequired = "Отсутствует закрывающая квадратная скобка.";
            public static string SpecifierWrongInFloatWidth = "Ширина дробной части указана неверно.";
            public static string SpecifierWrongInWidth = "Общая ширина указана неверно.";
            public static string SpecifierExpected = "Здесь ожидается символ спецификатора.";
            public static string HomelessDegrees = "Прежде чем указывать разбор градусов, следует указать, к широте или к долготе они относятся.";
            public static string HomelessMinutes = "Прежде чем указывать разбор минут, следует указать, к широте или к долготе они относятся.";
            public static string HomelessSeconds = "Прежде чем указывать разбор секунд, следует указать, к широте или к долготе они относятся.";
            public static string DegreesMoreThanOnce = "Спецификатор %d можно указывать не более чем по одному разу для каждой из координат.";
            public static string MinutesMoreThenOnce = "Спецификатор %m можно указывать не более чем по одному разу для каждой из координат.";
            public static string SecondsMoreThenOnce = "Спецификатор %s можно указывать не более чем по одному разу для каждой из координат.";
            public static string DegreesExpected = "Ожидается ввод числа градусов.";
            public static string MinutesExpected = "Ожидается ввод числа минут.";
            public static string SecondsExpected = "Ожидается ввод числа секунд.";
            public static string LatitudeSignsIntersect = "Наборы знаков для северной и южной широты пересекаются.";
            public static string LongitudeSignsIntersect = "Наборы знаков для восточной и западной долготы пересекаются.";
            public static string UnexpectedEnd = "Строка неожиданно закончилась.";
            public static string CharacterExpected = "Ожидается определенный символ.";
            public static string CoordinateSignExpected = "Ожидается символ символ или строка знака координаты.";
            public static string SignBracketExpected = "Ожидается закрывающая квадратная скобка.";
            public static string DefaultLatitudeSignSet = "Знак широты по умолчанию уже задан.";
            public static string DefaultLongitudeSignSet = "Знак долготы по умолчанию уже задан.";
            public static string LatitudeMoreThenOnce = "Знак широты должен применяться не более одного раза.";
            public static string LatitudeSignRequired = "Требуется указать знак широты.";
            public static string LongitudeMoreThenOnce = "Знак долготы должен применяться не более одного раза.";
            public static string LongitudeSignRequired = "Требуется указать знак долготы.";
            public static string LatitudeSignUsed = "Знак широты уже введён. Спецификаторы %n и %N должны стоять перед %h.";
            public static string LongitudeSignUsed = "Знак долготы уже введён. Спецификаторы %e и %E должны стоять перед %v.";
        }

        /// <summary>
        /// Функция разбора координат из строки
        /// </summary>
        public delegate Coordinate ParseFunction(string Value);
        /// <summary>
        /// Функция разбора широты или долготы из строки
        /// </summary>
        public delegate double PartialParseFunction(string Value);
        /// <summary>
        /// Функция приведения координат к строке
        /// </summary>
        public delegate string ToStringFunction(Coordinate Target);
    }
}

/*
 * Supplies the shared pieces for reading and writing RPL text: token constants, enums, conversions
 * between fixed-width text and DateTime or TimeSpan values, and a splitter that breaks long
 * records into designator-prefixed lines of at most 70 characters. Each nested class parses one
 * field token, in its constructor or FormattedStr setter, and rebuilds it in the FormattedStr
 * getter or method; some of them also record success in IsWellFormatted. Malformed input shows up
 * in one of three ways: that flag stays false, a wrong length yields a default value, or Convert
 * or Substring throws. RPLStdTypesFormatter maps the enums back to file tokens, and
 * RPLFileAnalizeError carries a message with an optional row and column.
 */
using System;
using System.Collections.Generic;
using System.Linq;


    namespace ZENDALOR.RPLFileParse
{
    /// <summary>
    /// Every member is a constant, a static field or method, or a nested type, so the class holds
    /// no per-instance state.
    /// </summary>
    public static class RPLStdTypes
    {
        /// <summary>
        /// аббревиатура отправителя. означает аббревиатура организации которая сформировpала RPL файл
        /// </summary>
        public const string SNDR = "SNDR:";

        /// <summary>
        /// назначение отправителя. указывается всегда на англ языке.
        /// </summary>
        public const string DEST = "DEST:";

        public const string CFMU_DBE = "CFMU DBE";

        /// <summary>
        /// Enum values start at 1, so a field that was never assigned holds 0, which matches no
        /// name; the formatter methods then emit an empty string.
        /// </summary>
        public enum RPLFileType { RPLType = 1, CharterType = 2 }
        public enum Seasons { Winter = 1, Summer = 2 }
        public enum FileSenderType { Airline_ICAOCode = 1, State_IATACode = 2 }
        public enum RPLSectionContentType { RPL = 1, Charter = 2 }

        /// <summary>
        /// ReadRPLSection compares tokens against these constants, while RPLStdTypesFormatter
        /// returns the same text as literals, so a change here must also be made there.
        /// </summary>
        public const string RPLSectionContentType_RPL = "RPL";
        public const string RPLSectionContentType_Charter = "CHR";

        public enum RPLSectionRPLListType { FullList = 1, EditList = 2 }

        /// <summary>
        /// These are the list indicators parsed from, and written to, the section header.
        /// </summary>
        public const string RPLSectionRPLList_FullList = "NLST";
        public const string RPLSectionRPLList_EditList = "RLST";

        public enum TurbulenceTraceCategory { H = 1 , M = 2 }

        public const Char TurbulenceTraceCategory_H = 'H';
        public const Char TurbulenceTraceCategory_M = 'M';

        /// <summary>
        /// An operation left at 0 is written as a space by FormatForRPLFile.
        /// </summary>
        public enum RPLOperationType { Add = 1, Delete = 2 }

        public const char RPLOperationType_Add = '+';
        public const char RPLOperationType_Delete = '-';

        /// <summary>
        /// к-во цифр для обозначения скорости или высоты в F10
        /// </summary>
        public static char[] Digits = new Char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        /// <summary>
        /// Convert.ToInt32 throws FormatException on non-digit text; the century window below is
        /// then applied.
        /// </summary>
        public static int ConvertTwoDigitYear_To_YearNumber(string YearsChars)
        {
            int YearNumberFromString = Convert.ToInt32(YearsChars);
            return ConvertTwoDigitYear_To_YearNumber(YearNumberFromString);
        }
        public static int ConvertTwoDigitYear_To_YearNumber(int LastTowYearDigits)
        {
            int Year = 0;
            // Years 00–69 map to 2000–2069 and 70–99 map to 1900–1999: "25" gives 2025 and "85"
            // gives 1985.
            if (LastTowYearDigits < 70)
                Year = 2000 + LastTowYearDigits;
            else
                Year = 1900 + LastTowYearDigits;
            return Year;

        }

        /// <summary>
        /// Конвертирует по формату "2006-12-17",
        /// если не смогла конвертировать строку в дату. возвращает MinValue
        /// </summary>
        public static DateTime Convert_YYMMDD_To_DateTime(string YYMMDD)
        {
            // The input is trimmed before the length check, so surrounding spaces are allowed; any
            // other length returns default DateTime (year 1) instead of failing.
            YYMMDD = YYMMDD.Trim();
            if (YYMMDD.Length != 6)
                return new DateTime();

            string YearChars = YYMMDD.Substring(0,2);
            string MonthChars = YYMMDD.Substring(2,2);
            string DayChars = YYMMDD.Substring(4,2);

            int YearNumber = ConvertTwoDigitYear_To_YearNumber(YearChars);
            int MonthNumber = Convert.ToInt32(MonthChars);
            int DayNumber = Convert.ToInt32(DayChars);

            // Example: "061217" gives 2006-12-17. A month or day out of range makes the DateTime
            // constructor throw ArgumentOutOfRangeException, and non-digit pairs have already
            // thrown FormatException.
            DateTime Result = new DateTime(YearNumber, MonthNumber, DayNumber);

            return Result;
        }
        public static string ConvertDateTime_To_YYMMDD(DateTime date)
        {
            // Year 1 is what an unparsed or unset date holds, so it is written as six zeros rather
            // than "010101".
            if (date.Year <= 1)
                return "000000";

            // Only the last two year digits are kept: 2006-12-17 prints "061217".
            return string.Format("{0:00}{1:00}{2:00}", date.Year % 100, date.Month, date.Day);
        }
        public static TimeSpan ConvertHHMM_To_TimeSpan(string HHMM)
        {
            HHMM = HHMM.Trim();
            // After trimming, any length other than four returns a zero span rather than an error.
            if (HHMM.Length != 4)
                return new TimeSpan();

            string HourChars   = HHMM.Substring(0,2);
            string MinuteChars = HHMM.Substring(2,2);

            int HourNumber   = Convert.ToInt32(HourChars);
            int MinuteNumber = Convert.ToInt32(MinuteChars);

            // Example: "1345" is 13 h 45 min. Values are not range-checked; TimeSpan carries
            // overflow into larger units, so "0075" becomes 1 h 15 min.
            TimeSpan Result = new TimeSpan(HourNumber, MinuteNumber, 0);

            return Result;
        }
        public static string ConvertTimeSpan_To_HHMM(TimeSpan Time)
        {
            // Only the Hours and Minutes components are printed, so whole days are dropped: 25 h
            // 30 min prints "0130".
            return string.Format("{0:00}{1:00}", Time.Hours, Time.Minutes);
        }



        /// <summary>
        /// This is the maximum length of an output line, designator included.
        /// CheckLineLengthAndSplit reads it on each call, so changing it affects every later split.
        /// </summary>
        public static int MaxRecordLen = 70;
        /// <summary>
        /// разбивает строку на строки не более 70 символов с идентификатором строки в начале
        /// </summary>
        public static List<string> CheckLineLengthAndSplit(string Line)
        {
            List<string> NewLines = new List<string>();

            // A line that already fits is returned unchanged as a single-item list; an empty line
            // is included in this case.
            if (Line.Length <= MaxRecordLen)
            {
                NewLines.Add(Line);
                return NewLines;
            }

            // The first character is taken as the record type designator and repeated, followed by
            // a space, at the start of every piece; the remainder is trimmed before splitting.
            string TypeDesignator = new string(Line[0], 1);
            Line = Line.Substring(1, Line.Length - 1);
            Line = Line.Trim();

            // Each piece's text may use 68 characters, so designator plus space keeps every output
            // line within 70.
            int MaxLine = MaxRecordLen - 2; // с учетом начала новой записи (напр. "4 ")
            int CurrentPos = 0;
            int SearchPos = MaxLine - 1;
            if (SearchPos >= Line.Length)
                SearchPos = Line.Length - 1;

            // Example: "4 " followed by ten 8-character tokens is 91 characters. After stripping,
            // the tokens start every 9 characters and the first search end (67) falls inside the
            // eighth token. The scan backs up to 61, giving "4 " plus seven tokens, and then "4 "
            // plus the last three.
            while (CurrentPos < Line.Length)
            {
                // Steps back from the furthest allowed end until the next character is a space, so
                // the piece ends on a word boundary.
                while ((SearchPos + 1 < Line.Length) && (Line[SearchPos + 1] != ' ') && (SearchPos > CurrentPos))
                { SearchPos--; }

                if (CurrentPos >= Line.Length)
                    return NewLines;

                // If no space was found, one word is longer than the limit, so it is cut hard at
                // 68 characters.
                if (SearchPos == CurrentPos && SearchPos + 1 < Line.Length)
                    SearchPos = CurrentPos + MaxLine - 1;

                string LineArea = Line.Substring(CurrentPos, SearchPos - CurrentPos + 1);
                string NewLine = TypeDesignator +" " + LineArea.Trim();
                NewLines.Add(NewLine);

                CurrentPos = SearchPos + 1;
                // Skips the spaces between pieces so that the next piece starts on a word.
                while ((CurrentPos < Line.Length) && (Line[CurrentPos] == ' '))
                {
                    CurrentPos++;
                }                
                // The next search starts at the furthest allowed end and is capped at the last
                // character.
                SearchPos = CurrentPos + MaxLine - 1;
                if (SearchPos >= Line.Length)
                    SearchPos = Line.Length - 1;
            }

            return NewLines;
        }



        #region Структура расписания полетов
        
        /// <summary>
        /// структура данных определяющих в какие дни будет полет. 1 - полет будет в этот день, 0 - нет, полета в этот день не будет.
        /// </summary>
        public class WeekDaysOfFlight
        {
            /// <summary>
            /// Each flag is true when the flight runs on that day. All start false and are changed
            /// only by AnalizeFormattedStr.
            /// </summary>
            public bool InMondey = false;
            public bool InTuesday = false;
            public bool InWednesday = false;
            public bool InThursday = false;
            public bool InFriday = false;
            public bool InSaturday = false;
            public bool InSunday = false;    

            /// <summary>
            /// имеет правильный формат: 7 символов. на каждой позиции есть значение '0', если полета в этот день нет или цифра
            /// 1, 2, 3, 4, 5, 6, 7, которая обозначает день полета на каждой из позиций
            /// </summary>
            private bool _IsWellFormatted = false;
            public bool IsWellFormatted { get { return _IsWellFormatted; } }

            private string _FormattedStr;
            /// <summary>
            /// Reading rebuilds the seven-character mask from the flags on every access. Assigning
            /// parses the text and discards the parse result, so check IsWellFormatted afterwards.
            /// </summary>
            public string FormattedStr
            {
                get
                {
                    string Result = "";
                    Result = Result+(InMondey ? "1" : "0");
                    Result = Result+(InTuesday ? "2" : "0");
                    Result = Result+(InWednesday ? "3" : "0");
                    Result = Result+(InThursday ? "4" : "0");
                    Result = Result+(InFriday ? "5" : "0");
                    Result = Result+(InSaturday ? "6" : "0");
                    Result = Result+(InSunday ? "7" : "0");
                    return Result;
                }
                set
                {
                    AnalizeFormattedStr(value);
                }
            }

            /// <summary>
            /// Starts from all days cleared, so a string that fails parsing keeps only the days
            /// before the first bad position.
            /// </summary>
            public WeekDaysOfFlight(string DaysOfFligtsFormattedStr)
            {
                Initialize();
                AnalizeFormattedStr(DaysOfFligtsFormattedStr);
            }
            protected void Initialize()
            {
                _IsWellFormatted = false;

                InMondey = false;
                InTuesday = false;
                InWednesday = false;
                InThursday = false;
                InFriday = false;
                InSaturday = false;
                InSunday = false;
            }
            protected bool AnalizeFormattedStr(string FlightDaysStr)
            {
                _IsWellFormatted = false;

                // The length must be exactly seven; null input throws NullReferenceException here.
                if (FlightDaysStr.Length != 7)
                    return _IsWellFormatted;

                // Each position accepts only its own day digit or '0': "1030507" sets Monday,
                // Wednesday, Friday and Sunday. The first other character returns false and leaves
                // the later flags as they were.
                if (FlightDaysStr[0] == '1')
                    InMondey = true;
                else if (FlightDaysStr[0] == '0')
                    InMondey = false;
                else return _IsWellFormatted;

                if (FlightDaysStr[1] == '2')
                    InTuesday = true;
                else if (FlightDaysStr[1] == '0')
                    InTuesday = false;
                else return _IsWellFormatted;

                if (FlightDaysStr[2] == '3')
                    InWednesday = true;
                else if (FlightDaysStr[2] == '0')
                    InWednesday = false;
                else return _IsWellFormatted;

                if (FlightDaysStr[3] == '4')
                    InThursday = true;
                else if (FlightDaysStr[3] == '0')
                    InThursday = false;
                else return _IsWellFormatted;

                if (FlightDaysStr[4] == '5')
                    InFriday = true;
                else if (FlightDaysStr[4] == '0')
                    InFriday = false;
                else return _IsWellFormatted;

                if (FlightDaysStr[5] == '6')
                    InSaturday = true;
                else if (FlightDaysStr[5] == '0')
                    InSaturday = false;
                else return _IsWellFormatted;

                if (FlightDaysStr[6] == '7')
                    InSunday = true;
                else if (FlightDaysStr[6] == '0')
                    InSunday = false;
                else return _IsWellFormatted;

                _IsWellFormatted = true;
                return _IsWellFormatted;
            }
        }
        /// <summary>
        /// Координата трассы для тех параметров, которые характеризуют полет в этот рассматриваемый момент.
        /// Например, это: скорость полета, высота полета.
        /// </summary>
        public class TracePoint_SpeedHeight
        {
            /// <summary>
            /// The numbers are the values without their unit letters; '-' marks a letter that was
            /// never set.
            /// </summary>
            public int Speed = 0;
            public int Altitude = 0;

            public char AltitudeLetter = '-';
            public char SpeedLetter = '-';

            private bool _IsWellFormatted = false;

            /// <summary>
            /// Takes the parts as given and marks them well formatted without checking them.
            /// </summary>
            public TracePoint_SpeedHeight(char SpeedLetter, int Speed, char HeightLetter, int Height)
            {
                Initialize();

               this.Altitude = Height;
               this.Speed = Speed;
               this.SpeedLetter = SpeedLetter;
               this.AltitudeLetter = HeightLetter;
               
               _IsWellFormatted = true;
            }
            public TracePoint_SpeedHeight(string SpeedAndHeightOnTrace)
            {
                Initialize();
                AnalizeSpeedAndHeightStr(SpeedAndHeightOnTrace);
            }

            public bool IsWellFormatted { get { return _IsWellFormatted; } }

            /// <summary>
            /// Restores the unset state: zeros, '-' letters and IsWellFormatted false.
            /// </summary>
            public void Initialize()
            {
                Speed = 0;
                Altitude = 0;
                AltitudeLetter = '-';
                SpeedLetter = '-';
                _IsWellFormatted = false;
            }
            public string FormattedStr()
            {
                // Speed is padded to four digits, a flight level (F) or altitude (A) in hundreds of
                // feet to three, a level in metres to four. Example: K0850 with F330 prints
                // "K0850F330". Values over 9999 print wider than four digits.
                return string.Format(AltitudeLetter == 'F' || AltitudeLetter == 'A' ? "{0}{1:0000}{2}{3:000}" : "{0}{1:0000}{2}{3:0000}", SpeedLetter, Speed, AltitudeLetter, Altitude);
            }
            protected string AnalizeSpeedAndHeightStr(string SpeedAndHeightOnTrace)
            {
                _IsWellFormatted = false;

                // The first character is always taken as the speed unit letter; an empty string
                // throws IndexOutOfRangeException.
                SpeedLetter = SpeedAndHeightOnTrace[0];

                int Cnt = 1;
                bool HeighLetterFound = false;
                while (Cnt < SpeedAndHeightOnTrace.Length)
                {
                    char CurChar = SpeedAndHeightOnTrace[Cnt];
                    // FirstOrDefault yields '\0' when CurChar is not a digit, so the loop stops at
                    // the first letter after the speed digits.
                    char DigiFounded = Digits.FirstOrDefault(DigChar => (DigChar == CurChar));
                    if (DigiFounded == 0)
                    {
                        HeighLetterFound = true;
                        break;
                    }
                    Cnt++;
                }
                // Example: "N0450F350" stops at index 5, giving AltitudeLetter 'F', Speed 450 from
                // "0450" and Altitude 350. With no letter after the speed digits, Cnt equals the
                // length and this index throws IndexOutOfRangeException.
                AltitudeLetter = SpeedAndHeightOnTrace[Cnt];

                string SpeedStr = SpeedAndHeightOnTrace.Substring(1, Cnt - 1);
                Speed = Convert.ToInt32(SpeedStr);

                string HeightStr = SpeedAndHeightOnTrace.Substring(Cnt + 1, SpeedAndHeightOnTrace.Length - Cnt - 1);
                // Non-digit altitude text makes Convert.ToInt32 throw FormatException before
                // IsWellFormatted is set.
                Altitude= Convert.ToInt32(HeightStr);

                _IsWellFormatted = true;
                return "";
            }
        }
        #endregion

        #region Трасса
        /// <summary>
        /// Координата трассы для значений параметров uvd и rc
        /// Это участок системы координат
        /// </summary>
        public class TracePoint_RC_UVD
        {
            /// <summary>
            /// The point name, such as "EHUN" in "EHUN1301"; ElapsedTime holds the four-digit time
            /// that follows it.
            /// </summary>
            public string RC_UVD_Code = null;
            public TimeSpan ElapsedTime ;

            private bool _IsWellFormatted = false;

            /// <summary>
            /// This constructor leaves IsWellFormatted false; only AnalizeRCStr sets it.
            /// </summary>
            public TracePoint_RC_UVD(string RC, TimeSpan ElapsedTime)
            {
                _IsWellFormatted = false;
                this.RC_UVD_Code = RC;
                this.ElapsedTime = ElapsedTime;
            }

            public TracePoint_RC_UVD(string RCUVDPassingStr)
            {
                _IsWellFormatted = false;
                RC_UVD_Code = "";
                ElapsedTime = new TimeSpan();
                AnalizeRCStr(RCUVDPassingStr);
            }

            public bool IsWellFormatted { get { return _IsWellFormatted; } }

            public string FormattedStr
            {
                get
                {
                    // Hours and minutes are each padded to two digits; days in ElapsedTime are not
                    // printed.
                    string Result = string.Format("{0}{1:00}{2:00}", RC_UVD_Code, ElapsedTime.Hours, ElapsedTime.Minutes);
                    return Result;
                }
                set
                {
                    AnalizeRCStr(value);
                }
            }

            public string AnalizeRCStr(string RCUVDPassingStr)
            {
                _IsWellFormatted = false;

                RCUVDPassingStr = RCUVDPassingStr.Trim();
                // The last four characters are the time and everything before them is the code:
                // "EHUN1301" gives "EHUN" and 13:01. Input shorter than four characters makes
                // Substring throw ArgumentOutOfRangeException.
                string UVD_Str = RCUVDPassingStr.Substring(0,RCUVDPassingStr.Length - 4);
                string PassingTimeStr = RCUVDPassingStr.Substring(RCUVDPassingStr.Length - 4, 4);

                RC_UVD_Code = UVD_Str;
                ElapsedTime = ConvertHHMM_To_TimeSpan(PassingTimeStr);

                _IsWellFormatted = true;
                return "";
            }
        }

        /// <summary>
        /// Координата трассы для границ коридоров
        /// Это участок системы координат
        /// </summary>
        public class TracePoint_StateBorderCorridor
        {
            /// <summary>
            /// CorridorCode is the text before the trailing HHMM, and PassingTime is that time.
            /// </summary>
            public string CorridorCode;
            public TimeSpan PassingTime;

            public TracePoint_StateBorderCorridor(string CorridorCode, TimeSpan PassingTime)
            {
                this.CorridorCode = CorridorCode;
                this.PassingTime = PassingTime;
            }
            public TracePoint_StateBorderCorridor(string CorridorStr)
            {
                CorridorCode = "";
                PassingTime = new TimeSpan();
                AnalizeCorridorStr(CorridorStr);
            }
            public string AnalizeCorridorStr(string CorridorStr)
            {
                // Uses the same split as AnalizeRCStr but keeps no success flag; input shorter
                // than four characters throws ArgumentOutOfRangeException.
                CorridorStr = CorridorStr.Trim();
                int LastIndex = CorridorStr.Length;
                string PassingTimeStr = CorridorStr.Substring(LastIndex - 4, 4);
                CorridorCode = CorridorStr.Substring(0, LastIndex - 4);
                PassingTime = ConvertHHMM_To_TimeSpan(PassingTimeStr);
                return "";
            }

            public string FormattedStr{
                get {
                    // Writes the code and then HHMM, the reverse of AnalizeCorridorStr for times
                    // under 24 hours.
                    string Result = CorridorCode + ConvertTimeSpan_To_HHMM(PassingTime);
                    return Result;
                }
                set {
                    AnalizeCorridorStr(value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Extension methods that turn the enums into file tokens. A value outside the named members
    /// yields an empty string, or a space for the operation sign.
    /// </summary>
    public static class RPLStdTypesFormatter
    {
        /// <summary>
        /// An ordinary RPL file type has no marker, and a charter file gets "c".
        /// </summary>
        public static string FormatForRPLFileHeader(this RPLStdTypes.RPLFileType RPLFileTypeEnum)
        {
            switch(RPLFileTypeEnum)
            {
                case RPLStdTypes.RPLFileType.CharterType: return "c";
                case RPLStdTypes.RPLFileType.RPLType: return "";
            }
            return "";
        }
        public static string FormatForRPLFileHeader(this RPLStdTypes.Seasons SeasonsEnum)
        {
            switch (SeasonsEnum)
            {
                case RPLStdTypes.Seasons.Summer: return "s";
                case RPLStdTypes.Seasons.Winter: return "w";
            }
            return "";
        }
        public static string FormatForRPLFile(this RPLStdTypes.RPLSectionRPLListType RPLSectionRPLListTypeEnum)
        {
            switch (RPLSectionRPLListTypeEnum)
            {
                case RPLStdTypes.RPLSectionRPLListType.FullList: return "NLST";
                case RPLStdTypes.RPLSectionRPLListType.EditList: return "RLST";
            }

            return "";
        }
        public static string FormatForRPLFile(this RPLStdTypes.RPLSectionContentType RPLSectionContentTypeEnum)
        {
            switch (RPLSectionContentTypeEnum)
            {
                case RPLStdTypes.RPLSectionContentType.Charter: return "CHR";
                case RPLStdTypes.RPLSectionContentType.RPL: return "RPL";
            }

            return "";
        }
        public static char FormatForRPLFile(this RPLStdTypes.RPLOperationType RPLOperationTypeEnum)
        {
            switch (RPLOperationTypeEnum)
            {
                case RPLStdTypes.RPLOperationType.Add: return '+';
                case RPLStdTypes.RPLOperationType.Delete: return '-';
            }

            return ' ';
        }
    }

    /// <summary>
    /// Класс, который описывает найденную ошибку синтаксического анализа.
    /// </summary>
    public class RPLFileAnalizeError
    {
        /// <summary>
        /// Row and column stay 0 when the constructor does not supply them.
        /// </summary>
        public string ErrorMsg = null;

        public int ColumnPos = 0;
        public int RowPos = 0;

        public RPLFileAnalizeError(string ErrorMsg)
        {
            this.ErrorMsg = ErrorMsg;
        }


        public RPLFileAnalizeError(string ErrorMsg, int RowPos)
        {
            this.ErrorMsg = ErrorMsg;

            ColumnPos = 0;
            this.RowPos = RowPos;
        }       
        public RPLFileAnalizeError(string ErrorMsg, int RowPos, int ColumnPos)
        {
            this.ErrorMsg = ErrorMsg;
            this.ColumnPos = ColumnPos;
            this.RowPos = RowPos;
        }
    }

}

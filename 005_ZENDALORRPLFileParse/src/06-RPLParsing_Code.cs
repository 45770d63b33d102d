/*
 * Models a parsed RPL section and its flight records, and writes them back out as text.
 * ReadRPLSection fills a section from its header body, and the section owns the RPLs list. Each
 * record is created with its parent section and filled by one reader per record type, 2 through 6.
 * Each reader takes the record body without its leading type digit, and all of them share an error
 * list that the type-2 reader adds to. WriteRPlSection emits the type-1 header and then every
 * record. WriteRPL always writes types 2, 3 and 4, writes types 5 and 6 only when they hold data,
 * and splits long type-3 and type-4 lines at 70 characters.
 */
using System;
using System.Collections.Generic;
using ZENDALOR.RPLFileParse.Properties;
using System.IO;

namespace ZENDALOR.RPLFileParse
{
    #region Запись в RPL файле
    /// <summary>
    /// Класс, который содержит атрибуты записи в RPL файле старого типа. Только для типа N RPL. 
    /// При работе с другими типами записей RPL - надо создавать другие классы по аналогии.
    /// </summary>
    public class RPLRecordInRPLFile
    {
            private RPLSectionInRPLFile _refParentRPLSection = null;
            /// <summary>
            /// Ссылка на родительскую секцию в которой имеется эта запись
            /// </summary>
            public RPLSectionInRPLFile refParentRPLSection
            {
                get { return _refParentRPLSection; }
                set { _refParentRPLSection = value; }
            }
        
        /// <summary>
        /// ListPeriod
        /// </summary>
        /// Дата начала зимне-операционного периода (YYMMDD)
        private DateTime _FlightsPeriod_Begin;
            /// <summary>
            /// Дата начала зимне-операционного периода (YYMMDD)
            /// </summary>
            public DateTime FlightsPeriod_Begin
            {
                get { return _FlightsPeriod_Begin; }
                set { _FlightsPeriod_Begin = value; }
            }        
        /// <summary>
        /// Дата окончания зимне-операционного периода (YYMMDD)
        /// </summary>
        private DateTime _FlightsPeriod_End;
            /// <summary>
            /// Дата окончания зимне-операционного периода (YYMMDD)
            /// </summary>
            public DateTime FlightsPeriod_End
            {
                get { return _FlightsPeriod_End; }
                set { _FlightsPeriod_End = value; }
            }
        /// <summary>
        /// дни в неделе, в которые происходил данный рейс
        /// </summary>
        public RPLStdTypes.WeekDaysOfFlight FlightDays = null;
        #region Индекс самолета в полете (ICAO код владельца эксплуатанта + номер рейса)
        private string _AircraftIndex_AirlineOwnerCode; // 1) AirlineOwnerCode - ICAO код владельца/эксплуатанта
            /// <summary>
            /// 1) AirlineOwnerCode - ICAO код владельца/эксплуатанта
            /// </summary>
            public string AircraftIndex_AirlineOwnerCode
            {
                get { return _AircraftIndex_AirlineOwnerCode; }
                set { _AircraftIndex_AirlineOwnerCode = value; }
            }        
        private string _AircraftIndex_FlightNumber; // 2) номер рейса
            /// <summary>
            /// 2) номер рейса
            /// </summary>
            public string AircraftIndex_FlightNumber
            {
                get { return _AircraftIndex_FlightNumber; }
                set { _AircraftIndex_FlightNumber = value; }
            }        
        private string _AircraftIndex; // 1) AirlineOwnerCode - ICAO код владельца/эксплуатанта. 2) номер рейса.
            /// <summary>
            /// 1) AirlineOwnerCode - ICAO код владельца/эксплуатанта. 2) номер рейса. Поле для быстрого доступа - это 
            /// конкатенация свойств данного объекта AircraftIndex_AirlineOwnerCode + AircraftIndex_FlightNumber
            /// </summary>
            public string AircraftIndex
            {
                // The index is not stored: the getter rebuilds it from owner code and flight
                // number. The setter splits the text through SetAircraftIndex and discards any
                // error message for a wrong length.
                get { return _AircraftIndex_AirlineOwnerCode + _AircraftIndex_FlightNumber; }
                set { SetAircraftIndex(value); }
            }
        #endregion
        /// <summary>
        /// ICAO код типа воздушного судна
        /// </summary>
        private string _AircraftType;
            /// <summary>
            /// ICAO код типа воздушного судна
            /// </summary>
            public string AircraftType
            {
                get { return _AircraftType; }
                set { _AircraftType = value; }
            }
        /// <summary>
        /// Holds the first character of the turbulence token as read, not the
        /// TurbulenceTraceCategory enum, so any letter is kept.
        /// </summary>
        private char _TurbulenceTraceCategory;
            public char TurbulenceTraceCategory
            {
                get { return _TurbulenceTraceCategory; }
                set { _TurbulenceTraceCategory = value; }
            }        
        #region Аэропорт отправления
        private string _AirportCode_Departure;
            /// <summary>
            /// ICAO код аэропорта
            /// </summary>
            public string AirportCode_Departure
            {
                get { return _AirportCode_Departure; }
                set { _AirportCode_Departure = value; }
            }        
        private TimeSpan _Time_Departure_UTC;
            /// <summary>
            /// UTC время в часах и минутах отправления полета
            /// </summary>
            public TimeSpan Time_Departure_UTC
            {
                get { return _Time_Departure_UTC; }
                set { _Time_Departure_UTC = value; }
            }        
        #endregion
        #region Аэропорт прибытия
        private string _AirportCode_Arrive;
            public string AirportCode_Arrive
            {
                get { return _AirportCode_Arrive; }
                set { _AirportCode_Arrive = value; }
            }
        /// <summary>
        /// Elapsed flight time, read from the same HHMM format as the departure time.
        /// </summary>
        private TimeSpan _Time_FlightDuration;
            public TimeSpan Time_FlightDuration
            {
                get { return _Time_FlightDuration; }
                set { _Time_FlightDuration = value; }
            }
        #endregion 
        /// <summary>
        /// Stays 0 until a type-2 body carries '+' or '-'; FormatForRPLFile writes 0 as a space.
        /// </summary>
        public RPLStdTypes.RPLOperationType RPLOperationType;

        #region Координаты на трассе полета (Скорость, высота, номер и время полета)
        public RPLStdTypes.TracePoint_SpeedHeight SpeedAndHeightOfFlight;
        #endregion
        public string Route;

        #region Список пройденных FIR с времением пролета 
        /// <summary>
        /// ReadRPLRecord_Type4 appends to this list, so several type-4 bodies add up in one record.
        /// </summary>
        public List<RPLStdTypes.TracePoint_RC_UVD> PassingRC_UVD;
        #endregion

        #region Координаты входных и выходных границ государства
        /// <summary>
        /// Null when absent; WriteRPL emits a type-5 record only if at least one corridor is set.
        /// </summary>
        public RPLStdTypes.TracePoint_StateBorderCorridor InputCorridor;
        public RPLStdTypes.TracePoint_StateBorderCorridor OutputCorridor;
        #endregion 

        /// <summary>
        /// Null or empty suppresses the type-6 record in WriteRPL.
        /// </summary>
        public string CraftEquipment = null;

        public List<string> SourceRPLRecords;
        /// <summary>
        /// Sets the defaults a new record needs before any reader runs: a zero speed and level that
        /// prints as "K0000C0000", empty lists and no corridors. FlightDays is not set here and
        /// stays null until ReadRPLRecord_Type2 runs.
        /// </summary>
        public void Initialize()
        {
            SpeedAndHeightOfFlight = new RPLStdTypes.TracePoint_SpeedHeight('K', 0, 'C', 0);
            PassingRC_UVD = new List<RPLStdTypes.TracePoint_RC_UVD>();
            SourceRPLRecords = new List<string>();

            InputCorridor = null;
            OutputCorridor = null;
        }
        public RPLRecordInRPLFile(RPLSectionInRPLFile ParentRPLSection)
        {
            Initialize();
            refParentRPLSection = ParentRPLSection;
        }
        /// <summary>
        /// Joins every passed point as code plus HHMM, each followed by a space, such as "EHUN1301
        /// EHBK1247 " with the trailing space kept; an empty list gives an empty string.
        /// </summary>
        public string EET
        {
            get
            {
                string Result = string.Empty;
                foreach (RPLStdTypes.TracePoint_RC_UVD UVDRC in PassingRC_UVD)
                {
                    Result += UVDRC.FormattedStr +" ";
                }
                return Result;
            }
        }
        /// <summary>
        /// Fields are positional and split on spaces: begin date, end date, week days, flight
        /// index, aircraft type, turbulence category, departure airport, departure time, arrival
        /// airport, duration, operation sign. Fewer than eleven tokens throws
        /// IndexOutOfRangeException. Only a wrong-length flight index is added to the error list.
        /// </summary>
        public void ReadRPLRecord_Type2(string RecordType2, List<RPLFileAnalizeError> FoundedErrors)
            {
                // RemoveEmptyEntries makes runs of spaces act as one separator. Token 0 is read as
                // the begin date, so the text must not include the leading "2".
                string[] WordsInRecord = RecordType2.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                string ListingPeriod_Begin = WordsInRecord[0];
                // A date token that is not six characters silently yields default DateTime; a
                // six-character token with an invalid month or day throws.
                this._FlightsPeriod_Begin = RPLStdTypes.Convert_YYMMDD_To_DateTime(ListingPeriod_Begin);

                string ListingPeriod_End = WordsInRecord[1];
                this._FlightsPeriod_End = RPLStdTypes.Convert_YYMMDD_To_DateTime(ListingPeriod_End);

                string Days_Of_Week_Flying = WordsInRecord[2];
                FlightDays = new RPLStdTypes.WeekDaysOfFlight(Days_Of_Week_Flying);
                bool DaysWeekFormated = FlightDays.IsWellFormatted;

                string AircraftIndexStr = WordsInRecord[3];
                // A wrong-length index leaves the old owner code and number unchanged and is
                // reported in the error list.
                string AircraftIndexError = this.SetAircraftIndex(AircraftIndexStr);
                if (AircraftIndexError.Length > 0)
                    FoundedErrors.Add(new RPLFileAnalizeError(AircraftIndexError));

                string Aircraft_Type = WordsInRecord[4];
                this.AircraftType = Aircraft_Type;

                string CrflighTurbulenceCategory = WordsInRecord[5];
                // Only the first character of the token is kept; an empty token cannot occur
                // because empty entries were removed.
                this.TurbulenceTraceCategory = CrflighTurbulenceCategory[0];

                string DepartureLocationId = WordsInRecord[6];
                this.AirportCode_Departure = DepartureLocationId;

                string BASetUTC_HHMM = WordsInRecord[7];
                // A time token of the wrong length becomes a zero time rather than an error.
                this._Time_Departure_UTC = RPLStdTypes.ConvertHHMM_To_TimeSpan(BASetUTC_HHMM);

                string ArrivaLocationId = WordsInRecord[8];
                this.AirportCode_Arrive = ArrivaLocationId;

                string TrackElapsed_HHMM = WordsInRecord[9];
                this._Time_FlightDuration = RPLStdTypes.ConvertHHMM_To_TimeSpan(TrackElapsed_HHMM);


            string OperationType = WordsInRecord[10];
                // A sign other than '+' or '-' leaves RPLOperationType as it was.
                if (OperationType[0] == '+')
                    this.RPLOperationType = RPLStdTypes.RPLOperationType.Add;
                if (OperationType[0] == '-')
                    this.RPLOperationType = RPLStdTypes.RPLOperationType.Delete;
        }
        public void ReadRPLRecord_Type3(string RecordType3, List<RPLFileAnalizeError> FoundedErrors)
        {
            // Token 0 is the speed and level group, such as "N0450F350"; the remaining tokens form
            // the route.
            string[] WordsInRecord = RecordType3.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string SpeedAndAltitudeText = WordsInRecord[0];
            this.SpeedAndHeightOfFlight = new RPLStdTypes.TracePoint_SpeedHeight(SpeedAndAltitudeText);

            string RouteDescription = "";
            int Total = WordsInRecord.Length;
            // Route tokens are rejoined with single spaces, so extra spacing in the source is not
            // kept.
            for (int Cnt = 1; Cnt < Total; Cnt++)
            {
                RouteDescription += WordsInRecord[Cnt];
                if (Cnt < Total - 1)
                    RouteDescription += " ";
            }
            // Each call replaces Route and SpeedAndHeightOfFlight rather than adding to them.
            this.Route = RouteDescription;
        }
        public void ReadRPLRecord_Type4(string RecordType4, List<RPLFileAnalizeError> FoundedErrors)
        {
            string[] WordsInRecord = RecordType4.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Each token is one point, such as "EHUN1301"; a token shorter than four characters
            // throws inside TracePoint_RC_UVD.
            foreach (string RCUVD_Element in WordsInRecord)
            {
                RPLStdTypes.TracePoint_RC_UVD RCUVDObj = new RPLStdTypes.TracePoint_RC_UVD(RCUVD_Element);
                this.PassingRC_UVD.Add(RCUVDObj);
            }
        }
        public void ReadRPLRecord_Type5(string RecordType5, List<RPLFileAnalizeError> FoundedErrors)
        {
            string[] WordsInRecord = RecordType5.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // An empty body has no token 0 and throws IndexOutOfRangeException; tokens after the
            // second are ignored.
            string InputCorridorStr = WordsInRecord[0];
            InputCorridor = new RPLStdTypes.TracePoint_StateBorderCorridor(InputCorridorStr);

            // A single token sets only the entry corridor and resets OutputCorridor to null.
            if (WordsInRecord.Length > 1)
            {
                string OutputCorridorStr = WordsInRecord[1];
                OutputCorridor = new RPLStdTypes.TracePoint_StateBorderCorridor(OutputCorridorStr);
            }
            else
                OutputCorridor = null;

        }
        public void ReadRPLRecord_Type6(string RecordType6, List<RPLFileAnalizeError> FoundedErrors)
        {
            // The whole trimmed body is kept as one string, inner spaces included.
            CraftEquipment = RecordType6.Trim();
        }
        public void WriteRPL(StreamWriter FileToWrite)
        {
            // Fields are written in the token order that ReadRPLRecord_Type2 reads. FlightDays
            // must already be set: it is null on a new record, and this call then throws
            // NullReferenceException.
            FileToWrite.WriteLine("2 {0} {1} {2} {3} {4} {5} {6} {7} {8} {9} {10}", 
                RPLStdTypes.ConvertDateTime_To_YYMMDD( FlightsPeriod_Begin ),
                RPLStdTypes.ConvertDateTime_To_YYMMDD(FlightsPeriod_End),
                FlightDays.FormattedStr,
                AircraftIndex,
                AircraftType,
                TurbulenceTraceCategory,
                AirportCode_Departure,
                RPLStdTypes.ConvertTimeSpan_To_HHMM(Time_Departure_UTC),
                AirportCode_Arrive,
                RPLStdTypes.ConvertTimeSpan_To_HHMM(Time_FlightDuration), 
                RPLStdTypesFormatter.FormatForRPLFile(RPLOperationType)
                );

            // The type-3 record can be longer than 70 characters, so it is split into several "3 "
            // lines at word boundaries.
            string Row3 = string.Format("3 {0} {1}", SpeedAndHeightOfFlight.FormattedStr(), Route);
            List<string> SeparatedRecords = RPLStdTypes.CheckLineLengthAndSplit(Row3);
            foreach (string LineSeparated3Type in SeparatedRecords)
            {
                FileToWrite.WriteLine(LineSeparated3Type);
            }

            // The type-4 record is always written; with no points it is just "4" after trimming.
            string Row4 = "4 ";
            foreach(RPLStdTypes.TracePoint_RC_UVD PassedUVDRC in PassingRC_UVD)
            {                    
                // 8 - кол-во символов одного описания входного и выходного контрольного пункта на входе и выходе в пределах ОВД. EHUN1301 EHBK1247
                Row4 += PassedUVDRC.FormattedStr+" ";
            }
            Row4 = Row4.Trim();
            List<string> SeparatedRecords4Type = RPLStdTypes.CheckLineLengthAndSplit(Row4);
            foreach (string LineSeparated4Type in SeparatedRecords4Type)
            {
                FileToWrite.WriteLine(LineSeparated4Type);
            }

            // The type-5 record is written only when a corridor exists, with the entry corridor
            // first.
            if ((InputCorridor != null) || (OutputCorridor!= null))
            {
                string Row5 = "5 ";
                if (InputCorridor != null)
                    Row5 += InputCorridor.FormattedStr + " ";
                if (OutputCorridor != null)
                    Row5 += OutputCorridor.FormattedStr + " ";
                Row5 = Row5.Trim();
                FileToWrite.WriteLine(Row5);
            }

            // The type-6 record is written only when the equipment text is not empty.
            if (!string.IsNullOrEmpty(CraftEquipment))
            {
                string Row6 = "6 "+CraftEquipment;
                FileToWrite.WriteLine(Row6);
            }
        }
        /// <summary>
        /// чистит старые поля заполнения и заполняет новыми значениями
        /// </summary>
        protected string SetAircraftIndex(string AircraftIndexStr)
        {
            // The index must be exactly six characters, three for the operator code and three for
            // the flight number: "AFL123" gives "AFL" and "123". Any other length returns the
            // message and leaves both parts unchanged; an empty return means success.
            if (AircraftIndexStr.Length != 6)
                return "Ошибка записи индекса рейса";

            string AirlineStr = AircraftIndexStr.Substring(0, 3);
            string FlightNumber = AircraftIndexStr.Substring(3, 3);

            this.AircraftIndex_AirlineOwnerCode = AirlineStr;
            this.AircraftIndex_FlightNumber = FlightNumber;

            return "";
        }
    }
        #endregion

    #region Секция в RPL файле             

    public class RPLSectionInRPLFile
    {
            /// <summary>
            /// Back-reference to the file data that owns this section, set by the constructor.
            /// </summary>
            private RPLFile_SyntaxAnalizeData _refRPLFile = null;
            public RPLFile_SyntaxAnalizeData refRPLFile
            {
                get { return _refRPLFile; }
                set { _refRPLFile = value; }
            }
            
            /// <summary>
        /// Тип содержимого в секции - CHR/RPL
        /// </summary>
        private RPLStdTypes.RPLSectionContentType _SectionContentType;
            /// <summary>
            /// Тип содержимого в секции - CHR/RPL
            /// </summary>
            public RPLStdTypes.RPLSectionContentType SectionContentType
            {
                get { return _SectionContentType; }
                set { _SectionContentType = value; }
            }        
        /// <summary>
        /// Идентификатор авиакомпании
        /// </summary>
        private string _AirlineCompanyCode;
            /// <summary>
            /// Идентификатор авиакомпании
            /// </summary>
            public string AirlineCompanyCode
            {
                get { return _AirlineCompanyCode; }
                set { _AirlineCompanyCode = value; }
            }       
        /// <summary>
        /// Год
        /// </summary>
        private int _YearNumber;
            /// <summary>
            /// Год
            /// </summary>
            public int YearNumber
            {
                get { return _YearNumber; }
                set { _YearNumber = value; }
            }        
        private RPLStdTypes.RPLSectionRPLListType _RPLListType;
            public RPLStdTypes.RPLSectionRPLListType RPLListType
            {
                get { return _RPLListType; }
                set { _RPLListType = value; }
            }        
        /// <summary>
        /// Дата начала зимне-операционного периода (YYMMDD)
        /// </summary>
        private DateTime _SeasonPeriod_Begin;
            /// <summary>
            /// Дата начала зимне-операционного периода (YYMMDD)
            /// </summary>
            public DateTime SeasonPeriod_Begin
            {
                get { return _SeasonPeriod_Begin; }
                set { _SeasonPeriod_Begin = value; }
            }        
        /// <summary>
        /// Дата окончания зимне-операционного периода (YYMMDD)
        /// </summary>
        private DateTime _SeasonPeriod_End;
            /// <summary>
            /// Дата окончания зимне-операционного периода (YYMMDD)
            /// </summary>
            public DateTime SeasonPeriod_End
            {
                get { return _SeasonPeriod_End; }
                set { _SeasonPeriod_End = value; }
            }        
        /// <summary>
        /// порядковый номер файла с начала данного ГЦ обмена
        /// </summary>
        private int _FileOrderNumberFromStartGCCommunication;
            /// <summary>
            /// порядковый номер файла с начала данного ГЦ обмена
            /// </summary>
            public int FileOrderNumberFromStartGCCommunication
            {
                get { return _FileOrderNumberFromStartGCCommunication; }
                set { _FileOrderNumberFromStartGCCommunication = value; }
            }        
        /// <summary>
        /// порядковый номер файла в сезоне
        /// </summary>
        private int _FileOrderNumberInSeason;
            /// <summary>
            /// порядковый номер файла в сезоне
            /// </summary>
            public int FileOrderNumberInSeason
            {
                get { return _FileOrderNumberInSeason; }
                set { _FileOrderNumberInSeason = value; }
            }        
        /// <summary>
        /// В секции содержаться записи. "записи N RPL", если это PRL или "записи - константанты" (RPL8,9,10), если это CHR
        /// </summary>
        public List<RPLRecordInRPLFile> RPLs;
        /// <summary>
        /// Replaces the record list with an empty one, so calling it again drops all records.
        /// </summary>
        public void Initialize()
        {
            RPLs = new List<RPLRecordInRPLFile>();
        }
        public RPLSectionInRPLFile(RPLFile_SyntaxAnalizeData ParentFile)
        {
            Initialize();
            refRPLFile = ParentFile;
        }
        /// <summary>
        /// Expects the header body without its leading "1", as seven tokens: content type, sender
        /// code, year-separator-order group, list indicator, season begin, season end and exchange
        /// order number. Fewer tokens throw IndexOutOfRangeException, and nothing is added to
        /// FoundedErrors here.
        /// </summary>
        public void ReadRPLSection(string RPLListHeader, List<RPLFileAnalizeError> FoundedErrors) 
        {
            string[] WordsInRecord = RPLListHeader.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string RPLSectionMessageType = WordsInRecord[0];
            // An unknown content type leaves SectionContentType unchanged; on a new section that
            // is 0, which is later written as an empty token.
            if (RPLSectionMessageType == RPLStdTypes.RPLSectionContentType_Charter)
                SectionContentType = RPLStdTypes.RPLSectionContentType.Charter;
            else if (RPLSectionMessageType == RPLStdTypes.RPLSectionContentType_RPL)
                SectionContentType = RPLStdTypes.RPLSectionContentType.RPL;

            string ICAO_CodeOfMessageSender = WordsInRecord[1];
            this.AirlineCompanyCode = ICAO_CodeOfMessageSender;

            string EndYear_S_FileOrderNum = WordsInRecord[2];
            // The group is fixed-width: two year digits, one separator character that is not
            // checked, and three order digits. For example, "25-004" gives YearNumber 25 and
            // FileOrderNumberInSeason 4. A shorter group makes Substring throw.
            string YearAsString = EndYear_S_FileOrderNum.Substring(0, 2);
            string WSCharacter = EndYear_S_FileOrderNum.Substring(2, 1);
            string FileOrderNumAsString = EndYear_S_FileOrderNum.Substring(3, 3);

            // The year stays a two-digit number; ConvertTwoDigitYear_To_YearNumber is not applied,
            // so WriteRPlSection prints it back as two digits.
            this.YearNumber = Convert.ToInt32(YearAsString);
            this.FileOrderNumberInSeason = Convert.ToInt32(FileOrderNumAsString);

            string ListIndicator = WordsInRecord[3];
            // An unknown list indicator leaves RPLListType unchanged.
            if (ListIndicator == RPLStdTypes.RPLSectionRPLList_FullList)
                this.RPLListType = RPLStdTypes.RPLSectionRPLListType.FullList;
            else if (ListIndicator == RPLStdTypes.RPLSectionRPLList_EditList)
                this.RPLListType = RPLStdTypes.RPLSectionRPLListType.EditList;

            string SeasonPeriod_Begin = WordsInRecord[4];
            this._SeasonPeriod_Begin = RPLStdTypes.Convert_YYMMDD_To_DateTime(SeasonPeriod_Begin);

            string SeasonPeriod_End = WordsInRecord[5];
            this._SeasonPeriod_End = RPLStdTypes.Convert_YYMMDD_To_DateTime(SeasonPeriod_End);

            string FileOrderNumFromStartGCCommun = WordsInRecord[6];
            FileOrderNumberFromStartGCCommunication = Convert.ToInt32(FileOrderNumFromStartGCCommun);
        }

        public void WriteRPlSection(StreamWriter FileToWrite)
        {
            // The header is rebuilt with '-' as the separator and with zero padding: year 25,
            // order 4 and exchange number 12 give "25-004" and "0012".
            FileToWrite.WriteLine("1 {0} {1} {2:00}-{3:000} {4} {5} {6} {7:0000}",
                RPLStdTypesFormatter.FormatForRPLFile(this.SectionContentType),
                AirlineCompanyCode,
                YearNumber,
                FileOrderNumberInSeason,
                RPLStdTypesFormatter.FormatForRPLFile(RPLListType),
                RPLStdTypes.ConvertDateTime_To_YYMMDD(SeasonPeriod_Begin),
                RPLStdTypes.ConvertDateTime_To_YYMMDD(SeasonPeriod_End),
                FileOrderNumberFromStartGCCommunication
                );                
            
            // Records follow the header in list order, each written through WriteRPL.
            foreach (RPLRecordInRPLFile rpl in RPLs)
            {
                rpl.WriteRPL(FileToWrite);
            }
        }
    }
        #endregion

    public class Test_DataManipulation
    {
        public Test_DataManipulation() { }

        public void Test1()
        {

        }
    }
}

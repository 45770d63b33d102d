/*
 * Parses an RPL schedule file into header fields, sections and records, collecting every problem
 * in FoundedErrors instead of stopping, and can also build a file name and write the held data
 * back out. ReadRPLFile is the entry point: it checks the file name first and reads the body only
 * when the name passes both length checks. The body is walked line by line through a state machine
 * in AnalizeFileBody, which gathers the continuation lines of each record type. It then hands the
 * joined text to AnalizeFileBody_AnalizeFileHeader, to the RPLSectionInRPLFile and
 * RPLRecordInRPLFile readers, or to AnalizeFileBody_AnalizeFinalRec. Writing is a separate path:
 * SetFileNameData fills the naming fields and FileName, and WriteRPLToFile writes the header, the
 * sections and the final record to a writer the caller owns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZENDALOR.RPLFileParse
{
    /// <summary>
    /// Класс предназначен для проверки синтаксиса файла РПЛ и разбора на отдельные компоненты.
    /// Он включает свойства и функции для обработки данных файла и хранит данные для последующей обработки.
    /// </summary>
    public class RPLFile_SyntaxAnalizeData
    {
        #region Свойства файла
        /// <summary>
        /// Set either from the name passed to ReadRPLFile or by SetFileNameData, which also appends
        /// ".rpl"; AnalizeFileName strips the directory and extension before checking it.
        /// </summary>
        string _FileName; 
        public string FileName
        {
            get { return _FileName; }
            set {_FileName =  value; }
        }

        /// <summary>
        /// Refers to the reader given to ReadRPLFile, and AnalizeFileBody reads through this
        /// property; IncomingRPLFilesManager disposes that reader once ReadRPLFile returns, so
        /// afterwards the property holds a disposed reader.
        /// </summary>
        StreamReader _FileBody;
        public StreamReader FileBody
        {
            get { return _FileBody; }
        }


        /// <summary>
        /// Chosen from the third character of the file name: a digit means a two-character sender
        /// code, anything else a three-character one.
        /// </summary>
        RPLStdTypes.FileSenderType _FileSenderKind;
        public RPLStdTypes.FileSenderType FileSenderKind
        {
            get { return _FileSenderKind; }
            set {_FileSenderKind = value; }
        }
        /// <summary>
        /// The sender code is kept from three places: the file name, the type 0 header and the type
        /// 9 final record. No code here compares them.
        /// </summary>
        string _FileSenderCode_InFilename;
        public string FileSenderCode_InFileName
        {
            get { return _FileSenderCode_InFilename; }
            set {_FileSenderCode_InFilename = value;}
        }

        RPLStdTypes.RPLFileType _FileKind;
        public RPLStdTypes.RPLFileType FileKind
        {
            get { return _FileKind; }
            set {_FileKind = value; }
        }
        /// <summary>
        /// AnalizeFileName fills it from the two year digits of the name, while SetFileNameData
        /// puts only FileYearOfRPL % 100 into the name, so 2001 gives "01".
        /// </summary>
        int _FileYearOfRPL;
        public int FileYearOfRPL
        {
            get { return _FileYearOfRPL; }
            set {_FileYearOfRPL = value;}
        }

        RPLStdTypes.Seasons _FileSeason;
        public RPLStdTypes.Seasons FileSeason
        {
            get { return _FileSeason; }
            set { _FileSeason = value; }
        }
        /// <summary>
        /// Read from the three digits after the season letter, so "042" becomes 42; SetFileNameData
        /// pads it back to three digits.
        /// </summary>
        int _FileOrderNumberInSeason;
        public int FileOrderNumberInSeason
        {
            get { return _FileOrderNumberInSeason; }
            set {  _FileOrderNumberInSeason = value; }
        }

        /// <summary>
        /// Taken from the first token of the gathered type 0 text and written back as the date of
        /// the SNDR line; if that token fails to convert, the field keeps its earlier value.
        /// </summary>
        DateTime _FileGenerateDate_InFileHeader;
        public DateTime FileGenerateDate_InFileHeader
        {
            get { return _FileGenerateDate_InFileHeader; }
            set {_FileGenerateDate_InFileHeader = value; }
        }
        string _FileSenderCode_InFileHeader;
        public string FileSenderCode_InFileHeader
        {
            get { return _FileSenderCode_InFileHeader; }
            set {_FileSenderCode_InFileHeader = value; }
        }
        /// <summary>
        /// Set to "CFMU DBE" only when the last two header tokens are those words; otherwise it
        /// keeps its earlier value, which is null on a new object.
        /// </summary>
        string _FileDestinationCode;
        public string FileDestinationCode
        {
            get { return _FileDestinationCode; }
            set {_FileDestinationCode = value;}
        }

        DateTime _FileGeneratedDate_InFinalRec;
        public DateTime FileGeneratedDate_InFinalRec
        {
            get { return _FileGeneratedDate_InFinalRec; }
            set {  _FileGeneratedDate_InFinalRec = value; }
        }
        string _FileSenderCode_InFinalRec;
        public string FileSenderCode_InFinalRec
        {
            get { return _FileSenderCode_InFinalRec; }
            set {_FileSenderCode_InFinalRec = value;}
        }
        /// <summary>
        /// Read from the fourth token of the type 9 record and written back padded to six digits;
        /// it is not compared with the number of records actually read.
        /// </summary>
        int _NumRecordsInFile;
        public int NumRecordsInFile
        {
            get { return _NumRecordsInFile; }
            set {_NumRecordsInFile = value;}
        }

        /// <summary>
        /// Список ошибок, обнаруженных при разборе текущего файла
        /// </summary>
        public List<RPLFileAnalizeError> FoundedErrors;
        /// <summary>
        /// Полученные секции разобранного файла.
        /// </summary>
        public List<RPLSectionInRPLFile> RPLSections;

        #endregion
        #region Текущее положение разбора файла
        /// <summary>
        /// Текущая разбираемая секция
        /// </summary>
        RPLSectionInRPLFile CurrentRPLSection;
        /// <summary>
        /// Текущая разбираемая запись
        /// </summary>
        RPLRecordInRPLFile CurrentRPLRecord;

        /// <summary>
        /// Количевство строк в считанной секции
        /// </summary>
        int CurrentReadFileLineIndex;
        #endregion
        #region Конструкторы
        /// <summary>
        /// Replaces both lists with empty ones. The constructor calls it, so the lists are not null
        /// after construction; calling it later clears errors and sections but leaves FileName and
        /// the scalar fields as they were.
        /// </summary>
        public void Initialize()
        {
            FoundedErrors = new List<RPLFileAnalizeError>();
            RPLSections = new List<RPLSectionInRPLFile>();
        }
        public RPLFile_SyntaxAnalizeData()
        {
            Initialize();
        }
        #endregion
        #region Режим генерации имени файла и содержания файла РПЛ
        /// <summary>
        /// Задает кодовые данные для сохраняемого файла РПЛ
        /// </summary>
        /// <param name="FileSenderCode">Код отправителя</param>
        /// <param name="FileYearOfRPL">Год действия расписания</param>
        /// <param name="FileSeason">Сезон</param>
        /// <param name="FileOrderNumberInSeason">Порядковый номер рейса в сезоне</param>
        /// <param name="FileKind">Тип файла: Обычный или чартерный</param>
        public void SetFileNameData(
            string FileSenderCode, 
            int FileYearOfRPL,
            RPLStdTypes.Seasons FileSeason,
            int FileOrderNumberInSeason,
            RPLStdTypes.RPLFileType FileKind)
        {
            // The sender code goes into FileSenderCode_InFileHeader, which is the field
            // WriteRPLToFile writes, not into FileSenderCode_InFileName.
            FileSenderCode_InFileHeader = FileSenderCode;
            this.FileYearOfRPL = FileYearOfRPL;
            this.FileSeason = FileSeason;
            this.FileOrderNumberInSeason = FileOrderNumberInSeason;
            this.FileKind = FileKind;
            //Формируем имя файла
            _FileName = String.Format("{0}{1:00}{2}{3:000}{4}",
                                       FileSenderCode, 
                                       FileYearOfRPL % 100,
                                       RPLStdTypesFormatter.FormatForRPLFileHeader(FileSeason),
                                       FileOrderNumberInSeason,
                                       RPLStdTypesFormatter.FormatForRPLFileHeader(FileKind));
            // With the form's call ("AFL", 2001, Winter, 153, RPLType) the name is "AFL" + "01" +
            // the season text + "153" + the file kind text + ".rpl"; an order number above 999
            // gives more than three digits, because {3:000} only pads.
            _FileName += ".rpl";
        }



        /// <summary>
        /// Запись файла РПЛ с текущим сотоянием.
        /// </summary>
        /// <param name="FileToWrite"></param>
        /// <returns></returns>
        public bool WriteRPLToFile(StreamWriter FileToWrite)
        {
            // The header is written as two type 0 lines, SNDR first and DEST second. On reading,
            // AnalizeFileBody joins them into one text whose tokens
            // AnalizeFileBody_AnalizeFileHeader expects in exactly this order.
            FileToWrite.WriteLine("0 {0} {1} {2}", RPLStdTypes.ConvertDateTime_To_YYMMDD (FileGenerateDate_InFileHeader),  "SNDR:", _FileSenderCode_InFileHeader);
            // The date on this line comes from a default DateTime, not from any field of this
            // object.
            FileToWrite.WriteLine("0 {0} {1} {2}", RPLStdTypes.ConvertDateTime_To_YYMMDD (new DateTime()),  "DEST:", _FileDestinationCode);
            foreach (RPLSectionInRPLFile rplSection in RPLSections)
            {
                // Each section writes its own lines, so the order of RPLSections is the order of
                // the output.
                rplSection.WriteRPlSection(FileToWrite);
            }
            // The final type 9 line holds the date, "SNDR:", the sender code and the record count
            // padded to six digits; for example, 42 becomes 000042.
            FileToWrite.WriteLine("9 {0} {1} {2} {3:000000}",RPLStdTypes.ConvertDateTime_To_YYMMDD (_FileGeneratedDate_InFinalRec), "SNDR:", FileSenderCode_InFinalRec, NumRecordsInFile);

            // Always returns true and neither flushes nor closes the writer; the caller owns it
            // and must flush and dispose it.
            return true;
        }
        #endregion
        #region Режим чтения файла РПЛ
        /// <param name="RPLFileName"></param>
        /// <param name="FileBody"></param>
        /// <returns>Количество ошибок. 0 - если все хорошо.</returns>
        public int ReadRPLFile (string RPLFileName, StreamReader FileBody)
        {
            // The name and the reader are kept in fields because the analysis methods read them
            // from there, not from parameters.
            _FileName = RPLFileName;
            _FileBody = FileBody;
            // CurrentReadFileLineIndex counts the lines read from this body and is the line number
            // attached to header errors.
            CurrentReadFileLineIndex = 0;
            
            int rtnRes = 0;

            // A nonzero result comes only from the two length checks in AnalizeFileName. Other
            // name errors are recorded, but the body is still parsed.
            rtnRes = AnalizeFileName();
            if ( rtnRes == 0)
            {
                AnalizeFileBody();
            }
            // Returns the size of FoundedErrors rather than rtnRes, so errors left by an earlier
            // call on the same object are counted too unless Initialize ran in between.
            return FoundedErrors.Count;
            
        }

        /// <summary>
        /// Проверяет корректность имени файла. C правилами формирования имени файла можно ознакомиться в соответствующих методах класса RPLFileSyntaxAnalizerData.
        /// </summary>
        /// <returns>Количество выявленных ошибок. 0 - ошибок нет.</returns>
        protected int AnalizeFileName()
        {
            // Only the bare name is checked: the directory and the .rpl extension are removed, so
            // a full path and a local name give the same result.
            string fileLocalName = Path.GetFileNameWithoutExtension(FileName);

            const int MinRPLFileNameLength = 8;
            const int MaxRPLFileNameLength = 10;
            int len = fileLocalName.Length;
            // LL[L]YYSNNN[C] is 8 to 10 characters; this length check and the one after the
            // sender code keep every fixed-position read below inside the string.
            if (len < MinRPLFileNameLength || len > MaxRPLFileNameLength)
            {
                FoundedErrors.Add(new RPLFileAnalizeError(
                    String.Format("Неверное имя фала {0}. Структура имени фала имеет вид LL[L]YYSNNN[C].rpl.", FileName))
                    );
                return 1;
            }
            /*
             * 02 - первые три позиции (две или три) - поле «Код авиакомпании» - содержит 
             * двух- или трёхбуквенный код авиакомпании для ИКАО-кодов состоящих из букв и цифр и трёхбуквенный
             * код авиакомпании для ИКАО-кодов, состоящих только из букв, например: SU, 9U, SBI, DLH, JET, ICU.
             */
            int startReadPosition = 0;//Позиция для чтения из имени файла
            char char_at_2 = fileLocalName[2];
            // FirstOrDefault yields '\0' when no element of Digits matches, so the comparison
            // below holds only when the third character is one of Digits.
            char firstDigitSymbol = RPLStdTypes.Digits.FirstOrDefault (d => d == char_at_2);
            if (firstDigitSymbol == char_at_2)
            {
                /*
                * Если в имени файла позиция 3 (по-своему счету третий символ) - цифра, 
                * код авиакомпании имеет IATA-код (2 символа).
                */
                FileSenderKind = RPLStdTypes.FileSenderType.State_IATACode;
                // For example, "SU01w153" has '0' at index 2, so the code is "SU" and the year
                // starts at index 2.
                FileSenderCode_InFileName = fileLocalName.Substring(0, 2);
                startReadPosition = 2;
            }
            else 
            {

                /*
                * Если в имени файла позиция 3 - буква, 
                * код авиакомпании имеет ICAO-код (3 символа).
                */
                FileSenderKind = RPLStdTypes.FileSenderType.Airline_ICAOCode;
                // For example, "AFL01w153C" has 'L' at index 2, so the code is "AFL" and the year
                // starts at index 3.
                FileSenderCode_InFileName = fileLocalName.Substring(0, 3);
                startReadPosition = 3;
            }
            // Two year digits, a season letter and three order digits need six more characters: at
            // least 8 in total with a two-character code and 9 with a three-character one.
            if (len < startReadPosition + 6)
            {
                FoundedErrors.Add(new RPLFileAnalizeError(
                    String.Format("Неверное имя фала {0}. Структура имени фала имеет вид LL[L]YYSNNN[C].rpl.", FileName))
                    );
                return 1;
            }
            /*
             * YY
             * Год действия расписания рейса (две последние цифры)
             * например: 01 - 2001 год
             */
            string fileOfRPLYear = fileLocalName.Substring(startReadPosition, 2);
            // A bad year is recorded and parsing continues, so FileYearOfRPL keeps its previous
            // value.
            try
            {
                FileYearOfRPL = RPLStdTypes.ConvertTwoDigitYear_To_YearNumber(fileOfRPLYear);
            }
            catch
            {
                FoundedErrors.Add(
                    new RPLFileAnalizeError(
                        String.Format("Ошибка записи номера года \"{0}\" в имени файла \"{1}\".", fileOfRPLYear, FileName)));
            }
            startReadPosition += 2;
            /*
             * w - зимний сезон действия расписания, для летнего сезона по правилам FAA - s
             * w или s - в нижнем регистре!!!
             */
            char seasonSymbol = fileLocalName[startReadPosition];
            // Upper and lower case are both accepted; any other character is recorded as an error
            // and FileSeason stays unchanged.
            switch (seasonSymbol)
            {
                case 'S':
                case 's':
                    FileSeason = RPLStdTypes.Seasons.Summer;
                    break;
                case 'W':
                case 'w':
                    FileSeason = RPLStdTypes.Seasons.Winter;
                    break;
                default :
                    FoundedErrors.Add(
                        new RPLFileAnalizeError(
                            String.Format("Неверное указание сезона действия \"{0}\" в имени файла \"{1}\". Необходимо указать w - для зимнего сезона, s - для летнего сезона.", seasonSymbol, FileName))
                    );
                    break;
            }
            startReadPosition++;
            /*
             * NNN
             * Три последние цифры, определяющие порядковый номер рейса в сезоне, например 153, 042.
             */
            string ordNumberInSeason = fileLocalName.Substring(startReadPosition, 3);
            FileOrderNumberInSeason  = Convert.ToInt32 (ordNumberInSeason )  ;

            /* 
             * C
             * Данный символ указывается только в тех файлах, где имеются чартерные рейсы. 
             */
            startReadPosition+= 3;
            // If nothing follows NNN, the file is an ordinary one; for "SU01w153" the position is
            // 8, which equals the length.
            if (fileLocalName.Length == startReadPosition )
                FileKind = RPLStdTypes.RPLFileType.RPLType;
            else
            {
                // Only the character right after NNN is examined: in "AFL01w153C" that is 'C' at
                // index 9, which marks a charter file.
                char finalSymbol = fileLocalName[startReadPosition];
                if (finalSymbol == 'C' || finalSymbol == 'c')
                    FileKind = RPLStdTypes.RPLFileType.CharterType;
                else
                    FoundedErrors.Add(new RPLFileAnalizeError
                        (String.Format("Ошибка указания признака РПЛ-файла с чартерными рейсами \"{0}\". Необходимо последним символом указать 'C'.",FileName)));
            }
            // Returns 0 even when year, season or charter errors were added, so the body is still
            // analysed.
            return 0;
        }

        /// <summary>
        /// 2.1 - 2.4
        /// Idenitfying Section Data
        /// Обработка внутренности файла РПЛ
        /// </summary>
        protected int AnalizeFileBody()
        {
            //Текущая строка чтения из файла
            string s = ""; 
            // c holds the record type, which is the first character of the current line; s holds
            // the rest of that line with a single leading space.
            char c = ' ';
            // Every line read is counted, blank ones included, so the numbers attached to errors
            // are 1-based physical line numbers.
            int fileLinesCount = 0;
            int rplSectionsInFileCount = 0;
            int readRecordsInFile = 0;
            // While this is false, the current line has not been consumed and the next state sees
            // the same c and s. States use this to pass a line of another type on to the state
            // that handles it.
            bool NeedReadNextLine = true;
            // Set only when a type 9 line is analysed; it is checked after the loop to report a
            // missing final record.
            bool isFinalRecordRead = false;
            int sFileAnalizeState;

            
            // The states run in this order: gather and analyse the type 0 header, then a type 1
            // section header. Then, for each record, types 2, 3 and 4, the optional types 5 and 6,
            // and finally the type 9 line. Reading states gather lines, and analysing states
            // process the gathered text without reading.
            const int s_FileAnalizeState_ExpectedFileHeader = 10;
            const int s_FileAnalizeState_ReadingFileHeader =20;
            const int s_FileAnalizeState_ExpectedRPLHeader = 30;
            const int s_FileAnalizeState_ReadingRPLHeader = 31;
            const int s_FileAnalizeState_ExpectedType2 = 40;

            const int s_FileAnalizeState_Reading_Type2 = 50;
            const int s_FileAnalizeState_Analizing_Type2 = 51;
            const int s_FileAnalizeState_Reading_Type3 = 60;
            const int s_FileAnalizeState_Analizing_Type3 = 61;
            const int s_FileAnalizeState_Reading_Type4 = 70;
            const int s_FileAnalizeState_Analizing_Type4 = 71;
            const int s_FileAnalizeState_ReadingAnalizing_Optional_Type5 = 80;
            const int s_FileAnalizeState_Analizing_Type5 = 81;
            const int s_FileAnalizeState_Reading_Optional_Type6 = 90;
            // Анализ 6 типа записи 
            const int s_FileAnalizeState_Анализ_6_го_типа_записи = 91;
            const int s_FileAnalizeState_ОжидатьКонечнуюЗапись = 100;
            // Terminal state: no case handles it, so the loop ends.
            const int s_FileAnalizeState_ReadAllRecords = 1000;

            // Per-record buffers. They are cleared when a new type 2 record starts, and the
            // continuation lines of one type are appended into a single text.
            string typeContent2 = "";
            string typeContent3 = "";
            string typeContent4 = "";
            string typeContent5 = "";
            string typeContent6 = "";

            // Header buffers. textRecord1_ToAnalize is cleared whenever a later type 1 line starts
            // another section; textRecord0_ToAnalize is never cleared.
            string textRecord0_ToAnalize = "";
            string textRecord1_ToAnalize = "";

            string finalRecText_ToAnalize = "";
            
            sFileAnalizeState = s_FileAnalizeState_ExpectedFileHeader;

            while (sFileAnalizeState != s_FileAnalizeState_ReadAllRecords)
            {
                if ( NeedReadNextLine)
                {
                    // At end of stream the state becomes terminal. Any text gathered but not yet
                    // analysed is left unparsed, and a missing type 9 line is reported after the
                    // loop.
                    if (FileBody.EndOfStream  == true)
                    {
                        sFileAnalizeState = s_FileAnalizeState_ReadAllRecords;
                    }
                    else 
                    {
                        //Получаем данные для анализа
                        s = FileBody.ReadLine().Trim();
                        fileLinesCount++;
                        CurrentReadFileLineIndex++;
                        if(s.Length == 0)
                        {
                            // A blank line is skipped while NeedReadNextLine is still true, so the
                            // loop reads the next line.
                            continue;
                        }
                        c = s[0];
                        // For example, "2  SU 123" becomes c = '2' and s = " SU 123". The leading
                        // space keeps joined lines apart; a line holding only the digit yields s =
                        // " ", which still counts as gathered content.
                        s = " " + s.Substring(1, s.Length - 1).Trim();
                    }
                    NeedReadNextLine = false;
                }
                switch (sFileAnalizeState)
                {
                    case s_FileAnalizeState_ExpectedFileHeader:
                        //Проверка на заголовок файла 
                        if (c == '0')
                        {
                            // Every consecutive type 0 line is appended to the header text.
                            textRecord0_ToAnalize += s;
                            NeedReadNextLine = true;
                        }
                        else if (textRecord0_ToAnalize.Length == 0)
                        {
                            FoundedErrors.Add(new RPLFileAnalizeError("Ожидается заголовок файла РПЛ.Запись типа 0."
                                                     , fileLinesCount));
                            NeedReadNextLine = true;
                        }
                        else //(TextRecord0.Length > 0)
                        {
                            // The first non-0 line after some header text ends the header. That
                            // line is not consumed and is handled later by the type 1 state.
                            sFileAnalizeState = s_FileAnalizeState_ReadingFileHeader;
                            rplSectionsInFileCount++;
                        }
                        break;
                    case s_FileAnalizeState_ReadingFileHeader:
                        // Header errors carry CurrentReadFileLineIndex, which by now is the line
                        // that ended the header; for example, it is 3 for a two-line header
                        // followed by a type 1 line.
                        AnalizeFileBody_AnalizeFileHeader(textRecord0_ToAnalize);
                        sFileAnalizeState = s_FileAnalizeState_ExpectedRPLHeader;

                        break;
                    case s_FileAnalizeState_ExpectedRPLHeader:
                        //Проверка на заголовок РПЛ
                        if (c == '1')
                        {
                            textRecord1_ToAnalize += s;
                            NeedReadNextLine = true;
                        }
                        else if (textRecord1_ToAnalize.Length == 0)
                        {
                            FoundedErrors.Add(new RPLFileAnalizeError("Ожидается заголовок перечня РПЛ.Запись типа 1."
                                , fileLinesCount));
                            NeedReadNextLine = true;
                        }
                        else //(TextRecord1.Length > 0)
                        {
                            sFileAnalizeState = s_FileAnalizeState_ReadingRPLHeader;
                            rplSectionsInFileCount++;
                        }
                        break;
                    case s_FileAnalizeState_ReadingRPLHeader:
                        // A new section is made for each type 1 header, and records created after
                        // it are attached to it through CurrentRPLSection.
                        CurrentRPLSection = new RPLSectionInRPLFile(this);
                        CurrentRPLSection.ReadRPLSection(textRecord1_ToAnalize, FoundedErrors);
                        RPLSections.Add(CurrentRPLSection);
                        sFileAnalizeState = s_FileAnalizeState_ExpectedType2 ;
                        break;
                    case s_FileAnalizeState_ExpectedType2:
                        //Проверка на запись типа 2.
                        if (c == '2')
                        {
                            // A record starts on the first type 2 line. The line is not consumed
                            // here, so Reading_Type2 appends it as the first part of typeContent2.
                            CurrentRPLRecord = new RPLRecordInRPLFile(CurrentRPLSection);
                            CurrentRPLSection.RPLs.Add(CurrentRPLRecord);
                            typeContent2 = "";
                            typeContent3 = "";
                            typeContent4 = "";
                            typeContent5 = "";
                            typeContent6 = "";
                            readRecordsInFile++;
                            sFileAnalizeState = s_FileAnalizeState_Reading_Type2 ;
                        }
                        else
                        {
                            // Any other line here is reported and skipped until a type 2 line
                            // arrives.
                            FoundedErrors.Add(new RPLFileAnalizeError("Ожидаются записи сведений РПЛ типа 2.", fileLinesCount));
                            NeedReadNextLine = true;
                        }
                        break;
                    case s_FileAnalizeState_Reading_Type2:
                        if(c == '2')
                        {
                            typeContent2 += s;
                            // Each source line is also kept, with its type prefix, in the record's
                            // SourceRPLRecords.
                            CurrentRPLRecord.SourceRPLRecords.Add ("2: " + s.Trim ());
                            NeedReadNextLine = true;
                        }
                        else if(typeContent2.Length == 0)
                        {
                            FoundedErrors.Add(new RPLFileAnalizeError("Ожидаются записи сведений РПЛ типа 2."
                                                      , fileLinesCount));
                            NeedReadNextLine = true;
                        }
                        else
                        {
                            // A line of another type ends type 2 gathering; it stays unconsumed
                            // for the type 3 state, which runs after the analysis.
                            sFileAnalizeState = s_FileAnalizeState_Analizing_Type2;
                            readRecordsInFile ++;
                        }
                        break;
                    case s_FileAnalizeState_Analizing_Type2:
                        CurrentRPLRecord.ReadRPLRecord_Type2(typeContent2, FoundedErrors);
                        sFileAnalizeState = s_FileAnalizeState_Reading_Type3;
                        break;
                    case s_FileAnalizeState_Reading_Type3:
                        if(c == '3')
                        {
                            typeContent3 += s;
                            CurrentRPLRecord.SourceRPLRecords.Add("3: " + s.Trim());
                            NeedReadNextLine = true;
                        }
                        else if(typeContent3.Length == 0)
                        {
                            FoundedErrors.Add(new RPLFileAnalizeError("Ожидаются записи сведений РПЛ типа 3.", fileLinesCount ));
                            NeedReadNextLine = true;
                        }
                        else
                        {
                            sFileAnalizeState = s_FileAnalizeState_Analizing_Type3;
                            readRecordsInFile ++;
                        }

                        break;
                    case s_FileAnalizeState_Analizing_Type3:
                        CurrentRPLRecord.ReadRPLRecord_Type3(typeContent3, FoundedErrors);
                        sFileAnalizeState = s_FileAnalizeState_Reading_Type4;
                        break;
                    case s_FileAnalizeState_Reading_Type4:
                        if(c == '4')
                        {
                            typeContent4 += s;
                            CurrentRPLRecord.SourceRPLRecords.Add ("4: " + s.Trim ());
                            NeedReadNextLine = true;                            
                        }
                        else if(typeContent4.Length == 0)
                        {
                            FoundedErrors.Add(new RPLFileAnalizeError("Ожидаются записи сведений РПЛ типа 4.", fileLinesCount ));    
                            NeedReadNextLine = true;
                            
                        }
                        else
                        {
                            sFileAnalizeState = s_FileAnalizeState_Analizing_Type4;
                            readRecordsInFile ++;
                        }
                        break;
                    case s_FileAnalizeState_Analizing_Type4:
                        CurrentRPLRecord.ReadRPLRecord_Type4(typeContent4, FoundedErrors);
                        sFileAnalizeState = s_FileAnalizeState_ReadingAnalizing_Optional_Type5;
                        break;
                    case s_FileAnalizeState_ReadingAnalizing_Optional_Type5:
                        // Types 5 and 6 are optional: with no type 5 text, a 6, 9, 1 or 2 line
                        // jumps straight to the state that handles it, still unconsumed.
                        if (c == '5')
                        {
                            typeContent5 += s;
                            CurrentRPLRecord.SourceRPLRecords.Add("5: " + s.Trim());
                            NeedReadNextLine = true;
                        }
                        else if (typeContent5.Length > 0)
                        {
                            // Order matters here: once type 5 text exists, any other line first
                            // sends that text to analysis, and the type 6 state then sees the same
                            // line.
                            sFileAnalizeState = s_FileAnalizeState_Analizing_Type5;
                            readRecordsInFile++;
                        }
                        else if (c == '6') //записи типа 5 нет, а записи типа 6 есть. Переходим к ее анализу.
                        {
                            sFileAnalizeState = s_FileAnalizeState_Reading_Optional_Type6;
                        }
                        else if (c == '9') //завершение записи сведений об одном рейсе. Перходим к анализу финальной записи
                        {
                            sFileAnalizeState = s_FileAnalizeState_ОжидатьКонечнуюЗапись;
                        }
                        else if (c == '1')
                        {
                            // A type 1 line starts a new section; the old header text is cleared
                            // so the new header is gathered fresh in ExpectedRPLHeader.
                            textRecord1_ToAnalize = "";
                            sFileAnalizeState = s_FileAnalizeState_ExpectedRPLHeader;
                        }
                        else if (c == '2')
                        {
                            // A type 2 line begins the next record of the same section.
                            sFileAnalizeState = s_FileAnalizeState_ExpectedType2;
                        }
                        else 
                        {
                            // Any other type is reported and skipped, and the state does not
                            // change.
                            FoundedErrors.Add(new RPLFileAnalizeError("Неверная последовательность записей в файле.", fileLinesCount));
                            NeedReadNextLine = true;
                            break;
                        }
                        break;
                    case s_FileAnalizeState_Analizing_Type5:
                        CurrentRPLRecord.ReadRPLRecord_Type5(typeContent5, FoundedErrors);
                        sFileAnalizeState = s_FileAnalizeState_Reading_Optional_Type6;
                        break;
                    case s_FileAnalizeState_Reading_Optional_Type6:
                        if (c == '6')
                        {
                            typeContent6 += s;
                            CurrentRPLRecord.SourceRPLRecords.Add("6: " + s.Trim());
                            NeedReadNextLine = true;
                        }
                        else if (typeContent6.Length > 0)
                        {
                            sFileAnalizeState = s_FileAnalizeState_Анализ_6_го_типа_записи;
                            readRecordsInFile++;
                        }
                        else if (c == '9') //Нет записи типа 6. Переходим к ожиданию записи типа 9 (завершение записей)
                        {
                            sFileAnalizeState = s_FileAnalizeState_ОжидатьКонечнуюЗапись;
                        }
                        else if (c == '1')
                        {
                            textRecord1_ToAnalize = "";
                            sFileAnalizeState = s_FileAnalizeState_ExpectedRPLHeader;
                        }
                        else if (c == '2')
                        {
                            sFileAnalizeState = s_FileAnalizeState_ExpectedType2;
                        }
                        else
                        {
                            FoundedErrors.Add(new RPLFileAnalizeError("Неверная последовательность записей в файле.", fileLinesCount));
                            NeedReadNextLine = true;
                            break;
                        }
                        break;
                    case s_FileAnalizeState_Анализ_6_го_типа_записи:
                        CurrentRPLRecord.ReadRPLRecord_Type6(typeContent6, FoundedErrors);
                        sFileAnalizeState = s_FileAnalizeState_ОжидатьКонечнуюЗапись;
                        break;
                    case s_FileAnalizeState_ОжидатьКонечнуюЗапись:
                        if (c == '9')
                        {
                            // Only the first type 9 line is analysed. The loop ends right after
                            // it, so nothing later in the file is read.
                            finalRecText_ToAnalize += s;
                            AnalizeFileBody_AnalizeFinalRec(finalRecText_ToAnalize);
                            isFinalRecordRead = true;
                            sFileAnalizeState = s_FileAnalizeState_ReadAllRecords;
                        }
                        else if (c == '1')
                        {
                            textRecord1_ToAnalize = "";
                            sFileAnalizeState = s_FileAnalizeState_ExpectedRPLHeader;
                        }
                        else if (c == '2')
                        {
                            sFileAnalizeState = s_FileAnalizeState_ExpectedType2;
                        }
                        else
                        {
                            FoundedErrors.Add(new RPLFileAnalizeError("Неверная последовательность записей в файле.", fileLinesCount));
                            NeedReadNextLine = true;
                            break;
                        }
                        break;


                }//switch (sFileAnalizeState)
            }//while
            // An empty body yields only this error, because the loop ends before any state can
            // report anything.
            if(!isFinalRecordRead )
            {
                FoundedErrors.Add(new RPLFileAnalizeError(String.Format("Неожиданный конец файла {0}. Отсутствует конечная запись файла типа 9.", FileName)));
            }
            // Always returns 0; callers take the results from FoundedErrors and from the built
            // sections.
            return 0;

        }
        /// <summary>
        /// Запись типа 0 - заголовок файла
        /// Пример:
        /// 0 011213 SNDR:SU000000 DEST:CFMU DBE
        /// 0 160327 SNDR:SU000000 DEST:CFMU DBE
        /// 
        /// Структура имеет вид:
        /// 
        ///Позиции Длина Описание Обязательность
        ///   1      1  Значение '0'                    M
        ///   2      1  (space)                       M
        ///  3- 8     6  Дата создания файла YYMMDD    M
        /// 9- 13     5  ( space)+"SNDR:"              М
        /// 14-19     6  Код отправителя AAA/SI        M
        /// 20-26     7  ( space)+"DEST:"              M
        /// 27-30     4  (space)+ "CFMU"               M
        /// 31-34     4  (space)+ "DBE"
        /// </summary>
        /// <param name="FileHeaderText"></param>
        /// <returns></returns>
        protected int AnalizeFileBody_AnalizeFileHeader(string FileHeaderText)
        {
            int rtnRes = 0;
            // The header text is split into tokens. For example, " 011213 SNDR: SU 000000 DEST:
            // CFMU DBE" gives [011213, SNDR:, SU, 000000, DEST:, CFMU, DBE]. Indexes 0 to 6 are
            // read directly, so seven tokens are expected.
            string[] FileHeaderFields = FileHeaderText.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            //Позиции 3 - 8 - дата создания файла
            string fileCreationDate = FileHeaderFields[0];
            try {
            _FileGenerateDate_InFileHeader = 
                RPLStdTypes.Convert_YYMMDD_To_DateTime(fileCreationDate);
            }
            catch (Exception) {
            // A bad date is recorded and checking continues; the date field keeps its earlier
            // value.
            FoundedErrors.Add(new RPLFileAnalizeError(
                String.Format("Ошибка в записи типа 0.РПЛ-файл: \"{0}\". Некорректная дата создания файла :\"{1}\". Требуется указание даты в формате YYMMDD.", FileName, fileCreationDate),
                CurrentReadFileLineIndex));
            }
            //Позиции 10-12 - сырой формат "SNDR:"
            string senderRawString = FileHeaderFields[1];
            if ( senderRawString != "SNDR:")
            {
                FoundedErrors.Add(new RPLFileAnalizeError(
                    String.Format("Ошибка в записи типа 0. РПЛ-файл: \"{0}\". Пропущено ключевое слово \"SNDR:\".", FileName),
                    CurrentReadFileLineIndex));
            }
            //Позиции 14-19 - код отправителя (сырой идентификатор)
            string senderID = FileHeaderFields[2];
            // The sender code is taken as it stands, with no format check.
            _FileSenderCode_InFileHeader = senderID;
            //Дата получателя - "000000"
            string destRawString = FileHeaderFields[3];
            // Token 3 is the date at the start of the second type 0 line and must be "000000".
            if ( destRawString != "000000")
            {
                FoundedErrors.Add(new RPLFileAnalizeError(String.Format("Ошибка в записи типа 0.РПЛ-файл: \"{0}\". В качестве даты получателя необходимо указать \"000000\". Указано \"{1}\".", FileName, destRawString), CurrentReadFileLineIndex));
            }
            if (FileHeaderFields[4] != "DEST:")
            {
                FoundedErrors.Add(new RPLFileAnalizeError(string.Format("Ошибка в записи типа 0. РПЛ-файл: \"{0}\". Пропущено ключевое слово \"DEST:\".", FileName), CurrentReadFileLineIndex));
            }
            // CFMU and DBE arrive as two separate tokens and are joined again for the comparison.
            if (FileHeaderFields[5] + " " + FileHeaderFields[6] != "CFMU DBE")
            {
                FoundedErrors.Add(new RPLFileAnalizeError(String.Format("Ошибка в записи типа 0.РПЛ-файл: \"{0}\".Пропущено ключевое слово \"CFMU DBE\".", FileName), CurrentReadFileLineIndex));   
            }
            else
            {
                _FileDestinationCode  = "CFMU DBE";
            }
            return rtnRes;
        }
        /// <summary>
        /// Получает данные из последней записи файла ( запись типа 9)
        ///  9 YYMMDD SNDR:NNNNNN NNNNNN
        /// </summary>
        /// <param name="FinalRec"></param>
        /// <returns></returns>
        protected int AnalizeFileBody_AnalizeFinalRec(string FinalRec)
        {
            int rtnRes = 0;

            // For example, " 160327 SNDR: SU 000042" splits into [160327, SNDR:, SU, 000042];
            // token 1 is not checked.
            string[] FinalRecFields = FinalRec.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            //Позиции 3 - 8 - дата создания файла
            string fileCreationDate = FinalRecFields [0];
            _FileGeneratedDate_InFinalRec = RPLStdTypes.Convert_YYMMDD_To_DateTime(fileCreationDate);
            //Позиции 14-19 - код отправителя (сырой идентификатор)
            string senderCode = FinalRecFields [2];
            _FileSenderCode_InFinalRec = senderCode;
            //Позиции 21 - 26 - количевство записей в файле
            string numRecordsInFile = FinalRecFields [3];
            // For example, "000042" converts to 42.
            _NumRecordsInFile = Convert.ToInt32(numRecordsInFile);

            return rtnRes;
        }


        #endregion



    }
}

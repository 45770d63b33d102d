/*
 * Holds the Russian-language message texts for errors found while checking an RPL file name, the
 * order of record types in the file, the fields of its type-0 header record, and date, time and
 * year conversions. Every message is a public string constant, grouped into regions by what was
 * being checked. Texts with {0} or {1} placeholders are composite format strings to be filled with
 * a file name or the offending value, and the rest take no arguments.
 */
namespace ZENDALOR.RPLFileParse
{
    /// <summary>
    /// содержит перечень сообщений об ошибках парсинга файлов RPL,
    /// ошибок несоответствия формата записей и т.д.
    /// </summary>
    public static class AnalizeErrorsList
    {
        #region RPL FILES NAMES

        //------------------------- Ошибки имени файла -----------------------

        /// {Неверное имя фала x. Структура имени фала имеет вид LL[L]YYSNNN[C].rpl}
        public const string RPLFile_Err000_WrongFileName =
               "Неверное имя фала {0}. Структура имени фала имеет вид LL[L]YYSNNN[C].rpl.";

        #endregion

        #region RPL FILES BODIES

        //------------------------- Ошибки в потоке записей RPL файла --------

        public const string RPLFile_Err001_UnexpectedEndOfFile =
               "Неожиданный конец файла {0}. Отсутствует конечная запись файла типа 9.";

        /// <summary>
        /// Takes no arguments, so the text names neither the file nor the out-of-place record.
        /// </summary>
        public const string RPLFile_Err002_WrongRPLRecordSequence =
               "Неверная последовательность записей в файле.";

        public const string RPLFile_Err003_SupposeRPLRecordsOfType2 =
                    "Ожидаются записи сведений РПЛ типа 2.";

        public const string RPLFile_Err004_SupposeRPLRecordsOfType3 =
                    "Ожидаются записи сведений РПЛ типа 3.";

        public const string RPLFile_Err005_SupposeRPLRecordsOfType4 =
                    "Ожидаются записи сведений РПЛ типа 4.";

        /// <summary>
        /// The type 1 list header is a separate record from the type 0 file header expected in
        /// Err007.
        /// </summary>
        public const string RPLFile_Err006_SupposeRPLListHeaderType1 =
                    "Ожидается заголовок перечня РПЛ.Запись типа 1.";

        public const string RPLFile_Err007_SupposeRPLListHeaderType0 =
                    "Ожидается заголовок файла РПЛ.Запись типа 0.";

        //------------------------ Ошибки в записях типа 0 ------------------

        public const string RPLFileName_Err008_IncorrectSeasonLabel =
               "Неверное указание сезона действия \"{0}\" в имени файла \"{1}\". " +
               "Необходимо указать w - для зимнего сезона, s - для летнего сезона.";

        /// <summary>
        /// The required trailing 'C' is the optional [C] in the name pattern of Err000.
        /// </summary>
        public const string RPLFileName_Err009_IncorrectRPLType =
               "Ошибка указания признака РПЛ-файла с чартерными рейсами \"{0}\". " +
               "Необходимо последним символом указать 'C'.";

        /// <summary>
        /// {0} is the RPL file and {1} the raw date text that failed the six-digit YYMMDD form.
        /// </summary>
        public const string RPLFile_Rec0_Err010_IncorrectFileGenerationDate =
               "Ошибка в записи типа 0.РПЛ-файл: \"{0}\". " +
               "Некорректная дата создания файла :\"{1}\". " +
               "Требуется указание даты в формате YYMMDD.";

        public const string RPLFile_Rec0_Err011_NoSNDR_Lexem =
               "Ошибка в записи типа 0. РПЛ-файл: \"{0}\". " +
               "Пропущено ключевое слово \"SNDR:\".";

        public const string RPLFile_Rec0_Err012_NoDEST_Lexem =
               "Ошибка в записи типа 0. РПЛ-файл: \"{0}\". " +
               "Пропущено ключевое слово \"DEST:\".";

        /// <summary>
        /// {1} is the date actually given for the recipient, while the only accepted value is
        /// "000000".
        /// </summary>
        public const string RPLFile_Rec0_Err013_ZeroDateForDESTNeeded =
               "Ошибка в записи типа 0.РПЛ-файл: \"{0}\". В качестве даты получателя " +
               "необходимо указать \"000000\". Указано \"{1}\".";

        public const string RPLFile_Rec0_Err014_NoCFMU_DBE_Lexem =
               "Ошибка в записи типа 0.РПЛ-файл: \"{0}\"." +
               "Пропущено ключевое слово \"CFMU DBE\".";

        #endregion

        #region DataConversions

        /// <summary>
        /// Each conversion message takes the raw text as {0}, so the wrong input appears in the
        /// message.
        /// </summary>
        public const string Conversion_Err100_WrongYYMMDDString =
               "Ошибка записи даты \"{0}\" в формате YYMMDD.";

        public const string Conversion_Err101_WrongHHMMString =
               "Ошибка записи времени \"{0}\" в формате HHMM.";

        /// <summary>
        /// {1} adds the file name because this two-digit year is the YY part of the file name.
        /// </summary>
        public const string Conversion_Err102_WrongTwoDigitYearString =
               "Ошибка записи номера года \"{0}\" в имени файла \"{1}\".";

        #endregion
    }
}

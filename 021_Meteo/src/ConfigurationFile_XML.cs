/*
 * Reads a flat XML settings file once, in the constructor, into private strings, and turns them
 * into typed values only when a getter is called. The constructor visits every child element of
 * the root and copies each attribute whose name it knows, so a setting may sit on any child
 * element; when one appears on several elements, the last in document order wins. Most getters
 * return raw paths or parse booleans, integers, doubles and HH:mm:ss times. GetWriteConsole and
 * GetTrimCoordinates instead store their results in GRIB_decode.WrCons and in the public Trim
 * fields, so they must be called before those values are read.
 */
using System;
using System.Xml;

namespace Meteo
{
    public class ConfigurationFile_XML
    {
        /// <summary>
        /// Конструктор 
        /// </summary>
        /// <param name="FileName">Полный путь к файлу</param>
        public ConfigurationFile_XML(string FileName)
        {
            XmlDocument doc = new XmlDocument();
            // The whole file is parsed here; a missing file or malformed XML throws out of the
            // constructor and no object is created.
            doc.Load(FileName);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                // Text, comment and other non-element children have no attribute collection, so
                // they are passed over.
                if (node.Attributes == null)
                    continue;
                foreach (XmlAttribute attr in node.Attributes)
                {
                    // Names are matched case-sensitively, attributes not listed below are ignored,
                    // and a setting that never appears leaves its field null.
                    switch (attr.Name)
                    {
                        // 1 группа, Файлы
                        case "GRIBsPath":
                            _gribspath = attr.Value;
                            break;
                        case "GRIBsPathNew":
                            _gribspathnew = attr.Value;
                            break;
                        case "FileType":
                            _filetype = attr.Value;
                            break;
                        case "MoveFiles":
                            _movefiles = attr.Value;
                            break;
                        case "LogPath":
                            _logpath = attr.Value;
                            break;

                        // 2 группа, Таймер
                        case "NotAddFiles":
                            _addfiles = attr.Value;
                            break;
                        case "PauseSmall":
                            _psmall = attr.Value;
                            break;
                        case "PauseBig":
                            _pbig = attr.Value;
                            break;
                        case "PauseAddFiles":
                            _paddfiles = attr.Value;
                            break;

                        // 3 группа, Что выводить/записывать в консоль
                        case "Useful":
                            _wrcouseful = attr.Value;
                            break;
                        case "Decoding":
                            _wrcodecoding = attr.Value;
                            break;
                        case "Errors":
                            _wrcoerrors = attr.Value;
                            break;
                        case "InsertDB":
                            _wrcoinsertDB = attr.Value;
                            break;

                        //4 группа,Координаты обрезки
                        case "West":
                            _west = attr.Value;
                            break;
                        case "East":
                            _east = attr.Value;
                            break;
                        case "North":
                            _north = attr.Value;
                            break;
                        case "South":
                            _south = attr.Value;
                            break;

                        // 5 группа, Вставлять в БД или нет
                        case "InsBD":
                            _insBD = attr.Value;
                            break;
                        case "Ins_Meteo_Inform":
                            _insmeteoinform = attr.Value;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Set only by GetTrimCoordinates; until that call they hold 0.
        /// </summary>
        public double TrimWest;
        public double TrimEast;
        public double TrimNorth;
        public double TrimSouth;

        #region Атрибуты

        // 1 группа, Файлы
        private string _gribspath;
        private string _gribspathnew;
        private string _filetype;
        private string _movefiles;
        private string _logpath;
        
        // 2 группа, Таймер
        private string _addfiles;
        private string _psmall;
        private string _pbig;
        private string _paddfiles;

        // 3 группа, Что выводить/записывать в консоль
        private string _wrcouseful;
        private string _wrcodecoding;
        private string _wrcoerrors;
        private string _wrcoinsertDB;

        //4 группа,Координаты обрезки
        private string _west;
        private string _east;
        private string _north;
        private string _south;

        // 5 группа, Вставлять в БД или нет
        private string _insBD;

        private string _insmeteoinform;
        #endregion
        public string GetPathToFiles()
        {
            return _gribspath;
        }
        public string GetPathToNewPlace()
        {
            return _gribspathnew;
        }
        public string GetFileType()
        {
            return _filetype;
        }
        /// <summary>
        /// Convert.ToBoolean accepts "True" or "False" in any letter case and gives false for a
        /// missing (null) setting; any other text throws FormatException.
        /// </summary>
        public bool MoveFiles()
        {
            return Convert.ToBoolean(_movefiles);
        }
        public string GetPathToBigLog()
        {
            return _logpath;
        }

        /// <summary>
        /// The NotAddFiles value is a whole number of seconds, e.g. "90" gives 00:01:30; a missing
        /// value gives zero, and non-numeric text throws.
        /// </summary>
        public TimeSpan GetAddCheckInterval()
        {
            return new TimeSpan(0, 0, Convert.ToInt32(_addfiles));
        }

        /// <summary>
        /// Each pause is written as HH:mm:ss, e.g. "00:05:30" gives 5 minutes 30 seconds. If any of
        /// the three is missing or badly formed, the error is reported and all four outputs fall
        /// back to zero, so every out value is always assigned. interval is zero in both branches.
        /// </summary>
        public void GetTimers(out TimeSpan interval, 
                              out TimeSpan intervalSmall, 
                              out TimeSpan intervalBig, 
                              out TimeSpan AddFilesInterval)
        {            
            try
            {
                DateTime dt = DateTime.ParseExact(_psmall, "HH:mm:ss", null);
                DateTime dt1 = DateTime.ParseExact(_pbig, "HH:mm:ss", null);
                DateTime dt2 = DateTime.ParseExact(_paddfiles, "HH:mm:ss", null);

                interval = new TimeSpan(0, 0, 0);
                intervalSmall = new TimeSpan(dt.Hour, dt.Minute, dt.Second);
                intervalBig = new TimeSpan(dt1.Hour, dt1.Minute, dt1.Second);
                AddFilesInterval = new TimeSpan(dt2.Hour, dt2.Minute, dt2.Second);
            }
            catch (Exception er)
            {
                GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN ConfigurationFile.GetTimers", er);
                interval = new TimeSpan(0, 0, 0);
                intervalSmall = interval;
                intervalBig = interval;
                AddFilesInterval = interval;
            }
        }
        /// <summary>
        /// Copies the four console switches into the shared GRIB_decode.WrCons flags, which later
        /// AddLog calls such as those in DBWorks read; the parsing rules are the same as in
        /// MoveFiles.
        /// </summary>
        public void GetWriteConsole()
        {
            GRIB_decode.WrCons.Useful = Convert.ToBoolean(_wrcouseful);
            GRIB_decode.WrCons.Decoding = Convert.ToBoolean(_wrcodecoding);
            GRIB_decode.WrCons.Errors = Convert.ToBoolean(_wrcoerrors);
            GRIB_decode.WrCons.Insert = Convert.ToBoolean(_wrcoinsertDB);
        }
        /// <summary>
        /// Uses the current culture's number format, so the decimal separator in the file must
        /// match it; a missing bound becomes 0.
        /// </summary>
        public void GetTrimCoordinates()
        {
            TrimWest    = Convert.ToDouble(_west);
            TrimEast    = Convert.ToDouble(_east);
            TrimNorth   = Convert.ToDouble(_north);
            TrimSouth   = Convert.ToDouble(_south);
        }
        /// <summary>
        /// Both database switches follow the MoveFiles parsing rules.
        /// </summary>
        public bool GetInsBD()
        {
            return Convert.ToBoolean(_insBD);
        }
        public bool GetInsMeteoInf()
        {
            return Convert.ToBoolean(_insmeteoinform);
        }

    }
}

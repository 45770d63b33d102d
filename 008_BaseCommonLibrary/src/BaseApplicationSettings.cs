/*
 * Holds the application's settings and presents them to a property grid. Each setting is a private
 * field with a default, exposed through a property whose setter stores the value and, in most
 * cases, passes the property's name to RaisePropertyChangedEvent. Folder paths come in pairs: a
 * serialized string property whose getter stores a relative default when the field is empty, and
 * an XML-ignored StringCover wrapper that is built lazily from that string and writes back through
 * it. The constructor places three paths under the user's application-data folder, and the copy
 * constructor takes every field from another instance. GetProperties names the editable
 * properties, and ValidateProperty checks a proposed value by property name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Настройки приложения
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class BaseApplicationSettings : ApplicationSettings, IValidateProperty
    {
        /// <summary>
        /// Профиль изменений до запуска
        /// </summary>
        [XmlIgnore]
        public ZENDALOR.UserSettings UserSettings { get; set; }

        #region Private field
        /// <summary>
        /// The backup limit defaults to three. ValidateProperty has no rule for it, so any int
        /// passes there.
        /// </summary>
        private int _maxBackupCount = 3;
        private string _workplaceType = "Default";
        /// <summary>
        /// Backing fields for the folder paths. The constructor fills the local-data, GIS and log
        /// paths. The rest start null, so their getters store a relative name such as "Telegrams"
        /// on first read.
        /// </summary>
        private string _pathToLocalData;
        private string _pathToSharedData;
        /// <summary>
        /// This field is the store behind the PathToTelegrams property; no property shares its
        /// name.
        /// </summary>
        private string _pathToReceivingTelegrams;
        private string _pathToSendingTelegrams;
        private string _pathToGis;
        private string _pathToLogs;
        private string _pathToFilesStorage;
        /// <summary>
        /// MinValue marks that no start time has been set; the StartTime getter writes it as empty.
        /// </summary>
        private DateTime _startTime = DateTime.MinValue;
        private int _timeZone = 4;
        private string _controlArea = string.Empty;
        private string _viewArea = string.Empty;
        private string _mapCenterPoint = string.Empty;
        private string _connectionString = string.Empty;
        private string _twoLetterCodePrefix = "Х";
        private bool _allowTelegramsAutoProcessing = true;
        private TimeSpan _timeOfDateChanging = TimeSpan.Zero;
        private string _aftnAddress = "УИААЗТЗЬ";
        private string _zcAddress = "УХХХЗДЗЦ";
        private string _defaultAftnMailingList = "AAAAAAAA";
        /// <summary>
        /// Both mail settings objects are created here from fixed strings given to the MailSettings
        /// constructor. The copy constructor replaces them with the source's instances.
        /// </summary>
        private MailSettings _popSettings = new MailSettings("ChkonPop");
        private MailSettings _smtpSettings = new MailSettings("ChkonSMTP");
        private double _pelengatorLocationLatitude = 52.5;
        private double _pelengatorLocationLongitude = 44.5;
        private double _pelengatorPrecision = 0.1;
        /// <summary>
        /// The channel list starts empty. ValidateProperty accepts an empty list and checks each
        /// element of a proposed list against 0 to 8 inclusive.
        /// </summary>
        private List<int> _pelengatorListeningChannel = new List<int>();
        private int _pelengatorPort = 4001;
        private string _pelengatorAddress = "192.168.0.92";
        /// <summary>
        /// The zoom steps start as an empty list, and nothing in this class adds values to it.
        /// ValidateProperty's rule of at least one value applies only to proposed replacements.
        /// </summary>
        private List<double> _chartZoomValues = new List<double>();
        /// <summary>
        /// The defaults of 500 and 2450 lie inside the ranges ValidateProperty enforces: 200 to
        /// 5000 for speed and 1000 to 100000 for altitude.
        /// </summary>
        private double _maximumSpeed = 500;
        private double _maximumAltitude = 2450;
        /// <summary>
        /// With no initializer, the magnetic declination starts at 0.0.
        /// </summary>
        private double _defaultMagneticDeclination;
        private string _aftnMeteoAddressPattern = "ЫМЫЬ";
        #endregion
        #region Private object
        /// <summary>
        /// Cached wrappers for the path editors. Each stays null until its Cover property is first
        /// read. The copy constructor copies none of them, so a copy builds its own from its copied
        /// path strings.
        /// </summary>
        private StringCover _coverForPathToLocalData;
        private StringCover _coverForPathToSharedData;
        private StringCover _coverForPathToTelegrams;
        private StringCover _coverForPathToSendingTelegrams;
        private StringCover _coverForPathToGis;
        private StringCover _coverForPathToLogs;
        private StringCover _coverForPathToFilesStorage;
        #endregion

        /// <summary>
        /// Возвращает значение, показывающее разпирать списки или нет
        /// </summary>
        [Browsable(false)]
        [Order(0)]
        public override bool ListDetermineOrder
        {
            // Always false, whatever the settings hold. The property is hidden from the grid by
            // Browsable(false), and as a get-only property XmlSerializer does not write it.
            get { return false; }
        }

        /// <summary>
        /// Тип рабочего места
        /// </summary>
        [Browsable(false)]
        [Category("0. Рабочее место")]
        [Order(1)]
        [SDisplayName("Тип рабочего места")]
        [Description("Тип рабочего места")]
        public string WorkplaceType
        {
            get
            {
                return _workplaceType;
            }
            set
            {
                // The copy constructor also assigns through this setter, so the change event fires
                // there too, while its other assignments go straight to fields.
                _workplaceType = value;
                RaisePropertyChangedEvent("WorkplaceType");
            }
        }

        /// <summary>
        /// Путь к локальным данным
        /// </summary>
        [SDisplayName("Путь к локальным данным")]
        [Category("1. Пути")]
        [Description("Путь к локальным данным")]
        [Order(3)]
        [TypeConverter(typeof(ValidatePropertyStringCoverConverter))]
        [XmlIgnore]
        public StringCover CoverForPathToLocalData
        {
            get
            {
                // The wrapper is built on first read from the current PathToLocalData, so that
                // getter's fallback applies. After that the same wrapper is returned, and a later
                // write to PathToLocalData alone does not replace it.
                if (ReferenceEquals(null, _coverForPathToLocalData))
                {
                    _coverForPathToLocalData = new StringCover(PathToLocalData);
                }
                return _coverForPathToLocalData;
            }
            set
            {
                _coverForPathToLocalData = value;
                // Writes the wrapped string into the plain property, whose setter raises its own
                // event first. One edit therefore gives two notifications: PathToLocalData, then
                // CoverForPathToLocalData.
                PathToLocalData = value.Object;
                RaisePropertyChangedEvent("CoverForPathToLocalData");
            }
        }
        /// <summary>
        /// Путь к локальным данным
        /// </summary>
        [SDisplayName("Путь к локальным данным")]
        [Description("Путь к локальным данным")]
        [Category("1. Пути")]
        [Order(3)]
        [TypeConverter(typeof(ValidatePropertyStringConverter))]
        [ChooseFolder(Description = "PathToLocalData", Style = PublicFolderBrowserStyles.BrowseForComputer)]
        [Editor(typeof(ChooseFolderEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PathToLocalData
        {
            get
            {
                // An empty or null local path falls back to the shared path, and the fallback is
                // written into the field, so it stays fixed even if the shared path changes later.
                // Example: with both fields null, reading PathToLocalData reads PathToSharedData,
                // which stores "Data", and both fields end up "Data".
                if (string.IsNullOrEmpty(_pathToLocalData))
                {
                    _pathToLocalData = PathToSharedData;
                }
                return _pathToLocalData;
            }
            set
            {
                _pathToLocalData = value;
                RaisePropertyChangedEvent("PathToLocalData");
            }
        }

        /// <summary>
        /// Путь к общим данным
        /// </summary>
        [SDisplayName("Путь к общим данным")]
        [Description("Путь к общим данным")]
        [Category("1. Пути")]
        [Order(4)]
        [TypeConverter(typeof(ValidatePropertyStringCoverConverter))]
        [XmlIgnore]
        public StringCover CoverForPathToSharedData
        {
            get
            {
                // Same lazy wrapper as the local-data cover, built from PathToSharedData and so
                // from its "Data" default when that field is empty.
                if (ReferenceEquals(null, _coverForPathToSharedData))
                {
                    _coverForPathToSharedData = new StringCover(PathToSharedData);
                }
                return _coverForPathToSharedData;
            }
            set
            {
                _coverForPathToSharedData = value;
                PathToSharedData = value.Object;
                RaisePropertyChangedEvent("CoverForPathToSharedData");
            }
        }
        /// <summary>
        /// Путь к общим данным
        /// </summary>
        [SDisplayName("Путь к общим данным")]
        [Description("Путь к общим данным")]
        [Category("1. Пути")]
        [Order(4)]
        [TypeConverter(typeof(ValidatePropertyStringConverter))]
        [ChooseFolder(Description = "PathToSharedData", Style = PublicFolderBrowserStyles.BrowseForComputer)]
        [Editor(typeof(ChooseFolderEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PathToSharedData
        {
            get
            {
                // Null or empty becomes the relative folder name "Data", stored on first read. The
                // constructor never sets this field, so a new instance always starts here unless
                // something assigns it.
                if (string.IsNullOrEmpty(_pathToSharedData))
                {
                    _pathToSharedData = "Data";
                }
                return _pathToSharedData;
            }
            set
            {
                _pathToSharedData = value;
                RaisePropertyChangedEvent("PathToSharedData");
            }
        }
        
        /// <summary>
        /// Путь к телеграммам
        /// </summary>
        [SDisplayName("Путь к телеграммам")]
        [Description("Путь к телеграммам")]
        [Category("1. Пути")]
        [Order(5)]
        [TypeConverter(typeof(ValidatePropertyStringCoverConverter))]
        [XmlIgnore]
        public StringCover CoverForPathToTelegrams
        {
            get
            {
                // Built from PathToTelegrams, whose getter may store "Telegrams" during this first
                // read.
                if (ReferenceEquals(null, _coverForPathToTelegrams))
                {
                    _coverForPathToTelegrams = new StringCover(PathToTelegrams);
                }
                return _coverForPathToTelegrams;
            }
            set
            {
                _coverForPathToTelegrams = value;
                PathToTelegrams = value.Object;
                RaisePropertyChangedEvent("CoverForPathToTelegrams");
            }
        }
        /// <summary>
        /// Путь к телеграммам
        /// </summary>
        [SDisplayName("Путь к телеграммам")]
        [Description("Путь к телеграммам")]
        [Category("1. Пути")]
        [Order(5)]
        [TypeConverter(typeof(ValidatePropertyStringConverter))]
        [ChooseFolder(Description = "PathToTelegrams", Style = PublicFolderBrowserStyles.BrowseForComputer)]
        [Editor(typeof(ChooseFolderEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PathToTelegrams
        {
            get
            {
                // Same lazy-default pattern, using "Telegrams". The value lives in
                // _pathToReceivingTelegrams.
                if (string.IsNullOrEmpty(_pathToReceivingTelegrams))
                {
                    _pathToReceivingTelegrams = "Telegrams";
                }
                return _pathToReceivingTelegrams;
            }
            set
            {
                _pathToReceivingTelegrams = value;
                RaisePropertyChangedEvent("PathToTelegrams");
            }
        }
        /// <summary>
        /// Путь к папке телеграмм для отправки
        /// </summary>
        [SDisplayName("Путь к папке телеграмм для отправки")]
        [Description("Путь к папке телеграмм для отправки")]
        [Category("1. Пути")]
        [Order(6)]
        [TypeConverter(typeof(ValidatePropertyStringCoverConverter))]
        [XmlIgnore]
        public StringCover CoverForPathToSendingTelegrams
        {
            get
            {
                // Built from PathToSendingTelegrams on first read, then reused.
                if (ReferenceEquals(null, _coverForPathToSendingTelegrams))
                {
                    _coverForPathToSendingTelegrams = new StringCover(PathToSendingTelegrams);
                }
                return _coverForPathToSendingTelegrams;
            }
            set
            {
                _coverForPathToSendingTelegrams = value;
                PathToSendingTelegrams = value.Object;
                RaisePropertyChangedEvent("CoverForPathToSendingTelegrams");
            }
        }
        /// <summary>
        /// Путь к папке телеграмм для отправки
        /// </summary>
        [SDisplayName("Путь к папке телеграмм для отправки")]
        [Description("Путь к папке телеграмм для отправки")]
        [Category("1. Пути")]
        [Order(6)]
        [TypeConverter(typeof(ValidatePropertyStringConverter))]
        [ChooseFolder(Description = "PathToSendingTelegrams", Style = PublicFolderBrowserStyles.BrowseForComputer)]
        [Editor(typeof(ChooseFolderEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PathToSendingTelegrams
        {
            get
            {
                // An empty value written here is replaced by "SendingTelegrams" on the next read,
                // and the replacement is kept in the field.
                if (string.IsNullOrEmpty(_pathToSendingTelegrams))
                {
                    _pathToSendingTelegrams = "SendingTelegrams";
                }
                return _pathToSendingTelegrams;
            }
            set
            {
                _pathToSendingTelegrams = value;
                RaisePropertyChangedEvent("PathToSendingTelegrams");
            }
        }
        /// <summary>
        /// Путь к файлам географии
        /// </summary>
        [SDisplayName("Путь к файлам географии")]
        [Description("Путь к файлам географии")]
        [Category("1. Пути")]
        [Order(7)]
        [TypeConverter(typeof(ValidatePropertyStringCoverConverter))]
        [XmlIgnore]
        public StringCover CoverForPathToGis
        {
            get
            {
                // Built from PathToGis, which is normally the absolute path set by the
                // constructor.
                if (ReferenceEquals(null, _coverForPathToGis))
                {
                    _coverForPathToGis = new StringCover(PathToGis);
                }
                return _coverForPathToGis;
            }
            set
            {
                _coverForPathToGis = value;
                PathToGis = value.Object;
                RaisePropertyChangedEvent("CoverForPathToGis");
            }
        }
        /// <summary>
        /// Путь к файлам географии
        /// </summary>
        [SDisplayName("Путь к файлам географии")]
        [Description("Путь к файлам географии")]
        [Category("1. Пути")]
        [Order(7)]
        [TypeConverter(typeof(ValidatePropertyStringConverter))]
        [ChooseFolder(Description = "PathToGis", Style = PublicFolderBrowserStyles.BrowseForComputer)]
        [Editor(typeof(ChooseFolderEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PathToGis
        {
            get
            {
                // Reached only when the field is null or empty. After construction that takes an
                // empty write, or a copy from a source holding such a value. The relative "Gis" is
                // then stored.
                if (string.IsNullOrEmpty(_pathToGis))
                {
                    _pathToGis = "Gis";
                }
                return _pathToGis;
            }
            set
            {
                _pathToGis = value;
                RaisePropertyChangedEvent("PathToGis");
            }
        }
        /// <summary>
        /// Путь к архивам
        /// </summary>
        [SDisplayName("Путь к архивам")]
        [Description("Путь к архивам")]
        [Category("1. Пути")]
        [Order(8)]
        [TypeConverter(typeof(ValidatePropertyStringCoverConverter))]
        [XmlIgnore]
        public StringCover CoverForPathToLogs
        {
            get
            {
                // Built from PathToLogs, which is normally the absolute path set by the
                // constructor.
                if (ReferenceEquals(null, _coverForPathToLogs))
                {
                    _coverForPathToLogs = new StringCover(PathToLogs);
                }
                return _coverForPathToLogs;
            }
            set
            {
                _coverForPathToLogs = value;
                PathToLogs = value.Object;
                RaisePropertyChangedEvent("CoverForPathToLogs");
            }
        }
        /// <summary>
        /// Путь к архивам
        /// </summary>
        [SDisplayName("Путь к архивам")]
        [Description("Путь к архивам")]
        [Category("1. Пути")]
        [Order(8)]
        [TypeConverter(typeof(ValidatePropertyStringConverter))]
        [ChooseFolder(Description = "PathToLogs", Style = PublicFolderBrowserStyles.BrowseForComputer)]
        [Editor(typeof(ChooseFolderEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PathToLogs
        {
            get
            {
                // As with GIS, this fallback to the relative "Logs" applies only once the
                // constructor's absolute path has been cleared or copied over with an empty value.
                if (string.IsNullOrEmpty(_pathToLogs))
                {
                    _pathToLogs = "Logs";
                }
                return _pathToLogs;
            }
            set
            {
                _pathToLogs = value;
                RaisePropertyChangedEvent("PathToLogs");
            }
        }

        /// <summary>
        /// Путь к хранилищу прикрепленных файлов
        /// </summary>
        [SDisplayName("Путь к хранилищу прикрепленных файлов")]
        [Description("Путь к хранилищу прикрепленных файлов")]
        [Category("1. Пути")]
        [Order(9)]
        [TypeConverter(typeof(ValidatePropertyStringCoverConverter))]
        [XmlIgnore]
        public StringCover CoverForPathToFilesStorage
        {
            get
            {
                // Built from PathToFilesStorage on first read, then reused.
                if (ReferenceEquals(null, _coverForPathToFilesStorage))
                {
                    _coverForPathToFilesStorage = new StringCover(PathToFilesStorage);
                }
                return _coverForPathToFilesStorage;
            }
            set
            {
                _coverForPathToFilesStorage = value;
                PathToFilesStorage = value.Object;
                RaisePropertyChangedEvent("CoverPathToFilesStorage");
            }
        }
        /// <summary>
        /// Путь к хранилищу прикрепленных файлов
        /// </summary>
        [SDisplayName("Путь к хранилищу прикрепленных файлов")]
        [Description("Путь к хранилищу прикрепленных файлов")]
        [Category("1. Пути")]
        [Order(9)]
        [TypeConverter(typeof(ValidatePropertyStringConverter))]
        [ChooseFolder(Description = "PathToFilesStorage", Style = PublicFolderBrowserStyles.BrowseForComputer)]
        [Editor(typeof(ChooseFolderEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PathToFilesStorage
        {
            get
            {
                // Defaults to "FilesStorage", stored on first read like the other paths. The
                // constructor does not set this field.
                if(string.IsNullOrEmpty(_pathToFilesStorage))
                {
                    _pathToFilesStorage = "FilesStorage";
                }
                return _pathToFilesStorage;
            }
            set
            {
                _pathToFilesStorage = value;
                RaisePropertyChangedEvent("PathToFilesStorage");
            }
        }

        /// <summary>
        /// Строка связи с базой данных
        /// </summary>
        [SDisplayName("Строка связи с базой данных")]
        [Description("Строка связи с базой данных")]
        [Category("2. База данных")]
        [Order(10)]
        [TypeConverter(typeof(ValidatePropertyStringConverter))]
        public string ConnectionString
        {
            get
            {
                // Starts empty. ValidateProperty rejects a blank proposed value, but the setter
                // itself stores whatever it is given.
                return _connectionString;
            }
            set
            {
                _connectionString = value;
                RaisePropertyChangedEvent("ConnectionString");
            }
        }
        /// <summary>
        /// Префикс двухбуквенных кодов точек
        /// </summary>
        [SDisplayName("Префикс двухбуквенных кодов точек")]
        [Description("Префикс двухбуквенных кодов точек")]
        [Category("3. Телеграммы")]
        [Order(11)]
        [Browsable(false)]
        public string TwoLetterCodePrefix
        {
            get
            {
                return _twoLetterCodePrefix;
            }
            set
            {
                _twoLetterCodePrefix = value;
                RaisePropertyChangedEvent("TwoLetterCodePrefix");
            }
        }
        /// <summary>
        /// Автоматическая обработка телеграмм при запуске
        /// </summary>
        [SDisplayName("Автоматическая обработка телеграмм при запуске")]
        [Description("Автоматическая обработка телеграмм при запуске")]
        [Category("3. Телеграммы")]
        [Order(12)]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [BooleanType(True = "Разрешить", False = "Запретить")]
        [Browsable(false)]
        public bool AllowTelegramsAutoProcessing
        {
            get
            {
                return _allowTelegramsAutoProcessing;
            }
            set
            {
                _allowTelegramsAutoProcessing = value;
                RaisePropertyChangedEvent("AllowTelegramsAutoProcessing");
            }
        }
        /// <summary>
        /// Время смены суток
        /// </summary>
        [SDisplayName("Время смены суток")]
        [Description("Время смены суток")]
        [Category("3. Телеграммы")]
        [Order(13)]
        public TimeSpan TimeOfDateChanging
        {
            get
            {
                // Starts at TimeSpan.Zero. It is listed by GetProperties, but ValidateProperty has
                // no rule for it, so any TimeSpan passes there.
                return _timeOfDateChanging;
            }
            set
            {
                _timeOfDateChanging = value;
                RaisePropertyChangedEvent("TimeOfDateChanging");
            }
        }
        /// <summary>
        /// Код района ответственности
        /// </summary>
        [SDisplayName("Код района ответственности")]
        [Description("Код района ответственности")]
        [Category("4. АФТН")]
        [Order(15)]
        [Browsable(false)]
        public string ControlArea
        {
            get
            {
                // The control area, view area and map centre are hidden from the grid and absent
                // from GetProperties. They are still serialized and copied by the copy
                // constructor.
                return _controlArea;
            }
            set
            {
                _controlArea = value;
                RaisePropertyChangedEvent("ControlArea");
            }
        }
        /// <summary>
        /// Видимая область
        /// </summary>
        [SDisplayName("Видимая область")]
        [Description("Видимая область")]
        [Category("4. АФТН")]
        [Order(15)]
        [Browsable(false)]
        public string ViewArea
        {
            get
            {
                return _viewArea;
            }
            set
            {
                _viewArea = value;
                RaisePropertyChangedEvent("ViewArea");
            }
        }
        /// <summary>
        /// Центр карты
        /// </summary>
        [SDisplayName("Центр карты")]
        [Description("Центр карты")]
        [Category("4. АФТН")]
        [Order(15)]
        [Browsable(false)]
        public string MapCenterPoint
        {
            get
            {
                return _mapCenterPoint;
            }
            set
            {
                _mapCenterPoint = value;
                RaisePropertyChangedEvent("MapCenterPoint");
            }
        }

        /// <summary>
        /// Локальный адрес АФТН
        /// </summary>
        [SDisplayName("Локальный адрес АФТН")]
        [Description("Локальный адрес АФТН")]
        [Category("4. АФТН")]
        [Order(25)]
        public string AftnAddress
        {
            get
            {
                // Not among the names GetProperties returns, although it is browsable, serialized
                // and copied.
                return _aftnAddress;
            }
            set
            {
                _aftnAddress = value;
                RaisePropertyChangedEvent("AftnAddress");
            }
        }

        /// <summary>
        /// Список адресатов назначения АФТН по умолчанию
        /// </summary>
        [SDisplayName("Список адресатов назначения АФТН по умолчанию")]
        [Description("Список адресатов назначения АФТН по умолчанию")]
        [Category("4. АФТН")]
        [Order(32)]
        public string DefaultAftnMailingList
        {
            get
            {
                return _defaultAftnMailingList;
            }
            set
            {
                _defaultAftnMailingList = value;
                RaisePropertyChangedEvent("DefaultAftnMailingList");
            }
        }
        /// <summary>
        /// Положение пеленгатора - широта
        /// </summary>
        [SDisplayName("Положение пеленгатора - широта")]
        [Description("Положение пеленгатора - широта")]
        [Category("5. Пеленгатор")]
        [Order(33)]
        public double PelengatorLocationLatitude
        {
            // No range check exists anywhere in this class; any double is stored.
            get { return _pelengatorLocationLatitude; }
            set
            {
                _pelengatorLocationLatitude = value;
                RaisePropertyChangedEvent("PelengatorLocationLatitude");
            }
        }
        /// <summary>
        /// Положение пеленгатора - долгота
        /// </summary>
        [SDisplayName("Положение пеленгатора - долгота")]
        [Description("Положение пеленгатора - долгота")]
        [Category("5. Пеленгатор")]
        [Order(34)]
        public double PelengatorLocationLongitude
        {
            get
            {
                return _pelengatorLocationLongitude;
            }
            set
            {
                _pelengatorLocationLongitude = value;
                RaisePropertyChangedEvent("PelengatorLocationLongitude");
            }
        }
        /// <summary>
        /// Точность пеленгатора, градусов
        /// </summary>
        [SDisplayName("Точность пеленгатора, градусов")]
        [Description("Точность пеленгатора, градусов")]
        [Category("5. Пеленгатор")]
        [Order(35)]
        public double PelengatorPrecision
        {
            get
            {
                return _pelengatorPrecision;
            }
            set
            {
                _pelengatorPrecision = value;
                RaisePropertyChangedEvent("PelengatorPrecision");
            }
        }
        /// <summary>
        /// Прослушиваемый канал
        /// </summary>
        [SDisplayName("Прослушиваемый канал")]
        [Description("Прослушиваемый канал")]
        [Category("5. Пеленгатор")]
        [Order(36)]
        [Editor(typeof(NotShownEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(ListOfIntsToStringConverter))]
        public List<int> PelengatorListeningChannel
        {
            get
            {
                // Returns the live list, so callers can change it in place without going through
                // the setter and without a change event.
                return _pelengatorListeningChannel;
            }
            set
            {
                // The list is stored as given, with no comparison, so the event fires even when
                // the same instance is assigned again.
                _pelengatorListeningChannel = value;
                RaisePropertyChangedEvent("PelengatorListeningChannel");
            }
        }
        /// <summary>
        /// Параметры подключения пеленгатора: порт
        /// </summary>
        [SDisplayName("Параметры подключения: порт")]
        [Description("Параметры подключения пеленгатора: порт")]
        [Category("5. Пеленгатор")]
        [Order(37)]
        [TypeConverter(typeof(ValidatePropertyInt32Converter))]
        public int PelengatorPort
        {
            get
            {
                // No range check in ValidateProperty; any int is stored.
                return _pelengatorPort;
            }
            set
            {
                _pelengatorPort = value;
                RaisePropertyChangedEvent("PelengatorPort");
            }
        }
        /// <summary>
        /// Параметры подключения пеленгатора: адрес
        /// </summary>
        [SDisplayName("Параметры подключения: адрес")]
        [Description("Параметры подключения пеленгатора: адрес")]
        [Category("5. Пеленгатор")]
        [Order(38)]
        public string PelengatorAddress
        {
            get
            {
                return _pelengatorAddress;
            }
            set
            {
                _pelengatorAddress = value;
                RaisePropertyChangedEvent("PelengatorAddress");
            }
        }
        /// <summary>
        /// Настройки POP3
        /// </summary>
        [SDisplayName("Настройки POP3")]
        [Description("Настройки POP3")]
        [Category("6. Электронная почта")]
        [Order(38)]
        public MailSettings PopSettings
        {
            get
            {
                return _popSettings;
            }
            set
            {
                // The value is stored and announced only when it differs under !=. Assigning the
                // same instance again raises no event.
                if (_popSettings != value)
                {
                    _popSettings = value;
                    RaisePropertyChangedEvent("PopSettings");
                }
            }
        }
        /// <summary>
        /// Настройки SMTP
        /// </summary>
        [SDisplayName("Настройки SMTP")]
        [Description("Настройки SMTP")]
        [Category("6. Электронная почта")]
        [Order(39)]
        public MailSettings SmtpSettings
        {
            get
            {
                return _smtpSettings;
            }
            set
            {
                if (_smtpSettings != value)
                {
                    _smtpSettings = value;
                    RaisePropertyChangedEvent("SmtpSettings");
                }
            }
        }

        /// <summary>
        /// Значения масштаба, доступные на карте
        /// </summary>
        [SDisplayName("Шаги масштабирования карты")]
        [Description("Значения масштаба, доступные на карте")]
        [Category("7. Карта")]
        [Order(40)]
        [Editor(typeof(NotShownEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(ListOfDoublesToStringConverter))]
        public List<double> ChartZoomValues
        {
            get
            {
                return _chartZoomValues;
            }
            set
            {
                // List<double> does not overload !=, so this is a reference check. Reassigning the
                // same list after changing it raises no event, while an equal but distinct list
                // does.
                if (_chartZoomValues != value)
                {
                    _chartZoomValues = value;
                    RaisePropertyChangedEvent("ChartZoomValues");
                }
            }
        }
        /// <summary>
        /// Время начала работы
        /// </summary>
        [SDisplayName("Время начала работы")]
        [Description("Время начала работы")]
        [Category("8. Разное")]
        [Order(41)]
        [Browsable(false)]
        public string StartTime
        {
            // The getter writes the "dd.MM.yy HH:mm" pattern the setter reads; an unset start time as empty, which the
            // setter leaves unset.
            get { return _startTime == DateTime.MinValue ? string.Empty : _startTime.ToString("dd.MM.yy HH:mm"); }
            set
            {
                // Only the exact empty string is skipped. Null passes this test and fails at
                // value.ToString() below, and the catch handles it, so the start time stays as it
                // was.
                if (value != string.Empty)
                {
                    try
                    {
                        // The provider is null, so the current culture applies. AssumeUniversal
                        // reads the text as UTC, and ToUniversalTime converts the result back to
                        // UTC, so an input of 14:30 is stored as 14:30 UTC and the getter prints
                        // it unchanged. Text that does not match dd.MM.yy HH:mm throws
                        // FormatException.
                        _startTime = DateTime.ParseExact(value.ToString(), "dd.MM.yy HH:mm", null, DateTimeStyles.AssumeUniversal).ToUniversalTime();
                        RaisePropertyChangedEvent("StartTime");
                    }
                    catch (Exception ex)
                    {
                        // A failure is logged and swallowed. No event is raised, and the previous
                        // value stays.
                        Utils.Log.Add(ex);
                    }
                }
            }
        }
        /// <summary>
        /// Часовой пояс
        /// </summary>
        [SDisplayName("Часовой пояс")]
        [Description("Часовой пояс")]
        [Category("8. Разное")]
        [Order(41)]
        [Browsable(true)]
        public int TimeZone
        {
            get { return _timeZone; }
            // This setter stores any int and raises no change event.
            set { _timeZone = value; }
        }
        /// <summary>
        /// Магнитное склонение района
        /// </summary>
        [SDisplayName("Магнитное склонение")]
        [Description("Магнитное склонение района")]
        [Category("8. Разное")]
        [Order(43)]
        public double DefaultMagneticDeclination
        {
            // Offered by GetProperties only when RunSettings.Settings.IsGC is false.
            get { return _defaultMagneticDeclination; }
            set
            {
                _defaultMagneticDeclination = value;
                RaisePropertyChangedEvent("DefaultMagneticDeclination");
            }
        }

        /// <summary>
        /// Максимальная скорость для ВС в заявках, после которой телеграммы игнорируются.
        /// </summary>
        [SDisplayName("Максимальная скорость, км/ч")]
        [Description("Максимальная скорость для ВС в заявках, после которой телеграммы игнорируются.")]
        [Category("8. Разное")]
        [Order(48)]
        [TypeConverter(typeof(ValidatePropertyDoubleConverter))]
        public double MaximumSpeed
        {
            // ValidateProperty limits proposals to 200 to 5000 inclusive; the setter itself stores
            // any value.
            get { return _maximumSpeed; }
            set
            {
                _maximumSpeed = value;
                RaisePropertyChangedEvent("MaximumSpeed");
            }
        }
        /// <summary>
        /// Максимальная высота для ВС в заявках, после которой телеграммы игнорируются.
        /// </summary>
        [SDisplayName("Максимальная высота, м")]
        [Description("Максимальная высота для ВС в заявках, после которой телеграммы игнорируются.")]
        [Category("8. Разное")]
        [Order(49)]
        [TypeConverter(typeof(ValidatePropertyDoubleConverter))]
        public double MaximumAltitude
        {
            // ValidateProperty limits proposals to 1000 to 100000 inclusive; the setter itself
            // stores any value.
            get { return _maximumAltitude; }
            set
            {
                _maximumAltitude = value;
                RaisePropertyChangedEvent("MaximumAltitude");
            }
        }

        /// <summary>
        /// Шаблон АФТН-адреса метео-службы
        /// </summary>
        [SDisplayName("Шаблон АФТН-адреса метео-службы")]
        [Description("Шаблон АФТН-адреса метео-службы")]
        [Category("4. АФТН")]
        [Order(50)]
        [TypeConverter(typeof(ValidatePropertyStringConverter))]
        public string AftnMeteoAddressPattern
        {
            // ValidateProperty rejects only null, empty or whitespace text here.
            get { return _aftnMeteoAddressPattern; }
            set
            {
                _aftnMeteoAddressPattern = value;
                RaisePropertyChangedEvent("AftnMeteoAddressPattern");
            }
        }

        /// <summary>
        /// Максимальное колличество бэкапов
        /// </summary>
        [SDisplayName("Максимальное кол-во бэкапов")]
        [Description("Максимальное колличество бэкапов")]
        [Category("8. Разное")]
        [Order(51)]
        [TypeConverter(typeof(ValidatePropertyStringConverter))]
        public int MaxBackupCount
        {
            // Every assignment raises the event, even an unchanged value.
            get { return _maxBackupCount; }
            set
            {
                _maxBackupCount = value;
                RaisePropertyChangedEvent("MaxBackupCount");
            }
        }

        /// <summary>
        /// Адрес ЗЦ
        /// </summary>
        [SDisplayName("Адрес ЗЦ")]
        [Description("Адрес ЗЦ")]
        [Category("4. АФТН")]
        [Order(52)]
        [TypeConverter(typeof(ValidatePropertyStringConverter))]
        public string ZCAddress
        {
            // Listed by GetProperties, but ValidateProperty has no rule for it.
            get { return _zcAddress; }
            set
            {
                _zcAddress = value;
                RaisePropertyChangedEvent("ZCAddress");
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public BaseApplicationSettings()
        {
            // ApplicationData is the current user's roaming application-data folder. The three
            // paths below are absolute under it, while the remaining paths stay null and later
            // resolve to relative names.
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            _pathToLocalData = Path.Combine(appData, "Data");
            _pathToGis = Path.Combine(appData, "Gis");
            _pathToLogs = Path.Combine(appData, "Logs");
            // Only the Data and Logs folders are created; the Gis folder is not. CreateDirectory
            // does nothing for an existing folder, but it throws on I/O or permission errors,
            // which makes construction fail.
            Directory.CreateDirectory(_pathToLocalData);
            Directory.CreateDirectory(_pathToLogs);
        }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        /// <param name="other">Объект, который копируется</param>
        public BaseApplicationSettings(BaseApplicationSettings other)
            : base(other)
        {
            // Locals are reset to the application-data defaults first, but the three paths are
            // overwritten again from the source just below, so only fields the source leaves unset
            // fall back here.
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            _pathToLocalData = Path.Combine(appData, "Data");
            _pathToGis = Path.Combine(appData, "Gis");
            _pathToLogs = Path.Combine(appData, "Logs");

            // WorkplaceType goes through its setter, raising a change event on the new object.
            // Every value below is written straight to its field, with no events.
            WorkplaceType = other._workplaceType;
            _controlArea = other._controlArea;
            // Raw fields are copied rather than getter results. A null path in the source
            // therefore replaces the application-data path set above, and the copy's getter later
            // supplies the relative default. No directories are created for a copy.
            _pathToLocalData = other._pathToLocalData;
            _pathToSharedData = other._pathToSharedData;
            _pathToGis = other._pathToGis;
            _pathToLogs = other._pathToLogs;
            _pathToReceivingTelegrams = other._pathToReceivingTelegrams;
            _pathToSendingTelegrams = other._pathToSendingTelegrams;
            _startTime = other._startTime;
            _twoLetterCodePrefix = other._twoLetterCodePrefix;
            _allowTelegramsAutoProcessing = other._allowTelegramsAutoProcessing;
            _timeOfDateChanging = other._timeOfDateChanging;
            _aftnAddress = other._aftnAddress;
            _pathToFilesStorage = other._pathToFilesStorage;
            _defaultAftnMailingList = other._defaultAftnMailingList;
            // Longitude and latitude are copied together so the direction-finder position stays
            // consistent.
            _pelengatorLocationLongitude = other._pelengatorLocationLongitude;
            _pelengatorLocationLatitude = other._pelengatorLocationLatitude;
            _pelengatorPrecision = other._pelengatorPrecision;
            _maxBackupCount = other._maxBackupCount;
            _timeZone = other._timeZone;
            _viewArea = other._viewArea;
            _mapCenterPoint = other._mapCenterPoint;
            _connectionString = other._connectionString;
            _zcAddress = other._zcAddress;
            // The mail settings and the lists are shared with the source, not duplicated.
            _popSettings = other._popSettings;
            _smtpSettings = other._smtpSettings;
            _pelengatorListeningChannel = other._pelengatorListeningChannel;
            _pelengatorPort = other._pelengatorPort;
            _pelengatorAddress = other._pelengatorAddress;
            _chartZoomValues = other._chartZoomValues;
            _maximumSpeed = other._maximumSpeed;
            _maximumAltitude = other._maximumAltitude;
            _defaultMagneticDeclination = other._defaultMagneticDeclination;
            _aftnMeteoAddressPattern = other._aftnMeteoAddressPattern;
            // UserSettings is shared by reference. It is XML-ignored, so XmlSerializer never
            // supplies it.
            UserSettings = other.UserSettings;
        }

        /// <summary>
        /// Возвращает время начала рабты
        /// </summary>
        /// <returns>Возвращает время начала рабты</returns>
        public DateTime GetStartTime()
        {
            // Returns the raw DateTime: UTC when set through StartTime, or DateTime.MinValue when
            // unset. The formatted string comes only from StartTime.
            return _startTime;
        }

        /// <summary>
        /// Получить список свойств
        /// </summary>
        /// <returns>Список названий свойств</returns>
        public override List<string> GetProperties()
        {
            // The base list serves only as the container. It is cleared, and the names below
            // replace whatever the base put in it.
            var result = base.GetProperties();
            result.Clear();
            // Paths are offered through their Cover wrappers, not the plain string properties. The
            // names are returned in the order they are added here.
            result.Add("CoverForPathToLocalData");
            result.Add("CoverForPathToTelegrams");
            result.Add("CoverForPathToSendingTelegrams");
            result.Add("CoverForPathToGis");
            result.Add("CoverForPathToLogs");
            result.Add("CoverForPathToFilesStorage");
            result.Add("ConnectionString");
            result.Add("TimeOfDateChanging");
            result.Add("DefaultAftnMailingList");
            result.Add("ZCAddress");
            result.Add("PelengatorLocationLatitude");
            result.Add("PelengatorLocationLongitude");
            result.Add("PelengatorPrecision");
            result.Add("PelengatorListeningChannel");
            result.Add("PelengatorAddress");
            result.Add("PelengatorPort");
            result.Add("PopSettings");
            result.Add("SmtpSettings");
            result.Add("ChartZoomValues");
            result.Add("TimeZone");
            // This single condition makes the result 25 names when IsGC is false and 24 otherwise.
            if (!RunSettings.Settings.IsGC)
            {
                result.Add("DefaultMagneticDeclination");
            }
            result.Add("MaximumSpeed");
            result.Add("MaximumAltitude");
            result.Add("AftnMeteoAddressPattern");
            result.Add("MaxBackupCount");
            return result;
        }

        /// <summary>
        /// Валидация изменения свойства
        /// </summary>
        /// <param name="propertyName">Свойство, которое проверяется</param>
        /// <param name="newValue">Значение свойства</param>
        /// <returns>Если валидация успешна, то true</returns>
        public ValidateResult ValidateProperty(string propertyName, object newValue)
        {
            // The result starts as success. Each test below matches a distinct name, so at most
            // one branch changes the result, and an unlisted name returns success.
            var result = new ValidateResult(true);
            if (propertyName == "CoverForPathToLocalData")
            {
                // The cover branches cast directly. A value of another type throws
                // InvalidCastException, and null throws NullReferenceException on .Object, instead
                // of giving a failed result. A path of spaces fails as well as an empty one.
                var value = ((StringCover)newValue).Object;
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    result = new ValidateResult(false, "Путь к локальным данным не может быть пустым");
                }
            }
            if (propertyName == "CoverForPathToSharedData")
            {
                var value = ((StringCover)newValue).Object;
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    result = new ValidateResult(false, "Путь к общим данным не может быть пустым");
                }
            }
            if (propertyName == "CoverForPathToTelegrams")
            {
                var value = ((StringCover)newValue).Object;
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    result = new ValidateResult(false, "Путь к телеграммам не может быть пустым");
                }
            }
            if (propertyName == "CoverForPathToGis")
            {
                var value = ((StringCover)newValue).Object;
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    result = new ValidateResult(false, "Путь к файлам географии не может быть пустым");
                }
            }
            if (propertyName == "CoverForPathToLogs")
            {
                var value = ((StringCover)newValue).Object;
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    result = new ValidateResult(false, "Путь к лог-файлам не может быть пустым");
                }
            }
            if (propertyName == "CoverForPathToFilesStorage")
            {
                var value = ((StringCover)newValue).Object;
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    result = new ValidateResult(false, "Путь к папке хранения связанных файлов не может быть пустым");
                }
            }
            if (propertyName == "PathToLocalData")
            {
                // The string branches use as, so a value that is not a string becomes null and
                // fails as an empty path rather than throwing.
                var value = newValue as string;
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    result = new ValidateResult(false, "Путь к локальным данным не может быть пустым");
                }
            }
            if (propertyName == "PathToSharedData")
            {
                var value = newValue as string;
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    result = new ValidateResult(false, "Путь к общим данным не может быть пустым");
                }
            }
            if (propertyName == "PathToTelegrams")
            {
                var value = newValue as string;
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    result = new ValidateResult(false, "Путь к телеграммам не может быть пустым");
                }
            }
            if (propertyName == "PathToGis")
            {
                var value = newValue as string;
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    result = new ValidateResult(false, "Путь к файлам географии не может быть пустым");
                }
            }
            if (propertyName == "PathToLogs")
            {
                var value = newValue as string;
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    result = new ValidateResult(false, "Путь к лог-файлам не может быть пустым");
                }
            }
            if (propertyName == "PathToFilesStorage")
            {
                var value = newValue as string;
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    result = new ValidateResult(false, "Путь к папке хранения связанных файлов не может быть пустым");
                }
            }
            if (propertyName == "ConnectionString")
            {
                var value = newValue as string;
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    result = new ValidateResult(false, "Строка соединения с базой данных не может быть пустой");
                }
            }
            if (propertyName == "PelengatorListeningChannel")
            {
                // The cast requires a List<int>, and a null list throws in the foreach. An empty
                // list passes. Example: [1, 9, -1] stops at 9 with the 0-to-8 message, and -1 is
                // never checked.
                var values = (List<int>)newValue;
                foreach (int value in values)
                {
                    if (value < 0 || value > 8)
                    {
                        result = new ValidateResult(false, "Номера каналов должны быть в пределах от 0 до 8 включительно");
                        break;
                    }
                }
            }
            if (propertyName == "ChartZoomValues")
            {
                var values = (List<double>)newValue;
                // An empty list fails at once. Otherwise the checks run in order, and result.Ok
                // stops the later checks after the first failure.
                if (values.Count == 0)
                {
                    result = new ValidateResult(false, "Должно быть хотя бы одно значение");
                }
                else
                {
                    if (result.Ok)
                    {
                        // A negative value is also below 0.2, so this earlier test decides the
                        // message. [0.5, -1] gets the negative-value message, and [0.1, 1] gets
                        // the 0.2 message.
                        if (values.FindIndex(d => d < 0) >= 0)
                        {
                            result = new ValidateResult(false, "Значения не могут быть отрицательными");
                        }
                    }
                    if (result.Ok)
                    {
                        if (values.FindIndex(d => d < 0.2) >= 0)
                        {
                            result = new ValidateResult(false, "Значения не могут быть меньше 0,2");
                        }
                    }
                    if (result.Ok)
                    {
                        // Success still carries a message that new zoom steps apply after a
                        // restart, for a list such as [0.5, 1, 2].
                        result = new ValidateResult(true, "Новые значения Zoom-а будут применены после перезапуска программы");
                    }
                }
            }
            if (propertyName == "MaximumSpeed")
            {
                // Unboxing needs a boxed double, so a boxed int or null throws. The bounds are
                // inclusive: 200 and 5000 pass, while 199.9 and 5000.1 fail.
                var value = (double)newValue;
                if (value < 200 || value > 5000)
                {
                    result = new ValidateResult(false, "Максимальная скорость должна быть в пределах от 200 до 5 000 включительно");
                }
            }
            if (propertyName == "MaximumAltitude")
            {
                // The same inclusive check: 1000 and 100000 pass, while 999 fails with the range
                // message.
                var value = (double)newValue;
                if (value < 1000 || value > 100000)
                {
                    result = new ValidateResult(false, "Максимальная высота должна быть в пределах от 1000 до 100 000 включительно");
                }
            }
            if (propertyName == "AftnMeteoAddressPattern")
            {
                var value = newValue as string;
                // Only null, empty or whitespace text fails. Any other string passes, whatever its
                // length or letters.
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    result = new ValidateResult(false, "Шаблон должен состоять из четырех букв");
                }
            }
            // Returns the result set by the matching branch, or the initial success when no branch
            // matched or the checks passed.
            return result;
        }
    }
}

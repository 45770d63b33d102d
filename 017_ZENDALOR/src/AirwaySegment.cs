/*
 * Models one leg of an airway between two coordinates as an editable element that raises change
 * notifications. It carries a width, a direction, allowed level ranges, four track angles,
 * separation intervals, flags, route ids and a working-time mode. Setters store a value only when
 * it differs from the current one and then notify through an override that also calls
 * Utils.SetCheck with "Map". Length and the angles are computed lazily from Begin and End while
 * their stored value is zero, and the result is cached. Binary serialization pairs short keys
 * written by GetObjectData with the special constructor. XML swaps Begin and End for object
 * references: PrepareToXmlSerialization builds them, RestoreAfterXmlSerialization drops them, and
 * RestoreAfterXmlDeserialization resolves them back against a Map.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Xml.Serialization;
using BaseCommonLibrary;
using Coordinates;

namespace ZENDALOR
{
    /// <summary>
    /// Ломаная линия трассы.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(MapPoint))]
    [TypeConverter(typeof(ExpandConverter))]
    public class AirwaySegment : AirspaceElement, ISelectProperties, IEquatable<AirwaySegment>
    {
        /// <summary>
        /// Tolerance added to Length in HitTest, in the same units as Length (kilometres per its
        /// description). The field is static and writable, so changing it affects every segment at
        /// once.
        /// </summary>
        public static double HitTestPrecision = 0.5;
        /// <summary>
        /// Arc description of the segment; within this class these auto-properties are only read
        /// and written by the copy constructor, which carries them over as they are.
        /// </summary>
        public bool IsArc { get; set; }
        public Coordinate Center { get; set; }
        public double Radius { get; set; }
        public double AlphaFrom { get; set; }
        public double AlphaTo { get; set; }
        #region Поля
        /// <summary>
        /// Owning airway, held as a reference. The three-argument constructor and SetAirway with
        /// raisePropertyChangedEvent set to false store it without any notification.
        /// </summary>
        protected Airway _airway;
        protected Coordinate _begin;
        protected Coordinate _end;

        protected int _segmentNo;
        /// <summary>
        /// Cached length. Zero means "not computed yet", and the Length getter fills it in on the
        /// next read.
        /// </summary>
        protected double _length;

        protected double _width;                    // ширина трассы             
        protected PartDirection _direction;       // "направление не задано"
        protected bool _special;                  // "исключение не задано"
        protected AltitudeUnit _altitudeUnit;     // "единицы измерения высоты не задано"
        /// <summary>
        /// Starts as an empty list so a freshly built segment can be copied, searched with
        /// GetMathingLevels and printed with GetLevelsString without a null check. The
        /// deserialization constructor replaces it with the stored list.
        /// </summary>
        protected List<LevelRange> _levels = new List<LevelRange>();         // "разрешенные РП не определены"

        /// <summary>
        /// The four angle fields use exactly 0.0 as "not computed": their getters recompute from
        /// Begin and End whenever the stored value is zero, so a genuine angle of 0 is recalculated
        /// on every read.
        /// </summary>
        protected double _directMagneticAzimuth;      // начальный путевой угол исходный (0,360] .
        protected double _returnMagneticAzimuth;      // путевой угол обратный. [0,360)
        protected double _directTrueAzimuth;      // истинный путевой угол исходный (0,360].
        protected double _returnTrueAzimuth;      // истинный путевой угол обратный. [0,360).

        protected TimeSpan _timeInterval; //    "временной инктервал не определен": время в минутах .
        /// <summary>
        /// Has no access modifier, so it is private. Change it through WorkingTimeRange, which
        /// keeps the inner-object registration in step with the current instance.
        /// </summary>
        TimeRange _workingTimeRange; //    "режим работы не определен" :

        protected TimeSpan _timeIntervalCross;        //    "интервал при пересечении не определен
        protected bool _isCNS;                      //    "не задан"
        protected bool _isGap;                      //    "не задан"
        protected bool _isLevelCISICAO;             //    "не задан"
        protected decimal _sidId;            //    "не задано"
        protected decimal _starId            ;    //    "не задано"

        /// <summary>
        /// Both reference fields are excluded from binary serialization; they only hold values
        /// between the XML preparation and restore calls below.
        /// </summary>
        [NonSerialized]
        ObjectReference<Coordinate> _beginObjRef;
        [NonSerialized]
        ObjectReference<Coordinate> _endObjRef;
        #endregion
        #region Методы
        /// <summary>
        /// Every setter in this class passes through here, so each property change first calls
        /// Utils.SetCheck with "Map" and only then lets the base class notify listeners.
        /// </summary>
        protected override void RaisePropertyChangedEvent(string propertyName)
        {
            Utils.SetCheck("Map");
            base.RaisePropertyChangedEvent(propertyName);
        }
        /// <summary>
        /// The general change notification follows the same order as the per-property one:
        /// Utils.SetCheck with "Map" first, then the base event.
        /// </summary>
        protected override void RaiseChangedEvent()
        {
            Utils.SetCheck("Map");
            base.RaiseChangedEvent();
        }
        #endregion
        #region Конструкторы
        public AirwaySegment()
        {
        }
        /// <summary>
        /// Copies the other segment field by field after the base copy. Reference-typed fields such
        /// as the airway, endpoints and working mode are assigned directly, so both segments point
        /// at the same instances.
        /// </summary>
        public AirwaySegment(AirwaySegment other) :
            base(other)
        {
            _workingTimeRange = other._workingTimeRange;
            _airway = other._airway;
            _begin = other._begin;
            _end = other._end;
            _segmentNo = other._segmentNo;
            _width = other._width;
            _direction = other._direction;
            _special = other._special;
            _altitudeUnit = other._altitudeUnit;
            _directMagneticAzimuth = other._directMagneticAzimuth;
            _returnMagneticAzimuth = other._returnMagneticAzimuth;
            _directTrueAzimuth = other._directTrueAzimuth;
            _returnTrueAzimuth = other._returnTrueAzimuth;
            _timeInterval = other._timeInterval;
            _timeIntervalCross = other._timeIntervalCross;
            _isCNS = other._isCNS;
            _isGap = other._isGap;
            _isLevelCISICAO = other._isLevelCISICAO;
            _sidId = other._sidId;
            _starId = other._starId;

            // Each LevelRange is rebuilt through its copy constructor into this segment's own
            // list, so adding, removing or editing levels here does not touch the source list or
            // its entries.
            for (int i = 0; i < other._levels.Count; i++)
                _levels.Add(new LevelRange(other._levels[i]));


            // The arc properties are copied through their auto-property setters, which raise no
            // notification.
            IsArc = other.IsArc;
            Center = other.Center;
            Radius = other.Radius;
            AlphaFrom = other.AlphaFrom;
            AlphaTo = other.AlphaTo;

        }
        /// <summary>
        /// Chains to the parameterless constructor and then assigns the three fields directly, so
        /// building a segment this way raises no change notification and does not call
        /// Utils.SetCheck.
        /// </summary>
        public AirwaySegment(Airway airway, Coordinate begin, Coordinate end)
            : this()
        {
            _airway = airway;
            _begin = begin;
            _end = end;
        }
        #endregion
        #region Сериализация
        /// <summary>
        /// Binary deserialization constructor. The base part is read first. Every key used here
        /// must match the key and stored type written in GetObjectData, or that read throws and
        /// lands in the outer catch.
        /// </summary>
        protected AirwaySegment(SerializationInfo info, StreamingContext context)
            :
            base(info, context)
        {

            if (!ReferenceEquals(null, _workingTimeRange))
                UnregisterInnerObject(_workingTimeRange);

            try
            {
                // Keys mirror GetObjectData one to one. For example, width and the two enums were
                // written as bytes, so they are read back with GetByte and then cast.
                _airway = (Airway)info.GetValue("bb", typeof(Airway));
                _begin = (MapPoint)info.GetValue("cc", typeof(MapPoint));
                _end = (MapPoint)info.GetValue("dd", typeof(MapPoint));
                _segmentNo = info.GetInt16("ee");
                _length = info.GetDouble("ff");
                _width = info.GetByte("gg");
                _direction = (PartDirection)info.GetByte("hh");
                _special = info.GetBoolean("i");
                _altitudeUnit = (AltitudeUnit)info.GetByte("j");
                _levels = (List<LevelRange>)info.GetValue("k", typeof(List<LevelRange>));
                _directMagneticAzimuth = info.GetDouble("l");
                _returnMagneticAzimuth = info.GetDouble("m");
                _directTrueAzimuth = info.GetDouble("n");
                _returnTrueAzimuth = info.GetDouble("o");
                _timeInterval = (TimeSpan)info.GetValue("p", typeof(TimeSpan));
                _timeIntervalCross = (TimeSpan)info.GetValue("q", typeof(TimeSpan));
                _isCNS = info.GetBoolean("r");
                _isGap = info.GetBoolean("s");
                _isLevelCISICAO = info.GetBoolean("t");
                _sidId = (decimal)info.GetInt32("u");
                _starId = (decimal)info.GetInt32("v");
                try
                {
                    // A stream without the "wtr" entry leaves _workingTimeRange null here;
                    // OnDeserializedMethod then supplies the default mode.
                    _workingTimeRange = (TimeRange)info.GetValue("wtr", typeof(TimeRange));
                }
                catch (Exception exeption)
                {

                }//При первоначальном запуске на старых БД тут исключение глушим. при записи уже все ок.
            }
            catch (Exception exception)
            {
                // Any other read failure is logged and construction still completes. Fields read
                // before the failure keep their values, and the rest stay at their defaults, with
                // _levels still holding its initial empty list.
                Utils.Log.Add(exception);
            }
        }
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data goes first, then this class's keys. Renaming or retyping a key here
            // requires the same change in the deserialization constructor.
            base.GetObjectData(info, context);
            info.AddValue("bb", _airway);
            info.AddValue("cc", _begin);
            info.AddValue("dd", _end);
            info.AddValue("ee", _segmentNo);
            info.AddValue("ff", _length);
            // The double width is cast to byte, which drops the fraction. For example, a width of
            // 12.7 is stored and later read back as 12.
            info.AddValue("gg", (byte)_width);
            info.AddValue("hh", (byte)_direction);
            info.AddValue("i", _special);
            info.AddValue("j", (byte)_altitudeUnit);
            info.AddValue("k", _levels);
            info.AddValue("l", _directMagneticAzimuth);
            info.AddValue("m", _returnMagneticAzimuth);
            info.AddValue("n", _directTrueAzimuth);
            info.AddValue("o", _returnTrueAzimuth);
            info.AddValue("p", _timeInterval);
            info.AddValue("q", _timeIntervalCross);
            info.AddValue("r", _isCNS);
            info.AddValue("s", _isGap);
            info.AddValue("t", _isLevelCISICAO);
            info.AddValue("u", _sidId);
            info.AddValue("v", _starId);
            info.AddValue("wtr", _workingTimeRange);
        }

        /// <summary>
        /// Runs after the deserialization constructor has finished. If no working mode was read, it
        /// creates one with Kind Always and IntervalOfClosing false. It then registers the mode as
        /// an inner object, which the constructor itself never does.
        /// </summary>
        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
            //старый сериализованный формат: если WorkingTimeRange == null - всегда раб режим
            if (ReferenceEquals(null, _workingTimeRange))
                _workingTimeRange = new TimeRange
                {
                    Kind = TimeRangeKind.Always,
                    IntervalOfClosing = false
                };

            if (!ReferenceEquals(null, _workingTimeRange))
                RegisterInnerObject(_workingTimeRange);
        }
        #endregion
        #region Свойства

        #region Идентификация
        /// <summary>
        /// Airway сегмента является линком, реально он записывается в БД индексом
        /// </summary>
        [SDisplayName("Трасса"), Category("Идентификация"), XmlIgnore]
        [Description("Возвращает / Устанавливает трассу, которой принадлежит данный сегмент")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(0)]
        public Airway Airway
        {
            get { return _airway; }
            set
            {
                SetAirway(value);
            }
        }

        /// <summary>
        /// Shared by the Airway property and by callers that need to relink a segment silently.
        /// Pass raisePropertyChangedEvent false to skip both the notification and the
        /// Utils.SetCheck call.
        /// </summary>
        public void SetAirway(Airway value, bool raisePropertyChangedEvent = true)
        {
            // The check compares references. Assigning the same instance does nothing, while a
            // different instance is stored and announced even if it compares equal.
            if (ReferenceEquals(_airway, value))
                return;
            _airway = value;
            if (raisePropertyChangedEvent)
                RaisePropertyChangedEvent("Airway");

        }

        [Description("Возвращает / Устанавливает точку начала участка")]
        [SDisplayName("Начало сегмента")]
        [Category("Идентификация")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(1)]
        [XmlIgnore]
        public Coordinate Begin
        {
            get { return _begin; }
            set
            {
                // Begin and End compare by reference as well. Assigning a new endpoint leaves any
                // already cached length or angle values as they are.
                if (!ReferenceEquals(_begin, value))
                {
                    _begin = value;
                    RaisePropertyChangedEvent("Begin");
                }
            }
        }

        [Description("Возвращает / Устанавливает точку конца участка")]
        [SDisplayName("Конец сегмента")]
        [Category("Идентификация")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(2)]
        [XmlIgnore]
        public Coordinate End
        {
            get { return _end; }
            set
            {
                if (!ReferenceEquals(_end, value))
                {
                    _end = value;
                    RaisePropertyChangedEvent("End");
                }
            }
        }

        /// <summary>
        /// Порядковый номер сегмента в трассе. Формируется при создании трасски и после её изменения.
        /// Для GUI если номер отрицательный - значит сегмент невозможно восстановить. Числа:
        /// 0 - нормальный сегмент
        /// -1 - сегмент не восстановлен
        /// </summary>
        [Description("Порядковый номер участка")]
        [SDisplayName("Номер сегмента")]
        [Category("Идентификация")]
        [ReadOnly(true)]
        [Browsable(true)]
        [Order(3)]
        public int SegmentNo
        {
            get { return _segmentNo; }
            set
            {
                if (_segmentNo != value)
                {
                    _segmentNo = value;
                    RaisePropertyChangedEvent("SegmentNo");
                }
            }
        }
        #endregion
        #region Характеристики
        [Description("Длина участка, км.")]
        [SDisplayName("Длина сегмента, км")]
        [Category("Характеристики")]
        [TypeConverter(typeof(DoubleTypeConverter))]
        [Browsable(true)]
        [FormatString("0.000")]
        [Order(4)]
        [ReadOnly(false)]
        public double Length
        {
            // Lazy length: while _length is 0.0 it is computed as the distance from Begin to End
            // and stored. For example, a first read gives 42.5 and later reads return 42.5 without
            // recomputing. Coincident endpoints give 0, so the distance is computed again on every
            // read.
            get
            {
                if (_length.Equals(0.0))
                    _length = Coordinate.DistanceBetween(_begin, _end);
                return _length;
            }
            set
            {
                // Uses double.Equals, so assigning the current value raises nothing. Assigning 0
                // clears the cache, so the next read computes the distance again.
                if (!_length.Equals(value))
                {
                    _length = value;
                    RaisePropertyChangedEvent("Length");
                }

            }
        }

        [Description("Ширина участка, км.")]
        [SDisplayName("Ширина сегмента, км")]
        [Category("Характеристики")]
        [TypeConverter(typeof(DoubleTypeConverter))]
        [Browsable(true)]
        [FormatString("0.000")]
        [Order(5)]
        [ReadOnly(false)]
        public double Width
        {
            get { return _width; }
            set
            {
                if (!_width.Equals(value))
                {
                    _width = value;
                    RaisePropertyChangedEvent("Width");
                }
            }
        }

        [Description("Возвращает / Устанавливает Направленность")]
        [SDisplayName("Направленность")]
        [Category("Характеристики")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(6)]
        public PartDirection Direction
        {
            get { return _direction; }
            set
            {
                if (_direction != value)
                {
                    _direction = value;
                    RaisePropertyChangedEvent("Direction");
                }
            }
        }

        [Description("Признак исключения")]
        [SDisplayName("Исключение")]
        [Category("Характеристики")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(7)]
        public bool Special
        {
            get { return _special; }
            set
            {
                if (_special != value)
                {
                    _special = value;
                    RaisePropertyChangedEvent("Special");
                }
            }
        }

        [Description("Единицы измерения высоты")]
        [SDisplayName("Единицы измерения высоты")]
        [Category("Характеристики")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(8)]
        public AltitudeUnit AltitudeUnit
        {
            get { return _altitudeUnit; }
            set
            {
                if (_altitudeUnit != value)
                {
                    _altitudeUnit = value;
                    RaisePropertyChangedEvent("AltitudeUnit");
                }
            }
        }

        [Description("Возвращает / Устанавливает набор разрешенных эшелонов")]
        [SDisplayName("Эшелоны")]
        [Category("Характеристики")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(9)]
        [CollectionType(ShowText = "<Эшелоны...>")]
        [TypeConverter(typeof(CollectionTypeConverter))]
        virtual public List<LevelRange> Levels
        {
            get { return _levels; }
            set
            {
                // Compares list references. Replacing the list with another one holding the same
                // items still raises the event, while adding to or removing from the current list
                // in place raises nothing.
                if (_levels != value)
                {
                    _levels = value;
                    RaisePropertyChangedEvent("Levels");
                }
            }
        }
        #endregion
        #region Углы
        [Description("Прямой магнитный путевой угол")]
        [SDisplayName("Прямой магнитный путевой угол")]
        [Category("Углы")]
        [Browsable(true)]
        [TypeConverter(typeof(DoubleTypeConverter))]
        [ReadOnly(false)]
        [FormatString("0.000")]
        [Order(10)]
        public double DirectMagneticAzimuth
        {
            get
            {
                // The magnetic angle from Begin to End is computed on the first read while the
                // field is zero and then kept. The true angles below use ComputeAzimuth instead of
                // ComputeMagneticAzimuth.
                if (_directMagneticAzimuth.Equals(0.0))
                    _directMagneticAzimuth = Coordinate.ComputeMagneticAzimuth(_begin, _end);
                return _directMagneticAzimuth;

            }
            set
            {
                if (!_directMagneticAzimuth.Equals(value))
                {
                    _directMagneticAzimuth = value;
                    RaisePropertyChangedEvent("DirectMagneticAzimuth");
                }
            }
        }

        [Description("Обратный магнитный путевой угол")]
        [SDisplayName("Обратный магнитный путевой угол")]
        [Category("Углы")]
        [Browsable(true)]
        [TypeConverter(typeof(DoubleTypeConverter))]
        [ReadOnly(false)]
        [FormatString("0.000")]
        [Order(11)]
        public double ReturnMagneticAzimuth
        {
            // Derived as the magnetic angle from End back to Begin, e.g. a direct angle of 30 gives about 210.
            // The result is cached like the other angles.
            get
            {
                // Same lazy pattern with the endpoints swapped, so this is computed from End
                // toward Begin.
                if (_returnMagneticAzimuth.Equals(0.0))
                    _returnMagneticAzimuth = Coordinate.ComputeMagneticAzimuth(_end, _begin);

                return _returnMagneticAzimuth;

            }
            set
            {
                if (!_returnMagneticAzimuth.Equals(value))
                {
                    _returnMagneticAzimuth = value;
                    RaisePropertyChangedEvent("ReturnMagneticAzimuth");
                }
            }
        }

        [Description("Прямой истинный путевой угол")]
        [SDisplayName("Прямой истинный путевой угол")]
        [Category("Углы")]
        [Browsable(true)]
        [TypeConverter(typeof(DoubleTypeConverter))]
        [ReadOnly(false)]
        [FormatString("0.000")]
        [Order(12)]
        public double DirectTrueAzimuth
        {
            get
            {
                // The true angle from Begin to End is computed lazily and cached exactly like the
                // magnetic one. Setting the property to 0 forces a recomputation on the next read.
                if (_directTrueAzimuth.Equals(0.0))
                    _directTrueAzimuth = Coordinate.ComputeAzimuth(_begin, _end);
                return _directTrueAzimuth;

            }
            set
            {
                if (!_directTrueAzimuth.Equals(value))
                {
                    _directTrueAzimuth = value;
                    RaisePropertyChangedEvent("DirectTrueAzimuth");
                }
            }
        }

        [Description("Обратный истинный путевой угол")]
        [SDisplayName("Обратный истинный путевой угол")]
        [Category("Углы")]
        [Browsable(true)]
        [TypeConverter(typeof(DoubleTypeConverter))]
        [ReadOnly(false)]
        [FormatString("0.000")]
        [Order(13)]
        public double ReturnTrueAzimuth
        {
            // Derived as the true angle from End back to Begin, e.g. 100 gives about 280.
            get
            {
                // Cached like the other three angles, with the arguments reversed so the angle
                // runs from End toward Begin. A stored 0 counts as unset.
                if (_returnTrueAzimuth.Equals(0.0))
                    _returnTrueAzimuth = Coordinate.ComputeAzimuth(_end, _begin);

                return _returnTrueAzimuth;

            }
            set
            {
                if (!_returnTrueAzimuth.Equals(value))
                {
                    _returnTrueAzimuth = value;
                    RaisePropertyChangedEvent("ReturnTrueAzimuth");
                }
            }
        }
        #endregion
        #region Ограничения
        [Description("Временной интервал между ВС, мин.")]
        [SDisplayName("Временной интервал между ВС")]
        [Category("Ограничения")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(14)]
        public TimeSpan TimeInterval
        {
            get { return _timeInterval; }
            set
            {
                if (_timeInterval != value)
                {
                    _timeInterval = value;
                    RaisePropertyChangedEvent("TimeInterval");
                }
            }
        }

        [Description("Временной интервал между ВС при пересечении трасс, мин.")]
        [SDisplayName("Интервал при пересечении трасс")]
        [Category("Ограничения")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(15)]
        public TimeSpan TimeIntervalCross
        {
            get { return _timeIntervalCross; }
            set
            {
                if (_timeIntervalCross != value)
                {
                    _timeIntervalCross = value;
                    RaisePropertyChangedEvent("TimeIntervalCross");
                }
            }
        }
        #endregion

        #region Признаки

        [Description("Признак полетов CNS")]
        [SDisplayName("Признак полетов CNS")]
        [Category("Признаки")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(16)]
        public bool IsCNS
        {
            get { return _isCNS; }
            set
            {
                if (_isCNS != value)
                {
                    _isCNS = value;
                    RaisePropertyChangedEvent("IsCNS");
                }
            }
        }

        [Description("Признак разлома")]
        [SDisplayName("Признак разлома")]
        [Category("Признаки")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(17)]
        public bool IsGap
        {
            get { return _isGap; }
            set
            {
                if (_isGap != value)
                {
                    _isGap = value;
                    RaisePropertyChangedEvent("IsGap");
                }
            }
        }

        /// <summary>
        /// Установка в traffic. Гаф.
        /// </summary>
        [Description("Признак эшелона СНГ/ИКАО")]
        [SDisplayName("Признак эшелона СНГ/ИКАО")]
        [Category("Признаки")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(18)]
        public bool IsLevelCISICAO
        {
            get { return _isLevelCISICAO; }
            set
            {
                if (_isLevelCISICAO != value)
                {
                    _isLevelCISICAO = value;
                    RaisePropertyChangedEvent("IsLevelCISICAO");
                }
            }
        }
        [Description("Номер маршрута взлета")]
        [SDisplayName("Номер маршрута взлета")]
        [Category("Идентификация")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(19)]
        public decimal SIDId
        {
            get { return _sidId; }
            set
            {
                if (_sidId != value)
                {
                    _sidId = value;
                    RaisePropertyChangedEvent("SIDId");
                }
            }
        }
        [Description("Номер маршрута посадки")]
        [SDisplayName("Номер маршрута посадки")]
        [Category("Идентификация")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(20)]
        public decimal STARId
        {
            get { return _starId; }
            set
            {
                if (_starId != value)
                {
                    _starId = value;
                    RaisePropertyChangedEvent("STARId");
                }
            }
        }
        #endregion

        #region Режим работы
        [Description("Режим работы")]
        [SDisplayName("Режим работы")]
        [Category("Режим работы")]
        [Browsable(true)]
        [ReadOnly(false)]
        [RefreshProperties(RefreshProperties.All)]
        [Order(21)]
        public TimeRange WorkingTimeRange
        {
            get { return _workingTimeRange; }
            set
            {
                // The old mode is unregistered before the field is replaced and the new one is
                // registered afterwards. This way inner-object tracking always follows the
                // instance currently held. Null is allowed on either side and is simply not
                // registered.
                if (_workingTimeRange != value)
                {
                    if (!ReferenceEquals(null, _workingTimeRange))
                        UnregisterInnerObject(_workingTimeRange);
                    _workingTimeRange = value;
                    if (!ReferenceEquals(null, _workingTimeRange))
                        RegisterInnerObject(_workingTimeRange);

                    RaisePropertyChangedEvent("WorkingTimeRange");
                }
            }
        }
        #endregion

        #endregion

        #region Методы
        /// <summary>
        /// Changes reported by the registered working mode need no extra action here; this override
        /// leaves the segment unchanged.
        /// </summary>
        public override void UpdateOnInnerObjectChanged(object innerObject)
        {
        }

        public override string ToString()
        {
            // With both endpoints set, this prints "begin-end (airway)" using each object's own
            // ToString. If either endpoint is null, it returns the fixed Russian label instead.
            if (!ReferenceEquals(null, _begin) && !ReferenceEquals(null, _end))
                return string.Format("{0}-{1} ({2})", _begin, _end, _airway); else return "Сегмент трассы";
        }

        /// <summary>
        /// Hit-test to a tube with the precision of +/- HitTestPrecision
        /// </summary>
        public bool HitTest(Coordinate c)
        {
            // A click exactly on either endpoint counts as a hit before any distance is computed.
            if (_begin == c || _end == c )
                return true;

            // Ellipse test: the point hits when its distances to both ends add up to no more than
            // Length plus HitTestPrecision. For example, with Length 10 and distances of 5.2 and
            // 5.2, the sum is 10.4, which is within 10.5, so it hits. Distances of 5.4 and 5.2
            // give 10.6 and miss. Reading Length here may compute and cache it.
            return Coordinate.DistanceBetween(c, _begin) + Coordinate.DistanceBetween(c, _end) <= Length + HitTestPrecision;
        }

        /// <summary>
        /// Always returns true for this type; it goes together with the ordered list built by
        /// GetProperties.
        /// </summary>
        public override bool ListDetermineOrder
        {
            get { return true; }
        }
        /// <summary>
        /// The order of this list is the order the properties are shown in. Id is listed only
        /// outside OBREREN mode.
        /// </summary>
        public override List<string> GetProperties()
        {
            // Eight fixed names, plus Id when the OBREREN setting is off. Direction, the flags,
            // the intervals, the route ids and the working mode are not in this list.
            List<string> list = new List<string>();

            list.Add("SegmentNo");
            list.Add("Width");
            list.Add("Length");
            list.Add("Levels");
            list.Add("DirectTrueAzimuth");
            list.Add("ReturnTrueAzimuth");
            list.Add("DirectMagneticAzimuth");
            list.Add("ReturnMagneticAzimuth");
            if (!RunSettings.Settings.IsOBREREN)
                list.Add("Id");

            return list;
        }
        public LevelRange GetMathingLevels(double p)
        {
            // Returns the first LevelRange whose Match accepts p, in list order. When none
            // matches, it returns the default value.
            return _levels.Find(l => l.Match(p));
        }


        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(AirwaySegment other)
        {
            // Null is never equal, and the same instance always is. Everything else is decided
            // field by field below.
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Compares the backing fields directly rather than the lazy getters, so _length and
            // the angle fields take part exactly as currently stored, including zeros that have
            // not been computed yet. The levels are compared with the static object.Equals on the
            // two list objects.
            return Equals(other._airway, _airway)
                && Equals(other._begin, _begin)
                && Equals(other._end, _end)
                && other._segmentNo == _segmentNo
                && other._length.Equals(_length)
                && other._width.Equals(_width)
                && Equals(other._direction, _direction)
                && other._special.Equals(_special)
                && Equals(other._altitudeUnit, _altitudeUnit)
                && other._directMagneticAzimuth.Equals(_directMagneticAzimuth)
                && other._returnMagneticAzimuth.Equals(_returnMagneticAzimuth)
                && other._directTrueAzimuth.Equals(_directTrueAzimuth)
                && other._returnTrueAzimuth.Equals(_returnTrueAzimuth)
                && other._timeInterval.Equals(_timeInterval)
                && other._timeIntervalCross.Equals(_timeIntervalCross)
                && other._isCNS.Equals(_isCNS)
                && other._isGap.Equals(_isGap)
                && other._isLevelCISICAO.Equals(_isLevelCISICAO)
                && other._id == _id
                && other._sidId == _sidId
                && other._starId == _starId
                && Equals(other._levels, _levels);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact runtime type AirwaySegment. An instance of a derived class is
            // therefore never equal through this overload, even when all fields match.
            if (obj.GetType() != typeof(AirwaySegment)) return false;
            return Equals((AirwaySegment)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the same fields Equals checks, using multiply-by-397-then-XOR. The
                // unchecked block lets the int arithmetic wrap on overflow instead of throwing.
                // Null references contribute 0.
                int result = _airway != null ? _airway.GetHashCode() : 0;
                result = (result * 397) ^ (_begin != null ? _begin.GetHashCode() : 0);
                result = (result * 397) ^ (_end != null ? _end.GetHashCode() : 0);
                result = (result * 397) ^ _segmentNo;
                result = (result * 397) ^ _length.GetHashCode();
                result = (result * 397) ^ _width.GetHashCode();
                result = (result * 397) ^ _direction.GetHashCode();
                result = (result * 397) ^ _special.GetHashCode();
                result = (result * 397) ^ _altitudeUnit.GetHashCode();
                result = (result * 397) ^ _directMagneticAzimuth.GetHashCode();
                result = (result * 397) ^ _returnMagneticAzimuth.GetHashCode();
                result = (result * 397) ^ _directTrueAzimuth.GetHashCode();
                result = (result * 397) ^ _returnTrueAzimuth.GetHashCode();
                result = (result * 397) ^ _timeInterval.GetHashCode();
                result = (result * 397) ^ _timeIntervalCross.GetHashCode();
                result = (result * 397) ^ _isCNS.GetHashCode();
                result = (result * 397) ^ _isGap.GetHashCode();
                result = (result * 397) ^ _isLevelCISICAO.GetHashCode();
                // The decimal-to-int casts drop any fraction, so an id of 12.9 contributes 12.
                // These conversions are checked even inside unchecked, so an id outside the int
                // range throws OverflowException.
                result = (result * 397) ^ (int)_id;
                result = (result * 397) ^ (int)_sidId;
                result = (result * 397) ^ (int)_starId;
                result = (result * 397) ^ (_levels != null ? _levels.GetHashCode() : 0);
                return result;
            }
        }

        public static bool operator ==(AirwaySegment left, AirwaySegment right)
        {
            // The static object.Equals returns true when both sides are null, false when only one
            // is, and otherwise calls the virtual Equals(object) above.
            return Equals(left, right);
        }

        public static bool operator !=(AirwaySegment left, AirwaySegment right)
        {
            return !Equals(left, right);
        }
        #endregion

        #region XML сериализация



        public string GetLevelsString()
        {
            // Joins the ToString of each level with commas and no spaces. For example, two levels
            // give "A,B", and an empty list gives an empty string.
            string ls = "";

            for (int i = 0; i < _levels.Count; i++)
                ls += (i > 0 ? "," : "") + (_levels[i].ToString());

            return ls;
        }

        /// <summary>
        /// Serialized under the element name Begin in place of the Begin property, which is marked
        /// XmlIgnore. The XML therefore carries an ObjectReference rather than the coordinate
        /// itself.
        /// </summary>
        [XmlElement("Begin")]
        public ObjectReference<Coordinate> BeginObjRef
        {
            get { return _beginObjRef; }
            set
            {
                _beginObjRef = value;
            }
        }
        [XmlElement("End")]
        public ObjectReference<Coordinate> EndObjRef
        {
            get { return _endObjRef; }
            set
            {
                _endObjRef = value;
            }
        }

        /// <summary>
        /// Must be called before XML serialization. It wraps the current endpoints in fresh
        /// references and prepares the two referenced points. RestoreAfterXmlSerialization has to
        /// follow, because it dereferences these references and then clears them.
        /// </summary>
        public override void PrepareToXmlSerialization()
        {
            base.PrepareToXmlSerialization();
            _beginObjRef = new ObjectReference<Coordinate>(Begin);
            _endObjRef = new ObjectReference<Coordinate>(End);
            _beginObjRef.Object.PrepareToXmlSerialization();
            _endObjRef.Object.PrepareToXmlSerialization();

            // Only runs when a current map exists. For each endpoint where
            // Map.SearchInMapAndAddToAdditionalListsIfRequared returns true, ResetObject is called
            // on that reference.
            if (!ReferenceEquals(null, Map.Current))
            {
                if (Map.SearchInMapAndAddToAdditionalListsIfRequared(_beginObjRef.Object))
                    _beginObjRef.ResetObject();
                if (Map.SearchInMapAndAddToAdditionalListsIfRequared(_endObjRef.Object))
                    _endObjRef.ResetObject();
            }
        }

        /// <summary>
        /// Undoes the preparation step. It restores the referenced points when they are still held,
        /// then drops both references. Calling it a second time without a new preparation would
        /// dereference null.
        /// </summary>
        public override void RestoreAfterXmlSerialization()
        {
            base.RestoreAfterXmlSerialization();
            if (!ReferenceEquals(null, _beginObjRef.Object))
                _beginObjRef.Object.RestoreAfterXmlSerialization();
            if (!ReferenceEquals(null, _endObjRef.Object))
                _endObjRef.Object.RestoreAfterXmlSerialization();
            _beginObjRef = null;
            _endObjRef = null;
        }
        /// <summary>
        /// After XML deserialization, an endpoint is taken from its reference's embedded object
        /// when one is present. Otherwise it is looked up by ObjectId in the map passed as
        /// parameter. When the parameter is not a Map, a missing embedded endpoint is left
        /// unchanged.
        /// </summary>
        public override void RestoreAfterXmlDeserialization(object parameter)
        {
            var map = parameter as Map;
            base.RestoreAfterXmlDeserialization(parameter);
            if (!ReferenceEquals(null, _beginObjRef.Object))
                Begin = _beginObjRef.Object;
            else
            {
                if (!ReferenceEquals(null, map))
                {
                    // A missing point, or a found object that is not a MapPoint, sets Begin to
                    // null and logs the ObjectId. Assigning through the property raises the usual
                    // change notification.
                    var c = map.FindByObjectId(_beginObjRef.ObjectId) as MapPoint;
                    Begin = c;
                    if (ReferenceEquals(null, c))
                        Utils.Log.Add(string.Format("Точка с ObjectId == {0} не найдена", _beginObjRef.ObjectId));
                }
            }
            if (!ReferenceEquals(null, _endObjRef.Object))
                End = _endObjRef.Object;
            else
            {
                if (!ReferenceEquals(null, map))
                {

                    // Same lookup for the end point: an unresolved ObjectId sets End to null and
                    // is logged with that id.
                    var c = map.FindByObjectId(_endObjRef.ObjectId) as MapPoint;
                    End = c;
                    if (ReferenceEquals(null, c))
                        Utils.Log.Add(string.Format("Точка с ObjectId == {0} не найдена", _endObjRef.ObjectId));
                }

            }

            // Whichever endpoints ended up non-null are then restored with the same parameter.
            // This runs after both have been resolved, so the order between Begin and End is
            // fixed.
            if (!ReferenceEquals(null, Begin))
                Begin.RestoreAfterXmlDeserialization(parameter);
            if (!ReferenceEquals(null, End))
                End.RestoreAfterXmlDeserialization(parameter);
        }
        #endregion

    }
}

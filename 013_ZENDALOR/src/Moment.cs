/*
 * Models a point on a flight route with planned and actual speed, altitude and times. It also
 * models a moment moved along a flight's plan by linear interpolation, and a conflict tied to a
 * flight at such a moment. FlightPoint keeps planned pass and departure times (ETO, ETD) and
 * actual ones (ATO, ATD), with DateTime.MinValue meaning "not set". From these it derives the stay
 * on the point, whether it is a landing or work point, and what should be reported next, and it
 * re-raises change events from its coordinate or zone. FlightMoment adds a flight and an index
 * into its plan parts, and ProceedTo and Move position it through Extrapolate. Conflict adds
 * status flags and a ConflictChanged event, and each class round-trips its fields through
 * ISerializable using short keys that must match between GetObjectData and the serialization
 * constructor.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BaseCommonLibrary;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZENDALOR
{
    /// <summary>
    /// Точка маршрута на траектории полёта
    /// </summary>
    [Serializable]
    public class FlightPoint : BaseBeginEndUpdateClass, ICloneable, System.IEquatable<FlightPoint>, ISerializable
    {
        /// <summary>
        /// Bit flags: ToString tests them with &amp; in a fixed order and shows the text of the
        /// first one that matches.
        /// </summary>
        protected SpecialPointPurpose _purpose;
        /// <summary>
        /// Внешний ключ
        /// </summary>
        protected decimal _pointId;
        /// <summary>
        /// Writes through the Point property move the Changed subscription to the new coordinate.
        /// Direct writes to this field, as in OnZoneChange, Extrapolate's X/Y updates and the
        /// serialization constructor, leave subscriptions as they were.
        /// </summary>
        protected Coordinate _point;
        protected double _speed; //Заявленная путевая скорость
        /// <summary>
        /// The Speed setter overwrites this as well, so a different actual speed has to be set
        /// after Speed.
        /// </summary>
        protected double _speedActual; //Фактическая путевая скорость
        protected double _altitude; //Заявленная барометрическая высота
        /// <summary>
        /// Zero means "no actual altitude"; the Altitude getter then falls back to the planned
        /// value.
        /// </summary>
        protected double _altitudeActual; //Фактическая барометрическая высота
        protected DateTime _ETO;   //Заявленное время пролёта
        /// <summary>
        /// MinValue until an actual pass time is known; Reported, AccurateTime and
        /// ShouldReportLandingOrDeparture all test this field against MinValue.
        /// </summary>
        protected DateTime _ATO;
        protected DateTime _ETD;   //Заявленное время расчёта (отлёта)
        /// <summary>
        /// Actual departure time; MinValue until known. For landing or work points it decides
        /// Reported and whether DEP is still due.
        /// </summary>
        protected DateTime _ATD;
        /// <summary>
        /// Stored stay length, kept in step with ETD by the Time, TimeActual and OffTime setters.
        /// When it is zero, TimeOnLand falls back to ETD - ETO.
        /// </summary>
        protected TimeSpan _timeOnLand; //Заявленное время нахождения на точке
        /// <summary>
        /// When non-null, the point counts as a work point and its coordinate is replaced by the
        /// zone's centre each time the zone changes.
        /// </summary>
        protected AirspaceVolume _zone;
        protected double _distance; //Дистанция до точки маршрута
        /// <summary>
        /// Every constructor seeds this from RunSettings.Settings.IsGC; the serialization
        /// constructor then overwrites it with the stored value.
        /// </summary>
        protected bool _shouldReport;
        /// <summary>
        /// Only stored, exposed and serialized here; it does not change what ShouldReport returns.
        /// </summary>
        private bool _shouldReportSetByUser;

        /// <summary>
        /// The three base switches are set to false before Point is assigned, so the Point setter
        /// already runs with them off. A fresh (0,0) coordinate keeps _point non-null, which Equals
        /// and GetHashCode rely on because they call _point directly.
        /// </summary>
        public FlightPoint()
        {
            _shouldReport = !RunSettings.Settings.IsGC;
            this.SetAllowRaiseEvents(false, false);
            this.SetAllowProcessInnerChangedEvents(false, false);
            this.SetRaisePropertyChangedEventsInEndUpdate(false, false);
            Point = new Coordinate(0, 0);
        }

        /// <summary>
        /// Setting Time to MinValue on a fresh object only stores it. ETO is still MinValue, so
        /// neither stay check fires, and _timeOnLand is zero, so ETD is not touched.
        /// </summary>
        public FlightPoint(Coordinate point)
        {
            _shouldReport = !RunSettings.Settings.IsGC;
            this.SetAllowRaiseEvents(false, false);
            this.SetAllowProcessInnerChangedEvents(false, false);
            this.SetRaisePropertyChangedEventsInEndUpdate(false, false);
            Point = point;
            Altitude = 0;
            Speed = 0;
            _distance = 0;
            Time = DateTime.MinValue;
        }

        /// <summary>
        /// The Field is assigned after the coordinate constructor has finished its setup.
        /// </summary>
        public FlightPoint(Coordinate point, Field field)
            : this(point)
        {
            Field = field;
        }

        /// <summary>
        /// A copy of the source coordinate is written straight into _point. Assign then sets Point
        /// to the source's own coordinate object, so the new point ends up sharing and subscribing
        /// to that same Coordinate. Stay length, Id, Segment and the sector flags are not carried
        /// over by Assign.
        /// </summary>
        public FlightPoint(FlightPoint point)
        {
            _shouldReport = !RunSettings.Settings.IsGC;
            _point = new Coordinate(point.Point);
            this.SetAllowRaiseEvents(false, false);
            this.SetAllowProcessInnerChangedEvents(false, false);
            this.SetRaisePropertyChangedEventsInEndUpdate(false, false);
            Assign(point);
        }

        /// <summary>
        /// Reads back every key written by GetObjectData. Fields that GetObjectData never writes,
        /// such as _altitudeActual, Id, Field, Segment and PartError, keep their defaults. _point
        /// is set directly, so no Changed handler is attached until Subscribe is called.
        /// </summary>
        protected FlightPoint(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _shouldReport = !RunSettings.Settings.IsGC;
            this.SetAllowRaiseEvents(false, false);
            this.SetAllowProcessInnerChangedEvents(false, false);
            this.SetRaisePropertyChangedEventsInEndUpdate(false, false);
            _altitude = info.GetDouble("b");
            _ATD = info.GetDateTime("c");
            _ATO = info.GetDateTime("d");
            _distance = info.GetDouble("e");
            _ETD = info.GetDateTime("f");
            _ETO = info.GetDateTime("g");
            _point = (Coordinate)info.GetValue("h", typeof(Coordinate));
            _purpose = (SpecialPointPurpose)info.GetValue("i", typeof(SpecialPointPurpose));
            _shouldReport = info.GetBoolean("j");
            _speed = info.GetDouble("k");
            _speedActual = info.GetDouble("l");
            _timeOnLand = (TimeSpan)info.GetValue("m", typeof(TimeSpan));
            _zone = (AirspaceVolume)info.GetValue("n", typeof(AirspaceVolume));
            // SerializationInfo.GetValue and GetBoolean throw when a key is absent. Each optional
            // group is read in its own try, so a stream without those keys still loads, with the
            // defaults left in place.
            try
            {
                SectorIn = (AirspaceVolume)info.GetValue("s1", typeof(AirspaceVolume));
                SectorOut = (AirspaceVolume)info.GetValue("s2", typeof(AirspaceVolume));
            }
            catch { }
            try
            {
                isPointIn = info.GetBoolean("pi");
                isPointOut = info.GetBoolean("po");
            }
            catch
            {
            }
            try
            {
                _shouldReportSetByUser = info.GetBoolean("srsbu");
            }
            catch
            {
            }
        }

        /// <summary>
        /// The base data is written first, and each key here must match the one read in the
        /// serialization constructor. Renaming a key breaks loading of streams written with the old
        /// name.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("b", _altitude);
            info.AddValue("c", _ATD);
            info.AddValue("d", _ATO);
            info.AddValue("e", _distance);
            info.AddValue("f", _ETD);
            info.AddValue("g", _ETO);
            info.AddValue("h", _point);
            info.AddValue("i", _purpose);
            info.AddValue("j", _shouldReport);
            info.AddValue("k", _speed);
            info.AddValue("l", _speedActual);
            info.AddValue("m", _timeOnLand);
            info.AddValue("n", _zone);
            info.AddValue("s1", SectorIn);
            info.AddValue("s2", SectorOut);
            info.AddValue("pi", isPointIn);
            info.AddValue("po", isPointOut);
            info.AddValue("srsbu", _shouldReportSetByUser);
        }

        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {

        }
        #region Properties

        /// <summary>
        /// Ключ
        /// </summary>
        public decimal Id
        {
            get
            {
                return _pointId;
            }
            set
            {
                _pointId = value;
                RaisePropertyChangedEvent("Id");
            }
        }

        /// <summary>
        /// Координата точки
        /// </summary>
        public Coordinate Point
        {
            get { return _point; }
            set
            {
                // Assigning the same coordinate object again does nothing, so no property event is
                // raised.
                if (!object.ReferenceEquals(_point, value))
                {
                    // The handler is detached from the old coordinate before the field is
                    // replaced. Otherwise the old coordinate would keep raising this point's
                    // Changed event.
                    if (!object.ReferenceEquals(_point, null))
                        Point.Changed -= OnPointChange;

                    _point = value;
                    // Once subscribed, any change to the coordinate surfaces as this point's
                    // Changed event through OnPointChange.
                    if (!object.ReferenceEquals(value, null))
                        value.Changed += OnPointChange;
                    RaisePropertyChangedEvent("Point");
                }
            }
        }
        /// <summary>
        /// Зона
        /// </summary>
        public AirspaceVolume Zone
        {
            get { return _zone; }
            set
            {
                // Reassigning the same zone object neither resubscribes nor recentres the point.
                if (!object.ReferenceEquals(_zone, value))
                {
                    if (!object.ReferenceEquals(_zone, null))
                        _zone.Changed -= OnZoneChange;
                    _zone = value;
                    if (!object.ReferenceEquals(value, null))
                        _zone.Changed += OnZoneChange;
                    // Assigning a zone moves the point to the zone centre at once. Setting Zone to
                    // null leaves the point where it is.
                    if (!object.ReferenceEquals(value, null))
                        OnZoneChange(null, EventArgs.Empty);
                    RaisePropertyChangedEvent("Zone");
                }
            }
        }

        /// <summary>
        /// Назначение точки на траектории (набор, снижение)
        /// </summary>
        public SpecialPointPurpose Purpose
        {
            get { return _purpose; }
            set
            {
                _purpose = value;
                RaisePropertyChangedEvent("Purpose");
            }
        }

        /// <summary>
        /// Заявленная путевая скорость
        /// </summary>
        public double Speed
        {
            get { return _speed; }
            set
            {
                // Setting the planned speed also resets the actual speed to the same value. For
                // example, Speed = 400 after SpeedActual = 380 leaves both at 400.
                _speedActual = _speed = value;
                RaisePropertyChangedEvent("Speed");
            }
        }

        /// <summary>
        /// Фактическая воздушная скорость
        /// </summary>
        public double SpeedActual
        {
            get { return _speedActual; }
            set
            {
                _speedActual = value;
                RaisePropertyChangedEvent("SpeedActual");
            }
        }

        /// <summary>
        /// Заявленная барометрическая высота
        /// </summary>
        public double Altitude
        {
            get
            {
                // A non-zero actual altitude wins. With planned 3000 and actual 0 the getter
                // returns 3000; with actual 2500 it returns 2500, and later changes to the planned
                // value stay hidden.
                if (_altitudeActual != 0)
                    return _altitudeActual;
                else
                    return _altitude;
            }
            set
            {
                // Only the planned value is written. While AltitudeActual is non-zero, the getter
                // keeps returning the actual value.
                _altitude = value;
                RaisePropertyChangedEvent("Altitude");
            }
        }

        /// <summary>
        /// Фактическая барометрическая высота
        /// </summary>
        public double AltitudeActual
        {
            get { return _altitudeActual; }
            set
            {
                _altitudeActual = value;
                RaisePropertyChangedEvent("AltitudeActual");
            }
        }

        /// <summary>
        /// Заявленное время пролёта
        /// </summary>
        public DateTime Time
        {
            get { return _ETO; }
            set
            {
                // When a stay exists (ETO and ETD both set and different), its length is
                // re-derived before ETO moves, unless the new time equals ETD. Example: ETO 10:00,
                // ETD 10:30, Time = 11:00 gives a stay of 30 min, then ETO 11:00 and ETD 11:30.
                if (_ETO != DateTime.MinValue && _ETD != DateTime.MinValue && _ETD != _ETO)
                {
                    if (_ETD != value)
                        _timeOnLand = _ETD - _ETO;
                }

                // If the actual pass time has been equal to the planned one, it follows the new
                // planned time. The TimeActual setter is used, so it may also re-derive the stay
                // from the actual times.
                if (_ATO == _ETO && _ETO != DateTime.MinValue)
                    TimeActual = value;
                _ETO = value;

                // With no stored stay, ETD is left as it was, so a plain pass point keeps ETD at
                // MinValue.
                if (_timeOnLand != TimeSpan.Zero)
                    _ETD = _ETO + _timeOnLand;
                RaisePropertyChangedEvent("Time");
            }
        }
        /// <summary>
        /// Фактическое время пролёта
        /// </summary>
        public DateTime TimeActual
        {
            get { return _ATO; }
            set
            {
                // The stay is taken from the actual times when both are set and differ, and this
                // happens before ATO changes. ETD is not moved here.
                if (_ATO != DateTime.MinValue && _ATD != DateTime.MinValue && _ATD != _ATO)
                {
                    _timeOnLand = _ATD - _ATO;
                }
                _ATO = value;
                RaisePropertyChangedEvent("TimeActual");
            }
        }
        /// <summary>
        /// Заявленное время расчёта (отлёта)
        /// </summary>
        public DateTime OffTime
        {
            // With no departure time set, the pass time is returned. OffTime is therefore MinValue
            // only when ETO is as well.
            get { return _ETD == DateTime.MinValue ? _ETO : _ETD; }
            set
            {
                // A departure time that Utils.TimeEquals judges equal to the pass time clears ETD
                // and the stay. The point then stops being a landing point by its times.
                if (Utils.TimeEquals(value, _ETO, 0.9))//Запас по времени для суперклиеров - сбли, захватывающие всю зону проведения учений
                {
                    _ETD = DateTime.MinValue;
                    _timeOnLand = TimeSpan.Zero;
                }
                else
                {
                    // Otherwise the stay becomes ETD - ETO. For example, ETO 10:00 and value 10:45
                    // give 45 min, and a value before ETO gives a negative span.
                    _ETD = value;
                    if (_ETD == DateTime.MinValue)
                        _timeOnLand = TimeSpan.Zero;
                    else
                        _timeOnLand = _ETD - _ETO;
                }
                RaisePropertyChangedEvent("OffTime");
            }
        }
        /// <summary>
        /// Фактическое время расчёта (отлёта)
        /// </summary>
        public DateTime OffTimeActual
        {
            get { return _ATD; }
            set
            {
                // Only the actual departure is stored; the stay length is not recomputed here.
                _ATD = value;
                RaisePropertyChangedEvent("OffTimeActual");
            }
        }
        /// <summary>
        /// Наиболее точное время, либо из ATC, либо из расчетов
        /// </summary>
        public DateTime AccurateTime { get { return this._ATO != DateTime.MinValue ? this._ATO : _ETO; } }
        /// <summary>
        /// Наиболее точное время ухода, либо из ATC, либо из расчетов
        /// </summary>
        public DateTime AccurateOffTime { get { return OffTimeActual != DateTime.MinValue ? OffTimeActual : OffTime; } }


        /// <summary>
        /// Характеризует, является ли точка точкой посадки/работы
        /// </summary>
        public bool IsLandOrWorkPoint
        {
            // True for a planned stay (ETO and ETD both set and different) or whenever a zone is
            // set. It tests the times themselves, not _timeOnLand.
            get { return (_ETO != _ETD && _ETD != DateTime.MinValue && _ETO != DateTime.MinValue) || !ReferenceEquals(null, _zone); }
        }
        /// <summary>
        /// Является ли точка точкой работы
        /// </summary>
        public bool IsWorkPoint
        {
            get { return !ReferenceEquals(null, _zone); }
        }
        /// <summary>
        /// Является ли точка точкой посадки
        /// </summary>
        public bool IsLandPoint
        {
            // Needs a planned stay and a MapPoint that reports CanLand. A zone alone does not make
            // a landing point.
            get { return (_ETO != _ETD && _ETD != DateTime.MinValue && _ETO != DateTime.MinValue && _point is MapPoint && (_point as MapPoint).CanLand); }
        }
        /// <summary>
        /// Время нахождения на точке
        /// </summary>
        public TimeSpan TimeOnLand
        {
            get
            {
                // The stored stay comes first. If it is zero, a set ETD gives ETD - ETO; otherwise
                // the result is zero.
                if (_timeOnLand != TimeSpan.Zero)
                    return _timeOnLand;
                if (_ETD != DateTime.MinValue) 
                    return _ETD - _ETO;
                return TimeSpan.Zero;
            }
        }
        /// <summary>
        /// Дистанция до точки маршрута
        /// </summary>
        public double Distance
        {
            get { return _distance; }
            set
            {
                _distance = value;
                RaisePropertyChangedEvent("Distance");
            }

        }

        /// <summary>
        /// Нужно ли передавать точку
        /// </summary>
        public bool ShouldReport
        {
            // Always false while Manager.PlayingMode is true, whatever value was set.
            get { return _shouldReport && !Manager.PlayingMode; }
            set
            {
                _shouldReport = value;
                RaisePropertyChangedEvent("ShouldReport");
            }
        }
        /// <summary>
        /// Был ли ShouldReport установлен пользователем
        /// </summary>
        public bool ShouldReportSetByUser
        {
            get { return _shouldReportSetByUser; }
            set { _shouldReportSetByUser = value; }
        }

        /// <summary>
        /// Была ли уже передача посадки
        /// </summary>
        public bool Reported
        {
            get
            {
                // A landing or work point counts as reported once its actual departure is known;
                // any other point once its actual pass time is known.
                return IsLandOrWorkPoint ? _ATD != DateTime.MinValue : _ATO != DateTime.MinValue;
            }
        }

        /// <summary>
        /// Возможность посадки или работы
        /// </summary>
        public bool CanLandOrWork
        {
            get
            {
                // Unlike IsLandPoint, times are ignored: a zone, or a MapPoint that reports
                // CanLand, is enough.
                return !ReferenceEquals(null, _zone) || (_point is MapPoint && (_point as MapPoint).CanLand);
            }
        }

        /// <summary>
        /// Маркер сбойного пункта
        /// </summary>
        public bool PartError { get; set; }

        /// <summary>
        /// Определяет, требуется ли передача посадки/взлета
        /// </summary>
        public FlightChangedItem ShouldReportLandingOrDeparture
        {
            get
            {
                // Checked in order: a point without a stay or zone needs a crew report; a landing
                // or work point without ATO needs ARR; with ATO but no ATD it needs DEP; with both
                // it needs nothing.
                if (!IsLandOrWorkPoint)
                {
                    return FlightChangedItem.CrewReport;
                }
                if (_ATO == DateTime.MinValue)
                {
                    return FlightChangedItem.ARR;
                }
                if (_ATD == DateTime.MinValue)
                {
                    return FlightChangedItem.DEP;
                }
                return FlightChangedItem.None;
            }
        }

        /// <summary>
        /// Сектор ЕС ОрВД вхождения
        /// </summary>
        public AirspaceVolume SectorIn { get; set; }
        /// <summary>
        /// Сектор ЕС ОрВД выхода
        /// </summary>
        public AirspaceVolume SectorOut { get; set; }

        /// <summary>
        /// Сегмент воздушной трассы, к которой привязана точка (то есть точка является пунктом именованного маршрута)
        /// </summary>
        public AirwaySegment Segment { get; set; }

        /// <summary>
        /// Поле, к которому относится точка
        /// </summary>
        public Field Field { get; set; }

        /// <summary>
        /// Определяет, является ли пунктом маршрута мапполия, не являющаяся зоной или полем.
        /// </summary>
        public bool IsRegisteredPoint
        {
            get
            {
                // A zone point is never registered, even if its coordinate is a MapPoint.
                if (!ReferenceEquals(null, _zone))//если точка является зоной - то она не зарегистрированная точка
                    return false;
                // Only MapPoints of the five listed facility types count; any other coordinate
                // type returns false.
                if (this.Point is MapPoint)
                {
                    MapPoint mp = this.Point as MapPoint;
                    return mp.Type == FacilityType.Airport || mp.Type == FacilityType.POD || mp.Type == FacilityType.GeoPoint
                        || mp.Type == FacilityType.PDZ || mp.Type == FacilityType.VORDME;
                }
                return false;
            }
        }

        /// <summary>
        /// Serialized under "pi", as isPointOut is under "po"; the setters raise no property
        /// events.
        /// </summary>
        bool isPointIn;
        /// <summary>
        /// Свойство, показывающее что точка - точка входа в сектор
        /// </summary>
        public bool IsPointIn
        {
            get { return isPointIn; }
            set { isPointIn = value; }
        }
        bool isPointOut;
        /// <summary>
        /// Свойство, показывающее что точка - точка выхода в сектор
        /// </summary>
        public bool IsPointOut
        {
            get { return isPointOut; }
            set { isPointOut = value; }
        }

        /// <summary>
        /// Only Airport coordinates can match, and only for classes G and C; any other class, space
        /// type or coordinate returns false.
        /// </summary>
        public bool HasClass(FlightSpaceType spaceType)
        {
            if (Point is Airport)
            {
                var airport = Point as Airport;
                return (airport.Class == AirportSpaceClass.G && spaceType == FlightSpaceType.G)
                    || (airport.Class == AirportSpaceClass.C && spaceType == FlightSpaceType.C);
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Непосредственно прямое преобразование к координате
        /// </summary>
        /// <param name="Point"></param>
        /// <returns></returns>
        public static implicit operator Coordinate(FlightPoint Point)
        {
            // Hands out the stored coordinate object itself. A null FlightPoint throws
            // NullReferenceException here.
            return Point.Point;
        }

        /// <summary>
        /// Используется для определения пролёта контрольной точки
        /// </summary>
        /// <returns>true, если объект является точкой маршрута или зоной</returns>
        public bool IsNamedRoutePointOrZone()
        {
            // True for a MapPoint coordinate or any zone; plain coordinates made by interpolation
            // return false.
            return Point is MapPoint || !ReferenceEquals(null, Zone);
        }

        /// <summary>
        /// Присваивает другую точку
        /// </summary>
        /// <param name="other"></param>
        public virtual void Assign(FlightPoint other)
        {
            // A null source is ignored and leaves this point unchanged.
            if (!ReferenceEquals(null, other))
            {
                // Point and Zone go through their setters so subscriptions move. If the source has
                // a zone that differs from the current one, the Zone setter then replaces _point
                // with that zone's centre.
                Point = other.Point;
                Zone = other.Zone;
                // These are raw field copies: no property events, none of the Time setter's stay
                // logic, and _timeOnLand is not copied.
                this._altitude = other._altitude;
                this._speed = other._speed;
                this._altitudeActual = other._altitudeActual;
                this._speedActual = other._speedActual;
                this._ETO = other._ETO;
                this._ATO = other._ATO;
                this._ETD = other._ETD;
                this._ATD = other._ATD;
                this._distance = other._distance;
                this._purpose = other._purpose;
                Field = other.Field;
                SectorIn = other.SectorIn;
                SectorOut = other.SectorOut;
            }
        }

        /// <summary>
        /// Equality is by coordinate only. A FlightPart matches if either of its end points has
        /// this coordinate, and any other object is compared directly against the coordinate.
        /// </summary>
        public override bool Equals(object Other)
        {
            if (Other is FlightPart)
            {
                FlightPart part = (FlightPart)Other;
                return _point.Equals(part.First._point) || _point.Equals(part.Second._point);
            }
            if (Other is FlightPoint)
                return _point.Equals((Other as FlightPoint)._point);
            return _point.Equals(Other);
        }

        /// <summary>
        /// The hash follows the coordinate, so points compared through Equals(object) hash
        /// consistently with it.
        /// </summary>
        public override int GetHashCode()
        {
            return _point.GetHashCode();
        }

        protected void OnPointChange(object Sender, EventArgs Args)
        {
            RaiseChangedEvent();
        }

        /// <summary>
        /// Called by the Zone setter with a null sender and by the zone's Changed event. The zone
        /// centre is written straight into _point, so the coordinate subscription is not moved.
        /// </summary>
        protected void OnZoneChange(object Sender, EventArgs Args)
        {
            _point = _zone.GetCenter();
            RaiseChangedEvent();
        }

        public override string ToString()
        {
            // The base text is the zone's text, or else the MapPoint's text. One purpose tag is
            // then appended after "/" (for example "наб" for ClimbEnd), and at most one tag is
            // shown even when several flags are set.
            string mark = String.Empty;
            if (!ReferenceEquals(null, _zone))
            {
                mark = _zone.ToString();
            }
            else if (this.Point is MapPoint)
            {
                mark = this.Point.ToString();
            }
            if ((_purpose & SpecialPointPurpose.ClimbEnd) == SpecialPointPurpose.ClimbEnd)
            {
                mark += (!String.IsNullOrEmpty(mark) ? "/" : "") + "наб";
            }
            else if ((_purpose & SpecialPointPurpose.DescendStart) == SpecialPointPurpose.DescendStart)
            {
                mark += (!String.IsNullOrEmpty(mark) ? "/" : "") + "снж";
            }
            else if ((_purpose & SpecialPointPurpose.ClimbStage) == SpecialPointPurpose.ClimbStage)
            {
                mark += (!String.IsNullOrEmpty(mark) ? "/" : "") + "слой наб.";
            }
            else if ((_purpose & SpecialPointPurpose.DescendStage) == SpecialPointPurpose.DescendStage)
            {
                mark += (!String.IsNullOrEmpty(mark) ? "/" : "") + "слой снж.";
            }
            else if ((_purpose & SpecialPointPurpose.SlowDownBegin) == SpecialPointPurpose.SlowDownBegin)
            {
                mark += (!String.IsNullOrEmpty(mark) ? "/" : "") + "нач.трм";
            }
            else if ((_purpose & SpecialPointPurpose.SlowDownEnd) == SpecialPointPurpose.SlowDownEnd)
            {
                mark += (!String.IsNullOrEmpty(mark) ? "/" : "") + "окон.трм";
            }
            else if ((_purpose & SpecialPointPurpose.AltitudeClimbBegin) == SpecialPointPurpose.AltitudeClimbBegin)
            {
                mark += (!String.IsNullOrEmpty(mark) ? "/" : "") + "нач.наб";
            }
            else if ((_purpose & SpecialPointPurpose.AltitudeClimbEnd) == SpecialPointPurpose.AltitudeClimbEnd)
            {
                mark += (!String.IsNullOrEmpty(mark) ? "/" : "") + "окон.наб";
            }
            else if ((_purpose & SpecialPointPurpose.AltitudeDescendBegin) == SpecialPointPurpose.AltitudeDescendBegin)
            {
                mark += (!String.IsNullOrEmpty(mark) ? "/" : "") + "нач.снж";
            }
            else if ((_purpose & SpecialPointPurpose.AltitudeDescendEnd) == SpecialPointPurpose.AltitudeDescendEnd)
            {
                mark += (!String.IsNullOrEmpty(mark) ? "/" : "") + "окон.снж";
            }
            else if ((_purpose & SpecialPointPurpose.SectorInOut) == SpecialPointPurpose.SectorInOut)
            {
                // Sector text is appended after a space rather than "/". Both sectors print as
                // "out/in", and a point with neither sector prints "вх/вых".
                if (!String.IsNullOrEmpty(mark)) mark += " ";
                if (ReferenceEquals(SectorIn, null))
                {
                    if (ReferenceEquals(SectorOut, null))
                        mark += "вх/вых";
                    else
                        mark += "вых " + SectorOut.ToString();
                }
                else
                {
                    if (ReferenceEquals(SectorOut, null))
                        mark += "вх " + SectorIn.ToString();
                    else
                        mark += SectorOut.ToString() + "/" + SectorIn.ToString();
                }
            }
            // A point with no zone, no MapPoint and no matching tag falls back to the coordinate's
            // own text.
            if (string.IsNullOrEmpty(mark) && !ReferenceEquals(null, _point))
            {
                mark = _point.ToString();
            }
            return mark;
        }

        public string GetSpeedAltutudeString(int altitude = 0)
        {
            // A non-zero argument replaces the planned altitude in the text; the speed is always
            // the planned one.
            return FlightPlan.FormatSpeed(_speed) + FlightPlan.FormatAltitude((altitude != 0) ? altitude : _altitude);
        }

        public void ApplyTimeDelta(TimeSpan delta)
        {
            // OffTime is read before Time changes, because the Time setter may already move ETD.
            // Example: ETO 10:00, ETD 10:30, delta +1 h gives ETO 11:00 and ETD 11:30, and OffTime
            // = 11:30 keeps the 30 min stay.
            DateTime offTime = OffTime;
            Time += delta;
            if (IsLandOrWorkPoint)
            {
                // OffTime is shifted from its value before the shift, only for landing or work
                // points, because the Time setter already moves ETD when a stay is stored.
                OffTime = offTime + delta;
            }
        }

        #region IEquatable<FlightPoint> Members

        /// <summary>
        /// The typed overload compares references only. Two distinct points at the same coordinate
        /// are unequal here but equal through Equals(object).
        /// </summary>
        public bool Equals(FlightPoint other)
        {
            return ReferenceEquals(this, other);
        }

        /// <summary>
        /// Сравнивает две точки по всем параметрам
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool FullEquals(FlightPoint other)
        {
            // Compares coordinate, planned altitude, planned speed and ETO; actual values and
            // departure times are ignored. A null argument throws.
            return _point.Equals(other._point) &&
                _altitude == other._altitude &&
                _speed == other._speed &&
                _ETO == other._ETO;
        }

        #endregion

        /// <summary>
        /// Удаляет обработчики событий
        /// </summary>
        public void Unsubscribe()
        {
            // Detaches the coordinate handler.
            if (!ReferenceEquals(_point, null))
                this.Point.Changed -= OnPointChange;
        }

        /// <summary>
        /// Добавляет обработчики событий
        /// </summary>
        public void Subscribe()
        {
            // Each call adds another handler, so calling it twice makes coordinate changes raise
            // Changed twice.
            if (!ReferenceEquals(_point, null))
                this.Point.Changed += OnPointChange;
        }
    }

    /// <summary>
    /// A FlightPoint bound to a flight and to an index into its plan's Parts, where -1 means the
    /// moment is on no part.
    /// </summary>
    [Serializable]
    public class FlightMoment : FlightPoint, ICloneable, ISerializable
    {
        /// <summary>
        /// Shared by all moments. A coefficient closer than this to 0 or 1 snaps to that part end:
        /// with 0.03, a coefficient of 0.02 copies First and 0.98 copies Second.
        /// </summary>
        public static double PartEndsPrecision = 0.03;

        protected Flight _flight;
        /// <summary>
        /// Номер части
        /// </summary>
        protected Int32 _partNo = -1;

        /// <summary>
        /// Runs FlightPoint(), so the moment starts at (0,0) with no flight and part -1.
        /// </summary>
        public FlightMoment()
        {
        }

        public FlightMoment(Flight Flight)
        {
            _flight = Flight;
        }

        public FlightMoment(Flight Flight, FlightPoint Point)
            : base(Point)
        {
            _flight = Flight;
            // The part index is found from the source point's planned time. A null flight gives
            // -1.
            _partNo = ReferenceEquals(null, _flight) ? -1 : _flight.FlightPlan.Parts.IndexOf(Flight.GetFlightPart(Point.Time));
        }

        public FlightMoment(Flight Flight, Coordinate Point)
            : base(Point)
        {
            _flight = Flight;
        }

        public FlightMoment(Flight Flight, Coordinate Point, Int32 PartNo)
            : base(Point)
        {
            _flight = Flight;
            // Finds the first plan point whose coordinate matches with == and whose index is at
            // least PartNo. If one is found, its data is copied and the given coordinate object is
            // then put back directly; otherwise the part extrapolates a moment for the coordinate.
            FlightPoint pt = _flight.FlightPlan.Points.Find(pt1 => pt1.Point == Point && _flight.FlightPlan.Points.IndexOf(pt1) >= PartNo);
            if (!ReferenceEquals(null, pt))
            {
                Assign(new FlightMoment(Flight, pt));
                _point = Point;
            }
            else
                Assign(_flight.FlightPlan.Parts[PartNo].ExtrapolateMoment(Point));
            // The coordinate itself is tagged with the part number it was placed on.
            Point.Tag = PartNo;
        }

        /// <summary>
        /// Coeff is the fraction along the part, from First (0) to Second (1). This constructor
        /// runs FlightPoint(), so the X and Y writes go into a fresh coordinate, not into a plan
        /// point's.
        /// </summary>
        public FlightMoment(FlightPart Part, double Coeff)
        {
            try
            {
                _flight = Part.Flight;
                if (Coeff < PartEndsPrecision)
                {
                    Assign(Part.First);
                }
                else if (Coeff > (1 - PartEndsPrecision))
                {
                    Assign(Part.Second);
                }
                else
                {
                    var First = Part.First;
                    var Second = Part.Second;
                    // Linear interpolation: First.X 0, Second.X 100 and Coeff 0.25 give X 25.
                    // Times 10:00 and 10:40 give ETO 10:10. Distance adds 0.25 of Part.Length to
                    // First's distance.
                    this._point.X = First.Point.X + (Second.Point.X - First.Point.X) * Coeff;
                    this._point.Y = First.Point.Y + (Second.Point.Y - First.Point.Y) * Coeff;
                    this._distance = Part.Length * Coeff + First.Distance;
                    this._ETO = First.Time + TimeSpan.FromSeconds((Second.Time - First.Time).TotalSeconds * Coeff);
                    Altitude = First.Altitude + (Second.Altitude - First.Altitude) * Coeff;
                    this._speed = First.Speed + (Second.Speed - First.Speed) * Coeff;
                    Field = Part.Field;
                }
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, leaving the moment with whatever was assigned
                // so far.
                Utils.Log.Add(e);
            }
            // Kept in its own try so the part index is still set when interpolation failed.
            try
            {
                _partNo = ReferenceEquals(null, _flight) ? -1 : _flight.FlightPlan.Parts.IndexOf(Part);
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
            }
        }

        public FlightMoment(FlightMoment other)
            : base(other)
        {
            _flight = other._flight;
            _partNo = other._partNo;
        }

        protected FlightMoment(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Unlike the base constructors, which pass false, this turns event raising back on
            // after deserialization.
            this.SetAllowRaiseEvents(true);
            _flight = (Flight)info.GetValue("o", typeof(Flight));
            _partNo = info.GetInt32("p");
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Keys "o" and "p" are added after the base keys and must match the serialization
            // constructor.
            info.AddValue("o", _flight);
            info.AddValue("p", _partNo);
        }

        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {

        }

        /// <summary>
        /// Полет, для которого рассчитывается положение
        /// </summary>
        public Flight Flight
        {
            get { return _flight; }
        }

        /// <summary>
        /// Номер части
        /// </summary>
        public Int32 PartNo
        {
            get { return _partNo; }
            set { _partNo = value; }
        }

        /// <summary>
        /// Смещает положение до указанного момента времени
        /// </summary>
        /// <param name="Time"></param>
        public void ProceedTo(DateTime Time)
        {
            try
            {
                // With a current part, an index past the end wraps to 0. The moment moves to the
                // next part at most once per call, once Time is after the part's Second.Time; a
                // Time beyond that part's end is still extrapolated on it.
                if (_partNo > -1)
                {
                    if (_partNo >= _flight.FlightPlan.Parts.Count)
                        _partNo = 0;
                    FlightPart part = _flight.FlightPlan.Parts[_partNo];
                    if (Time > part.Second.Time)
                        _partNo++;
                    // Stepping past the last part clears the part number and leaves the position
                    // unchanged. With three parts, for example, index 2 plus one step gives 3,
                    // which becomes -1.
                    if (_partNo == _flight.FlightPlan.Parts.Count)
                    {
                        _partNo = -1;
                        return;
                    }
                    Extrapolate(_flight.FlightPlan.Parts[_partNo], Time);
                }
                else
                {
                    // Without a part, the moment starts on part 0 only when Time lies within the
                    // plan's first and last pass times.
                    if (_flight.FlightPlan.First.Time <= Time && Time <= _flight.FlightPlan.Last.Time)
                    {
                        Extrapolate(_flight.FlightPlan.Parts[0], Time);
                        _partNo = 0;
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike the constructors, failures are logged and then rethrown.
                Utils.Log.Add(e);
                throw;
            }
        }

        public void Move(DateTime time)
        {
            if (ReferenceEquals(null, _flight) || _flight.FlightPlan.Points.Count == 0) return;
            // The moment is cleared first, so a time outside the window leaves it on no part, with
            // its position unchanged.
            _partNo = -1;
            // The window runs from the first point's most accurate departure to the last point's
            // most accurate pass time.
            if (time < _flight.FlightPlan.First.AccurateOffTime || time > _flight.FlightPlan.Last.AccurateTime)
            {
                return;
            }

            _partNo = 0;
            // Linear scan to the first part whose ExitTime is not before the requested time.
            while (_flight.FlightPlan.Parts[_partNo].ExitTime < time)
                _partNo++;

            Extrapolate(_flight.FlightPlan.Parts[_partNo], time);
        }

        /// <summary>
        /// Jumps straight to the given part without updating _partNo; only -1 is rejected, and no
        /// other bounds are checked.
        /// </summary>
        public void Move(DateTime time, int partNo)
        {
            if (ReferenceEquals(null, _flight) || _flight.FlightPlan.Points.Count == 0) return;
            if (partNo == -1) return;

            Extrapolate(_flight.FlightPlan.Parts[partNo], time);
        }

        protected void Extrapolate(FlightPart Part, DateTime T)
        {
            var First = Part.First;
            var Second = Part.Second;
            // A time before First's departure is clamped to it, so during a stay on First the
            // moment stays at First.
            if (T < First.AccurateOffTime)
            {
                T = First.AccurateOffTime;
            }

            // K is the fraction of the leg flown. Off 10:00, arrival 10:20 and T 10:05 give K =
            // 0.25. K is not capped at 1.
            Double K = (T - First.AccurateOffTime).TotalSeconds / (Second.AccurateTime - First.AccurateOffTime).TotalSeconds;

            // ETO is written directly, bypassing the Time setter's stay logic and its property
            // event.
            _ETO = T;
            // A moment made from a plan point shares that point's coordinate: it gets its own copy
            // before moving, so the plan point stays where it is.
            if (_flight.FlightPlan.Points.Exists(p => ReferenceEquals(p.Point, _point)))
                Point = new Coordinate(_point);
            _point.X = First.Point.X + (Second.Point.X - First.Point.X) * K;
            _point.Y = First.Point.Y + (Second.Point.Y - First.Point.Y) * K;
            Altitude = First.Altitude + (Second.Altitude - First.Altitude) * K;
            _speed = First.Speed + (Second.Speed - First.Speed) * K;
            // Distance is interpolated from the two points' distances, whereas the part
            // constructor uses Part.Length.
            _distance = First.Distance + (Second.Distance - First.Distance) * K;
        }

        /// <summary>
        /// Copying from another moment also takes its flight and part index. Copying from a plain
        /// point keeps this moment's own flight and part.
        /// </summary>
        public override void Assign(FlightPoint other)
        {
            if (other is FlightMoment)
            {
                base.Assign(other);
                _flight = (other as FlightMoment)._flight;
                _partNo = (other as FlightMoment)._partNo;
                return;
            }
            base.Assign(other);
        }

        public override object Clone()
        {
            return new FlightMoment(this);
        }
    }

    /// <summary>
    /// A FlightMoment that carries conflict status flags and a change event; conflicts are ordered
    /// by their planned time.
    /// </summary>
    [Serializable]
    public class Conflict : FlightMoment, IComparable
    {
        protected bool _inSelection = true;
        protected bool _active;
        protected bool _actual;
        protected bool _eliminated;
        protected bool _original;
        protected int _id;
        /// <summary>
        /// Первоначальное время.
        /// </summary>
        protected DateTime _prevTime;
        /// <summary>
        /// Уникальный ключ, по которому можно найти создавший его полёт.
        /// </summary>
        protected string _key = String.Empty;

        /// <summary>
        /// Not serialized, so a deserialized conflict starts with no subscribers.
        /// </summary>
        [NonSerialized]
        private EventHandler<ConflictChangedArgs> _ConflictChanged;

        /// <summary>
        /// Built through FlightMoment(Flight, Coordinate), so the key stays empty and Actual stays
        /// false.
        /// </summary>
        public Conflict(Flight Flight, Coordinate Point)
            : base(Flight, Point)
        {
        }

        public Conflict(Flight flight)
            : base(flight)
        {
            // The key joins the flight's NumberWithReg and Id as text, and ToString returns it.
            _key = flight.NumberWithReg + flight.Id;
            _actual = true;
        }
        public Conflict(FlightMoment Moment)
            : base(Moment)
        {
            // Copies all moment data; the source moment must have a non-null flight for the key.
            _key = Moment.Flight.NumberWithReg + Moment.Flight.Id;
            _actual = true;
        }

        public DateTime PrevTime
        {
            get { return _prevTime; }
            set { _prevTime = value; }
        }

        public bool Active
        {
            get { return _active; }
            set
            {
                // An event is raised only on a real change. Turning Active off is still reported,
                // because Active events are exempt from the active check.
                if (_active != value)
                {
                    _active = value;
                    RaiseConflictChangedEvent(ConflictParameter.Active);
                }
            }
        }

        public bool Actual
        {
            get { return _actual; }
            set
            {
                if (_actual != value)
                {
                    _actual = value;
                    RaiseConflictChangedEvent(ConflictParameter.Actual);
                }
            }
        }

        public bool InSelection
        {
            get { return _inSelection; }
            set
            {
                // No change event is raised for selection.
                _inSelection = value;
            }
        }

        public bool Eliminated
        {
            get { return _eliminated; }
            set
            {
                if (_eliminated != value)
                {
                    _eliminated = value;
                    // Clearing the eliminated flag also drops the attached edit command.
                    if (!_eliminated)
                        Command = null;
                    RaiseConflictChangedEvent(ConflictParameter.Eliminated);
                }
            }
        }

        public bool Original
        {
            get { return _original; }
        }

        public int ID
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    RaiseConflictChangedEvent(ConflictParameter.ID);
                }
            }
        }

        public string Key
        {
            get { return _key; }
        }

        protected string _code = null;
        public string Code { get { return _code; } }

        /// <summary>
        /// Может быть null
        /// </summary>
        protected FlightEditCommand _command;
        public FlightEditCommand Command
        {
            get { return _command; }
            set { _command = value; }
        }

        public bool IsConflictActual(DateTime MinP, DateTime MaxP)
        {
            // Both bounds are exclusive: a conflict exactly at MinP or MaxP is not actual.
            return MinP < _ETO && _ETO < MaxP;
        }

        /// <summary>
        /// Определяет, относится ли конфликт к указанному полёту
        /// </summary>
        /// <param name="Flight">Полёт, для которого происходит вычисление конфликтов</param>
        /// <returns></returns>
        public virtual bool HasFlight(Flight Flight)
        {
            // Subclasses can override this; here it matches only the conflict's own flight.
            return Flight == _flight;
        }

        public virtual bool HasParticipants(Flight Flight, object Target)
        {
            // The base ignores Target and compares the flight by reference.
            return ReferenceEquals(_flight, Flight);
        }

        public virtual void Recalc()
        {
        }

        public override string ToString()
        {
            return _key;
        }

        public override bool Equals(object Other)
        {
            // Any two conflicts of the same flight are equal, whatever their time or coordinate.
            return Other is Conflict && _flight == (Other as Conflict)._flight;
        }

        public override int GetHashCode()
        {
            // Combines the coordinate's hash with the flight's; a null flight throws here.
            return base.GetHashCode() ^ _flight.GetHashCode();
        }

        public override object Clone()
        {
            return new Conflict(this);
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Orders by planned time; a null or non-Conflict argument throws ArgumentException.
            if (obj is Conflict)
                return _ETO.CompareTo(((Conflict)obj)._ETO);
            else
                throw new ArgumentException("object is not a Conflict");
        }

        #endregion

        public event EventHandler<ConflictChangedArgs> ConflictChanged
        {
            add
            {
                // Lock-free update: combine with the current list, then swap only if no other
                // thread changed it meanwhile; otherwise retry with the newer list. Concurrent
                // adds and removes therefore do not lose handlers.
                EventHandler<ConflictChangedArgs> HNew = _ConflictChanged;
                EventHandler<ConflictChangedArgs> HOld;
                do
                {
                    HOld = HNew;
                    EventHandler<ConflictChangedArgs> HUse = (EventHandler<ConflictChangedArgs>)Delegate.Combine(HOld, value);
                    HNew = System.Threading.Interlocked.CompareExchange<EventHandler<ConflictChangedArgs>>(ref _ConflictChanged, HUse, HOld);
                } while (!ReferenceEquals(HNew, HOld));
            }

            remove
            {
                // Same compare-and-swap loop as add, using Delegate.Remove.
                EventHandler<ConflictChangedArgs> HNew = _ConflictChanged;
                EventHandler<ConflictChangedArgs> HOld;
                do
                {
                    HOld = HNew;
                    EventHandler<ConflictChangedArgs> HUse = (EventHandler<ConflictChangedArgs>)Delegate.Remove(HOld, value);
                    HNew = System.Threading.Interlocked.CompareExchange<EventHandler<ConflictChangedArgs>>(ref _ConflictChanged, HUse, HOld);
                } while (!ReferenceEquals(HNew, HOld));
            }
        }

        protected void RaiseConflictChangedEvent(ConflictParameter Parameter)
        {
            // With no subscribers nothing is raised. Otherwise an event goes out only while the
            // conflict is active, or when the change is to Active itself.
            if (!ReferenceEquals(null, _ConflictChanged))
                if (_active || Parameter == ConflictParameter.Active)
                    _ConflictChanged(this, new ConflictChangedArgs(this, Parameter));
        }
    }

    /// <summary>
    /// Данные о конфликте
    /// </summary>
    public class ConflictChangedArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only.
        /// </summary>
        protected Conflict _conflict;
        protected ConflictParameter _parameter;

        public ConflictChangedArgs(Conflict Conflict, ConflictParameter Parameter)
        {
            _conflict = Conflict;
            _parameter = Parameter;
        }

        /// <summary>
        /// Конфликт, для которого произошло изменение
        /// </summary>
        public Conflict Conflict
        {
            get { return _conflict; }
        }

        /// <summary>
        /// Изменяемый параметр
        /// </summary>
        public ConflictParameter Parameter
        {
            get { return _parameter; }
        }
    }
}

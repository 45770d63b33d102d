/*
 * Keeps a flight's route as an ordered list of points and derives the legs (FlightPart) between
 * each pair of neighbours. Change events on the point list rebuild the legs and the cumulative
 * distances. Edits to the leg list rebuild the points. Calculate fills in default speed and
 * altitude, removes generated points, times every point and, when RunSettings.Settings.IsGC is
 * set, adds climb and descent profile points and level-change points. Other methods shift times
 * when reports arrive, extrapolate by time or location, intersect the route with airspace volumes,
 * crop it to a zone, insert sector crossings and format it as route text. The methods share
 * _points, _parts, _allPoints and the two special-point references, and the leg list must stay one
 * shorter than the point list.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ComponentModel;

using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// План полета
    /// </summary>
    [Serializable]
    public class FlightPlan : BaseBeginEndUpdateClass, ICloneable
    {
        /// <summary>
        /// Starts at 9600 from its initializer, and the parameterless constructor lowers it to 300
        /// when IsGC is false. Calculate falls back to it when neither the plan nor the first
        /// cruise leg gives an altitude. The serialization constructor does not chain to the
        /// parameterless one, so a deserialized plan keeps 9600.
        /// </summary>
        [NonSerialized]
        readonly private double DefaultAltitude = 9600;

        /// <summary>
        /// скорость по умолчанию
        /// </summary>
        protected double _speed;
        /// <summary>
        /// Высота по умолчанию
        /// </summary>
        protected double _altitude;
        /// <summary>
        /// Время пересечения точки вылета
        /// </summary>
        protected DateTime? _timeIn;
        /// <summary>
        /// Признак того что маршрут пересекает барьерные зоны
        /// </summary>
        [NonSerialized]
        protected bool _intersected;
        /// <summary>
        /// Признак того что можно вычислять время пролета
        /// </summary>
        [NonSerialized]
        protected bool _canCalculate;
        /// <summary>
        /// Тип ВС
        /// </summary>
        protected AircraftType _type;
        /// <summary>
        /// Ссылка на родительский рейс
        /// </summary>
        protected Flight _owner;
        /// <summary>
        /// Список точек маршрута
        /// </summary>
        [XmlIgnore]
        protected readonly EventedList<FlightPoint> _points;
        /// <summary>
        /// Разбивка маршрута на участки
        /// </summary>
        [NonSerialized, XmlIgnore]
        protected EventedList<FlightPart> _parts;

        /// <summary>
        /// Snapshot copy of the point list. The copy constructor, deserialization, Calculate (when
        /// missing or empty), MakeUp and InsertSectorCross fill it. The Points setter clears it,
        /// and CleanUp unsubscribes its points and drops it.
        /// </summary>
        [NonSerialized, XmlIgnore]
        protected List<FlightPoint> _allPoints;

        /// <summary>
        /// The Points setter finds it through the ClimbEnd flag and SetUprisePoint sets it.
        /// CleanIntermediatePoints reads it to restore the cruise altitude and then clears it.
        /// </summary>
        [NonSerialized, XmlIgnore]
        protected FlightPoint _upriseEndPoint;

        /// <summary>
        /// The Points setter finds it through the DescendStart flag and SetLandPoint sets it.
        /// CleanIntermediatePoints reads it and then clears it.
        /// </summary>
        [NonSerialized, XmlIgnore]
        protected FlightPoint _landStartPoint;

        /// <summary>
        /// default constructor
        /// </summary>
        public FlightPlan()
        {
            // Without IsGC the fallback altitude used by Calculate becomes 300 instead of 9600.
            if(!RunSettings.Settings.IsGC)
            {
                DefaultAltitude = 300;
            }


            // Both lists are created and their handlers attached here, so every constructor that
            // chains to this one starts with point edits rebuilding legs and leg edits rebuilding
            // points.
            _points = new EventedList<FlightPoint>();
            _points.Changed += OnPointsChanged;
            _parts = new EventedList<FlightPart>();
            _parts.Changed += OnPartsChanged;

            // Event raising and inner change processing are switched on, and property change
            // events are not raised again at EndUpdate.
            SetAllowRaiseEvents(true);
            SetAllowProcessInnerChangedEvents(true);

            SetRaisePropertyChangedEventsInEndUpdate(false);
            AfterChanged += OnAfterChanged;
        }

        /// <summary>
        /// constructor FlightPlan
        /// </summary>
        public FlightPlan(Flight Owner)
            : this()
        {
            _owner = Owner;
        }

        /// <summary>
        /// constructor FlightPlan
        /// </summary>
        public FlightPlan(FlightPlan Other, Flight Owner)
            : this()
        {
            SetRaisePropertyChangedEventsInEndUpdate(false);

            _owner = Owner;
            _altitude = Other._altitude;

            // Each point of the source plan is added as point.Clone() through the inner List
            // rather than as the same reference. OnPointsChanged is then called once by hand after
            // all fields are set.
            foreach (FlightPoint point in Other._points)
            {
                _points.List.Add((FlightPoint)point.Clone());
            }

            _speed = Other._speed;
            _timeIn = Other._timeIn;
            // Обработать тип ВС
            _type = Other._type;
            // Rebuilds the legs and cumulative distances for the copied points in one pass. It
            // runs after speed, altitude, time and type are copied.
            OnPointsChanged(this, ListEventArgs.Empty);

            // The snapshot is taken after the legs exist, from the same point objects the plan now
            // holds.
            _allPoints = new List<FlightPoint>(_points.List);
        }
        /// <summary>
        /// Описывает, каким образом сериализуется конкретный объект
        /// в определенном контексте сериализации. При десериализации
        /// вызывается конструктор, соответствующий данному методу.
        /// </summary>
        /// <param name="info"> Параметры сериализации</param>
        /// <param name="context"> Определяет источник и канал десериализации</param>
        protected FlightPlan(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The keys "b" to "f" must match those written in GetObjectData. The legs, the
            // snapshot, the flags and the special-point references are not read here;
            // OnDeserializedMethod rebuilds what it needs.
            _altitude = (double)info.GetValue("b", typeof(double));
            _points = (EventedList<FlightPoint>)info.GetValue("c", typeof(EventedList<FlightPoint>));
            _speed = (double)info.GetValue("d", typeof(double));
            _timeIn = (DateTime?)info.GetValue("e", typeof(DateTime));
            _type = (AircraftType)info.GetValue("f", typeof (AircraftType));
          
        }

        /// <summary>
        /// Описывает, каким образом сериализуется конкретный объект
        /// в определенном контексте сериализации.
        /// </summary>
        /// <param name="info"> Параметры сериализации </param>
        /// <param name="context"> Определяет источник и канал десериализации</param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first. Any key renamed here must also be renamed in the
            // serialization constructor, or older streams cannot be read.
            base.GetObjectData(info, context);
            info.AddValue("b", _altitude);
            info.AddValue("c", _points);
            info.AddValue("d", _speed);
            info.AddValue("e", _timeIn);
            info.AddValue("f",_type);
          
        }
        #region Serialization
        /// <summary>
        /// Runs after the object graph is complete, so _points already holds its deserialized
        /// points. The serialization constructor attaches no handlers, so they are attached here
        /// and the NonSerialized leg list is recreated.
        /// </summary>
        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
            try
            {
                _points.Changed += OnPointsChanged;
                _parts = new EventedList<FlightPart>();
                _parts.Changed += OnPartsChanged;
                // Пересчитать разбьивку маршрута на участки
                try
                {
                    // If rebuilding the legs fails, the error is logged and the owner's
                    // ExecuteState is set to Invalid instead of aborting. The aircraft type lookup
                    // and the snapshot below still run.
                    OnPointsChanged(this, ListEventArgs.Empty);
                }
                catch (Exception exc)
                {
                    Utils.Log.Add(exc);
                    if (!ReferenceEquals(null, _owner))
                    {
                        _owner.ExecuteState = FlightExecuteState.Invalid;
                    }
                }

                // Replaces the deserialized aircraft type with the instance from
                // AircraftType.FindType. The lookup is by Id when Id is non-zero, otherwise by
                // Code with a " " second argument.
                if (!ReferenceEquals(null, _type))
                {
                    // Если ид_типа равен 0 - восстановление проходит по старой схеме
                    if (_type.Id != 0)
                    {
                        _type = AircraftType.FindType(_type.Id);
                    } else
                    {
                        _type =
                            AircraftType.FindType(_type.Code, " ");
                    }
                }

                // The snapshot is taken after the rebuild, so it matches the restored point list.
                _allPoints = new List<FlightPoint>(_points);
                SetAllowRaiseEvents(true);
                SetAllowProcessInnerChangedEvents(true);
            }
            catch (Exception exc)
            {                
                // Any other failure during restoration is only logged, so the plan can be left
                // partly restored, for example without handlers.
                Utils.Log.Add(exc);
            }
        }

        /// <summary>
        /// For each point, swaps its zone, or else its MapPoint, for the object Map.Current returns
        /// from GetSynchronizedObject. The swap happens only when that object is non-null, of the
        /// same kind and a different instance. A point that has a zone never has its Point
        /// replaced. The guard tests Manager.Map while the lookup goes through Map.Current.
        /// </summary>
        public void SyncronizeReferences()
        {
            if (!ReferenceEquals(null, Manager.Map))
            {
                foreach (FlightPoint point in _points)
                {
                    if(!ReferenceEquals(null, point.Zone))
                    {
                        AirspaceVolume vol = Map.Current.GetSynchronizedObject(point.Zone) as AirspaceVolume;
                        if (!ReferenceEquals(null, vol) && !ReferenceEquals(point.Zone, vol))
                        {
                            point.Zone = vol;
                        }
                    }
                    else if (point.Point is MapPoint)
                    {
                        MapPoint mp = Map.Current.GetSynchronizedObject(point.Point) as MapPoint;
                        if (!ReferenceEquals(null, mp) && !ReferenceEquals(point.Point, mp))
                        {
                            point.Point = mp;
                        }
                    }
                 
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Рейс
        /// </summary>
        public Flight Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
        /// <summary>
        /// Первая точка маршрута
        /// </summary>
        public FlightPoint First
        {
            // Indexes directly with no empty check, so First and Last need at least one point.
            get { return _points[0]; }
        }
        /// <summary>
        /// Последняя точка маршрута
        /// </summary>
        public FlightPoint Last
        {
            get { return _points[_points.Count - 1]; }
        }
        /// <summary>
        /// Скорость
        /// </summary>
        public double Speed
        {
            get { return _speed; }
            set
            {
                // Only points whose speed equals the old plan speed take the new value, and
                // individually set speeds are kept. Example: plan 800 with point speeds 800, 800
                // and 650, then set to 900, gives 900, 900 and 650.
                foreach (FlightPoint point in _points)
                {
                    if (point.Speed == _speed)
                        point.Speed = value;
                }
                _speed = value;
                UpdateCanCalculate();
                RaisePropertyChangedEvent("Speed");
            }
        }
        /// <summary>
        /// Высота
        /// </summary>
        public double Altitude
        {
            get { return _altitude; }
            set
            {
                // Points that still carry the old plan altitude follow the new one, and points
                // with their own altitude keep it, as the Speed setter does.
                foreach (FlightPoint point in _points)
                {
                    if (point.Altitude == _altitude)
                        point.Altitude = value;
                }
                _altitude = value;
                UpdateCanCalculate();
                RaisePropertyChangedEvent("Altitude");
            }
        }

        /// <summary>
        /// Точка начала снижения (посадки)
        /// </summary>
        public FlightPoint LandStartPoint
        {
            // Null after CleanIntermediatePoints. It is set by the Points setter from the
            // DescendStart flag or by SetLandPoint during Calculate.
            get { return _landStartPoint; }
        }

        /// <summary>
        /// Точка конца набора (вылета)
        /// </summary>
        public FlightPoint UpriseEndPoint
        {
            // Null after CleanIntermediatePoints. It is set by the Points setter from the ClimbEnd
            // flag or by SetUprisePoint during Calculate.
            get { return _upriseEndPoint; }
        }

        /// <summary>
        /// Проходит ли маршрут по барьерным зонам
        /// </summary>
        public bool Intersected
        {
            // Calculate, CleanUp and MakeUp reset it to false, and otherwise callers set it.
            get { return _intersected; }
            set { _intersected = value; }
        }
        /// <summary>
        /// Тип ВС
        /// </summary>
        public AircraftType AircraftType
        {
            get { return _type; }
            set
            {
                // Unlike Speed and Altitude, setting the type raises no property change event, but
                // it does refresh CanCalculate.
                _type = value;
                UpdateCanCalculate();
            }
        }

        /// <summary>
        /// Время пролета точки взлета
        /// </summary>
        public DateTime? TimeIn
        {
            get { return _timeIn; }
            set
            {
                // Null is refused with a NullReferenceException, so TimeIn can only be cleared by
                // a constructor or deserialization.
                if (!value.HasValue)
                    throw new NullReferenceException("Значение не должно быть null");
                // The shift branch needs points, a new value that differs from the first point's
                // time, and an existing _timeIn. Otherwise the value is just stored, with no event
                // and no CanCalculate refresh.
                if (_points.Count > 0 && value != _points[0].Time && !ReferenceEquals(null, _timeIn))
                {
                    // When the old value is DateTime.MinValue, no point is moved and only the
                    // stored time changes. Otherwise every point moves by the same amount as
                    // TimeIn, and points still at MinValue get the new time. Example: old 10:00
                    // and new 10:30 give span -30 minutes, so a point at 11:00 becomes 11:30.
                    if (_timeIn.Value != DateTime.MinValue)
                    {
                        TimeSpan span = _timeIn.Value - value.Value;
                        foreach (FlightPoint Point in _points)
                        {
                            if (Point.Time == DateTime.MinValue)
                                Point.Time = value.Value;
                            else
                                Point.Time -= span;
                        }
                    }
                    _timeIn = value.Value;
                    if (IsOutgoing())
                    {
                        // For a departure route the first point's OffTime becomes the new time as
                        // well.
                        First.OffTime = value.Value;
                    }
                    UpdateCanCalculate();
                    RaisePropertyChangedEvent("Time");
                }
                else
                    _timeIn = value;
            }
        }

        /// <summary>
        /// Участки маршрута
        /// </summary>
        public EventedList<FlightPart> Parts
        {
            get
            {
                // The lock only covers reading the reference. The caller gets the live list,
                // unlocked.
                lock (this)
                {
                    return _parts;
                }
            }
        }

        /// <summary>
        /// Точки маршрута
        /// </summary>
        public EventedList<FlightPoint> Points
        {
            get
            {
                lock (this)
                {
                    return _points;
                }
            }
            set
            {
                lock (this)
                {
                    // Replaces the contents inside BeginUpdate/EndUpdate(true). The special points
                    // are found from the incoming flags first, because CleanIntermediatePoints
                    // uses them to restore _altitude before it removes unnamed points, strips the
                    // ClimbEnd and DescendStart flags and nulls both references.
                    _points.BeginUpdate();
                    _points.Clear();
                    if (!ReferenceEquals(null, _allPoints))
                    {
                        _allPoints.Clear();
                    }
                    _points.AddRange(value);
                    _landStartPoint = _points.Find(delegate(FlightPoint point)
                                                   {
                                                       return (point.Purpose
                                                               & SpecialPointPurpose.DescendStart) ==
                                                              SpecialPointPurpose.DescendStart;
                                                   });
                    _upriseEndPoint = _points.Find(delegate(FlightPoint point)
                      {
                          return (point.Purpose
                                  & SpecialPointPurpose.ClimbEnd) ==
                                 SpecialPointPurpose.ClimbEnd;
                      });
                    CleanIntermediatePoints();
                    _points.EndUpdate(true);
                    UpdateCanCalculate();
                }
            }
        }

        /// <summary>
        /// Признак того что можно рассчитать время пролета точек маршрута
        /// </summary>
        public bool CanCalculate
        {
            get { return _canCalculate; }
        }
        #endregion
        #region Method
        /// <summary>
        /// Call when Parts array is changed (For internal use only)
        /// </summary>
        protected void OnPartsChanged(object sender, ListEventArgs e)
        {
            // Outside update mode, rebuilds the point list from the legs: the first point of each
            // leg plus the second point of the last leg. Example: legs A-B and B-C give A, B, C,
            // and an empty leg list gives an empty point list. The "Parts" property event is
            // raised even in update mode.
            if (!InUpdateMode)
            {
                // The inner List is filled inside BeginUpdate and closed with EndUpdate(false),
                // which keeps this rebuild from firing OnPointsChanged and rebuilding the legs
                // again.
                _points.BeginUpdate(); // Чтобы не возникало дополнительных событий
                _points.List.Clear();
                if (_parts.Count > 0)
                {
                    _points.Capacity = _parts.Count + 1;
                    for (int i = 0; i < _parts.Count; i++)
                    {
                        _points.List.Add(_parts[i].First);
                    }
                    _points.Add(_parts[_parts.Count - 1].Second);
                }
                _points.EndUpdate(false);
            }
            RaisePropertyChangedEvent("Parts");
        }
        /// <summary>
        /// Call when Points array is chaged (For internal use only)
        /// </summary>
        protected void OnPointsChanged(object sender, ListEventArgs e)
        {
                // While the plan is in update mode, point changes are ignored. Calculate and the
                // other bulk edits call this method themselves afterwards with
                // ListEventArgs.Empty.
                if (InUpdateMode)
                {
                    return;
                }    
            try{
           

                // Fast path for inserting one point. It applies only while there is exactly one
                // part fewer than points. Inserting at index 0 adds a new first leg. Inserting a
                // point that lies on an existing leg splits that leg. Every other change rebuilds
                // all parts, ListEventArgs.Empty (no index) too.
                if (e.Operation == ListOperation.Add && e.Index >= 0
                    && _points.Count > 1
                    && _points.Count == _parts.Count + 1)
                {
                    // Обработка вставки
                    FlightPart part = null;

                    // Index 0 makes a new first leg from the new first point to the old one. For
                    // any other index, the leg that ran from Index-1 to the point now at Index+1
                    // is tested against the new point, and Split returns the piece inserted at
                    // Index. This path returns before CalculatePointsTravel, so Distance values
                    // are not recomputed here.
                    if (e.Index == 0)
                    {
                        part = new FlightPart(this, _points[0], _points[1]);
                    }
                    else if (_parts[e.Index - 1].HitTest(_points[e.Index]))
                    {
                        part = _parts[e.Index - 1].Split(_points[e.Index]);
                    }

                    if (!ReferenceEquals(null, part))
                    {
                        _parts.List.Insert(e.Index, part);

                        RaisePropertyChangedEvent("Points");
                        return;
                    }
                }

                // Full rebuild with one leg per pair of neighbouring points: 4 points give 3 legs,
                // and 0 or 1 point gives none. Capacity grows but never shrinks. Distances are
                // then recomputed along the new legs.
                _parts.List.Clear();
                _parts.Capacity = Math.Max(_parts.Capacity, _points.Count - 1);
                for (int i = 0; i < _points.Count - 1; i++)
                {
                    _parts.List.Add(new FlightPart(this, _points[i], _points[i + 1]));
                }
                CalculatePointsTravel();
                RaisePropertyChangedEvent("Points");
            }
            catch(Exception exc)
            {
                // The exception is logged and rethrown, so callers such as OnDeserializedMethod
                // and Calculate see the failure.
                Utils.Log.Add(exc);
                throw exc;
            }
        }

        private void OnAfterChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each end is matched by equality of the point's Coordinate, or else built by
        /// ExtrapolateMoment, which throws if the location is on no leg. The returned leg is new
        /// and is not added to _parts.
        /// </summary>
        public FlightPart GetFlightPart(Coordinate First, Coordinate Second)
        {
            FlightPoint firstPoint = _points.Find(delegate(FlightPoint fp) { return fp.Point == First; });
            FlightPoint secondPoint = _points.Find(delegate(FlightPoint fp) { return fp.Point == Second; });
            if (ReferenceEquals(null, firstPoint))
            {
                firstPoint = ExtrapolateMoment(First);
            }
            if (ReferenceEquals(null, secondPoint))
            {
                secondPoint = ExtrapolateMoment(Second);
            }
            return new FlightPart(this, firstPoint, secondPoint);
        }

        /// <summary>
        /// Times before the first point map to the first leg and times after the last point map to
        /// the last leg. Otherwise the result is the first leg whose end time is at or after the
        /// given time. Example: points at 10:00, 10:40 and 11:20 with a query of 10:50 give leg 1.
        /// Both checks use AccurateTime.
        /// </summary>
        public FlightPart GetFlightPart(DateTime Time)
        {
            if (Time < First.AccurateTime)
                return _parts[0];
            if (Time > Last.AccurateTime)
                return _parts[_parts.Count - 1];

            FlightPart retVal = _parts.Find(delegate(FlightPart Part)
                                                { return (Time <= Part.Second.AccurateTime); });
            // No match means the leg times are out of order. The error is logged and the last leg
            // is returned, or null when there are no legs.
            if (ReferenceEquals(null, retVal))
            {
                Utils.Log.Add(new InvalidOperationException("Bad _parts field"));
                if (_parts.Count != 0)
                {
                    retVal = _parts[_parts.Count - 1];
                }
            }
            return retVal ;
        }

        /// <summary>
        /// Sets the point's planned time and moves every later point by the same delta, leaving
        /// earlier points as they were. Example: moving a point from 10:20 to 10:25 moves all later
        /// points 5 minutes later.
        /// </summary>
        public void ChangePointTime(FlightPoint Point, DateTime time)
        {
            int i = _points.IndexOf(Point);
            TimeSpan delta = time - Point.Time;
            Point.Time = time;
            for (int j = i + 1; j < _points.Count; j++)
            {
                _points[j].Time += delta;
            }       
            RaisePropertyChangedEvent("Time");
        }

        public void ChangeOffPointTime(FlightPoint Point, DateTime time)
        {
            // DateTime.MinValue clears the off time without moving other points or raising an
            // event.
            if (time == DateTime.MinValue)
            {
                Point.OffTime = time;
                return;
            }
            else
            {
                // The delta is measured from the old off time. The first point's arrival time is
                // set to the same value, and all later planned times move by the delta. Example:
                // OffTime 10:00 changed to 10:15 moves every later point 15 minutes later.
                int i = _points.IndexOf(Point);
                TimeSpan delta = time - Point.OffTime;
                Point.OffTime = time;
                if (ReferenceEquals(Point, First))
                {
                    Point.Time = time;
                }
                for (int j = i + 1; j < _points.Count; j++)
                {
                    _points[j].Time += delta;
                }
            }
            RaisePropertyChangedEvent("Time");
        }

        public void ChangeFactTime(FlightPoint thisPoint, DateTime time)
        {
            // Index 0 moves the owner's DepartureTime by the gap between the actual and planned
            // time, so _owner must be set. No other point is moved in that case.
            int index = _points.IndexOf(thisPoint);
            TimeSpan delta = time - thisPoint.Time;
            if (index == 0)
            {
                _owner.DepartureTime += delta;
            }
            thisPoint.TimeActual = time;
            if (index != 0)
            {
                
                // Walks back to the nearest reported point, stopping at index 0 even if that point
                // is unreported.
                int prevReportedIndex = index - 1;
                for (; !_points[prevReportedIndex].Reported && prevReportedIndex > 0; prevReportedIndex--)
                {
                    ;
                }
                // realTime is the actual seconds since the reported point, and plannedTime is the
                // distance between the two points. Points in between get actual times in
                // proportion to their distance. Example: reported at distance 0 and 10:00, this
                // point at distance 100 and 10:20, gives a point at distance 25 the time 10:05.
                double realTime = (thisPoint.TimeActual - _points[prevReportedIndex].AccurateTime).TotalSeconds;
                double plannedTime = thisPoint.Distance - _points[prevReportedIndex].Distance;

                // сдвигаем время между репортнутой и текущей точкой
                double flownDistance = 0;
                for (int i = prevReportedIndex + 1; i < index; i++)
                {
                    flownDistance = _points[i].Distance - _points[prevReportedIndex].Distance;
                    _points[i].TimeActual = _points[prevReportedIndex].AccurateTime.AddSeconds(realTime * flownDistance /
                                                                                               plannedTime);
                }

                // изменяем время на оставшемся маршруте
                for (int i = index + 1; i < _points.Count; i++)
                {
                    // Points after this one keep their relative spacing and move by the gap
                    // between this point's actual and planned time.
                    _points[i].Time += delta;
                }
            }

            RaisePropertyChangedEvent("Time");
        }

        public void ChangeOffFactTime(FlightPoint Point, DateTime time)
        {
            if (time == DateTime.MinValue)
            {
                // DateTime.MinValue clears the actual off time and moves nothing.
                Point.OffTimeActual = time;
                return;
            }
            else
            {
                // For the first point, OffTime is first reset to the planned Time, so the delta
                // measures the actual departure against the planned arrival at that point.
                if (ReferenceEquals(Point, First))
                {
                    Point.OffTime = Point.Time;
                }
                int i = _points.IndexOf(Point);
                TimeSpan delta = time - Point.OffTime;
                Point.OffTimeActual = time;
                if (ReferenceEquals(Point, First))
                {
                    Point.TimeActual = time;
                }
                // The first point also gets its actual arrival set. Every later planned time moves
                // by the delta.
                for (int j = i + 1; j < _points.Count; j++)
                {
                    _points[j].Time += delta;
                }
            }
            RaisePropertyChangedEvent("Time");
        }
        
        public FlightPoint Extrapolate(DateTime Time)
        {
            // The clamps compare planned Time, while GetFlightPart compares AccurateTime. Times
            // outside the route return the first or last point itself, not a copy.
            if (Time < First.Time)
                return _points[0];
            if (Time > Last.Time)
                return _points[_points.Count - 1];
            return GetFlightPart(Time).Extrapolate(Time);
        }

        public FlightMoment ExtrapolateMoment(Coordinate Location)
        {
            //Находим, не известная ли это опорная точка (SBM etc.)
            FlightPoint foundProvingPoint = _points.Find(delegate(FlightPoint p) { return p.Point == Location; });
            //Если точка найдена, ее можно вернуть
            if (!ReferenceEquals(null, foundProvingPoint))
            {
                return new FlightMoment(Owner, foundProvingPoint);
            }
            //Иначе - точка является какой - то промежуточной.
            foreach (FlightPart part in _parts)
            {
                //Вычисляем,какой участок маршрута является определяющим для
                //Расположенной между опорными точками точки маршрута
                if (part.HitTest(Location))
                {
                    return part.ExtrapolateMoment(Location);
                }

            }
            //Диагностика ошибки
            throw new ArgumentException("Extrapolation of FlightMoment failed");
        }

        public double GetAverageSpeed(DateTime from, DateTime to)
        {
            // The distance flown between the two extrapolated points is divided by the elapsed
            // hours. Example: distance 0 at 10:00 and 400 at 10:30 gives 800. Equal times give a
            // double division by zero, so the result is infinity or NaN, not an exception.
            return Math.Abs((Extrapolate(to).Distance - Extrapolate(from).Distance) / (to - from).TotalHours);
        }

        public List<Coordinate> IntersectWithVolume(AirspaceVolume vol)
        {
            // Circle and polygon volumes have their own routines. Any other shape returns null.
            switch (vol.ShapeType)
            {
                    
                    case VolumeShapeType.Circle:
                    return IntersectWithCircle(vol);
                case VolumeShapeType.Polygon:
                    return IntersectWithRegion(vol.Border);
                default:
                    return null;
            }
        }

        private List<Coordinate> IntersectWithCircle(AirspaceVolume vol)
        {
            List<Coordinate> intersection = new List<Coordinate>();
             List<Coordinate> _pointsInsideCircle = new List<Coordinate>();
            // For each leg, the crossing points with the circle come from
            // RegionService.GetIntersectsPointsForSegmentAndCircle on the X/Y of both ends and the
            // circle's centre and radius.
            for (int i = 0; i < _points.Count - 1; i++)
            {
                _pointsInsideCircle.Clear();
                List<PointD> _intersects =
                    RegionService.GetIntersectsPointsForSegmentAndCircle(
                        new PointD(_points[i].Point.X, _points[i].Point.Y),
                         new PointD(_points[i+1].Point.X, _points[i+1].Point.Y),
                         vol.Center.X, vol.Center.Y, vol.Radius);
                // Each crossing becomes a Coordinate tagged with the leg index, in the order the
                // service returns them.
                foreach(PointD p in _intersects)
                {
                    Coordinate pnt = new Coordinate(p.X, p.Y);
                    if (!_pointsInsideCircle.Contains(pnt))
                    {
                        pnt.Tag = i;
                        intersection.Add(pnt);
                    }
                }
                
 

                if (_pointsInsideCircle.Count > 0)
                {
                    _pointsInsideCircle.Sort(delegate(Coordinate p1, Coordinate p2)
                      {

                          double d1 =
                              Coordinate.DistanceSquared(
                                  _points[i], p1);
                          double d2 =
                              Coordinate.DistanceSquared(
                                  _points[i], p2);
                          return d1.CompareTo(d2);
                      });
                    intersection.AddRange(_pointsInsideCircle);
                }
            }
           

            // If the route starts or ends inside the volume, a moment at that end is added first
            // or last, tagged 0 or the last leg index, so the list reads as entry/exit pairs.
            // Example: start inside with one crossing gives [start, crossing].
            if (intersection.Count > 0)
            {
                if (vol.HasInside(First.Point))
                {
                    intersection.Insert(0, (Coordinate)(FlightPoint)new FlightMoment(Owner, (Coordinate)First.Point.Clone(), 0));
                    intersection[0].Tag = 0;
                }
                if (vol.HasInside(Last.Point))
                {
                    intersection.Add((Coordinate)(FlightPoint)new FlightMoment(Owner, (Coordinate)Last.Point.Clone(), _parts.Count - 1));
                    intersection[intersection.Count - 1].Tag = _parts.Count - 1;
                }
                // With IsGC, the first element that has another element within 0.1 by
                // SameWithPrecision is removed, again and again until no near duplicates remain.
                // Then only the first and last elements are kept. Example: [A, B, B', C] with B
                // near B' becomes [A, B', C] and then [A, C].
                if (RunSettings.Settings.IsGC)
                {
                    while (!ReferenceEquals(
                               null,
                               intersection.Find(
                                   delegate(Coordinate pt)
                                   {
                                       return intersection.FindAll(
                                                  delegate(Coordinate ptt)
                                                  {
                                                      return Coordinate.SameWithPrecision(ptt, pt,0.1);
                                                  }).Count > 1;
                                   })))
                    {
                        intersection.Remove(
                            intersection.Find(
                                delegate(Coordinate pt)
                                {
                                    return intersection.FindAll(
                                               delegate(Coordinate ptt)
                                               {
                                                   return Coordinate.SameWithPrecision(ptt, pt, 0.1);
                                               }).Count > 1;
                                }));
                    }
                    if (intersection.Count > 2)
                    {
                        intersection.RemoveRange(1, intersection.Count - 2);
                    }
                }
                // One element means only a touch and returns null. An even count is returned as
                // entry/exit pairs, and an odd count above one throws NotImplementedException. No
                // crossings also returns null, even for a route lying wholly inside.
                if (intersection.Count == 1)
                {
                    return null;
                }
                if (intersection.Count % 2 == 0)
                {
                    return intersection;
                }
                else
                {
                    throw new NotImplementedException("Тяжелый случай");
                }

            }
            return null;
        }

        /// <summary>
        /// Пересечения
        /// </summary>
        public List<Coordinate> IntersectWithRegion(IList<Coordinate> Region)
        {
            // Same scheme as the circle case, but crossings come from each edge of the polygon
            // against each leg. Edges joining two equal vertices are skipped.
            int lineInd;
            List<Coordinate> intersection = new List<Coordinate>();
            List<Coordinate> partIntersect = new List<Coordinate>();

            LinesHaveIntersection chi = null;
            Comparison<Coordinate> comparePartIntersectByDistance = null;
            for (int i = 0; i < _points.Count - 1; i++)
            {
                partIntersect.Clear();

                for (lineInd = 0; lineInd < Region.Count-1; lineInd++)
                {
                    // Разные точки в таблице
                    if (Region[lineInd] != Region[lineInd + 1])
                    {
                        Coordinate line1Point1 = _points[i];
                        Coordinate line1Point2 = _points[i + 1];
                        Coordinate line2Point1 = Region[lineInd];
                        Coordinate line2Point2 = Region[lineInd + 1];
                        if (ReferenceEquals(chi, null))
                        {
                            // Built once and reused. It reads the current i and partIntersect when
                            // Coordinate.InvokeIntersectionVariants calls it, so each crossing is
                            // tagged with the leg being tested. A MapPoint is cloned before
                            // tagging so the shared map point keeps its Tag. Duplicates within one
                            // leg are dropped.
                            chi = delegate(Coordinate Location)
                                  {
                                      if (!partIntersect.Contains(Location))
                                      {
                                          if (Location is MapPoint)
                                          {
                                              Location = (Coordinate) Location.Clone();
                                          }

                                          Location.Tag = i;
                                          partIntersect.Add(Location);
                                      }
                                  };
                        }
                        // Only the single-crossing case is collected. The "no crossing" variant is
                        // null and the common-part variant does nothing.
                        Coordinate.InvokeIntersectionVariants(line1Point1, line1Point2, line2Point1, line2Point2, null,
                                                              chi, new LinesHaveCommonPart(delegate { }));
                        
                    }
                }
                if (partIntersect.Count > 0)
                {
                   // A leg's crossings are sorted by squared distance from the leg start, so they
                   // join the result in travel order.
                   if(ReferenceEquals(null,comparePartIntersectByDistance))
                   {
                       comparePartIntersectByDistance = delegate(Coordinate p1, Coordinate p2)
                       {

                           double d1 =
                               Coordinate.DistanceSquared(
                                   _points[i], p1);
                           double d2 =
                               Coordinate.DistanceSquared(
                                   _points[i], p2);
                           return d1.CompareTo(d2);
                       };
                   }
                   partIntersect.Sort(comparePartIntersectByDistance);
                   intersection.AddRange(partIntersect);


                }
            }
            // The inside-start and inside-end moments, the IsGC duplicate removal and the count
            // rules are the same as in IntersectWithCircle.
            if (intersection.Count > 0)
            {
                if (First.Point.IsInside(Region))
                {
                    intersection.Insert(0, (Coordinate)(FlightPoint)new FlightMoment(Owner, (Coordinate)First.Point.Clone(), 0));
                    intersection[0].Tag = 0;
                }
                if (Last.Point.IsInside(Region))
                {
                    intersection.Add((Coordinate)(FlightPoint)new FlightMoment(Owner, (Coordinate)Last.Point.Clone(), _parts.Count - 1));
                    intersection[intersection.Count - 1].Tag = _parts.Count - 1;
                }
                if (RunSettings.Settings.IsGC)
                {
                    while (!ReferenceEquals(
                               null,
                               intersection.Find(
                                   delegate(Coordinate pt)
                                   {
                                       return intersection.FindAll(
                                                  delegate(Coordinate ptt)
                                                  {
                                                      return Coordinate.SameWithPrecision(ptt, pt,0.1);
                                                  }).Count > 1;
                                   })))
                    {
                        intersection.Remove(
                            intersection.Find(
                                delegate(Coordinate pt)
                                {
                                    return intersection.FindAll(
                                               delegate(Coordinate ptt)
                                               {
                                                   return Coordinate.SameWithPrecision(ptt, pt, 0.1);
                                               }).Count > 1;
                                }));
                    }
                    if (intersection.Count > 2)
                    {
                        intersection.RemoveRange(1, intersection.Count - 2);
                    }
                }
                if (intersection.Count == 1)
                {
                    return null;
                }
                if (intersection.Count % 2 == 0)
                {
                    return intersection;
                }
                else
                {
                    throw new NotImplementedException("Тяжелый случай");
                }

            }
            return null;
        }

        public FlightMoment GetNearestMoment(DateTime time, TimeSpan precision)
        {
            // Returns null outside the route's planned time span widened by the precision on both
            // sides.
            if (time < First.Time - precision
                || time > Last.Time + precision)
            {
                return null;
            }
            // The first route point whose planned time lies strictly within the precision wins,
            // compared in ticks. Example: precision 2 minutes, point at 10:00, query 10:01 gives
            // that point. Otherwise a moment is extrapolated on the leg found by GetFlightPart.
            long prec = Math.Abs(precision.Ticks);
            foreach (FlightPoint point in _points)
            {
                if (Math.Abs((point.Time - time).Ticks) < prec)
                {
                    return new FlightMoment(_owner, point);
                }
            }
            return GetFlightPart(time).ExtrapolateMoment(time);
        }

        public FlightPoint GetNearestPoint(DateTime time, TimeSpan precision)
        {
            // Same as GetNearestMoment but returns the route point itself, or a point extrapolated
            // on the leg.
            if (time < First.Time - precision
                || time > Last.Time + precision)
            {
                return null;
            }
            long prec = Math.Abs(precision.Ticks);
            foreach (FlightPoint point in _points)
            {
                if (Math.Abs((point.Time - time).Ticks) < prec)
                {
                    return point;
                }
            }
            return GetFlightPart(time).Extrapolate(time);
        }

        public PointPassStyle GetPointPassStyle(FlightPoint point)
        {
            // The first point is a departure only when IsOutgoing is true, and the last is an
            // arrival only when IsIncoming is true. Interior points are LandOrWork when flagged,
            // and everything else is overpass.
            PointPassStyle retVal = PointPassStyle.None;
            if (First == point)
            {
                if (IsOutgoing())
                {
                    retVal = PointPassStyle.Departure;
                }
                else
                {
                    retVal = PointPassStyle.Overpass;
                }
            }
            else if (Last == point)
            {
                if (IsIncoming())
                {
                    retVal = PointPassStyle.Arrivial;
                }
                else
                {
                    retVal = PointPassStyle.Overpass;
                }
            }
            else if (point.IsLandOrWorkPoint)
            {
                retVal = PointPassStyle.LandOrWork;
            }
            else
            {
                retVal = PointPassStyle.Overpass;
            }

            return retVal;
        }

        /// <summary>
        /// Создает копию маршрута
        /// </summary>
        /// <returns>копия маршрута</returns>
        public override object Clone()
        {
            // A new plan with the same owner and cloned points, built by the copy constructor.
            return new FlightPlan(this, _owner);
        }

        protected void UpdateCanCalculate()
        {
            // All five must hold: at least one point, a type, positive speed, positive altitude
            // and a departure time.
            _canCalculate = _points.Count > 0
                            && !ReferenceEquals(null, _type)
                            && _speed > 0
                            && _altitude > 0
                            && !ReferenceEquals(null, _timeIn);
        }

        protected void CalculatePointsTravel()
        {
            // Each leg's first point gets the length of all earlier legs and the last point gets
            // the total. Example: leg lengths 100 and 50 give distances 0, 100 and 150. This
            // depends on the legs matching the points.
            double distance = 0;

            foreach (FlightPart part in _parts)
            {
                part.First.Distance = distance;
                distance += part.Length;
            }
            if (_points.Count > 0)
            {
                Last.Distance = distance;
            }
        }

        public void CalculatePartsFromPoint(int indexOfPoint)
        {
            // Fewer than two points, or a start index past the end, leaves everything as it is.
            if (_points.Count < 2 || indexOfPoint >=_points.Count)
                return;
            double distance = 0;
            // The starting distance is the previous point's Distance plus the straight
            // DistanceBetween the two points. Later points add the lengths of their legs.
            if (indexOfPoint > 0)
            {
                  distance = _points[indexOfPoint - 1].Distance + Coordinate.DistanceBetween(_points[indexOfPoint - 1], _points[indexOfPoint]);
            }
            for(int i = indexOfPoint; i < _parts.Count;i++)
            {
                _parts[i].First.Distance = distance;
                distance += _parts[i].Length;
            }

            if (_points.Count > 0)
            {
                Last.Distance = distance;
            }

            // Leg times are worked out only after all distances from the start index are set.
            for (int i = indexOfPoint; i < _parts.Count; i++)
            {
                _parts[i].CalculatePartTime();
            }
        }

        public void Calculate()
        {
            // An empty route is a no-op, with no event.
            if (_points.Count == 0)
            {
                return;
            }
            // Defaults are filled only when CanCalculate is false. A missing type throws. A
            // missing departure time becomes the current UTC time plus two hours.
            if (!_canCalculate)
            {
                // Сообщение об ошибке
                if (_points.Count == 0)
                {
                    throw new ArgumentNullException("Маршрут не указан");
                }
                if (ReferenceEquals(null, _type))
                {
                    throw new ArgumentNullException("Тип ВС не указан");
                }
                if (_timeIn == null)
                {
                    _timeIn = DateTime.UtcNow + TimeSpan.FromHours(2);
                }

                // Расчет скорости/высоты
                FlightPart part = _parts.Find(fp => fp.IsCruiserPart);
                //- Для высоты - как раньше 
                if (_altitude == 0)
                {
                    if (!ReferenceEquals(null, part) && part.First.Altitude != 0)
                    {
                        Altitude = part.First.Altitude;
                    }
                    else
                    {
                        Altitude = DefaultAltitude;
                    }
                }

                //- Для скорости, если скорость не задана - берем из маршрута, но при этом проверяем скорости точек
                if (_speed == 0)
                {
                    if (!ReferenceEquals(null, part)
                        && part.First.Speed != 0)
                    {
                        Speed = part.First.Speed;
                    }
                    else
                    {
                        Speed = _type.Vk;
                    }
                }
            }
            // Any point still at zero speed or altitude takes the plan value.
            foreach (FlightPoint point in _points)
            {
                if (point.Speed == 0)
                {
                    point.Speed = _speed;
                }
                if (point.Altitude == 0)
                {
                    point.Altitude = _altitude;
                }
            }
            DateTime timeIn = _timeIn.Value;

            // Generated profile points from an earlier run are removed first, so repeated calls do
            // not pile them up. The first point is then aligned with the departure time unless it
            // was reported.
            CleanIntermediatePoints();
            if (!_points[0].Reported && _points[0].Time != timeIn)
            {
                _points[0].Time = timeIn;
            }
            int uprisePointNo = -1;
            int landPointNo = -1;
            // The legs and distances are rebuilt after the cleanup, because the profile routines
            // below work on distances.
            OnPointsChanged(this, ListEventArgs.Empty);
            CalculatePointsTravel();
            // The profile routines return the index of the climb end and of the descent start. The
            // level-change search uses these indices, and -1 means no limit.
            if(RunSettings.Settings.IsGC)
            {
                if (IsOutgoing())
                {
                    uprisePointNo = SetUprisePoint();
                }
                if (IsIncoming())
                {
                    landPointNo = SetLandPoint();
                }
            }

            SpecialPointPurpose climbDescendBeginEndPurpose = SpecialPointPurpose.AltitudeClimbBegin
                                                              | SpecialPointPurpose.AltitudeClimbEnd
                                                              | SpecialPointPurpose.AltitudeDescendBegin
                                                              | SpecialPointPurpose.AltitudeDescendEnd;


            // Level-change flags from an earlier run are cleared before new ones are set.
            foreach (FlightPoint p in _points)
            {
                p.Purpose &= ~climbDescendBeginEndPurpose;
            }
            

            // The first point's time is set to the departure time even when it was reported.
            First.Time = _timeIn.Value;

            if (RunSettings.Settings.IsGC)
            {
                foreach (FlightPart p in _parts)
                {
                    p.CalculatePartTime();
                }
            }
            else
            {
                // Without IsGC, points are timed in runs. A run is a block of points whose time
                // neither came from field 15 nor was reported. The point before the run and the
                // next fixed point after it set the run's speed.
                int passPointNo = 1;

                while (passPointNo < _points.Count)
                {
                    while (passPointNo < _points.Count
                           && ((_points[passPointNo].Purpose & SpecialPointPurpose.TimeSetByField15) == SpecialPointPurpose.TimeSetByField15
                            || _points[passPointNo].Reported))
                        passPointNo++;

                    if (passPointNo == _points.Count)
                        break;

                    int nextPassPointNo = passPointNo;
                    // The run ends at the next point whose time was set by field 15 or that was
                    // reported.
                    for (;
                         nextPassPointNo < _points.Count
                         &&
                         ((_points[nextPassPointNo].Purpose &
                           SpecialPointPurpose.TimeSetByField15) !=
                          SpecialPointPurpose.TimeSetByField15 && !_points[nextPassPointNo].Reported);
                         nextPassPointNo++)
                    {
                        ;
                    }

                    double speed = _speed;
                    // With a fixed point after the run, speed is distance over time between the
                    // point before the run and that point. Otherwise the plan speed is used.
                    // Example: fixed A off at 10:00 at distance 0 and fixed D at 11:00 at distance
                    // 600 give 600 per hour, so B at distance 200 gets 10:20.
                    if (nextPassPointNo < _points.Count)
                    {
                        double dist = _points[nextPassPointNo].Distance - _points[passPointNo - 1].Distance;
                        double time = (_points[nextPassPointNo].AccurateTime -
                                                                _points[passPointNo - 1].AccurateOffTime).TotalHours;

                        speed = dist / time;
                    }
                    for (int j = passPointNo; j < nextPassPointNo; j++)
                    {
                        // Each point in the run uses the length of its own leg at the run's
                        // speed.
                        _points[j].Time = _points[j - 1].AccurateOffTime
                                          + TimeSpan.FromHours(_parts[j - 1].Length / speed);
                    }
                    // Moves on by one point, so the next pass works out the run speed again,
                    // starting from the point just timed.
                    passPointNo++;
                }
            }
            

            if (RunSettings.Settings.IsGC)
            {
                #region Эшелонирование
                // Repeatedly looks for a non-cruise leg that lies after the climb end and before
                // the descent start and starts at a plain or coordinate point. A level change is
                // then placed ending at that leg's far point.
                FlightPart emerBreakPart = null;
                do
                {

                    emerBreakPart = _parts.Find(delegate(FlightPart p)
                                                    {
                                                        return !(p.IsCruiserPart)
                                                               &&
                                                               (uprisePointNo == -1 ||
                                                                _parts.IndexOf(p) > uprisePointNo)
                                                               &&
                                                               (landPointNo == -1 ||
                                                                _parts.IndexOf(p) + 1 < landPointNo)
                                                               &&
                                                               (p.First.Purpose == SpecialPointPurpose.None ||
                                                                p.First.Purpose ==
                                                                SpecialPointPurpose.CoordinateRoutePoint);
                                                    });
                    if (!ReferenceEquals(null, emerBreakPart))
                    {
                        // avgSpeed is negative for a climb, so flyTime comes out positive both
                        // ways, and zero falls back to ±10. Example: 6000 to 9000 at speed 800
                        // with climb rate 10 gives (-3000 × 800 / -10) / 3600 ≈ 66.7, used as the
                        // distance before the far point.
                        bool altClimb = emerBreakPart.First.Altitude < emerBreakPart.Second.Altitude;
                        double avgSpeed = altClimb
                                              ? (-_type.Category.GetAscendSpeed(
                                                  (short) emerBreakPart.First.Altitude))
                                              : _type.Category.GetDescendSpeed(
                                                  (short) emerBreakPart.First.Altitude);
                        if (avgSpeed == 0)
                        {
                            avgSpeed = altClimb ? -10 : 10;
                        }
                        double flyTime = (emerBreakPart.First.Altitude - emerBreakPart.Second.Altitude)
                                         *
                                         emerBreakPart.First.Speed / avgSpeed / 3600;
                        // Расстояние на котором нужно менять высоту
                        double breakDistance = flyTime;
                        FlightPoint Finish = emerBreakPart.Second;
                        Finish.Purpose |= altClimb
                                              ? SpecialPointPurpose.AltitudeClimbEnd
                                              : SpecialPointPurpose.AltitudeDescendEnd;

                        
                        // Walks back over earlier legs, taking each length off the needed
                        // distance, until a leg is long enough or the first leg is reached.
                        while (_parts.IndexOf(emerBreakPart) > 0
                               &&
                               (emerBreakPart.Length < breakDistance && emerBreakPart.Length > 0))
                        {
                            breakDistance -= emerBreakPart.Length;
                            emerBreakPart = _parts[_parts.IndexOf(emerBreakPart) - 1];
                        }
                        // If the change still does not fit, or fits to within 0.1, a message is
                        // logged and Calculate returns at once. Zone times, the snapshot and the
                        // change event are then skipped.
                        if (emerBreakPart.Length < breakDistance || Math.Abs(emerBreakPart.Length - breakDistance) < 0.1)
                        {
                            Utils.Log.Add("Маршрут рейса " + _owner.Number + " не умещает смену эшелона " + _owner.RouteString + " = " + _owner.RouteString);
                            return;
                        }
                        // The begin point lies breakDistance before the end of the chosen leg. It
                        // keeps that leg's speed and altitude, and its time is worked back from
                        // the leg's end time at that speed.
                        FlightPoint breakPoint = emerBreakPart.Extrapolate(emerBreakPart.Length - breakDistance);

                        breakPoint.Purpose |= altClimb
                                                  ? SpecialPointPurpose.AltitudeClimbBegin
                                                  : SpecialPointPurpose.AltitudeDescendBegin;
                        int breakInd = _parts.IndexOf(emerBreakPart) + 1;

                        breakPoint.Speed = emerBreakPart.First.Speed;
                        breakPoint.Altitude = emerBreakPart.First.Altitude;
                        breakPoint.Distance = emerBreakPart.Second.Distance - breakDistance;
                        breakPoint.Time = emerBreakPart.Second.Time -
                                                 TimeSpan.FromHours(breakDistance / breakPoint.Speed);

                        _points.Insert(breakInd, breakPoint);
                        double halfLength = _parts[_parts.IndexOf(emerBreakPart) + 1].Length;
                        // Points between the begin point and the far point get an altitude in
                        // proportion to the length flown since the begin point, and are flagged as
                        // climb or descent stages.
                        for (int i = breakInd + 1; i < _points.IndexOf(Finish); i++)
                        {
                            _points[i].Altitude = breakPoint.Altitude + (Finish.Altitude - breakPoint.Altitude)*
                                                  halfLength/breakDistance;
                            _points[i].Purpose |= (altClimb
                                                       ? SpecialPointPurpose.ClimbStage
                                                       : SpecialPointPurpose.DescendStage);
                            if (i < _parts.Count)
                            {
                                halfLength += _parts[i].Length;
                            }
                        }
                    }
                } while (!ReferenceEquals(null, emerBreakPart));

                #endregion
            }
            _intersected = false;

            // The snapshot is created if missing, or refilled when it is empty while the route has
            // points.
            if (ReferenceEquals(null, _allPoints))
            {
                _allPoints = new List<FlightPoint>(_points);
            }
            else if (_points.Count > 0 && _allPoints.Count == 0)
            {
                _allPoints.Clear();
                _allPoints.AddRange(_points);
            }
            foreach (FlightPoint fp in _points)
            {
                // A zone on a route point gets a one-time working window from the point's arrival
                // to its off time.
                if (!ReferenceEquals(null, fp.Zone))
                {
                    fp.Zone.WorkingTimeRange.Kind = TimeRangeKind.Once;
                    fp.Zone.WorkingTimeRange.Begin = fp.Time;
                    fp.Zone.WorkingTimeRange.End = fp.OffTime;
                }
            }
            RaiseChangedEvent();
        }
        /// <summary>
        /// Очистка маршрута от запараллеливания
        /// </summary>
        private void CleanIntermediatePoints()
        {
            // Он будет установлен на этапе вычислениф
            if (IsOutgoing() && !ReferenceEquals(null, _upriseEndPoint))
            {
                // For a departure with a known climb end, the cruise altitude is taken from the
                // point after it. An index past the end is logged and leaves the altitude as it
                // was.
                try
                {
                    _altitude = _points[_points.IndexOf(_upriseEndPoint) + 1].Altitude;
                }
                catch (Exception exc)
                {
                    Utils.Log.Add(exc);
                }
            }
            // Он будет установлен на этапе вычислений
            else if (IsIncoming() && !ReferenceEquals(null, _landStartPoint))
            {
                // For an arrival, the altitude is taken from the point before the descent start,
                // or from the descent start itself when it is first.
                int index = _points.IndexOf(_landStartPoint);
                _altitude = index > 0 ? _points[index - 1].Altitude : _landStartPoint.Altitude;
            }

            // A point is kept if it is a named route point or zone, or if it carries any of these
            // flags. Profile points from an earlier Calculate carry none of them and are removed.
            SpecialPointPurpose allowPoints = SpecialPointPurpose.SlowDownBegin | SpecialPointPurpose.SlowDownEnd
                                              | SpecialPointPurpose.AltitudeClimbEnd
                                              | SpecialPointPurpose.AltitudeDescendEnd
                                              | SpecialPointPurpose.CoordinateRoutePoint;
            _points.RemoveAll(
                delegate(FlightPoint point) {
                                                return !point.IsNamedRoutePointOrZone() //Если это зона или именованная точка
                                                       && ((point.Purpose & allowPoints) == 0);

                                            }
                );
            foreach(FlightPoint fp in _points)
            {
                // The flags and references are cleared, so only a new Calculate sets the climb end
                // and descent start again.
                fp.Purpose &= ~(SpecialPointPurpose.ClimbEnd | SpecialPointPurpose.DescendStart);
            }
            _upriseEndPoint = null;
            _landStartPoint = null;
        }

        /// <summary>
        /// Эшелонирование при снижении
        /// </summary>
        private int SetLandPoint()
        {
            // Descent is modelled from the last point's altitude, speed and distance, down through
            // the category's descent layers.
            List<AircraftCharacteristicsLayer> layers = _type.Category.Descent;

            // Расчитываем характеристики снижения
            int i = 0;
            double altitude = Last.Altitude;
            double speed = Last.Speed;
            double distance = Last.Distance;
            double timeTotal = 0;
            double timeLayer = 0;

            // Finds the first layer whose LevelStart is not above the current altitude.
            for (; altitude < layers[i].LevelStart; i++)
                ;

            int j = i;
            try
            {
                // Sums the seconds spent in each layer from there on. Each layer is capped at the
                // current altitude and a zero rate becomes 10. Failures are logged and leave a
                // partial total.
                for (; j < layers.Count; j++)
                {
                    double vSpeed = layers[j].Vy;
                    if (vSpeed == 0)
                    {
                        vSpeed = 10;
                    }
                    if (altitude < layers[j].LevelEnd)
                    {
                        timeLayer = (altitude - layers[j].LevelStart)/vSpeed;
                    }
                    else
                    {
                        timeLayer = (layers[j].LevelEnd - layers[j].LevelStart)/vSpeed;
                    }
                    timeTotal += timeLayer;
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
            }
            // Ускоение для достижения посадочной скорости
            double accelleration = (_type.Category.Vp - speed)/(timeTotal/3600);

            // Создаем множество точек для эшелонирования
            List<FlightPoint> echelonicPoints = new List<FlightPoint>();
            // The profile starts with a point at relative distance 0. Each layer adds a point at
            // the layer's LevelStart, with distance from the trapezoid rule. Example: 0.05 h from
            // 800 to 700 adds 0.05 × 1500 / 2 = 37.5.
            FlightPoint tmpPoint = new FlightPoint();
            tmpPoint.Distance = 0;
            tmpPoint.Altitude = altitude;
            tmpPoint.Speed = speed;
            tmpPoint.Time = new DateTime();

            tmpPoint.Purpose |= SpecialPointPurpose.DescendStage;
            echelonicPoints.Add(tmpPoint);
            for (int k = i; k < layers.Count; k++)
            {
                double levelEnd = Math.Min(layers[k].LevelEnd, altitude);
                double time = 0;
                try
                {
                    time = (levelEnd - layers[k].LevelStart)/(layers[k].Vy == 0 ? 10 : layers[k].Vy);
                }
                catch (Exception exc)
                {
                    Utils.Log.Add(exc);
                }
                double tm = time/3600;
                double currSpeed = echelonicPoints[k - i].Speed;
                double newSpeed = currSpeed + accelleration*tm;
                double distToAdd = tm*(currSpeed + newSpeed)/2;
                FlightPoint purposePoint = new FlightPoint();
                purposePoint.Distance = distToAdd + echelonicPoints[k - i].Distance;
                purposePoint.Altitude = layers[k].LevelStart;
                purposePoint.Speed = newSpeed;
                purposePoint.Purpose |= SpecialPointPurpose.DescendStage;
                echelonicPoints.Add(purposePoint);
            }

            // Every profile point is shifted so the last one sits at the route's final distance,
            // so the descent ends at the destination.
            double dist = echelonicPoints[echelonicPoints.Count - 1].Distance;
            double distToFinish = distance - dist;
            foreach (FlightPoint p in echelonicPoints)
            {
                p.Distance += distToFinish;
            }
            FlightPoint Finish = Last;
            // Inside BeginUpdate, so adding and sorting by distance do not rebuild the legs point
            // by point.
            _points.BeginUpdate();
            _points.AddRange(echelonicPoints);

            _points.Sort(delegate(FlightPoint p1, FlightPoint p2) { return p1.Distance.CompareTo(p2.Distance); });
            // Profile points that would come before the route start are dropped from both lists.
            while(_points[0].Purpose == SpecialPointPurpose.DescendStage)
            {
                echelonicPoints.RemoveAt(0);
                _points.RemoveAt(0);
            }
            //Интерполяция по координатам
            for (i = 0; i < _points.Count; )
            {
                int startBreak = i;
                for (; startBreak < _points.Count && _points[startBreak].Purpose != SpecialPointPurpose.DescendStage; startBreak++)
                {
                    ;
                }
                if (startBreak == 0)
                {
                    i++;
                    continue;
                }

                if (startBreak == _points.Count || startBreak == 0)
                    break;
                int endBreak = startBreak;
                for (;
                     endBreak < _points.Count && _points[endBreak].Purpose == SpecialPointPurpose.DescendStage;
                     endBreak++)
                {
                    ;
                }
                if (endBreak == _points.Count)
                    break;
                FlightPoint FinishPoint = _points[startBreak - 1];
                FlightPoint StartPoint = _points[endBreak];
                for (int j1 = startBreak; j1 < endBreak; j1++)
                {
                    try
                    {
                        double et = (_points[j1].Distance - FinishPoint.Distance)/
                                    (StartPoint.Distance -
                                     FinishPoint.Distance);
                        double x = FinishPoint.Point.X + (StartPoint.Point.X - FinishPoint.Point.X)*et;
                        double y = FinishPoint.Point.Y + (StartPoint.Point.Y - FinishPoint.Point.Y)*et;
                        _points[j1].Point = new Coordinate(x, y);
                    }
                    catch
                    {
                        ;
                    }

                }
                i = endBreak;
            }

            //Для точек маршрута между точками эшелонирования -
            //расчитать высоту и скорость
            for (i = 1; i < echelonicPoints.Count; i++)
            {
                FlightPoint begP = echelonicPoints[i - 1];
                FlightPoint endP = echelonicPoints[i];
                int iStart = _points.IndexOfReference(begP) + 1;
                int iEnd = _points.IndexOfReference(endP);
                for (int j1 = iStart; j1 < iEnd; j1++)
                {
                    double part = (_points[j1].Distance - begP.Distance)/
                                  (endP.Distance - begP.Distance);
                    double altDiff = (begP.Altitude - endP.Altitude)*part;
                    _points[j1].Altitude = begP.Altitude - altDiff;
                    double time = altDiff/_type.Category.GetDescendSpeed((short) (_points[j1].Altitude));
                    _points[j1].Speed = begP.Speed + accelleration*time/3600;
                }
            }
            // The original last point takes the final profile point's altitude, speed, time and
            // distance, and that profile point is removed.
            FlightPoint lastEchelonicPoint = echelonicPoints[echelonicPoints.Count - 1];
            Finish.Altitude = lastEchelonicPoint.Altitude;
            Finish.Speed = lastEchelonicPoint.Speed;
            Finish.Time = lastEchelonicPoint.Time;
            Finish.Distance = lastEchelonicPoint.Distance;
            _points.Remove(lastEchelonicPoint);
            echelonicPoints.RemoveAt(echelonicPoints.Count - 1);
            try
            {
                // The first remaining profile point becomes the descent start and is flagged
                // DescendStart. An empty profile is logged and leaves the reference null.
                _landStartPoint = echelonicPoints[0];
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
            }
            if (!ReferenceEquals(null, _landStartPoint))
            {
                _landStartPoint.Purpose |= SpecialPointPurpose.DescendStart;
            }
            _points.EndUpdate(true);
            return _points.IndexOf(_landStartPoint);
        }


        /// <summary>
        /// Эшелонирование при наборе высоты
        /// </summary>
        private int SetUprisePoint()
        {
            // Climb is modelled from the first point through the category's ascend layers, adding
            // seconds per layer up to the plan altitude.
            int i = 0;
            List<AircraftCharacteristicsLayer> layers = _type.Category.Ascend;
            double timeTotal = 0;
            double timeLayer = 0;
            for (; i < layers.Count; i++)
            {
                if (_altitude < layers[i].LevelEnd)
                {
                    timeLayer = (_altitude - layers[i].LevelStart)/layers[i].Vy;
                    timeTotal += timeLayer;
                    break;
                }
                timeLayer = (layers[i].LevelEnd - layers[i].LevelStart)/layers[i].Vy;
                timeTotal += timeLayer;
            }
            // If the plan altitude is above every layer, the rest of the climb uses the last
            // layer's rate.
            if (i == layers.Count)
            {
                i--;
                timeTotal += (_altitude - layers[i].LevelEnd)/layers[i].Vy;
            }
            // Ускоение для достижения крейсерской скорости
            double acceleration = (_speed - _type.Category.Vo)/(timeTotal/3600);
            List<FlightPoint> echelonicPoints = new List<FlightPoint>();
            // One profile point is made at the top of each layer, capped at the plan altitude. Its
            // distance comes from the route start by the trapezoid rule and its time from the
            // first point's time. A zero rate becomes 1. Example: layer 0 to 3000 at rate 15 takes
            // 200 s.
            for (int j = 0; j <= i; j++)
            {
                double vSpeed = layers[j].Vy;
                if (vSpeed == 0)
                {
                    vSpeed = 1;
                }
                double levelEnd = Math.Min(layers[j].LevelEnd, _altitude);
                double time = (levelEnd - layers[j].LevelStart)/vSpeed;
                double tm = time/3600;
                double currSpeed = j == 0 ? _type.Category.Vo : echelonicPoints[j - 1].Speed;
                double newSpeed = currSpeed + acceleration*tm;
                double distToAdd = tm*(currSpeed + newSpeed)/2;
                FlightPoint purposePoint = new FlightPoint();
                purposePoint.Distance = distToAdd + (j == 0 ? 0 : echelonicPoints[j - 1].Distance);
                purposePoint.Altitude = levelEnd;
                purposePoint.Speed = newSpeed;
                purposePoint.Time = (j == 0 ? First.Time : echelonicPoints[j - 1].Time) + TimeSpan.FromSeconds(time);
                purposePoint.Purpose |= SpecialPointPurpose.ClimbStage;
                echelonicPoints.Add(purposePoint);
            }
            // The profile points are merged into the route and sorted by distance inside
            // BeginUpdate.
            _points.BeginUpdate();
            _points.AddRange(echelonicPoints);
            _points.Sort(delegate(FlightPoint p1, FlightPoint p2) { return p1.Distance.CompareTo(p2.Distance); });
            //Интерполяция по координатам
            for (int j = 0; j < _points.Count; )
            {
                int startBreak = j;
                for (; startBreak < _points.Count && _points[startBreak].Purpose != SpecialPointPurpose.ClimbStage; startBreak++)
                {
                    ;
                }
                if (startBreak == _points.Count)
                {
                    break;
                }
                int endBreak = startBreak;
                for (;
                     endBreak < _points.Count && _points[endBreak].Purpose == SpecialPointPurpose.ClimbStage;
                     endBreak++)
                {
                    ;
                }
                if (endBreak == _points.Count)
                    break;
                FlightPoint FinishPoint = _points[startBreak - 1];
                FlightPoint StartPoint = _points[endBreak];
                for (int j1 = startBreak; j1 < endBreak; j1++)
                {
                    try
                    {
                        double et = (_points[j1].Distance - FinishPoint.Distance)/
                                    (StartPoint.Distance -
                                     FinishPoint.Distance);
                        double x = FinishPoint.Point.X + (StartPoint.Point.X - FinishPoint.Point.X)*et;
                        double y = FinishPoint.Point.Y + (StartPoint.Point.Y - FinishPoint.Point.Y)*et;
                        _points[j1].Point = new Coordinate(x, y);
                    }
                    catch
                    {
                        ;
                    }
                }
                j = endBreak;
            }

            // Расчет для точек между 0 и начальной точкой набора
            for (int j = 0; j < echelonicPoints.Count; j++)
            {
                FlightPoint endP = echelonicPoints[j];
                FlightPoint begP;
                int start;
                if (j == 0)
                {
                    begP = new FlightPoint(First);
                    begP.Altitude = 0;
                    begP.Speed = _type.Category.Vo;
                    start = -1;
                }
                else
                {
                    begP = echelonicPoints[j - 1];
                    start = _points.IndexOfReference(begP);
                }
                int end = _points.IndexOfReference(endP);
                for (int k = start + 1; k < end; k++)
                {
                    double part = (_points[k].Distance - begP.Distance)/
                                  (endP.Distance - begP.Distance);
                    double altDiff = (endP.Altitude - begP.Altitude)*part;
                    _points[k].Altitude = begP.Altitude + altDiff;
                    double time = altDiff/_type.Category.GetAscendSpeed((short) (_points[k].Altitude));
                    _points[k].Time = begP.Time + TimeSpan.FromSeconds(time);
                    _points[k].Speed = begP.Speed + acceleration*time/3600;
                }
            }
            // Climb points past the last real point are dropped, since the climb did not finish
            // within the route.
            while (_points[_points.Count - 1].Purpose == SpecialPointPurpose.ClimbStage)
            {
                FlightPoint pp = _points[_points.Count - 1];
                _points.Remove(pp);
                echelonicPoints.Remove(pp);
            }
            // If the last point did not reach the plan altitude, it is the climb end. Otherwise
            // the last kept profile point is, and it is flagged ClimbEnd.
            if (Last.Altitude != _altitude)
            {
                _upriseEndPoint = Last;
            }
            else
            {
                _upriseEndPoint = echelonicPoints[echelonicPoints.Count - 1];
                _upriseEndPoint.Purpose |= SpecialPointPurpose.ClimbEnd;
            }
            _points.EndUpdate(true);

            return _points.IndexOf(_upriseEndPoint);
        }
        /// <summary>
        /// Флаг выполнения вылета
        /// </summary>
        public bool IsOutgoing()
        {
            // A departure means the first point is a MapPoint that can be landed on. Coordinates
            // or an empty route give false.
            if (_points.Count == 0)
                return false;
            MapPoint mp = _points[0].Point as MapPoint;
            if (!ReferenceEquals(mp, null))
                return mp.CanLand;
            return false;
        }
        /// <summary>
        /// Флаг выполнения прилета
        /// </summary>
        public bool IsIncoming()
        {
            // An arrival means the last point is a MapPoint that can be landed on.
            if (_points.Count == 0)
                return false;
            MapPoint mp = _points[_points.Count - 1].Point as MapPoint;
            if (!ReferenceEquals( mp,null))
                return mp.CanLand;
            return false;
        }

        public static double ParseSpeed(string speed)
        {
            // Strings of two characters or fewer, and any parse failure, give 0.
            double retVal = 0;
            try
            {
                if (speed.Length > 2)
                {
                    // Only the K branch parses this copy, where the Cyrillic 'Ч' is read as the
                    // digit 4.
                    String t = speed.Substring(1, speed.Length - 1).Replace('Ч', '4');
                    switch (speed[0])
                    {
                        case 'К':// Km/h
                        case 'K':// Km/h
                            retVal = Double.Parse(t);
                            break;
                        case 'Н':// N
                        case 'N':// N
                            // The N branch is converted from knots to km/h (× 1.852), and the M
                            // branch is multiplied by 11.3. Example: "N0450" gives 833.4 and
                            // "К0800" gives 800.
                            retVal = Double.Parse(speed.Substring(1, speed.Length - 1)) * 1.852;
                            break;
                        case 'М':// Mach
                        case 'M':// Mach
                            retVal = Double.Parse(speed.Substring(1, speed.Length - 1)) * 11.3;
                            break;

                        case 'Л':
                        case 'L':// Last
                        default:
                            // Any other prefix returns -1 when the second character is not a
                            // digit. Otherwise the whole string, prefix included, is parsed, and a
                            // letter prefix makes that fail and return 0.
                            if (speed[1] < '0' || speed[1] > '9')
                                return -1;
                            retVal = Double.Parse(speed);
                            break;
                    }
                }
            }
            catch
            {
            }
            return retVal;
        }

        public static string FormatSpeed(double speed)
        {
            // Above 1000 the value is divided by 11.3 and written as three digits after a Cyrillic
            // 'М'. Otherwise it is written as four digits after a Cyrillic 'К'. Example: 850 gives
            // "К0850".
            if (speed > 1000)
            {
                return "М" + (speed / 11.3).ToString("000");
            }
            else
            {
                return "К" + speed.ToString("0000");
            }
        }

        public static string FormatAltitude(double altitude)
        {
            // The altitude in tens is written as four digits, with Cyrillic 'М' below 900 and 'К'
            // otherwise. Example: 9600 gives "К0960" and 300 gives "М0030".
            if (altitude < 900)
            {
                return "М" + (altitude / 10).ToString("0000");
            }
            else
            {
                return "К" + (altitude / 10).ToString("0000");
            }
        }

        public static DateTime ParseTime(string time)
        {
            // A colon goes after the first two characters, so "1430" becomes "14:30".
            // DateTime.Parse gives that time on the current date.
            return DateTime.Parse(time.Insert(2, ":"));
        }

        public static Boolean CheckSpan(string span)
        {
            int hours = 0;
            int minutes = 0;
            // Needs exactly four characters whose halves parse as numbers, with hours at most 23
            // and minutes at most 59.
            if ((span.Length != 4)
                || (!int.TryParse(span.Substring(0, 2), out hours))
                || (!int.TryParse(span.Substring(2, 2), out minutes)))
            {
                return false;
            }
            if (hours > 23 || minutes > 59)
            {
                return false;
            }
            return true;
        }

        public static TimeSpan ParseSpan(string span)
        {
            // Any length other than four gives zero. There is no range check, so "2530" gives 25 h
            // 30 min, and non-digits throw from Int16.Parse.
            if (span.Length != 4)
                return new TimeSpan();
            return TimeSpan.FromMinutes(Int16.Parse(span.Substring(0, 2)) * 60
                                        + Int16.Parse(span.Substring(2, 2)));
        }

        public static TimeSpan? SafeParseSpan(string span)
        {
            // Null, a length other than four, or any non-digit gives null instead of an exception.
            // Minutes are not range-checked: "0990" gives 10 h 30 min.
            if (ReferenceEquals(null, span) || span.Length != 4)
                return null;
            try
            {
                for (int i = 0; i < span.Length; i++)
                {
                    if (!char.IsDigit(span[i]))
                        return null;
                }
                return TimeSpan.FromMinutes(Int16.Parse(span.Substring(0, 2)) * 60
                                            + Int32.Parse(span.Substring(2, 2)));
            }
            catch
            {
                return null;
            }
        }

        public static bool IsPointReference(string code)
        {
            // True only for an exact match with one of the three codes.
            return (code == "ЗЗЗЗ" || code == "ZZZZ" || code == "++++");
        }

        public static string NormalizeDepDest(string aprt)
        {

            // Keeps the input only when the map finds an airport whose code is four characters.
            // Otherwise it returns "ЗЗЗЗ", one of the codes IsPointReference accepts.
            MapPoint mp = Map.Current.FindPoint(aprt);
            string retVal = aprt;
            if (ReferenceEquals(mp, null) || mp.Type != FacilityType.Airport || mp.Code.Length != 4)
                retVal = "ЗЗЗЗ";
            return retVal;
        }

        public void CleanUp()
        {
            // Unsubscribes every point in both lists, detaches both handlers and sets the snapshot
            // and the leg list to null. Any method that uses the legs then fails until MakeUp
            // recreates them.
            if (!ReferenceEquals(null, _allPoints))
            {
                foreach (FlightPoint point in _allPoints)
                {
                    point.Unsubscribe();
                }
                _allPoints.Clear();
                _allPoints.TrimExcess();
                _allPoints = null;
            }

            _intersected = false;

            foreach (FlightPoint point in _points)
            {
                point.Unsubscribe();
            }

            _points.Changed -= OnPointsChanged;
            _parts.Changed -= OnPartsChanged;
            _parts.Clear();
            _parts.TrimExcess();
            _parts = null;
        }

        internal void MakeUp()
        {
            // The snapshot and legs are rebuilt before the handlers are attached again, so this
            // rebuild is not repeated by events. Each point is subscribed again.
            _allPoints = new List<FlightPoint>(_points);
            _parts = new EventedList<FlightPart>();
            OnPointsChanged(this, ListEventArgs.Empty);
            _intersected = false;
            foreach (FlightPoint point in _points)
            {
                point.Subscribe();
            }
            _points.Changed += OnPointsChanged;
            _parts.Changed += OnPartsChanged;
        }

        public TimeSpan GetFlyTime()
        {
            // Adds each leg's time from the off time at its start to the arrival at its end, so
            // time spent at points is left out. Example: off A 10:00, at B 10:30, off B 10:40, at
            // C 11:00 gives 50 minutes.
            TimeSpan retVal = new TimeSpan();
            foreach(FlightPart part in _parts)
            {
                retVal +=
                    part.Second.Time - part.First.OffTime;
            }
            return retVal;
        }
        public TimeSpan GetFlyTimeFact()
        {
            // Same sum using the accurate times, so actual values are used where they exist.
            TimeSpan retVal = new TimeSpan();
            foreach (FlightPart part in _parts)
            {
                retVal +=
                    part.Second.AccurateTime - part.First.AccurateOffTime;
            }
            return retVal;
        }

        public FlightPoint GetNextReportingPoint()
        {
            if (_points.Count == 0)
            {
                return null;
            }
            // Scans back to the last reported point, stopping at index 0, then forward for the
            // first unreported point that should report. Example: 0 and 1 reported, 2 not to
            // report, 3 to report gives 3.
            int index = _points.Count - 1;
            while (index > 0)
            {
                if (_points[index].Reported)
                    break;
                index--;
            }

            while (index < _points.Count)
            {
                if (!_points[index].Reported && _points[index].ShouldReport)
                {
                    return _points[index];
                }
                index++;
            }
            return null;
        }

        public FlightPoint GetNextReportingPoint(int afterIndex)
        {
            // Looks from the next index up to the last but one. If none should report, the last
            // point is returned unchecked, and null comes back only when afterIndex is the last
            // index.
            int index = afterIndex + 1;
            while (index < _points.Count - 1)
            {
                if (_points[index].ShouldReport) break;
                index++;
            }
            if (index == _points.Count)
            {
                return null;
            }
            return _points[index];
        }

        public void CropPlanByZone(AirspaceVolume Selection)
        {
            // Routes with fewer than two points, or lying wholly inside the zone's border, are
            // left as they are.
            if(_points.Count < 2)
                return;
           
                if (!ReferenceEquals(Selection.Border, null))
                {
                    if (_points.TrueForAll(delegate(FlightPoint p)
                                           { return p.Point.IsInside(Selection.Border); }))
                        return;
                }
            
            // The legs and distances are rebuilt directly, outside the event path, so
            // FlightManager.CalcVolumeIntersects works on up-to-date legs. A failure there is
            // logged and leaves the route uncropped.
            _parts.List.Clear();
            _parts.Capacity = Math.Max(_parts.Capacity, _points.Count - 1);
            for (int i = 0; i < _points.Count - 1; i++)
            {
                _parts.List.Add(new FlightPart(this, _points[i], _points[i + 1]));
            }
            CalculatePointsTravel();
            List<ZoneIntersect> Intersects = null;
            try
            {
                Intersects = FlightManager.CalcVolumeIntersects(Owner, Selection);
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return;
            }
            if (Intersects.Count > 0)
            {
                lock (this)
                {

                    List<FlightPoint> lstTmp = new List<FlightPoint>(_points);
                    // lMom starts at the route end and fMom at the route start. Among crossings of
                    // this zone, lMom takes the earliest entrance and fMom the latest exit.
                    FlightMoment fMom = new FlightMoment(_parts[0], 0), lMom = new FlightMoment(_parts[_parts.Count - 1], 1);
                    // Ищем соответствующую зону
                    foreach (ZoneIntersect ints in Intersects)
                    {
                        if (ReferenceEquals(Selection, ints.Zone))
                        {
                            if (ints.Entrance.Time < lMom.Time)
                                lMom = ints.Entrance;
                            if (ints.Exit.Time > fMom.Time)
                                fMom = ints.Exit;
                        }
                    }
                    try
                    {
                        if (lMom.Time < fMom.Time)
                        {
                            // When the exit does not lie on a later leg than the entrance, both
                            // moments are worked out again from their locations to get consistent
                            // leg numbers. Coordinate moments are flagged CoordinateRoutePoint so
                            // CleanIntermediatePoints keeps them.
                            if (lMom.PartNo >= fMom.PartNo)
                            {
                                lMom = ExtrapolateMoment(lMom.Point);
                                fMom = ExtrapolateMoment(fMom.Point);
                            }
                            if (!(lMom.Point is MapPoint))
                            {
                                lMom.Purpose |= SpecialPointPurpose.CoordinateRoutePoint;
                            }
                            if (!(fMom.Point is MapPoint))
                            {
                                fMom.Purpose |= SpecialPointPurpose.CoordinateRoutePoint;
                            }
                            //Удаляем все точки после fMom, оставляем fMom
                            FlightPart part = _parts[fMom.PartNo];
                            // Points after the exit are cut. The exit is added as a new end unless
                            // it matches a leg end within 1 by Utils.TimeEquals. Example: exit
                            // inside leg 3 of P0 to P4 gives P0, P1, P2, P3, F.
                            if (Utils.TimeEquals(part.First.Time, fMom.Time, 1))
                            {
                                lstTmp.RemoveRange(fMom.PartNo + 1, _points.Count - (fMom.PartNo + 1));
                            }
                            else if (Utils.TimeEquals(part.Second.Time, fMom.Time, 1))
                            {
                                lstTmp.RemoveRange(fMom.PartNo + 2, _points.Count - (fMom.PartNo + 2));
                            }
                            else
                            {
                                lstTmp.RemoveRange(fMom.PartNo + 1, _points.Count - (fMom.PartNo + 1));
                                lstTmp.Add(fMom);
                            }
                            //Удаляем все точки до lMom, оставляем lMom
                             part = _parts[lMom.PartNo];
                             // Points before the entrance are cut the same way. Example: entrance
                             // inside leg 1 turns P0, P1, P2, P3, F into L, P2, P3, F.
                             if (Utils.TimeEquals(part.First.Time, lMom.Time, 1))
                            {
                                lstTmp.RemoveRange(0, lMom.PartNo);
                            }
                            else if (Utils.TimeEquals(part.Second.Time , lMom.Time , 1))
                            {
                                lstTmp.RemoveRange(0, lMom.PartNo + 1);
                            }
                            else
                            {
                                lstTmp.RemoveRange(0, lMom.PartNo + 1);
                                lstTmp.Insert(0, lMom);
                            }
                            _points.Clear();
                            _points.AddRange(lstTmp);
                            // The owner's entry and exit point strings follow the cropped ends.
                            _owner.PointIn = lstTmp[0].Point.ToString();
                            _owner.PointOut = lstTmp[lstTmp.Count - 1].Point.ToString();
                        }
                        else
                        {
                            // When the latest exit is not after the earliest entrance, the whole
                            // route is cleared. Exceptions while cropping are swallowed, and the
                            // legs are rebuilt either way.
                            _points.Clear();
                        }
                    }
                    catch
                    { }
                    OnPointsChanged(this, ListEventArgs.Empty);
                }
            }

        }

        public string GenerateRoute(List<String> paps)
        {
            string retVal =string.Empty;
            // The first point is not written and neither is the last; the text starts at index 1.
            if (_points.Count < 2) return retVal;
            int i=1;
            retVal += GeneratePointRecord4Route(_points[i], false, paps) + " ";

            int nextSpeAltChangeInd = GetNextSpeedAltChangeIndex(i);
            i++;
            List<Airway> awys;
            // The airway list is copied under a lock on the map's list, so later lookups do not
            // hold the lock.
            lock (Manager.Map.Airways)
            {
                awys = new List<Airway>(Manager.Map.Airways);
            }
            while (i < _points.Count-1)
            {
                int j = i;
                // From the point before i, the scan goes as far as one airway contains both it and
                // the point at j, stopping before a speed or altitude change. Example: airway X
                // holding P1, P2 and P3 but not P4 gives "X P3" and continues from P4.
                while (j < _points.Count - 1 && j < nextSpeAltChangeInd 
                    && !ReferenceEquals(null, awys.Find( aw =>
                                                         aw.Points.Contains(_points[i - 1].Point) &&
                                                         aw.Points.Contains(_points[j].Point))
                                     ))
                {
                    j++;
                }
                j--;
                if (j > i - 1 && j != nextSpeAltChangeInd)
                {
                    Airway awn = awys.Find(aw => aw.Points.Contains(_points[i - 1].Point) && aw.Points.Contains(_points[j].Point));
                    retVal +=awn.Code+" ";
                    retVal += GeneratePointRecord4Route(_points[j], false, paps) + " ";
                    i = j+1;
                }
                else
                {
                    // Points that cannot be joined by an airway are written one by one. The point
                    // where speed or altitude changes also carries the new values.
                    retVal += GeneratePointRecord4Route(_points[i], i == nextSpeAltChangeInd, paps) + " ";
                    i++;
                }
                nextSpeAltChangeInd = GetNextSpeedAltChangeIndex(i - 1);
            }
            return retVal;
        }

        private int GetNextSpeedAltChangeIndex(int i)
        {
            // Gives the first index from i on whose altitude or speed differs from point i. It
            // gives the point count when there is none, or when i is at or past the last but one.
            if(i >= _points.Count -1)
            {
                return _points.Count;
            }
            double speed = _points[i].Speed;
            double alt = _points[i].Altitude;
            while(i < _points.Count)
            {
                if(_points[i].Altitude != alt || _points[i].Speed != speed)
                {
                    return i;
                }
                i++;
            }
            return _points.Count;
        }

        protected string GeneratePointCode4Route(FlightPoint point, List<string> paps)
        {
            MapPoint mapPoint = point.Point as MapPoint;

            // Named map points use their code. Other non-land/work points are written as
            // code/coordinates, or as coordinates alone, in the Telegram11 format.
            if (!ReferenceEquals(null, mapPoint)
                && mapPoint.Type !=  FacilityType.Coordinate
                    && mapPoint.Type != FacilityType.VFRPoint)
            {
                return point.Point.Code;
            }
            if (!point.IsLandOrWorkPoint)
            {
                if (string.IsNullOrEmpty(point.Point.Code))
                {
                    return CoordinateFormat.Telegram11.ToString(point.Point);
                }
                return point.Point.Code + "/" +
                                         CoordinateFormat.Telegram11.ToString(point.Point);
            }

            // A land/work point adds its code or name plus coordinates to paps, and "ЗЗЗЗ" takes
            // its place in the route text.
            if (string.IsNullOrEmpty(point.Point.Code))
            {
                if (string.IsNullOrEmpty(point.Point.Name))
                {
                    paps.Add(CoordinateFormat.Telegram11.ToString(point.Point));
                }
                else
                {
                    paps.Add(point.Point.Name + CoordinateFormat.Telegram11.ToString(point.Point));
                }
            }
            else
            {
                paps.Add(point.Point.Code + CoordinateFormat.Telegram11.ToString(point.Point));
            }

            return "ЗЗЗЗ";
        }

        protected string GeneratePointRecord4Route(FlightPoint point, bool addSpeedAlt, List<string> paps)
        {
            // A zone point is written as "/ЗОНА code". A radius of 0 adds the border coordinates,
            // and otherwise the radius and centre are added. The time on land comes last in HHmm
            // form.
            if (!ReferenceEquals(null, point.Zone))
            {
                string retVal = string.Format("/ЗОНА {0}", point.Zone.Code);
                if (point.Zone.Radius == 0)
                {
                    foreach (Coordinate p in point.Zone.Border)
                    {
                        retVal += " " + CoordinateFormat.Telegram11.ToString(p);
                    }
                }
                else
                {
                    retVal += string.Format(" R={0} {1}", point.Zone.Radius, point.Zone.Center);
                }
                retVal += string.Format("/{0}", BaseCommonLibrary.Utils.TimeSpanToString(point.TimeOnLand, "HHmm"));
                 
                return retVal;
            }
            // Other points are code/times, or code/speed-altitude/times when requested.
            if(addSpeedAlt)
            {
                return string.Format("{0}/{1}/{2}",
                            GeneratePointCode4Route(point, paps),
                            point.GetSpeedAltutudeString(0),
                            GeneratePointTimes(point));
            }
            else
            {
                 return string.Format("{0}/{1}", GeneratePointCode4Route(point, paps),
                                      
                            GeneratePointTimes(point));
            }
           
        }

        protected string GeneratePointTimes(FlightPoint point)
        { 
            // Land/work points give both arrival and off times. Others give only the off time.
            if(point.IsLandOrWorkPoint)
            {
                return GeneratePointTime(point.Time) + "/" + GeneratePointTime(point.OffTime);
            }
            return GeneratePointTime(point.OffTime);

        }
        protected string GeneratePointTime(DateTime time)
        {
            try
            {
                // Times are offsets from the owner's DepartureTime in HHmm form. Any failure is
                // logged and gives an empty string.
                return BaseCommonLibrary.Utils.TimeSpanToString(time - _owner.DepartureTime, "HHmm");
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                return "";
            }
        }

        public static string GeneratePAPTags(List<string> papList)
        {
            string retVal = String.Empty;
            // Each entry gets the "ПАП/" prefix and a space. An empty list gives an empty string.
            foreach (string pap in papList)
            {
                retVal += "ПАП/" + pap + " ";
            }
            return retVal.Trim();
        }

        public bool CheckLastPoint(FlightPoint fp)
        {
            // True when the squared distance is under 250000, that is when the points are less
            // than 500 apart in coordinate units.
            double distance = Coordinate.DistanceSquared(Last.Point, fp.Point);
            return (distance  < 250000);
        }

        public void InsertSectorCross(List<ZoneIntersect> toInsert)
        {
            // The snapshot is refreshed from the route before sector points are inserted.
            if(ReferenceEquals(null, _allPoints))
            {
                _allPoints = new List<FlightPoint>();
            }
            _allPoints.Clear();
            _allPoints.AddRange(_points);
            int s = 0;
            foreach(var x in toInsert)
            {
                FlightMoment entr = x.Entrance;
                FlightPoint fp = null;
                // An existing point at the crossing is reused. Otherwise a new non-reporting point
                // goes after the crossing's leg start. s counts the points inserted so far,
                // because PartNo values refer to the route before any insertion.
                int ind = _points.IndexOf(entr, entr.PartNo);
                if (ind != -1)
                {
                    fp = _points[ind];
                }
                else
                {

                        fp = new FlightPoint(entr);
                        _points.Insert(entr.PartNo+1+s,fp);
                        // The entry point shifts later positions only when the exit does not lie
                        // on an earlier leg.
                        if (x.Exit.PartNo >= x.Entrance.PartNo)
                        {
                            s++ ;
                        }
                    
                    fp.ShouldReport = false;
                    
                }
                // Entry and exit points are marked with the zone and the SectorInOut flag whether
                // they were new or reused.
                fp.SectorIn = x.Zone;
                fp.Purpose |= SpecialPointPurpose.SectorInOut;
                
                entr = x.Exit;
                ind = _points.IndexOf(entr, entr.PartNo);
                if (ind != -1)
                {
                    fp = _points[ind];
                }
                else
                {
                    fp = new FlightPoint(entr);
                    _points.Insert(entr.PartNo + 1 + s, fp);
                    s++;
                    
                        fp.ShouldReport = false;
                    
                }
                fp.SectorOut = x.Zone;
                fp.Purpose |= SpecialPointPurpose.SectorInOut;
                
            }

        }

        public int InsertSectorCross(AirspaceVolume vol, ZoneIntersect zi)
        {
            int s = 0;
                // Single-crossing form of the list version. It returns how many inserted points
                // shift positions after the entrance, from 0 to 2.
                FlightMoment entr = zi.Entrance;
                FlightPoint fp = null;
                int ind = _points.IndexOf(entr, entr.PartNo);
                if (ind != -1)
                {
                    fp = _points[ind];
                }
                else
                {
                    fp = new FlightPoint(entr);
                    _points.Insert(entr.PartNo +1, fp);
                    if (zi.Exit.PartNo >= zi.Entrance.PartNo)
                    {
                        s = 1;
                    }
                    
                        fp.ShouldReport = false;
                    
                    
                }
                fp.SectorIn = vol;
                fp.Purpose |= SpecialPointPurpose.SectorInOut;

                entr = zi.Exit;
                ind = _points.IndexOf(entr, entr.PartNo);
                if (ind != -1)
                {
                    fp = _points[ind];
                }
                else
                {
                    fp = new FlightPoint(entr);
                    _points.Insert(entr.PartNo + 1+s, fp);
                    s++;
                    
                                        fp.ShouldReport = false;
                    
                }
                fp.SectorOut = vol;
                fp.Purpose |= SpecialPointPurpose.SectorInOut;

            return s;
        }
        /// <summary>
        /// вызывает событие PointsChanged для EventList
        /// </summary>
        internal void UpdatePoints()
        {
            // Rebuilds the point list from the legs.
            OnPartsChanged(null, ListEventArgs.Empty);
        }

        internal void UpdateParts()
        {
            // Rebuilds the legs and distances from the point list.
            OnPointsChanged(null, ListEventArgs.Empty);
        }

        public FlightChangedItem ShouldReportLandingOrDeparture(FlightPoint reportPoint)
        {
            // A first point that can land or work reports departure, and such a last point reports
            // arrival. Other points use their own setting.
            if (_points.IndexOf(reportPoint) == 0 && reportPoint.CanLandOrWork)
                return FlightChangedItem.DEP;
            if(_points.IndexOf(reportPoint) == _points.Count-1 && reportPoint.CanLandOrWork )
                return FlightChangedItem.ARR;
            return reportPoint.ShouldReportLandingOrDeparture;
        }

        public List<Tuple<FlightPart, List<AirspaceVolume>>> GetVolumes()
        {
            List<Tuple<FlightPart, List<AirspaceVolume>>> retVal = new List<Tuple<FlightPart, List<AirspaceVolume>>>();
            // Each leg gets a circle of radius 2 around its start and a corridor of half-width 2
            // along it. Both are typed Default and bounded by the lower and higher actual altitude
            // of the leg's ends.
            double radius = 4.0;
            double alt1 = Int32.MaxValue;
            double alt2 = Int32.MinValue;
            FlightPart fp = null;
            TimeInterval fullTimeRange = null;
            VolumeType volumeType = VolumeType.Default;
            for (int i = 0; i < _parts.Count;i++)
            {
                fp = _parts[i];
                
                if (!ReferenceEquals(fp, null))
                {
                    alt1 = Math.Min(fp.First.AltitudeActual, fp.Second.AltitudeActual);
                    alt2 = Math.Max(fp.First.AltitudeActual, fp.Second.AltitudeActual);
                    fullTimeRange = new TimeInterval();
                    fullTimeRange.Kind = TimeIntervalKind.Once;
                    fullTimeRange.Close = fp.First.TimeActual;
                    fullTimeRange.Open = fp.Second.TimeActual;
                    AirspaceVolume point =  Map.GetCircleVolumeForPoint(fp.First, radius / 2);
                    point.Type = volumeType;
                    point.Bottom = (int)alt1;
                    point.Top = (int)alt2;
                        AirspaceVolume segment =
                            Map.GetVolumeForSegment(fp.First, fp.Second, radius / 2);
                        segment.Type = volumeType;
                        segment.Bottom = (int)alt1;
                        segment.Top = (int)alt2;
                    
                    retVal.Add(new Tuple<FlightPart, List<AirspaceVolume>>(fp, new List<AirspaceVolume>(new[] { point, segment })));
                }
               
                

            }
            // The last leg also gets a circle around its end point with that leg's altitude band.
            // Without legs the result is empty.
            if (!ReferenceEquals(null, fp))
            {
                AirspaceVolume point = Map.GetCircleVolumeForPoint(fp.Second, radius / 2);
                point.Type = volumeType;
                point.Bottom = (int)alt1;
                point.Top = (int)alt2;
                retVal[retVal.Count - 1].Item2.Add(point);
            }
            return retVal;
        }

        public List<Tuple<FlightPart, List<Obstacle>>> GetObstacles()
        {
            List<Tuple<FlightPart, List<Obstacle>>> retVal =
                new List<Tuple<FlightPart, List<Obstacle>>>();
            List<Tuple<FlightPart, List<AirspaceVolume>>> vols = GetVolumes();
            // For each leg, obstacles from all its volumes are merged, and the ContainsByRE check
            // keeps each obstacle once.
            foreach(var partVolumes in vols)
            {
                List<Obstacle> obstacles = new List<Obstacle>();
                foreach (AirspaceVolume vol in partVolumes.Item2)
                {
                    foreach (Obstacle obs in Manager.Map.GetObstaclesForAirspaceVolume(vol))
                    {
                        if (!obstacles.ContainsByRE(obs))
                        {
                            obstacles.Add(obs);
                        }
                    }
                }

                retVal.Add(new Tuple<FlightPart, List<Obstacle>>(partVolumes.Item1, obstacles));
            }
            return retVal;
        }
        
        public List<AirspaceElement> GetAirspaceElementsForSearchingAffectNotams()
        {
            // Collects the route's map points of the listed facility types and the owner's
            // intersected zones of the listed volume types, adding each element once by the
            // ContainsByRE check.
            List<AirspaceElement> retVal = new List<AirspaceElement>();
            List<FlightPoint> points = new List<FlightPoint>(this._points);
            List<FacilityType> fTypes = new List<FacilityType>();
            fTypes.Add(FacilityType.Airport);
            fTypes.Add(FacilityType.OPRS);
            fTypes.Add(FacilityType.OPRS);
            fTypes.Add(FacilityType.RadarStation);
            fTypes.Add(FacilityType.VORDME);

            List<VolumeType> vTypes = new List<VolumeType>();
            vTypes.Add(VolumeType.Notification);
            vTypes.Add(VolumeType.RestrictedZone);
            vTypes.Add(VolumeType.Special);
            vTypes.Add(VolumeType.DangerousZone);
            vTypes.Add(VolumeType.ConstraintsZone);
            vTypes.Add(VolumeType.Classification);
            vTypes.Add(VolumeType.AirportSpace);
            vTypes.Add(VolumeType.Radio);
            vTypes.Add(VolumeType.RadioSafety);
            vTypes.Add(VolumeType.Special);
            for (int i = 0; i < points.Count;i++ )
            {
                FlightPoint fp = points[i];
                if ((fp.Point is MapPoint) && fTypes.Contains( (fp.Point as MapPoint).Type) )
                {
                    if(!retVal.ContainsByRE(fp.Point))
                    {
                        retVal.Add(fp.Point);
                    }
                }
            }

            if (!ReferenceEquals(null, _owner))
            {
                foreach(AirspaceVolume vol in _owner.ZoneIntersects.Keys)
                {
                    if(vTypes.Contains(vol.Type) && !retVal.ContainsByRE(vol))
                    {
                        retVal.Add(vol);
                    }
                }
            }

            return retVal;


        }

        public List<Restriction> GetAffectRestrcitions( )
        {
                // Passes the collected airspace elements to RestrictionsManager.
                return RestrictionsManager.GetRestrictionsForAirspaceElements(
                        GetAirspaceElementsForSearchingAffectNotams()
                                                                                                     );
        }

        public List<Notam> GetAffectNotams()
        {
            return new List<Notam>();
        }
        /// <summary>
        /// Возвращает признак того, является ли точка первой в маршруте
        /// </summary>
        /// <param name="point">Точка</param>
        /// <returns>true - если это первая, false - если нет</returns>
        public bool IsFirst(FlightPoint point)
        {
            return _points.Count > 0 && ReferenceEquals(_points[0], point);
        }
        /// <summary>
        /// Возвращает признак того, является ли точка последней в маршруте
        /// </summary>
        /// <param name="point">Точка</param>
        /// <returns>true - если это последняя, false - если нет</returns>
        public bool IsLast(FlightPoint point)
        {
            return _points.Count > 0 && ReferenceEquals(_points[_points.Count - 1], point);
        }
        /// <summary>
        /// Возвращает список точек, в которых судно может получить
        /// разрешение от диспетчера
        /// </summary>
        /// <returns>Список возможных точек репортинга</returns>
        public List<FlightPoint> GetExecutedPoints()
        {
            // Returns points from the start up to the last reported one. With none reported, only
            // the first point is returned.
            List<FlightPoint> retVal = new List<FlightPoint>();
            if (_points.Count == 0)
                return retVal;
            int index = _points.Count - 1;
            while (!_points[index].Reported && index > 0)
            {
                index--;
            }
            for (int i = 0; i <= index; i++)
            {
                retVal.Add(_points[i]);
            }
            return retVal;
        }
        /// <summary>
        /// Возвращает номер участка маршра, на котором расположен пункт
        /// </summary>
        /// <param name="Point">Пункт</param>
        /// <returns>Номер участка</returns>
        public int GetFlightPartNo(Coordinate Point)
        {
            // A route point returns its index minus one, the leg ending at it, so the first point
            // gives -1. Other locations give the first leg whose HitTest accepts them, or -1.
            FlightPoint fp = _points.Find(delegate(FlightPoint p) { return p.Point == Point; });
            if (!ReferenceEquals(null, fp))
            {
                return (_points.IndexOf(fp) - 1);
            }
            else
            {
                for (int i = 0; i < _parts.Count; i++)
                {
                    if (_parts[i].HitTest(Point))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public void RemoveRepeatingPoints()
        {
            int i = 0;
            // A later point equal to its neighbour is removed with a warning. The index does not
            // move, so a run of three equal points becomes one. Owner must be set.
            while(i < _points.Count - 1)
            {
                if (_points[i].Point == _points[i + 1].Point)
                {
                    Owner.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.RepeatingPointExcluded, null, "Удалена повторяющаяся точка " + _points[i + 1].Point, null);
                    _points.RemoveAt(i + 1);
                }
                else
                {
                    i++;
                }
            }
        }

        public List<Pair<FlightPoint, FlightPoint>> GetReportings(DateTime timeFrom, DateTime timeTo)
        {
            List<Pair<FlightPoint, FlightPoint>> retVal =
                new List<Pair<FlightPoint, FlightPoint>>();
            FlightPoint from = null;
            FlightPoint to = null;
            // Points are reporting points when Flight.ShouldReportPoint accepts them against the
            // control area and the airport spaces.
            List<AirspaceVolume> listInter = new List<AirspaceVolume>() { Manager.Map.ControlArea };
            List<AirspaceVolume> noreports = Manager.Map[VolumeType.AirportSpace];
            from = to = First;
            int i = 0;
            while (i < _points.Count)
            {
                // Each pass reads a stretch of non-reporting points, ending on the last one as
                // "from", and then a stretch of reporting points, ending on the last one as "to".
                for (; i < _points.Count && !Flight.ShouldReportPoint(listInter, noreports, _points[i]); i++)
                {
                    from = _points[i];
                }

                for (; i < _points.Count && Flight.ShouldReportPoint(listInter, noreports, _points[i]); i++)
                {
                    to = _points[i];
                }

                // A pair is kept when from's off time to to's arrival overlaps the window. Ends
                // outside the window are replaced by copies, set to timeFrom or to one minute
                // before timeTo, so the route points stay as they were.
                if (!ReferenceEquals(from, to) &&
                    Utils.IsLengthIntersect(from.AccurateOffTime,
                                       to.AccurateTime,
                                       timeFrom, timeTo))
                {
                    if (from.Time < timeFrom)
                    {
                        from = new FlightPoint(from);
                        from.Time = timeFrom;
                    }
                    if (to.Time > timeTo)
                    {
                        to = new FlightPoint(to);
                        to.Time = timeTo - TimeSpan.FromMinutes(1);
                    }
                    retVal.Add(new Pair<FlightPoint, FlightPoint>(from, to));
                }
                from = to;
            }

            return retVal;
        }

        public List<Pair<FlightPoint, FlightPoint>> GetEntryExitReportings(DateTime timeFrom, DateTime timeTo, out string message, 
            bool clipByTimeFromTo=true)
        {
            List<Pair<FlightPoint, FlightPoint>> retVal =
                new List<Pair<FlightPoint, FlightPoint>>();
            FlightPoint from = null;
            FlightPoint to = null;
            message = "";
            List<FlightPoint> points = new List<FlightPoint>();
            // Entry and exit points are collected in route order. The first problem found is kept
            // as the message, and any message makes the result empty.
            for(int i=0;i<this._points.Count;i++)
            {
                if(_points[i].IsPointIn || _points[i].IsPointOut)
                {
                    if(message=="" && _points[i].IsPointIn)
                    {
                        message = GetIsPointInIncorrect(_points[i]);
                    }
                    if(message == "" && _points[i].IsPointOut)
                    {
                        message = GetIsPointOutIncorrect(_points[i]);
                    }
                    points.Add(_points[i]);
                }
            }

            if (message != "")
                return retVal;

            // Validated points alternate entry and exit, so each entry is paired with the point
            // after it. Pairs outside the window are skipped, and clipping works on copies as in
            // GetReportings.
            for (int i =0; i <points.Count;i+=2 )
            {
                from = points[i];
                to = points[i + 1];
                if (ReferenceEquals(from, to) ||
                    !Utils.IsLengthIntersect(from.AccurateOffTime,
                                       to.AccurateTime,
                                       timeFrom, timeTo))

                {
                    continue;
                }
                if(clipByTimeFromTo)
                {
                    
                if(from.Time < timeFrom)
                {
                    from = new FlightPoint(from);
                    from.Time = timeFrom;
                }
                if(to.Time > timeTo)
                {
                    to = new FlightPoint(to);
                    to.Time = timeTo - TimeSpan.FromMinutes(1);
                }
                }
                retVal.Add(new Pair<FlightPoint, FlightPoint>(from, to));
            }

            return retVal;
        }

        public string GetIsPointInIncorrect(FlightPoint point)
        {
            // Not an entry, or not on the route, is not an error, and being both entry and exit is
            // an error.
            if (!point.IsPointIn)
                return "";
            int pointIndex = _points.IndexOf(point);
            if (pointIndex == -1)
                return "";
            if (point.IsPointIn && point.IsPointOut)
                return "Точка не может быть точкой входа и точкой выхода одновременно";
            
            // Looking back, another entry before any exit is an error. Looking forward, the next
            // flagged point must be an exit, and with none the entry has no exit. The messages are
            // in Russian.
            for (int j = pointIndex - 1; j >= 0; j--)
            {
                if (_points[j].IsPointOut)
                    break;
                if (_points[j].IsPointIn)
                    return "Две точки входа подряд";
            }
            for (int j = pointIndex + 1; j < _points.Count;j++)
            {
                if (_points[j].IsPointIn)
                    return "Две точки входа подряд";
                else if(_points[j].IsPointOut)
                    return "";
            }
            return "Для точки входа нет точки выхода";
        }

        public string GetIsPointOutIncorrect(FlightPoint point)
        {
            // The same checks mirrored for an exit: looking back, an earlier exit before an entry,
            // or no entry at all, is an error. Looking forward, the next flagged point must not be
            // an exit.
            if (!point.IsPointOut)
                return "";
            int pointIndex = _points.IndexOf(point);
            if (pointIndex == -1)
                return "";
            if (point.IsPointIn && point.IsPointOut)
                return "Точка не может быть точкой входа и точкой выхода одновременно";
            bool pointsInFound = false;
            for (int j = pointIndex - 1; j >= 0; j--)
            {
                if (_points[j].IsPointOut)
                    return "Две точки выхода подряд";
                if (_points[j].IsPointIn)
                {
                    pointsInFound = true;
                    break;
                }
            }
            if (!pointsInFound)
            {
                return "Для точки выхода нет точки входа";
            }
            for (int j = pointIndex + 1; j < _points.Count; j++)
            {
                if (_points[j].IsPointIn)
                    return "";
                else if (_points[j].IsPointOut)
                    return "Две точки выхода подряд";
            }
            return "";
        }
        #endregion

    }
}

/*
 * Models a validity period that is permanent, a single span between Begin and End, or a period
 * narrowed further by a list of time-of-work slots, and answers whether a moment or span is closed
 * or falls within it. IsClosed and IsIntersect first test the requested span against Begin/End,
 * then, for kinds other than Always and Once, consult the slots through GetTimeSpanRanges. Most
 * property setters, and changes reported by the slot list's AfterChanged event, funnel into
 * RaiseChangedEvent, which BeginUpdate/EndUpdate can silence for a batch. Custom ISerializable
 * code writes only the fields the current Kind uses, and RestrictionTimeRange repeats that layout
 * with three extra values. TwoKeysDictionary is a separate two-level sorted map whose members
 * mostly lock on the instance.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace BaseCommonLibrary
{
  #region TimeRange
  /// <summary>
  /// Класс "Промежуток действия".
  /// </summary>
  [Serializable()]
  [TypeConverter(typeof(ExpandConverter))]
  public class TimeRange : ISerializable, ISelectProperties
  {
    #region Поля.
    /// <summary>
    /// Id.
    /// </summary>
    protected decimal _id = 0;
    /// <summary>
    /// Идентификатор последней записи в таблице истории для данного события.
    /// </summary>
    protected decimal _idHistory = 0;
    /// <summary>
    /// Id в базе ГЦ.
    /// </summary>
    protected decimal _idGC = -1;
    /// <summary>
    /// Тип.
    /// </summary>
    protected TimeRangeKind _kind;
    /// <summary>
    /// Интервал закрытия.
    /// </summary>
    protected bool _intervalOfClosing = true;
    /// <summary>
    /// Начало действия.
    /// </summary>
    protected DateTime _begin = DateTime.MinValue;
    /// <summary>
    /// Окончание действия.
    /// </summary>
    protected DateTime _end = DateTime.MaxValue;
    /// <summary>
    /// Список времен работы.
    /// </summary>
    protected EventedList<TimeSpanRange> _timeSpanRanges = new EventedList<TimeSpanRange>();
    /// <summary>
    /// Комментарий.
    /// </summary>
    protected string _comment = String.Empty;
    /// <summary>
    /// Признак локального изменения объекта
    /// </summary>
    protected bool _localChange = false;
    /// <summary>
    /// Для исключения излишних событий изменения свойств при обновлении сообщения.
    /// </summary>
    protected bool _inUpdate = false;
    #endregion

    #region События.
    /// <summary>
    /// Возникает, когда какое либо свойство класса изменяет свое значение.
    /// </summary>
    [field: NonSerialized()]
    public event EventHandler Changed;

    /// <summary>
    /// Запускает событие изменения объекта.
    /// </summary>
    public void RaiseChangedEvent()
    {
      // While a batch update is open the event is dropped rather than queued, so changes made
      // between BeginUpdate and EndUpdate are reported only by the single event EndUpdate raises
      // when asked to.
      if (_inUpdate)
        return;

      // Subscribers run synchronously on the calling thread; with no subscribers nothing happens.
      if (!object.ReferenceEquals(null, Changed))
        Changed(this, EventArgs.Empty);
    }
    #endregion

    #region Конструкторы.
    /// <summary>
    /// Конструктор.
    /// </summary>
    public TimeRange()
    {
      // New ranges default to a one-month span starting at the current UTC midnight, e.g. created
      // at 15:30 UTC on the 10th gives Begin at 00:00 on the 10th and End at 00:00 on the 10th of
      // the next month.
      _begin = DateTime.UtcNow.Date;
      _end = _begin.AddMonths(1);
      // Wiring AfterChanged here is what turns slot-list edits into Changed events; the
      // deserialization constructor does not chain to this one, which is why OnDeserializedMethod
      // subscribes separately.
      _timeSpanRanges.AfterChanged += OnTimeSpanRangesAfterChanged;
    }

    /// <summary>
    /// Конструктор.
    /// </summary>
    /// <param name="other"></param>
    public TimeRange(TimeRange other) : this()
    {
      // A null source leaves the defaults set by the chained parameterless constructor.
      if (object.ReferenceEquals(null, other))
        return;

      // Only the schedule fields are copied; Id, the history id, the comment and the local-change
      // flag keep their defaults (0, 0, empty, false), so the copy compares unequal under ==
      // whenever the source's Id or Comment differs from those defaults.
      _idGC = other._idGC;
      _kind = other._kind;
      _intervalOfClosing = other._intervalOfClosing;
      _begin = other._begin;
      _end = other._end;

      // Slots are added as Clone() results, in the source's order.
      for (int i = 0; i < other._timeSpanRanges.Count; i++)
        _timeSpanRanges.List.Add(other._timeSpanRanges[i].Clone());
    }

    /// <summary>
    /// Конструктор.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    protected TimeRange(SerializationInfo info, StreamingContext context)
    {
      // Keys must match those written by GetObjectData, and the reads of f, g and h are gated by
      // Kind exactly as the writes are; this constructor does not chain to this(), so an Always
      // range keeps the field-initializer values MinValue/MaxValue for Begin/End and an empty slot
      // list.
      _id = info.GetDecimal("a");
      _idHistory = info.GetDecimal("b");
      _idGC = info.GetDecimal("c");
      _intervalOfClosing = info.GetBoolean("d");
      _kind = (TimeRangeKind)info.GetValue("e", typeof(TimeRangeKind));

      if (_kind != TimeRangeKind.Always)
      {
        _begin = info.GetDateTime("f");
        _end = info.GetDateTime("g");

        // For any kind other than Always and Once, the stored slot list is appended into the list
        // created by the field initializer.
        if (_kind != TimeRangeKind.Once)
        {
          _timeSpanRanges.List.AddRange((EventedList<TimeSpanRange>)info.GetValue("h", typeof(EventedList<TimeSpanRange>)));

          // A scheduled range is never left without slots after loading: an empty stored list gets
          // one default TimeSpanRange.
          if (_timeSpanRanges.Count == 0)
            _timeSpanRanges.List.Add(new TimeSpanRange());
        }
      }

      // The comment and local-change flag are optional on read: if a key is absent the exception
      // is swallowed and defaults remain; because co is read first, a missing co also skips lc.
      try
      {
        _comment = info.GetString("co");
        _localChange = info.GetBoolean("lc");
      }
      catch { }
    }

    /// <summary>
    /// Метод реализации ISerializable.GetObjectData
    /// </summary>
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Writes mirror the deserialization constructor key for key; adding a field means changing
      // both, and also RestrictionTimeRange, which writes and reads the same keys on its own.
      info.AddValue("a", _id);
      info.AddValue("b", _idHistory);
      info.AddValue("c", _idGC);
      info.AddValue("d", _intervalOfClosing);
      info.AddValue("e", _kind);

      if (_kind != TimeRangeKind.Always)
      {
        info.AddValue("f", _begin);
        info.AddValue("g", _end);

        if (_kind != TimeRangeKind.Once)
          info.AddValue("h", _timeSpanRanges);
      }

      // co and lc are written for every kind, unlike f, g and h.
      info.AddValue("co", _comment);
      info.AddValue("lc", _localChange);
    }

    /// <summary>
    /// Метод вызывается автоматически после десериализации.
    /// </summary>
    /// <param name="context"></param>
    [OnDeserialized()]
    protected void OnDeserializedMethod(StreamingContext context)
    {
      // Null entries are dropped before subscribing, so slot checks such as GetTimeSpanRanges
      // never dereference a null slot.
      if (object.ReferenceEquals(null, _timeSpanRanges))
        return;

      _timeSpanRanges.RemoveAll(t => { return object.ReferenceEquals(null, t); });

      // Without this subscription, edits to the slots after loading would not raise Changed.
      _timeSpanRanges.AfterChanged += OnTimeSpanRangesAfterChanged;
    }
    #endregion

    #region Публичные свойства.
    /// <summary>
    /// Id.
    /// </summary>
    [SDisplayName("Id"), Order(0)]
    public decimal Id
    {
      get { return _id; }
      set 
      {
        // Setters raise Changed even when the new value equals the old one.
        _id = value;
        RaiseChangedEvent();
      }
    }

    /// <summary>
    /// Идентификатор последней записи в таблице истории для данного события.
    /// </summary>
    [SDisplayName("Id-истории"), Order(1), XmlIgnore]
    public decimal IdHistory
    {
      get { return _idHistory; }
      set
      {
        _idHistory = value;
        RaiseChangedEvent();
      }
    }

    /// <summary>
    /// Id в базе ГЦ.
    /// </summary>
    [SDisplayName("Id БД ГЦ"), Order(2), XmlIgnore]
    public decimal IdGC
    {
      get { return _idGC; }
      set 
      {
        _idGC = value;
        RaiseChangedEvent();
      }
    }

    /// <summary>
    /// Признак "интервал закрытия".
    /// </summary>
    [SDisplayName("Тип интервала"), Order(3)]
    public bool IntervalOfClosing
    {
      get { return _intervalOfClosing; }
      set 
      {
        _intervalOfClosing = value;
        RaiseChangedEvent();
      }
    }

    /// <summary>
    /// Тип.
    /// </summary>
    [SDisplayName("Действует"), Order(4), RefreshProperties(RefreshProperties.All)]
    public TimeRangeKind Kind
    {
      // RefreshProperties.All makes a property grid re-query the whole object after Kind changes,
      // so the list from GetProperties, which depends on Kind, is rebuilt.
      get 
      {
        // Kind, Begin and End are read and written under a lock on the instance; the lock covers
        // only the field access, and Changed is raised after it is released.
        lock (this)
          return _kind;
      }
      set 
      {
        lock (this)
          _kind = value;

        RaiseChangedEvent();
      }
    }

    /// <summary>
    /// Начало действия.
    /// </summary>
    [SDisplayName("Начало действия"), Order(5)]
    public DateTime Begin
    {
      get 
      {
        lock (this)
          return _begin;
      }
      set 
      {
        lock (this)
          _begin = value;

        RaiseChangedEvent();
      }
    }

    /// <summary>
    /// Окончание действия.
    /// </summary>
    [SDisplayName("Окончание действия"), Order(6)]
    public DateTime End
    {
      get 
      {
        lock (this)
          return _end;
      }
      set 
      {
        lock (this)
          _end = value;
        
        RaiseChangedEvent();
      }
    }

    /// <summary>
    /// Список времен работы.
    /// </summary>
    [SDisplayName("Времена работы"), Order(7)]
    public EventedList<TimeSpanRange> TimeSpanRanges
    {
      get
      {
        // There is no setter: the list instance stays fixed and callers edit it in place; those
        // edits reach Changed through OnTimeSpanRangesAfterChanged.
        return _timeSpanRanges;
      }
    }

    /// <summary>
    /// Комментарий.
    /// </summary>
    [SDisplayName("Комментарий"), Order(20)]
    public string Comment
    {
      get { return _comment; }
      set
      {
        _comment = value;
        RaiseChangedEvent();
      }
    }
    /// <summary>
    /// Признак локального изменения объекта
    /// </summary>
    [Browsable(false)]
    public bool LocalChange
    {
      get { return _localChange; }
      set
      {
        _localChange = value;
        RaiseChangedEvent();
      }
    }
    #endregion

    #region Прочие обработчики событий.
    protected void OnTimeSpanRangesAfterChanged(object sender, ListEventArgs e)
    {
      // Forwards each slot-list change as Changed on the range, subject to the same batch-update
      // suppression.
      RaiseChangedEvent();
    }
    #endregion

    #region Публичные методы.
    /// <summary>
    /// Определить закрыт интервал или нет.
    /// </summary>
    /// <param name="time">Время</param>
    /// <returns>3 false - открыт, true - закрыт, null - не определено</returns>
    public bool? IsClosed(DateTime time)
    {
      // A single moment is treated as a zero-length span.
      return IsClosed(time, time);
    }

    /// <summary>
    /// Определить закрыт интервал или нет.
    /// </summary>
    /// <param name="from">Время начала промежутка</param>
    /// <param name="to">Время окончания промежутка</param>
    /// <returns>3 false - открыт, true - закрыт, null - не определено</returns>
    public bool? IsClosed(DateTime from, DateTime to)
    {
      // Always ignores the requested times entirely: the result is just the closing flag.
      if (_kind == TimeRangeKind.Always)
      {
        if (_intervalOfClosing)
          return true;
        else
          return false;
      }

      // Arguments may arrive in either order; they are sorted so a from later than to behaves like
      // the reversed pair.
      DateTime f = from < to ? from : to;
      DateTime t = from > to ? from : to;

      // Overlap uses strict comparisons, so touching at an edge does not count: with Begin 10:00
      // and End 12:00, a moment at 10:00 or 12:00 gives false, 11:00 gives true, and the span
      // 09:00 to 10:00 gives false.
      bool isIntersect = f < _end && t > _begin;

      // For Once the overlap alone decides: a closing interval is closed exactly while overlapped,
      // an opening interval is closed exactly outside it.
      if (_kind == TimeRangeKind.Once)
      {
        if (_intervalOfClosing)
          return isIntersect;
        else
          return !isIntersect;
      }

      // Outside Begin/End a scheduled range yields the opposite of its own flag, e.g. a closing
      // range reports open (false).
      if (!isIntersect)
        return !_intervalOfClosing;

      // The slot lookup receives the original from/to, not the sorted pair.
      List<TimeSpanRange> list = GetTimeSpanRanges(from, to);

      if (list.Count > 0)
      {
        // When several slots overlap, the one latest in list order decides, not the earliest or a
        // majority; e.g. an opening slot followed by a closing one gives true.
        bool b1 = list[list.Count - 1].IntervalOfClosing;

        if (b1)
          return true;
        else
          return false;
      }

      // No slot overlaps the span, so the answer is inferred from a uniform slot flag: if all
      // slots close, the gaps between them are open (false); if all open, the gaps are closed
      // (true).
      if (_timeSpanRanges.Count > 0)
      {
        bool? b1 = null;

        if (_timeSpanRanges.TrueForAll(tsr => { return tsr.IntervalOfClosing; }))
          b1 = true;
        else if (_timeSpanRanges.TrueForAll(tsr => { return !tsr.IntervalOfClosing; }))
          b1 = false;

        // Mixed slot flags, or an empty slot list, leave the state undetermined and fall through
        // to null.
        if (b1.HasValue)
          return !b1.Value;
      }

      return null;
    }

    /// <summary>
    /// Проверка пересечения интервала действия с указанным моментом.
    /// </summary>
    /// <param name="time">Момент времени</param>
    /// <returns>Признак пересечения.</returns>
    public bool IsIntersect(DateTime time)
    {
      // As in IsClosed, a moment is a zero-length span, so with the strict overlap test a moment
      // equal to Begin or End never intersects.
      return IsIntersect(time, time);
    }

    /// <summary>
    /// Проверка пересечения интервала действия с указанным промежутком.
    /// </summary>
    /// <param name="from">Время начала промежутка.</param>
    /// <param name="to">Время окончания промежутка.</param>
    /// <returns>Признак пересечения.</returns>
    public bool IsIntersect(DateTime from, DateTime to)
    {
      // Always intersects any moment, including DateTime.MinValue and MaxValue.
      if (_kind == TimeRangeKind.Always)
        return true;

      DateTime f = from < to ? from : to;
      DateTime t = from > to ? from : to;

      bool isIntersect = f < _end && t > _begin;

      // Only Daily goes on to the slot check.
      if (_kind == TimeRangeKind.Once)
        return isIntersect;

      if (!isIntersect)
        return false;

      // For the remaining kinds, inside Begin/End the span must also overlap at least one slot; an
      // empty slot list therefore never intersects.
      List<TimeSpanRange> list = GetTimeSpanRanges(from, to);

      if (list.Count > 0)
        return true;

      return false;
    }

    /// <summary>
    /// Получить список времен работы, пересекающихся с указанным интервалом.
    /// </summary>
    /// <param name="from">Время начала промежутка.</param>
    /// <param name="to">Время окончания промежутка.</param>
    /// <returns>Список временных отрезков.</returns>
    public List<TimeSpanRange> GetTimeSpanRanges(DateTime from, DateTime to)
    {
      // The result keeps the slot list's order, which IsClosed relies on when it takes the last
      // match.
      List<TimeSpanRange> list = new List<TimeSpanRange>();

      // Overlap with each slot is decided by TimeSpanRange.IsIntersect; every matching slot is
      // returned as the same instance held in the list.
      for (int i = 0; i < _timeSpanRanges.Count; i++)
        if (_timeSpanRanges[i].IsIntersect(from, to))
          list.Add(_timeSpanRanges[i]);

      return list;
    }

    /// <summary>
    /// Начать массовое обновление свойств.
    /// </summary>
    public void BeginUpdate()
    {
      // The flag is a plain boolean, not a counter: with nested BeginUpdate/EndUpdate pairs,
      // suppression ends at the first EndUpdate.
      _inUpdate = true;
    }

    /// <summary>
    /// Закончить массовое обновление свойств.
    /// </summary>
    /// <param name="raiseChangedEvent">Признак необходимости вызвать событие об изменении объекта.</param>
    public void EndUpdate(bool raiseChangedEvent = true)
    {
      _inUpdate = false;

      // Passing false ends the batch silently, leaving subscribers unaware of changes made during
      // it.
      if (raiseChangedEvent)
        RaiseChangedEvent();
    }
    #endregion

    #region Переопределенные методы.
    /// <summary>
    /// Operator ==
    /// </summary>
    /// <param name="first"></param>
    /// <param name="second"></param>
    /// <returns></returns>
    public static bool operator ==(TimeRange first, TimeRange second)
    {
      // The same reference, including two nulls, is equal.
      if (object.ReferenceEquals(first, second))
        return true;

      if (object.ReferenceEquals(null, first) || object.ReferenceEquals(null, second))
        return false;      

      // Compared fields are Id, Kind, the closing flag, Begin, End and Comment; IdHistory, IdGC
      // and LocalChange play no part.
      if (first._id != second._id) return false;
      if (first._kind != second._kind) return false;
      if (first._intervalOfClosing != second._intervalOfClosing) return false;
      if (first._begin != second._begin) return false;
      if (first._end != second._end) return false;
      if (first._comment != second._comment) return false;

      // Slots are matched by Id rather than by position, so the same slots in a different order
      // still compare equal; Find returns the first slot with a given Id.
      if (first._timeSpanRanges.Count != second._timeSpanRanges.Count) return false;

      for (int i = 0; i < first._timeSpanRanges.Count; i++)
      {
        TimeSpanRange r1 = first._timeSpanRanges[i];

        TimeSpanRange r2 = second._timeSpanRanges.Find(trs => { return trs.Id == r1.Id; });

        if (object.ReferenceEquals(null, r2))
          return false;

        // Slot content is compared with TimeSpanRange's own != operator.
        if (r2 != r1)
          return false;
      }      

      return true;
    }

    /// <summary>
    /// Operator !=
    /// </summary>
    /// <param name="first"></param>
    /// <param name="second"></param>
    /// <returns></returns>
    public static bool operator !=(TimeRange first, TimeRange second)
    {
      return !(first == second);
    }

    public override string ToString()
    {
      // Builds a short caption: Always gives a fixed closed/open phrase, Once a closed/open prefix
      // with both bounds, Daily the bounds followed by one line per slot.
      switch (_kind)
      {
        case TimeRangeKind.Always: return IntervalOfClosing ? "Всегда закр." : "Всегда откр.";
        case TimeRangeKind.Once:
          string r1 = IntervalOfClosing ? "Закр. с " : "Откр. с ";
          // Each bound prints as "~" when it is the unbounded default, as date only when it falls
          // at midnight, otherwise with hours and minutes; e.g. a Begin at 08:30 prints as
          // dd.MM.yyyy 08:30.
          r1 += _begin == DateTime.MinValue ? "~" : _begin.ToString(_begin.TimeOfDay == TimeSpan.Zero ? "dd.MM.yyyy" : "dd.MM.yyyy HH:mm");
          r1 += " до ";
          r1 += _end == DateTime.MaxValue ? "~" : _end.ToString(_end.TimeOfDay == TimeSpan.Zero ? "dd.MM.yyyy" : "dd.MM.yyyy HH:mm");
          return r1;
        case TimeRangeKind.Daily:
          string r2 = "С ";
          r2 += _begin == DateTime.MinValue ? "~" : _begin.ToString(_begin.TimeOfDay == TimeSpan.Zero ? "dd.MM.yyyy" : "dd.MM.yyyy HH:mm");
          r2 += " до ";
          r2 += _end == DateTime.MaxValue ? "~" : _end.ToString(_end.TimeOfDay == TimeSpan.Zero ? "dd.MM.yyyy" : "dd.MM.yyyy HH:mm");

          // r2 already holds the bounds, so the emptiness check always passes and each slot starts
          // on its own CRLF-separated line.
          for (int i = 0; i < _timeSpanRanges.Count; i++)
            r2 += (!string.IsNullOrEmpty(r2) ? "\r\n" : "") + _timeSpanRanges[i].ToString();

          return r2;
        // Any other kind falls back to object.ToString, the fully qualified type name.
        default: return base.ToString();
      }
    }
    #endregion

    #region ISelectProperties Members
    
    public bool ListDetermineOrder
    {
      get { return true; }
    }

    public List<string> GetProperties()
    {
      // The names follow Kind the same way serialization does: Always exposes only the closing
      // flag, Kind and Comment; Once adds Begin and End; other kinds add TimeSpanRanges too. Id,
      // IdHistory, IdGC and LocalChange are never listed.
      List<string> selectProperties = new List<string>();

      selectProperties.Add("IntervalOfClosing");
      selectProperties.Add("Kind");

      if (_kind != TimeRangeKind.Always)
      {
        selectProperties.Add("Begin");
        selectProperties.Add("End");

        if (_kind != TimeRangeKind.Once)
        {
          selectProperties.Add("TimeSpanRanges");
        }
      }

      selectProperties.Add("Comment");

      return selectProperties;
    }

    #endregion
  }
  #endregion

  #region RestrictionTimeRange
  /// <summary>
  /// Класс "Промежуток ограничения".
  /// </summary>
  [Serializable()]
  [TypeConverter(typeof(ExpandConverter))]
  public class RestrictionTimeRange : TimeRange
  {    
    #region Поля.
    /// <summary>
    /// Признак кратковременного ограничения.
    /// </summary>
    private bool _isShortTerm = false;
    /// <summary>
    /// Верхняя граница.
    /// </summary>
    private double _top = 16100.0;
    /// <summary>
    /// Нижняя граница.
    /// </summary>
    private double _bottom = 0.0;
    #endregion

    #region Конструкторы.
    /// <summary>
    /// Конструктор.
    /// </summary>
    public RestrictionTimeRange()
    {
    }

    /// <summary>
    /// Конструктор.
    /// </summary>
    /// <param name="other"></param>
    public RestrictionTimeRange(RestrictionTimeRange other)
            : base(other)
    {
      // The base copy constructor has already copied the schedule; this adds the three restriction
      // values.
      if (object.ReferenceEquals(null, other))
        return;

      _isShortTerm = other._isShortTerm;
      _top = other._top;
      _bottom = other._bottom;
    }

    /// <summary>
    /// Конструктор.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    protected RestrictionTimeRange(SerializationInfo info, StreamingContext context)
    {
      // With no constructor initializer the parameterless TimeRange constructor runs first,
      // setting Begin/End to today and a month later and hooking the initial slot list; the stream
      // overwrites them unless Kind is Always, so a restored Always restriction carries those
      // fresh dates rather than MinValue/MaxValue.
      _id = info.GetDecimal("a");
      _idHistory = info.GetDecimal("b");
      _idGC = info.GetDecimal("c");
      _intervalOfClosing = info.GetBoolean("d");
      _kind = (TimeRangeKind)info.GetValue("e", typeof(TimeRangeKind));

      if (_kind != TimeRangeKind.Always)
      {
        _begin = info.GetDateTime("f");
        _end = info.GetDateTime("g");

        if (_kind != TimeRangeKind.Once)
        {
          try
          {
            // Unlike the base, the stored list replaces the field instead of being appended, an
            // empty stored list stays empty, and a failed read or cast falls back to an empty
            // list.
            _timeSpanRanges = (EventedList<TimeSpanRange>)info.GetValue("h", typeof(EventedList<TimeSpanRange>));
          }
          catch (Exception)
          {
            _timeSpanRanges = new EventedList<TimeSpanRange>();
          }
        }
      }

      try
      {
        _comment = info.GetString("co");
        _localChange = info.GetBoolean("lc");
      }
      catch { }

      // These keys are read outside any try, so a stream lacking them throws here and the object
      // cannot be restored.
      _isShortTerm = info.GetBoolean("i");
      _top = info.GetDouble("j");
      _bottom = info.GetDouble("k");
    }

    /// <summary>
    /// Метод реализации ISerializable.GetObjectData
    /// </summary>
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The base GetObjectData is not called; the base keys are written here in the same layout,
      // followed by i, j and k, so a change to the base layout must be repeated here.
      info.AddValue("a", _id);
      info.AddValue("b", _idHistory);
      info.AddValue("c", _idGC);
      info.AddValue("d", _intervalOfClosing);
      info.AddValue("e", _kind);

      if (_kind != TimeRangeKind.Always)
      {
        info.AddValue("f", _begin);
        info.AddValue("g", _end);

        if (_kind != TimeRangeKind.Once)
          info.AddValue("h", _timeSpanRanges);
      }

      info.AddValue("co", _comment);
      info.AddValue("lc", _localChange);

      info.AddValue("i", _isShortTerm);
      info.AddValue("j", _top);
      info.AddValue("k", _bottom);
    }

    /// <summary>
    /// Метод вызывается автоматически после десериализации.
    /// </summary>
    /// <param name="context"></param>
    [OnDeserialized()]
    protected void OnDeserializedMethod(StreamingContext context)
    {
      if (object.ReferenceEquals(null, _timeSpanRanges))
        return;

      _timeSpanRanges.RemoveAll(tsr => { return object.ReferenceEquals(null, tsr); });

      // The list may be a different instance from the one hooked by the base constructor, since
      // the serialization constructor can replace it.
      _timeSpanRanges.AfterChanged += OnTimeSpanRangesAfterChanged;
    }
    #endregion

    #region Публичные свойства.
    /// <summary>
    /// Признак кратковременного ограничения.
    /// </summary>
    [SDisplayName("Кратковременное ограничение"), Order(8)]
    public bool IsShortTerm
    {
      get { return _isShortTerm; }
      set 
      {
        _isShortTerm = value;
        RaiseChangedEvent();
      }
    }

    /// <summary>
    /// Верхняя граница.
    /// </summary>
    [SDisplayName("Верхняя граница"), Order(9)]
    public double Top
    {
      get { return _top; }
      set { _top = value; }
    }

    /// <summary>
    /// Нижняя граница.
    /// </summary>
    [SDisplayName("Нижняя граница"), Order(10)]
    public double Bottom
    {
      get { return _bottom; }
      set { _bottom = value; }
    }
    #endregion

    #region Переопределенные методы.
    /// <summary>
    /// Operator ==
    /// </summary>
    /// <param name="first"></param>
    /// <param name="second"></param>
    /// <returns></returns>
    public static bool operator ==(RestrictionTimeRange first, RestrictionTimeRange second)
    {
      // Same comparison as the base operator, plus the short-term flag and both bounds, the bounds
      // compared as doubles with exact equality.
      if (object.ReferenceEquals(first, second))
        return true;

      if (object.ReferenceEquals(null, first) || object.ReferenceEquals(null, second))
        return false;      

      if (first._id != second._id) return false;
      if (first._kind != second._kind) return false;
      if (first._intervalOfClosing != second._intervalOfClosing) return false;
      if (first._begin != second._begin) return false;
      if (first._end != second._end) return false;
      if (first._comment != second._comment) return false;

      if (first._timeSpanRanges.Count != second._timeSpanRanges.Count) return false;

      for (int i = 0; i < first._timeSpanRanges.Count; i++)
      {
        TimeSpanRange r1 = first._timeSpanRanges[i];

        TimeSpanRange r2 = second._timeSpanRanges.Find(trs => { return trs.Id == r1.Id; });

        if (object.ReferenceEquals(null, r2))
          return false;

        if (r2 != r1)
          return false;
      }

      if (first._isShortTerm != second._isShortTerm)
        return false;

      if (first._top != second._top)
        return false;

      if (first._bottom != second._bottom)
        return false;

      return true;
    }

    /// <summary>
    /// Operator !=
    /// </summary>
    /// <param name="first"></param>
    /// <param name="second"></param>
    /// <returns></returns>
    public static bool operator !=(RestrictionTimeRange first, RestrictionTimeRange second)
    {
      return !(first == second);
    }

    /// <summary>
    /// These overloads are chosen when one operand is statically RestrictionTimeRange and the other
    /// TimeRange; they report unequal regardless of content.
    /// </summary>
    public static bool operator ==(RestrictionTimeRange first, TimeRange second)
    {
      return false;
    }

    public static bool operator !=(RestrictionTimeRange first, TimeRange second)
    {
      return true;
    }

    public static bool operator ==(TimeRange first, RestrictionTimeRange second)
    {
      return false;
    }

    public static bool operator !=(TimeRange first, RestrictionTimeRange second)
    {
      return true;
    }
    #endregion
  }
  #endregion

  #region TwoKeysDictionary
  /// <summary>
  /// Класс-словарь с ключом, состоящим из двух типов.
  /// </summary>
  [Serializable()]
  public class TwoKeysDictionary<TKey1, TKey2, TValue> where TKey1 : IComparable where TKey2 : IComparable
  {
    #region Поля.
    /// <summary>
    /// Словарь.
    /// </summary>
    protected SortedList<TKey1, SortedList<TKey2, TValue>> _dictionary = new SortedList<TKey1, SortedList<TKey2, TValue>>();
    #endregion

    #region Публичные свойства.
    /// <summary>
    /// Индексатор.
    /// </summary>
    /// <param name="key1">Первый ключ.</param>
    /// <param name="key2">Второй ключ.</param>
    /// <returns>Значение.</returns>
    public virtual TValue this[TKey1 key1, TKey2 key2]
    {
      get
      {
        // Missing either key returns default(TValue) rather than throwing, so a stored default
        // value and an absent entry look alike; HasValue tells them apart.
        TValue value = default(TValue);

        lock (this)
        {
          if (_dictionary.ContainsKey(key1))
          {
            SortedList<TKey2, TValue> list = _dictionary[key1];

            if (list.ContainsKey(key2))          
              value = list[key2];     
          }
        }

        return value;
      }
      set
      {
        lock (this)
        {
          // The setter only replaces an existing entry; it throws InvalidOperationException when
          // either key is missing, so new pairs must go through Add.
          if (_dictionary.ContainsKey(key1))
          {
            SortedList<TKey2, TValue> list = _dictionary[key1];

            if (list.ContainsKey(key2))
              list[key2] = value;
            else
              throw new InvalidOperationException("Ключ отсутствует в словаре");
          }
          else
            throw new InvalidOperationException("Ключ отсутствует в словаре");
        }
      }
    }

    /// <summary>
    /// Словарь.
    /// </summary>
    public SortedList<TKey1, SortedList<TKey2, TValue>> Dictionary
    {
      // Returns the live outer list, not a copy.
      get { return _dictionary; }
    }
    #endregion

    #region Публичные методы.
    /// <summary>
    /// Проверяет, существует ли значение для указанных ключей.
    /// </summary>
    /// <param name="key1">Первый ключ.</param>
    /// <param name="key2">Второй ключ.</param>
    /// <returns>true - существует</returns>
    public virtual bool HasValue(TKey1 key1, TKey2 key2)
    {
      lock (this)
      {
        // True only when key1 exists and its inner list holds key2.
        if (_dictionary.ContainsKey(key1))
        {
          SortedList<TKey2, TValue> list = _dictionary[key1];

          return list.ContainsKey(key2);
        }
      }

      return false;
    }

    /// <summary>
    /// Очистить.
    /// </summary>
    public void Clear()
    {
      _dictionary.Clear();
    }

    /// <summary>
    /// Добавить.
    /// </summary>
    /// <param name="key1">Первый ключ.</param>
    /// <param name="key2">Второй ключ.</param>
    /// <param name="value">Значение.</param>
    public virtual void Add(TKey1 key1, TKey2 key2, TValue value)
    {
      lock (this)
      {
        if (_dictionary.ContainsKey(key1))
        {
          SortedList<TKey2, TValue> list = _dictionary[key1];

          // An existing pair is overwritten instead of throwing, unlike SortedList.Add.
          if (list.ContainsKey(key2))
            list[key2] = value;
          else
            list.Add(key2, value);
        }
        else
        {
          // The first use of key1 creates its inner list.
          SortedList<TKey2, TValue> list = new SortedList<TKey2, TValue>();
          list.Add(key2, value);

          _dictionary.Add(key1, list);
        }
      }
    }

    /// <summary>
    /// Удалить.
    /// </summary>
    /// <param name="key1">Первый ключ.</param>
    /// <param name="key2">Второй ключ.</param>
    public virtual void Remove(TKey1 key1, TKey2 key2)
    {
      lock (this)
      {
        if (_dictionary.ContainsKey(key1))
        {
          SortedList<TKey2, TValue> list = _dictionary[key1];

          // Removing the last key2 leaves key1 in place with an empty inner list, so Dictionary
          // can still expose key1 afterwards; removing a missing pair does nothing.
          if (list.ContainsKey(key2))
            list.Remove(key2);
        }
      }
    }
    #endregion
  }
  #endregion
}

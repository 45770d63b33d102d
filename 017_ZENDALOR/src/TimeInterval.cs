/*
 * Models when something is closed: always open, always closed, closed once between two instants,
 * or closed daily between two times of day. Close and Open default to DateTime.MinValue and
 * MaxValue, which mean unset, and setting Kind fills them with concrete times. The property
 * setters lock on the instance and raise Changed and then ExecuteOnChanged. The IsClosed overloads
 * test an instant or a range against the kind, GetProperties offers only Kind for the always
 * kinds, and ConvertToTimeRange maps the value onto a TimeRange.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Xml.Serialization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    [Serializable, TypeConverter(typeof(ExpandConverter))]
    public class TimeInterval : ISerializable, ISelectProperties, IEquatable<TimeInterval>
    {
        /// <summary>
        /// Close starts the closed period and Open ends it. The extreme defaults mark a time as
        /// unset, both for ToString and for the daily check in IsClosed(DateTime).
        /// </summary>
        private DateTime _close = DateTime.MinValue;
        private DateTime _open = DateTime.MaxValue;
        private TimeIntervalKind _kind = TimeIntervalKind.AlwaysOpened;

        /// <summary>
        /// The two lists GetProperties returns: Kind alone, or Kind with both times. The
        /// serialization constructor fills them itself because it does not chain to this().
        /// </summary>
        private readonly List<string> _fullProperties = new List<string>();
        private readonly List<string> _properties = new List<string>();

        public TimeInterval()
        {
            _properties.Add("Kind");

            _fullProperties.Add("Kind");
            _fullProperties.Add("Close");
            _fullProperties.Add("Open");
        }
        public TimeInterval(bool opened)
            : this()
        {
            // Builds an always-open or always-closed interval without touching the times, so both
            // stay unset.
            _kind = opened ? TimeIntervalKind.AlwaysOpened : TimeIntervalKind.AlwaysClosed;
        }
        public TimeInterval(TimeInterval other)
            : this()
        {
            // A null source leaves the defaults: always open, with both times unset.
            if (ReferenceEquals(null, other)) return;
            _kind = other._kind;
            _open = other._open;
            _close = other._close;
        }
        protected TimeInterval(SerializationInfo info, StreamingContext context)
        {
            _close = info.GetDateTime("a");
            _open = info.GetDateTime("b");
            // Kind is read as one byte to match GetObjectData. Keys a, b and c must stay the same
            // in both methods.
            _kind = (TimeIntervalKind)info.GetByte("c");

            _properties.Add("Kind");

            _fullProperties.Add("Kind");
            _fullProperties.Add("Close");
            _fullProperties.Add("Open");
        }
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("a", _close);
            info.AddValue("b", _open);
            info.AddValue("c", (byte)_kind);
        }
        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
        }

        #region

        /// <summary>
        /// Handlers are not serialized. GetObjectData writes only the three values, so
        /// ExecuteOnChanged stays out of binary streams as well.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler Changed;

        protected void RaiseChangedEvent()
        {
            // Exceptions from a handler are logged and swallowed. If Changed throws,
            // ExecuteOnChanged does not run for that change.
            try
            {
                if (!ReferenceEquals(null, Changed)) Changed(this, EventArgs.Empty);
                if (!ReferenceEquals(null, ExecuteOnChanged)) ExecuteOnChanged();
            }
            catch (Exception exception)
            {
                Utils.Log.Add(exception);
            }
        }

        [XmlIgnore]
        public Action ExecuteOnChanged;

        #endregion

        [SDisplayName("Режим работы")]
        [Order(0)]
        [RefreshProperties(RefreshProperties.All)]
        public TimeIntervalKind Kind
        {
            get
            {
                lock (this)
                {
                    return _kind;
                }
            }
            // Every assignment, even of the current kind, fills any unset time and raises the
            // change. For example, at 10:00 UTC two unset times become Close 10:00 and Open 16:00,
            // so a newly Daily interval is closed 10:00-16:00.
            set
            {
                lock (this)
                {
                    _kind = value;
                    if (_close == DateTime.MinValue) _close = DateTime.UtcNow;
                    if (_open == DateTime.MaxValue) _open = DateTime.UtcNow.AddHours(6);
                    RaiseChangedEvent();
                }
            }
        }

        [SDisplayName("Время закрытия")]
        [Order(1)]
        [RefreshProperties(RefreshProperties.All)]
        public DateTime Close
        {
            get
            {
                lock (this)
                {
                    return _close;
                }
            }
            set
            {
                lock (this)
                {
                    // No equality check, so assigning the same time still raises the change.
                    _close = value;
                    RaiseChangedEvent();
                }
            }
        }

        [SDisplayName("Время открытия")]
        [Order(2)]
        [RefreshProperties(RefreshProperties.All)]
        public DateTime Open
        {
            get
            {
                lock (this)
                {
                    return _open;
                }
            }
            set
            {
                lock (this)
                {
                    _open = value;
                    RaiseChangedEvent();
                }
            }
        }

        /// <summary>
        /// Returns whether the instant falls inside a closed period, with both endpoints counting
        /// as closed.
        /// </summary>
        public bool IsClosed(DateTime when)
        {
            var time = when;
            if (_kind == TimeIntervalKind.AlwaysOpened)
            {
                return false;
            }
            else if (_kind == TimeIntervalKind.AlwaysClosed)
            {
                return true;
            }
            else if (_kind == TimeIntervalKind.Once)
            {
                // Once: closed over the inclusive span from Close to Open. If Open is earlier than
                // Close, nothing is closed.
                return _close <= time && time <= _open;
            }
            else if (_close == DateTime.MinValue || _open == DateTime.MaxValue)
            {
                // Any other kind is handled as daily. A daily interval with either time unset is
                // never closed.
                return false;
            }
            else
            {
                var close = _close.TimeOfDay;
                var open = _open.TimeOfDay;
                // A window that crosses midnight is stretched past 24 hours, so 22:00-06:00
                // becomes 22:00 to 30:00.
                if (open < close) open = open.Add(TimeSpan.FromDays(1));
                // A time before today's closing moment belongs to the window that began the day
                // before, so the reference date moves back one day (03:00 falls in 22:00-06:00).
                if (time < time.Date + close) time = time.AddDays(-1);
                // Only the date is taken from time. For close 08:00 and open 17:00, an instant at
                // 07:00 moves to the previous day and tests against 08:00-17:00 there, giving
                // false, while 12:00 stays in today's window, giving true.
                return time.Date + close <= when && when <= time.Date + open;
            }
        }

        /// <summary>
        /// Returns whether the inclusive range from..to touches a closed period. It intersects the
        /// range with one closed window and checks that the intersection is not empty.
        /// </summary>
        public bool IsClosed(DateTime from, DateTime to)
        {
            if (_kind == TimeIntervalKind.AlwaysOpened)
            {
                return false;
            }
            else if (_kind == TimeIntervalKind.AlwaysClosed)
            {
                return true;
            }
            else if (_kind == TimeIntervalKind.Once)
            {
                // Once: the overlap runs from the later start to the earlier end.
                var first = from > _close ? from : _close;
                var last = to < _open ? to : _open;
                return first <= last;
            }
            else
            {
                // This overload has no unset check, so an unset Close acts as midnight and an
                // unset Open as the last tick of the day.
                var close = _close.TimeOfDay;
                var open = _open.TimeOfDay;
                if (open < close) open = open.Add(TimeSpan.FromDays(1));
                // Testing only the first window that has not ended by from is enough, because a
                // range that misses it ends before it and so before every later window. For
                // 22:00-06:00, with from 10:00 and to 23:00, from_date becomes today, first is
                // 22:00 and last is 23:00, so the result is true.
                var from_date = from.Date.AddDays(-1);
                // The window below is the first one that has not ended by from: the one that
                // began the day before, today's or tomorrow's.
                if (from > from_date + open) from_date = from_date.AddDays(1);
                if (from > from_date + open) from_date = from_date.AddDays(1);
                var first = from > from_date + close ? from : from_date + close;
                var last = to < from_date + open ? to : from_date + open;
                return first <= last;
            }
        }

        /// <summary>
        /// Daily prints times of day in the current culture's short format, and Once prints the
        /// full date and time. An unset time prints a placeholder instead.
        /// </summary>
        public override string ToString()
        {
            switch (_kind)
            {
                case TimeIntervalKind.AlwaysClosed:
                    return "Всегда закрыт";
                case TimeIntervalKind.AlwaysOpened:
                    return "Всегда открыт";
                case TimeIntervalKind.Daily:
                    var str1 = "Закрыт ежедневно с ";
                    if (_close == DateTime.MinValue) str1 += "(не указано)";
                    else str1 += _close.ToShortTimeString();
                    str1 += " ";
                    str1 += "до ";
                    if (_open == DateTime.MaxValue) str1 += "(не указано)";
                    else str1 += _open.ToShortTimeString();
                    return str1;
                case TimeIntervalKind.Once:
                    var str2 = "Закрывается с ";
                    if (_close == DateTime.MinValue) str2 += "(не указано)";
                    else str2 += _close.ToString();
                    str2 += " ";
                    str2 += "до ";
                    if (_open == DateTime.MaxValue) str2 += "(не указано)";
                    else str2 += _open.ToString();
                    return str2;
                default:
                    return base.ToString();
            }
        }

        #region ISelectProperties

        public bool ListDetermineOrder
        {
            get { return true; }
        }
        /// <summary>
        /// Returns the stored lists themselves, so a caller that edits one changes every later
        /// result for this instance.
        /// </summary>
        public List<string> GetProperties()
        {
            if (_kind == TimeIntervalKind.Daily || _kind == TimeIntervalKind.Once)
                return _fullProperties;
            else
                return _properties;
        }

        #endregion

        #region IEquatable<TimeInterval>

        public bool Equals(TimeInterval other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Compares all three fields, unset times included, with no type check. Through this
            // overload a derived instance can compare equal.
            return other._close.Equals(_close) && other._open.Equals(_open) && Equals(other._kind, _kind);
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires an exact type match, so an instance of a derived type is unequal through
            // this overload.
            if (obj.GetType() != typeof(TimeInterval)) return false;
            return Equals((TimeInterval)obj);
        }
        public override int GetHashCode()
        {
            unchecked
            {
                int result = _close.GetHashCode();
                result = (result * 397) ^ _open.GetHashCode();
                result = (result * 397) ^ _kind.GetHashCode();
                return result;
            }
        }
        public static bool operator ==(TimeInterval left, TimeInterval right)
        {
            return Equals(left, right);
        }
        public static bool operator !=(TimeInterval left, TimeInterval right)
        {
            return !Equals(left, right);
        }
        #endregion

        /// <summary>
        /// Maps each kind onto a TimeRange. The always kinds set only Kind and the closing flag.
        /// </summary>
        public TimeRange ConvertToTimeRange()
        {
            var result = new TimeRange();
            switch (_kind)
            {
                case TimeIntervalKind.AlwaysClosed:
                    result.Kind = TimeRangeKind.Always;
                    result.IntervalOfClosing = true;
                    break;
                case TimeIntervalKind.AlwaysOpened:
                    result.Kind = TimeRangeKind.Always;
                    result.IntervalOfClosing = false;
                    break;
                case TimeIntervalKind.Daily:
                    result.Kind = TimeRangeKind.Daily;
                    // A daily range has no calendar bounds. Its single sub-range is closed from
                    // the Close time of day to the Open time of day on all days, and End may be
                    // earlier than Begin, as in 22:00 to 06:00, because no wrap is applied here.
                    result.Begin = DateTime.MinValue;
                    result.End = DateTime.MaxValue;
                    result.TimeSpanRanges.Add(new TimeSpanRange
                    {
                        Begin = _close.TimeOfDay,
                        End = _open.TimeOfDay,
                        IntervalOfClosing = true,
                        Days = Days.All
                    });
                    break;
                case TimeIntervalKind.Once:
                    result.Kind = TimeRangeKind.Once;
                    result.IntervalOfClosing = true;
                    // Once copies Close to Begin and Open to End unchanged, unset times included.
                    result.Begin = _close;
                    result.End = _open;
                    break;
            }
            return result;
        }
    }
}

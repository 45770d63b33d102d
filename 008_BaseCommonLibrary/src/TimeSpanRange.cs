/*
 * Describes a daily time window (Begin to End) limited to a set of weekday bits, with extra flags
 * for season, holidays, on-request and on-schedule use and an open/closed kind. It notifies
 * subscribers through Changed, which BeginUpdate/EndUpdate can hold back during batch edits, and
 * it serializes itself under short fixed keys. IsIntersect tests whether a date-time interval
 * overlaps the window on the selected days, treating End earlier than Begin as a window that
 * crosses midnight. The static day helpers map DayOfWeek to Days bits, step between neighbouring
 * days and format a day set as text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BaseCommonLibrary
{
	[Serializable, TypeConverter(typeof(ExpandConverter))]
    public class TimeSpanRange : ISerializable, ISelectProperties
    {
        protected decimal _id;
        protected decimal _idHistory;
        /// <summary>
        /// Set by BeginUpdate and cleared by EndUpdate; while set, RaiseChangedEvent returns
        /// without notifying. It is a single flag, so nested update brackets end at the first
        /// EndUpdate.
        /// </summary>
        protected bool _inUpdate;
        public bool LocalChange;

        #region Events

        /// <summary>
        /// Subscribers are excluded from serialization, so a deserialized instance starts with no
        /// handlers.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler Changed;
        protected void RaiseChangedEvent()
        {
            if (_inUpdate) return;
            if (!ReferenceEquals(null, Changed))
            {
                Changed(this, EventArgs.Empty);
            }
        }

        #endregion

        protected decimal _idGC = -1;
        protected TimeSpan _begin = TimeSpan.FromHours(0);
        protected TimeSpan _end = TimeSpan.FromHours(1);
        protected Days _days = Days.All;
        protected bool _intervalOfClosing = true;
        private bool _winter = true;
        private bool _summer = true;
        private bool _holidays = true;
        private bool _onRequest = false;
        private bool _onSchedule = true;

        public TimeSpanRange()
        {
        }

        /// <summary>
        /// Copies the window, days and all flags but not the three ids, so the copy has _id and
        /// _idHistory at 0 and _idGC at -1. A null source yields an instance with default values.
        /// </summary>
        public TimeSpanRange(TimeSpanRange other) : this()
        {
            if (ReferenceEquals(null, other)) return;
            _begin = other._begin;
            _end = other._end;
            _days = other._days;
            _intervalOfClosing = other._intervalOfClosing;

            _winter = other._winter;
            _summer = other._summer;
            _holidays = other._holidays;
            _onRequest = other._onRequest;
            _onSchedule = other._onSchedule;
        }

        #region . SERIALIZATION .

        protected TimeSpanRange(SerializationInfo info, StreamingContext context)
        {
            // Keys "a" to "g" must match GetObjectData and must be present; a missing key throws
            // and stops deserialization.
            _id = info.GetDecimal("a");
            _idHistory = info.GetDecimal("b");
            _idGC = info.GetDecimal("c");
            _begin = new TimeSpan(info.GetInt64("d"));
            _end = new TimeSpan(info.GetInt64("e"));
            // Days is stored as a 16-bit value, so only day bits that fit in a short survive the
            // round trip.
            _days = (Days)info.GetInt16("f");
            _intervalOfClosing = info.GetBoolean("g");

            // Reading of the last five flags is wrapped so that data without them still loads.
            // Field initializers run in this constructor, so any flag not read keeps its default,
            // e.g. true for Winter and false for OnRequest.
            try
            {
                _winter = info.GetBoolean("h");
                _summer = info.GetBoolean("i");
                _holidays = info.GetBoolean("j");
                _onRequest = info.GetBoolean("k");
                _onSchedule = info.GetBoolean("l");
            }
            catch { }
        }
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("a", _id);
            info.AddValue("b", _idHistory);
            info.AddValue("c", _idGC);
            // TimeSpans are written as ticks and rebuilt with new TimeSpan(ticks) on the way back.
            info.AddValue("d", _begin.Ticks);
            info.AddValue("e", _end.Ticks);
            info.AddValue("f", (short)_days);
            info.AddValue("g", _intervalOfClosing);
            info.AddValue("h", _winter);
            info.AddValue("i", _summer);
            info.AddValue("j", _holidays);
            info.AddValue("k", _onRequest);
            info.AddValue("l", _onSchedule);
        }

        #endregion

        #region . Properties .

        [Order(0)]
        [SDisplayName("Id")]
        public decimal Id
        {
            get { return _id; }
            // Unlike IntervalOfClosing, this and the other plain setters raise Changed on every
            // assignment, even when the value is unchanged.
            set { _id = value; RaiseChangedEvent(); }
        }

        [Order(1)]
        [SDisplayName("Id-истории")]
        [XmlIgnore]
        public decimal IdHistory
        {
            get { return _idHistory; }
            set { _idHistory = value; RaiseChangedEvent(); }
        }

        [XmlIgnore]
        [Order(2)]
        [SDisplayName("Id БД ГЦ")]
        public decimal IdGC
        {
            get { return _idGC; }
            set { _idGC = value; RaiseChangedEvent(); }
        }

        [SDisplayName("От")]
        [Order(3)]
        public TimeSpan Begin
        {
            get { return _begin; }
            set { _begin = value; RaiseChangedEvent(); }
        }

        [SDisplayName("До")]
        [Order(4)]
        public TimeSpan End
        {
            get { return _end; }
            set { _end = value; RaiseChangedEvent(); }
        }

        [Order(5)]
        [SDisplayName("Действует")]
        public Days Days
        {
            get { return _days; }
            set { _days = value; RaiseChangedEvent(); }
        }

        [SDisplayName("Тип интервала")]
        [Order(6)]
        public bool IntervalOfClosing
        {
            get { return _intervalOfClosing; }
            set
            {
                // Only this property compares before assigning, so setting the same value raises
                // no Changed.
                if (_intervalOfClosing != value)
                {
                    _intervalOfClosing = value;
                    RaiseChangedEvent();
                }
            }
        }

        [Order(7)]
        [SDisplayName("Зима")]
        public bool Winter
        {
            get { return _winter; }
            set { _winter = value; RaiseChangedEvent(); }
        }

        [SDisplayName("Лето")]
        [Order(8)]
        public bool Summer
        {
            get { return _summer; }
            set { _summer = value; RaiseChangedEvent(); }
        }

        [Order(9)]
        [SDisplayName("Праздники")]
        public bool Holidays
        {
            get { return _holidays; }
            set { _holidays = value; RaiseChangedEvent(); }
        }

        [Order(10)]
        [SDisplayName("По запросу")]
        public bool OnRequest
        {
            get { return _onRequest; }
            set { _onRequest = value; RaiseChangedEvent(); }
        }

        [SDisplayName("По расписанию")]
        [Order(11)]
        public bool OnSchedule
        {
            get { return _onSchedule; }
            set { _onSchedule = value; RaiseChangedEvent(); }
        }

        #endregion

        #region . METHODS .

        public bool IsIntersect(DateTime time)
        {
            // Treats a single moment as a zero-length interval from and to the same time.
            return IsIntersect(time, time);
        }
        public bool IsIntersect(DateTime from, DateTime to)
        {
            // Orders the two ends, so callers may pass them in either order.
            DateTime fromTime = (from < to) ? from : to;
            DateTime toTime = (from > to) ? from : to;
            // The window crosses midnight when End is earlier than Begin and not zero, e.g. 22:00
            // to 06:00. An End of zero with a later Begin is instead treated as running to
            // midnight.
            bool isClosePeriod = _end < _begin && _end > TimeSpan.Zero;

            // Starts at the first whole day inside the interval and loops over dates before
            // toTime's date, e.g. Mon 10:00 to Thu 08:00 checks Tuesday and Wednesday. Any
            // selected whole day is a hit, and for a midnight-crossing window so is a day whose
            // previous day is selected, because that evening's part spills into it.
            DateTime date = (fromTime.TimeOfDay == TimeSpan.Zero) ? fromTime.Date : fromTime.Date.AddDays(1);
            for (; date < toTime.Date; date = date.AddDays(1))
            {
                Days day = ConvertDayOfWeekToDays(date.DayOfWeek);
                if (CheckDay(day)) return true;
                if (isClosePeriod && CheckDay(GetPrevDay(day))) return true;
            }

            TimeSpan fromTimeSpan = fromTime.TimeOfDay;
            TimeSpan toTimeSpan = toTime.TimeOfDay;
            TimeSpan beginTimeSpan = this._begin;
            TimeSpan endTimeSpan = this._end;

            if (!isClosePeriod)
            {
                // An End of zero means the window runs to the end of the day, e.g. 18:00 to 00:00
                // becomes 18:00 to 24:00.
                if (endTimeSpan == TimeSpan.Zero) endTimeSpan = TimeSpan.FromDays(1);

                if (fromTime.Date == toTime.Date)
                {
                    if (!CheckDay(fromTime.DayOfWeek)) return false;
                    // Standard overlap test. With a 09:00 to 17:00 window, 08:00 to 10:00 matches
                    // because 08:00 < 17:00 and 10:00 > 09:00, while 17:00 to 18:00 does not.
                    if (fromTimeSpan < endTimeSpan && toTimeSpan > beginTimeSpan) return true;
                    return false;
                }
                // Partial first and last days are checked separately. The first day runs from
                // fromTime to midnight, and the last runs from midnight to toTime. A toTime at
                // exactly midnight adds nothing.
                if (fromTime.TimeOfDay != TimeSpan.Zero && CheckDay(fromTime.DayOfWeek) && fromTimeSpan < endTimeSpan) return true;
                if (toTime.TimeOfDay != TimeSpan.Zero && CheckDay(toTime.DayOfWeek) && toTimeSpan > beginTimeSpan) return true;
                return false;
            }

            // Проверка частей периода для закрытия в конечной и начальной датах

            List<Days> daysOfWeek = new List<Days>(new[]
                                                      {
                                                          Days.Monday, Days.Tuesday, Days.Wednesday, Days.Thursday, Days.Friday,
                                                          Days.Saturday, Days.Sunday
                                                      });
            // A midnight-crossing window has an evening part (Begin to 24:00) on each selected day
            // and a morning part (00:00 to End) on the next day. For Friday 22:00 to 06:00, From
            // holds Friday and To holds Saturday.
            List<Days> daysOfWeekFrom = new List<Days>();
            List<Days> daysOfWeekTo = new List<Days>();
            for (int i = 0; i < daysOfWeek.Count; i++)
            {
                if ((_days & daysOfWeek[i]) == daysOfWeek[i])
                {
                    daysOfWeekFrom.Add(daysOfWeek[i]);
                    daysOfWeekTo.Add(GetNextDay(daysOfWeek[i]));
                }
            }

            if (fromTime.Date == toTime.Date)
            {
                Days day = ConvertDayOfWeekToDays(fromTime.DayOfWeek);
                // On a single date, the interval hits the evening part if it ends after Begin, and
                // the morning part if it starts before End.
                if (daysOfWeekFrom.Contains(day) && toTimeSpan > beginTimeSpan) return true;
                if (daysOfWeekTo.Contains(day) && fromTimeSpan < endTimeSpan) return true;
                return false;
            }

            if (fromTime.TimeOfDay != TimeSpan.Zero)
            {
                Days day1 = ConvertDayOfWeekToDays(fromTime.DayOfWeek);
                // The interval runs on to midnight, so it always reaches the evening part of a
                // From day.
                if (daysOfWeekFrom.Contains(day1)) return true;
                if (daysOfWeekTo.Contains(day1) && fromTimeSpan < endTimeSpan) return true;
            }
            
            if (toTime.TimeOfDay != TimeSpan.Zero)
            {
                Days day2 = ConvertDayOfWeekToDays(toTime.DayOfWeek);
                if (daysOfWeekFrom.Contains(day2) && toTimeSpan > beginTimeSpan) return true;
                // The interval starts at midnight and End is above zero, so it always reaches the
                // morning part of a To day.
                if (daysOfWeekTo.Contains(day2)) return true;
            }
            return false;
        }

        private bool CheckDay(Days day)
        {
            // Requires every bit of the given value to be set in _days.
            return (_days & day) == day;
        }
        private bool CheckDay(DayOfWeek dayOfWeek)
        {
            Days day = ConvertDayOfWeekToDays(dayOfWeek);
            return (_days & day) == day;
        }


        /// <summary>
        /// Steps cyclically to the next day, with Sunday wrapping to Monday. Any value that is not
        /// a single day, such as a combination, None or All, is returned unchanged; GetPrevDay
        /// below works the same way in the other direction.
        /// </summary>
        public static Days GetNextDay(Days day)
        {
            switch (day)
            {
                case Days.Monday: return Days.Tuesday;
                case Days.Tuesday: return Days.Wednesday;
                case Days.Wednesday: return Days.Thursday;
                case Days.Thursday: return Days.Friday;
                case Days.Friday: return Days.Saturday;
                case Days.Saturday: return Days.Sunday;
                case Days.Sunday: return Days.Monday;
            }
            return day;
        }
        public static Days GetPrevDay(Days day)
        {
            switch (day)
            {
                case Days.Monday: return Days.Sunday;
                case Days.Tuesday: return Days.Monday;
                case Days.Wednesday: return Days.Tuesday;
                case Days.Thursday: return Days.Wednesday;
                case Days.Friday: return Days.Thursday;
                case Days.Saturday: return Days.Friday;
                case Days.Sunday: return Days.Saturday;
            }
            return day;
        }
        public static Days ConvertDayOfWeekToDays(DayOfWeek day)
        {
            switch (day)
            {
                case DayOfWeek.Sunday: return Days.Sunday;
                case DayOfWeek.Monday: return Days.Monday;
                case DayOfWeek.Tuesday: return Days.Tuesday;
                case DayOfWeek.Wednesday: return Days.Wednesday;
                case DayOfWeek.Thursday: return Days.Thursday;
                case DayOfWeek.Friday: return Days.Friday;
                case DayOfWeek.Saturday: return Days.Saturday;
            }
            // Returned only for a value outside the seven DayOfWeek members.
            return Days.None;
        }
        public static string ConvertDaysToString(Days days)
        {
            if (days == Days.All) return "ежедневно";
            if (days == Days.None) return "";
            List<int> selectedDays = new List<int>();
            for (int i = 0; i <= 6; i++)
            {
                // Collects the indexes i of set bits 2^i for i from 0 to 6, so only the low seven
                // bits are read.
                if ((((int)days) & (int)Math.Pow(2, i)) > 0) selectedDays.Add(i);
            }
            Pair<int, int> group = null;
            List<Pair<int, int>> groups = new List<Pair<int, int>>();
            for (int i = 0; i < selectedDays.Count; i++)
            {
                var day = selectedDays[i];
                // Groups consecutive bit indexes into runs, e.g. bits 0, 1, 2 and 4 give runs
                // (0,2) and (4,4). Bit 6 and bit 0 are not joined across the week boundary.
                if (ReferenceEquals(null, group)) groups.Add(group = new Pair<int, int>(day, day));
                else if (day == group.Second + 1) group.Second = day;
                else groups.Add(group = new Pair<int, int>(day, day));
            }

            string result = "";
            for (int i = 0; i < groups.Count; i++)
            {
                group = groups[i];
                // A single day is written alone, and a run of two is written as two items joined
                // by "; ". Longer runs are written as "first-last", with names from
                // EnumHandler.GetEnumAttachment.
                if (group.First == group.Second) 
                    result += ((String.IsNullOrEmpty(result)) ? "" : "; ") + EnumHandler.GetEnumAttachment((Days)(int)Math.Pow(2, group.First));
                else
                    result += ((String.IsNullOrEmpty(result)) ? "" : "; ") + EnumHandler.GetEnumAttachment((Days)(int)Math.Pow(2, group.First)) + ((group.First == group.Second - 1) ? "; " : "-") + EnumHandler.GetEnumAttachment((Days)(int)Math.Pow(2, group.Second));
            }

            return result;
        }

        #endregion

        #region . Update .

        public void BeginUpdate()
        {
            // Suppresses Changed until EndUpdate, so a batch of property assignments does not
            // notify once per assignment.
            _inUpdate = true;
        }
        public void EndUpdate(bool raiseChangedEvent = true)
        {
            _inUpdate = false;
            // Raises a single Changed by default, even if nothing was assigned during the update.
            if (raiseChangedEvent) RaiseChangedEvent();
        }
        #endregion

        #region ISelectProperties

        public bool ListDetermineOrder
        {
            get { return true; }
        }

        public List<string> GetProperties()
        {
            // Returns the names of the two properties that define the window.
            return new List<string> { "Begin", "End" };
        }
        #endregion

        public override string ToString()
        {
            string days = ConvertDaysToString(_days);
            // Adds each TimeSpan to DateTime's zero value so it can be formatted as HH:mm, e.g.
            // "Закр. c 22:00 до 06:00" followed by the day text. An End of zero prints as 00:00.
            return String.Format("{0} c {1} до {2}{3}", _intervalOfClosing ? "Закр." : "Откр.", new DateTime().Add(_begin).ToString("HH:mm"), (new DateTime()).Add(_end).ToString("HH:mm"), String.IsNullOrEmpty(days) ? "" : " " + days);
        }

        public TimeSpanRange Clone()
        {
            // Copies only Begin, End and Days. Every other flag returns to its initializer
            // default, including IntervalOfClosing set to true, and the ids are not copied; the
            // copy constructor keeps more of the state.
            return new TimeSpanRange {_begin = _begin, _end = _end, _days = _days};
        }
    }
}

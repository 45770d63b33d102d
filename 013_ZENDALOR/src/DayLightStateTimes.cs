/*
 * Holds, per calendar date, the four times of day that split a day into night, dawn, day and dusk.
 * All known dates sit in one static shared list, which is saved to and loaded from an XML file in
 * local data. Callers look a date up with GetDayLightStateTimes, which falls back to fixed default
 * times when the list has no entry, and then classify a time of day with GetState. GetUTCTimes
 * shifts the boundaries by the local UTC offset for that date, and Normalize folds each shifted
 * boundary back into a single day. Equality and hashing cover only the date and the four
 * boundaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Представляет интервалы дня
    /// </summary>
    [TypeConverter(typeof (ExpandConverter))]
    public class DayLightStateTimes : IEquatable<DayLightStateTimes>, INotifyChanged, ILocalChange, ICloneable
    {
        #region статические методы для загрузки / скачивания

        /// <summary>
        /// Static list shared by the whole process. The loader adds to it and the date lookup
        /// searches it.
        /// </summary>
        private static readonly EventedList<DayLightStateTimes> _times = new EventedList<DayLightStateTimes>();

        /// <summary>
        /// Коллекция интервалов дня
        /// </summary>
        public static EventedList<DayLightStateTimes> Times
        {
            get { return _times; }
        }

        /// <summary>
        /// Сохраняет в локальные дынные 
        /// </summary>
        public static void SaveTimes()
        {
            // The parameterless overload fixes the file name and passes the path-taking overload
            // to Utils.SaveWithBackup as the callback that writes the file.
            string fileName = Utils.ExtendPathToLocalData("DayLightStateTimes.xml");
            Utils.SaveWithBackup(fileName, SaveTimes);
        }

        /// <summary>
        /// Сохраняет во внешний файл
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool SaveTimes(string fileName)
        {
            try
            {
                // Serializes the EventedList wrapper itself, so LoadTimes must read back the same
                // EventedList shape.
                StaticSerializer.SerializeToXml(fileName, Times);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as false instead of being thrown.
                Utils.Log.Add(ex);
                return false;
            }
        }

        /// <summary>
        /// Загружает из локальных данных
        /// </summary>
        public static void LoadTimes()
        {
            string fileName = Utils.ExtendPathToLocalData("DayLightStateTimes.xml");
            // Mirrors SaveTimes: the path-taking overload is handed to Utils.LoadFromBackupAsNeed
            // as the callback.
            Utils.LoadFromBackupAsNeed(fileName, LoadTimes);
        }

        /// <summary>
        /// Загружает из внешнего файла
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool LoadTimes(string fileName)
        {
            try
            {
                string data = FileDataLoader.LoadXmlOrText(fileName, null, true);
                System.Xml.XmlReader xreader = System.Xml.XmlReader.Create(new System.IO.StringReader(data));
                // Loaded entries are appended after whatever Times.List already holds; the list is
                // not cleared first. After a second load each date appears twice, and the lookup's
                // Find returns the first copy.
                Times.List.AddRange(StaticSerializer.DeserializeFromXml<EventedList<DayLightStateTimes>>(xreader));
                return true;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
        }

        #endregion

        [field: NonSerialized]
        public event EventHandler Changed;
        [field: NonSerialized]
        public event EventHandler AfterChanged;

        /// <summary>
        /// Marks the "DayLightStateTimes" check through Utils.SetCheck, then raises Changed before
        /// AfterChanged. Each event is tested for null, so an event with no subscribers is skipped.
        /// </summary>
        protected void RaiseChangedEvent()
        {
            Utils.SetCheck("DayLightStateTimes");
            if (!ReferenceEquals(null, Changed))
            {
                Changed(this, EventArgs.Empty);
            }
            if (!ReferenceEquals(null, AfterChanged))
            {
                AfterChanged(this, EventArgs.Empty);
            }
        }

        public DayLightStateTimes()
        {
        }

        /// <summary>
        /// Copies the LocalChange and LastUpdate backing fields plus the five public values. Event
        /// subscribers are not carried over, so a copy starts with none.
        /// </summary>
        public DayLightStateTimes(DayLightStateTimes other)
        {
            _localChange = other._localChange;
            _lastUpdate = other._lastUpdate;
            Date = other.Date;
            Sunrise = other.Sunrise;
            Day = other.Day;
            Sunset = other.Sunset;
            Night = other.Night;
        }

        
        [Category("Идентификация")]
        [SDisplayName("Дата")]
        [Order(0)]
        public DateTime Date { get; set; }

        /// <summary>
        /// Sunrise, Day, Sunset and Night are offsets from midnight. GetState yields all four
        /// states only when they are in ascending order.
        /// </summary>
        [Category("Восход")]
        [SDisplayName("Начало восхода")]
        [Order(1)]
        public TimeSpan Sunrise { get; set; }

        [Category("Восход")]
        [SDisplayName("Окончание восхода")]
        [Order(2)]
        public TimeSpan Day { get; set; }

        [Category("Заход")]
        [SDisplayName("Начало захода")]
        [Order(3)]
        public TimeSpan Sunset { get; set; }

        [Category("Заход")]
        [SDisplayName("Окончание захода")]
        [Order(4)]
        public TimeSpan Night { get; set; }

        [Description("Возвращает / Устанавливает время последнего редактирования объекта")]
        [TypeConverter(typeof (ValidatePropertyDateTimeConverter))]
        [Category("Изменения")]
        [SDisplayName("Дата модификации")]
        [ReadOnly(true)]
        [Browsable(true), Order(1000)]
        public DateTime LastUpdate
        {
            get { return _lastUpdate; }
            // Assigns only when the value differs. No change event is raised either way.
            set
            {
                if (_lastUpdate != value)
                {
                    _lastUpdate = value;
                }
            }
        }

        private DateTime _lastUpdate;

        [Description("Возвращает / Устанавливает флаг локальной коррекции элемента")]
        [TypeConverter(typeof (BooleanTypeConverter)), Category("Изменения"), Order(1002)]
        [SDisplayName("Локальная коррекция"), ReadOnly(true), Browsable(true)]
        [BooleanType(True = "Изменен", False = "Оригинал")]
        public bool LocalChange
        {
            get { return _localChange; }
            set
            {
                if (_localChange != value)
                {
                    _localChange = value;
                }
            }
        }

        private bool _localChange;

        /// <summary>
        /// Возвращает интервалы для дня, если для заданной даты нет информации, то создает интервалы по умолчанию
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DayLightStateTimes GetDayLightStateTimes(DateTime date)
        {
            // Compares stored dates against the date part of the argument, so any time of day on
            // that date finds the same entry. A stored Date that carries a time part never
            // matches.
            DayLightStateTimes result = Times.Find(t => t.Date == date.Date);
            if (result == null)
            {
                // The default record is returned but not added to Times, so every miss builds a
                // new object. Its Date is the argument as passed, time part included.
                result = new DayLightStateTimes
                             {
                                 Date = date,
                                 Sunrise = new TimeSpan(4, 44, 0),
                                 Day = new TimeSpan(5, 55, 0),
                                 Sunset = new TimeSpan(22, 22, 0),
                                 Night = new TimeSpan(23, 23, 0)
                             };
            }
            return result;
        }

        /// <summary>
        /// Возвращает состояние дня для заданного времени
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public DayLightState GetState(TimeSpan time)
        {
            DayLightState result;
            // Boundaries are tested in ascending order, and each one starts the next state. With
            // the defaults, 04:43 is Night, 04:44 is Dawn, 05:55 is Day, 22:22 is Dusk, and 23:23
            // onward is Night again. If the boundaries are not ascending, an earlier test can hide
            // a later state.
            if (time < Sunrise)
            {
                result = DayLightState.Night;
            }
            else if (time < Day)
            {
                result = DayLightState.Dawn;
            }
            else if (time < Sunset)
            {
                result = DayLightState.Day;
            }
            else if (time < Night)
            {
                result = DayLightState.Dusk;
            }
            else
            {
                result = DayLightState.Night;
            }
            return result;
        }

        /// <summary>
        /// Возвращает UTC-зависимую запись
        /// </summary>
        /// <returns></returns>
        public DayLightStateTimes GetUTCTimes()
        {
            // The UTC offset is taken at Date, so a date on the other side of a daylight-saving
            // change gets its own offset. For UTC+3, diff = 3h, so a
            // Sunrise of 04:44 becomes 01:44.
            TimeSpan diff = TimeZoneInfo.Local.GetUtcOffset(Date);
            // Builds a new object and leaves this instance unchanged. LastUpdate and LocalChange
            // on the result stay at their defaults.
            return new DayLightStateTimes
                       {
                           Date = Date,
                           Sunrise = Sunrise - diff,
                           Day = Day - diff,
                           Sunset = Sunset - diff,
                           Night = Night - diff
                       }.Normalize();
        }

        /// <summary>
        /// Нормализует (проверяет TimeSpan на отрицательность)
        /// </summary>
        /// <returns></returns>
        public DayLightStateTimes Normalize()
        {
            // Each boundary moves by at most one day, so values between -24h and 48h end up in [0,
            // 24h). For UTC+6, a Sunrise of 04:44 becomes -01:16 and is folded to 22:44, which is
            // later than Sunset. After folding, the boundaries can wrap past midnight and no
            // longer be ascending.
            TimeSpan time = Sunrise;
            if (time.Ticks < 0)
            {
                Sunrise = Sunrise + TimeSpan.FromDays(1);
            }
            else if (time >= TimeSpan.FromDays(1))
            {
                Sunrise = Sunrise - TimeSpan.FromDays(1);
            }
            time = Sunset;
            if (time.Ticks < 0)
            {
                Sunset = Sunset + TimeSpan.FromDays(1);
            }
            else if (time >= TimeSpan.FromDays(1))
            {
                Sunset = Sunset - TimeSpan.FromDays(1);
            }
            time = Day;
            if (time.Ticks < 0)
            {
                Day = Day + TimeSpan.FromDays(1);
            }
            else if (time >= TimeSpan.FromDays(1))
            {
                Day = Day - TimeSpan.FromDays(1);
            }
            if (Night.Ticks < 0)
            {
                Night = Night + TimeSpan.FromDays(1);
            }
            else if (Night >= TimeSpan.FromDays(1))
            {
                Night = Night - TimeSpan.FromDays(1);
            }
            // Changes this instance and returns it so the call can be chained, as GetUTCTimes
            // does.
            return this;
        }

        #region Equality Members

        public bool Equals(DayLightStateTimes other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // LastUpdate and LocalChange are not compared, so two records that differ only in edit
            // metadata are equal.
            return other.Date.Equals(Date) && other.Sunrise.Equals(Sunrise) && other.Sunset.Equals(Sunset) &&
                   other.Night.Equals(Night) && other.Day.Equals(Day);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Requires an exact type match, so an instance of a derived type never equals a base
            // instance.
            if (obj.GetType() != typeof (DayLightStateTimes))
            {
                return false;
            }
            return Equals((DayLightStateTimes) obj);
        }

        public override int GetHashCode()
        {
            // Combines the same five fields that Equals compares, so equal objects get equal
            // hashes.
            int result = Date.GetHashCode();
            result = (result*397) ^ Sunrise.GetHashCode();
            result = (result*397) ^ Sunset.GetHashCode();
            result = (result*397) ^ Night.GetHashCode();
            result = (result*397) ^ Day.GetHashCode();
            return result;
        }

        public static bool operator ==(DayLightStateTimes left, DayLightStateTimes right)
        {
            // object.Equals handles null on either side before calling the virtual Equals, so null
            // == null is true.
            return Equals(left, right);
        }

        public static bool operator !=(DayLightStateTimes left, DayLightStateTimes right)
        {
            return !Equals(left, right);
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            return new DayLightStateTimes(this);
        }

        #endregion
    }
}

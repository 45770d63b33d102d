/*
 * Keeps one shared, static list of flight-purpose codes (a Value and a Description per entry),
 * seeded with 26 built-in entries, and merges it with or saves it to Literas.xml in the shared
 * data folder. Each entry checks itself against the whole list and is marked invalid when any
 * other entry has the same Value. Setters and validation raise Changed and then AfterChanged, and
 * an entry that is in the shared list also sets the "Litera" check in Utils. Loading and
 * validation remove that key again afterwards, so only direct edits of listed entries leave it
 * set. Any AfterChanged from the list itself revalidates every entry.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Действие с самолетом, определяющее правила входа в ВП и ВЭЗ.
    /// Определяет коды  при подаче FPL
    /// </summary>
    public class Litera : IValidateProperty, IValidate, ICloneable, INotifyChanged, IEquatable<Litera>
    {
        private int _id;
        private string _value;
        private string _description;
        /// <summary>
        /// Shared list behind Literas, created once in the static constructor and never replaced;
        /// loading adds to it and does not swap it.
        /// </summary>
        private static readonly EventedList<Litera> _literas;

        /// <summary>
        /// Сохранение литер
        /// </summary>
        public static void SaveLiteras()
        {
            // The file-name overload below is passed to Utils.SaveWithBackup as a method-group
            // callback that does the actual write.
            string fn = Utils.ExtendPathToSharedData("Literas.xml");
            Utils.SaveWithBackup(fn, SaveLiteras);
        }

        /// <summary>
        /// Сохранение литер
        /// </summary>
        public static bool SaveLiteras(string fileName)
        {
            // Errors are logged and reported as false, so a failed save never throws to the
            // caller.
            try
            {
                StaticSerializer.SerializeToXml(fileName, _literas);
                return true;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
        }

        /// <summary>
        /// Загрузка литер
        /// </summary>
        public static void LoadLiteras()
        {
            string fn = Utils.ExtendPathToSharedData("Literas.xml");
            Utils.LoadFromBackupAsNeed(fn, LoadLiteras);
        }

        /// <summary>
        /// Загрузка литер
        /// </summary>
        public static bool LoadLiteras(string fileName)
        {
            EventedList<Litera> items;
            try
            {
                string xmlStr = FileDataLoader.LoadXmlOrText(fileName);
                // The file is read into a string first and then parsed from memory through a
                // StringReader.
                XmlReader xmlReader = XmlReader.Create(new StringReader(xmlStr));
                items = StaticSerializer.DeserializeFromXml<EventedList<Litera>>(xmlReader);
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                // A null here skips the merge but still lets revalidation run, and the method then
                // returns false.
                items = null;
            }

            // Merge rule: a loaded entry is added only when no current entry has both the same
            // Description and the same Value. For example, "01"/"Учебный полет" from the file is
            // skipped, while "01"/"Другое" is added, and ValidateAll then marks it and the
            // built-in "01" as duplicates. Entries added earlier in this loop also count, so
            // repeats inside the file are dropped.
            if (!Object.ReferenceEquals(null, items))
            {
                foreach (Litera item in items)
                {
                    bool okToAdd = true;
                    foreach (Litera it in _literas)
                    {
                        if (it.Description == item.Description && it.Value == item.Value)
                        {
                            okToAdd = false;
                            break;
                        }
                    }
                    if (okToAdd)
                    {
                        _literas.List.Add(item);
                    }
                }
            }
            // Revalidates without raising events, then removes the "Litera" key so that loading
            // does not leave it set.
            ValidateAll();
            Utils.ServiceDictionary.Remove("Litera");
            return !Object.ReferenceEquals(null, items);
        }

        public static EventedList<Litera> Literas
        {
            get { return _literas; }
        }

        /// <summary>
        /// Runs ValidateAll on the shared entries, not on this instance, which is not in the list
        /// yet.
        /// </summary>
        public Litera()
        {
            _value = "00";
            _description = "Описание";
            ValidateAll(true);
        }


        /// <summary>
        /// Copy constructor used by Clone: it copies Id, Value and Description and builds a new
        /// ValidateResult from the source's. Event subscribers are not carried over.
        /// </summary>
        public Litera(Litera other)
        {
            this._id = other._id;
            this._value = other._value;
            this._description = other._description;
            this._isValidate = new ValidateResult(other._isValidate);
        }

        /// <summary>
        /// Идентификатор записи
        /// </summary>
        [Browsable(false)]
        [TypeConverter(typeof(ValidatePropertyInt32Converter))]
        [Category("Идентификация")]
        [Description("Код")]
        [SDisplayName("Код")]
        [ReadOnly(true)]
        [Order(0)]
        public int Id
        {
            // Changing Id revalidates every shared entry with events before raising this entry's
            // own change.
            set
            {
                _id = value;
                ValidateAll(true);
                RaiseChangedEvent();
            }
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// Значене кода 
        /// </summary>
        [SDisplayName("Значение")]
        [Description("Значение")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Order(2)]
        [Category("Описание")]
        [TypeConverter(typeof(ValidatePropertyStringConverter))]
        public string Value
        {
            // Value is the field the duplicate check uses, so every change revalidates all shared
            // entries with events before notifying.
            set
            {
                _value = value;
                ValidateAll(true);
                RaiseChangedEvent();
            }
            get
            {
                return _value;
            }
        }

        /// <summary>
        /// Описание
        /// </summary>
        [Order(1)]
        [Description("Описание")]
        [ReadOnly(false)]
        [Category("Описание")]
        [SDisplayName("Описание")]
        [Browsable(true)]
        public string Description
        {
            get
            {
                return _description;
            }
            // Validation depends only on Value, so this setter only raises the change and skips
            // revalidation.
            set
            {
                _description = value;
                RaiseChangedEvent();
            }
        }

        /// <summary>
        /// Result of the most recent ExecuteValidate or SetIsValidate call; it starts as valid.
        /// </summary>
        [Browsable(false)]
        public ValidateResult IsValidate
        {
            get { return _isValidate; }
        }

        /// <summary>
        /// Each ExecuteValidate scans the whole list, so revalidating n entries makes about n²
        /// comparisons.
        /// </summary>
        private static void ValidateAll(bool raisePropertyChangedEvent = false)
        {
            if (!Object.ReferenceEquals(null, _literas))
            {
                for (int i = 0; i < _literas.Count; i++)
                {
                    _literas[i].ExecuteValidate(raisePropertyChangedEvent);
                }
            }
        }

        /// <summary>Нахождение Литеры по значению</summary>
        /// <param name="l">Значение литеры</param>
        public static Litera FindLiter(string l)
        {
            // Matches with case-sensitive ordinal string equality against Value only.
            return _literas.Find(li => li.Value == l);
        }

        public override string ToString()
        {
            return Value + " (" + Description + ")";
        }

        #region IValidateProperty Members
        /// <summary>
        /// Checks a proposed value before it is assigned. Only "Value" is checked, and every other
        /// name is accepted. The entry itself is excluded by reference, so keeping its current
        /// value passes. newValue must be a string or null, because the cast throws for any other
        /// type once another entry exists to compare with.
        /// </summary>
        public ValidateResult ValidateProperty(string propertyName, object newValue)
        {
            if (!Object.ReferenceEquals(null, Literas) &&
                propertyName == "Value" &&
                !Object.ReferenceEquals(null, Literas.Find(l => !(Object.ReferenceEquals(l, this)) && l.Value == (string)newValue)))
            {
                return new ValidateResult(false, "Такая цель полета уже существует");
            }
            return new ValidateResult(true);
        }
        #endregion

        #region INotifyChanged Members

        [NonSerialized]
        EventHandler _changed;
        /// <summary>
        /// The add and remove accessors update the delegate without a lock. Each pass combines the
        /// delegate it read with the handler and swaps the result in only if _changed still holds
        /// that same delegate; otherwise it retries with the newer one.
        /// </summary>
        public event EventHandler Changed
        {
            add
            {
                EventHandler eventHandler;
                EventHandler eh = _changed;
                do
                {
                    eventHandler = eh;
                    EventHandler d = (EventHandler)Delegate.Combine(eventHandler, value);
                    eh = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _changed, d, eventHandler);
                } while (eh != eventHandler);
            }
            remove
            {
                EventHandler eventHandler;
                EventHandler eh = _changed;
                do
                {
                    eventHandler = eh;
                    EventHandler d = (EventHandler)Delegate.Remove(eventHandler, value);
                    eh = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _changed, d, eventHandler);
                } while (eh != eventHandler);
            }
        }

        [NonSerialized]
        EventHandler _afterChanged;
        /// <summary>
        /// Same compare-and-swap loop as Changed, applied to _afterChanged.
        /// </summary>
        public event EventHandler AfterChanged
        {
            add
            {
                EventHandler eventHandler;
                EventHandler eh = _afterChanged;
                do
                {
                    eventHandler = eh;
                    EventHandler d = (EventHandler)Delegate.Combine(eventHandler, value);
                    eh = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _afterChanged, d, eventHandler);
                } while (eh != eventHandler);
            }
            remove
            {
                EventHandler eventHandler;
                EventHandler eh = _afterChanged;
                do
                {
                    eventHandler = eh;
                    EventHandler d = (EventHandler)Delegate.Remove(eventHandler, value);
                    eh = System.Threading.Interlocked.CompareExchange<EventHandler>(ref _afterChanged, d, eventHandler);
                } while (eh != eventHandler);
            }
        }

        /// <summary>
        /// Only entries found in the shared list by reference set the "Litera" check, so clones and
        /// free-standing instances notify without setting it. Changed always fires before
        /// AfterChanged.
        /// </summary>
        protected void RaiseChangedEvent()
        {
            if (_literas.ContainsByRE(this))
            {
                Utils.SetCheck("Litera");
            }
            if (!Object.ReferenceEquals(null, _changed))
            {
                _changed(this, EventArgs.Empty);
            }
            if (!Object.ReferenceEquals(null, _afterChanged))
            {
                _afterChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// The list is created before the seed entries are built, so their constructors and setters
        /// validate against an empty list and find no entries to mark.
        /// </summary>
        static Litera()
        {
            _literas = new EventedList<Litera>();
            // Seeds are added through the inner List after all 26 entries are fully built; the
            // last three codes are letters rather than numbers.
            _literas.List.AddRange(new Litera[]{
                new Litera(){Id =  1, Value = "01", Description = "Учебный полет"},
                new Litera(){Id =  2, Value = "02", Description = "Боевой полет"},
                new Litera(){Id =  3, Value = "03", Description = "Перегонка авиационной техники"},
                new Litera(){Id =  4, Value = "04", Description = "Испытательный полет"},
                new Litera(){Id =  5, Value = "05", Description = "Исследовательский полет"},
                new Litera(){Id =  6, Value = "06", Description = "Облет радиотехнических средств"},
                new Litera(){Id =  7, Value = "07", Description = "Облет авиационной техники"},
                new Litera(){Id =  8, Value = "08", Description = "Перевозка людей"},
                new Litera(){Id =  9, Value = "09", Description = "Перевозка груза"},
                new Litera(){Id = 10, Value = "10", Description = "Грузопассажирские перевозки"},
                new Litera(){Id = 11, Value = "11", Description = "Полет на фотографирование"},
                new Litera(){Id = 12, Value = "12", Description = "Полет на десантирование"},
                new Litera(){Id = 13, Value = "13", Description = "Полет на разведку погоды"},
                new Litera(){Id = 14, Value = "14", Description = "Полет на забор проб"},
                new Litera(){Id = 15, Value = "15", Description = "Полет на радиотехническую разведку"},
                new Litera(){Id = 16, Value = "16", Description = "Полет на оказание помощи"},
                new Litera(){Id = 17, Value = "17", Description = "Полет по специальному заданию"},
                new Litera(){Id = 18, Value = "18", Description = "Полет на обозначение цели (контрольной цели)"},
                new Litera(){Id = 19, Value = "19", Description = "Полет на постановку помех"},
                new Litera(){Id = 20, Value = "20", Description = "Полет на выполнение работ по активному воздействию на облака"},
                new Litera(){Id = 21, Value = "21", Description = "Авиационные работы"},
                new Litera(){Id = 22, Value = "22", Description = "Деловые перевозки"},
                new Litera(){Id = 23, Value = "23", Description = "Полет в пространстве G"},
                new Litera(){Id = 24, Value = "А", Description = "Литер А"},
                new Litera(){Id = 25, Value = "К", Description = "Литер К"},
                new Litera(){Id = 26, Value = "ГЗ", Description = "Литер ГЗ"}
            });
            // After seeding, any AfterChanged from the list revalidates all entries and raises
            // their events.
            _literas.AfterChanged += (s, e) => { ValidateAll(true); };
            // Ensures that static initialisation leaves the "Litera" key absent.
            Utils.ServiceDictionary.Remove("Litera");
        }

        private ValidateResult _isValidate = new ValidateResult(true);

        /// <summary>
        /// Установка признака корректности данных
        /// </summary>
        /// <param name="isValidate"></param>
        /// <param name="raisePropertyChangedEvent"></param>
        public ValidateResult SetIsValidate(ValidateResult isValidate, bool raisePropertyChangedEvent = false)
        {
            // When events are requested, the method notes whether the "Litera" check was already
            // set, raises the change, and removes the key again if it was not set before. For
            // example, with the key absent, revalidating a listed entry sets it through
            // RaiseChangedEvent and then removes it, so only user edits leave the key in place.
            _isValidate = isValidate;
            if (raisePropertyChangedEvent)
            {
                bool oldFlag = Utils.HasCheck("Litera");
                RaiseChangedEvent();
                if (!oldFlag)
                {
                    Utils.ServiceDictionary.Remove("Litera");
                }
            }
            return isValidate;
        }


        #region IValidate Members

        public ValidateResult Validate()
        {
            return ExecuteValidate();
        }

        /// <summary>
        /// Compares this Value with every other entry, excluding this one by reference. For
        /// example, a second entry whose Value is "01" gets the duplicate message "Такая цель
        /// полета уже существует", and so does the built-in "01" when it is revalidated. This
        /// instance does not need to be in the list to be checked.
        /// </summary>
        public ValidateResult ExecuteValidate(bool raisePropertyChangedEvent = false)
        {
            if (!Object.ReferenceEquals(null, Literas) &&
                !Object.ReferenceEquals(null, Literas.Find(l => !(Object.ReferenceEquals(l, this)) && l.Value == Value)))
            {
                return SetIsValidate(new ValidateResult(false, "Такая цель полета уже существует"), raisePropertyChangedEvent);
            }
            return SetIsValidate(new ValidateResult(true), raisePropertyChangedEvent);
        }
        #endregion

        /// <summary>
        /// Equality uses Value and Description only; Id and the validation state are ignored,
        /// matching the merge rule in LoadLiteras.
        /// </summary>
        public bool Equals(Litera other)
        {
            if (Object.ReferenceEquals(null, other))
            {
                return false;
            }
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }
            return Object.Equals(other._value, _value) && Object.Equals(other._description, _description);
        }

        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(null, obj))
            {
                return false;
            }
            if (Object.ReferenceEquals(this, obj))
            {
                return true;
            }
            // An exact type match is required, so an instance of a derived type never equals a
            // Litera.
            if (obj.GetType() != typeof(Litera))
            {
                return false;
            }
            return Equals((Litera)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash combines the same two fields as Equals, treating null as 0; unchecked
                // lets the multiplication by 397 wrap instead of overflowing.
                return ((_value != null ? _value.GetHashCode() : 0) * 397) ^ (_description != null ? _description.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// Object.Equals returns true when both sides are null and false when only one is, then
        /// falls through to the virtual Equals above.
        /// </summary>
        public static bool operator ==(Litera left, Litera right)
        {
            return Object.Equals(left, right);
        }

        public static bool operator !=(Litera left, Litera right)
        {
            return !Object.Equals(left, right);
        }

        public object Clone()
        {
            return new Litera(this);
        }
    }
}

/*
 * Models one airspace element: an identifier, a name, a code and its Latin form, a validity
 * period, a last-update time and two flags. Nearly every value sits behind a property that acts
 * only when the value really changes and then reports it through RaisePropertyChangedEvent. The
 * text setters also call ExecuteValidate, which in this class just records a passing result. The
 * copy constructor and the binary-serialization pair move the same fields. Equality and the hash
 * look at the texts and dates, while ordering looks only at Id. GetProperties builds the display
 * list, whose entries depend on RunSettings.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace ZENDALOR
{
    /// <summary>Базовый элемент воздушного пространства</summary>
    [Serializable]
    [TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
    public class AirspaceElement : BaseCommonLibrary.BaseBeginEndUpdateClass, IComparable, IEquatable<AirspaceElement>, BaseCommonLibrary.ISelectProperties, ILocalChange
    {
        #region Конструкторы

        /// <summary>ctor</summary>
        public AirspaceElement()
        {
            SetAllowRaiseEvents(true, false);
        }

        /// <summary>ctor</summary>
        public AirspaceElement(AirspaceElement other) : base(other)
        {
            SetAllowRaiseEvents(true, false);
            // Copies each field one to one; strings are immutable, so a later change on one copy
            // replaces its reference and leaves the other copy alone.
            _beginDate = other._beginDate;
            _code = other._code;
            _codeLat = other._codeLat;
            _endDate = other._endDate;
            _id = other._id;
            _lastUpdate = other._lastUpdate;
            _name = other._name;
            _showOnChart = other._showOnChart;
            _localChange = other._localChange;

            // The code wrapper is rebuilt from the other's rather than shared, so the copy owns
            // its own StringCover; when the source has none yet, the copy creates one from Code on
            // first read.
            if (!ReferenceEquals(null, other._coverForCode))
            {
                _coverForCode = new BaseCommonLibrary.StringCover(other._coverForCode);
            }
        }

        #endregion

        #region Сериализация

        protected AirspaceElement(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            SetAllowRaiseEvents(true, false);
            // Reads the element's own values after the base constructor has read its part,
            // mirroring GetObjectData, which writes the base values first.
            DeserializeData(this, info);
        }

        /// <summary>
        /// Each key read here must match the one SerializeData writes; renaming a key on either
        /// side makes reading an earlier stream throw for that value. The code wrapper is not
        /// stored and is rebuilt from Code when first read.
        /// </summary>
        protected static void DeserializeData(AirspaceElement o, System.Runtime.Serialization.SerializationInfo info)
        {
            o._id = info.GetDecimal("b");
            o._name = info.GetString("c");
            o._code = info.GetString("d");
            o._codeLat = info.GetString("e");
            o._beginDate = info.GetDateTime("f");
            o._endDate = info.GetDateTime("g");
            o._lastUpdate = info.GetDateTime("h");
            o._showOnChart = info.GetBoolean("_s");
            o._localChange = info.GetBoolean("_l");
        }

        protected static void SerializeData(AirspaceElement o, System.Runtime.Serialization.SerializationInfo info)
        {
            info.AddValue("b", o._id);
            info.AddValue("c", o._name);
            info.AddValue("d", o._code);
            info.AddValue("e", o._codeLat);
            info.AddValue("f", o._beginDate);
            info.AddValue("g", o._endDate);
            info.AddValue("h", o._lastUpdate);
            info.AddValue("_s", o._showOnChart);
            info.AddValue("_l", o._localChange);
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Runs after base.GetObjectData, so the element's keys sit alongside the base class's
            // keys in the same SerializationInfo.
            SerializeData(this, info);
        }

        [System.Runtime.Serialization.OnDeserialized]
        protected void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
        {
        }
        #endregion

        #region Данные

        /// <summary>Идентификатор объекта</summary>
        protected decimal _id = -1;

        /// <summary>Идентификатор объекта</summary>
        [BaseCommonLibrary.Order(1001)]
        [BaseCommonLibrary.SDisplayName("ID")]
        [ReadOnly(true)]
        [Category("Идентификация")]
        [Browsable(true)]
        [Description("Возвращает / Устанавливает ID объекта")]
        public virtual decimal Id
        {
            get
            {
                return _id;
            }
            set
            {
                // A new element carries Id -1 until one is assigned; setting the same value again
                // raises no event.
                if (!_id.Equals(value))
                {
                    _id = value;
                    RaisePropertyChangedEvent(nameof(this.Id));
                }
            }
        }


        [Browsable(true)]
        [ReadOnly(false)]
        [XmlIgnore]
        [TypeConverter(typeof(BaseCommonLibrary.ValidatePropertyStringCoverConverter))]
        [BaseCommonLibrary.CompareIgnore]
        [BaseCommonLibrary.Order(2)]
        [BaseCommonLibrary.SDisplayName("Код")]
        [Category("Идентификация")]
        [Description("Возвращает / Устанавливает код объекта")]
        public BaseCommonLibrary.StringCover CoverForCode
        {
            get
            {
                // Created from the current Code on first read and kept in _coverForCode
                // afterwards.
                if (ReferenceEquals(null, _coverForCode))
                {
                    _coverForCode = new BaseCommonLibrary.StringCover(Code);
                }
                return _coverForCode;
            }
            set
            {
                // Unlike the other setters this one has no equality check: it always stores the
                // wrapper and raises its own event, and it passes the wrapped text to Code, whose
                // setter reports only a real change.
                _coverForCode = value;
                Code = value.Object;
                RaisePropertyChangedEvent(nameof(this.CoverForCode));
            }
        }

        /// <summary>Код</summary>
        protected string _code = string.Empty;
        /// <summary>Код объекта</summary>
        [TypeConverter(typeof(BaseCommonLibrary.ValidatePropertyStringConverter))]
        [BaseCommonLibrary.Order(2)]
        [BaseCommonLibrary.SDisplayName("Код")]
        [Category("Идентификация")]
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Возвращает / Устанавливает код объекта")]
        public string Code
        {
            get
            {
                // A null field, such as one read back from a null string, becomes an empty string
                // on first read, so the getter never returns null.
                if (ReferenceEquals(null, _code))
                {
                    _code = string.Empty;
                }
                return _code;
            }
            set
            {
                if (_code != value)
                {                    
                    // Validation runs before the change event, so handlers of that event see the
                    // state ExecuteValidate leaves; false keeps validation itself from raising an
                    // event.
                    _code = value;
                    this.ExecuteValidate(false);
                    RaisePropertyChangedEvent(nameof(this.Code));
                }
            }
        }

        /// <summary>Код в транслите</summary>
        protected string _codeLat = string.Empty;

        /// <summary>Код в транслите</summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [BaseCommonLibrary.Order(3)]
        [BaseCommonLibrary.SDisplayName("Код в лат. транс.")]
        [Category("Идентификация")]
        [Description("Возвращает / Устанавливает код объекта в латинице")]
        public string CodeLat
        {
            get
            {
                if (ReferenceEquals(null, _codeLat))
                {
                    _codeLat = string.Empty;
                }
                return _codeLat;
            }
            set
            {
                if (_codeLat != value)
                {
                    _codeLat = value;
                    this.ExecuteValidate(false);
                    RaisePropertyChangedEvent(nameof(this.CodeLat));
                }
            }
        }

        /// <summary>Имя объекта</summary>
        protected string _name = string.Empty;

        /// <summary>Имя объекта</summary>
        [BaseCommonLibrary.Order(0)]
        [Browsable(true)]
        [ReadOnly(false)]
        [Category("Идентификация")]
        [BaseCommonLibrary.SDisplayName("Название")]
        [Description("Возвращает / Устанавливает название объекта")]
        public virtual string Name
        {
            get
            {
                if (ReferenceEquals(null, _name))
                {
                    _name = string.Empty;
                }
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    // Name follows the same null-to-empty getter and validate-then-notify order as
                    // Code and CodeLat.
                    _name = value;
                    this.ExecuteValidate(false);
                    RaisePropertyChangedEvent(nameof(this.Name));
                }
            }
        }

        /// <summary>Начало действия</summary>
        protected DateTime _beginDate;

        /// <summary>Начало действия</summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [BaseCommonLibrary.Order(4)]
        [TypeConverter(typeof(BaseCommonLibrary.ValidatePropertyDateTimeConverter))]
        [Category("Время действия")]
        [BaseCommonLibrary.SDisplayName("Дата начала")]
        [Description("Возвращает / Устанавливает время начала действия объекта")]
        public DateTime BeginDate
        {
            get
            {
                return _beginDate;
            }
            set
            {
                // DateTime.Equals compares ticks only, so assigning a value that differs from the
                // stored one only in Kind raises no event.
                if (!_beginDate.Equals(value))
                {
                    _beginDate = value;
                    RaisePropertyChangedEvent(nameof(this.BeginDate));
                }
            }
        }

        /// <summary>Окончание действия</summary>
        protected DateTime _endDate;

        /// <summary>Окончание действия</summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [BaseCommonLibrary.Order(5)]
        [TypeConverter(typeof(BaseCommonLibrary.ValidatePropertyDateTimeConverter))]
        [Category("Время действия")]
        [BaseCommonLibrary.SDisplayName("Дата окончания")]
        [Description("Возвращает / Устанавливает время окончания действия объекта")]
        public DateTime EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                if (!_endDate.Equals(value))
                {
                    _endDate = value;
                    RaisePropertyChangedEvent(nameof(this.EndDate));
                }
            }
        }

        /// <summary>Старт коррекции</summary>
        protected bool _localChange;

        /// <summary>Старт коррекции</summary>
        [Browsable(true)]
        [ReadOnly(true)]
        [BaseCommonLibrary.Order(1002)]
        [BaseCommonLibrary.CompareIgnore]
        [TypeConverter(typeof(BaseCommonLibrary.BooleanTypeConverter))]
        [BaseCommonLibrary.BooleanType(True = "Изменен", False = "Оригинал")]
        [Category("Изменения")]
        [BaseCommonLibrary.SDisplayName("Локальная коррекция")]
        [Description("Возвращает / Устанавливает флаг локальной коррекции элемента")]
        public bool LocalChange
        {
            get
            {
                return _localChange;
            }
            set
            {
                // Shown as read-only in the property grid, but the public setter still lets code
                // set or clear the flag and raise its event.
                if (!_localChange.Equals(value))
                {
                    _localChange = value;
                    RaisePropertyChangedEvent(nameof(this.LocalChange));
                }
            }
        }

        /// <summary>Последнее обновление элемента</summary>
        protected DateTime _lastUpdate = DateTime.UtcNow;

        /// <summary>Последнее обновление элемента</summary>
        [Browsable(true)]
        [ReadOnly(true)]
        [BaseCommonLibrary.Order(1000)]
        [TypeConverter(typeof(BaseCommonLibrary.ValidatePropertyDateTimeConverter))]
        [BaseCommonLibrary.CompareIgnore]
        [Category("Изменения")]
        [BaseCommonLibrary.SDisplayName("Дата модификации")]
        [Description("Возвращает / Устанавливает время последнего редактирования объекта")]
        public DateTime LastUpdate
        {
            get
            {
                return _lastUpdate;
            }
            set
            {
                // A new element starts with the UTC time of its creation; nothing in this class
                // refreshes the value when other properties change, so callers set it themselves.
                if (!_lastUpdate.Equals(value))
                {
                    _lastUpdate = value;
                    RaisePropertyChangedEvent(nameof(this.LastUpdate));
                }
            }
        }

        /// <summary>Отображать на карте</summary>
        protected bool _showOnChart = true;

        /// <summary>Отображать на карте</summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [BaseCommonLibrary.Order(1002)]
        [TypeConverter(typeof(BaseCommonLibrary.BooleanTypeConverter))]
        [BaseCommonLibrary.BooleanType(True = "Отображать", False = "Скрыть")]
        [BaseCommonLibrary.CompareIgnore]
        [Category("Отображение")]
        [BaseCommonLibrary.SDisplayName("Отображать на карте")]
        [Description("Возвращает / Устанавливает флаг отображения объекта на карте")]
        public bool ShowOnChart
        {
            get
            {
                return _showOnChart;
            }
            set
            {
                // New elements start with the flag set, so they are shown on the chart by default.
                if (!_showOnChart.Equals(value))
                {
                    _showOnChart = value;
                    RaisePropertyChangedEvent(nameof(this.ShowOnChart));
                }
            }
        }

        #endregion

        #region Код / Имя объекта

        /// <summary>The string representation of instance</summary>
        /// <returns>A string representation</returns>
        public override string ToString()
        {
            // Prefers Code and falls back to CodeLat; for example an empty Code, CodeLat "AB" and
            // Name "Alpha" give "AB(Alpha)" with no space. Fields are read directly, and
            // IsNullOrEmpty treats a null one as empty.
            string s = !string.IsNullOrEmpty(_code) ? _code : _codeLat;
            if (!string.IsNullOrEmpty(s))
            {
                return string.IsNullOrEmpty(_name)
                    ? s
                    : string.Format("{0}({1})", s, _name);
            }
            // With neither code, Name alone is returned, and with nothing at all the base class's
            // ToString.
            return !string.IsNullOrEmpty(_name)
                ? _name
                : base.ToString();
        }

        /// <summary>Подсказка</summary>
        public virtual string GetHint(bool nameFromNewLine = false)
        {
            // Same code preference as ToString, but ending in an empty string instead of the name.
            string s = !string.IsNullOrEmpty(_code)
                ? _code
                : !string.IsNullOrEmpty(_codeLat)
                    ? _codeLat
                    : "";

            // A name identical to the code is dropped so the hint does not repeat it: Code "AB"
            // with Name "AB" gives just "AB".
            string n = string.IsNullOrEmpty(_name)
                ? ""
                : s == _name
                    ? ""
                    : _name;

            // Both parts empty give the full type name from GetType, only a code gives the code,
            // only a name gives the name, and both give "AB (Alpha)" or, with nameFromNewLine, AB
            // and (Alpha) on two lines joined by CR LF.
            return string.IsNullOrEmpty(n)
                ? (string.IsNullOrEmpty(s) ? GetType().ToString() : s)
                : string.IsNullOrEmpty(s)
                    ? n
                    : string.Format(nameFromNewLine ? "{0}\r\n({1})" : "{0} ({1})", s, n);
        }

        /// <summary>Код / Код в транслите / Имя</summary>
        public virtual string GetCodeCodeLatOrName()
        {
            // Returns the first non-empty of Code, CodeLat and Name; otherwise it calls the base
            // class's ToString, not the override above, so the combined code-and-name text never
            // comes back from here.
            return !string.IsNullOrEmpty(_code)
                ? _code
                : !string.IsNullOrEmpty(_codeLat)
                    ? _codeLat
                    : !string.IsNullOrEmpty(_name)
                        ? _name
                        : base.ToString();
        }
        #endregion

        #region Сравнение

        public virtual int CompareTo(object obj)
        {
            AirspaceElement other = obj as AirspaceElement;

            // Anything that is not an AirspaceElement, including null, compares as equal (0)
            // instead of throwing.
            if (ReferenceEquals(null, other))
                return 0;

            // Ordering uses only Id: elements with Id 3 and 5 sort 3 first, while two new elements
            // both at -1 compare as 0 even when Equals says they differ.
            return _id.CompareTo(other._id);
        }

        /// <summary>Обёртка для кода</summary>
        private BaseCommonLibrary.StringCover _coverForCode;

        #endregion

        #region Валидация

        /// <summary>Проверка значения свойства</summary>
        public override BaseCommonLibrary.ValidateResult ValidateProperty(string propertyName, Object newValue)
        {

            BaseCommonLibrary.ValidateResult baseResult;

            switch (propertyName)
            {
                case "CoverForCode":

                    // Callers must pass a StringCover for this name and a string for Code; any
                    // other value type makes the cast throw.
                    var code = ((BaseCommonLibrary.StringCover)newValue).Object;

                    // null, "" and "   " are all rejected with the same message, and any other
                    // text passes.
                    if (string.IsNullOrEmpty(code) || string.IsNullOrWhiteSpace(code))
                    {
                        baseResult = new BaseCommonLibrary.ValidateResult(false, "Значение кода не может быть пустым");
                    }
                    else
                    {
                        baseResult = new BaseCommonLibrary.ValidateResult(true);
                    }
                    
                    break;

                case "Code":

                    var code2 = (string)newValue;
                    
                    if (string.IsNullOrEmpty(code2) || string.IsNullOrWhiteSpace(code2))
                    {
                        baseResult = new BaseCommonLibrary.ValidateResult(false, "Значение кода не может быть пустым");
                    }
                    else
                    {
                        baseResult = new BaseCommonLibrary.ValidateResult(true);
                    }

                    break;

                default:
                    // Every other property name, including CodeLat and Name, is judged by the base
                    // class.
                    baseResult = base.ValidateProperty(propertyName, newValue);
                    break;
            }

            return baseResult;
        }

        /// <summary>Установка объекта как валидный</summary>
        public override BaseCommonLibrary.ValidateResult ExecuteValidate(bool raisePropertyChangedEvent)
        {
            // Does not consult ValidateProperty: it records a passing result through
            // SetIsValidate, and the text setters call it after each change.
            return this.SetIsValidate(new BaseCommonLibrary.ValidateResult(true), raisePropertyChangedEvent);
        }

        #endregion

        #region Сравнение с другими объектами

        /// <summary>Indicates whether the current object is equal to another object of the same type</summary>
        public bool Equals(AirspaceElement other)
        {
            // This overload accepts any AirspaceElement without comparing runtime types, so a
            // derived instance can equal a base one here while Equals(object) refuses them.
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Compares Name, Code, CodeLat, BeginDate and EndDate, so two elements with different
            // Ids but the same texts and dates are equal. Raw fields are compared, so a null field
            // and an empty one differ here although the getters return empty for both.
            return Equals(other._name, _name) &&
                Equals(other._code, _code) &&
                Equals(other._codeLat, _codeLat) &&
                other._beginDate.Equals(_beginDate) &&
                other._endDate.Equals(_endDate);
        }

        /// <summary>Indicates whether the current object is equal to another object of the same type</summary>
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
            // Only an object of the same runtime type is accepted here, so instances of different
            // types never compare equal through this overload.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((AirspaceElement)obj);
        }

        /// <summary>Serves as a hash function for a particular type.</summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes exactly the fields Equals compares, so equal elements get equal hashes,
                // and unchecked lets the multiply by 397 wrap on overflow instead of throwing. The
                // fields are mutable, so changing one alters the hash of an element already used
                // as a dictionary or set key.
                int hashCode = (_name != null ? _name.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_code != null ? _code.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_codeLat != null ? _codeLat.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_beginDate.GetHashCode());
                hashCode = (hashCode * 397) ^ (_endDate.GetHashCode());
                return hashCode;
            }
        }

        public static bool operator ==(AirspaceElement left, AirspaceElement right)
        {
            // object.Equals returns true for two nulls and false when only one is null; otherwise
            // it calls the virtual Equals(object), so == also applies the runtime-type check.
            return Equals(left, right);
        }

        public static bool operator !=(AirspaceElement left, AirspaceElement right)
        {
            return !Equals(left, right);
        }

        #endregion

        #region ISelectProperties Members
        
        /// <summary>Нужно ли сортировать?</summary>
        public virtual bool ListDetermineOrder => true;

        /// <summary>Возвращает список имен свойств для посылки в службу</summary>
        /// <returns>Список имен свойств</returns>
        public virtual System.Collections.Generic.List<string> GetProperties()
        {
            // A new list is built on each call, so callers may change it freely; it holds seven
            // names, or nine when the validity dates are included.
            System.Collections.Generic.List<string> properties = new System.Collections.Generic.List<string>();

            properties.Add("Id");
            // On Linux the wrapper property is listed in place of plain Code; both carry the
            // display name "Код" and order value 2.
            properties.Add(BaseCommonLibrary.RunSettings.Linux ? nameof(this.CoverForCode) : nameof(this.Code));
            properties.Add(nameof(this.CodeLat));
            properties.Add(nameof(this.Name));

            // In OBREREN mode the validity dates are left out of the property list.
            if (!BaseCommonLibrary.RunSettings.Settings.IsOBREREN)
            {
                properties.Add(nameof(this.BeginDate));
                properties.Add(nameof(this.EndDate));
            }

            properties.Add(nameof(this.LocalChange));
            properties.Add(nameof(this.LastUpdate));
            properties.Add(nameof(this.ShowOnChart));
            return properties;
        }

        #endregion
    }
}

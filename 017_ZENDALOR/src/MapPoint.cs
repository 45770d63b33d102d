/*
 * MapPoint extends Coordinate with a facility type, a signal code, a list of names, a points ID, a
 * corridor number and a set of boolean flags, and adds binary serialization, validation, equality
 * and field-by-field comparison on top of the inherited coordinate. Binary serialization goes
 * through the protected constructor and GetObjectData, which must use the same short keys. XML
 * serialization goes through the parameterless constructor and the XmlInclude list. Every property
 * setter raises its event only when the value really changes, and the overridden raise methods
 * call Utils.SetCheck("Map") before any listener runs. ExecuteValidate stops at the first failing
 * rule, and GetCompareResults builds a list of named differences that also covers Airport,
 * Obstacle and NavigationPoint fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Описатель географической точки
    /// </summary>
    [Serializable]
    [TypeConverter(typeof (ExpandConverter))]
    [XmlInclude(typeof (Obstacle))]
    [XmlInclude(typeof (NavigationPoint))]
    [XmlInclude(typeof (Airport))]
    public class MapPoint : Coordinate, IEquatable<MapPoint>, IMerge<MapPoint>
    {
        /// <summary>
        /// Read by CanLand, IsOfficial and the first-letter rule in ExecuteValidate, so changing it
        /// can change whether a code is valid.
        /// </summary>
        protected FacilityType _type;
        protected string _signalCode;

        protected bool _isACP; // Контрольно-тренировочный пункт
        protected bool _isInOut; // Точка входа/выхода в FIR
        protected bool _isInOutCIS; // Точка входа/выхода в судб.СНГ
        protected bool _isGateWay; // Коридор пересечения гос.границы
        protected bool _isTransferPoint; // Рубеж пер.управл.
        protected bool _isTransferPoint_ACP; // Рубеж пер.управл.РЦ/АРЦД
        protected bool _isInARZ; // Вход в аэроузел
        protected bool _isOutARZ; // Выход из аэроузла
        protected bool _isInRA; //Принадлежность РА
        protected bool _isInAirway; //Принадлежность Airway
        protected string _corridorNumber; // Номер коридора
        private bool _isMvl; // Точка МВЛ

        /// <summary>
        /// Starts at -1 until PointsId is set. It is copied by the copy constructor and compared in
        /// GetCompareResults, but GetObjectData writes no key for it and Equals does not compare
        /// it.
        /// </summary>
        protected decimal _pointsId = -1;
        /// <summary>
        /// Initialised here so the copy constructor can AddRange into a fresh list owned by this
        /// instance. The deserialization constructor replaces this list with the one stored under
        /// "k".
        /// </summary>
        protected EventedList<string> _names = new EventedList<string>();

        /// <summary>
        /// Пустой конструктор по умолчанию для использования при XML-сериализации.
        /// </summary>
        public MapPoint()
        {
            // Пустой конструктор необходим для XML-сериализации.
        }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        /// <param name="other">Объект с информацией о свойствах.</param>
        public MapPoint(MapPoint other) : base(other)
        {
            // base(other) has already copied the Coordinate part, so only MapPoint's own fields
            // are copied below.
            _corridorNumber = other._corridorNumber;
            _isACP = other._isACP;
            _isGateWay = other._isGateWay;
            _isInAirway = other._isInAirway;
            _isInARZ = other._isInARZ;
            _isInOut = other._isInOut;
            _isInOutCIS = other._isInOutCIS;
            _isInRA = other._isInRA;
            _isOutARZ = other._isOutARZ;
            _isTransferPoint = other._isTransferPoint;
            _isTransferPoint_ACP = other._isTransferPoint_ACP;
            // Adds the other point's entries to this instance's own list, so adding or removing
            // names on one point does not change the other point's list.
            _names.AddRange(other._names);
            _signalCode = other._signalCode;
            _type = other._type;
            _pointsId = other._pointsId;
            _isMvl = other._isMvl;
        }

        /// <summary>
        /// Only the inherited coordinate data is taken from other. Type, names, flags and signal
        /// code keep their defaults, and _pointsId stays -1.
        /// </summary>
        public MapPoint(Coordinate other)
            : this()
        {
            base.Assign(other);
        }

        /// <summary>
        /// Reads back exactly the keys that GetObjectData writes, and in the same sequence of
        /// groups: base data first, then AirspaceElement data, then this class's fields. A key
        /// renamed on one side only makes GetValue throw for the missing name.
        /// </summary>
        protected MapPoint(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            AirspaceElement.DeserializeData(this, info);
            // The type is stored as a single byte, so every FacilityType value must fit in 0..255
            // to round-trip.
            _type = (FacilityType) info.GetByte("i");
            _names = (EventedList<string>) info.GetValue("k", typeof (EventedList<string>));
            _signalCode = info.GetString("l");

            _isACP = info.GetBoolean("m");
            _isInOut = info.GetBoolean("n");
            _isInOutCIS = info.GetBoolean("o");
            _isGateWay = info.GetBoolean("p");
            _isTransferPoint = info.GetBoolean("q");
            _isTransferPoint_ACP = info.GetBoolean("r");
            _isInARZ = info.GetBoolean("s");
            _isOutARZ = info.GetBoolean("t");
            // IsInRA uses "v" and IsInAirway uses "u", the same pairing as GetObjectData, even
            // though the letters are not in order.
            _isInRA = info.GetBoolean("v");
            _isInAirway = info.GetBoolean("u");
            _corridorNumber = info.GetString("w");
            
            // Добавлен для обратной совместимости
            try
            {
                // SerializationInfo.GetBoolean throws when the key is absent. The empty catch
                // therefore leaves _isMvl false for data that has no "mv" entry.
                _isMvl = info.GetBoolean("mv");
            }
            catch
            {
            }
        }

        /// <summary>
        /// LinkDemand requires the immediate caller to hold the SerializationFormatter permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // SerializationInfo.AddValue throws on a duplicate name, so these single-letter keys
            // must not clash with keys that the base class or AirspaceElement.SerializeData add.
            base.GetObjectData(info, context);

            AirspaceElement.SerializeData(this, info);
            info.AddValue("i", (byte) _type);
            info.AddValue("k", _names);
            info.AddValue("l", _signalCode);

            info.AddValue("m", _isACP);
            info.AddValue("n", _isInOut);
            info.AddValue("o", _isInOutCIS);
            info.AddValue("p", _isGateWay);
            info.AddValue("q", _isTransferPoint);
            info.AddValue("r", _isTransferPoint_ACP);
            info.AddValue("s", _isInARZ);
            info.AddValue("t", _isOutARZ);
            info.AddValue("v", _isInRA);
            info.AddValue("u", _isInAirway);
            info.AddValue("w", _corridorNumber);
            
            // Добавлен для обратной совместимости
            info.AddValue("mv", _isMvl);
        }

        /// <summary>
        /// Runs only under formatter-based deserialization, after the whole object graph is
        /// restored. An object obtained through GetValue in an ISerializable constructor may not be
        /// fully populated yet, so the names list is processed here rather than in the constructor.
        /// XmlSerializer does not call this method.
        /// </summary>
        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
            // Passes the underlying list of the names collection to ListHandler.RemoveEquals.
            ListHandler.RemoveEquals(_names.List);
        }

        #region Properties

        /// <summary>
        /// Возвращает / Устанавливает ID объекта
        /// </summary>
        [Order(10), SDisplayName("ID"), Category("Идентификация"), Description("Возвращает / Устанавливает ID объекта"),
         Browsable(true), ReadOnly(true)]
        public decimal PointsId
        {
            get { return _pointsId; }
            set
            {
                // Every setter in this region follows the same pattern. If the new value equals
                // the current one, nothing happens, so no event is raised and Utils.SetCheck is
                // not called. For strings, != compares values, not references.
                if (_pointsId != value)
                {
                    _pointsId = value;
                    RaisePropertyChangedEvent("PointsId");
                }
            }
        }

        /// <summary>
        /// Возвращает / Устанавливает  тип оборудования
        /// </summary>
        [Order(3), Category("Идентификация"), Description("Возвращает / Устанавливает тип оборудования"),
         Browsable(true), SDisplayName("Тип")]
        public FacilityType Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    // Validation runs before the event because the first-letter rule depends on
                    // the type. For example, switching a point with code "1A" from GeoPoint to
                    // Airport makes it invalid. The argument false is ExecuteValidate's own event
                    // flag.
                    ExecuteValidate(false);
                    RaisePropertyChangedEvent("Type");
                }
            }
        }


        /// <summary>
        /// Works like the Type setter, but validation and the event each happen only on request.
        /// SetType(t) alone just stores the value, and nothing happens at all if the type is
        /// unchanged.
        /// </summary>
        public void SetType(FacilityType type, bool validate = false, bool raisePropertyChangedEvent = false)
        {
            if (_type != type)
            {
                _type = type;
                if (validate)
                    ExecuteValidate(false);
                if (raisePropertyChangedEvent)
                    RaisePropertyChangedEvent("Type");
            }
        }


        /// <summary>
        /// Возвращает / Устанавливает список названий объекта
        /// </summary>
        [Order(1), Category("Идентификация"), Description("Возвращает / Устанавливает список названий объекта"),
         Browsable(true), ReadOnly(false), SDisplayName("Названия"),
         TypeConverter(typeof (CollectionTypeConverter)),
         Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
             typeof (UITypeEditor)),
         CollectionType(ShowText = "<Названия...>"), CompareIgnore()]
        public EventedList<string> Names
        {
            get { return _names; }
            set
            {
                // Compares list references, not contents. Assigning a different list with the same
                // names still raises the event, and assigning the same instance does not.
                if (_names != value)
                {
                    _names = value;
                    RaisePropertyChangedEvent("Names");
                }
            }
        }

        /// <summary>
        /// Возвращает / Устанавливает позывной
        /// </summary>
        [Category("Идентификация"), Description("Возвращает / Устанавливает позывной"), Browsable(true),
         ReadOnly(false), Order(2), SDisplayName("Позывной")]
        public string SignalCode
        {
            get { return _signalCode; }
            set
            {
                if (_signalCode != value)
                {
                    _signalCode = value;
                    RaisePropertyChangedEvent("SignalCode");
                }
            }
        }

        /// <summary>
        /// Возвращает / Устанавливает признак КТА
        /// </summary>
        [Order(3), SDisplayName("КТА"), Category("Признаки"), Description("Возвращает / Устанавливает признак КТА")]
        public bool IsACP
        {
            get { return _isACP; }
            set
            {
                if (_isACP != value)
                {
                    _isACP = value;
                    RaisePropertyChangedEvent("IsACP");
                }
            }
        }

        /// <summary>
        /// Возвращает / Устанавливает признак вх/вых FIR сети 
        /// </summary>
        [Order(4), ReadOnly(false), SDisplayName("Вх/вых в FIR"), Category("Признаки"),
         Description("Признак точки входа/выхода в FIR государства")]
        public bool IsInOut
        {
            get { return _isInOut; }
            set
            {
                if (_isInOut != value)
                {
                    _isInOut = value;
                    RaisePropertyChangedEvent("IsInOut");
                }
            }
        }

        /// <summary>
        /// Возвращает / Устанавливает признак вх/вых FIR СНГ
        /// </summary>
        [Order(5), Category("Признаки"), Description("Признак точки входа/выхода в FIR СНГ"),
         SDisplayName("Вх/вых в FIR СНГ"), ReadOnly(false)]
        public bool IsInOutCIS
        {
            get { return _isInOutCIS; }
            set
            {
                if (_isInOutCIS != value)
                {
                    _isInOutCIS = value;
                    RaisePropertyChangedEvent("IsInOutCIS");
                }
            }
        }

        /// <summary>
        /// Возвращает / Устанавливает признак коридора пересечения границы
        /// </summary>
        [SDisplayName("Пересечение ГГ"), Category("Признаки"), ReadOnly(false), Order(6),
         Description("Признак коридора пересечения гос. границы РФ")]
        public bool IsGateWay
        {
            get { return _isGateWay; }
            set
            {
                if (_isGateWay != value)
                {
                    _isGateWay = value;
                    RaisePropertyChangedEvent("IsGateWay");
                }
            }
        }

        /// <summary>
        /// Возвращает / Устанавливает признак коридора рубежа передачи управления
        /// </summary>
        [Order(7), ReadOnly(false), SDisplayName("Рубеж передачи управления"), Description("Признак рубежа передачи управления"),
        TypeConverter(typeof(BooleanTypeConverter)), Category("Признаки"), BooleanType (True = "Да", False = "Нет")]
        public bool IsTransferPoint
        {
            get { return _isTransferPoint; }
            set
            {
                if (_isTransferPoint != value)
                {
                    _isTransferPoint = value;
                    RaisePropertyChangedEvent("IsTransferPoint");
                }
            }
        }

        /// <summary>
        /// Возвращает / Устанавливает признак коридора рубежа передачи управления  РЦ_АРЦД
        /// </summary>
        [Order(8), TypeConverter(typeof (BooleanTypeConverter)),
         Description("Признак рубежа передачи управления РЦ/Аэродром"), Category("Признаки"), ReadOnly(false),
         SDisplayName("Рубеж передачи управления РЦ/Аэродром"), BooleanType(True = "Да", False = "Нет")]
        public bool IsTransferPoint_ACP
        {
            get { return _isTransferPoint_ACP; }
            set
            {
                if (_isTransferPoint_ACP != value)
                {
                    _isTransferPoint_ACP = value;
                    RaisePropertyChangedEvent("IsTransferPoint_ACP");
                }
            }
        }

        /// <summary>
        /// Возвращает / Устанавливает признак входа в аэроузел
        /// </summary>
        [SDisplayName("Вход в аэроузел"), Category("Признаки"), ReadOnly(false), Order(9),
         Description("Признак коридора входа в аэроузел")]
        public bool IsInARZ
        {
            get { return _isInARZ; }
            set
            {
                if (_isInARZ != value)
                {
                    _isInARZ = value;
                    RaisePropertyChangedEvent("IsInARZ");
                }
            }
        }

        /// <summary>
        /// Возвращает / Устанавливает признак выхода из аэроузла
        /// </summary>
        [SDisplayName("Выход из аэроузла"), Category("Признаки"), ReadOnly(false), Order(10),
         Description("Признак коридора выхода из аэроузла")]
        public bool IsOutARZ
        {
            get { return _isOutARZ; }
            set
            {
                if (_isOutARZ != value)
                {
                    _isOutARZ = value;
                    RaisePropertyChangedEvent("IsOutARZ");
                }
            }
        }

        /// <summary>
        /// Признак принадлежности в трассе РА
        /// </summary>
        [Order(11), SDisplayName("Принадлежность РА"), Category("Признаки"),
         Description("Признак принадлежности точки РА"), ReadOnly(false)]
        public bool IsInRA
        {
            get { return _isInRA; }
            set
            {
                if (_isInRA != value)
                {
                    _isInRA = value;
                    RaisePropertyChangedEvent("IsInRA");
                }
            }
        }

        /// <summary>
        /// Признак принадлежности в трассе
        /// </summary>
        [Description("Признак трассовой точки"), Category("Признаки"), ReadOnly(false), Order(12),
         SDisplayName("Трассовая")]
        public bool IsInAirway
        {
            get { return _isInAirway; }
            set
            {
                if (_isInAirway != value)
                {
                    _isInAirway = value;
                    RaisePropertyChangedEvent("IsInAirway");
                }
            }
        }

        /// <summary>
        /// Признак, является ли объект — точкой МВЛ
        /// </summary>
        [Order(14), SDisplayName("Точка МВЛ"), Description("Точка МВЛ"),
         ReadOnly(false), Category("Признаки"), TypeConverter(typeof (BooleanTypeConverter)),
         BooleanType(True = "Да", False = "Нет")]
        public bool IsMvl
        {
            get { return _isMvl; }
            set
            {
                if (_isMvl != value)
                {
                    _isMvl = value;
                    RaisePropertyChangedEvent("IsMvl");
                }
            }
        }

        /// <summary>
        /// Возвращает / Устанавливает номер коридора
        /// </summary>
        [ReadOnly(false), Order(13), SDisplayName("Номер коридора"), Category("Разное"),
         Description("Номер коридора аэродрома")]
        public string CorridorNumber
        {
            get { return _corridorNumber; }
            set
            {
                if (_corridorNumber != value)
                {
                    _corridorNumber = value;
                    RaisePropertyChangedEvent("CorridorNumber");
                }
            }
        }

        [Browsable(false)]
        public bool CanLand
        {
            // True only for Airport, LandingGround and Heliport. Every other FacilityType gives
            // false.
            get { return _type == FacilityType.Airport || _type == FacilityType.LandingGround || _type == FacilityType.Heliport; }
        }

        #endregion

        public override long SetObjectId(long value = -1, bool returnIfAlreadyHasValue = false)
        {
            // Forwards both arguments unchanged to OriginalSetObjectId and returns its result.
            return base.OriginalSetObjectId(value, returnIfAlreadyHasValue);
        }

        protected override void RaisePropertyChangedEvent(string propertyName)
        {
            // Marking "Map" first means it is already set when property-changed handlers run.
            Utils.SetCheck("Map");
            base.RaisePropertyChangedEvent(propertyName);
        }

        protected override void RaiseChangedEvent()
        {
            // Same ordering as RaisePropertyChangedEvent: the "Map" mark is set before the general
            // change event is raised.
            Utils.SetCheck("Map");
            base.RaiseChangedEvent();
        }

        /// <summary>
        /// Copies the inherited data plus _code, _name and _lastUpdate only. Type, names, flags,
        /// signal code, corridor number and points ID are left as they are, so use the copy
        /// constructor when all fields must be taken. Returns this so calls can be chained.
        /// </summary>
        public MapPoint Assign(MapPoint source)
        {
            base.Assign(source);

            _code = source._code;
            _name = source._name;
            _lastUpdate = source._lastUpdate;

            return this;
        }

        /// <summary>
        /// Возвращает строку, которая представляет текущий объект.
        /// </summary>
        /// <returns>
        /// Строка, которая представляет текущий объект.
        /// </returns>
        public override string ToString()
        {
            // Uses the code when the user setting asks for it or the name is null or empty,
            // otherwise uses the name. Example: name "" and code "ABC" gives "ABC". Only a code
            // equal to string.Empty falls back to base.ToString().
            return Utils.Settings.UserSettings.ToStringMapPointByCode || string.IsNullOrEmpty(_name)
                ? _code == string.Empty
                      ? base.ToString()
                      : _code
                : _name;
        }

        /// <summary>
        /// Сравнивает текущий экземпляр с другим объектом того же типа и возвращает целое число, которое показывает, расположен ли текущий экземпляр перед, после или в той же позиции, что и другой объект, в порядке сортировки.
        /// </summary>
        /// <returns>
        /// Значение, показывающее относительный порядок сравниваемых объектов.Возвращаемое значениеИнтерпретацияМеньше нуля
        /// Экземпляр предшествует объекту, заданному в параметре <paramref name="obj" />.Нуль
        /// Экземпляр находится в ту же позицию в порядке сортировки, что и объект, заданный в параметре <paramref name="obj" />.Больше нуля
        /// Экземпляр находится после объекта, заданного в параметре <paramref name="obj" />.
        /// </returns>
        /// <param name="obj">Объект для сравнения.</param>
        public override int CompareTo(object obj)
        {
            // Anything that is not a MapPoint, including null, gets 0, the same sort position.
            var mp = obj as MapPoint;
            // String.Compare(string, string) is case-sensitive and uses the current culture. A
            // null code sorts before any non-null code.
            return ReferenceEquals(null, mp) ? 0 : String.Compare(_code, mp._code);
        }

        public virtual string GetHint2()
        {
            var s = string.Empty;
            // A latitude of exactly 0 skips formatting, so the hint then holds empty parentheses,
            // for example "<base hint> () - <type text>".
            if (Latitude != 0)
                s = CoordinateFormat.Telegram15sp.ToString(this).ToLower();
            return string.Format("{0} ({1}) - {2}", GetBaseHint(false), s, Type.GetEnumAttachment2());
        }

        public override bool ListDetermineOrder
        {
            // Always true for MapPoint and for any subclass that does not override it.
            get { return true; }
        }

        public override List<string> GetProperties()
        {
            // Extends the list from the base class, so the base entries come first and these names
            // follow in the order added.
            var props = base.GetProperties();

            props.Add("Elevation");

            props.Add("Names");
            props.Add("Type");

            props.Add("IsTransferPoint");
            props.Add("IsMvl");

            // Outside IsGC mode the returned list contains only Elevation, Names, Type,
            // IsTransferPoint and IsMvl beyond the base entries. The other eight flags and
            // CorridorNumber appear only in that mode.
            if (RunSettings.Settings.IsGC)
            {
                props.Add("IsACP");
                props.Add("IsInOut");
                props.Add("IsInOutCIS");
                props.Add("IsGateWay");
                props.Add("IsTransferPoint_ACP");
                props.Add("IsInARZ");
                props.Add("IsOutARZ");
                props.Add("IsInRA");
                props.Add("IsInAirway");
                props.Add("CorridorNumber");
            }

            return props;
        }

        /// <summary>
        /// Rules are checked one after another, and each failure returns at once through
        /// SetIsValidate, so only the first broken rule is reported. The sequence is: base rules,
        /// non-blank code, first letter, trailing space, map code check, elevation range, date
        /// order, view area.
        /// </summary>
        public override ValidateResult ExecuteValidate(bool raisePropertyChangedEvent)
        {
            var result = base.ExecuteValidate(raisePropertyChangedEvent);
            if (!result.Ok)
                return SetIsValidate(result, raisePropertyChangedEvent);

            // This check also guarantees that _code has at least one character, which the _code[0]
            // access below relies on.
            if (string.IsNullOrWhiteSpace(_code))
                return
                    SetIsValidate(new ValidateResult(false, "Код должен быть определен"), raisePropertyChangedEvent);

            // The first character must be a letter unless the type is GeoPoint, LandingGround,
            // Obstacle or Heliport. Example: code "1AB" fails for an Airport but passes for a
            // GeoPoint. A leading space fails in the same way for the non-exempt types.
            if (!(char.IsLetter(_code[0]) || (_type == FacilityType.GeoPoint || _type == FacilityType.LandingGround ||
                                              _type == FacilityType.Obstacle || _type == FacilityType.Heliport)))
                return
                    SetIsValidate(
                        new ValidateResult(false, "Код должен начинаться с буквы"),
                        raisePropertyChangedEvent);

            // Only a trailing ordinary space is rejected. For example, "ABC " fails while "ABC"
            // passes.
            if (_code.EndsWith(" "))
                return
                    SetIsValidate(
                        new ValidateResult(false, "Код не должен оканчиваться пробелами"), raisePropertyChangedEvent);

            // The map check runs only when a current map exists. CheckNewCode can replace result
            // through the ref parameter, and a not-Ok result is returned at once.
            if (!ReferenceEquals(null, Map.Current))
            {
                Map.Current.CheckNewCode(_code, this, ref result);
                if (!result.Ok)
                    return SetIsValidate(result, raisePropertyChangedEvent);
            }


            // Both limits are inclusive: -100 and 9000 pass, while -101 and 9001 fail.
            if (_elevation < -100 || _elevation > 9000)
                return
                    SetIsValidate(
                        new ValidateResult(false,
                                           "Превышение не может быть очень большим и очень маленьким"),
                        raisePropertyChangedEvent);

            // DateTime.MinValue counts as "not set", so the order is checked only when both dates
            // are set. Equal begin and end dates pass.
            if (_endDate != DateTime.MinValue && _beginDate != DateTime.MinValue && _beginDate > _endDate)
                return
                    SetIsValidate(
                        new ValidateResult(false,
                                           "Дата окончания действия объекта не может быть раньше даты начала"),
                        raisePropertyChangedEvent);

            // The view-area rule is skipped in IsGC mode. It is also skipped when there is no map,
            // no view area, no border, or a border with three or fewer entries. Otherwise the
            // point must be inside or near the border.
            if (!ReferenceEquals(null, Map.Current) && !RunSettings.Settings.IsGC
                && !ReferenceEquals(null, Map.Current.ViewArea)
                && !ReferenceEquals(null, Map.Current.ViewArea.Border) && Map.Current.ViewArea.Border.Count > 3
                && !Map.Current.ViewArea.HasInsideOrNearBorder(this))
                return SetIsValidate(new ValidateResult(false, "Координаты выходят за границы видимой области"),
                                     raisePropertyChangedEvent);

            // Reached only when every rule above has passed.
            return SetIsValidate(new ValidateResult(true), raisePropertyChangedEvent);
        }

        /// <summary>
        /// Compares the base data, the type, the signal code, corridor number and ten of the flags;
        /// _isMvl, _pointsId and the names are not part of equality. Any exception thrown during
        /// the comparison makes the result false.
        /// </summary>
        public bool Equals(MapPoint other)
        {
            try
            {
                if (ReferenceEquals(null, other))
                    return false;
                if (ReferenceEquals(this, other))
                    return true;
                // The static object.Equals handles null strings: two null signal codes are equal,
                // and a null and a non-null code are not.
                return base.Equals(other) && Equals(other._type, _type) && Equals(other._signalCode, _signalCode) &&
                       other._isACP.Equals(_isACP) && other._isInOut.Equals(_isInOut) &&
                       other._isInOutCIS.Equals(_isInOutCIS) && other._isGateWay.Equals(_isGateWay) &&
                       other._isTransferPoint.Equals(_isTransferPoint) && other._isTransferPoint_ACP.Equals(
                                                                              _isTransferPoint_ACP) &&
                       other._isInARZ.Equals(_isInARZ) && other._isOutARZ.Equals(_isOutARZ) &&
                       other._isInRA.Equals(_isInRA) && other._isInAirway.Equals(_isInAirway) &&
                       Equals(other._corridorNumber, _corridorNumber);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Any argument that is not a MapPoint becomes null through the as cast, so the typed
            // Equals returns false.
            return Equals(obj as MapPoint);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Names is left out as in Equals, so equal points get equal hash codes. A point
                // used as a dictionary key must not have its fields changed.
                var result = base.GetHashCode();
                // Mixes in exactly the fields that the typed Equals compares after the base hash.
                // Multiplying by 397 and XOR-ing spreads the bits, and unchecked lets the
                // multiplication wrap instead of throwing on overflow.
                result = (result*397) ^ _type.GetHashCode();
                result = (result*397) ^ (_signalCode != null ? _signalCode.GetHashCode() : 0);
                result = (result*397) ^ _isACP.GetHashCode();
                result = (result*397) ^ _isInOut.GetHashCode();
                result = (result*397) ^ _isInOutCIS.GetHashCode();
                result = (result*397) ^ _isGateWay.GetHashCode();
                result = (result*397) ^ _isTransferPoint.GetHashCode();
                result = (result*397) ^ _isTransferPoint_ACP.GetHashCode();
                result = (result*397) ^ _isInARZ.GetHashCode();
                result = (result*397) ^ _isOutARZ.GetHashCode();
                result = (result*397) ^ _isInRA.GetHashCode();
                result = (result*397) ^ _isInAirway.GetHashCode();
                result = (result*397) ^ (_corridorNumber != null ? _corridorNumber.GetHashCode() : 0);
                return result;
            }
        }

        public static bool operator ==(MapPoint left, MapPoint right)
        {
            // The static object.Equals returns true when both sides are null and false when only
            // one is. Otherwise it calls the overridden Equals(object), so both operators follow
            // the same rules as Equals.
            return Equals(left, right);
        }

        public static bool operator !=(MapPoint left, MapPoint right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Метод определяет, является ли точка официальной или служебной
        /// </summary>
        /// <returns></returns>
        public bool IsOfficial()
        {
            // False for GeoPoint, LandingGround and Coordinate types, and for one specific literal
            // code, matched exactly and case-sensitively. Everything else counts as official.
            return _type != FacilityType.GeoPoint && _code != "ЗЗЗЗ" && _type != FacilityType.LandingGround &&
                   _type != FacilityType.Coordinate;
        }

        public virtual MapPoint FindEqual(List<MapPoint> list)
        {
            // Returns the first point in the list with the same Type and the same code ignoring
            // case, or null when none matches.
            return list.Find(
                mp => mp.Type == Type && string.Compare(mp.Code, Code, true) == 0);
        }

        public virtual CompareResults<MapPoint> GetCompareResults(MapPoint another)
        {
            var thisProject = this;
            var anotherProject = another;
            // Type is set first from the typed Equals chosen by this point's runtime class. The
            // differences gathered below then determine its final value at the end of the method.
            var results = new CompareResults<MapPoint>(thisProject, anotherProject);
            if (thisProject is Airport)
                results.Type = ((Airport) thisProject).Equals((Airport) anotherProject)
                                   ? CompareResultsType.ExistInBothListAndEquals
                                   : CompareResultsType.ExistInBothListButNotEquals;
            else if (thisProject is Obstacle)
                results.Type = ((Obstacle) thisProject).Equals((Obstacle) anotherProject)
                                   ? CompareResultsType.ExistInBothListAndEquals
                                   : CompareResultsType.ExistInBothListButNotEquals;
            else if (thisProject is NavigationPoint)
                results.Type = ((NavigationPoint) thisProject).Equals((NavigationPoint) anotherProject)
                                   ? CompareResultsType.ExistInBothListAndEquals
                                   : CompareResultsType.ExistInBothListButNotEquals;
            else
                results.Type = thisProject.Equals(anotherProject) ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals;

            Airport thisAirport;
            Airport anotherAirport;
            // Airport-only fields are compared only when both sides are Airports. Each mismatch
            // adds a CRDiff holding the field name, this point's value and the other point's
            // value.
            if (thisProject is Airport && anotherProject is Airport)
            {
                thisAirport = thisProject as Airport;
                anotherAirport = anotherProject as Airport;

                if (thisAirport.AirportOwnerType != anotherAirport.AirportOwnerType)
                    results.Differences.Add(new CRDiff("AirportOwnerType", thisAirport.AirportOwnerType,
                                                       anotherAirport.AirportOwnerType));


                if (thisAirport.AirportType != anotherAirport.AirportType)
                    results.Differences.Add(new CRDiff("AirportType", thisAirport.AirportType,
                                                       anotherAirport.AirportType));


                if (thisAirport.AirportUsageType != anotherAirport.AirportUsageType)
                    results.Differences.Add(new CRDiff("AirportUsageType", thisAirport.AirportUsageType,
                                                       anotherAirport.AirportUsageType));


                if (thisAirport.AprtHistId != anotherAirport.AprtHistId)
                    results.Differences.Add(new CRDiff("AprtHistId", thisAirport.AprtHistId, anotherAirport.AprtHistId));

                if (thisAirport.CallLetter != anotherAirport.CallLetter)
                    results.Differences.Add(new CRDiff("CallLetter", thisAirport.CallLetter, anotherAirport.CallLetter));

                if (thisAirport.Frequencies != anotherAirport.Frequencies)
                    results.Differences.Add(new CRDiff("Frequencies", thisAirport.Frequencies,
                                                       anotherAirport.Frequencies));

                // WorkingTimeRange is compared only when both sides have one. If either is null,
                // no difference is recorded for it.
                if (!ReferenceEquals(null, thisAirport.WorkingTimeRange) &&
                    !ReferenceEquals(null, anotherAirport.WorkingTimeRange))
                    if (thisAirport.WorkingTimeRange != anotherAirport.WorkingTimeRange)
                        results.Differences.Add(new CRDiff("WorkingTimeRange", thisAirport.WorkingTimeRange,
                                                           anotherAirport.WorkingTimeRange));
            }

            Obstacle thisObstacle;
            Obstacle anotherObstacle;
            // For two obstacles, only Height is compared beyond the common fields.
            if (thisProject is Obstacle && anotherProject is Obstacle)
            {
                thisObstacle = thisProject as Obstacle;
                anotherObstacle = anotherProject as Obstacle;

                if (thisObstacle.Height != anotherObstacle.Height)
                    results.Differences.Add(new CRDiff("Height", thisObstacle.Height, anotherObstacle.Height));
            }

            NavigationPoint thisNavPoint;
            NavigationPoint anotherNavPoint;
            // For two navigation points, only Frequencies is compared beyond the common fields.
            if (thisProject is NavigationPoint && anotherProject is NavigationPoint)
            {
                thisNavPoint = thisProject as NavigationPoint;
                anotherNavPoint = anotherProject as NavigationPoint;

                if (thisNavPoint.Frequencies != anotherNavPoint.Frequencies)
                    results.Differences.Add(new CRDiff("Frequencies", thisNavPoint.Frequencies,
                                                       anotherNavPoint.Frequencies));
            }

            // The common fields follow in a fixed sequence, so the Differences list always lists
            // type-specific entries first and then these in this order.
            if (thisProject.CorridorNumber != anotherProject.CorridorNumber)
                results.Differences.Add(new CRDiff("CorridorNumber", thisProject.CorridorNumber,
                                                   anotherProject.CorridorNumber));

            if (thisProject.IsACP != anotherProject.IsACP)
                results.Differences.Add(new CRDiff("IsACP", thisProject.IsACP, anotherProject.IsACP));

            if (thisProject.IsGateWay != anotherProject.IsGateWay)
                results.Differences.Add(new CRDiff("IsGateWay", thisProject.IsGateWay, anotherProject.IsGateWay));

            if (thisProject.IsInAirway != anotherProject.IsInAirway)
                results.Differences.Add(new CRDiff("IsInAirway", thisProject.IsInAirway, anotherProject.IsInAirway));

            if (thisProject.IsInARZ != anotherProject.IsInARZ)
                results.Differences.Add(new CRDiff("IsInARZ", thisProject.IsInARZ, anotherProject.IsInARZ));

            if (thisProject.IsInOut != anotherProject.IsInOut)
                results.Differences.Add(new CRDiff("IsInOut", thisProject.IsInOut, anotherProject.IsInOut));

            if (thisProject.IsInOutCIS != anotherProject.IsInOutCIS)
                results.Differences.Add(new CRDiff("IsInOutCIS", thisProject.IsInOutCIS, anotherProject.IsInOutCIS));

            if (thisProject.IsInRA != anotherProject.IsInRA)
                results.Differences.Add(new CRDiff("IsInRA", thisProject.IsInRA, anotherProject.IsInRA));

            if (thisProject.IsMvl != anotherProject.IsMvl)
                results.Differences.Add(new CRDiff("IsMvl", thisProject.IsMvl, anotherProject.IsMvl));

            if (thisProject.IsOutARZ != anotherProject.IsOutARZ)
                results.Differences.Add(new CRDiff("IsOutARZ", thisProject.IsOutARZ, anotherProject.IsOutARZ));

            if (thisProject.IsTransferPoint != anotherProject.IsTransferPoint)
                results.Differences.Add(new CRDiff("IsTransferPoint", thisProject.IsTransferPoint,
                                                   anotherProject.IsTransferPoint));

            if (thisProject.IsTransferPoint_ACP != anotherProject.IsTransferPoint_ACP)
                results.Differences.Add(new CRDiff("IsTransferPoint_ACP", thisProject.IsTransferPoint_ACP,
                                                   anotherProject.IsTransferPoint_ACP));

            if (thisProject.PointsId != anotherProject.PointsId)
                results.Differences.Add(new CRDiff("PointsId", thisProject.PointsId, anotherProject.PointsId));

            if (thisProject.SignalCode != anotherProject.SignalCode)
                results.Differences.Add(new CRDiff("SignalCode", thisProject.SignalCode, anotherProject.SignalCode));

            if (thisProject.Type != anotherProject.Type)
                results.Differences.Add(new CRDiff("Type", thisProject.Type, anotherProject.Type));

            if (thisProject.Elevation != anotherProject.Elevation)
                results.Differences.Add(new CRDiff("Elevation", thisProject.Elevation, anotherProject.Elevation));

            // Coordinates are compared with plain !=, so any difference at all, however small, is
            // recorded.
            if (thisProject.Latitude != anotherProject.Latitude)
                results.Differences.Add(new CRDiff("Latitude", thisProject.Latitude, anotherProject.Latitude));

            if (thisProject.Longitude != anotherProject.Longitude)
                results.Differences.Add(new CRDiff("Longitude", thisProject.Longitude, anotherProject.Longitude));

            if (thisProject.MagneticDeclination != anotherProject.MagneticDeclination)
                results.Differences.Add(new CRDiff("MagneticDeclination", thisProject.MagneticDeclination,
                                                   anotherProject.MagneticDeclination));

            if (thisProject.BeginDate != anotherProject.BeginDate)
                results.Differences.Add(new CRDiff("BeginDate", thisProject.BeginDate, anotherProject.BeginDate));

            if (thisProject.Code != anotherProject.Code)
                results.Differences.Add(new CRDiff("Code", thisProject.Code, anotherProject.Code));

            if (thisProject.CodeLat != anotherProject.CodeLat)
                results.Differences.Add(new CRDiff("CodeLat", thisProject.CodeLat, anotherProject.CodeLat));

            if (thisProject.EndDate != anotherProject.EndDate)
                results.Differences.Add(new CRDiff("EndDate", thisProject.EndDate, anotherProject.EndDate));

            if (thisProject.Id != anotherProject.Id)
                results.Differences.Add(new CRDiff("Id", thisProject.Id, anotherProject.Id));

            if (thisProject.Name != anotherProject.Name)
                results.Differences.Add(new CRDiff("Name", thisProject.Name, anotherProject.Name));

            // The final Type depends only on whether any difference was recorded. A point that
            // differs only in Names is therefore reported as ExistInBothListAndEquals, because
            // Names is never compared here.
            results.Type = results.Differences.Count == 0 ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals;
            // Called after all differences are collected, with this point passed along with the
            // results.
            CompareHandler.SetDisplayNamesInDifferences(results, thisProject);

            return results;
        }
    }
}

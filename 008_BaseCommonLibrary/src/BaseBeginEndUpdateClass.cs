using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Threading;
using System.Xml.Serialization;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Базовый класс, реализующий работу с событиями изменения свойств и объекта целиком, а так же группированием изменений 
    /// </summary>

    [Serializable]
    public abstract class BaseBeginEndUpdateClass : IBeginEndUpdate, INotifyPropertyChanged, INotifyChanged, ICloneable, ISerializable, IValidate,IValidateProperty,UniqueObject
    {
        #region PROPERTY ObjectId (long)

        private long _objectId;

        /// <summary>
        /// Уникальный идентификатор объекта (любое целое число, положительное, отрицательное или ноль), -1 если идентификатор не был установлен
        /// </summary>
        public long ObjectId
        {
            get { return _objectId; }
            set
            {
                SetObjectId(value);
            }
        }

        /// <summary>
        /// Получить Id объекта. Если будет вызван без установленного id, то будет получен новый id
        /// </summary>
        public long GetObjectId()
        {
            return SetObjectId(-1, true);
        }

        /// <summary>
        /// Assigns an id under the shared lock. With value -1 the next counter value is taken and
        /// the counter advances. Any other value is stored as given; if it is not below the
        /// counter, the counter moves past it so later automatic ids do not repeat it. Example:
        /// with the counter at 5, SetObjectId(10) gives id 10 and counter 11, while SetObjectId(3)
        /// gives id 3 and leaves the counter at 5. Because -1 means "take the next one", an
        /// explicit id of -1 cannot be stored through this method.
        /// </summary>
        public virtual long SetObjectId(long value = -1, bool returnIfAlreadyHasValue = false)
        {
            // With returnIfAlreadyHasValue, an id other than zero is returned as it is, without
            // taking the lock or advancing the counter.
            if (returnIfAlreadyHasValue && _objectId != 0) return _objectId;
            
            bool lockTaken = false;

            try
            {
                // The lockTaken flag makes sure Monitor.Exit runs only when Enter really acquired
                // the lock, even if Enter itself is interrupted.
                Monitor.Enter(_lockCurrentNewObjectIdObject,ref lockTaken);
                
                if(value == -1)
                {
                    _objectId = _currentNewObjectId;
                    _currentNewObjectId++;
                }
                else
                {
                    _objectId = value;
                    
                    if (value >= _currentNewObjectId)
                        _currentNewObjectId = value + 1;
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_lockCurrentNewObjectIdObject);
            }

            return _objectId;
        }


        /// <summary>
        /// Следующий выдаваемый идентификатор объекта
        /// </summary>

        public static long _currentNewObjectId = 1;

        /// <summary>
        /// Объект для бокировки _currentNewObjectId при работе в многопоточном режиме
        /// </summary>

        public static Object _lockCurrentNewObjectIdObject = new object();

        /// <summary>
        /// Установить следующий выдаваемый идентификатор объекта
        /// </summary>

        public static void ResetNewObjectId(long value = 1)
        {
            // The counter must stay at 1 or above; smaller values are rejected with an exception.
            if (value < 1)
                throw new ArgumentOutOfRangeException("value", "значение должно быть >= 1");

            _currentNewObjectId = value;
        }

        /// <summary>
        /// Получить элементы с одинаковыми ид элементов из коллекции
        /// </summary>
        public static Dictionary<long, List<T>> GetObjectsWithEqualsObjectId<T>(IEnumerable<T> objects) where T : BaseBeginEndUpdateClass
        {
            // The first pass groups every object by its id. The second pass keeps only the groups
            // holding more than one object. An empty input gives an empty dictionary. Example:
            // objects a, b and c with ids 1, 2 and 1 give {1: [a, c]}.
            var dictionaryObjectsMore1ObjectId = new Dictionary<long, List<T>>();

            foreach (T o in objects)
            {
                var id = o._objectId;
                if (dictionaryObjectsMore1ObjectId.ContainsKey(id))
                    dictionaryObjectsMore1ObjectId[id].Add(o);
                else
                    dictionaryObjectsMore1ObjectId.Add(id, new List<T> {o});
            }

            var dictionaryObjections = new Dictionary<long, List<T>>();

            foreach (long key in dictionaryObjectsMore1ObjectId.Keys)
                if (dictionaryObjectsMore1ObjectId[key].Count > 1) dictionaryObjections.Add(key, dictionaryObjectsMore1ObjectId[key]);

            dictionaryObjectsMore1ObjectId.Clear();
            return dictionaryObjections;
        }

        #endregion

        #region Для поддержки сериализации через стандартный XmlSerializer

        /// <summary>
        /// Метод вызывается в БЛ перед вызовом сериализации XmlSerializer
        /// </summary>
        public virtual void PrepareToXmlSerialization()
        {
        }

        /// <summary>
        /// Метод вызывается в БЛ после сериализации XmlSerializer
        /// </summary>
        public virtual void RestoreAfterXmlSerialization()
        {
        }

        /// <summary>
        /// Метод вызывается в БЛ после десериализации XmlSerializer
        /// </summary>
        public virtual void RestoreAfterXmlDeserialization(object map)
        {
        }
        #endregion

        #region PropertyChange

        /// <summary>
        /// Пораждается при изменении свойства объекта
        /// </summary>

        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Генерирует событие объекта, если не InUpdate, если InUpdate, добавляет имя свойств в список свойств
        /// </summary>
        /// <param name="propertyName">Имя свойста</param>
        protected virtual void RaisePropertyChangedEvent(string propertyName)
        {
            // With events disabled nothing is recorded: the name is not stored and IsChanged is
            // not set, so EndUpdate will not report this change either.
            if (!_allowRaiseEvents)
                return;

            // Inside BeginUpdate/EndUpdate each name is kept once, with duplicates skipped. The
            // names are replayed by EndUpdate instead of raising the event now.
            if (_inUpdateMode)
            {
                if (!_changedProperties.Contains(propertyName))
                    _changedProperties.Add(propertyName);

                _isChanged = true;
            }
            else
            {
                if (!ReferenceEquals(null, PropertyChanged))
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Changed

        /// <summary>
        /// Происходит при изменениях объекта можно применять для отображения на экране, либо для расширения функциональности
        /// </summary>

        [field: NonSerialized()]
        public event EventHandler Changed;

        /// <summary>
        /// Происходит после Changed
        /// </summary>
        [field: NonSerialized()]
        public event EventHandler AfterChanged;

        /// <summary>
        /// Инициация события, если не InUpdate, и _allowRaiseEvents, если InUpdate то устанавливается _isChanged
        /// </summary>
        protected virtual void RaiseChangedEvent()
        {
            if (!_allowRaiseEvents)
                return;

            // During an update, only the flag is set; Changed and AfterChanged are raised once by
            // EndUpdate.
            if (_inUpdateMode)
                _isChanged = true;
            else
            {
                if (!ReferenceEquals(null, Changed)) Changed(this, EventArgs.Empty);
                if (!ReferenceEquals(null, AfterChanged)) AfterChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region BeginUpdate/EndUpdate

        private bool _inUpdateMode;
        private bool _isChanged;
        private bool _allowProcessInnerChangedEvents;
        private bool _allowRaiseEvents;
        private object _tag;

        /// <summary>
        /// В процессе обновления
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool InUpdateMode
        {
            get { return _inUpdateMode; }
        }

       
        /// <summary>
        /// Изменен
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        /// <summary>
        /// Результат проверки правильности объекта
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public ValidateResult IsValidate
        {
            get { return _isValidate; }
        }

        /// <summary>
        /// Список имен измененных свойств
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public System.Collections.ObjectModel.ReadOnlyCollection<string> ChangedProperties
        {
            get { return _changedProperties.AsReadOnly(); }
        }

        private readonly List<string> _changedProperties = new List<string>();

        /// <summary>
        /// Если true, то возбуждать событие PropertyChanged по окончании операции BeginUpdate/EndUpdate
        /// </summary>
        [CompareIgnore]
        [Browsable(false)]
        [XmlIgnore]
        public bool RaisePropertyChangedEventsInEndUpdate
        {
            get { return _raisePropertyChangedEventsInEndUpdate; }
            set
            {
                // The event is raised only on a real change of value; the same holds for the two
                // setters below.
                if (_raisePropertyChangedEventsInEndUpdate != value)
                {
                    _raisePropertyChangedEventsInEndUpdate = value;
                    RaisePropertyChangedEvent("RaisePropertyChangedEventsInEndUpdate");
                }
            }
        }

        /// <summary>
        /// Обработать внутренние события внутренних объектов, containers
        /// </summary>
        [CompareIgnore]
        [Browsable(false)]
        [XmlIgnore]
        public bool AllowProcessInnerChangedEvents
        {
            get { return _allowProcessInnerChangedEvents; }
            set
            {
                if (_allowProcessInnerChangedEvents != value)
                {
                    _allowProcessInnerChangedEvents = value;
                    RaisePropertyChangedEvent("AllowProcessInnerChangedEvents");
                }
            }
        }

        /// <summary>
        /// Разрешает возбуждать события Changed/PropertyChanged
        /// </summary>
        [CompareIgnore]
        [Browsable(false)]
        [XmlIgnore]
        public bool AllowRaiseEvents
        {
            get { return _allowRaiseEvents; }
            set
            {
                if (_allowRaiseEvents != value)
                {
                    _allowRaiseEvents = value;
                    RaisePropertyChangedEvent("AllowRaiseEvents");
                }
            }
        }

        /// <summary>
        /// Свойство присутсвующее во всех классах - для свободного использования
        /// </summary>
        [CompareIgnore]
        [Browsable(false)]
        [XmlIgnore]
        public object Tag
        {
            get{return _tag;}
            set
            {
                if(_tag!=value)
                {
                    _tag = value;
                }
            }
        }

        /// <summary>
        /// Если true, то возбуждать событие PropertyChanged по окончании операции BeginUpdate/EndUpdate
        /// </summary>
        public void SetRaisePropertyChangedEventsInEndUpdate(bool raisePropertyChangedEventsInEndUpdate, bool raisePropertyChangedEvent= false)
        {
            // Unlike the property setter, this stores the value without comparing it and raises
            // PropertyChanged only when asked; the same applies to the Set methods below.
            _raisePropertyChangedEventsInEndUpdate = raisePropertyChangedEventsInEndUpdate;

            if (raisePropertyChangedEvent)
                RaisePropertyChangedEvent("RaisePropertyChangedEventsInEndUpdate"); 
        }

        /// <summary>
        /// Обработать внутренние события внутренних объектов, containers
        /// </summary>
        public void SetAllowProcessInnerChangedEvents(bool allowProcessInnerChangedEvents,bool raisePropertyChangedEvent= false)
        {
            _allowProcessInnerChangedEvents = allowProcessInnerChangedEvents;

            if (raisePropertyChangedEvent)
                RaisePropertyChangedEvent("AllowProcessInnerChangedEvents");
        }

        /// <summary>
        /// Разрешает возбуждать события Changed/PropertyChanged
        /// </summary>
        public void SetAllowRaiseEvents(bool allowRaiseEvents, bool raisePropertyChangedEvent= false)
        {
            _allowRaiseEvents = allowRaiseEvents;

            if (raisePropertyChangedEvent)
                RaisePropertyChangedEvent("AllowRaiseEvents");
        }

        /// <summary>
        /// Свойство присутсвующее во всех классах - для свободного использования
        /// </summary>
        public void SetTag(object tag, bool raisePropertyChangedEvent = false)
        {
            _tag = tag;

            if (raisePropertyChangedEvent)
                RaisePropertyChangedEvent("Tag");
        }

        /// <summary>
        /// Признак правильности объекта
        /// </summary>
        public ValidateResult SetIsValidate(ValidateResult isValidate, bool raisePropertyChangedEvent = false)
        {
            _isValidate = isValidate;
            if (raisePropertyChangedEvent)
                RaisePropertyChangedEvent("IsValidate");
            return isValidate;
        }

        /// <summary>
        /// Начало обновления - сброс флагов событий, отключение функций контроля
        /// </summary>
        public virtual void BeginUpdate()
        {
            // A nested BeginUpdate only writes a message to the console. The flags and names
            // collected by the outer update are kept, and the first EndUpdate ends the whole
            // update.
            if (_inUpdateMode)
            {
                Console.WriteLine("\r\n\r\n\r\n" + "Ошибка: повторный вызов BeginUpdate до завершения предыдущей операции обновления (вызова EndUpdate)\r\n" + "Объект: " + ToString() + "\r\n" +"Тип объекта: " + GetType() + "\r\n\r\n");
            }
            else
            {
                _isChanged = false;
                _changedProperties.Clear();
                _inUpdateMode = true;
            }
        }

        /// <summary>
        /// Окончание обновления - генерация событий при экземпляр класса изменился - сброс флагов в InUpdate, включение функций контроля
        /// </summary>
        public virtual void EndUpdate()
        {
            EndUpdate(null);
        }




        private ValidateResult _isValidate = new ValidateResult(true);

        /// <summary>
        /// Окончание обновления - генерация событий если передан raiseEventsMode=true или имелись изменения, сброс флагов в InUpdate, включение функций контроля
        /// </summary>
        public virtual void EndUpdate(Nullable<bool> raiseEventsMode)
        {
            // A null raiseEventsMode raises events only if something changed during the update.
            // True forces the events and false suppresses them. Events are never raised while
            // _allowRaiseEvents is false.
            bool logicRaiseEvents = _allowRaiseEvents && (raiseEventsMode != null ? raiseEventsMode.Value : _isChanged);

            // The replay of PropertyChanged and the Changed event both happen while still in
            // update mode. This lets OnChanged see _inUpdateMode as true and pass on the collected
            // names.
            if (logicRaiseEvents && _raisePropertyChangedEventsInEndUpdate && !ReferenceEquals(null, PropertyChanged))
                for (int i = 0; i < _changedProperties.Count; i++)
                    PropertyChanged(this, new PropertyChangedEventArgs(_changedProperties[i]));

            if (logicRaiseEvents && !ReferenceEquals(null, Changed))
                Changed(this, EventArgs.Empty);

            // State is reset before AfterChanged, so AfterChanged handlers see the object out of
            // update mode and may start a new update.
            _isChanged = false;
            _changedProperties.Clear();
            _inUpdateMode = false;

            if (logicRaiseEvents && !ReferenceEquals(null, AfterChanged))
                AfterChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Handlers

        private bool _raisePropertyChangedEventsInEndUpdate = true;



        private EventHandler _theOnChangedTarget;
        private EventHandler _theOnAfterChangedTarget;
        private PropertyChangedEventHandler _theOnPropertyChangedTarget;


        /// <summary>
        /// Конструктор по умолчанию - инициация внутренних полей
        /// </summary>
        protected BaseBeginEndUpdateClass()
        {
            // Takes the next free id, then attaches the object's own handlers.
            SetObjectId(-1);
            Initialize();
        }

        /// <summary>
        /// Called both from the constructor and after deserialization, because the events are
        /// NonSerialized and their delegates must be built again. Each call adds the subscriptions
        /// once more.
        /// </summary>
        protected void Initialize()
        {
            // Создать объекты делегаты, который будет передан нашему родительскому EventHandler.
            _theOnChangedTarget = new EventHandler(OnInnerObjectChanged);
            _theOnAfterChangedTarget = new EventHandler(OnInnerObjectAfterChanged);
            _theOnPropertyChangedTarget = new PropertyChangedEventHandler(OnInnerObjectPropertyChanged);
            Changed += OnChanged;
            AfterChanged += OnAfterChanged;
            PropertyChanged += OnPropertyChanged;
        }

        /// <summary>
        /// this() first takes a fresh id, advancing the counter, and then that id is replaced by
        /// the other object's id, so the copy shares the original's ObjectId. The update state and
        /// the list of changed names are copied too, and Tag refers to the same object.
        /// </summary>
        protected BaseBeginEndUpdateClass(BaseBeginEndUpdateClass other)
            : this()
        {
            _objectId = other._objectId;
            _raisePropertyChangedEventsInEndUpdate = other._raisePropertyChangedEventsInEndUpdate;
            _allowProcessInnerChangedEvents = other._allowProcessInnerChangedEvents;
            _allowRaiseEvents = other._allowRaiseEvents;
            _changedProperties.AddRange(other._changedProperties);
            _inUpdateMode = other._inUpdateMode;
            _isChanged = other._isChanged;
            _tag = other._tag;
            _isValidate = new ValidateResult(other._isValidate);
        }

        #endregion

        #region Serialization
        /// <summary>
        /// Only the object id is read back here. The other fields keep their initial values, which
        /// means events stay disabled until allowed, and handlers are attached in
        /// OnDeserializedMethod.
        /// </summary>
        protected BaseBeginEndUpdateClass(SerializationInfo info, StreamingContext context)
        {
            DeserializeData(this, info);
        }

        protected static void DeserializeData(BaseBeginEndUpdateClass o, SerializationInfo info)
        {
            try
            {
                // A stored id of zero, or a missing or unreadable entry, falls through to taking a
                // fresh id.
                long objectId = info.GetInt64("objectId");
                if (objectId != 0)
                {
                    o.SetObjectId(objectId);
                    return;
                }
            }
            catch
            {
            }

            o.SetObjectId();
        }

        protected static void SerializeData(BaseBeginEndUpdateClass o, SerializationInfo info)
        {
            // Only the id is written; derived classes have to add their own data by overriding
            // GetObjectData.
            info.AddValue("objectId", o._objectId, typeof(Int64));
        }

        // Реализация ISerializable
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info,
            StreamingContext context)
        {
            SerializeData(this, info);
        }

        /// <summary>
        /// Runs after the whole object graph is deserialized and restores the event subscriptions
        /// that were not serialized.
        /// </summary>
        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
            Initialize();
        }

        #endregion

        #region Methos

        /// <summary>
        /// Метод вызывается при событии Changed самого объекта, 
        /// здесь можно реализовать дополнительное действие (например принудительное перенаправление этого события как события объекта - НЕ EventHandler.OnXXX!!!)
        /// </summary>
        protected virtual void OnChanged(object sender, EventArgs e)
        {
            // The object's own handlers do work only while AllowProcessInnerChangedEvents is true.
            // When Changed comes from EndUpdate, the collected property names are passed on as one
            // batch.
            if (!_allowProcessInnerChangedEvents)
                return;

            if (_inUpdateMode)
                UpdateOnPropertyChanged(_changedProperties);
            else
                UpdateOnChanged();
        }

        /// <summary>
        /// Метод вызывается при событии AfterChanged самого объекта, 
        /// здесь можно реализовать дополнительное действие (например принудительное перенаправление этого события как события объекта - НЕ EventHandler.OnXXX!!!)
        /// </summary>
        protected virtual void OnAfterChanged(object sender, EventArgs e)
        {
            if (!_allowProcessInnerChangedEvents)
                return;

            UpdateOnChanged();

        }

        /// <summary>
        /// Метод вызывается при событии PropertyChanged самого объекта, 
        /// здесь можно реализовать дополнительное действие (например принудительное перенаправление этого события как события объекта - НЕ EventHandler.OnXXX!!!)
        /// </summary>
        protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_allowProcessInnerChangedEvents)
                return;

            // During an update, single names are skipped, because they arrive together through
            // OnChanged.
            if (!_inUpdateMode)
                UpdateOnPropertyChanged(new List<string>(new[] {e.PropertyName}));
        }

        /// <summary>
        /// Метод вызывается при перехваченном событии Changed объекта, находящегося внутри объекта, 
        /// здесь можно реализовать дополнительное действие (например принудительное перенаправление этого события как события объекта - НЕ EventHandler.OnXXX!!!)
        /// </summary>
        protected virtual void OnInnerObjectChanged(object sender, EventArgs e)
        {
            if (!_allowProcessInnerChangedEvents)
                return;

            // Inner objects are checked by reflection, so any type with a bool InUpdateMode and a
            // ChangedProperties of this type is handled, not only this base class. An inner object
            // that is in update mode forwards its collected names; otherwise the event counts as a
            // change of the whole object.
            PropertyInfo pi = sender.GetType().GetProperty("InUpdateMode", typeof(bool));
            if (!ReferenceEquals(null, pi) && (bool)pi.GetValue(sender, null))
            {
                PropertyInfo psi = sender.GetType().GetProperty("ChangedProperties", typeof(System.Collections.ObjectModel.ReadOnlyCollection<string>));
                if (!ReferenceEquals(null, psi))
                    UpdateOnInnerObjectPropertyChanged(sender, psi.GetValue(sender, null) as System.Collections.ObjectModel.ReadOnlyCollection<string>);
            }
            else
                UpdateOnInnerObjectChanged(sender);
        }

        /// <summary>
        /// Метод вызывается при перехваченном событии AfterChanged объекта, находящегося внутри объекта, 
        /// здесь можно реализовать дополнительное действие (например принудительное перенаправление этого события как события объекта - НЕ EventHandler.OnXXX!!!)
        /// </summary>
        protected virtual void OnInnerObjectAfterChanged(object sender, EventArgs e)
        {
            if (!_allowProcessInnerChangedEvents)
                return;

            UpdateOnInnerObjectChanged(sender);
        }

        /// <summary>
        /// Метод вызывается при перехваченном событии PropertyChanged объекта, находящегося внутри объекта, 
        /// здесь можно реализовать дополнительное действие (например принудительное перенаправление этого события как события объекта - НЕ EventHandler.OnXXX!!!)
        /// </summary>
        protected virtual void OnInnerObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_allowProcessInnerChangedEvents)
                return;

            PropertyInfo pi = sender.GetType().GetProperty("InUpdateMode", typeof (bool));
            // A PropertyChanged from an inner object that is in update mode is ignored, since its
            // names arrive later with its Changed. A type without InUpdateMode forwards every
            // single change.
            if (ReferenceEquals(null, pi) || !(bool) pi.GetValue(sender, null))
                UpdateOnInnerObjectPropertyChanged(sender, new List<string>(new[] {e.PropertyName}));
        }

        /// <summary>
        /// Метод вызывается при изменении самого объекта, 
        /// здесь можно реализовать дополнительное действие (например принудительное перенаправление этого события как события объекта - НЕ EventHandler.OnXXX!!!)
        /// </summary>
        public virtual void UpdateOnChanged()
        {
        }

        /// <summary>
        /// Метод вызывается при изменении свойств самого объекта, 
        /// здесь можно реализовать дополнительное действие (например принудительное перенаправление этого события как события объекта - НЕ EventHandler.OnXXX!!!)
        /// </summary>
        public virtual void UpdateOnPropertyChanged(IList<string> changedProperties)
        {
        }

        /// <summary>
        /// Метод вызывается при перехваченном событии Changed объекта, находящегося внутри объекта, 
        /// здесь можно реализовать дополнительное действие (например принудительное перенаправление этого события как события объекта - НЕ EventHandler.OnXXX!!!)
        /// </summary>
        public virtual void UpdateOnInnerObjectChanged(object innerObject)
        {
        }
        public virtual void UpdateOnInnerObjectPropertyChanged(object innerObject, IList<string> changedProperties)
        {
        }

        /// <summary>
        /// Процедура подписки на события внутренних объектов: AfterChanged (или Changed) и PropertyChanged
        /// </summary>
        protected virtual void RegisterInnerObject(object innerObject)
        {
            if (ReferenceEquals(null, innerObject))
                return;

            Type objectType = innerObject.GetType();

            EventInfo evChanged = objectType.GetEvent("Changed");
            EventInfo evAfterChanged = objectType.GetEvent("AfterChanged");
            EventInfo evPropertyChanged = objectType.GetEvent("PropertyChanged");

            // AfterChanged is preferred, so only one of the two events is subscribed for each
            // inner object; Changed is used only when there is no AfterChanged of type
            // EventHandler. Registering the same object twice subscribes twice.
            if (!ReferenceEquals(null, evAfterChanged) && evAfterChanged.EventHandlerType == typeof (EventHandler))
                evAfterChanged.AddEventHandler(innerObject, _theOnAfterChangedTarget);
            else if (!ReferenceEquals(null, evChanged) && evChanged.EventHandlerType == typeof (EventHandler))
                evChanged.AddEventHandler(innerObject, _theOnChangedTarget);
            if (!ReferenceEquals(null, evPropertyChanged) && evPropertyChanged.EventHandlerType == typeof (PropertyChangedEventHandler))
                evPropertyChanged.AddEventHandler(innerObject, _theOnPropertyChangedTarget);
        }

        /// <summary>
        /// Процедура отмены подписки на события внутренних объектов: AfterChanged (или Changed) и PropertyChanged
        /// </summary>
        protected virtual void UnregisterInnerObject(object innerObject)
        {
            if (ReferenceEquals(null, innerObject))
                return;

            Type objectType = innerObject.GetType();

            EventInfo evChanged = objectType.GetEvent("Changed");
            EventInfo evAfterChanged = objectType.GetEvent("AfterChanged");
            EventInfo evPropertyChanged = objectType.GetEvent("PropertyChanged");

            // Makes the same choice as RegisterInnerObject so that the same handler is removed.
            if (!ReferenceEquals(null, evAfterChanged) && evAfterChanged.EventHandlerType == typeof(EventHandler))
                evAfterChanged.RemoveEventHandler(innerObject, _theOnAfterChangedTarget);
            else
                if (!ReferenceEquals(null, evChanged) && evChanged.EventHandlerType == typeof(EventHandler))
                    evChanged.RemoveEventHandler(innerObject, _theOnChangedTarget);
            if (!ReferenceEquals(null, evPropertyChanged) && evPropertyChanged.EventHandlerType == typeof(PropertyChangedEventHandler))
                evPropertyChanged.RemoveEventHandler(innerObject, _theOnPropertyChangedTarget);
        }

        #endregion

        #region Clone


        private ConstructorInfo ci;

        /// <summary>
        /// Должен возвращать копию объекта, метод может быть переопределен в классах наследниках для поддержки расширенного клонирования, сделать это лучше всего путем вызова конструктора копирования с передачей this аргументом
        /// </summary>
        public virtual object Clone()
        {
            // The copy constructor is looked up once per instance and cached. The lookup uses the
            // exact runtime type, so every derived class needs a public constructor that takes its
            // own type.
            if (ReferenceEquals(null, ci))
            {
                // Найти конструктор копирования (при первом вызове)
                ci = GetType().GetConstructor(new[] {GetType()});
                if (ReferenceEquals(null, ci))
                    throw new NotSupportedException("Для  поддержки клонирования необходимо реализовать конструктор клонирования во всех классах цепочки наследования от BaseBeginEndUpdateClass");
            }

            return ci.Invoke(new object[] {this});
        }

        #endregion

        /// <summary>
        /// Проверить возможность изменения свойства с учетом других свойств, можно переопределить для доп. целей - при этом вызывать базовый для произведения проверки
        /// </summary>
        /// <returns>true - значение свойства можно менять, false - нельзя</returns>
        public virtual ValidateResult ValidateProperty(string propertyName, object newValue)
        {
            return new ValidateResult(true);
        }

        /// <summary>
        /// Проверка на возможность перехода в рабочий режим с учетом других свойств
        /// </summary>
        public virtual ValidateResult Validate()
        {
            return ExecuteValidate(false);
        }

        public virtual ValidateResult ExecuteValidate(bool raisePropertyChangedEvent)
        {
            return SetIsValidate(new ValidateResult(true), raisePropertyChangedEvent);
        }
    }
}

/*
 * Two undoable commands that set one named property on a domain object through reflection and can
 * put the previous value back. Each command must be set up in order: Target, then PropertyName,
 * then PropertyValue (and, for ManuallyPropertyChange, OldPropertyValue). Any other order throws
 * InvalidOperationException. The target is accepted only if its exact runtime type name is in
 * _englishClassNames, and the property only if it is in _englishPropertyNames and the target's
 * type has it. PropertyChange records the old value itself when it performs the change, while
 * ManuallyPropertyChange takes it from the caller. The accessors lock on the command instance, and
 * ToString builds a Russian description from parallel lookup arrays.
 */
using System;
using System.Reflection;

namespace BaseCommonLibrary
{
    #region Команда PropertyChange
    /// <summary>
    /// Изменяет значение свойства объекта.
    /// </summary>
    [Serializable]
    public class PropertyChange : UserCommand
    {
        public PropertyChange() { }
        public PropertyChange(CommandHistory History) : base(History) { }

        /// <summary>
        /// Объект, значение свойства которого будет изменено.
        /// </summary>
        public object Target
        {
            get
            {
                lock (this) { return _target; }
            }
            set
            {
                lock (this)
                {
                    // Null is rejected here, so a set Target is never null, and the later setters
                    // and the Perform and Undo methods rely on that.
                    if (object.ReferenceEquals(value, null))
                        throw new ArgumentNullException("value", "Значение этого свойства не может быть установлено в null.");
                    // Target can be set only once: assigning the same reference again is allowed,
                    // but assigning a different object throws.
                    if (!object.ReferenceEquals(_target, null) && !object.ReferenceEquals(value, _target))
                        throw new InvalidOperationException("Этому свойству можно присвоить значение только один раз.");
                    // The match uses the full runtime type name, so a subclass of a listed class
                    // has a different name and is rejected.
                    if (Array.IndexOf(_englishClassNames, value.GetType().ToString()) >= 0)
                        _target = value;
                    else
                        throw new ArgumentException("Недопустимый класс для команды");
                }
            }
        }
        /// <summary>
        /// Новое значение свойства.
        /// </summary>
        public object PropertyValue
        {
            get
            {
                lock (this) { return _newPropertyValue; }
            }
            set
            {
                lock (this)
                {
                    // A null value is silently ignored, so this command can never set a property
                    // to null and _newPropertyValue stays as it was.
                    if (object.ReferenceEquals(value, null))
                        return;
                    // The index is -1 until PropertyName is set, and the type check below needs
                    // that name.
                    if (_propertyNameIndex == -1)
                        throw new InvalidOperationException("Значение этого свойства должно быть установлено позже, чем значение свойства PropertyName");
                    // Assignability is checked on the boxed runtime type, with no conversion. A
                    // boxed int offered for a double property fails, because
                    // typeof(double).IsAssignableFrom(typeof(int)) is false.
                    if (!_target.GetType().GetProperty(PropertyName).PropertyType.IsAssignableFrom(value.GetType()))
                        throw new ArgumentException("Типы свойства и значения несовместимы по присваиванию.");
                    // Set-once rule, as for Target.
                    if (!object.ReferenceEquals(_newPropertyValue, null) && !object.ReferenceEquals(value, _newPropertyValue))
                        throw new InvalidOperationException("Этому свойству можно присвоить значение только один раз.");
                    _newPropertyValue = value;
                }
            }
        }

        /// <summary>
        /// Имя свойства, значение которого нужно изменить.
        /// </summary>
        public string PropertyName
        {
            get
            {
                lock (this)
                {
                    // Only the index is stored, so the English name comes back from the same table
                    // that the Russian description uses.
                    return _propertyNameIndex == -1 ? null : _englishPropertyNames[_propertyNameIndex];
                }
            }
            set
            {
                lock (this)
                {
                    // The property is checked against the target's type, so Target must already be
                    // set.
                    if (object.ReferenceEquals(_target, null))
                        throw new InvalidOperationException("Значение этого свойства должно быть установлено позже, чем значение свойстыва Target.");
                    // Array.IndexOf compares names exactly. A null or differently cased name gives
                    // -1 and throws.
                    int index = Array.IndexOf(_englishPropertyNames, value);
                    if (index < 0)
                        throw new InvalidOperationException("Эта команда не поддерживает установку данного свойства.");
                    // A name can be in the supported list and still not exist on this particular
                    // target type, such as Radius on a type without it. That case throws
                    // ArgumentException instead.
                    PropertyInfo pi = _target.GetType().GetProperty(value);
                    if (object.ReferenceEquals(pi, null))
                        throw new ArgumentException("Цель команды не поддерживает данное свойство.");
                    // The index, not the string, is kept, so it addresses both
                    // _englishPropertyNames and _russianPropertyNames.
                    _propertyNameIndex = index;
                }
            }
        }

        /// <summary>
        /// Возвращает краткое текстовое описание команды.
        /// </summary>
        public override string ToString()
        {
            // A description set on the base command takes priority over the generated text.
            if (!string.IsNullOrEmpty(_description))
                return _description;
            if (object.ReferenceEquals(_target, null))
                return "Команда изменения свойств объекта";
            // The lookup cannot return -1, because the Target setter accepts only listed types,
            // and _russianClassNames is parallel to _englishClassNames.
            string strClassName = _russianClassNames[Array.IndexOf(_englishClassNames, _target.GetType().ToString())];
            if (_propertyNameIndex == -1)
                return "Изменение " + strClassName + '.';
            // Before Perform, _oldPropertyValue is null and prints as empty. After changing Name
            // on an airport from A to B the result is: Изменение названия аэродрома c "A" на "B".
            return string.Format("Изменение {0} {1} c \"{2}\" на \"{3}\".", _russianPropertyNames[_propertyNameIndex], strClassName, _oldPropertyValue, _newPropertyValue);
        }

        /// <summary>
        /// The current value is read just before it is overwritten, so Undo restores the state as
        /// it was at execution time. If PropertyName was never set, the -1 index throws. If
        /// PropertyValue was never set, null is written.
        /// </summary>
        protected override void PerformCore()
        {
            PropertyInfo pi = _target.GetType().GetProperty(_englishPropertyNames[_propertyNameIndex]);
            _oldPropertyValue = pi.GetValue(_target, null);
            pi.SetValue(_target, _newPropertyValue, null);
        }

        /// <summary>
        /// Writes back the value captured by PerformCore. Before any Perform that value is null.
        /// </summary>
        protected override void UndoCore()
        {
            PropertyInfo pi = _target.GetType().GetProperty(_englishPropertyNames[_propertyNameIndex]);
            pi.SetValue(_target, _oldPropertyValue, null);
        }

        protected object _newPropertyValue, _oldPropertyValue;
        protected object _target;
        protected int _propertyNameIndex = -1;
        /// <summary>
        /// Parallel arrays of 17 entries each; the same index gives an English property name and
        /// its Russian genitive form used in ToString. Note that X maps to "долготы" and Y to
        /// "широты". Both arrays must be edited together, or ToString will mislabel properties or
        /// index past the end.
        /// </summary>
        protected static string[] _englishPropertyNames = new string[] { "Latitude", "Longitude", "X", "Y", "Name", "Code", "Kind", "Close", "Open", "Top", "Bottom", "DiagramLoadLines", "AltitudeMax", "AltitudeMin", "Speed", "Course", "Radius" };
        protected static string[] _russianPropertyNames = new string[] { "широты", "долготы", "долготы", "широты", "названия", "кода", "режима", "времени закрытия", "времени открытия", "верхней границы", "нижней границы", "нормы ПЗ", "верхней границы", "нижней границы", "скорости", "курса", "радиуса" };
        /// <summary>
        /// Parallel arrays of 9 entries, matched by full type name. They decide which objects the
        /// command accepts and the Russian noun shown for each one.
        /// </summary>
        protected static string[] _englishClassNames = new string[] { "ZENDALOR.Coordinate", "ZENDALOR.NamedPoint", "ZENDALOR.Airport", "ZENDALOR.Trace", "ZENDALOR.ClosingInterval", "ZENDALOR.RestrictedZone", "ZENDALOR.ReservedArea", "ZENDALOR.Sector", "ZENDALOR.MeteoZone" };
        protected static string[] _russianClassNames = new string[] { "координаты", "точки", "аэродрома", "трассы", "объекта", "запретной зоны", "зоны ОИВП", "сектора", "метеозоны" };
    }
    #endregion

    #region ManuallyPropertyChange

    /// <summary>
    /// Изменяет значение свойства объекта.
    /// </summary>
    [Serializable]
    public class ManuallyPropertyChange : UserCommand
    {
        /// <summary>
        /// Differs from PropertyChange in that the value to restore on Undo is supplied through
        /// OldPropertyValue instead of being read from the target during Perform.
        /// </summary>
        public ManuallyPropertyChange() { }
        public ManuallyPropertyChange(CommandHistory History) : base(History) { }

        /// <summary>
        /// Объект, значение свойства которого будет изменено.
        /// </summary>
        public object Target
        {
            get
            {
                lock (this) { return _target; }
            }
            set
            {
                lock (this)
                {
                    if (object.ReferenceEquals(value, null))
                        throw new ArgumentNullException("value", "Значение этого свойства не может быть установлено в null.");
                    if (!object.ReferenceEquals(_target, null) && !object.ReferenceEquals(value, _target))
                        throw new InvalidOperationException("Этому свойству можно присвоить значение только один раз.");
                    // Same exact-type-name rule as PropertyChange, checked against this class's
                    // own copy of the class list.
                    if (Array.IndexOf(_englishClassNames, value.GetType().ToString()) >= 0)
                        _target = value;
                    else
                        throw new ArgumentException("Недопустимый класс для команды");
                }
            }
        }
        /// <summary>
        /// Новое значение свойства.
        /// </summary>
        public object PropertyValue
        {
            get
            {
                lock (this) { return _newPropertyValue; }
            }
            set
            {
                lock (this)
                {
                    if (object.ReferenceEquals(value, null))
                        return;
                    if (_propertyNameIndex == -1)
                        throw new InvalidOperationException("Значение этого свойства должно быть установлено позже, чем значение свойства PropertyName");
                    // Same ordering and assignability checks as in PropertyChange.
                    if (!_target.GetType().GetProperty(PropertyName).PropertyType.IsAssignableFrom(value.GetType()))
                        throw new ArgumentException("Типы свойства и значения несовместимы по присваиванию.");
                    if (!object.ReferenceEquals(_newPropertyValue, null) && !object.ReferenceEquals(value, _newPropertyValue))
                        throw new InvalidOperationException("Этому свойству можно присвоить значение только один раз.");
                    _newPropertyValue = value;
                }
            }
        }
        /// <summary>
        /// Старое значение свойства.
        /// </summary>
        public object OldPropertyValue
        {
            get
            {
                lock (this) { return _oldPropertyValue; }
            }
            // Follows the same rules as PropertyValue: null is ignored, PropertyName must come
            // first, the type must be assignable, and it can be set once. Because null is ignored,
            // Undo can never restore a null.
            set
            {
                lock (this)
                {
                    if (object.ReferenceEquals(value, null))
                        return;
                    if (_propertyNameIndex == -1)
                        throw new InvalidOperationException("Значение этого свойства должно быть установлено позже, чем значение свойства PropertyName");
                    if (!_target.GetType().GetProperty(PropertyName).PropertyType.IsAssignableFrom(value.GetType()))
                        throw new ArgumentException("Типы свойства и значения несовместимы по присваиванию.");
                    if (!object.ReferenceEquals(_oldPropertyValue, null) && !object.ReferenceEquals(value, _oldPropertyValue))
                        throw new InvalidOperationException("Этому свойству можно присвоить значение только один раз.");
                    _oldPropertyValue = value;
                }
            }
        }

        /// <summary>
        /// Имя свойства, значение которого нужно изменить.
        /// </summary>
        public string PropertyName
        {
            get
            {
                lock (this)
                {
                    // The index refers to this class's own 16-entry table, so indexes are not
                    // interchangeable with PropertyChange.
                    return _propertyNameIndex == -1 ? null : _englishPropertyNames[_propertyNameIndex];
                }
            }
            set
            {
                lock (this)
                {
                    if (object.ReferenceEquals(_target, null))
                        throw new InvalidOperationException("Значение этого свойства должно быть установлено позже, чем значение свойстыва Target.");
                    int index = Array.IndexOf(_englishPropertyNames, value);
                    if (index < 0)
                        throw new InvalidOperationException("Эта команда не поддерживает установку данного свойства.");
                    PropertyInfo pi = _target.GetType().GetProperty(value);
                    if (object.ReferenceEquals(pi, null))
                        throw new ArgumentException("Цель команды не поддерживает данное свойство.");
                    _propertyNameIndex = index;
                }
            }
        }

        /// <summary>
        /// Возвращает краткое текстовое описание команды.
        /// </summary>
        public override string ToString()
        {
            // Here _oldPropertyValue is whatever the caller supplied, so the text is complete even
            // before Perform.
            if (!string.IsNullOrEmpty(_description))
                return _description;
            if (object.ReferenceEquals(_target, null))
                return "Команда изменения свойств объекта";
            string strClassName = _russianClassNames[Array.IndexOf(_englishClassNames, _target.GetType().ToString())];
            if (_propertyNameIndex == -1)
                return "Изменение " + strClassName + '.';
            return string.Format("Изменение {0} {1} c \"{2}\" на \"{3}\".", _russianPropertyNames[_propertyNameIndex], strClassName, _oldPropertyValue, _newPropertyValue);
        }

        /// <summary>
        /// The current value is not read, so Undo restores OldPropertyValue even if the property
        /// had changed before Perform.
        /// </summary>
        protected override void PerformCore()
        {
            PropertyInfo pi = _target.GetType().GetProperty(_englishPropertyNames[_propertyNameIndex]);
            pi.SetValue(_target, _newPropertyValue, null);
        }

        /// <summary>
        /// If OldPropertyValue was never set, this writes null to the property.
        /// </summary>
        protected override void UndoCore()
        {
            PropertyInfo pi = _target.GetType().GetProperty(_englishPropertyNames[_propertyNameIndex]);
            pi.SetValue(_target, _oldPropertyValue, null);
        }

        protected object _newPropertyValue, _oldPropertyValue;
        protected object _target;
        protected int _propertyNameIndex = -1;
        /// <summary>
        /// 16 entries, without DiagramLoadLines, so setting that name on this command throws
        /// InvalidOperationException. The Russian array below must stay aligned index by index.
        /// </summary>
        protected static string[] _englishPropertyNames = new string[] { "Latitude", "Longitude", "X", "Y", "Name", "Code", "Kind", "Close", "Open", "Top", "Bottom", "AltitudeMax", "AltitudeMin", "Speed", "Course", "Radius" };
        protected static string[] _russianPropertyNames = new string[] { "широты", "долготы", "долготы", "широты", "названия", "кода", "режима", "времени закрытия", "времени открытия", "верхней границы", "нижней границы", "верхней границы", "нижней границы", "скорости", "курса", "радиуса" };
        protected static string[] _englishClassNames = new string[] { "ZENDALOR.Coordinate", "ZENDALOR.NamedPoint", "ZENDALOR.Airport", "ZENDALOR.Trace", "ZENDALOR.ClosingInterval", "ZENDALOR.RestrictedZone", "ZENDALOR.ReservedArea", "ZENDALOR.Sector", "ZENDALOR.MeteoZone" };
        protected static string[] _russianClassNames = new string[] { "координаты", "точки", "аэродрома", "трассы", "объекта", "запретной зоны", "зоны ОИВП", "сектора", "метеозоны" };
    }
    #endregion
}

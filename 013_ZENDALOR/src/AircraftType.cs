/*
 * Holds one aircraft type's performance figures and keeps three shared static lists: known types,
 * performance categories and fleet entries. Lookups search the shared type list by id, or by a
 * code that may carry a "/category" suffix and is transliterated first. Property setters raise
 * change events, and these also call Utils.SetCheck when the instance sits in the shared list.
 * Saving prepares every category and type for XML, writes two XML files and then restores the
 * objects. Loading reads categories before types, so each type can resolve its category reference
 * by ObjectId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    /// <summary>
    /// Тип ВС.
    /// </summary>
    /// <remarks>Инкапсулирует возможности ВС. Объект относится к типу значений.</remarks>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class AircraftType : AirspaceElement, IEquatable<AircraftType>, IMerge<AircraftType>
    {
        /// <summary>
        /// Категория эшелонирования.
        /// </summary>
        protected AircraftPerformanceCategory _category;
        
        /// <summary>
        /// Максимальный взлетный вес, т.
        /// </summary>
        protected int _wmax;
        
        /// <summary>
        /// Крейсерская скорость, км/ч.
        /// </summary>
        protected short _vk;
        
        /// <summary>
        /// Максимальная дальность, км.
        /// </summary>
        protected short _dmax;
        
        /// <summary>
        /// Практический потолок, м.
        /// </summary>
        protected short _hmax;
        
        /// <summary>
        /// Скорость набора высоты, м/с.
        /// </summary>
        protected short _vn;
        
        /// <summary>
        /// Скорость снижения, м/с.
        /// </summary>
        protected short _vs;
        
        /// <summary>
        /// Скорость захода на посадку, км/ч.
        /// </summary>
        protected short _vp;
        
        /// <summary>
        /// Категория эшелонирования.
        /// </summary>
        protected char _turbulenceCategory;

        /// <summary>
        /// Temporary wrapper for the category during XML round trips. PrepareToXmlSerialization
        /// creates it and RestoreAfterXmlSerialization sets it back to null. After deserialization
        /// it carries the reference that RestoreAfterXmlDeserialization turns back into _category.
        /// </summary>
        private ObjectReference<AircraftPerformanceCategory> _categoryObjRef;

        /// <summary>
        /// Serializable value that groups the category, type and fleet lists together.
        /// </summary>
        [Serializable]
        private struct _TypesAndCatrgoriesAndFleet
        {
            public EventedList<AircraftPerformanceCategory> Cats;
            public EventedList<AircraftType> Types;
            public EventedList<Fleet> Fleet;
        }

        /// <summary>
        /// Shared by all instances. FindType, CheckNewCode, the change-event overrides and
        /// SaveTypes/LoadTypes all work on this one list.
        /// </summary>
        private static EventedList<AircraftType> _aircraftTypes = new EventedList<AircraftType>();
        /// <summary>
        /// Список всех известных типов ВС.
        /// </summary>
        public static EventedList<AircraftType> Types
        {
            get
            {
                return _aircraftTypes;
            }
        }

        /// <summary>
        /// Shared category list. SaveTypes writes it to AircraftCategories.xml, LoadTypes appends
        /// to it, and PrepareToXmlSerialization checks membership in it.
        /// </summary>
        private static EventedList<AircraftPerformanceCategory> _categories = new EventedList<AircraftPerformanceCategory>();
        /// <summary>
        /// Список всех показателей эксплуатационных возможностей воздушного судна.
        /// </summary>
        public static EventedList<AircraftPerformanceCategory> Categories
        {
            get
            {
                return _categories;
            }
        }

        /// <summary>
        /// Kept alongside the other two lists; neither SaveTypes nor LoadTypes reads or writes it.
        /// </summary>
        private static EventedList<Fleet> _fleet = new EventedList<Fleet>();
        /// <summary>
        /// Справочник авиакомпаний.
        /// </summary>
        public static EventedList<Fleet> Fleet
        {
            get
            {
                return _fleet;
            }
        }

        /// <summary>
        /// Ищет тип ВС по идентификатору.
        /// </summary>
        /// <param name="id">Идентификатор.</param>
        /// <returns>Тип ВС или <c>null</c>.</returns>
        public static AircraftType FindType(decimal id)
        {
            // Returns the first type whose Id equals id, or null when none does.
            return _aircraftTypes.Find((ac) => { return ac.Id == id; });
        }

        /// <summary>
        /// Ищет тип ВС по идентификатору.
        /// </summary>
        /// <param name="id">Идентификатор.</param>
        /// <returns>Тип ВС или <c>null</c>.</returns>
        public static AircraftType FindType(Int32 id)
        {
            // Same search as the decimal overload, with an Int32 key compared against Id.
            return _aircraftTypes.Find((ac) => { return ac.Id == id; });
        }

        /// <summary>
        /// Ищет тип ВС по коду и категории.
        /// </summary>
        /// <param name="code">Код.</param>
        /// <param name="category">Категория.</param>
        /// <returns>Тип ВС или <c>null</c>.</returns>
        public static AircraftType FindType(string code, string category = " ")
        {
            // A null, empty or blank code finds nothing, so the steps below never see such input.
            if (String.IsNullOrWhiteSpace(code)) return null;
            // A code such as "XXXX/M" is split at the slash: "XXXX" becomes the code and "M" the
            // category. For "A/B/C" only the first two parts are used. Without a slash the
            // category argument stays as given, which by default is a single space.
            if (code.Contains("/"))
            {
                var arr = code.Split('/');
                if (arr.Length > 0) code = arr[0];
                if (arr.Length > 1) category = arr[1];
            }
            // The lookup key is converted with Utils.TransliterateToRus before it is compared with
            // the stored codes.
            code = Utils.TransliterateToRus(code);
            // Stored codes are trimmed before comparing, so trailing spaces in the list do not
            // prevent a match; the comparison is case-sensitive.
            var result = _aircraftTypes.Find((t) => { return t.Code.Trim() == code; });
            if (ReferenceEquals(null, result))
            {
                // Second attempt with every "Ы" replaced by "Я"; this lookup compares the stored
                // code without trimming it.
                code = code.Replace("Ы", "Я");
                result = _aircraftTypes.Find(t => t.Code == code);
            }
            // Side effect on the shared entry: a type whose turbulence category is still the NUL
            // character takes the first character of category. With the default argument that
            // character is a space, so a plain FindType("XXXX") also fills it in. The assignment
            // goes through the setter and so raises PropertyChanged.
            if (!ReferenceEquals(null, result) && result.TurbulenceCategory == '\x0' && category.Length > 0)
            {
                result.TurbulenceCategory = category[0];
            }
            return result;
        }

        /// <summary>
        /// Вызывает событие <see cref="INotifyPropertyChanged.PropertyChanged">PropertyChanged</see>.
        /// </summary>
        /// <param name="propertyName">Имя свойства.</param>
        protected override void RaisePropertyChangedEvent(string propertyName)
        {
            // Only an instance that Types.ContainsByRE reports as held in the shared list sets the
            // "AircraftType" check. Copies and detached objects raise the event without it.
            if (Types.ContainsByRE(this))
            {
                Utils.SetCheck("AircraftType");
            }
            base.RaisePropertyChangedEvent(propertyName);
        }

        /// <summary>
        /// Вызывает событие <see cref="AirspaceElement.Changed">Changed</see>.
        /// </summary>
        protected override void RaiseChangedEvent()
        {
            // Same rule as RaisePropertyChangedEvent, applied to the Changed event.
            if (Types.ContainsByRE(this))
            {
                Utils.SetCheck("AircraftType");
            }
            base.RaiseChangedEvent();
        }

        /// <summary>
        /// Инициализирует экземпляр.
        /// </summary>
        public AircraftType()
        {
        }

        /// <summary>
        /// Инициализирует экземпляр.
        /// </summary>
        /// <param name="other">Другой экземпляр этого типа.</param>
        public AircraftType(AircraftType other)
            : base(other)
        {
            // The copy gets its own category instance, built from the other's through the category
            // copy constructor. The remaining fields are value types and are assigned directly.
            _category = new AircraftPerformanceCategory(other._category);
            _wmax = other._wmax;
            _vk = other._vk;
            _dmax = other._dmax;
            _hmax = other._hmax;
            _vn = other._vn;
            _vs = other._vs;
            _vp = other._vp;
            _turbulenceCategory = other._turbulenceCategory;
        }

        /// <summary>
        /// Deserilization constructor
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Serialization context</param>
        protected AircraftType(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Keys must match those written in GetObjectData. The turbulence key is spelled
            // "_TurbulenceCategory" on both sides, unlike the field name, so renaming it on one
            // side only would stop existing data from being read.
            _category = (AircraftPerformanceCategory)info.GetValue("_category", typeof(AircraftPerformanceCategory));
            _wmax = (int)info.GetValue("_wmax", typeof(int));
            _vk = (short)info.GetValue("_vk", typeof(short));
            _dmax = (short)info.GetValue("_dmax", typeof(short));
            _hmax = (short)info.GetValue("_hmax", typeof(short));
            _vn = (short)info.GetValue("_vn", typeof(short));
            _vs = (short)info.GetValue("_vs", typeof(short));
            _vp = (short)info.GetValue("_vp", typeof(short));
            _turbulenceCategory = (char)info.GetValue("_TurbulenceCategory", typeof(char));
        }

        /// <summary>
        /// Serialization function
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Serialization context</param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first, matching the deserialization constructor, which runs the
            // base constructor before reading these keys.
            base.GetObjectData(info, context);
            info.AddValue("_category", _category);
            info.AddValue("_wmax", _wmax);
            info.AddValue("_vk", _vk);
            info.AddValue("_dmax", _dmax);
            info.AddValue("_hmax", _hmax);
            info.AddValue("_vn", _vn);
            info.AddValue("_vs", _vs);
            info.AddValue("_vp", _vp);
            info.AddValue("_TurbulenceCategory", _turbulenceCategory);
        }

        /// <summary>Implements extended deserialization functionality</summary>
        /// <param name="context">Serialization context</param>
        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
        }

        #region Свойства

        /// <summary>
        /// Категория эшелонирования.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [SDisplayName("Категория")]
        [Category("Категории")]
        [Description("Категория характеристик")]
        [Order(15)]
        [TypeConverter(typeof(AircraftPerformanceCategoryConverter))]
        [XmlIgnore]
        public AircraftPerformanceCategory Category
        {
            get
            {
                return _category;
            }
            set
            {
                // Assigning an equal value, as judged by the category type's inequality operator,
                // raises no event; only a real change calls RaisePropertyChangedEvent. The other
                // setters below follow the same rule.
                if (_category != value)
                {
                    _category = value;
                    RaisePropertyChangedEvent("Category");
                }
            }
        }

        /// <summary>
        /// Категория турбулентности.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [SDisplayName("Категория турбулентности")]
        [Category("Категории")]
        [Description("Категория турбулентности")]
        [Order(23)]
        public char TurbulenceCategory
        {
            get
            {
                return _turbulenceCategory;
            }
            set
            {
                // The NUL character marks a category that is not yet set; FindType fills such a
                // value from the category part of a lookup.
                if (_turbulenceCategory != value)
                {
                    _turbulenceCategory = value;
                    RaisePropertyChangedEvent("TurbulenceCategory");
                }
            }
        }
        /// <summary>
        /// Максимальный взлетный вес, т.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [SDisplayName("Макс. взлетный вес, т")]
        [Category("Характеристики")]
        [Description("Максимальный взлетный вес, т")]
        [Order(16)]
        public int Wmax
        {
            get
            {
                return _wmax;
            }
            set
            {
                // The value is in tonnes, and the setter enforces no range.
                if (_wmax != value)
                {
                    _wmax = value;
                    RaisePropertyChangedEvent("Wmax");
                }
            }
        }

        /// <summary>
        /// Максимальная дальность перелета, км.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [Order(18)]
        [SDisplayName("Дmax, км")]
        [Category("Характеристики")]
        [Description("Максимальная дальность перелета, км")]
        public short Dmax
        {
            get
            {
                return _dmax;
            }
            set
            {
                // Being a short, the range tops out at 32767 km; the setter adds no check of its
                // own.
                if (_dmax != value)
                {
                    _dmax = value;
                    RaisePropertyChangedEvent("Dmax");
                }
            }
        }

        /// <summary>
        /// Практический потолок, м.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [Order(19)]
        [SDisplayName("Hmax, м")]
        [Category("Характеристики")]
        [Description("Практический потолок, м")]
        public short Hmax
        {
            get
            {
                return _hmax;
            }
            set
            {
                // Any short is accepted here, negative values included; the ceiling cannot exceed
                // 32767 m.
                if (_hmax != value)
                {
                    _hmax = value;
                    RaisePropertyChangedEvent("Hmax");
                }
            }
        }

        /// <summary>
        /// Крейсерская скорость, км/ч.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [Order(17)]
        [SDisplayName("Vкрс, км/ч")]
        [Category("Характеристики")]
        [Description("Крейсерская скорость")]
        public short Vk
        {
            get
            {
                return _vk;
            }
            set
            {
                if (_vk != value)
                {
                    _vk = value;
                    RaisePropertyChangedEvent("Vk");
                }
            }
        }

        /// <summary>
        /// Скорость набора высоты, м/с.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [Order(20)]
        [SDisplayName("Vнаб, м/с")]
        [Category("Характеристики")]
        [Description("Скорость набора высоты, м/с")]
        public short Vn
        {
            get
            {
                return _vn;
            }
            set
            {
                if (_vn != value)
                {
                    _vn = value;
                    RaisePropertyChangedEvent("Vn");
                }
            }
        }

        /// <summary>
        /// Скорость снижения, м/с.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [Order(21)]
        [SDisplayName("Vснж, м/с")]
        [Category("Характеристики")]
        [Description("Скорость снижения, м/с")]
        public short Vs
        {
            get
            {
                return _vs;
            }
            set
            {
                if (_vs != value)
                {
                    _vs = value;
                    RaisePropertyChangedEvent("Vs");
                }
            }
        }

        /// <summary>
        /// Скорость захода на посадку, км/ч.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [Order(22)]
        [SDisplayName("Vпос, км/ч")]
        [Category("Характеристики")]
        [Description("Скорость захода на посадку")]
        public short Vp
        {
            get
            {
                return _vp;
            }
            set
            {
                if (_vp != value)
                {
                    _vp = value;
                    RaisePropertyChangedEvent("Vp");
                }
            }
        }

        #endregion

        /// <summary>
        /// Создает строку, представляющую объект.
        /// </summary>
        /// <returns>Строка.</returns>
        public override string ToString()
        {
            // Falls back from _code to _codeLat to _name and takes the first that is neither null
            // nor empty. If all three are empty, the base class text is used.
            var result = !String.IsNullOrEmpty(_code) ? _code : (!String.IsNullOrEmpty(_codeLat) ? _codeLat : _name);
            if (String.IsNullOrEmpty(result)) result = base.ToString();
            return result;
        }

        /// <summary>
        /// Сохраняет типы ВС на диск.
        /// </summary>
        public static void SaveTypes()
        {
            // Utils.SaveWithBackup receives the path and the SaveTypes(string) overload as its
            // callback. That overload replaces the path with its own two XML file names.
            string fileName = Utils.ExtendPathToSharedData("Aircrafts.dat");
            Utils.SaveWithBackup(fileName, SaveTypes);
        }

        /// <summary>
        /// Загружает типы ВС с диска.
        /// </summary>
        public static void LoadTypes()
        {
            string fileName = Utils.ExtendPathToSharedData("Aircrafts.dat");
            // LoadTypes(string) reads AircraftCategories.xml and Aircrafts.xml, which SaveTypes writes;
            // Aircrafts.dat itself is never written, so it runs without it
            if (Utils.LoadFromBackupAsNeed(fileName, LoadTypes) == null && !System.IO.File.Exists(fileName))
                LoadTypes(fileName);
        }

        /// <summary>
        /// Сохраняет типы ВС.
        /// </summary>
        /// <param name="fileName">Имя файла.</param>
        /// <returns>Статус завершения.</returns>
        public static bool SaveTypes(string fileName)
        {
            try
            {
                // All categories are prepared first, then all types. Each type's
                // PrepareToXmlSerialization also prepares its own category and checks it against
                // _categories.
                foreach (var categ in _categories)
                    categ.PrepareToXmlSerialization();
                foreach (var atype in _aircraftTypes)
                    atype.PrepareToXmlSerialization();

                // The fileName parameter is overwritten here. Categories go to
                // AircraftCategories.xml and types to Aircrafts.xml, both in the shared data
                // folder.
                fileName = Utils.ExtendPathToSharedData("AircraftCategories.xml");
                BaseCommonLibrary.StaticSerializer.SerializeToXml(fileName, _categories.List);
                fileName = Utils.ExtendPathToSharedData("Aircrafts.xml");
                BaseCommonLibrary.StaticSerializer.SerializeToXml(fileName, _aircraftTypes.List);

                // Once both files are written, every object is restored; for types this drops the
                // temporary category references again.
                foreach (var categ in _categories)
                    categ.RestoreAfterXmlSerialization();
                foreach (var atype in _aircraftTypes)
                    atype.RestoreAfterXmlSerialization();

                return true;
            }
            catch (Exception exc)
            {
                // Any exception is logged and reported as false instead of reaching the caller.
                Utils.Log.Add(exc);
                return false;
            }
        }

        /// <summary>
        /// Загружает типы ВС.
        /// </summary>
        /// <param name="fileName">Имя файла.</param>
        /// <returns>Статус завершения.</returns>
        public static bool LoadTypes(string fileName)
        {
            try
            {
                // Categories are read first because each type's RestoreAfterXmlDeserialization
                // needs the category list to resolve its reference by ObjectId.
                fileName = Utils.ExtendPathToSharedData("AircraftCategories.xml");
                // The file text comes from FileDataLoader.LoadXmlOrText and is wrapped in a
                // StringReader, so the XmlReader parses text held in memory.
                XmlReader reader = XmlReader.Create(new StringReader(FileDataLoader.LoadXmlOrText(fileName, null, true)));
                var cats = BaseCommonLibrary.StaticSerializer.DeserializeFromXml<List<AircraftPerformanceCategory>>(reader, true);
                fileName = Utils.ExtendPathToSharedData("Aircrafts.xml");
                reader = XmlReader.Create(new StringReader(FileDataLoader.LoadXmlOrText(fileName, null, true)));
                var types = BaseCommonLibrary.StaticSerializer.DeserializeFromXml<List<AircraftType>>(reader, true);

                // Categories get null as the parameter because they resolve nothing from another
                // list; the same pair of restore calls then runs as for the types below.
                foreach (var cat in cats)
                {
                    cat.RestoreAfterXmlDeserialization(null);
                    cat.RestoreAfterXmlSerialization();
                }

                foreach (var type in types)
                {
                    // Passing cats lets a type whose reference lacks an object find its category
                    // by ObjectId among the loaded categories. The following
                    // RestoreAfterXmlSerialization clears _categoryObjRef.
                    type.RestoreAfterXmlDeserialization(cats);
                    type.RestoreAfterXmlSerialization();
                }

                // Objects are appended only after both files have loaded and been restored without
                // an exception. Nothing is cleared first, so entries already present stay ahead of
                // the loaded ones.
                _categories.List.AddRange(cats);
                _aircraftTypes.List.AddRange(types);
                return true;
            }
            catch (Exception exc)
            {
                // Failures while reading or resolving are logged and reported as false, and the
                // shared lists stay untouched.
                Utils.Log.Add(exc);
                return false;
            }
        }
        #region IEquatable<AircraftType>

        /// <summary>
        /// Indicates whether the current object is equal to another object.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the other parameter; otherwise, false.</returns>
        public bool Equals(AircraftType other)
        {
            // Null is never equal; the same reference is equal without any field being compared.
            if (Object.ReferenceEquals(null, other)) return false;
            if (Object.ReferenceEquals(this, other)) return true;
            // Static Equals treats two null categories as equal and otherwise uses the category's
            // own Equals. The remaining fields are compared by value, together with whatever
            // base.Equals checks.
            return base.Equals(other) && Equals(other._category, _category)
                && other._wmax == _wmax && other._vk == _vk && other._dmax == _dmax
                && other._hmax == _hmax && other._vn == _vn && other._vs == _vs
                && other._vp == _vp && other._turbulenceCategory == _turbulenceCategory;
        }
        #endregion
        #region Переопределения

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <returns>true if the specified Object is equal to the current Object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // An argument that is not an AircraftType becomes null through as, so it compares as
            // unequal.
            return Equals(obj as AircraftType);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-xor wrap on overflow instead of throwing. Example
            // with base hash 1, no category and Wmax 80: 1*397^0 = 397, then 397*397 = 157609, and
            // 157609^80 = 157689. The remaining fields continue the same way.
            unchecked
            {
                int result = base.GetHashCode();
                // Hashes exactly the fields Equals compares, so equal objects get equal hash
                // codes; a null category contributes 0.
                result = (result * 397) ^ (_category != null ? _category.GetHashCode() : 0);
                result = (result * 397) ^ _wmax;
                result = (result * 397) ^ _vk.GetHashCode();
                result = (result * 397) ^ _dmax.GetHashCode();
                result = (result * 397) ^ _hmax.GetHashCode();
                result = (result * 397) ^ _vn.GetHashCode();
                result = (result * 397) ^ _vs.GetHashCode();
                result = (result * 397) ^ _vp.GetHashCode();
                result = (result * 397) ^ _turbulenceCategory.GetHashCode();
                return result;
            }
        }

        /// <summary>
        /// Определяет равенство двух объектов.
        /// </summary>
        /// <param name="left">Левый объект.</param>
        /// <param name="right">Правый объект.</param>
        /// <returns>Флаг. Истина, если объекты равны.</returns>
        public static bool operator ==(AircraftType left, AircraftType right)
        {
            // The two-argument Equals resolves to object.Equals. It returns true for two nulls and
            // false if only one is null; otherwise it calls the Equals override above.
            return Equals(left, right);
        }

        /// <summary>
        /// Определяет неравенство двух объектов.
        /// </summary>
        /// <param name="left">Левый объект.</param>
        /// <param name="right">Правый объект.</param>
        /// <returns>Флаг. Истина, если объекты не равны.</returns>
        public static bool operator !=(AircraftType left, AircraftType right)
        {
            // Exact negation of the == result, with the same null handling.
            return !Equals(left, right);
        }
        #endregion
        #region Виртуальная модель

        /// <summary>
        /// Возвращает свойства объекта для навигации.
        /// </summary>
        /// <returns>Свойства объекта для навигации.</returns>
        public override List<string> GetProperties()
        {
            // Base navigation properties minus ShowOnChart, followed by this type's properties in
            // the order they are added here.
            var result = base.GetProperties();
            result.Remove("ShowOnChart");
            result.Add("Category");
            result.Add("TurbulenceCategory");
            result.Add("Dmax");
            result.Add("Hmax");
            result.Add("Vk");
            result.Add("Vn");
            result.Add("Vs");
            result.Add("Vp");
            result.Add("Wmax");
            return result;
        }
        #endregion

        /// <summary>
        /// Returns the base class text, a slash and the turbulence category; if the base text is
        /// "XXXX" and the category is 'M', the result is "XXXX/M". An unset category appends the
        /// NUL character.
        /// </summary>
        public string ToStringAsField09()
        {
            return base.ToString() + '/' + TurbulenceCategory;
        }

        private void CheckNewCode(string newCode, AircraftType aircraftType, ref ValidateResult vr)
        {
            // With no instance to check, vr is left exactly as the caller passed it.
            if (ReferenceEquals(null, aircraftType)) return;

            List<AircraftType> aircraftTypes;
            // The list is copied under a lock on Types, so the search below runs on a snapshot
            // rather than on the shared list.
            lock (Types)
            {
                aircraftTypes = new List<AircraftType>(Types);
            }

            // Matches Code without regard to case and skips the checked instance by reference, so
            // an object already in the list does not clash with itself. Another entry whose code
            // differs only in case still counts as a duplicate.
            var atype = aircraftTypes.Find(p => !ReferenceEquals(aircraftType, p) && String.Compare(newCode, p.Code, true) == 0); // Игнорируем регистр

            // No clash: vr is replaced with a success result, and whatever it held before is
            // discarded.
            if (ReferenceEquals(null, atype))
            {
                vr = new ValidateResult(true);
                return;
            }

            vr = new ValidateResult(false, String.Format("Тип ВС с кодом \"{0}\" уже существует.", newCode));
        }

        /// <summary>
        /// Выполняет проверку состояния и корректности объекта.
        /// </summary>
        /// <returns>Результат проверки состояния достоверности объекта. Помимо флага достоверности
        /// содержит дополнительную информацию о причине недостоверности состояния объекта.</returns>
        /// <param name="raisePropertyChangedEvent">Флаг. Истина, если нужно вызвать событие <see cref="INotifyPropertyChanged.PropertyChanged">PropertyChanged</see>.</param>
        public override ValidateResult ExecuteValidate(bool raisePropertyChangedEvent)
        {
            // Checks run in order and stop at the first failure. Every result, failing or not,
            // passes through SetIsValidate together with the event flag.
            ValidateResult vr = base.ExecuteValidate(raisePropertyChangedEvent);
            // Если уже установлен признак недостоверности, то возвращаем его, и дополнительную информацию
            if (!vr.Ok)
                return SetIsValidate(vr, raisePropertyChangedEvent);

            // Must come before the next check, which reads _code[0] and needs at least one
            // character.
            if (string.IsNullOrWhiteSpace(_code))
                return SetIsValidate(new ValidateResult(false, "Код должен быть определен"), raisePropertyChangedEvent);

            // A code with a leading space or digit fails here, for example " A" or "1AB".
            if (!char.IsLetter(_code[0]))
                return SetIsValidate(new ValidateResult(false, "Код должен начинаться с буквы"), raisePropertyChangedEvent);

            // Only a trailing space character is rejected; other trailing whitespace passes.
            if (_code.EndsWith(" "))
                return SetIsValidate(new ValidateResult(false, "Код не должен оканчиваться пробелами"), raisePropertyChangedEvent);


            // Uniqueness is checked last, against a snapshot of the shared list.
            CheckNewCode(_code, this, ref vr);
            if (!vr.Ok)
                return SetIsValidate(vr, raisePropertyChangedEvent);
                        
            return SetIsValidate(new ValidateResult(true), raisePropertyChangedEvent);
        }

        /// <summary>
        /// Ищет идентичный объект.
        /// </summary>
        /// <param name="list">Список, в котором необходимо произвести поиск.</param>
        /// <returns>Идентичный объект или <c>null</c>.</returns>
        public AircraftType FindEqual(List<AircraftType> list)
        {
            // Matches on Code alone, ignoring case, and returns the first such entry or null; no
            // other field is compared.
            return list.Find(at => String.Compare(at.Code, Code, true) == 0);
        }

        /// <summary>
        /// Возвращает набор отличий от указанного.
        /// </summary>
        /// <param name="another">Другой объект.</param>
        /// <returns>Набор отличий.</returns>
        public CompareResults<AircraftType> GetCompareResults(AircraftType another)
        {
            AircraftType aType1 = this;
            AircraftType aType2 = another;

            // The kind set here is provisional; it is overwritten at the end from the collected
            // differences.
            var result = new CompareResults<AircraftType>(aType1, aType2);
            result.Type = aType1.Equals(aType2) ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals;
            // Each differing property adds a CRDiff with its name and both values. The performance
            // fields come first, then the fields inherited from the base class.
            if (aType1.Category != aType2.Category)
            {
                result.Differences.Add(new CRDiff("Category", aType1.Category, aType2.Category));
            }
            if (aType1.Dmax != aType2.Dmax)
            {
                result.Differences.Add(new CRDiff("Dmax", aType1.Dmax, aType2.Dmax));
            }
            if (aType1.Hmax != aType2.Hmax)
            {
                result.Differences.Add(new CRDiff("Hmax", aType1.Hmax, aType2.Hmax));
            }
            if (aType1.TurbulenceCategory != aType2.TurbulenceCategory)
            {
                result.Differences.Add(new CRDiff("TurbulenceCategory", aType1.TurbulenceCategory, aType2.TurbulenceCategory));
            }
            if (aType1.Vk != aType2.Vk)
            {
                result.Differences.Add(new CRDiff("Vk", aType1.Vk, aType2.Vk));
            }
            if (aType1.Vn != aType2.Vn)
            {
                result.Differences.Add(new CRDiff("Vn", aType1.Vn, aType2.Vn));
            }
            if (aType1.Vp != aType2.Vp)
            {
                result.Differences.Add(new CRDiff("Vp", aType1.Vp, aType2.Vp));
            }
            if (aType1.Vs != aType2.Vs)
            {
                result.Differences.Add(new CRDiff("Vs", aType1.Vs, aType2.Vs));
            }
            if (aType1.Wmax != aType2.Wmax)
            {
                result.Differences.Add(new CRDiff("Wmax", aType1.Wmax, aType2.Wmax));
            }

            if (aType1.BeginDate != aType2.BeginDate)
            {
                result.Differences.Add(new CRDiff("BeginDate", aType1.BeginDate, aType2.BeginDate));
            }
            if (aType1.Code != aType2.Code)
            {
                result.Differences.Add(new CRDiff("Code", aType1.Code, aType2.Code));
            }
            if (aType1.CodeLat != aType2.CodeLat)
            {
                result.Differences.Add(new CRDiff("CodeLat", aType1.CodeLat, aType2.CodeLat));
            }
            if (aType1.EndDate != aType2.EndDate)
            {
                result.Differences.Add(new CRDiff("EndDate", aType1.EndDate, aType2.EndDate));
            }
            if (aType1.Id != aType2.Id)
            {
                result.Differences.Add(new CRDiff("Id", aType1.Id, aType2.Id));
            }
            if (aType1.Name != aType2.Name)
            {
                result.Differences.Add(new CRDiff("Name", aType1.Name, aType2.Name));
            }

            // The final kind depends only on whether any listed property differed, not on Equals.
            result.Type = result.Differences.Count == 0 ? CompareResultsType.ExistInBothListAndEquals : CompareResultsType.ExistInBothListButNotEquals;
            // Display names are filled in only after all differences are collected, with aType1
            // passed as the source object.
            CompareHandler.SetDisplayNamesInDifferences(result, aType1);

            return result;
        }

        #region XmlSerialization

        /// <summary>
        /// Written under the element name Category. The Category property itself carries XmlIgnore,
        /// so the category reaches XML only through this reference.
        /// </summary>
        [XmlElement("Category")]
        public ObjectReference<AircraftPerformanceCategory> CategoryObjRef
        {
            get
            {
                return _categoryObjRef;
            }
            set
            {
                _categoryObjRef = value;
            }
        }

        public override void PrepareToXmlSerialization()
        {
            base.PrepareToXmlSerialization();
            // A new reference wraps the current category; a type without a category is written
            // with an empty reference.
            _categoryObjRef = new ObjectReference<AircraftPerformanceCategory>(_category);
            // The wrapped category is prepared for XML together with the type.
            if (!ReferenceEquals(null, _categoryObjRef.Object)) _categoryObjRef.Object.PrepareToXmlSerialization();
            // ResetObject runs only when Map.Current is set and the category is, by reference, one
            // of the shared _categories. On load, RestoreAfterXmlDeserialization looks up a
            // reference that has no object by its ObjectId in the loaded category list.
            if (!ReferenceEquals(null, Map.Current) && _categories.ContainsByRE(_categoryObjRef.Object))
                _categoryObjRef.ResetObject();
        }

        public override void RestoreAfterXmlSerialization()
        {
            base.RestoreAfterXmlSerialization();
            // Undoes PrepareToXmlSerialization: the category is restored and the temporary
            // reference dropped, so the next Prepare builds a fresh one.
            if (!ReferenceEquals(null, _categoryObjRef.Object)) _categoryObjRef.Object.RestoreAfterXmlSerialization();
            _categoryObjRef = null;
        }

        public override void RestoreAfterXmlDeserialization(object parameter)
        {
            // The parameter is the category list when called from LoadTypes; anything else yields
            // null, and the ObjectId lookup is then skipped.
            var cats = parameter as List<AircraftPerformanceCategory>;
            base.RestoreAfterXmlDeserialization(parameter);
            // A reference that still carries its object wins, and only otherwise is the category
            // searched by ObjectId. Assigning through the property raises PropertyChanged when the
            // value changes.
            if (!ReferenceEquals(null, _categoryObjRef.Object)) Category = _categoryObjRef.Object;
            else if (!ReferenceEquals(null, cats))
            {
                // No match sets Category to null and logs a warning instead of failing the load.
                var cat = cats.Find(c => c.ObjectId == _categoryObjRef.ObjectId);
                Category = cat;
                if (ReferenceEquals(null, cat))
                {
                    Utils.Log.Add(String.Format("AircraftPerformanceCategory с ObjectId == {0} не найдена", _categoryObjRef.ObjectId), LogRecordType.Warning);
                }
            }

            // The resolved category receives the same parameter for its own restore step.
            if (!ReferenceEquals(null, Category))
            {
                Category.RestoreAfterXmlDeserialization(parameter);
            }
        }
        #endregion
    }
}

/*
 * Describes a class to generate (its name, description, base class, whether to add serialization
 * callbacks, and an ordered collection of PropertyInfo entries) and turns that description into C#
 * source text. Edits go through property setters that raise change notifications only when the
 * value actually differs. Generate flattens the class values and the per-property values into
 * string lists keyed by placeholder name. It feeds them, section by section, through fixed text
 * patterns whose $Key$ placeholders match those keys. The object is deep-copied by Clone and saved
 * and loaded through ISerializable, where the keys written by GetObjectData must match those read
 * by the deserialization constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using BaseCommonLibrary;

namespace WpfClassGenerator
{
	/// <summary>
	/// Класс, представляющий информацию о классе.
	/// </summary>
	[Serializable]
	public class ClassInfo : BaseBeginEndUpdateClass
	{
		#region Переменные --------------------------------------------------------

		/// <summary>
		/// Имя класса.
		/// </summary>
		protected string _name = "NewClass";

		/// <summary>
		/// Описание класса.
		/// </summary>
		protected string _description = "Класс, представляющий ";

		/// <summary>
		/// Имя базового класса.
		/// </summary>
		protected string _baseClass = "BaseBeginEndUpdateClass";

		/// <summary>
		/// Свойства класса.
		/// </summary>
		protected ObservableCollection<PropertyInfo> _properties = new ObservableCollection<PropertyInfo>();

		/// <summary>
		/// Признак того, что необходимо добавлять методы OnSerializingMethod и OnDeserializedMethod.
		/// </summary>
		protected bool _addSerializingMethods;

		#endregion

		#region Конструкторы ----------------------------------------------------------

		/// <summary>
		/// Конструктор по умолчанию.
		/// </summary>
		public ClassInfo()
			: base()
		{
			// Turns on change notifications from the base class; the deserialization constructor
			// sets it too, and the cloning constructor gets it by chaining to this().
			AllowRaiseEvents = true;
		}

		/// <summary>
		/// Конструктор клонирования.
		/// </summary>
		public ClassInfo(ClassInfo other)
			: this()
		{
			// Scalar values are copied straight into the fields rather than through the setters,
			// so building the copy raises no change events.
			_addSerializingMethods = other._addSerializingMethods;
			_baseClass = other._baseClass;
			_description = other._description;
			_name = other._name;
			RaisePropertyChangedEventsInEndUpdate = other.RaisePropertyChangedEventsInEndUpdate;
			AllowProcessInnerChangedEvents = other.AllowProcessInnerChangedEvents;

			// Each property entry is cloned rather than shared, so edits to the copy's properties
			// leave the source untouched; the copy's collection starts empty from the field
			// initializer.
			foreach (PropertyInfo c in other._properties)
				_properties.Add(c.Clone() as PropertyInfo);
		}

		/// <summary>
		/// Конструктор десериализации.
		/// </summary>
		protected ClassInfo(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The string keys read here must match those written in GetObjectData exactly;
			// renaming a key on one side alone breaks loading of data saved with the other.
			AllowRaiseEvents = true;
			_name = (string)info.GetValue("_name", typeof(string));
			_description = (string)info.GetValue("_description", typeof(string));
			_baseClass = (string)info.GetValue("_baseClass", typeof(string));
			// Replaces the collection created by the field initializer with the one stored in the
			// serialized data.
			_properties = (ObservableCollection<PropertyInfo>)info.GetValue("_properties", typeof(ObservableCollection<PropertyInfo>));
			_addSerializingMethods = (bool)info.GetValue("_addSerializingMethods", typeof(bool));
		}

		#endregion

		#region ISerializable Members -------------------------------------------------

		/// <summary>
		/// LinkDemand requires the immediate caller to hold the serialization formatter permission;
		/// base data is written first, then this class's fields under the keys the deserialization
		/// constructor reads.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("_name", _name);
			info.AddValue("_description", _description);
			info.AddValue("_baseClass", _baseClass);
			info.AddValue("_properties", _properties);
			info.AddValue("_addSerializingMethods", _addSerializingMethods);
		}

		#endregion

		#region Свойства --------------------------------------------------------------

		/// <summary>
		/// Имя класса.
		/// </summary>
		public virtual string Name
		{
			get { return _name; }
			set
			{
				// Change events fire only for a different value; strings compare by content here,
				// so assigning an equal string is silent.
				if (_name != value)
				{
					_name = value;
					RaisePropertyChangedEvent("Name");
				}
			}
		}

		/// <summary>
		/// Описание класса.
		/// </summary>
		public virtual string Description
		{
			get { return _description; }
			set
			{
				if (_description != value)
				{
					_description = value;
					RaisePropertyChangedEvent("Description");
				}
			}
		}

		/// <summary>
		/// Имя базового класса.
		/// </summary>
		public virtual string BaseClass
		{
			get { return _baseClass; }
			set
			{
				if (_baseClass != value)
				{
					_baseClass = value;
					RaisePropertyChangedEvent("BaseClass");
				}
			}
		}

		/// <summary>
		/// Свойства класса.
		/// </summary>
		public virtual ObservableCollection<PropertyInfo> Properties { get { return _properties; } }

		/// <summary>
		/// Признак того, что необходимо добавлять методы OnSerializingMethod и OnDeserializedMethod.
		/// </summary>
		public virtual bool AddSerializingMethods
		{
			get { return _addSerializingMethods; }
			set
			{
				if (_addSerializingMethods != value)
				{
					_addSerializingMethods = value;
					RaisePropertyChangedEvent("AddSerializingMethods");
				}
			}
		}

		#endregion

		#region Методы ----------------------------------------------------------------

		/// <summary>
		/// Генерирует текст класса.
		/// </summary>
		public string Generate()
		{
			// Class-level values each map to a one-element list and go with a count of 1 for the
			// sections that appear once in the output.
			Dictionary<string, List<string>> classValues = new Dictionary<string, List<string>>();
			classValues.Add("Name", new List<string>(new string[] { Name }));
			classValues.Add("Description", new List<string>(new string[] { Description }));
			classValues.Add("BaseClass", new List<string>(new string[] { BaseClass }));

			List<string> names = new List<string>();
			List<string> types = new List<string>();
			List<string> fieldNames = new List<string>();
			List<string> descriptions = new List<string>();
			List<string> displayNames = new List<string>();
			List<string> orders = new List<string>();
			List<string> browsables = new List<string>();
			List<string> readOnlys = new List<string>();
			List<string> defaultValues = new List<string>();

			// Per-property values are parallel lists keyed by placeholder name; the loop below
			// appends one entry to every list per property, so index i in each list describes the
			// same property.
			Dictionary<string, List<string>> propertyValues = new Dictionary<string, List<string>>();
			propertyValues.Add("Name", names);
			propertyValues.Add("Type", types);
			propertyValues.Add("FieldName", fieldNames);
			propertyValues.Add("Description", descriptions);
			propertyValues.Add("DisplayName", displayNames);
			propertyValues.Add("Order", orders);
			propertyValues.Add("Browsable", browsables);
			propertyValues.Add("ReadOnly", readOnlys);
			propertyValues.Add("DefaultValue", defaultValues);

			int order = 0;
			foreach (PropertyInfo p in Properties)
			{
				names.Add(p.Name);
				types.Add(p.Type);
				fieldNames.Add(p.FieldName);
				descriptions.Add(p.Description);
				displayNames.Add(p.DisplayName);
				// The emitted Order is the position in the collection, not the entry's own Order
				// value; three properties give "0", "1", "2".
				orders.Add(order.ToString());
				browsables.Add(p.Browsable ? "true" : "false");
				readOnlys.Add(p.ReadOnly ? "true" : "false");
				// A null or empty default leaves the field declaration bare; otherwise an
				// initializer is prepended, so default "5" for int field _count yields "protected
				// int _count = 5;".
				defaultValues.Add(String.IsNullOrEmpty(p.DefaultValue) ? "" : " = " + p.DefaultValue);
				order++;
			}

			// This count goes with each per-property pattern; with no properties those sections
			// get empty lists and a count of zero.
			int propertiesCount = Properties.Count;

			string result = "";

			// Sections are appended in a fixed order the patterns depend on: the constructors text
			// ends inside the open deserialization constructor body, the per-field GetValue lines
			// fill that body, and the GetObjectData pattern begins with its closing brace.
			result += Pattern.Generate(_headerPattern, classValues, 1);
			result += Pattern.Generate(_fieldsPattern, propertyValues, propertiesCount);
			result += Pattern.Generate(_constructorsPattern, classValues, 1);
			result += Pattern.Generate(_constructorDeserializationFieldsPattern, propertyValues, propertiesCount);
			result += Pattern.Generate(_getObjectDataPattern, classValues, 1);
			result += Pattern.Generate(_getObjectDataAddFieldsPattern, propertyValues, propertiesCount);
			result += Pattern.Generate(_getObjectDataEndPattern, classValues, 1);
			// The OnSerializing and OnDeserialized stubs are emitted only when
			// AddSerializingMethods is set, between GetObjectData and the properties section.
			if (_addSerializingMethods)
				result += Pattern.Generate(_onSerializingOnDeserializedPattern, classValues, 1);
			result += Pattern.Generate(_propertiesHeaderPattern, classValues, 1);
			result += Pattern.Generate(_propertyPattern, propertyValues, propertiesCount);
			result += Pattern.Generate(_closeClassPattern, classValues, 1);

			return result;
		}

		#endregion

		#region ICloneable Members ----------------------------------------------------

		/// <summary>
		/// Возвращает глубокую копию объекта.
		/// </summary>
		public override object Clone()
		{
			// Delegates to the cloning constructor, which copies every field and clones each
			// contained property entry.
			return new ClassInfo(this);
		}

		#endregion

		#region Pattern ---------------------------------------------------------------

		/// <summary>
		/// Every $Key$ placeholder in a pattern is a key of the dictionary Generate passes with
		/// that pattern: classValues for the once-only sections, propertyValues for the
		/// per-property ones.
		/// </summary>
		private static string _headerPattern =
@"
    /// <summary>
    /// $Description$
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class $Name$ : $BaseClass$
    {
        // Переменные ------------------------------------------------------------
";

		/// <summary>
		/// Yields one field per property; $DefaultValue$ is either empty or an " = value"
		/// initializer.
		/// </summary>
		private static string _fieldsPattern =
@"
        /// <summary>
        /// Поле, содержащее значение свойства <see cref=""$Name$""/>.
        /// </summary>
        protected $Type$ $FieldName$$DefaultValue$;
";

		private static string _constructorsPattern =
@"
        // Конструкторы ----------------------------------------------------------

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public $Name$()
            : base()
        {
        }

        /// <summary>
        /// Конструктор клонирования.
        /// </summary>
        public $Name$($Name$ other)
            : this()
        {
        }

        /// <summary>
        /// Конструктор десериализации.
        /// </summary>
        protected $Name$(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {";

		/// <summary>
		/// The field name doubles as the serialization key, matching the AddValue lines emitted by
		/// the pattern below, so the generated load and save code agree.
		/// </summary>
		private static string _constructorDeserializationFieldsPattern =
@"
            $FieldName$ = ($Type$)info.GetValue(""$FieldName$"", typeof($Type$));";

		private static string _getObjectDataPattern =
@"
        }

        // ISerializable Members -------------------------------------------------

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
";

		private static string _getObjectDataAddFieldsPattern =
@"
            info.AddValue(""$FieldName$"", $FieldName$);";

		private static string _getObjectDataEndPattern =
@"
        }
";

		private static string _onSerializingOnDeserializedPattern =
@"
        //------------------------------------------------------------------------

        /// <summary>
        /// Метод, вызываемый по завершении десериализации объекта.
        /// </summary>
        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
        }

        /// <summary>
        /// Метод, вызываемый перед выполнением сериализации объекта.
        /// </summary>
        [OnSerializing]
        protected void OnSerializingMethod(StreamingContext context)
        {
        }
";

		private static string _propertiesHeaderPattern =
@"
        // Свойства --------------------------------------------------------------
";

		/// <summary>
		/// Generated setters follow the same rule as the setters in this file: assign and raise the
		/// change event only when the value differs.
		/// </summary>
		private static string _propertyPattern =
@"
        /// <summary>
        /// $Description$
        /// </summary>
        [DisplayName(""$DisplayName$"")]
        [Description(""$Description$"")]
        [Browsable($Browsable$)]
        [ReadOnly($ReadOnly$)]
        [Order($Order$)]
        public virtual $Type$ $Name$
        {
            get { return $FieldName$; }
            set
            {
                if ($FieldName$ != value)
                {
                    $FieldName$ = value;
                    RaisePropertyChangedEvent(""$Name$"");
                }
            }
        }
";

		/// <summary>
		/// Closes the generated class; its Clone calls the cloning constructor emitted by the
		/// constructors pattern.
		/// </summary>
		private static string _closeClassPattern =
@"
        // Методы ----------------------------------------------------------------

        /// <summary>
        /// Переопределение метода <see cref=""object.ToString()""/>.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return base.ToString();
        }

        // ICloneable Members ----------------------------------------------------
        
        /// <summary>
        /// Возвращает копию объекта.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new $Name$(this);
        }
    }
";
		#endregion
	}
}

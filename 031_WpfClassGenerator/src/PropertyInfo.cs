using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using BaseCommonLibrary;

namespace WpfClassGenerator
{
	/// <summary>
	/// Класс, представляющий информацию о свойствах класса.
	/// </summary>
	[Serializable]
	public class PropertyInfo : BaseBeginEndUpdateClass
	{
		#region Переменные --------------------------------------------------------

		/// <summary>
		/// Имя свойства.
		/// </summary>
		protected string _name = "NewProperty";

		/// <summary>
		/// Описание свойства.
		/// </summary>
		protected string _description = "Возвращает / Устанавливает ";

		/// <summary>
		/// Тип свойства.
		/// </summary>
		protected string _type = "string";

		/// <summary>
		/// Имя поля, скрывающего свойство.
		/// </summary>
		protected string _fieldName = "_newProperty";

		/// <summary>
		/// Отображаемое имя свойства.
		/// </summary>
		protected string _displayName = "NewProperty";

		/// <summary>
		/// Порядок следования свойства при отображении.
		/// </summary>
		protected int _order;

		/// <summary>
		/// Признак того, что свойство отображается в браузере.
		/// </summary>
		protected bool _browsable = true;

		/// <summary>
		/// Признак того, что свойство - только для чтения.
		/// </summary>
		protected bool _readOnly;

		/// <summary>
		/// Значение по умолчанию.
		/// </summary>
		protected string _defaultValue;

		#endregion

		#region Конструкторы ----------------------------------------------------------

		/// <summary>
		/// Конструктор по умолчанию.
		/// </summary>
		public PropertyInfo()
			: base()
		{
			AllowRaiseEvents = true;
		}

		/// <summary>
		/// Конструктор клонирования.
		/// </summary>
		public PropertyInfo(PropertyInfo other)
			: this()
		{
			// Every field is copied here. A new field must also be added to the deserialization
			// constructor and to GetObjectData, under the same key.
			_browsable = other._browsable;
			_description = other._description;
			_displayName = other._displayName;
			_fieldName = other._fieldName;
			_name = other._name;
			_order = other._order;
			_readOnly = other._readOnly;
			_type = other._type;
			_defaultValue = other._defaultValue;
			RaisePropertyChangedEventsInEndUpdate = other.RaisePropertyChangedEventsInEndUpdate;
			AllowProcessInnerChangedEvents = other.AllowProcessInnerChangedEvents;
		}

		/// <summary>
		/// Конструктор десериализации.
		/// </summary>
		protected PropertyInfo(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The deserialization path does not go through PropertyInfo(), so the flag is set here
			// as well.
			AllowRaiseEvents = true;
			_name = (string)info.GetValue("_name", typeof(string));
			_description = (string)info.GetValue("_description", typeof(string));
			_type = (string)info.GetValue("_type", typeof(string));
			_fieldName = (string)info.GetValue("_fieldName", typeof(string));
			_displayName = (string)info.GetValue("_displayName", typeof(string));
			// _order is stored and restored, though ClassInfo.Generate uses the list position
			// instead.
			_order = (int)info.GetValue("_order", typeof(int));
			_browsable = (bool)info.GetValue("_browsable", typeof(bool));
			_readOnly = (bool)info.GetValue("_readOnly", typeof(bool));
			// Each key must be present in the stream, or GetValue throws. The names match those
			// written in GetObjectData.
			_defaultValue = (string)info.GetValue("_defaultValue", typeof(string));
		}

		#endregion

		#region ISerializable Members -------------------------------------------------

		/// <summary>
		/// Основной метод интерфейса <see cref="ISerializable"/>.
		/// </summary>
		/// <param name="info">Хранилище параметров сериализации.</param>
		/// <param name="context">Контекст сериализации.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("_name", _name);
			info.AddValue("_description", _description);
			info.AddValue("_type", _type);
			info.AddValue("_fieldName", _fieldName);
			info.AddValue("_displayName", _displayName);
			info.AddValue("_order", _order);
			info.AddValue("_browsable", _browsable);
			info.AddValue("_readOnly", _readOnly);
			info.AddValue("_defaultValue", _defaultValue);
		}

		#endregion

		#region Свойства --------------------------------------------------------------

		/// <summary>
		/// Имя свойства.
		/// </summary>
		public virtual string Name
		{
			get { return _name; }
			set
			{
				if (_name != value)
				{
					// Computed before _name changes. DisplayName keeps following Name only while
					// it is empty or still equal to the old name, so a display name entered
					// separately survives renames.
					bool display = String.IsNullOrEmpty(_displayName) || _displayName == _name;
					_name = value;
					// The Name notification fires before the FieldName and DisplayName
					// notifications it causes.
					RaisePropertyChangedEvent("Name");
					if (!String.IsNullOrEmpty(value) && value.Length >= 1)
						FieldName = "_" + Char.ToLower(value[0]) + (value.Length > 1 ? value.Substring(1) : "");
					if (!String.IsNullOrEmpty(value) && display)
						DisplayName = _name;
				}
			}
		}

		/// <summary>
		/// Описание свойства.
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
		/// Тип свойства.
		/// </summary>
		public virtual string Type
		{
			get { return _type; }
			set
			{
				if (_type != value)
				{
					_type = value;
					RaisePropertyChangedEvent("Type");
				}
			}
		}

		/// <summary>
		/// Имя поля, скрывающего свойство.
		/// </summary>
		public virtual string FieldName
		{
			get { return _fieldName; }
			set
			{
				if (_fieldName != value)
				{
					_fieldName = value;
					RaisePropertyChangedEvent("FieldName");
				}
			}
		}

		/// <summary>
		/// Отображаемое имя свойства.
		/// </summary>
		public virtual string DisplayName
		{
			get { return _displayName; }
			set
			{
				if (_displayName != value)
				{
					_displayName = value;
					RaisePropertyChangedEvent("DisplayName");
				}
			}
		}

		/// <summary>
		/// Порядок следования свойства при отображении.
		/// </summary>
		public virtual int Order
		{
			get { return _order; }
			set
			{
				if (_order != value)
				{
					_order = value;
					RaisePropertyChangedEvent("Order");
				}
			}
		}

		/// <summary>
		/// Признак того, что свойство отображается в браузере.
		/// </summary>
		public virtual bool Browsable
		{
			get { return _browsable; }
			set
			{
				if (_browsable != value)
				{
					_browsable = value;
					RaisePropertyChangedEvent("Browsable");
				}
			}
		}

		/// <summary>
		/// Признак того, что свойство - только для чтения.
		/// </summary>
		public virtual bool ReadOnly
		{
			get { return _readOnly; }
			set
			{
				if (_readOnly != value)
				{
					_readOnly = value;
					RaisePropertyChangedEvent("ReadOnly");
				}
			}
		}

		/// <summary>
		/// Значение по умолчанию.
		/// </summary>
		public virtual string DefaultValue
		{
			get { return _defaultValue; }
			set
			{
				if (_defaultValue != value)
				{
					_defaultValue = value;
					RaisePropertyChangedEvent("DefaultValue");
				}
			}
		}

		#endregion

		#region ICloneable Members ----------------------------------------------------

		/// <summary>
		/// Возвращает копию объекта.
		/// </summary>
		public override object Clone()
		{
			return new PropertyInfo(this);
		}

		#endregion
	}
}

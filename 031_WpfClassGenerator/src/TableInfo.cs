/*
 * Holds a table description (name, comment, names of a key sequence and a before-insert trigger,
 * and a collection of TableField entries) as a change-notifying, serializable object. Setting Name
 * also fills in the sequence and trigger names. The field list is saved and restored along with
 * the scalar values through ISerializable, using matching keys in GetObjectData and the
 * deserialization constructor.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using BaseCommonLibrary;

namespace WpfClassGenerator
{
	/// <summary>
	/// Saved through GetObjectData and restored through the protected deserialization constructor,
	/// both keyed by field name.
	/// </summary>
	[Serializable]
	public class TableInfo : BaseBeginEndUpdateClass
	{
		#region Переменные --------------------------------------------------------

		/// <summary>
		/// Имя таблицы.
		/// </summary>
		protected string _name = "NewTable";

		/// <summary>
		/// Комментарий к таблице.
		/// </summary>
		protected string _comment = "Comments";

		/// <summary>
		/// Имя последовательности, используемой для генерации первичного ключа.
		/// </summary>
		protected string _sequenceName;

		/// <summary>
		/// Имя триггера, заполняющего первичный ключ при вставке записи.
		/// </summary>
		protected string _triggerName;

		/// <summary>
		/// Поля таблицы.
		/// </summary>
		protected ObservableCollection<TableField> _tableFields = new ObservableCollection<TableField>();

		#endregion

		#region Конструкторы ----------------------------------------------------------

		/// <summary>
		/// Конструктор по умолчанию.
		/// </summary>
		public TableInfo()
			: base()
		{
			AllowRaiseEvents = true;
		}

		/// <summary>
		/// Конструктор десериализации.
		/// </summary>
		protected TableInfo(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The keys read here must match those written in GetObjectData; the field collection
			// from the initializer is replaced by the stored one.
			AllowRaiseEvents = true;
			_name = (string)info.GetValue("_name", typeof(string));
			_comment = (string)info.GetValue("_comment", typeof(string));
			_sequenceName = (string)info.GetValue("_sequenceName", typeof(string));
			_triggerName = (string)info.GetValue("_triggerName", typeof(string));
			_tableFields = (ObservableCollection<TableField>)info.GetValue("_tableFields", typeof(ObservableCollection<TableField>));
		}

		#endregion

		#region ISerializable Members -------------------------------------------------

		/// <summary>
		/// Writes the base data first, then each field under its own name as the key.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("_name", _name);
			info.AddValue("_comment", _comment);
			info.AddValue("_sequenceName", _sequenceName);
			info.AddValue("_triggerName", _triggerName);
			info.AddValue("_tableFields", _tableFields);
		}

		#endregion

		#region Свойства --------------------------------------------------------------

		/// <summary>
		/// Имя таблицы.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set 
			{ 
				// When the name changes to a non-empty value, the sequence and trigger names are
				// overwritten through their setters, so each raises its own change event after
				// "Name": name ORDERS gives ORDERS_SEQUENCE and ORDERS_BEFORE_INSERT. A null or
				// empty name keeps the previous derived names.
				if (_name != value)
				{
					_name = value;
					RaisePropertyChangedEvent("Name");
					if (!String.IsNullOrEmpty(value))
						SequenceName = _name + "_SEQUENCE";
					if (!String.IsNullOrEmpty(value))
						TriggerName = _name + "_BEFORE_INSERT";
				}
			}
		}

		/// <summary>
		/// Raises a change event only when the new comment differs from the current one.
		/// </summary>
		public string Comment
		{
			get { return _comment; }
			set
			{
				if (_comment != value)
				{
					_comment = value;
					RaisePropertyChangedEvent("Comment");
				}
			}
		}

		public string SequenceName
		{
			get { return _sequenceName; }
			set
			{
				if (_sequenceName != value)
				{
					_sequenceName = value;
					RaisePropertyChangedEvent("SequenceName");
				}
			}
		}

		public string TriggerName
		{
			get { return _triggerName; }
			set
			{
				if (_triggerName != value)
				{
					_triggerName = value;
					RaisePropertyChangedEvent("TriggerName");
				}
			}
		}

		/// <summary>
		/// Exposes the live collection with no setter; callers add or remove fields on it directly.
		/// </summary>
		public ObservableCollection<TableField> TableFields { get { return _tableFields; } }

		#endregion

		#region Методы ----------------------------------------------------------------

		public string Generate()
		{
			return "";
		}

		#endregion
	}
}

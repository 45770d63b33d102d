/*
 * Describes one column of a database table: its name, SQL type, nullability, default, comment and
 * key flags, plus the foreign-key constraint name and the referenced table and field. Each
 * property setter stores the value and raises a change notification only when the value differs,
 * so bound views are not sent redundant events. Setting Name also fills in the constraint name and
 * the referenced table and field from it. Clone goes through the copy constructor, and the
 * serialization pair saves and restores the column values under field-name keys.
 */
using System;

namespace WpfClassGenerator
{
	[Serializable]
    public class TableField : BaseCommonLibrary.BaseBeginEndUpdateClass
    {
		protected string _name = "NewField";
		protected string _type = "NUMBER";
		protected bool _notNull = false;
		protected string _defaultValue;
		protected string _comment;
		protected bool _primaryKey = false;
		protected bool _foreignKey;
		protected string _constraintName;
		protected string _externalTable;
		protected string _externalField;
		private string _tableName;

		public TableField()
		{
			AllowRaiseEvents = true;
		}

		/// <summary>
		/// Copy constructor used by Clone. It chains to the default constructor so events stay
		/// enabled, then copies the column values and the base class's update-event settings.
		/// </summary>
		public TableField(TableField other)
			: this()
		{
			_notNull = other._notNull;
			_comment = other._comment;
			_defaultValue = other._defaultValue;
			_name = other._name;
			_type = other._type;
			_primaryKey = other._primaryKey;
			_foreignKey = other._foreignKey;

			RaisePropertyChangedEventsInEndUpdate = other.RaisePropertyChangedEventsInEndUpdate;
			AllowProcessInnerChangedEvents = other.AllowProcessInnerChangedEvents;
		}

		#region Serialization

		/// <summary>
		/// Reads back the keys written by GetObjectData. The key strings in both methods must match
		/// exactly, or deserialization fails.
		/// </summary>
		protected TableField(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			AllowRaiseEvents = true;
			_name =			(string)info.GetValue("_name", typeof(string));
			_comment =		(string)info.GetValue("_comment", typeof(string));
			_type =			(string)info.GetValue("_type", typeof(string));
			_notNull =		(bool)info.GetValue("_notNull", typeof(bool));
			_defaultValue = (string)info.GetValue("_defaultValue", typeof(string));
			_primaryKey =	(bool)info.GetValue("_primaryKey", typeof(bool));
			_foreignKey =	(bool)info.GetValue("_foreignKey", typeof(bool));
		}
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("_name", _name);
			info.AddValue("_comment", _comment);
			info.AddValue("_type", _type);
			info.AddValue("_notNull", _notNull);
			info.AddValue("_defaultValue", _defaultValue);
			info.AddValue("_primaryKey", _primaryKey);
			info.AddValue("_foreignKey", _foreignKey);
		}


		#endregion Serialization

        /// <summary>
        /// This is a plain field with no change notification. The Name setter reads it when it
        /// builds the constraint name, so set it before Name.
        /// </summary>
        public string TableName { get => _tableName; set => _tableName = value; }

        public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if (_name != value)
				{
					_name = value;
					RaisePropertyChangedEvent("Name");
					// Example: TableName "ORDERS" and Name "CUSTOMER_ID" give ConstraintName
					// "FK_ORDERS_CUSTOMER_ID", ExternalField "CUSTOMER_ID" and ExternalTable
					// "CUSTOMER". A name without the "_ID" suffix is used whole as the table. A
					// null or empty name leaves these three unchanged. Each derived setter raises
					// its own event after "Name".
					if (!string.IsNullOrEmpty(value)) ConstraintName = "FK_" + TableName + "_" + _name;
					if (!string.IsNullOrEmpty(value)) ExternalField = _name;
					if (!string.IsNullOrEmpty(value)) if (_name.EndsWith("_ID")) ExternalTable = _name.Substring(0, _name.Length - "_ID".Length); else ExternalTable = _name;
				}
			}
		}


        public string Type
		{
			get
			{
				return _type;
			}
			set
			{
				if (_type != value)
				{
					_type = value;
					RaisePropertyChangedEvent("Type");
				}
			}
		}
		public bool NotNull
		{
			get
			{
				return _notNull;
			}
			set
			{
				if (_notNull != value)
				{
					_notNull = value;
					RaisePropertyChangedEvent("NotNull");
				}
			}
		}
		public string DefaultValue
		{
			get
			{
				return _defaultValue;
			}
			set
			{
				if (_defaultValue != value)
				{
					_defaultValue = value;
					RaisePropertyChangedEvent("DefaultValue");
				}
			}
		}
		public string Comment
		{
			get
			{
				return _comment;
			}
			set
			{
				if (_comment != value)
				{
					_comment = value;
					RaisePropertyChangedEvent("Comment");
				}
			}
		}

		public bool PrimaryKey
		{
			get
			{
				return _primaryKey;
			}
			set
			{
				if (_primaryKey != value)
				{
					_primaryKey = value;
					RaisePropertyChangedEvent("PrimaryKey");
				}
			}
		}


		public bool ForeignKey
		{
			get
			{
				return _foreignKey;
			}
			set
			{
				if (_foreignKey != value)
				{
					_foreignKey = value;
					RaisePropertyChangedEvent("ForeignKey");
				}
			}
		}

		public string ConstraintName
		{
			get
			{
				return _constraintName;
			}
			set
			{
				if (_constraintName != value)
				{
					_constraintName = value;
					RaisePropertyChangedEvent("ConstraintName");
				}
			}
		}

		public string ExternalTable
		{
			get
			{
				return _externalTable;
			}
			set
			{
				if (_externalTable != value)
				{
					_externalTable = value;
					RaisePropertyChangedEvent("ExternalTable");
				}
			}
		}
		public string ExternalField
		{
			get
			{
				return _externalField;
			}
			set
			{
				if (_externalField != value)
				{
					_externalField = value;
					RaisePropertyChangedEvent("ExternalField");
				}
			}
		}

		/// <summary>
		/// Returns a new instance built by the copy constructor, so the clone holds its own field
		/// values.
		/// </summary>
		public override object Clone()
		{
			return new TableField(this);
		}
	}
}

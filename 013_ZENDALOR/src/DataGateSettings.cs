/*
 * Holds the configuration of one data gate: its name and type, a connection string, input and
 * output folders, login credentials, the poll period and the menu text for sending. Each property
 * registers its name in the base _properties list in both constructors. A setter raises a
 * property-changed event only when the new value differs from the stored one. DataGate reads
 * PollPeriod to choose between timer polling and watcher mode, and DirectoryDataGate reads
 * DirectoryIn and DirectoryOut.
 */
using System;
using System.ComponentModel;
using System.IO;

using BaseCommonLibrary;

namespace ZENDALOR
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class DataGateSettings : Settings
	{
		private string _name = string.Empty;
		private string _connectionString = string.Empty;
		private string _directoryIn = string.Empty;
		private string _directoryOut = string.Empty;
		private string _loginName = string.Empty;
		private string _password = string.Empty;

		private DataGateType _gateType;
		/// <summary>
		/// Default poll delay in seconds; DataGate treats 0 as watcher mode and -1 as no timer.
		/// </summary>
		private int _pollPeriod = 15;
		private bool _supportDataSending = true;

		private string _textForSendMenuItem;

		public DataGateSettings()
		{
			_properties.Add("Name");
			_properties.Add("GateType");
			_properties.Add("ConnectionString");
			_properties.Add("DirectoryIn");
			_properties.Add("DirectoryOut");
			_properties.Add("LoginName");
			_properties.Add("Password");
			_properties.Add("PollPeriod");
			_properties.Add("SupportDataSending");
			_properties.Add("TextForSendMenuItem");
		}

		/// <summary>
		/// Copies the name, type, connection string, folders, credentials and poll period from
		/// other. The property names are added again here because this constructor does not run the
		/// parameterless one.
		/// </summary>
		public DataGateSettings(DataGateSettings other)
			: base(other)
		{
			_properties.Add("Name");
			_properties.Add("GateType");
			_properties.Add("ConnectionString");
			_properties.Add("DirectoryIn");
			_properties.Add("DirectoryOut");
			_properties.Add("LoginName");
			_properties.Add("Password");
			_properties.Add("PollPeriod");
			_properties.Add("SupportDataSending");
			_properties.Add("TextForSendMenuItem");

			_name = other._name;
			_gateType = other._gateType;
			_connectionString = other._connectionString;
			_directoryIn = other._directoryIn;
			_directoryOut = other._directoryOut;
			_loginName = other._loginName;
			_password = other._password;
			_pollPeriod = other._pollPeriod;
		}

		public string Name
		{
			get { return _name; }
			set
			{
				if (_name != value)
				{
					_name = value;
					RaisePropertyChangedEvent("Name");
				}
			}
		}

		public DataGateType GateType
		{
			get { return _gateType; }
			set
			{
				if (_gateType != value)
				{
					_gateType = value;
					RaisePropertyChangedEvent("GateType");
				}
			}
		}
		/// <summary>
		/// Строка подключения к базе данных
		/// </summary>
		public string ConnectionString
		{
			get { return _connectionString; }
			set
			{
				if (_connectionString != value)
				{
					_connectionString = value;
					RaisePropertyChangedEvent("ConnectionString");
				}
			}
		}

		public string DirectoryIn
		{
			get
			{
				return _directoryIn;
			}
			set
			{
				if (_directoryIn != value)
				{
					// Both slash kinds become the platform separator, so a/b\c is stored as a\b\c
					// on Windows and a/b/c on Unix. The comparison above uses the raw value, so
					// the event can fire even when the normalized text is unchanged. The value
					// must not be null, because Replace is called on it.
					_directoryIn = value.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
					RaisePropertyChangedEvent("DirectoryIn");
				}
			}
		}

		public string DirectoryOut
		{
			get { return _directoryOut; }
			set
			{
				if (_directoryOut != value)
				{
					_directoryOut = value.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
					RaisePropertyChangedEvent("DirectoryOut");
				}
			}
		}

		public string LoginName
		{
			get { return _loginName; }
			set
			{
				if (_loginName != value)
				{
					_loginName = value;
					RaisePropertyChangedEvent("LoginName");
				}
			}
		}

		public string Password
		{
			get { return _password; }
			set
			{
				if (_password != value)
				{
					_password = value;
					RaisePropertyChangedEvent("Password");
				}
			}
		}

		public int PollPeriod
		{
			get { return _pollPeriod; }
			set
			{
				if (_pollPeriod != value)
				{
					_pollPeriod = value;
					RaisePropertyChangedEvent("PollPeriod");
				}
			}
		}

		public bool SupportDataSending
		{
			get { return _supportDataSending; }
			set
			{
				if (_supportDataSending != value)
				{
					_supportDataSending = value;
					RaisePropertyChangedEvent("SupportDataSending");
				}
			}
		}

		public string TextForSendMenuItem
		{
			get
			{
				// An empty or null menu text falls back to Name, so the getter can return a value
				// the setter never received.
				if (string.IsNullOrEmpty(_textForSendMenuItem))
				{
					return Name;
				}
				return _textForSendMenuItem;
			}
			set
			{
				if (_textForSendMenuItem != value)
				{
					_textForSendMenuItem = value;
					RaisePropertyChangedEvent("TextForSendMenuItem");
				}
			}
		}
	}
}

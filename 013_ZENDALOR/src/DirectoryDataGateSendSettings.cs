/*
 * Optional per-send settings that DirectoryDataGate.ExecuteSend reads when they are passed as its
 * settings argument. They can give a file name replacing the timestamped one, a subfolder under
 * DirectoryOut, an encoding replacing UTF-8, and a ToStringHandler that produces the text instead
 * of Telegram.Text or the string itself. A null or empty value leaves the default in place. Each
 * property registers its name and raises a change event only when the value differs.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Text;

using BaseCommonLibrary;

#endregion

namespace ZENDALOR
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class DirectoryDataGateSendSettings : Settings
	{
		private string _fileName;
		private string _subfolderPath;
		private Encoding _encoding;
		private ToStringHandler _toStringMethod;

		public DirectoryDataGateSendSettings()
		{
			_properties.Add("FileName");
			_properties.Add("SubfolderPath");
			_properties.Add("Encoding");
			_properties.Add("ToStringMethod");
		}

		public DirectoryDataGateSendSettings(DirectoryDataGateSendSettings other)
			: base(other)
		{
			_properties.Add("FileName");
			_properties.Add("SubfolderPath");
			_properties.Add("Encoding");
			_properties.Add("ToStringMethod");

			_fileName = other._fileName;
			_subfolderPath = other._subfolderPath;
			_encoding = other._encoding;
			// The delegate reference is copied, so both settings objects call the same method.
			_toStringMethod = other._toStringMethod;
		}

		public string FileName
		{
			get { return _fileName; }
			set
			{
				if (_fileName != value)
				{
					_fileName = value;
					RaisePropertyChangedEvent("FileName");
				}
			}
		}

		public string SubfolderPath
		{
			get { return _subfolderPath; }
			set
			{
				if (_subfolderPath != value)
				{
					_subfolderPath = value;
					RaisePropertyChangedEvent("SubfolderPath");
				}
			}
		}

		public Encoding Encoding
		{
			get { return _encoding; }
			set
			{
				if (_encoding != value)
				{
					_encoding = value;
					RaisePropertyChangedEvent("Encoding");
				}
			}
		}

		public ToStringHandler ToStringMethod
		{
			get { return _toStringMethod; }
			set
			{
				if (_toStringMethod != value)
				{
					_toStringMethod = value;
					RaisePropertyChangedEvent("ToStringMethod");
				}
			}
		}
	}
}

/*
 * Holds one serializable log entry: its text, an optional attached object, a type, a comment and a
 * timestamp. The properties are plain get/set wrappers over the fields. ToString assembles them
 * into a readable line, with the comment and the attachment each placed on a line of their own.
 */
using System;

namespace BaseCommonLibrary
{
	/// <summary>Элемент лога</summary>
	[Serializable]
	public class LogRecord
	{
		String _text = String.Empty;
		Object _attachment;
		LogRecordType _type;
		String _comment = String.Empty;
		/// <summary>
		/// Defaults to the UTC moment the record is created; ToString formats this value as stored,
		/// without converting it to local time.
		/// </summary>
		DateTime _time = DateTime.UtcNow;
		#region Constructor
		/// <summary>Элемент лога</summary>
		public LogRecord() { }

		#endregion

		#region Свойства
		/// <summary>Содержимое записи</summary>
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}
		/// <summary>Прикрепленный объект</summary>
		public Object Attachment
		{
			get { return _attachment; }
			set { _attachment = value; }
		}
		/// <summary>Тип события</summary>
		public LogRecordType Type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>Дополнительный комментарий</summary>
		public string Comment
		{
			get { return _comment; }
			set { _comment = value; }
		}
		/// <summary>Время записи</summary>
		public DateTime Time
		{
			get { return _time; }
			set { _time = value; }
		}
		#endregion
		#region ToString()
		/// <summary>Строковое выражение записи журнала</summary>
		public override string ToString() { return ToString("HH:mm:ss dd.MM.yyyy"); }
		/// <summary>Строковое выражение записи журнала</summary>
		public string ToString(string dateTimeFormatString)
		{
			// Comment and attachment lines are appended only when present. For example, text
			// "Start" with comment "ok" yields "<time> - <type>: Start\r\nComment: ok".
			return _time.ToString(dateTimeFormatString) + " - " + (ReferenceEquals(null, _type) ? "" : _type + ": ") + _text +
				(String.IsNullOrEmpty(_comment) ? "" : "\r\nComment: " + _comment) +
				(ReferenceEquals(null, _attachment) ? "" : "\r\nAttachment: " + _attachment);
		}
		#endregion
	}
}

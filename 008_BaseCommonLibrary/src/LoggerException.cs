using System;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Сериализуемое описание исключения.
	/// </summary>
	[Serializable]
	public class LoggerException
	{
		protected Exception _exception;
		protected string _helpLink;
		protected string _message;
		protected string _source;
		protected string _stackTrace;
		protected string _targetSite;
		protected LoggerException _innerException;
		protected string _position;

		/// <summary>
		/// Создает пустое описание исключения.
		/// </summary>
		public LoggerException() { }
		/// <summary>
		/// Создает описание по заданному исключению.
		/// </summary>
		public LoggerException(Exception error)
		{
			// Goes through the property setter so that all text fields are copied from the
			// exception.
			Exception = error;
		}

		/// <summary>
		/// Возвращает или задает исходное исключение; при задании копирует его данные.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public Exception Exception
		{
			get { return _exception; }
			set
			{
				_exception = value;
				if(!ReferenceEquals(null, value))
				{
					_helpLink = value.HelpLink;
					_source = value.Source;
					_message = value.Message;
					_stackTrace = value.StackTrace;
					_targetSite = ReferenceEquals(null, value.TargetSite) ? null : value.TargetSite.ToString();
					// Inner exceptions are converted recursively, so the whole chain becomes
					// serializable text fields.
					_innerException = ReferenceEquals(null, value.InnerException) ? null : new LoggerException { Exception = value.InnerException };
				}
				else
				{
					// Assigning null clears every copied field, but Position is kept because it
					// never comes from the exception.
					_targetSite = null;
					_helpLink = _source = _message = _stackTrace = null;
					_innerException = null;
				}
			}
		}
		/// <summary>
		/// Возвращает или задает ссылку на файл справки, связанный с этим исключением.
		/// </summary>
		public string HelpLink
		{
			get { return _helpLink; }
			set { _helpLink = value; }
		}
		/// <summary>
		/// Возвращает или задает строку сообщения.
		/// </summary>
		public string Message
		{
			get { return _message; }
			set { _message = value; }
		}
		/// <summary>
		/// Возвращает или задает имя приложения или объекта, 
		/// которые вызывают ошибку.
		/// </summary>
		public string Source
		{
			get { return _source; }
			set { _source = value; }
		}
		/// <summary>
		/// Возвращает или задает трассировку текущего стека..
		/// </summary>
		public string StackTrace
		{
			get { return _stackTrace; }
			set { _stackTrace = value; }
		}
		/// <summary>
		/// Возвращает или задает текстовое описание метода, вызвавшего ошибку.
		/// </summary>
		public string TargetSite
		{
			get { return _targetSite; }
			set { _targetSite = value; }
		}
		/// <summary>
		/// Возвращает или задает описание внутреннего исключения.
		/// </summary>
		public LoggerException InnerException
		{
			get { return _innerException; }
			set { _innerException = value; }
		}
		/// <summary>
		/// Возвращает или задает позицию объекта-исключения.
		/// </summary>
		public string Position
		{
			get { return _position; }
			set { _position = value; }
		}

		/// <summary>
		/// Текстовое описание исключения.
		/// </summary>
		public override string ToString()
		{
			// With no source exception, the text falls back to the type name, even when the text
			// fields were set by hand.
			if(ReferenceEquals(null, _exception)) return base.ToString();
			return _exception.ToString();
		}
	}
}

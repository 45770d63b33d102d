using System;
using BaseCommonLibrary;

namespace ZENDALOR
{
	// Источник записи плана полета. Файл.
	[Serializable]
	public class FlightSourceFile : IFlightSource
	{
		// Заголовок документа
		protected string _caption;
		// Оригинальный текст
		protected string _text;
		// Пусть к оригинальному файлу
		protected string _path;
		// Дата последней модификации
		protected DateTime _modificationDate;
		
		// Конструктор
		public FlightSourceFile()
		{
		}
		public FlightSourceFile(string path, string text, DateTime modificationDate)
		{
			_path = path;
			_text = text;
			_modificationDate = modificationDate;
		}
		
		// Путь к файлу
		public string Path
		{
			get {return _path;}
			set {_path = value;}
		}
		
		// Оригинальный текст
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		// Дата последней модификации
		public DateTime ModificationDate
		{
			get { return _modificationDate; }
			set { _modificationDate = value; }
		}

		// Заголовок документа
		public string Caption
		{
			// The caption is computed each time from the file name and the day and time, for
			// example "plan.txt (05 1430)"; the _caption field is not used.
			get {return System.IO.Path.GetFileName(_path) + " (" + _modificationDate.ToString("dd HHmm") + ")";}
		}
		
		#region Реализация
		
		// Возвращает строковое представление объекта
		public override string ToString()
		{
			// Shows only the file name, so two files with the same name in different folders look
			// alike.
			return System.IO.Path.GetFileName(_path);
		}
		
		#endregion
	}
	
	
	// Источник записи плана полета. Заметка.
	[Serializable]
	public class FlightSourceNote : IFlightSource
	{
		// Заголовок документа
		protected string _caption;
		// Оригинальный текст
		protected string _note;
		// Дата последней модификации
		protected DateTime _modificationDate;
		
		// Заголовок документа
		public string Caption
		{
			// The caption contains only the day of month and the time, so notes saved at the same
			// minute on the same day in different months show identical captions.
			get {return "Заметка (" + _modificationDate.ToString("dd HHmm") + ")";}
		}
		
		// Дата последней модификации
		public DateTime ModificationDate
		{
			get { return _modificationDate; }
			set { _modificationDate = value; }
		}

		// Оригинальный текст
		public string Text
		{
			get { return _note; }
			set { _note = value; }
		}

		#region Реализация
		
		// Возвращает строковое представление объекта
		public override string ToString()
		{
			return Caption;
		}
		
		#endregion
		
		// Конструктор
		public FlightSourceNote()
		{
		}
	}
}

using System;
using System.Collections.Generic;
using System.Text;

using BaseCommonLibrary;
using System.Xml.Serialization;

namespace ZENDALOR
{
	/// <summary>
	/// Описывает результат диагностики некоторого объекта, содержащий в себе список записей диагностики (<see cref="DiagnosticRecord"/>)
	/// </summary>
	[Serializable]
	public class Diagnostics
	{
		/// <summary>
		/// Result holds the most severe type seen so far and depends on DiagnosticType values
		/// rising with severity.
		/// </summary>
		protected DiagnosticType _result;
		protected List<DiagnosticRecord> _records = new List<DiagnosticRecord>();

		public Diagnostics()
		{
		}

		/// <summary>
		/// Индексатор, позъволяющий получить все записи, связанные с заданным объектом
		/// </summary>
		public Diagnostics this[object linkedObject]
		{
			get
			{
				Diagnostics result = new Diagnostics();
				if (ReferenceEquals(null, linkedObject))
				{
					return result;
				}
				for (int i = 0; i < _records.Count; ++i)
				{
					DiagnosticRecord record = null;
					// Elements are read one at a time with a guard, so a list shrunk by another
					// thread skips that element instead of failing the whole lookup.
					try
					{
						record = _records[i];
					}
					catch (Exception ex)
					{
						Utils.Log.Add(ex);
						continue;
					}
					if ((!ReferenceEquals(null, record)) && ReferenceEquals(linkedObject, record.LinkedObject))
					{
						result.Add(record);
					}
				}
				return result;
			}
		}
		/// <summary>
		/// Результат диагностики
		/// </summary>
		public DiagnosticType Result
		{
			get
			{
				return _result;
			}
			set
			{
				_result = value;
			}
		}
		/// <summary>
		/// Список записей диагностики
		/// </summary>
		public List<DiagnosticRecord> Records
		{
			get
			{
				return _records;
			}
			// Setting the list does not recompute Result.
			set
			{
				_records = value;
			}
		}

		public void Clear()
		{
			_records.Clear();
			_result = DiagnosticType.Ok;
		}
		/// <summary>
		/// Объединяет текущие записи диагностики записями, указанными в переданном объекте <code>diagnostics</code>, включая результат диагностики
		/// </summary>
		/// <param name="diagnostics"></param>
		public void Add(Diagnostics diagnostics)
		{
			if (ReferenceEquals(null, diagnostics))
			{
				return;
			}
			for (int i = 0; i < diagnostics.Records.Count; ++i)
			{
				// Duplicates are detected by reference, so an equal but separate record is still
				// added.
				if (!_records.ContainsByRE(diagnostics.Records[i]))
				{
					_records.Add(diagnostics.Records[i]);
				}
			}
			// Result becomes the more severe of the two, even when no records were added.
			if (diagnostics.Result > _result)
			{
				_result = diagnostics.Result;
			}
		}
		/// <summary>
		/// Добавить заранее созданную запись диагностики
		/// </summary>
		/// <param name="record"></param>
		public void Add(DiagnosticRecord record)
		{
			// A record already present by reference is ignored and does not change Result.
			if (_records.ContainsByRE(record))
			{
				return;
			}
			_records.Add(record);
			if (record.Type > _result)
			{
				_result = record.Type;
			}
		}
		/// <summary>
		/// Добавить запись диагностики с указанными параметрами
		/// </summary>
		/// <param name="type"></param>
		/// <param name="content"></param>
		/// <param name="linkedObject"></param>
		/// <param name="comment"></param>
		/// <param name="time"></param>
		/// <returns></returns>
		public DiagnosticType Add(DiagnosticType type, DiagnosticRecordContent content, object linkedObject = null, string comment = "", DateTime? time = null)
		{
			// This overload does not check for duplicates, and it returns the given type rather
			// than the overall Result.
			_records.Add(new DiagnosticRecord(type, content, linkedObject, comment, time));
			if (type > _result)
			{
				_result = type;
			}
			return type;
		}

		/// <summary>
		/// Существует ли запись с заданным контекстом
		/// </summary>
		public bool Contains(DiagnosticRecordContent content)
		{
			return !ReferenceEquals(null, _records.Find(r => r.Content == content));
		}

		/// <summary>
		/// Получить текстовое представление диагностики
		/// </summary>
		public override string ToString()
		{
			// An empty set gives an empty string, with no separator lines.
			if (_records.Count == 0)
			{
				return string.Empty;
			}
			StringBuilder toString = new StringBuilder();
			toString.AppendLine(new string('=', 79));
			foreach (DiagnosticRecord record in _records)
			{
				// {0:16} is a format string, not a width, so the type description is not padded.
				toString.AppendLine(string.Format("{0:16} {1}", EnumHandler.GetEnumDescription(record.Type), record.ToString()));
			}
			toString.AppendLine(new string('=', 79));
			return toString.ToString();
		}
	}
}

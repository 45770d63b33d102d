using System;
using System.Text;
using System.Xml.Serialization;

using BaseCommonLibrary;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZENDALOR
{
	/// <summary>
	/// Запись диагностики, описывающая определенный контекст ошибки
	/// </summary>
	[Serializable]
	public class DiagnosticRecord : ISerializable
	{
		/// <summary>
		/// Контекст ошибки
		/// </summary>
		public DiagnosticRecordContent Content { get; set; }

		/// <summary>
		/// Тип ошибки
		/// </summary>
		public DiagnosticType Type { get; set; }

		/// <summary>
		/// Дата и время
		/// </summary>
		public DateTime Time { get; set; }

		/// <summary>
		/// Связанный с диагностикой объект
		/// </summary>
		public object LinkedObject { get; set; }

		/// <summary>
		/// Комментарий к записи диагностики
		/// </summary>
		public string Comment { get; set; }

		public DiagnosticRecord()
		{
			Type = DiagnosticType.Ok;
		}

		public DiagnosticRecord(DiagnosticType type, DiagnosticRecordContent content, object linkedObject = null, string comment = "", DateTime? time = null)
		{
			Type = type;
			Content = content;
			LinkedObject = linkedObject;
			Comment = comment;
			Time = time.HasValue ? time.Value : DateTime.UtcNow;

			// A Field target also gets this record attached to its own diagnostics during
			// construction.
			if (this.LinkedObject is Field)
			{
				(LinkedObject as Field).AddDiagnostic(this);
			}
		}

		/// <summary>
		/// Получить строку с описанием ошибки
		/// </summary>
		public override string ToString()
		{
			if (!string.IsNullOrEmpty(Comment))
			{
				return Comment;
			}
			return EnumHandler.GetEnumDescription(Content);
		}

		/// <summary>
		/// The field keys and types must match between this constructor and GetObjectData.
		/// </summary>
		protected DiagnosticRecord(SerializationInfo info, StreamingContext context)
		{
			Content = (DiagnosticRecordContent)info.GetValue("c", typeof(int));
			Type = (DiagnosticType)(byte)info.GetValue("y", typeof(byte));
			Time = info.GetDateTime("t");
			LinkedObject = info.GetValue("o", typeof(object));
			Comment = info.GetString("m");
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			object linkedObjectToSerialize = null;
			// Field targets are written as null, so after a round trip the record loses its link
			// to the Field.
			if (!(LinkedObject is Field))
			{
				linkedObjectToSerialize = LinkedObject;
			}
			info.AddValue("c", (int)Content);
			info.AddValue("y", (byte)Type);
			info.AddValue("t", Time);
			info.AddValue("o", linkedObjectToSerialize);
			info.AddValue("m", Comment);
		}
	}
}

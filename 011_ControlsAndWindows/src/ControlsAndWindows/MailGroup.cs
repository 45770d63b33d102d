using System;
using System.ComponentModel;

using BaseCommonLibrary;

namespace ControlsAndWindows
{
	#region MailGroup

	/// <summary>
	/// Группы почты
	/// </summary>
	[Serializable, TypeConverter(typeof(EnumTypeConverter))]
	public enum MailGroup
	{
		/// <summary>
		/// Входящие
		/// </summary>
		[Description("Входящие")]
		Incoming,

		/// <summary>
		/// Исходящие
		/// </summary>
		[Description("Исходящие")]
		Outgoing,

		/// <summary>
		/// Отправленные
		/// </summary>
		[Description("Отправленные")]
		Sent,
	}

	#endregion MailGroup
}

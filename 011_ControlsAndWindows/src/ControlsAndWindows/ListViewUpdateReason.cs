using System;
using System.Windows.Forms;
using System.ComponentModel;

using BaseCommonLibrary;

namespace ControlsAndWindows
{
	#region ListViewUpdateReason

	/// <summary>
	/// Values are implicit, 0 to 3 in order. UpdateItem concerns one object, FullUpdate rebuilds
	/// everything, and Sort only reorders.
	/// </summary>
	[Serializable, TypeConverter(typeof(EnumTypeConverter))]
	public enum ListViewUpdateReason
	{
		/// <summary>
		/// Изменился отдельный объект
		/// </summary>
		[Description("Будь изменен")]
		[Attachment("")]
		UpdateItem,

		/// <summary>
		/// Полное обновление
		/// </summary>
		[Description("Полное обновление")]
		[Attachment("")]
		FullUpdate,

		/// <summary>
		/// Пересортировка всех элементов
		/// </summary>
		[Description("Пересортировать")]
		[Attachment("")]
		Sort,

		/// <summary>
		/// Измененные элементы
		/// </summary>
		[Description("Изменить элементы")]
		[Attachment("")]
		ItemsChanged
	}

	#endregion ListViewUpdateReason
}

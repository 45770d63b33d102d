/*
 * Declares serializable enums for log records, chart units, time ranges, equipment state, task
 * state, weekdays and command state. Several carry Description or Attachment texts for display,
 * and EquipmentState and Days are flag sets meant to be combined bitwise.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BaseCommonLibrary
{
	[Serializable]
	public enum LogRecordType
	{
		[Description("Default")]
		Default,

		[Description("Ошибка")]
		Error,

		[Description("Предупреждение")]
		Warning,

		[Description("Отладка")]
		Debug,

		[Description("Событие")]
		Event,

		[Description("Информация")]
		Information,

		[Description("Изменение плана")]
		FlightUpdate,
	}

	/// <summary>
	/// The values are fixed explicitly, so stored numbers keep their meaning if members are
	/// reordered.
	/// </summary>
	[Serializable]
	public enum ChartUnit
	{
		Source = 0,
		Chart100 = 1,
		ZoomedChart = 2,
		Panel = 3,
		Independent = 4
	}

	[Serializable]
	[TypeConverter(typeof(EnumTypeConverter))]
	public enum TimeRangeKind
	{
		/// <summary>
		/// Once is 0, so Daily and Always follow as 1 and 2.
		/// </summary>
		[Description("Однократно")]
		Once = 0,

		[Description("По расписанию")]
		Daily,

		[Description("Всегда")]
		Always
	}

	/// <summary>
	/// IsActive, IsError and IsWarning are aliases with the same values, so formatting 1 may print
	/// either Active or IsActive; combined states add up, for example Active | Warning = 5.
	/// </summary>
	[Flags]
	[Serializable]
	[TypeConverter(typeof(EnumTypeConverter))]
	public enum EquipmentState
	{
		[Description("")]
		Inactive		= 0,
		[Description("")]
		Active			= 0x00000001,
		[Description("")]
		Error			= 0x00000002,
		[Description("")]
		Warning			= 0x00000004,
		IsActive		= Active,
		IsError			= Error,
		IsWarning		= Warning,
	}

	[Serializable]
	public enum TaskState
	{
		[Attachment("NotStarted")]
		NotStarted,
		[Attachment("Working")]
		Working,
		[Attachment("Completed")]
		Completed
	}

	/// <summary>
	/// Single days are separate bits, so Monday | Wednesday | Friday = 1 + 4 + 16 = 21.
	/// </summary>
	[Flags]
	[Serializable]
	[TypeConverter(typeof(EnumTypeConverter))]
	public enum Days
	{
		[Description("Никогда")]
		[Attachment("-")]
		None = 0,

		[Attachment("пн")]
		[Description("Понедельник")]
		Monday = 0x00000001,

		[Attachment("вт")]
		[Description("Вторник")]
		Tuesday = 0x00000002,

		[Attachment("ср")]
		[Description("Среда")]
		Wednesday = 0x00000004,
		
		[Attachment("чт")]
		[Description("Четверг")]
		Thursday = 0x00000008,
		
		[Attachment("пт")]
		[Description("Пятница")]
		Friday = 0x00000010,
		
		[Attachment("сб")]
		[Description("Суббота")]
		Saturday = 0x00000020,
		
		[Attachment("вс")]
		[Description("Воскресенье")]
		Sunday = 0x00000040,
		
		/// <summary>
		/// WorkDays is 0x1F = 1 + 2 + 4 + 8 + 16, Monday to Friday, and All is 0x7F, which adds
		/// Saturday 0x20 and Sunday 0x40.
		/// </summary>
		[Attachment("пн-пт")]
		[Description("По рабочим дням")]
		WorkDays = 0x0000001F, //С понедельника по пятницу

		[Attachment("пн-вс")]
		[Description("Все дни")]
		All = 0x0000007F
	}

	[Serializable]
	public enum CommandState
	{
		Ready,
		Performed,
		Performing,
		Undoing,
		Redoing,
	}
}

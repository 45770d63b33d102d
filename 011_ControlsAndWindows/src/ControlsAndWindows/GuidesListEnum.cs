/*
 * Enum naming the reference guides, valued 0 for AIP up to 12 for Fleet by declaration order. Each
 * member carries a Russian display text in Description for the attached EnumTypeConverter.
 * Reordering the members changes their values.
 */
using System;
using System.ComponentModel;

using BaseCommonLibrary;

namespace ControlsAndWindows
{
	#region GuidesListEnum

	/// <summary>
	/// Справочники
	/// </summary>
	[Serializable, TypeConverter(typeof(EnumTypeConverter))]
	public enum GuidesListEnum
	{
		[Description("АИП")]
		AIP,

		[Description("Воздушных трасс")]
		Airways,

		[Description("Маршрутов полетов")]
		FlightRoutes,

		[Description("Адресов")]
		Addresses,

		[Description("Типов ВС")]
		AircraftTypes,

		[Description("Категорий ВС")]
		AircraftCategories,

		[Description("Сезонное время")]
		DayLightStateTimes,

		[Description("Компаний")]
		Companies,

		[Description("Литер")]
		Literas,

		[Description("Контроллера")]
		MapPoint,
	    [Description("ЗЦ")]
	    AirspaceVolume,

        [Description("Проблемы")]
        EMailContacts,

        [Description("Флот")]
        Fleet
	}

	#endregion GuidesListEnum
}

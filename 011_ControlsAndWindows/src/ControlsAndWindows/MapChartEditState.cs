/*
 * Enum of map chart editing modes: browsing, or adding points, lines or zones. Each member carries
 * a display text and an icon file name, and AddNote and AddVector share the same icon.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using BaseCommonLibrary;

namespace ControlsAndWindows
{
	#region MapChartEditState

	[Serializable, TypeConverter(typeof(EnumTypeConverter))]
	public enum MapChartEditState
	{
		[Description("Обзор")]
		[Attachment("Mks-mode-view.png")]
		None,

        [Description("Точки")]
        [Attachment("Mks-mode-vector.png")]
        AddNote,

		[Description("Линии")]
		[Attachment("Mks-mode-vector.png")]
		AddVector,

		[Description("Зоны")]
		[Attachment("Mks-mode-polygon.png")]
		AddZone,
	}

	#endregion MapChartEditState
}

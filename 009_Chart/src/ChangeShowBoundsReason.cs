/*
 * Lists the reasons passed to IChart.SetViewArea when the shown area changes.
 */
using System;
using System.ComponentModel;

namespace Chart
	{
	[Serializable]
	[TypeConverter(typeof(BaseCommonLibrary.EnumTypeConverter))]
	public enum ChangeShowBoundsReason
		{
		Scroll,
		Zoom,
		Manual
		}
	}

/*
 * Enum of docking layouts: None = 0 as the default, then Split and Tab, shown through the shared
 * enum converter.
 */
using System;
using System.ComponentModel;

namespace ControlsAndWindows
{
	#region DockingUserControlTypes

	[Serializable, TypeConverter(typeof(BaseCommonLibrary.EnumTypeConverter))]
	public enum DockingUserControlTypes
	{
		None = 0,
		
		Split,
		
		Tab,
	}

	#endregion DockingUserControlTypes
}

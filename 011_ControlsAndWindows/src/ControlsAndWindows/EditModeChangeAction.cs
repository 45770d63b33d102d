/*
 * Enum of the three edit-mode transitions: starting an edit, or ending it while keeping or
 * discarding the changes.
 */
using System;
using System.Windows.Forms;

using System.ComponentModel;

using BaseCommonLibrary;

namespace ControlsAndWindows
{
	#region EditModeChangeAction

	[Serializable, TypeConverter(typeof(EnumTypeConverter))]
	public enum EditModeChangeAction
	{
		BeginEdit,

		EndAndSaveChanges,

		EndAndCancelChanges
	}

	#endregion EditModeChangeAction
}

using System;

namespace ControlsAndWindows
{
	#region KeyState

	/// <summary>
	/// Состояние клавиш и кнопок мыши
	/// </summary>
	[Serializable, Flags]
	public enum KeyState
	{
		/// <summary>
		/// Bits combine; for example, CTRL with MouseLeft gives 0x9.
		/// </summary>
		MouseLeft = 0x1,
		MouseRight = 0x2,
		SHIFT = 0x4,
		CTRL = 0x8,
		MouseMiddle = 0x10,
		ALT = 0x20
	}

	#endregion KeyState
}

using System;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Action type for list changed event
	/// </summary>
	[Serializable]
	[Flags]
	public enum ListOperation
	{
		/// <summary>
		/// Single bits so one event can report several operations.
		/// </summary>
		Add = 0x00000001,
		AddRange = 0x00000002,
		Remove = 0x00000004,
		RemoveRange = 0x00000008,
		Insert = 0x00000010,
		Clearance = 0x00000020,
		SyncRequired = 0x00000040,
		UpdateItem = 0x00000080
	}
}

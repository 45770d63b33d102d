using System;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Delegate with an optional task argument defaulting to null.
	/// </summary>
	public delegate void StartupTaskMethod(StartupTask task = null);

	/// <summary>
	/// Marked Flags, yet the values past Transmitting are plain codes: AttentionRequired 3 equals
	/// Transmit|Transmitting and ChangedAfterTransmittion 5 equals Transmit|Completed, so compare
	/// with equality, not bit tests.
	/// </summary>
	[Serializable]
	[Flags]
	public enum TransmitionState
	{
		DoNotTransmit = 0,
		Transmit = 0x00000001, //есть данные на передачу
		Transmitting = 0x00000002, //идет передача
		AttentionRequired = 0x00000003, //Требуется обратить внимание - передача не состоялась
		Completed = 0x00000004, //данные успешно переданы
		ChangedAfterTransmittion = 0x00000005, //после передачи есть незаписанный изменения
	};	
}

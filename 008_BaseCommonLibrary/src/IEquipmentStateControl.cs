/*
 * Contract for objects that hold an EquipmentState flag set and raise an event when it changes.
 */
using System;

namespace BaseCommonLibrary
{
	public interface IEquipmentStateControl
	{
		EquipmentState EquipmentState { get; set; }
		event EventHandler<EquipmentStateEventArgs> EquipmentStateChanged;
		void RaiseEquipmentStateChanged(EquipmentState state);
	}
}

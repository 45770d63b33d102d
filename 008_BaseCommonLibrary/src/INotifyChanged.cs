/*
 * Declares the Changed and AfterChanged events, both with plain EventHandler signatures.
 */
using System;

namespace BaseCommonLibrary
{
	public interface INotifyChanged
	{
		event EventHandler Changed;
		event EventHandler AfterChanged;
	}
}

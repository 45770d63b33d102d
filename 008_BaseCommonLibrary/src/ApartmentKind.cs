/*
 * Declares a serializable enum with two members, Synchronous and Asynchronous.
 */
using System;

namespace BaseCommonLibrary
{
	[Serializable]
	public enum ApartmentKind { Synchronous, Asynchronous };
}

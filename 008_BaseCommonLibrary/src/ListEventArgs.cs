/*
 * Event arguments that describe a change to a list: the affected object, the operation, and an
 * index and count that default to -1 when not given.
 */
using System;

namespace BaseCommonLibrary
{
	public class ListEventArgs : System.EventArgs
	{
		#region readonly property
		public readonly Object Target;
		public readonly ListOperation Operation;
		public readonly Int32 Index = -1;
		public readonly Int32 Count = -1;
		#endregion readonly property

		#region Необходимые объекты.
		/// <summary>
		/// Shared instance built once by the static constructor, with Add, no target, and index and
		/// count both -1.
		/// </summary>
		public static readonly ListEventArgs Empty;
		#endregion Необходимые объекты.

		#region Конструкторы

		static ListEventArgs()
		{
			Empty = new ListEventArgs(ListOperation.Add, null, -1);
		}
		public ListEventArgs(ListOperation operation, Object target, Int32 index, Int32 count)
		{
			Target = target;
			Operation = operation;
			Index = index;
			Count = count;
		}

		/// <summary>
		/// Count keeps its initializer value of -1 in this overload.
		/// </summary>
		public ListEventArgs(ListOperation operation, Object target, Int32 index)
		{
			Target = target;
			Operation = operation;
			Index = index;
		}

		#endregion Конструкторы
	}
}

using System;
using System.Collections.Generic;
using System.Collections;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Список у которого можно подписаться на события
	/// </summary>
	public interface IEventedList: IList
	{
		/// <summary>
		/// Changed and AfterChanged are two notifications per change, letting subscribers react
		/// before and after other handlers.
		/// </summary>
		event EventHandler<ListEventArgs> Changed;
		event EventHandler<ListEventArgs> AfterChanged;

		void BeginUpdate();
		void EndUpdate();
		void EndUpdate(bool? raiseEventsMode);
	}
}

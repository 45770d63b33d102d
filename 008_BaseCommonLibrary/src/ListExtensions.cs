using System.Collections.Generic;

namespace BaseCommonLibrary
{
	/// <summary>Расширения для List&lt;T&gt;</summary>
	public static class ListExtensions
	{
		/// <summary>Проверка наличия <paramref name="item"/> объекта (ссылочная проверка)</summary>
		public static bool ContainsByRE<T>(this List<T> list, T item) { return Utils.ContainsByRE(list, item); }
	}
}

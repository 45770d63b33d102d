using System;
using System.Collections;
using System.Collections.Generic;

namespace BaseCommonLibrary
{
	public static class ListHandler
	{
		/// <summary>Удаляет объекты списка с совпадающими значениями</summary>
		public static int RemoveEquals(this IList list)
		{
			Int32 n = 0;

			// The list is locked for the whole pass; an outer loop index stays valid because only
			// items after it are removed.
			if(!ReferenceEquals(null, list)) lock(list)
			{
				for(int i = 0; i < list.Count; i++)
					for(int j = i + 1; j < list.Count;)
						if(list[i].Equals(list[j]))
						{
							// j is not advanced after a removal, because the next item has moved
							// into position j.
							list.RemoveAt(j);
							n++;
						}
						else j++;
			}
			//В итоге в массиве не будет оставщихся элементов с одинаковыми значениями.
			return n;
		}
		/// <summary>Удаляет объекты списка с совпадающими значениями</summary>
		public static void RemoveEquals(this IList list, EqualityComparer comparer)
		{
			// The first occurrence of each group is kept and later matches are removed; unlike the
			// overload that uses Equals, no count is returned.
			if(!ReferenceEquals(null, list)) lock(list)
			{
				for(int i = 0; i < list.Count; i++)
					for(int j = i + 1; j < list.Count; )
						if(comparer(list[i], list[j]))
						{
							list.RemoveAt(j);
						}
						else j++;
			}
		}
		/// <summary>Удаляет объекты списка с совпадающими значениями</summary>
		public static void RemoveEquals<T>(List<T> list, EqualityComparer<T> comparer)
		{
			if(!ReferenceEquals(null, list)) lock(list)
			{
				for(int i = 0; i < list.Count; i++)
					for(int j = i + 1; j < list.Count; )
						if(comparer(list[i], list[j]))
						{
							list.RemoveAt(j);
						}
						else j++;
			}
		}
	}
}

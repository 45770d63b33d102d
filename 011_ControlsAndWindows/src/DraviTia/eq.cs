using System.Collections.Generic;

namespace DraviTia
{
	/// <summary>
	/// Группа значений с ключом (например, рейсы за один день: ключ — дата, Count — их число).
	/// Её читают GetFlyCount / GetFlyCountWithoutLocal (StatisticsMainForm.FlyCountHelpers.cs).
	/// </summary>
	internal class eq<TKey, TElement> : List<TElement>
	{
	}
}

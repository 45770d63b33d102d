using System.Collections.Generic;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Supplies the names of properties offered for selection in a grid.
	/// </summary>
	public interface ISelectProperties
	{
		//возвращает список имен свойст для выбора в гриде
		List<string> GetProperties();
		/// <summary>
		/// Whether the order of the returned list sets the display order.
		/// </summary>
		bool ListDetermineOrder { get; }		
	}
}

using System;

using BaseCommonLibrary;

namespace ControlsAndWindows
{
	#region EditItem

	/// <summary>
	/// Редактируемые параметры рейса
	/// </summary>
	[Serializable]
	public enum EditItem
	{
		/// <summary>
		/// None is -1 so that Route keeps 0. As a result, default(EditItem) is Route, not None.
		/// </summary>
		None = -1,

		/// <summary>
		/// Маршрут
		/// </summary>
		Route = 0,

		/// <summary>
		/// Высота полета
		/// </summary>
		Altitude = 1,

		/// <summary>
		/// Скорость
		/// </summary>
		Speed = 2,

		/// <summary>
		/// Время полета
		/// </summary>
		Time = 3,

		/// <summary>
		/// тип ВС
		/// </summary>
		Type = 4,

		/// <summary>
		/// Бортовой номер
		/// </summary>
		Number = 5
	}

	#endregion EditItem
}

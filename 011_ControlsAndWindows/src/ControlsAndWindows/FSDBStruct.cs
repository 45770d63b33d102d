namespace ControlsAndWindows
{
	/// <summary>
	/// Коды рамки листа карты
	/// </summary>
	public enum FRAMECODE
	{
		/// <summary>
		/// These are fixed codes, so keep the values unchanged.
		/// </summary>
		SHEETFRAMEINCODE = 15,
		SHEETFRAMEEXCODE = 91000000
	}

	/// <summary>
	/// TOPOGRAPHIC and CK_42 share value 1, so converting 1 back to a name cannot tell them apart.
	/// Compare by value.
	/// </summary>
	public enum MAPTYPE
	{
		/// <summary>Топографическая карта</summary>
		TOPOGRAPHIC = 1,

		/// <summary>Топографическая карта по эллипсоиду Красовского</summary>
		CK_42 = 1,

		/// <summary>Географическая карта</summary>
		GEOGRAPHIC = 2,

		/// <summary>Глобус</summary>
		GLOBE = 3,

		/// <summary>Картографический материал городского отдела архитектуры и градостроительства</summary>
		CITYPLAN = 4,

		/// <summary>Топографическая карта крупного масштаба (до 1:10000)</summary>
		LARGESCALE = 5,

		/// <summary>Аэронавигационная карта</summary>
		AERONAUTIC = 6,

		/// <summary>Морская карта</summary>
		SEANAUTIC = 7,

		/// <summary>Авиационная карта</summary>
		AVIATION = 8,

		/// <summary>Пустая карта</summary>
		BLANK = 9,

		/// <summary>Карта в картографической проекции UTM NAD27</summary>
		UTMNAD27 = 10,

		/// <summary>Карта в эллипсоидальной системе координат WGS-84</summary>
		UTMWGS84 = 11,

		/// <summary>Индикатор того, что это карта в картографической проекции UTM</summary>
		UTMTYPE = 12,

		/// <summary>Топографическая карта по эллипсоиду Красовского 1963</summary>
		CK_63 = 13,

		/// <summary>Топографическая карта по эллипсоиду Красовского 1995</summary>
		CK_95 = 14
	}
}

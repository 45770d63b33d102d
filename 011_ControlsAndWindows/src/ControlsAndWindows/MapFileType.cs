using System;

namespace ControlsAndWindows
{
	#region MapFileType

	/// <summary>
	/// Values are fixed codes, not a sequence, so store and compare them as they stand and never
	/// renumber. The Turn variants are separate codes from their ordinary formats, and FILE_TXT and
	/// FILE_TEXT are distinct values.
	/// </summary>
	[Serializable]
	public enum MapFileType
	{
		/// <summary>Формат SXF</summary>
		FILE_SXF = 4610131,
		/// <summary>Текстовый файл</summary>
		FILE_TXT = 1180193582,
		/// <summary>Формат DIR</summary>
		FILE_DIR = 5392708,
		/// <summary>Формат PCX</summary>
		FILE_PCX = 16,
		/// <summary>Формат BMP</summary>
		FILE_BMP = 19778,
		/// <summary>Формат TIFF</summary>
		FILE_TIFF = 18761,
		/// <summary>Формат JPEG</summary>
		FILE_JPEG = 55551,
		/// <summary>Формат MAP</summary>
		FILE_MAP = 5264208,
		/// <summary>Формат RST</summary>
		FILE_RST = 5526354,
		/// <summary>Формат RSW</summary>
		FILE_RSW = 5722962,
		/// <summary>Формат MTR</summary>
		FILE_MTR = 5395533,
		/// <summary>Формат MTW</summary>
		FILE_MTW = 5723213,
		/// <summary>Формат MTL</summary>
		FILE_MTL = 5002317,
		/// <summary>Формат SIT</summary>
		FILE_SIT = 1414091566,
		/// <summary>Формат DXF</summary>
		FILE_DXF = 4610116,
		/// <summary>Формат MIF</summary>
		FILE_MIF = 4606285,
		/// <summary>Формат S57</summary>
		FILE_S57 = 12288,
		/// <summary>Формат DGN</summary>
		FILE_DGN = 5130052,
		/// <summary>Формат MPT</summary>
		FILE_MPT = 5525581,
		/// <summary>Формат RSC</summary>
		FILE_RSC = 4412242,
		/// <summary>Формат MTQ</summary>
		FILE_MTQ = 5329997,
		/// <summary>Формат PLN</summary>
		FILE_PLN = 5131344,
		/// <summary>Формат SHP</summary>
		FILE_SHP = 5261395,
		/// <summary>Формат PLS</summary>
		FILE_PLS = 5459024,
		/// <summary>Формат TEXT (*.txt) непроекционный</summary>
		FILE_TEXT = 5527636,
		/// <summary>Формат GPS</summary>
		FILE_GPS = 1196443428,
		/// <summary>Формат GRD</summary>
		FILE_GRD = 4477511,
		/// <summary>Формат DBF</summary>
		FILE_DBF = 4604484,
		/// <summary>Формат TIN</summary>
		FILE_TIN = 5130580,
		/// <summary>Формат MAP большого объема (Turn)</summary>
		FILE_MAP_TURN = 1347637248,
		/// <summary>Формат MTW большого объема (Turn)</summary>
		FILE_MTW_TURN = 1297372928,
		/// <summary>Формат SXF большого объема (Turn)</summary>
		FILE_SXF_TURN = 1398294016,
		/// <summary>Формат DIR большого объема (Turn)</summary>
		FILE_DIR_TURN = 1145655808,
		/// <summary>Формат RSW большого объема (Turn)</summary>
		FILE_RSW_TURN = 1381193472,
		/// <summary>Формат RSC большого объема (Turn)</summary>
		FILE_RSC_TURN = 1381188352,
	}


	#endregion MapFileType
}

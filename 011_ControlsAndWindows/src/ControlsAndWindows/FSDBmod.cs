using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using BaseCommonLibrary;

namespace ControlsAndWindows
{
	/// <summary>
	/// Структура карты
	/// </summary>
	[StructLayout(LayoutKind.Sequential,CharSet =CharSet.Ansi)]
	public struct MAPREGISTEREX
	{
		/// <summary>Размер структуры карты</summary>
		public Int32 Length;

		/// <summary>Наименование карты</summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public String Name;

		/// <summary>Масштаб карты</summary>
		public Int32 Scale;

		/// <summary>Признак топографической карты по проекции Гаусса</summary>
		public Int32 ProjectionFlag;

		/// <summary>Вид эллипсоида карты</summary>
		public Int32 EllipsoideKind;

		/// <summary>Вид системы высот карты</summary>
		public Int32 HeightSystem;

		/// <summary>Вид картографической проекции карты</summary>
		public Int32 MaterialProjection;

		/// <summary>Вид системы координат карты</summary>
		public Int32 CoordinateSystem;

		/// <summary>Единица измерения плановых координат карты</summary>
		public Int32 PlaneUnit;

		/// <summary>Единица измерения высот карты</summary>
		public Int32 HeightUnit;

		/// <summary>Вид рамки карты</summary>
		public Int32 FrameKind;

		/// <summary>Тип карты</summary>
		public Int32 MapType;

		/// <summary>Профиль карты</summary>
		public Int32 DeviceCapability;

		/// <summary>Система координат данных карты</summary>
		public Int32 DataProjection;

		/// <summary>Ориентация карты</summary>
		public Int32 OrderViewSheetFlag;

		/// <summary>Признак действительного размещения на местности</summary>
		public Int32 FlagRealPlace;

		/// <summary>Номер зоны</summary>
		public Int32 ZoneNumber;

		/// <summary>Первый стандартный параллель</summary>
		public Double FirstMainParallel;

		/// <summary>Второй стандартный параллель</summary>
		public Double SecondMainParallel;

		/// <summary>Осевой меридиан</summary>
		public Double AxisMeridian;

		/// <summary>Начальная параллель</summary>
		public Double MainPointParallel;

		/// <summary>Широта полюса карты</summary>
		public Double PoleLatitude;

		/// <summary>Долгота полюса карты</summary>
		public Double PoleLongitude;

		/// <summary>Резерв</summary>
		public Double Reserv1;

        /// <summary>Резерв</summary>
		public Double Reserv2;

        /// <summary>Резерв</summary>
		public Double Reserv3;

        /// <summary>Резерв</summary>
		public Double Reserv4;

        /// <summary>Резерв</summary>
		public Double Reserv5;

        /// <summary>Резерв</summary>
		public Double Reserv6;

        /// <summary>Резерв</summary>
		public Double Reserv7;

        /// <summary>Резерв</summary>
		public Double Reserv8;
	}

	/// <summary>
	/// Структура листа карты
	/// </summary>
	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Ansi)]
    public struct LISTREGISTER
    {
        /// <summary>Размер структуры карты</summary>
        public Int32 Length;

        /// <summary>Номенклатура карты</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=32)]
		public String Nomenclature;

        /// <summary>Наименование карты</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String ListName;

        /// <summary>Имя файла карты</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public String FileName;

        /// <summary>X координата юго-западного угла внутренней рамки карты в выбранной системе координат карты</summary>
		public Double  XSouthWest;

        /// <summary>Y координата юго-западного угла внутренней рамки карты в выбранной системе координат карты</summary>
        public Double YSouthWest;

        /// <summary>X координата северо-западного угла внутренней рамки карты в выбранной системе координат карты</summary>
        public Double XNorthWest;

        /// <summary>Y координата северо-западного угла внутренней рамки карты в выбранной системе координат карты</summary>
        public Double YNorthWest;

        /// <summary>X координата северо-восточного угла внутренней рамки карты в выбранной системе координат карты</summary>
        public Double XNorthEast;

        /// <summary>Y координата северо-восточного угла внутренней рамки карты в выбранной системе координат карты</summary>
        public Double YNorthEast;

        /// <summary>X координата юго-восточного угла внутренней рамки карты в выбранной системе координат карты</summary>
        public Double XSouthEast;

        /// <summary>Y координата юго-восточного угла внутренней рамки карты в выбранной системе координат карты</summary>
        public Double YSouthEast;

        /// <summary>Широта юго-западного угла внутренней рамки карты (геодезические координаты)</summary>
        public Double BSouthWestCoordinate;

        /// <summary>Долгота юго-западного угла внутренней рамки карты (геодезические координаты)</summary>
        public Double LSouthWestCoordinate;

        /// <summary>Широта северо-западного угла внутренней рамки карты (геодезические координаты)</summary>
        public Double BNorthWestCoordinate;

        /// <summary>Долгота северо-западного угла внутренней рамки карты (геодезические координаты)</summary>
        public Double LNorthWestCoordinate;

        /// <summary>Широта северо-восточного угла внутренней рамки карты (геодезические координаты)</summary>
        public Double BNorthEastCoordinate;

        /// <summary>Долгота северо-восточного угла внутренней рамки карты (геодезические координаты)</summary>
        public Double LNorthEastCoordinate;

        /// <summary>Широта юго-восточного угла внутренней рамки карты (геодезические координаты)</summary>
        public Double BSouthEastCoordinate;

        /// <summary>Долгота юго-восточного угла внутренней рамки карты (геодезические координаты)</summary>
        public Double LSouthEastCoordinate;

        /// <summary>Вид исходного материала</summary>
        public Int32 MaterialKind;

        /// <summary>Тип исходного материала</summary>
        public Int32 MaterialType;

        /// <summary>Высота рельефа</summary>
        public Int32 ReliefHeight;

        /// <summary>Дата построения карты</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public String Date;

        /// <summary>Магнитное склонение</summary>
        public Double MagneticAngle;

        /// <summary>Годовое приращение</summary>
        public Double YearMagneticAngle;

        /// <summary>Сближение меридиан на середине карты</summary>
        public Double MeridianAngle;

        /// <summary>Дата магнитного склонения</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public String DateAngle;

		/// <summary>Резерв 1</summary>
		public Int32 Reserv1;

		/// <summary>Резерв 2</summary>
		public Int32 Reserv2;

		/// <summary>Резерв 3</summary>
		public Int32 Reserv3;

		/// <summary>Резерв 4</summary>
		public double Reserv4;

		/// <summary>Резерв 5</summary>
		public double Reserv5;
	}

	/// <summary>
	/// Структура добавляемого листа плана
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct APPENDPLANELIST
	{
		/// <summary>Размер структуры</summary>
		public Int32 Length;

		/// <summary>Номенклатура листа</summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public String Nomenclature;

		/// <summary>Наименование листа</summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public String ListName;

		/// <summary>Имя файла листа</summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public String FileName;

		/// <summary>X координата юго-западного угла</summary>
		public Double XSouthWest;

		/// <summary>Y координата юго-западного угла</summary>
		public Double YSouthWest;

		/// <summary>X координата северо-западного угла</summary>
		public Double XNorthWest;

		/// <summary>Y координата северо-западного угла</summary>
		public Double YNorthWest;

		/// <summary>X координата северо-восточного угла</summary>
		public Double XNorthEast;

		/// <summary>Y координата северо-восточного угла</summary>
		public Double YNorthEast;

		/// <summary>X координата юго-восточного угла</summary>
		public Double XSouthEast;

		/// <summary>Y координата юго-восточного угла</summary>
		public Double YSouthEast;
	}

	/// <summary>
	/// Структура нового плана
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CREATEPLANE
	{
		/// <summary>Размер структуры</summary>
		public Int32 Length;

		/// <summary>Имя создаваемой карты</summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public String MapName;

		/// <summary>Масштаб создаваемой карты</summary>
		public Int32 Scale;

		/// <summary>Описание листа</summary>
		public APPENDPLANELIST List;
	}

	/// <summary>
	/// Структура новой карты одиночного листа
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CREATESITE
	{
        /// <summary>Размер структуры</summary>
		public Int32 Length;

        /// <summary>Имя создаваемой карты</summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public String MapName;

        /// <summary>Тип карты</summary>
		public Int32 MapType;

        /// <summary>Вид картографической проекции карты</summary>
        public Int32 MaterialProjection;

        /// <summary>Масштаб создаваемой карты</summary>
        public Int32 Scale;

        /// <summary>Первая параллель</summary>
        public Double FirstMainParallel;

        /// <summary>Вторая параллель</summary>
        public Double SecondMainParallel;

        /// <summary>Осевой меридиан</summary>
        public Double AxisMeridian;

        /// <summary>Начальная параллель</summary>
        public Double MainPointParallel;
	}

	/// <summary>
	/// Структура новой карты одиночного листа
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CREATESITEEX
	{
        /// <summary>Размер структуры</summary>
		public Int32 Length;

        /// <summary>Имя создаваемой карты</summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public String MapName;

        /// <summary>Тип карты</summary>
		public Int32 MapType;

        /// <summary>Вид картографической проекции карты</summary>
        public Int32 MaterialProjection;

        /// <summary>Масштаб создаваемой карты</summary>
        public Int32 Scale;

        /// <summary>Первая параллель</summary>
        public Double FirstMainParallel;

        /// <summary>Вторая параллель</summary>
        public Double SecondMainParallel;

        /// <summary>Осевой меридиан</summary>
        public Double AxisMeridian;

        /// <summary>Начальная параллель</summary>
        public Double MainPointParallel;

		/// <summary>Широта полюса карты</summary>
		public double PoleLatitude;

		/// <summary>Долгота полюса карты</summary>
		public double PoleLongitude;
	}
}

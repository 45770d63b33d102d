using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ControlsAndWindows
{
	/// <summary>
	/// Обертка для функций доступа к карте ГИС (чтение карты, её листов, объектов, метрики и семантики).
	/// Дескрипторы карты (hmap) и объекта (hobj) - целые, как их хранят вызывающие (MapParser,
	/// MapObjectParser, SemanticParser, GisMapObjectsService). Функции net* возвращают строки ГИС
	/// (ANSI, кодовая страница 1251) как string.
	/// </summary>
	public static class MapAccess
	{
		/// <summary>
		/// Имя библиотеки ГИС, та же, что у MapExports
		/// </summary>
		const string GisVecEx = "gisvecex";

		/// <summary>
		/// Наибольшая длина строки, которую ГИС пишет в буфер вызывающего
		/// </summary>
		const int TextBufferSize = 1024;

		static readonly Encoding _gisEncoding = GetGisEncoding();

		/// <summary>Проверка файла карты; 0 - файл не является картой</summary>
		[DllImport(GisVecEx, CharSet = CharSet.Ansi)]
		public static extern int mapCheckFile(string name);

		/// <summary>Открыть карту; 0 - карта не открыта</summary>
		[DllImport(GisVecEx, CharSet = CharSet.Ansi)]
		public static extern int mapOpenData(string name, int mode);

		/// <summary>Закрыть карту</summary>
		[DllImport(GisVecEx)]
		public static extern void mapCloseData(int hmap);

		/// <summary>Число листов карты</summary>
		[DllImport(GisVecEx)]
		public static extern int mapGetListCount(int hmap);

		/// <summary>Число объектов листа (листы нумеруются с 1)</summary>
		[DllImport(GisVecEx)]
		public static extern int mapGetObjectCount(int hmap, int list);

		/// <summary>Создать объект карты на листе</summary>
		[DllImport(GisVecEx)]
		public static extern int mapCreateObject(int hmap, int list, int kind, int text);

		/// <summary>Прочитать в объект hobj объект листа по его номеру (с 1); 0 - ошибка чтения</summary>
		[DllImport(GisVecEx)]
		public static extern int mapReadObjectByNumber(int hmap, int hselect, int hobj, int list, int number);

		/// <summary>Освободить объект</summary>
		[DllImport(GisVecEx)]
		public static extern void mapFreeObject(int hobj);

		/// <summary>Число точек метрики объекта или подобъекта (subject 0 - сам объект)</summary>
		[DllImport(GisVecEx)]
		public static extern int mapPointCount(int hobj, int subject);

		/// <summary>Число контуров объекта (основной и подобъекты)</summary>
		[DllImport(GisVecEx)]
		public static extern int mapPolyCount(int hobj);

		/// <summary>Верхняя граница масштабного диапазона объекта</summary>
		[DllImport(GisVecEx)]
		public static extern int mapObjectTopScale(int hobj);

		/// <summary>Нижняя граница масштабного диапазона объекта</summary>
		[DllImport(GisVecEx)]
		public static extern int mapObjectBotScale(int hobj);

		/// <summary>Координата X точки (с 1) на плоскости</summary>
		[DllImport(GisVecEx)]
		public static extern double mapXPlane(int hobj, int number, int subject);

		/// <summary>Координата Y точки (с 1) на плоскости</summary>
		[DllImport(GisVecEx)]
		public static extern double mapYPlane(int hobj, int number, int subject);

		/// <summary>Перевести координаты на плоскости в геодезические (радианы)</summary>
		[DllImport(GisVecEx)]
		public static extern void mapPlaneToGeo(int hmap, ref double x, ref double y);

		/// <summary>Число семантик объекта</summary>
		[DllImport(GisVecEx)]
		public static extern int mapSemanticAmount(int hobj);

		/// <summary>Код семантики по её номеру (с 1)</summary>
		[DllImport(GisVecEx)]
		public static extern int mapSemanticCode(int hobj, int number);

		/// <summary>Значение семантики как число</summary>
		[DllImport(GisVecEx)]
		public static extern double mapSemanticDoubleValue(int hobj, int number);

		[DllImport(GisVecEx)]
		static extern IntPtr mapGetMapName(int hmap);

		[DllImport(GisVecEx)]
		static extern IntPtr mapObjectName(int hobj);

		[DllImport(GisVecEx)]
		static extern IntPtr mapSemanticName(int hobj, int number);

		[DllImport(GisVecEx)]
		static extern int mapGetText(int hobj, byte[] text, int size, int subject);

		[DllImport(GisVecEx)]
		static extern int mapSemanticValueFullName(int hobj, int number, byte[] place, int size);

		/// <summary>Имя карты</summary>
		public static string netGetMapName(int hmap)
		{
			return FromPointer(mapGetMapName(hmap));
		}

		/// <summary>Имя объекта по классификатору</summary>
		public static string netObjectName(int hobj)
		{
			return FromPointer(mapObjectName(hobj));
		}

		/// <summary>Текст подписи объекта или подобъекта</summary>
		public static string netGetText(int hobj, int subject)
		{
			var buffer = new byte[TextBufferSize];
			return mapGetText(hobj, buffer, buffer.Length, subject) == 0 ? "" : FromBuffer(buffer);
		}

		/// <summary>Имя семантики по её номеру</summary>
		public static string netSemanticName(int hobj, int number)
		{
			return FromPointer(mapSemanticName(hobj, number));
		}

		/// <summary>Полное (расшифрованное по классификатору) значение семантики</summary>
		public static string netSemanticValueFullName(int hobj, int number)
		{
			var buffer = new byte[TextBufferSize];
			return mapSemanticValueFullName(hobj, number, buffer, buffer.Length) == 0 ? "" : FromBuffer(buffer);
		}

		static string FromPointer(IntPtr text)
		{
			if (text == IntPtr.Zero)
				return "";
			int length = 0;
			while (Marshal.ReadByte(text, length) != 0)
				length++;
			var bytes = new byte[length];
			Marshal.Copy(text, bytes, 0, length);
			return _gisEncoding.GetString(bytes);
		}

		static string FromBuffer(byte[] buffer)
		{
			int length = Array.IndexOf(buffer, (byte)0);
			return _gisEncoding.GetString(buffer, 0, length < 0 ? buffer.Length : length);
		}

		static Encoding GetGisEncoding()
		{
			try
			{
				return Encoding.GetEncoding(1251);
			}
			catch (Exception)
			{
				return Encoding.Default;
			}
		}
	}//public static class MapAccess
}

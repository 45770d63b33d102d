using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ControlsAndWindows
{
    /// <summary>
    /// Прямоугольник
    /// </summary>
    public struct DFrame
    {
        #region Поля
        /// <summary>
        /// Левая Х-координата прямоугольника
        /// </summary>
        public double X1;
        /// <summary>
        /// Левая У-координата прямоугольника
        /// </summary>
        public double Y1;
        /// <summary>
        /// Правая Х-координата прямоугольника
        /// </summary>
        public double X2;
        /// <summary>
        /// Правая У-координата прямоугольника
        /// </summary>
        public double Y2;
        #endregion
        #region Свойства
        /// <summary>
        /// Прямоугольник не определен
        /// </summary>
        public bool Empty
        {
            // Empty only when all four coordinates are exactly zero. A frame of zero size that
            // lies away from the origin is not empty.
            get
            {
                return (X1.Equals(0.0) && X2.Equals(0.0) && Y1.Equals(0.0) && Y2.Equals(0.0));
            }
        }
        #endregion
    };
    /// <summary>
    /// Элемент базы данных, описывающий объект карты
    /// </summary>
    public struct RSCOBJECT
    {
        #region Поля
        /// <summary>
        /// длина данного элемента структуры
        /// </summary>
        public UInt32 Length;
        /// <summary>
        /// код объекта
        /// </summary>
        public UInt32 Code;
        /// <summary>
        /// локализация объекта
        /// </summary>
        public UInt32 Local;
        /// <summary>
        /// сегментация объекта
        /// </summary>
        public UInt32 Segment;
        /// <summary>
        /// знаменатель масштаба до которого виден данный объект
        /// </summary>
        public UInt32 Scale;
        /// <summary>
        /// направление у точечного объекта
        /// </summary>
        public UInt32 Direct;
        /// <summary>
        /// низ в метрах объекта
        /// </summary>
        public UInt32 Bot;
        /// <summary>
        /// верх в метрах объекта
        /// </summary>
        public UInt32 Top;
        /// <summary>
        /// краткое название объекта
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Name;
        /// <summary>
        /// ключевое (полное) название объекта
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Key;

        #endregion
        #region Методы
        /// <summary>
        /// Иниализация струтуры
        /// </summary>
        public void Init()
        {
            // Capacity does not set length, so Name and Key each become a single space. ByValTStr
            // copies at most 31 characters plus a terminator into each 32-character field.
            StringBuilder sb = new StringBuilder(" ", 32);
            Name = sb.ToString();
            StringBuilder sb1 = new StringBuilder(" ", 32);
            Key = sb1.ToString();
        }
        #endregion
    };
    /// <summary>
    /// Прямоугольник (в пикселах)
    /// </summary>
    public struct RECT
    {
        #region Поля
        /// <summary>
        /// Левая Х-координата прямоугольника
        /// </summary>
        public int left;
        /// <summary>
        /// Левая Y-координата прямоугольника
        /// </summary>
        public int top;
        /// <summary>
        /// Правая Х-координата прямоугольника
        /// </summary>
        public int right;
        /// <summary>
        /// Правая Y-координата прямоугольника
        /// </summary>
        public int bottom;
        #endregion
        #region Конструкторы
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="x">Абцисса</param>
        /// <param name="y">Ордината</param>
        /// <param name="w">Ширина</param>
        /// <param name="h">Высота</param>
        public RECT(int x, int y, int w, int h)
        {
            // right and bottom come from width and height: RECT(10, 20, 30, 40) gives right 40 and
            // bottom 60. The addition is unchecked and can overflow silently.
            left = x;
            top = y;
            right = x + w;
            bottom = y + h;
        }
        #endregion
        #region Методы
        /// <summary>
        /// Установить все поля в 0
        /// </summary>
        public void Clear()
        {
            left = 0;
            top = 0;
            right = 0;
            bottom = 0;
        }
        #endregion
    };

    /// <summary>
    /// Точка (геодезическая или плоская)
    /// </summary>
    public struct DOUBLEPOINT
    {
        #region Поля
        /// <summary>
        /// Y ордината
        /// </summary>
        public double X;
        /// <summary>
        /// X абсцисса
        /// </summary>
        public double Y;
        #endregion
        #region Методы
        /// <summary>
        /// Определяет точку геодезическими или плоскими координатами
        /// </summary>
        /// <param name="x">Долгота или абсцисса</param>
        /// <param name="y">Широта или ордината</param>
        public void Point(double x, double y)
        {
            // The values are stored exactly as passed. The caller decides whether they are
            // geodetic or plane coordinates.
            X = x;
            Y = y;
        }
        #endregion
    };


    #region Непонятные

    /// <summary>
    /// Описатели списков и объектов на карте
    /// </summary>
    public struct MapObjDesc
    {
        /// <summary>
        /// Номер списка
        /// </summary>
        public int ListNumber;
        /// <summary>
        /// Номер объекта
        /// </summary>
        public int ObjectNumber;
        /// <summary>
        /// Дескриптор карты
        /// </summary>
        public int nMap;
        /// <summary>
        /// Задействован он в выборе или нет
        /// </summary>
        public int SelectNumber;
        /// <summary>
        /// Дескриптор когда объект выбран
        /// </summary>
        public int BaseKey;
        /// <summary>
        /// Сброс описателя
        /// </summary>
        public void Clear()
        {
            ListNumber = 0;
            ObjectNumber = 0;
            // Only nMap resets to -1, while every other field goes to 0. A check for a cleared
            // descriptor should therefore test nMap against -1.
            nMap = -1;
            SelectNumber = 0;
            BaseKey = 0;
        }
    }
    /// <summary>
    /// Семантика
    /// </summary>
    public struct RscSemantic
    {
        /// <summary>
        /// Код семантики
        /// </summary>
        public int Code;                   /* код задается целым числом    */
        /// <summary>
        /// Тип семантики
        /// </summary>
        public int Type;
        /// <summary>
        /// Отвечать ли
        /// </summary>
        public int Reply;                 /* Обязательность ответа на семантический запрос */
        /// <summary>
        /// Доступность
        /// </summary>
        public int Enable;                 /* доступность семантического вопроса           */
        /// <summary>
        /// Доп. флаг
        /// </summary>
        public int Service;               /* Дополнительный флаг */
        /// <summary>
        /// Резерв
        /// </summary>
        public int Reserv;                 /* Резерв */
        /// <summary>
        /// Имя семантики
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Name;                   /* Полное имя семантики */
        /// <summary>
        /// Единица измерения
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string Unit;              /* Единица измерения */
        /// <summary>
        /// Минимальное значение
        /// </summary>
        public double Minimum;            /* Минимальное значение */
        /// <summary>
        /// Значение по умолчанию
        /// </summary>
        public double Default;          /* Значение по умолчанию */
        /// <summary>
        /// Максимальное значение
        /// </summary>
        public double Maximum;           /* Максимальное значение */
        /// <summary>
        /// Размер значения
        /// </summary>
        public int Size;                  /* Размер семантики */
        /// <summary>
        /// Десятичные знаки
        /// </summary>
        public int Decimal;                /* Десятичные знаки */
        /// <summary>
        /// Сокращенное имя
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ShortName;
        /// <summary>
        /// Инициализация структуры
        /// </summary>
        public void Init()
        {
            // Each string becomes one space. Its marshalled width is fixed by SizeConst (32, 8 and
            // 16), with room for one character less than that because of the terminator. Field
            // order and these widths set the byte layout that is passed to native code.
            StringBuilder sb = new StringBuilder(" ", 32);
            Name = sb.ToString();
            StringBuilder sb1 = new StringBuilder(" ", 8);
            Unit = sb1.ToString();
            StringBuilder sb2 = new StringBuilder(" ", 16);
            ShortName = sb2.ToString();
        }
    }
    /// <summary>
    /// Структура, передающаяся при запуске внутреннего задания
    /// </summary>
    public struct TASKPARM
    {
        /// <summary>
        /// Язык
        /// </summary>
        public int Language;
        public int Resource;

        /// <summary>
        /// Init leaves these pointers at zero. Whoever assigns them owns the memory behind them and
        /// must keep it valid for the duration of the native call.
        /// </summary>
        public IntPtr HelpName;
        public IntPtr IniName;
        public IntPtr PathShell;
        public IntPtr ApplicationName;
        /// <summary>
        /// Хендл
        /// </summary>
        public int Handle;

        /// <summary>
        /// Инициализация структуры
        /// </summary>
        public void Init()
        {
            // Only Language gets a nonzero default. All other fields are zeroed.
            Language = 1;
            Resource = 0;
            HelpName = System.IntPtr.Zero;
            IniName = System.IntPtr.Zero;
            PathShell = System.IntPtr.Zero;
            ApplicationName = System.IntPtr.Zero;
            Handle = 0;
        }
    }
    /// <summary>
    /// Структура, управляющая выводом и обработкой формуляра семантик и ссылок
    /// </summary>
    public struct OBJECTFORM
    {
        public int Window;					// признак того, что требуется вывод окна формуляра
        public int PositionX;				// положение окна формуляра по X
        public int PositionY;				// положение окна формуляра по Y
        public int LeftTopPositionX;
        public int LeftTopPositionY;
        /// <summary>
        /// Init gives PlaceSystem and FormMode a default of 1 and sets every other field to 0.
        /// </summary>
        public int PlaceSystem;
        public int FormMode;
        public int hMap;
        /// <summary>
        /// The fields are sequential ints, so their order here is the order the native side reads
        /// through the ref parameter.
        /// </summary>
        public void Init()
        {
            Window = 0;
            PositionX = 0;
            PositionY = 0;
            LeftTopPositionX = 0;
            LeftTopPositionY = 0;
            PlaceSystem = 1;
            FormMode = 1;
            hMap = 0;
        }
    }

    /// <summary>
    /// Обертка для внеших функций форм карты
    /// </summary>
    public class MapForms
    {
        /// <summary>
        /// Native library name shared by every DllImport in MapForms. The struct parameters are
        /// passed by ref, so the native side can also write them back.
        /// </summary>
        const string sGisForms = "gisforms";
        /// <summary>
        /// Запуск задания просмотра семантики
        /// </summary>
        /// <param name="map">Дескриптор карты</param>
        /// <param name="parm">Передаваемые параметры</param>
        [DllImport(sGisForms, CharSet = CharSet.Ansi)]
        public static extern int selSetViewStaff(int map, ref TASKPARM parm, ref int note);
        /// <summary>
        /// Запуск задания на поиск объекта по семантике
        /// </summary>
        /// <param name="map">Дескриптор карты</param>
        /// <param name="parm">Параметры</param>
        [DllImport(sGisForms, CharSet = CharSet.Ansi)]
        public static extern int selSetObjectsSearch(int map, ref TASKPARM parm, ref int note);
        /// <summary>
        /// Вызов на выполнения функции LoadMapListDialogEx
        /// </summary>
        /// <param name="map">Дескриптор карты</param>
        /// <param name="parm">Параметры</param>
        [DllImport(sGisForms, CharSet = CharSet.Ansi)]
        public static extern int LoadMapListDialogEx(int map, ref TASKPARM parm);
        /// <summary>
        /// Вызов на выполнение формуляра
        /// </summary>
        /// <param name="hobj">Хендл объекта</param>
        /// <param name="objform">Параметры формы</param>
        /// <param name="parm">Параметры</param>
        [DllImport(sGisForms, CharSet = CharSet.Ansi)]
        public static extern int formSeekObject(int hobj, int flag, int hselect, ref OBJECTFORM objform, ref TASKPARM parm);
    }
    #endregion
}

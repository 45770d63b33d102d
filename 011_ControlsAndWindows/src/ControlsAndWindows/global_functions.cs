using System;


using System.Drawing;
using System.Windows.Forms;


namespace ControlsAndWindows
{
    // Собственные константы
    public enum SEEKTYPE
    { // Типы операций извещения об объекте - SeekObjectEvent
        /// <summary>
        /// WO_FIRST is zero, so it cannot be tested as a bit; the other values are single bits.
        /// </summary>
        WO_FIRST    = 0x0,
        WO_LAST        = 0x2,
        WO_NEXT     = 0x4,
        WO_BACK     = 0x8,
        WO_CANCEL   = 0x10,
        WO_INMAP    = 0x20,
        WO_VISUAL   = 0x40
    };

    /// <summary>
    /// The comments say these values are used in SeekObjectEvent, ObjectSemantic and
    /// ObjectCertainQuery.
    /// </summary>
    public enum OBJLOCAL
    { // Типы объектов извещения - SeekObjectEvent, ObjectSemantic и ObjectCertainQuery
        LOCAL_LINE  = 0,        // Линия
        LOCAL_SQUARE = 1,         // Поверхность
        LOCAL_POINT = 2,         // Точка
        LOCAL_TITLE = 3,         // Подпись объекта
        LOCAL_VECTOR    = 4,    // Вывелен вектор движения
        LOCAL_MIXED = 5          // Смешанный тип
    };

    /// <summary>
    /// The semantic type decides which value field is read: Value for type 0, ValueCode for 0x8*
    /// types, DoubleValue for types 1, 5 and 6.
    /// </summary>
    public struct ObjectSemantic
    {// Семантика объекта
        public int      Type;        // Тип семантики
        public int      Code;        // Код семантики
        public string   Name;        // Общее имя объекта
        public string   Value;       // Строковое значение параметра для семантики типа 0 (строка)
        public string   ValueCode;   // Коды значений для семантики типов 0x8* (1,16 и кодовые)
        public string   DoubleValue; // Числовое значение или сложное для семантики типов 1 (числовые),5 (диапазон) и 6 (сложные)
    };

    // Для выбора позиции ОТРИСОВКИ
    public enum PPLACE
    {
        /// <summary>
        /// Values start at 1, so default(PPLACE) is 0, which is not a named member.
        /// </summary>
        PP_MAP      =   1,      // По координатам карты
        PP_PICTURE  =   2,      // Пикселы на картинке
        PP_PLANE    =   3,      // Плоские экранные координаты
        PP_GEO      =   4       // Географические коорлинаты;
    };

    // Способ семантики для извещения о запрошенных объектах (ExObjectEvent::semantic_status)
    public enum SEMTYPE
    {
        /// <summary>
        /// TCODE is a separate bit, 0x10, above the plain types 0 and 1.
        /// </summary>
        TCODE       = 0x10,     // Семантика типов 0x8* (1,2,4 - кодовая)(Тоже самое - SEMANTIC_IMAGE 3)
        TSTRING     = 0x0,      // Семантика типа 0 (строка)(Тоже самое - SEMANTIC_NONE 0)
        TNUMBER     = 0x1       // Семантика типа 1 (числовая) (Тоже самое - SEMANTIC_POSSIBLE 1)
    };

    /// <summary>
    /// The comments on SEMTYPE pair its members with these statuses: TSTRING with SEMANTIC_NONE,
    /// TNUMBER with SEMANTIC_POSSIBLE, TCODE with SEMANTIC_IMAGE.
    /// </summary>
    public enum SEMANTIC_STATUS
    {
        SEMANTIC_NONE       =   0,      // Семантика не сядана
        SEMANTIC_POSSIBLE   =   1,      // Семантика задана как возможная (Типа TNUMBER)
        SEMANTIC_NECESSARY  =   2,      // Семантика задана как необходимая
        SEMANTIC_IMAGE      =   3,      // Семантика локального изображения (Типа TCODE)
        SEMANTIC_ALL        =   4       // Семантика любая
    };

    // Статус объекта семантики
    public enum SemHow
    {
        /// <summary>
        /// CMBAD and CMPASS share 0, so they cannot be told apart by value.
        /// </summary>
        CMBAD = 0,
        CMPASS = 0,
        CMLESS = 1,         //LESS
        CMLESSEQ = 3,
        CMEQUAL = 2,
        CMNOTEQ = 5,
        CMMORE = 4,         //MORE
        CMMOREEQ = 6,
        CMANY = 7,
        /// <summary>
        /// CMOR and CMAND lie above the comparison range 0..7, so either can be OR-ed with a
        /// comparison. For example, CMOR | CMEQUAL is 18.
        /// </summary>
        CMOR = 16,           //VALUELIST OR
        CMAND = 32           //VALUELIST AND
    };

    // Стадии планирования, для сдвижки и реорганизации объектов програм
    [Serializable]
    public enum PlanningStage
    {
        /// <summary>
        /// None is 0, so an unset field reads as None.
        /// </summary>
        None        =   0,      // Стадия не ыбрана
        Tactical    =   1,      // Тактическая стадия
        Pretactical =   2       // Предтактическая стадия
    };

    // Идентификация данных
    public enum VTYPE
    {
        /// <summary>
        /// Values start at 1, so 0 is not a valid VTYPE.
        /// </summary>
        VT_SCREEN = 0x1,  // Данные хранятся на экране
        VT_SCREENCONTOUR = 0x2,  // Данные хранятся на экранной контурной карте
        VT_PRINT = 0x3,  // Данные хранятся на печатной копии
        VT_PRINTGLASS = 0x4,  // Данные хранятся на печатной подложке
        VT_PRINTCONTOUR = 0x5,  // Данные хранятся на печатной контурной карте
        VT_PRINTRST = 0x6,  // Данные хранятся на печатной подложке реального размера
        VT_PRINTGLASSRST = 0x7, // Данные хранятся на печатной копии реального размера
        VT_PRINTCONTOURRST = 0x8  // Данные хранятся на печатной контурной карте реального размера
    };

    // Для выбора атрибутов отрисовки параметров
    public struct PAINTPARM
    {
        public int Image;       // Принадлежность картинке
        public int Parm;        // Режим
        public int Mode;        // Режим
    };

    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(BaseCommonLibrary.EnumTypeConverter))]
    public enum PrintVariants
    {
        /// <summary>
        /// Bit 0 selects only the selected rows, and bit 1 adds the scrolled areas. For example, 3
        /// means selected rows with scrolled content.
        /// </summary>
        [System.ComponentModel.Description("")]
        FullTable=0,   //полностью всю таблицу пригодную для печати
        [System.ComponentModel.Description("")]
        SelectedRows = 1, //Только выделенные строки,
        [System.ComponentModel.Description("")]
        FullTableContent = 2, //полностью всю таблицу со скроллированными областями
        [System.ComponentModel.Description("")]
        SelectedRowsContent = 3 //Только выделенные строки со скроллированными областями
    }   ;

    /// <summary>
    /// Refreshes an existing list row from the given item.
    /// </summary>
    public delegate void UpdateListViewItem(ListViewItem listViewItem, Object item);
    public delegate ListViewItem UpdateItem(Object item);

    /// <summary>
    /// Callback for a tree node dropped under insertToNode at the given index.
    /// </summary>
    public delegate void MoveTreeNode(TreeNode dragNode, TreeNode insertToNode, int index, DragDropEffects effects);
}

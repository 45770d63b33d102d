/*
 * Supplies the data types behind configurable list-view columns and their refresh requests.
 * ColumnHeaderInfo extends a list-view column header with visibility, width limits, and image and
 * sorting flags, and clamps Width into its limits. GetStructureForSave copies these settings into
 * a SerializableCHI, whose attributes lay out the editable ones in a property grid with Russian
 * labels, and SetBySavedStructure copies them back. HorizontalAlignmentConverter shows alignment
 * there as Russian text. SortParameters names a column and a direction, and UpdateListViewArgs
 * carries one refresh request with its reason, sort, change data and follow-up action.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;

using BaseCommonLibrary;

namespace ControlsAndWindows
{
/// <summary>
/// Converts between HorizontalAlignment and fixed Russian captions for display in property editors;
/// only string is accepted in either direction.
/// </summary>
public  class HorizontalAlignmentConverter : EnumConverter
{
    public HorizontalAlignmentConverter(Type enumType) : base(enumType)
    {
    }
 
    public override bool CanConvertTo(
        ITypeDescriptorContext context, 
        Type destinationType)
    {
        return destinationType == typeof(string);
    }
 
    public override bool CanConvertFrom(
        ITypeDescriptorContext context, 
        Type sourceType)
    {
        return sourceType == typeof(string);
    }
 
    public override object ConvertTo(
        ITypeDescriptorContext context, 
        System.Globalization.CultureInfo culture,
        object value, Type destinationType)
    {
        // destinationType is not consulted, and value must be a HorizontalAlignment or the cast
        // throws; Left and any unlisted value produce the left-edge caption.
        HorizontalAlignment alignment = (HorizontalAlignment)value;
 
        switch (alignment)
        {
            case HorizontalAlignment.Center:
                return "По центру";
            case HorizontalAlignment.Right:
                return "По правому краю";
            default:
                return "По левому краю";
        }
    }
 
    public override object ConvertFrom(
        ITypeDescriptorContext context, 
        System.Globalization.CultureInfo culture, object value)
    {
        // Matching is exact and case-sensitive. Any other string, including an English name such
        // as "Center" and a null value, falls to default and becomes Left, so only this
        // converter's own captions round-trip.
        string str = (string)value;
 
        switch (str)
        {
            case "По левому краю":
                return HorizontalAlignment.Left;
            case "По центру":
                return HorizontalAlignment.Center;
            case "По правому краю":
                return HorizontalAlignment.Right;
            default:
                return HorizontalAlignment.Left;
        }
    }
}

    /// <summary>
    /// Holds a plain copy of a column's settings for saving. Members marked Browsable(false) are
    /// hidden from the property grid but still carried; the rest are grouped by Category, captioned
    /// by DisplayName and numbered 1 to 7 with Order.
    /// </summary>
    [Serializable]
[TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
public  class SerializableCHI
    {
        [Browsable(false)]
        public int Index { get; set; }

        [Browsable(false)]
        public int DisplayIndex { get; set; }

        [Browsable(false)]
        public int ImageIndex { get; set; }

        [Browsable(false)]
        public string ImageKey { get; set; }

        [Browsable(false)]
        public string Name { get; set; }

        [Browsable(false)]
        public object Tag { get; set; }

		[Browsable(false)]
        public bool SupportSorting { get; set; }

        [Browsable(false)]
        public bool IsImageColumn { get; set; }

        [DisplayName("Заголовок")]
        [Category("Основные")]
        [Order(1)]
        public string Text { get; set; }

        [DisplayName("Выравнивание")]
		[TypeConverter(typeof(HorizontalAlignmentConverter))] // Данный атрибут нужно указать, чтобы в окне была строка, а не число для выбора варианта выравнивания.
        [Category("Основные")]
        [Order(2)]
        public HorizontalAlignment TextAlign { get; set; }

        [Order(3)]
        [TypeConverter(typeof(BaseCommonLibrary.BooleanTypeConverter))]
        [BooleanType(True = "Да", False = "Нет")]
        [Category("Основные")]
        [DisplayName("Отображать")]
        public bool Visible { get; set; }

		[Category("Ширина столбца")]
		[Order(4)]
        [DisplayName("Ширина")]
        public int Width { get; set; }

		[Category("Ширина столбца")]
		[Order(5)]
        [DisplayName("Мин. ширина")]
        public int MinWidth { get; set; }

        [Order(6)]
		[Category("Ширина столбца")]
        [DisplayName("Макс. ширина")]
        public int MaxWidth { get; set; }

        [DisplayName("Фиксировать")]
		[Category("Ширина столбца")]
        [TypeConverter(typeof(BaseCommonLibrary.BooleanTypeConverter))]
        [BooleanType(True = "Да", False = "Нет")]
        [Order(7)]
        public bool FixedWidth { get; set; }

        /// <summary>
        /// Produces "Name-Text"; for example, a column named colDate with text Date gives
        /// "colDate-Date", and a null part is written as empty.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}-{1}", Name, Text);
        }
    }

    /// <summary>
    /// Width limits start at 0 and Int32.MaxValue, so a fresh column accepts any non-negative width
    /// unchanged.
    /// </summary>
    [Serializable]
	  [TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
    public class ColumnHeaderInfo : ColumnHeader
    {
        /// <summary>
        /// Columns start visible and sortable. Visible and the flags below are only stored in this
        /// class, because ColumnHeader itself has no visibility setting.
        /// </summary>
        private bool _visible = true;
		private int _minWidth;
		private int _maxWidth = Int32.MaxValue;

        private bool _isImageColumn;
		private bool _fixedWidth;
		private bool _supportSorting = true;

        private Comparison<ListViewItem> _sortMethod;

        public ColumnHeaderInfo() { }

        /// <summary>
        /// Width is assigned while the limits are still 0 and Int32.MaxValue, so only a negative
        /// width is altered here, to 0.
        /// </summary>
        public ColumnHeaderInfo(string name, string text, int width, bool fixedWidth = false, bool isImageColumn = false, bool supportSorting = true)
        {
            Name = name;
            Text = text;
            Width = width;
			FixedWidth = fixedWidth;
            IsImageColumn = isImageColumn;
            SupportSorting = supportSorting;
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible != value)
                {
                    _visible = value;
                }
            }
        }

        /// <summary>
        /// This hides the base Width with new, so the clamp applies only when the column is used
        /// through a ColumnHeaderInfo reference; code holding it as a ColumnHeader sets the base
        /// width directly.
        /// </summary>
        public new int Width
        {
            get { return base.Width; }
            set
            {
				// Clamps into the range from MinWidth to MaxWidth, and MaxWidth wins if the limits
				// cross. With limits 20 and 200, 500 becomes 200 and 5 becomes 20; with limits 100
				// and 50, 70 becomes 100 and then 50.
				value = Math.Min(_maxWidth, Math.Max(_minWidth, value));
                if (base.Width != value)
                {
                    base.Width = value;
                }
            }
        }

        /// <summary>
        /// Минимальная ширина столбца
        /// </summary>
        public int MinWidth
        {
            get { return _minWidth; }
            // Changing a limit does not re-clamp the current width; the new limit takes effect on
            // the next Width assignment.
            set
            {
                if (_minWidth != value)
                {
                    _minWidth = value;
                }
            }
        }

        /// <summary>
        /// Максимальная ширина столбца
        /// </summary>
        public int MaxWidth
        {
            get { return _maxWidth; }
            set
            {
                if (_maxWidth != value)
                {
                    _maxWidth = value;
                }
            }
        }

        /// <summary>
        /// Столбец содержит картинки
        /// </summary>
        public bool IsImageColumn
        {
            get { return _isImageColumn; }
            set
            {
                if (_isImageColumn != value)
                {
                    _isImageColumn = value;
                }
            }
        }

        /// <summary>
        /// Столбец неподвижен
        /// </summary>
        public bool FixedWidth
        {
            get { return _fixedWidth; }

            set
            {
                if (_fixedWidth != value)
                {
                    _fixedWidth = value;
                }
            }
        }


        /// <summary>
        /// Comparison for this column's rows; it is null unless assigned, and nothing in this class
        /// calls it.
        /// </summary>
        public Comparison<ListViewItem> SortMethod
        {
            get { return _sortMethod; }
            set
            {
                _sortMethod = value;
            }
        }

		/// <summary>
		/// Поддерживает ли данный столбец сортировку по возрастанию
		/// </summary>
		public bool SupportSorting
		{
			get { return _supportSorting; }
			set { _supportSorting = value; }
		}

		/// <summary>
		/// Для свойств окна.
		/// </summary>
		public override string ToString()
		{
			// Falls back to the base description when the header has no text, so an untitled
			// column is still listed.
			if (String.IsNullOrEmpty(Text))
				return base.ToString();
			return Text;
		}
        /// <summary>
        /// Для сохранения.
        /// </summary>
        /// <returns></returns>
        public SerializableCHI GetStructureForSave()
        {
            // Width here is the current, already clamped value. Index is saved too, although
            // SetBySavedStructure does not restore it.
            return new SerializableCHI
            {
                Index = Index,
                DisplayIndex = DisplayIndex,
                ImageIndex = ImageIndex,
                ImageKey = ImageKey,
                Name = Name,
                Tag = Tag,

                Text = Text,
                TextAlign = TextAlign,
                Width = Width,
                Visible = Visible,

                MinWidth = MinWidth,
                MaxWidth = MaxWidth,
                IsImageColumn = IsImageColumn,
                FixedWidth = FixedWidth,
				SupportSorting = SupportSorting,
            };
        }

        /// <summary>
        /// Limits are restored before Width so the saved width is clamped against the saved limits
        /// rather than the column's old ones. For example, saved limits of 50 and 300 with a width
        /// of 250 restore 250 even if the column previously allowed at most 100. Name, Tag and
        /// Index are not taken from info.
        /// </summary>
        public void SetBySavedStructure(SerializableCHI info)
        {
            DisplayIndex = info.DisplayIndex;
            // A non-empty key takes precedence; otherwise the numeric index is used.
            if (!String.IsNullOrEmpty(info.ImageKey))
                ImageKey = info.ImageKey;
            else
                ImageIndex = info.ImageIndex;

            Visible = info.Visible;
            Text = info.Text;
            TextAlign = info.TextAlign;
            MinWidth = info.MinWidth;
            MaxWidth = info.MaxWidth;
            Width = info.Width;
            IsImageColumn = info.IsImageColumn;
            FixedWidth = info.FixedWidth;
			SupportSorting = info.SupportSorting;
        }
    }   [Serializable]
[TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
public class SortParameters
    {
        /// <summary>
        /// Until set, the name is null and the order is SortOrder.None, the enum's zero value.
        /// </summary>
        private string _columnName;
        private SortOrder _sortOrder;

        public SortParameters() { }

        public SortParameters(string columnName, SortOrder sortOrder)
        {
            _columnName = columnName;
            _sortOrder = sortOrder;
        }

        /// <summary>
        /// Имя столбца, используемого для сортировки
        /// </summary>
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        /// <summary>
        /// Параметры сортировки
        /// </summary>
        public SortOrder SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }

        public override string ToString()
        {
            // Uses the column name or, when it is empty, the type name, then " - " and the
            // description EnumHandler returns for the order; a column Date gives "Date - "
            // followed by that description.
            return (!String.IsNullOrEmpty(_columnName) ? _columnName : base.ToString()) + " - " + EnumHandler.GetEnumDescription(_sortOrder);
        }
    }

    /// <summary>
    /// Аргументы для событий перерисовки ListMarkersListView
    /// </summary>
    [Serializable]
[TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
public class UpdateListViewArgs : EventArgs
    {
        private ListViewUpdateReason _updateReason;
        private SortParameters _newSortParameters;
        /// <summary>
        /// null - отключили слежение
        /// </summary>
        private ListEventArgs _itemsChangedListEventArgs;
        private object _updateItem;
        
        private Action<UpdateListViewArgs> _afterUpdate;

        private bool _notSort;
        private bool _notCheckFiltersSatisfy;

        /// <summary>
        /// Only the reason is required, and the rest default to null or false. UpdateReason,
        /// NewSortParameters, ItemsChangedListEventArgs and UpdateItem are fixed at construction,
        /// while AfterUpdate, NotSort and NotCheckFiltersSatisfy can still be changed by whoever
        /// receives the arguments.
        /// </summary>
        public UpdateListViewArgs(ListViewUpdateReason updateReason,
            SortParameters newSortParameters = null, ListEventArgs itemsChangedListEventArgs = null,
            object updateItem = null, Action<UpdateListViewArgs> afterUpdate = null, bool notSort = false, bool notCheckFiltersSatisfy = false)
        {
            _updateReason = updateReason;
            _newSortParameters = newSortParameters;
            _itemsChangedListEventArgs = itemsChangedListEventArgs;
            _updateItem = updateItem;
            
            _afterUpdate = afterUpdate;

            _notSort = notSort;
            _notCheckFiltersSatisfy = notCheckFiltersSatisfy;
        }

        public ListViewUpdateReason UpdateReason
        {
            get { return _updateReason; }
        }

        public SortParameters NewSortParameters
        {
            get { return _newSortParameters; }
        }

        public ListEventArgs ItemsChangedListEventArgs
        {
            get { return _itemsChangedListEventArgs; }
        }

        public object UpdateItem
        {
            get { return _updateItem; }
        }

        /// <summary>
        /// Действия выполняемые после перерисовки таблицы
        /// </summary>
        public Action<UpdateListViewArgs> AfterUpdate
        {
            get { return _afterUpdate; }
            set { _afterUpdate = value; }
        }

        /// <summary>
        /// Не сортировать
        /// </summary>
        public bool NotSort
        {
            get { return _notSort; }
            set { _notSort = value; }
        }

        /// <summary>
        /// Не выполнять проверку соответствия фильтрам
        /// </summary>
        public bool NotCheckFiltersSatisfy
        {

            get { return _notCheckFiltersSatisfy; }
            set { _notCheckFiltersSatisfy = value; }

        }

        /// <summary>
        /// Returns the default type name, so the override adds no behaviour.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }
    }
}

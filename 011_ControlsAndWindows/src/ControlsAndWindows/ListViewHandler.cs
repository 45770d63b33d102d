/*
 * Binds a WinForms ListView to an IList of model objects. It builds one ListViewItem per object
 * through per-type fill delegates, then filters and sorts the rows and keeps the view in step with
 * later changes. Row refreshes are requests passed to Update, which either makes a request current
 * or queues it. The current request is marshalled to the UI thread and run on a BackgroundWorker
 * that builds or reuses ListViewItems from a reference-keyed cache. The completion handler applies
 * the result to the ListView and the shown-items list, then starts the next queued request. Column
 * layout and sort order are stored in Utils.SettingsDictionary under the handler id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ZENDALOR;
using System.Collections;
using BaseCommonLibrary;
using System.Reflection;
using ControlsAndWindows.Common;
using System.Threading;

namespace ControlsAndWindows
{
    /// <summary>
    /// Класс-обертка для ListView, реализует заполнение ListView данными различных типов (классов)
    /// с помощью методов обновления (см. UpdateListViewItemMethods).
    /// Реализует фильтрацию данных по записям ( см.класс Filter)
    /// </summary>
    public class ListViewHandler : ICloneable
    {
        #region Поля
        /// <summary>
        /// The request now being built or applied; null means the handler is idle. Update sets it
        /// only while it is null. The completion handler either replaces it with the next queued
        /// request or clears it, each time under _lockCurrentActionObject.
        /// </summary>
        private UpdateListViewArgs _currentAction;
        /// <summary>
        /// ListViewItems currently shown, kept in the same order as _listView.Items so that a
        /// sorted position found here can be used as an insert index there. Applying a sort
        /// replaces it with a new list object.
        /// </summary>
        private List<ListViewItem> _shownItems = new List<ListViewItem>();
        /// <summary>
        /// Requests that arrived while another was running, served first-in first-out by the
        /// completion handler. A FullUpdate clears it before being added, because a full rebuild
        /// makes the waiting requests redundant. Access is locked on the list itself.
        /// </summary>
        private readonly List<UpdateListViewArgs> _updateListViewArgs = new List<UpdateListViewArgs>();
        /// <summary>
        /// Guards only _currentAction; the queue of waiting requests has its own lock.
        /// </summary>
        private readonly Object _lockCurrentActionObject = new Object();        
        /// <summary>
        /// When true, bulk changes disable the ListView around them and completion clears its
        /// focused item; the constructor sets it to false.
        /// </summary>
        private readonly bool _disableListViewBeforUpdate;

        /// <summary>
        /// Saved as the model objects held in Tag rather than as ListViewItems, so
        /// RestoreSelectedAndTopItem looks up whatever ListViewItem the cache holds for them at
        /// restore time.
        /// </summary>
        private object _saveTopObject;
        private object _saveSelectedObject;

        /// <summary>
        /// Колонки ListView.
        /// </summary>
        private List<ColumnHeaderInfo> _columns = new List<ColumnHeaderInfo>();
        private ListView _listView;
        /// <summary>
        /// Source list of model objects. If its type has a Changed event of type
        /// EventHandler&lt;ListEventArgs&gt;, SetItems subscribes OnItemsChanged to it.
        /// </summary>
        private IList _items;
        /// <summary>
        /// Основной фильтр.
        /// </summary>
        private IFilter _filter = new Filter("", new FilterMethod<object>((t, f) => true));
        /// <summary>
        /// Дополнительный фильтр для группирования.
        /// </summary>
        private IFilter _selector = new Filter("", new FilterMethod<object>((t, f) => true));
        /// <summary>
        /// Supplies the search filter. When it is absent, has no search filter, or has
        /// SearchInsteadOfFilter set, rows are not hidden by search.
        /// </summary>
        private SpecialListView _specialListView;
        /// <summary>
        /// Default group function returns an empty string for every item.
        /// </summary>
        private GetItemInfo _getItemGroupMethod = new GetItemInfo(t => "");

        /// <summary>
        /// Состояние "В обновлении".
        /// </summary>
        private bool _inUpdate;

        /// <summary>
        /// Cache pairing each model object with the ListViewItem made for it, searched by reference
        /// in FindListViewItem. It is cleared when the items, the ListView or the number of visible
        /// columns change, because each cached item carries one subitem per column that was visible
        /// when it was built.
        /// </summary>
        private readonly List<Tuple<object, ListViewItem>> _listViewItems = new List<Tuple<object, ListViewItem>>();
        private readonly List<ListViewGroup> _groups = new List<ListViewGroup>();
        /// <summary>
        /// Fill delegates keyed by model type. UpdateListViewItem first looks for an exact type
        /// match, then takes the first entry in list order whose type is assignable from the item
        /// type.
        /// </summary>
        private readonly List<Tuple<Type, UpdateListViewItem>> _updateListViewItemMethods = new List<Tuple<Type, UpdateListViewItem>>();
        private bool _autoUpdateOnItemChanges;
        /// <summary>
        /// Created once by reflection in the constructor and reused both to add and to remove
        /// handlers: for each item's Changed and PropertyChanged events and for the list's Changed
        /// event.
        /// </summary>
        private readonly Delegate _onItemChangedDelegate;        
        private readonly Delegate _onItemPropertyChangedDelegate;
        private readonly Delegate _onItemsChangedDelegate;
        /// <summary>
        /// Runs OnWorkerDoWork on a pool thread. ExecuteUpdate starts it on the UI thread, so its
        /// completion event is raised back on that thread through the captured synchronization
        /// context.
        /// </summary>
        private readonly BackgroundWorker _worker;

        /// <summary>
        /// Brush for selected rows when the handler draws cells itself; it is used whether or not
        /// the ListView has focus.
        /// </summary>
        private Brush _backgroundFocusedSelected = new SolidBrush(Color.FromArgb(51, 153, 255));
        private Brush _backgroundNotFocusedSelected = new SolidBrush(Color.FromArgb(240, 240, 240));

        /// <summary>
        /// Включена ли поддержка иконок в колонках.
        /// </summary>
        private bool _supportIconsInColumns;
        /// <summary>
        /// Sorting is on by default. When it is off, column clicks are ignored and Sort requests
        /// return the shown items in cache order.
        /// </summary>
        private bool _supportSorting = true;
        /// <summary>
        /// Exposed through UserFilters and rebuilt one by one in Clone.
        /// </summary>
        private readonly List<Filter<ListViewItem>> _userFilters = new List<Filter<ListViewItem>>();
        private DatabaseRequestHandler _databaseRequestHandler;
        private string _dispayName;
        /// <summary>
        /// Null means unsorted. It is normally set through the SortParameters property, which also
        /// marks the header and persists the value; Clone assigns the field directly.
        /// </summary>
        private SortParameters _sortParameters;
        private object _tag;
        private object _attachment;
        #endregion Поля

        #region Конструкторы
        /// <summary>
        /// The default id is passed through IdManager like any other id.
        /// </summary>
        public ListViewHandler() : this("ListViewHandler") 
        { }
        /// <summary>
        /// When uniqueId is true the id goes through IdManager.Common.GetId, otherwise it is used
        /// as given; it is the key under which column and sort settings are stored. The three event
        /// delegates are bound to private handlers by method name, so Delegate.CreateDelegate
        /// throws an ArgumentException here if one of those methods is renamed or its signature
        /// changes.
        /// </summary>
        public ListViewHandler(string id, bool uniqueId = true)
        {
            _id = uniqueId ? IdManager.Common.GetId(id) : id;            
            _disableListViewBeforUpdate = false;

            _onItemChangedDelegate = Delegate.CreateDelegate(typeof(EventHandler), this, "OnItemChanged");
            _onItemPropertyChangedDelegate = Delegate.CreateDelegate(typeof(PropertyChangedEventHandler), this, "OnItemPropertyChanged");
            _onItemsChangedDelegate = Delegate.CreateDelegate(typeof(EventHandler<ListEventArgs>), this, "OnItemsChanged");

            // Cancellation is checked once per item during a full rebuild. Progress reporting is
            // enabled, but its handler does nothing.
            _worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            _worker.DoWork += OnWorkerDoWork;
            _worker.ProgressChanged += OnWorkerProgressChanged;
            _worker.RunWorkerCompleted += OnWorkerRunWorkerCompleted;
        }
        #endregion Конструкторы

        #region Свойства
        /// <summary>
        /// Таблица, которая будет заполняться данными.
        /// </summary>
        public ListView ListView
        {
            get { return _listView; }
            // Switching the ListView detaches the column and owner-draw handlers from the old one.
            // It clears the item cache, because a ListViewItem cannot belong to two ListViews,
            // then prepares the new one and requests a full rebuild. That request is dropped when
            // the new value is null, while BeginUpdate is in effect, or when no items are set.
            set
            {
                if (_listView != value)
                {
                    if (_listView != null)
                    {
                        _listView.ColumnClick -= OnListViewColumnClick;
                        _listView.ColumnWidthChanging -= OnListViewColumnWidthChanging;
                        ApplySupportIconsInColumns(false);
                    }

                    _listView = value;
                    _listViewItems.Clear();

                    if (_listView != null)
                    {
                        // Groups are turned off and the shared Resources image list becomes the
                        // small image list, which owner drawing also uses for icons in image
                        // columns.
                        _listView.SmallImageList = Resources.ImageList;
                        _listView.ShowGroups = false;
                        _listView.ColumnClick += OnListViewColumnClick;
                        _listView.ColumnWidthChanging += OnListViewColumnWidthChanging;
                        ApplySupportIconsInColumns(_supportIconsInColumns);
                    }

                    UpdateList();
                }
            }
        }

        /// <summary>
        /// Every column of the ListView must be a ColumnHeaderInfo here. A fixed column keeps its
        /// width; otherwise the drag is clamped to MinWidth..MaxWidth. For example, with limits 50
        /// and 300 a drag to 20 is cancelled and reported as 50, while a drag to 120 passes
        /// unchanged.
        /// </summary>
        private void OnListViewColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            var column = (sender as ListView).Columns[e.ColumnIndex] as ColumnHeaderInfo;
            if (column.FixedWidth)
            {
                e.Cancel = true;
                e.NewWidth = column.Width;
            }
            else
            {
                int newWidth = Math.Min(column.MaxWidth, Math.Max(column.MinWidth, e.NewWidth));
                if (newWidth != e.NewWidth)
                {
                    e.Cancel = true;
                    e.NewWidth = newWidth;
                }
            }
        }

        /// <summary>
        /// Специальное представление для указанного ListView.
        /// </summary>
        public SpecialListView SpecialListView
        {
            // Setting the property always brackets the switch with BeginUpdate and EndUpdate.
            get { return _specialListView; }
            set { SetSpecialListView(value, true); }
        }
        /// <summary>
        /// Attaches a special view: the view is pointed back at this handler, its ListView is taken
        /// over, the rows are cleared and saved column and sort settings are applied. With
        /// useBeginEndUpdate, BeginUpdate makes the refresh requests from the ListView and sort
        /// setters be dropped, and EndUpdate issues one full rebuild once the settings are in
        /// place. Passing null also detaches the ListView.
        /// </summary>
        public void SetSpecialListView(SpecialListView value, bool useBeginEndUpdate)
        {
            if (_specialListView != value)
            {
                _specialListView = value;
                if (_specialListView != null)
                {
                    if (useBeginEndUpdate)
                        BeginUpdate();

                    _specialListView.ListViewHandler = this;
                    ListView = _specialListView.ListView;

                    _listView.Items.Clear();
                    _shownItems.Clear();

                    ApplySpecialListViewSettings();

                    if (useBeginEndUpdate)
                        EndUpdate();
                }
                else
                    ListView = null;
            }
        }
        /// <summary>
        /// The event carries the move itself, so it is handed on and UpdateSpecialListViewSettings
        /// repositions the moved header rather than relying on DisplayIndex values read from the
        /// columns.
        /// </summary>
        private void OnListViewColumnReordered(object sender, ColumnReorderedEventArgs e)
        {
            UpdateSpecialListViewSettings(e);
        }
        /// <summary>
        /// A width change needs no repositioning, so only the current column state is saved.
        /// </summary>
        private void OnListViewColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            UpdateSpecialListViewSettings(null);
        }
        /// <summary>
        /// Saves the column layout under _id. It takes the saved form of every column, orders it by
        /// DisplayIndex, moves the reordered header to its new place and renumbers Index and
        /// DisplayIndex from zero. Example: A, B, C at 0, 1, 2 with C moved to 0 gives [A,B] after
        /// removal, [C,A,B] after insertion, then C=0, A=1, B=2. A NewDisplayIndex past the end of
        /// the shortened list appends the header.
        /// </summary>
        private void UpdateSpecialListViewSettings(ColumnReorderedEventArgs e)
        {
            if (object.ReferenceEquals(null, _columns) || object.ReferenceEquals(null, _listView))
                return;

            // список параметров колонок
            List<SerializableCHI> oldSerializableCHI =
                _columns.ConvertAll<SerializableCHI>(c => { return c.GetStructureForSave(); });

            // sortedListFromHeaders - список параметров, прочитанных из колонок, отсортированный по порядку DisplayIndex
            List<SerializableCHI> sortedListFromHeaders = new List<SerializableCHI>(oldSerializableCHI);
            sortedListFromHeaders.Sort((c1, c2) => c1.DisplayIndex.CompareTo(c2.DisplayIndex));

            if (e != null)
            {
                SerializableCHI movedHeader = sortedListFromHeaders.Find(c => c.Name == e.Header.Name);
                sortedListFromHeaders.Remove(movedHeader);

                if (e.NewDisplayIndex >= sortedListFromHeaders.Count)
                    sortedListFromHeaders.Add(movedHeader);
                else
                    sortedListFromHeaders.Insert(e.NewDisplayIndex, movedHeader);
            }

            for (int i = 0; i < sortedListFromHeaders.Count; i++)
                sortedListFromHeaders[i].Index = sortedListFromHeaders[i].DisplayIndex = i;

            {
                // The entry is replaced rather than edited, so the dictionary holds only the
                // latest snapshot.
                if (Utils.SettingsDictionary.ContainsKey(_id))
                    Utils.SettingsDictionary.Remove(_id);
                Utils.SettingsDictionary.Add(_id, sortedListFromHeaders);
            }
        }
        /// <summary>
        /// Reapplies saved settings to the columns. The width and reorder handlers are detached
        /// first so that rebuilding the columns does not save the layout back while it is being
        /// loaded. Detaching before attaching also keeps them from being subscribed twice when this
        /// runs again.
        /// </summary>
        private void ApplySpecialListViewSettings()
        {
            _listView.ColumnWidthChanged -= OnListViewColumnWidthChanged;
            _listView.ColumnReordered -= OnListViewColumnReordered;

            bool applySettings = true;

            if (!object.ReferenceEquals(null, _columns) && Utils.SettingsDictionary.ContainsKey(_id))
            {
                // Saved entries are applied in Index order and matched to columns by Name. Saved
                // names with no matching column are skipped, and columns without a saved entry
                // keep their values.
                List<SerializableCHI> choiseable = Utils.SettingsDictionary[_id] as List<SerializableCHI>;

                if (!object.ReferenceEquals(null, choiseable))
                {
                    choiseable.Sort((c1, c2) => c1.Index.CompareTo(c2.Index));
                    for (int i = 0; i < choiseable.Count; i++)
                    {
                        SerializableCHI currChi = choiseable[i];
                        ColumnHeaderInfo ch = _columns.Find(c => currChi.Name == c.Name);
                        if (!object.ReferenceEquals(null, ch))
                            ch.SetBySavedStructure(currChi);
                    }
                    UpdateListViewColumns();
                    applySettings = false;
                }
            }
            if (applySettings)
                UpdateListViewColumns();

            // Сортировка
            string sortKey = _id + " - " + "SortParameters";
            if (Utils.SettingsDictionary.ContainsKey(sortKey))
            {
                var sortParameters = Utils.SettingsDictionary[sortKey] as SortParameters;
                SortParameters = sortParameters;
            }

            _listView.ColumnWidthChanged += OnListViewColumnWidthChanged;
            _listView.ColumnReordered += OnListViewColumnReordered;
        }
        /// <summary>
        /// Обновляет колонки, отображаемые в ListView.
        /// </summary>
        public void UpdateListViewColumns()
        {
            if (object.ReferenceEquals(null, _listView))
                return;

            if (_disableListViewBeforUpdate)
                _listView.Enabled = false;

            _listView.BeginUpdate();
            try
            {
                // Rebuilds the ListView columns from the visible entries of _columns in
                // DisplayIndex order, clearing the rows along with the old columns. If the sorted
                // column is now hidden, sorting is cleared. The cache is emptied and a full
                // rebuild requested only when the visible column count differs from the previous
                // ListView column count; hiding one of five columns, for example, gives 4 against
                // 5.
                int oldColumnsCount = _listView.Columns.Count;
                var columns = new List<ColumnHeaderInfo>(_columns);
                var invisibleColumns = columns.FindAll(c => !c.Visible);

                columns.RemoveAll(c => !c.Visible);

                _listView.Items.Clear();
                _shownItems.Clear();

                columns.Sort(delegate(ColumnHeaderInfo c1, ColumnHeaderInfo c2) { return c1.DisplayIndex.CompareTo(c2.DisplayIndex); });

                _listView.Columns.Clear();
                _listView.Columns.AddRange(columns.ToArray());

                // Sorting is reset only if some column is hidden and its Name equals the current
                // sort column name.
                bool applyZeroSortParameters =
                    invisibleColumns.Count > 0 && 
                    !object.ReferenceEquals(null, _sortParameters) && 
                    !object.ReferenceEquals(null, invisibleColumns.Find(c => c.Name == _sortParameters.ColumnName));

                if (applyZeroSortParameters)
                    SortParameters = null;

                // Cached items hold one subitem per visible column, so after a change in that
                // count they no longer fit and are rebuilt.
                if (columns.Count != oldColumnsCount)
                {
                    _listViewItems.Clear();
                    UpdateList();
                }
            }
            catch(Exception ex)
            {
                Utils.Log.Add("Ошибка в UpdateListViewColumns() ListViewHandler-е: " + _id, ex);
            }
            // EndUpdate sits after the catch, so the ListView is released even when the rebuild
            // throws.
            _listView.EndUpdate();

            if (_disableListViewBeforUpdate)
                _listView.Enabled = true;
        }

        /// <summary>
        /// Метод сортирует элементы используя SortParameters и применяя Comparer для соответствующего столбца(или стандартный Comparer строковых значений subItem-ов)
        /// </summary>
        /// <param name="listViewItems"></param>
        /// <returns></returns>
        private List<ListViewItem> GetSortedItems(List<ListViewItem> listViewItems)
        {
            // Returns a new empty list when the ListView or the argument is null, the same list
            // object when there are no sort parameters, and otherwise a sorted copy. The column's
            // own SortMethod is used when set. Otherwise a column named "Image" compares ImageKey
            // strings, and any other column compares the subitem text found under the column name.
            // Descending order comes from sorting ascending and reversing: texts "b", "a", "c"
            // become a, b, c and then c, b, a.
            if (object.ReferenceEquals(null, _listView) || object.ReferenceEquals(null, listViewItems))
                return new List<ListViewItem>();

            if (object.ReferenceEquals(null, _sortParameters))
                return listViewItems;

            Comparison<ListViewItem> comparer = null;
            ColumnHeaderInfo columnForSort = _columns.Find(c => c.Name == _sortParameters.ColumnName);

            if (!object.ReferenceEquals(null, columnForSort))
                comparer = columnForSort.SortMethod;

            if (object.ReferenceEquals(null, comparer))
            {
                if (_sortParameters.ColumnName == "Image")
                    comparer = (x, y) =>
                    {
                        // A failing comparison is logged once and counts as equal, so one bad row
                        // does not stop the whole sort.
                        try
                        {
                            return String.Compare(x.ImageKey, y.ImageKey);
                        }
                        catch (Exception ex)
                        {
                            Utils.LogErrorOnce("ListViewHandler.GetSortedItems.comparer[ColumnName == Image]; id=" + _id, ex, "");
                        }
                        return 0;
                    };
                else
                    comparer = (x, y) =>
                    {
                        try
                        {
                            // String.Compare here is culture-sensitive. If no subitem carries the
                            // column name, the comparison throws, and the pair then counts as
                            // equal.
                            return String.Compare(x.SubItems[_sortParameters.ColumnName].Text, y.SubItems[_sortParameters.ColumnName].Text);
                        }
                        catch (Exception ex)
                        {
                            Utils.LogErrorOnce("ListViewHandler.GetSortedItems.comparer; id=" + _id, ex, "");                            
                        }
                        return 0;
                    };
            }
            // Sorting works on a copy, so the caller's list keeps its order even if the sort
            // fails.
            var result = new List<ListViewItem>(listViewItems);
            try
            {
                result.Sort(comparer);
                if (_sortParameters.SortOrder == SortOrder.Descending)
                    result.Reverse();
            }
            catch (Exception ex)
            {
                Utils.LogErrorOnce("ListViewHandler.GetSortedItems; id=" + _id, ex, "");
            }
            return result;
        }

        /// <summary>
        /// Задает список всех элементов(без учета наличия фильтра отображения).
        /// </summary>
        public void SetItems(IList items = null, Action<UpdateListViewArgs> afterUpdate = null)
        {
            // Replaces the source list. Passing the list already set does nothing, so refreshing
            // the same list needs UpdateList. The old list's Changed handler and the item handlers
            // are removed, the cache is cleared and a full rebuild is requested. Handlers are then
            // attached to the new list and its items. Passing null only detaches, because Update
            // ignores requests while no list is set.
            if (object.ReferenceEquals(_items, items))
                return;

            if (!object.ReferenceEquals(null, _items))
            {
                var eventInfo = _items.GetType().GetEvent("Changed");
                // Only an event named Changed of exactly EventHandler<ListEventArgs> is hooked,
                // matching the signature of OnItemsChanged.
                if (!object.ReferenceEquals(null, eventInfo) && eventInfo.EventHandlerType == typeof(EventHandler<ListEventArgs>))
                    eventInfo.RemoveEventHandler(_items, _onItemsChangedDelegate);
            }

            if (!object.ReferenceEquals(null, _items))
            {
                if (_autoUpdateOnItemChanges)
                    foreach (object item in _items)
                        UnregisterItem(item);
            }

            _items = items;

            _listViewItems.Clear();
            // UpdateList only starts or queues the rebuild; it returns before the worker has built
            // anything.
            UpdateList(afterUpdate);

            if (!object.ReferenceEquals(null, _items))
            {
                if (_autoUpdateOnItemChanges)
                    foreach (object item in _items)
                        RegisterItem(item);
            }

            if (!object.ReferenceEquals(null, _items))
            {
                var eventInfo = _items.GetType().GetEvent("Changed");
                if (!object.ReferenceEquals(null, eventInfo) && eventInfo.EventHandlerType == typeof(EventHandler<ListEventArgs>))
                    eventInfo.AddEventHandler(_items, _onItemsChangedDelegate);
            }
        }

        /// <summary>
        /// Ищет соответствующий ListViewItem для указанного объекта(см.метод FindListViewItem).
        /// Если не находит, то создает новый ListViewItem(см.CreateNewListViewItem и добавляет в коллекцию _listViewItems 
        /// и обновляет его параметры c помощью UpdateListViewItem(listViewItem, item)(если listViewItem не null)
        /// </summary>
        /// <param name="item">объект, для которого хотим получить ListViewItem</param>
        /// <param name="recreateIfListViewNotNull">создать ли новый ListViewItem, если найденный ListViewItem привязан к 
        /// другому ListView(другому чем _listView)</param>
        /// <returns></returns>
        private ListViewItem FindOrCreateAndUpdateItem(object item, bool recreateIfListViewNotNull = true)
        {
            // Returns the cached ListViewItem for the object, creating one when none exists, and
            // refreshes its subitems with the type's fill delegate. Without a ListView it only
            // reads the cache and fills nothing. When recreateIfListViewNotNull is true and the
            // found item already sits in a ListView, a fresh item is built and appended to the
            // cache. FindListViewItem returns the first pair, so later lookups still give the
            // earlier item. UpdateItem passes false to refresh the displayed row in place.
            ListViewItem listViewItem = FindListViewItem(item);

            if (object.ReferenceEquals(null, _listView))
                return listViewItem;

            // CreateNewListViewItem returns null when no columns are defined, so columns must
            // exist before items are processed.
            if (object.ReferenceEquals(null, listViewItem))
                listViewItem = CreateNewListViewItem(item);

            if (!object.ReferenceEquals(null, listViewItem.ListView) && recreateIfListViewNotNull)
                listViewItem = CreateNewListViewItem(item);

            if (!object.ReferenceEquals(null, listViewItem))
                UpdateListViewItem(listViewItem, item);

            return listViewItem;
        }
        /// <summary>
        /// Cоздает новый ListViewItem для переданного объекта
        /// </summary>
        private ListViewItem CreateNewListViewItem(object item)
        {
            if (_columns.Count == 0)
                return null;   
            // Builds an item whose Tag is the model object and whose subitems follow the visible
            // columns in _columns order. Each subitem is named after its column, so fill delegates
            // and sorting can address cells by name, and the built-in first subitem takes the name
            // of the first visible column. Example: columns A visible, B hidden, C visible give
            // subitems named A and C. The new pair is appended to the cache.
            var listViewItem = new ListViewItem { Tag = item };
            var isFirstItem = true;
            for (int i = 0; i < _columns.Count; i++)
            {
                if (_columns[i].Visible)
                {
                    if (!isFirstItem)
                        listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem {Name = _columns[i].Name});
                    else
                    {
                        isFirstItem = false;
                        listViewItem.SubItems[0].Name = _columns[i].Name;
                    }
                }
            }
            _listViewItems.Add(new Tuple<object, ListViewItem>(item, listViewItem));
            return listViewItem;
        }
        /// <summary>
        /// Обновляет указанный объект listViewItem, используя метод, прописанный для данного типа объекта модели данных 
        /// UpdateListViewItemMethods и обычный UpdateListViewItem(или используя его наследников) 
        /// </summary>
        private void UpdateListViewItem(ListViewItem listViewItem, object item)
        {
            // Finds the fill delegate by exact runtime type first, then by the first registered
            // type assignable from it. A base type registered before a more specific one therefore
            // wins for every unregistered subtype. With no match it throws, and the callers on the
            // worker catch and log that; exceptions raised inside the delegate are logged here.
            var type = item.GetType();            
            var method = _updateListViewItemMethods.Find(m => m.Item1 == type);
            if (object.ReferenceEquals(null, method))
                method = _updateListViewItemMethods.Find(m => m.Item1.IsAssignableFrom(type));
            if (object.ReferenceEquals(null, method))
                throw new Exception(string.Format("Для типа {0} не задан метод UpdateListViewItem", type));

            try
            {
                method.Item2(listViewItem, item);
            }
            catch (Exception ex)
            {
                Utils.LogErrorOnce("ListViewHandler.UpdateListViewItem; id=" + _id, ex, "");
            }
        }
        /// <summary>
        /// Находит первый ListViewItem соответствующий указанному объекту.
        /// </summary>
        public ListViewItem FindListViewItem(object item)
        {
            // Linear search by reference identity, not Equals, returning the first match. A null
            // argument gives null, and any exception during the scan is logged and also gives
            // null.
            if (object.ReferenceEquals(null, item))
                return null;

            try
            {
                for(int i=0; i<_listViewItems.Count; i++)
                    if (object.ReferenceEquals(item, _listViewItems[i].Item1))
                        return _listViewItems[i].Item2;
            }
            catch (Exception ex)
            {
                Utils.LogErrorOnce("ListViewHandler.FindListViewItem; id=" + _id, ex, "");
            }
            return null;
        }
        /// <summary>
        /// Checks only the main filter. notCheckFiltersSatisfy accepts any non-null item without
        /// running it. A filter that throws is logged and the item counts as passing.
        /// </summary>
        private bool GetFiltersSatisfy(object item, bool notCheckFiltersSatisfy = false)
        {
            if (object.ReferenceEquals(null, item))
                return false;

            if (notCheckFiltersSatisfy)
                return true;

            // item не проходит по основному фильтру
            try
            {
                if (!object.ReferenceEquals(null, _filter) && !_filter.Match(item))
                    return false;
            }
            catch (Exception ex)
            {
                Utils.LogErrorOnce("ListViewHandler.GetFiltersSatisfy(object item, bool notCheckFiltersSatisfy = false); id=" + _id, ex, "");
            }
            return true;
        }
        /// <summary>
        /// Если _specialListView не инициилизированно или _specialListView.Match(listViewItem) return true
        /// </summary>
        private bool GetFiltersSatisfy(ListViewItem listViewItem)
        {
            // Checks only the search filter of the special view. Items pass when there is no
            // special view or search filter, or when the view searches instead of filtering; in
            // that mode SearchNext finds matches and no rows are hidden.
            if (object.ReferenceEquals(null, listViewItem))
                return false;
            return object.ReferenceEquals(null, _specialListView) || object.ReferenceEquals(null, _specialListView.SearchFilter) || _specialListView.SearchInsteadOfFilter ||
                _specialListView.SearchFilter.Match(listViewItem);
        }
        /// <summary>
        /// Combines both checks: the main filter on the model object, then the search filter on its
        /// ListViewItem, with the same pass-on-error and pass-when-absent rules as the single
        /// checks.
        /// </summary>
        private bool GetFiltersSatisfy(object item, ListViewItem listViewItem)
        {
            if (object.ReferenceEquals(null, item) || object.ReferenceEquals(null, listViewItem))
                return false;

            // item не проходит по основному фильтру
            try
            {
                if (!object.ReferenceEquals(null, _filter) && !_filter.Match(item))
                    return false;
            }
            catch (Exception ex)
            {
                Utils.LogErrorOnce("ListViewHandler.GetFiltersSatisfy(object item, ListViewItem listViewItem); id=" + _id, ex, "");
            }

            // listViewItem не проходит по фильтру поиска
            if (object.ReferenceEquals(null, _specialListView) || object.ReferenceEquals(null, _specialListView.SearchFilter) || _specialListView.SearchInsteadOfFilter)
                return true;

            return _specialListView.SearchFilter.Match(listViewItem);
        }
        /// <summary>
        /// Обновляет список
        /// </summary>
        public void Update(UpdateListViewArgs args, Action<UpdateListViewArgs> afterUpdate = null)
        {
            // Entry point for every row refresh. Requests are dropped, not queued, while
            // BeginUpdate is in effect or while the items or the ListView are missing. A caller's
            // afterUpdate is used only when the request has none. An idle handler takes the
            // request as current and starts it. A busy one queues it, and a FullUpdate first
            // discards the queued requests together with their AfterUpdate callbacks.
            if (_inUpdate || object.ReferenceEquals(null, _items) || object.ReferenceEquals(null, _listView))
                return;

            if (!object.ReferenceEquals(null, afterUpdate) && object.ReferenceEquals(null, args.AfterUpdate))
                args.AfterUpdate = afterUpdate;

            bool bIsFree;
            lock (_lockCurrentActionObject)
            {
                bIsFree = object.ReferenceEquals(null, _currentAction);
                if (bIsFree)
                    _currentAction = args;
            }
            if (bIsFree)
            {
                CallExecuteUpdateInMainThread();
                return;
            }
            // Reaching here means a request is running; its completion handler takes this one from
            // the queue.
            lock (_updateListViewArgs)
            {
                if (args.UpdateReason == ListViewUpdateReason.FullUpdate)
                    _updateListViewArgs.Clear();
                _updateListViewArgs.Add(args);
            }
        }
        /// <summary>
        /// Runs ExecuteUpdate asynchronously on the thread of the main form from Arm.Current, or on
        /// the ListView's thread when there is no main form. Update therefore returns before any
        /// work starts, and the worker is started from the UI thread.
        /// </summary>
        private void CallExecuteUpdateInMainThread()
        {
            Control control = ControlsAndWindows.Arm.Current.MainForm;
            if (object.ReferenceEquals(null, control))
                control = _listView;

            GuiUtils.BeginInvoke(control, new Action(ExecuteUpdate), false);
        }
        /// <summary>
        /// For a full rebuild, the ListView and the shown list are emptied at once on the UI
        /// thread, so the view stays empty until the worker's result is applied. Starting the
        /// worker while it is still busy throws, and that is logged here.
        /// </summary>
        private void ExecuteUpdate()
        {
            try
            {
                if (_currentAction.UpdateReason == ListViewUpdateReason.FullUpdate)
                {
                    try
                    {
                        _listView.Items.Clear();
                        _shownItems.Clear();
                    }
                    catch(Exception ex)
                    {
                        Utils.LogErrorOnce("ListViewHandler.ExecuteUpdate[Clear ListView]; id=" + _id, ex, "");                        
                    }
                }

                _worker.RunWorkerAsync(_currentAction);
            }
            catch (Exception ex)
            {
                Utils.LogErrorOnce("ListViewHandler.ExecuteUpdate; id=" + _id, ex, "");
            }
        }

        /// <summary>
        /// Worker side of a request, run on a pool thread. It only builds ListViewItems and returns
        /// them in e.Result, leaving every change to the ListView to the completion handler.
        /// Returning without a result leaves the decision to the completion handler, which checks
        /// the same blocking conditions again.
        /// </summary>
        private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Если в процессе обновления
            if (_inUpdate || object.ReferenceEquals(null, _items) || object.ReferenceEquals(null, _listView))
                return;

            if (Thread.CurrentThread.Name == null) // a pool thread is named once only; a reused one keeps its name
                Thread.CurrentThread.Name = "LvhDoWork-" + _id;

            var action = e.Argument as UpdateListViewArgs;
            if (object.ReferenceEquals(null, action))
                return;

            // Обновление одного элемента выполняется в основном потоке
            if (action.UpdateReason == ListViewUpdateReason.UpdateItem)
                return;

            // A Sort request reorders only rows already shown. Without sort parameters, or with
            // sorting off, it restores cache order, which is the order in which items were first
            // created; otherwise it returns a sorted copy of the shown list.
            if(action.UpdateReason == ListViewUpdateReason.Sort)
            {
                try
                {
                    List<ListViewItem> result;
                    if (object.ReferenceEquals(null, _sortParameters) || !_supportSorting)                    
                    {
                        result = new List<ListViewItem>();
                        for(int i=0; i<_listViewItems.Count; i++)
                            if(_shownItems.Contains(_listViewItems[i].Item2))
                                result.Add(_listViewItems[i].Item2);
                    }
                    else
                    {
                        // обновляем список объектов (выводимых на экран(shownItems)) с применением сортировки.
                        result = GetSortedItems(_shownItems);
                    }
                    e.Result = result;
                }
                catch (Exception ex)
                {
                    Utils.LogErrorOnce("ListViewHandler.OnWorkerDoWork; id=" + _id, ex, "");
                }
                return;
            }

            // Clearance and SyncRequired set this flag below so that they continue into the full
            // rebuild.
            bool bNeedFullUpdate = (action.UpdateReason == ListViewUpdateReason.FullUpdate);

            // добавление/удвление/обновление соответствующего item
            if (action.UpdateReason == ListViewUpdateReason.ItemsChanged)
            {
                var result = new List<ListViewItem>();

                try
                {                
                    ListViewItem listViewItem;

                    // Target holds one model object for Add, Remove and UpdateItem, and an IList
                    // of them for AddRange and RemoveRange.
                    var args = action.ItemsChangedListEventArgs;
                    switch (args.Operation)
                    {
                        // Add, Remove and UpdateItem return a single ListViewItem as e.Result; the
                        // range and sort paths return a List<ListViewItem>. The completion handler
                        // tells them apart by type.
                        case ListOperation.Add:
                            // The item is hooked for change notifications before its ListViewItem
                            // is built; RegisterItem does nothing unless AutoUpdateOnItemChanges
                            // is on.
                            RegisterItem(args.Target);
                            listViewItem = FindOrCreateAndUpdateItem(args.Target);
                            e.Result = listViewItem;
                            break;
                        case ListOperation.AddRange:
                            {
                                var list = args.Target as IList;
                                foreach (var item in list)
                                {
                                    RegisterItem(item);
                                    result.Add(FindOrCreateAndUpdateItem(item));
                                }
                                // Nulls come from items that could not be created, for example
                                // when no columns are defined.
                                result.RemoveAll(lvi => object.ReferenceEquals(null, lvi));
                                e.Result = result;
                            }
                            break;
                        case ListOperation.Remove:
                            UnregisterItem(args.Target);
                            // The ListViewItem is looked up before its pair leaves the cache, so
                            // the completion handler still receives it to remove from the view.
                            listViewItem = FindListViewItem(args.Target);                            
                            if(!object.ReferenceEquals(null, listViewItem))
                            {
                                var tuple = _listViewItems.Find(t => object.ReferenceEquals(args.Target, t.Item1));
                                _listViewItems.Remove(tuple);
                            }
                            e.Result = listViewItem;
                            break;
                        case ListOperation.RemoveRange:
                            {
                                foreach (var item in args.Target as IList)
                                {
                                    UnregisterItem(item);
                                    listViewItem = FindListViewItem(item);
                                    if (!object.ReferenceEquals(null, listViewItem))
                                    {
                                        // Each pair is found by reference to the model object;
                                        // only items that had a cached ListViewItem appear in the
                                        // result.
                                        var tuple = _listViewItems.Find(t => object.ReferenceEquals(item, t.Item1));
                                        _listViewItems.Remove(tuple);
                                        result.Add(listViewItem);
                                    }                                    
                                }
                                result.RemoveAll(lvi => object.ReferenceEquals(null, lvi));
                                e.Result = result;
                            }
                            break;
                        case ListOperation.UpdateItem:
                            RegisterItem(args.Target);
                            listViewItem = FindOrCreateAndUpdateItem(args.Target);
                            e.Result = listViewItem;
                            break;
                        // Clearance and SyncRequired fall through to the full rebuild below
                        // (bNeedFullUpdate), so e.Result becomes the complete filtered list.
                        case ListOperation.Clearance:
                            bNeedFullUpdate = true;
                            // Every cached object is unhooked and then the cache is emptied, so
                            // the rebuild below has no ListViewItems to reuse.
                            foreach(var item in _listViewItems)
                                UnregisterItem(item.Item1);
                            _listViewItems.Clear();                            
                            break;
                        case ListOperation.SyncRequired:
                            bNeedFullUpdate = true;
                            try
                            {
                                // A copy of the cache is walked so that unhooking cannot disturb
                                // the iteration. Afterwards the cache is emptied and every item of
                                // the current list is hooked again.
                                var itemsToUnregister =
                                    new List<Tuple<object, ListViewItem>>(_listViewItems);
                                foreach (var tuple in itemsToUnregister)
                                    UnregisterItem(tuple.Item1);
                            }
                            catch (Exception ex)
                            {
                                Utils.LogErrorOnce("ListViewHandler.OnWorkerDoWork[ListOperation.SyncRequired]; id=" + _id, ex, "");
                            }

                            _listViewItems.Clear();
                            foreach (var item in _items)
                                RegisterItem(item);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Utils.LogErrorOnce("ListViewHandler.OnWorkerDoWork; id=" + _id, ex, "");                    
                }
                // Single-item and range operations are finished here; only Clearance and
                // SyncRequired go on.
                if (!bNeedFullUpdate)
                    return;
            }

            if (bNeedFullUpdate)
            {
                var result = new List<ListViewItem>();
                try
                {
                    // _items.Count is read on each pass and every element is read under a lock on
                    // the list. If the list shrinks meanwhile, the index error is logged and
                    // skipped rather than ending the rebuild.
                    for (int i = 0; i < _items.Count; i++)
                    {
                        // Cancellation marks the result as cancelled with no list; completion then
                        // queues a fresh full rebuild.
                        if (_worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        object item;
                        try
                        {
                            lock (_items)
                                item = _items[i];
                        }
                        catch (Exception ex)
                        {
                            Utils.LogErrorOnce("ListViewHandler.OnWorkerDoWork[Ошибка при получении элемента (item = _items[i];)]; id=" + _id, ex, "");
                            continue;                            
                        }

                        // The main filter runs on the model object before its ListViewItem is
                        // built or refreshed, so filtered-out objects cost no fill work. The
                        // search filter needs the filled item and is checked afterwards.
                        try
                        {
                            // проверяем проходит item по основному фильтру
                            if (GetFiltersSatisfy(item, _currentAction.NotCheckFiltersSatisfy))
                            {
                                // получем/создаем ListViewItem и обновляем его значение
                                var listViewItem = FindOrCreateAndUpdateItem(item);

                                // Проверяем что listViewItem проходит по фильтру поиска,
                                // добавляем в новый список listViewItems
                                if (GetFiltersSatisfy(listViewItem))
                                    result.Add(listViewItem);
                            }
                        }
                        catch (Exception ex)
                        {
                            Utils.LogErrorOnce("ListViewHandler.OnWorkerDoWork; id=" + _id, ex, "");                            
                        }
                    }
                    result.RemoveAll(lvi => object.ReferenceEquals(null, lvi));

                    // Sorting here lets completion put the whole list into the ListView without
                    // reordering it.
                    if (_supportSorting && !object.ReferenceEquals(null, _sortParameters))
                        result = GetSortedItems(result);

                    e.Result = result;
                }
                catch (Exception ex)
                {
                    Utils.LogErrorOnce("ListViewHandler.OnWorkerDoWork; id=" + _id, ex, "");                    
                    return;
                }
            }
        }
        private void OnWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        { }
        /// <summary>
        /// Applies a worker result on the UI thread according to the current request, then either
        /// starts the next queued request or goes idle and raises UpdateWorkerCompleted. Between
        /// chained requests the finished request's AfterUpdate runs but the event does not, so the
        /// event fires once each time the queue drains.
        /// </summary>
        private void OnWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UpdateListViewArgs currentAction = null;

            // получили результат в неподходящее время (уже выбран currentAction == null и реакция на это еще не произошла...)
            if (_inUpdate || object.ReferenceEquals(null, _items) || object.ReferenceEquals(null, _listView))            
            {
                // Выкидываем _currentAction и продолжаем выполнение дальше
                lock (_lockCurrentActionObject)
                {
                    currentAction = _currentAction;
                    _currentAction = null;
                }
                // The handler became blocked while the worker ran, so the result is dropped and
                // the current request is cleared and reported as finished. Queued requests stay in
                // the queue until a later request completes and takes them.
                RaiseUpdateWorkerCompletedEvent(currentAction);

                if (!object.ReferenceEquals(null, currentAction.AfterUpdate))
                {
                    try { currentAction.AfterUpdate(currentAction); }
                    catch (Exception ex) { Utils.Log.Add(ex); }
                }
                return;
            }
            // Иначе - продолжаем выполнение

            // Цель: обновить ListView, согласно _currentAction и полученному через параметр e, результату (ListViewItem или List{ListViewItem}

            if (_disableListViewBeforUpdate)
            {
                try
                {
                    _listView.FocusedItem = null;
                }
                catch (Exception ex)
                {
                    Utils.LogErrorOnce("ListViewHandler.OnWorkerRunWorkerCompleted; id=" + _id, ex, "");                    
                }
            }

            try
            {
                ListViewItem item = e.Cancelled ? null : e.Result as ListViewItem;

                var list = e.Cancelled ? null : e.Result as List<ListViewItem>; 
                // NotSort lets a single-item update skip re-sorting: a row already shown stays
                // where it is, and a newly shown one is appended.
                bool needSortAfterUpdate = _supportSorting && !object.ReferenceEquals(null, _sortParameters) && !_currentAction.NotSort;

                // Имеется в виду элемент item из _listView.Items[item]
                int itemIndexInShown = -1;

                // если обновление одного item-а
                if (_currentAction.UpdateReason == ListViewUpdateReason.UpdateItem)
                {
                    bool filtersSatisfy = GetFiltersSatisfy(_currentAction.UpdateItem, _currentAction.NotCheckFiltersSatisfy);
                    // UpdateItem requests do all their work here on the UI thread, because the
                    // worker returned nothing for them. Passing false keeps the ListViewItem
                    // already in the ListView, so the visible row is refreshed in place. An object
                    // rejected by the main filter is not refilled, but its existing item is still
                    // looked up so it can be removed from the view below.
                    if (filtersSatisfy)
                    {
                        // получем/создаем ListViewItem и обновляем его значение
                        item = FindOrCreateAndUpdateItem(_currentAction.UpdateItem, false);
                    }
                    else
                        item = FindListViewItem(_currentAction.UpdateItem);

                    if (!object.ReferenceEquals(null, item))
                    {
                        // Rechecked with both filters, because the search filter needs the filled
                        // ListViewItem.
                        filtersSatisfy = GetFiltersSatisfy(_currentAction.UpdateItem, item);  // GetFiltersSatisfy с 2-мя параметрами
                        // Если соответствующий element не выводился
                        if (!_shownItems.Contains(item))
                        {
                            if (filtersSatisfy)
                            {
                                _shownItems.Add(item);
                                if (needSortAfterUpdate)
                                {
                                    // With sorting, the shown list is re-sorted with the new item
                                    // and its position there becomes the insert index. Without
                                    // sorting, the index stays -1 and the item is appended.
                                    _shownItems = GetSortedItems(_shownItems);
                                    itemIndexInShown = Utils.GetIndexByRE(_shownItems, item);
                                }

                                if (itemIndexInShown == -1 || itemIndexInShown >= _listView.Items.Count)
                                    _listView.Items.Add(item);
                                else
                                    _listView.Items.Insert(itemIndexInShown, item);
                            }
                        }
                        else
                        {
                            // если элемент перестал войти в область видимости по фильтру - удаляем его из отображения
                            if (!filtersSatisfy)
                            {
                                _listView.Items.Remove(item);
                                _shownItems.Remove(item);
                            }
                            else
                            {
                                // Если нужно сортировать - ищем новую позицию item-а
                                if (needSortAfterUpdate)
                                {
                                    _shownItems = GetSortedItems(_shownItems);
                                    itemIndexInShown = Utils.GetIndexByRE(_shownItems, item);
                                    // Reposition example: shown [a,b,c], and b changes so that the
                                    // sort gives [a,c,b]. b's new index 2 differs from its
                                    // ListView index 1, so b is removed, leaving 2 rows; index 2
                                    // is not below that count, so b is appended.
                                    if (itemIndexInShown != Utils.GetIndexByRE(_listView.Items, item))
                                    {
                                        _listView.Items.Remove(item);
                                        if (itemIndexInShown == -1 || itemIndexInShown >= _listView.Items.Count)
                                            _listView.Items.Add(item);
                                        else
                                            _listView.Items.Insert(itemIndexInShown, item);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (object.ReferenceEquals(null, item) && object.ReferenceEquals(null, list))
                    Utils.LogErrorOnce("ListViewHandler.OnWorkerRunWorkerCompleted[пришел e.Result == null]; id=" + _id, null, "");
                else
                {
                    if(!object.ReferenceEquals(null, list))
                    {
                        bool hasNull = false;
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (object.ReferenceEquals(null, list[i]))
                            {
                                hasNull = true;
                                Utils.LogErrorOnce("ListViewHandler.OnWorkerRunWorkerCompleted[ришел список ListViewItem-ов содержащий null]; id=" + _id, null, "");
                            }
                        }
                        // Null entries are logged above and dropped here before the list is used.
                        if (hasNull)
                        {
                            // убираем null элементы из list
                            var tmp = new List<ListViewItem>(_shownItems.Count);
                            for (int i = 0; i < list.Count; i++)
                                if (!object.ReferenceEquals(null, list[i]))
                                    tmp.Add(list[i]);
                            list = tmp;
                        }
                    }

                    //выводим результат обновления
                    if (_currentAction.UpdateReason == ListViewUpdateReason.FullUpdate)
                    {
                        //обновили все (но конечно, возможно список пустой, если не одна запись не проходит по фильтрам)
                        if (e.Cancelled)
                        {
                            //добавили невыполненное обновление(полное) в очередь на выполнение
                            lock (_updateListViewArgs)
                            {
                                // A cancelled rebuild replaces the whole queue with a fresh full
                                // update, which the code below takes as the next request.
                                _updateListViewArgs.Clear();
                                _updateListViewArgs.Add(new UpdateListViewArgs(ListViewUpdateReason.FullUpdate, null, null, null, null, false, false));
                            }
                        }
                        else
                        {
                            if (_disableListViewBeforUpdate)
                                _listView.Enabled = false;
                            // The rows are replaced in one batch inside BeginUpdate/EndUpdate, and
                            // the shown list mirrors them exactly.
                            _listView.BeginUpdate();
                            try
                            {
                                _listView.Items.Clear();
                                _listView.Items.AddRange(list.ToArray());

                                _shownItems.Clear();                            
                                _shownItems.AddRange(list);
                            }
                            catch (Exception ex)
                            {
                                Utils.LogErrorOnce("ListViewHandler.OnWorkerRunWorkerCompleted; id=" + _id, ex, "");                            
                            }
                            _listView.EndUpdate();

                            if (_disableListViewBeforUpdate)
                                _listView.Enabled = true;
                        }
                    }
                    // A Sort result replaces the rows in the same way; it holds only rows that
                    // were already shown, in their new order.
                    if (_currentAction.UpdateReason == ListViewUpdateReason.Sort)
                    {
                        if (_disableListViewBeforUpdate)
                            _listView.Enabled = false;
                        _listView.BeginUpdate();
                        try
                        {
                            _listView.Items.Clear();
                            _listView.Items.AddRange(list.ToArray());

                            _shownItems.Clear();                            
                            _shownItems.AddRange(list);
                        }
                        catch (Exception ex)
                        {
                            Utils.LogErrorOnce("ListViewHandler.OnWorkerRunWorkerCompleted; id=" + _id, ex, "");                            
                        }
                        _listView.EndUpdate();

                        if (_disableListViewBeforUpdate)
                            _listView.Enabled = true;
                    }
                    if (_currentAction.UpdateReason == ListViewUpdateReason.ItemsChanged)
                    {                        
                        bool filtersSatisfy;

                        var args = _currentAction.ItemsChangedListEventArgs;

                        var list2 = new List<ListViewItem>();

                        // Range results are checked against both filters first, and the filtered
                        // list replaces list for every operation below.
                        if (!object.ReferenceEquals(null, list) && list.Count > 0)
                        {
                            for (int i = 0; i < list.Count; i++)
                            {
                                filtersSatisfy = GetFiltersSatisfy(list[i].Tag, list[i]);  // GetFiltersSatisfy с 2-мя параметрами
                                if (filtersSatisfy)
                                    list2.Add(list[i]);
                            }
                            list = list2;
                        }

                        switch (args.Operation)
                        {
                            case ListOperation.Add:
                                if (object.ReferenceEquals(null, item))
                                    Utils.LogErrorOnce("ListViewHandler.OnWorkerRunWorkerCompleted[listViewItem == null]; id=" + _id, null, "");
                                else
                                {
                                    filtersSatisfy = GetFiltersSatisfy(item.Tag, item);  // GetFiltersSatisfy с 2-мя параметрами
                                    if (filtersSatisfy)
                                    {
                                        // Example: shown [a,c] sorted by name, new item b. Sorting
                                        // gives [a,b,c], b is at index 1, and it is inserted there
                                        // in the ListView.
                                        _shownItems.Add(item);
                                        if (needSortAfterUpdate)
                                        {
                                            _shownItems = GetSortedItems(_shownItems);
                                            itemIndexInShown = Utils.GetIndexByRE(_shownItems, item);
                                        }

                                        if (itemIndexInShown == -1 || itemIndexInShown >= _listView.Items.Count)
                                            _listView.Items.Add(item);
                                        else
                                            _listView.Items.Insert(itemIndexInShown, item);
                                    }
                                }
                                break;
                            case ListOperation.AddRange:
                                // Without sorting, the new rows are appended. With sorting, the
                                // whole view is rebuilt in one batch from the re-sorted shown
                                // list.
                                _shownItems.AddRange(list);
                                if (!needSortAfterUpdate)
                                    _listView.Items.AddRange(list.ToArray());
                                else
                                {
                                    if (_disableListViewBeforUpdate)
                                        _listView.Enabled = false;
                                    _listView.BeginUpdate();
                                    try
                                    {
                                        // The null check below strips any null entries from the
                                        // shown list before it fills the ListView.
                                        _shownItems = GetSortedItems(_shownItems);
                                        // Начало заплатки
                                        bool hasNull = false;
                                        for (int i = 0; i < _shownItems.Count; i++)
                                        {
                                            if (object.ReferenceEquals(null, _shownItems[i]))
                                            {
                                                hasNull = true;
                                                Utils.LogErrorOnce("ListViewHandler.OnWorkerRunWorkerCompleted[в ListOperation.AddRange _shownItems содержат null]; id=" + _id, null, "");
                                            }
                                        }
                                        if (hasNull)
                                        {
                                            // убираем null элементы из _shownItems
                                            var tmp = new List<ListViewItem>(_shownItems.Count);
                                            for (int i = 0; i < _shownItems.Count; i++)
                                                if (!object.ReferenceEquals(null, _shownItems[i]))
                                                    tmp.Add(_shownItems[i]);
                                            _shownItems.Clear();
                                            _shownItems.AddRange(tmp);
                                        }
                                        // Конец заплатки

                                        _listView.Items.Clear();
                                        _listView.Items.AddRange(_shownItems.ToArray());
                                    }
                                    catch (Exception ex)
                                    {
                                        Utils.LogErrorOnce("ListViewHandler.OnWorkerRunWorkerCompleted; id=" + _id, ex, "");                                        
                                    }
                                    _listView.EndUpdate();

                                    if (_disableListViewBeforUpdate)
                                        _listView.Enabled = true;
                                }
                                break;
                            case ListOperation.Remove:
                                // Remove uses the single item returned by the worker; the model
                                // object has already left the cache.
                                _listView.Items.Remove(item);
                                _shownItems.Remove(item);
                                break;
                            case ListOperation.RemoveRange:
                                if (_disableListViewBeforUpdate)
                                    _listView.Enabled = false;
                                _listView.BeginUpdate();

                                try
                                {
                                    // Only items that were found in the cache and pass the filters
                                    // are removed here.
                                    for (int i = 0; i < list.Count; i++)
                                    {
                                        _listView.Items.Remove(list[i]);
                                        _shownItems.Remove(list[i]);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Utils.LogErrorOnce("ListViewHandler.OnWorkerRunWorkerCompleted; id=" + _id, ex, "");
                                }
                                _listView.EndUpdate();

                                if (_disableListViewBeforUpdate)
                                    _listView.Enabled = true;
                                break;
                            case ListOperation.UpdateItem:
                                if (object.ReferenceEquals(null, item))
                                    Utils.LogErrorOnce("ListViewHandler.OnWorkerRunWorkerCompleted[listViewItem == null]; id=" + _id, null, "");
                                else
                                {
                                    filtersSatisfy = GetFiltersSatisfy(item.Tag, item); // GetFiltersSatisfy с 2-мя параметрами
                                    if (filtersSatisfy)
                                    {
                                        // The list's own index places the item when sorting is
                                        // off, and an index at or past the end appends it.
                                        // Example: Index 3 with two rows appends it as the third
                                        // row; Index 0 inserts it at the top.
                                        if (args.Index >= _shownItems.Count)
                                            _shownItems.Add(item);
                                        else
                                            _shownItems.Insert(args.Index, item);
                                        if (needSortAfterUpdate)
                                        {
                                            _shownItems = GetSortedItems(_shownItems);
                                            itemIndexInShown = Utils.GetIndexByRE(_shownItems, item);
                                        }

                                        if (itemIndexInShown == -1)
                                        {
                                            if (args.Index >= _listView.Items.Count)
                                                _listView.Items.Add(item);
                                            else
                                                _listView.Items.Insert(args.Index, item);
                                        }
                                        else if (itemIndexInShown >= _listView.Items.Count)
                                            _listView.Items.Add(item);
                                        else
                                            _listView.Items.Insert(itemIndexInShown, item);
                                    }
                                }
                                break;
                            case ListOperation.Clearance:
                                // Clearance empties the view; the rebuilt list from the worker is
                                // not used.
                                _listView.Items.Clear();
                                _shownItems.Clear();
                                break;
                            case ListOperation.SyncRequired:
                                // SyncRequired empties the view and puts a full update at the head
                                // of the queue, so the resynchronised list is rebuilt by the very
                                // next request.
                                _listView.Items.Clear();
                                _shownItems.Clear();

                                lock(_updateListViewArgs)
                                {
                                    //продолжим полный апдейт позже...
                                    if (_updateListViewArgs.Count == 0)
                                        _updateListViewArgs.Add(new UpdateListViewArgs(ListViewUpdateReason.FullUpdate, null, null, null, null, false, false));
                                    else
                                        _updateListViewArgs.Insert(0, new UpdateListViewArgs(ListViewUpdateReason.FullUpdate, null, null, null, null, false, false));
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.LogErrorOnce("ListViewHandler.OnWorkerRunWorkerCompleted; id=" + _id, ex, "");
            }

            // обработали результат по текущему action
            try
            {
                // Если есть еще действия, на выполнение которых мы ответили пока произошло обновление - берем их
                currentAction = null;
                // The next request is taken from the head of the queue, first in first out.
                lock(_updateListViewArgs)                
                {
                    if(_updateListViewArgs.Count > 0)
                    {
                        currentAction = _updateListViewArgs[0];
                        _updateListViewArgs.Remove(currentAction);
                    }
                }

                if (!object.ReferenceEquals(null, currentAction))
                {
                    //Если для текущего _currentAction был определен произвольный метод обработки - вызываем его.
                    if (!object.ReferenceEquals(null, _currentAction.AfterUpdate))
                    {
                        // The finished request's callback runs before the next request becomes
                        // current, so during the callback _currentAction still refers to the
                        // finished request.
                        try { _currentAction.AfterUpdate(_currentAction); }
                        catch (Exception ex) { Utils.Log.Add(ex); }
                    }

                    lock (_lockCurrentActionObject )
                    {
                        _currentAction = currentAction;
                    }
                    CallExecuteUpdateInMainThread();
                }
                else
                {
                    // Выкидываем _currentAction и продолжаем выполнение дальше
                    lock(_lockCurrentActionObject)
                    {
                        // With nothing queued the handler goes idle. Once the lock is released, a
                        // new Update call can start a request at once, even while the event and
                        // callback below are running.
                        currentAction = _currentAction;
                        _currentAction = null;                        
                    }
                    RaiseUpdateWorkerCompletedEvent(currentAction);

                    if (!object.ReferenceEquals(null, currentAction.AfterUpdate))
                    {
                        try { currentAction.AfterUpdate(currentAction); }
                        catch (Exception ex) { Utils.Log.Add(ex); }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.LogErrorOnce("ListViewHandler.OnWorkerRunWorkerCompleted[end]; id=" + _id, ex, "");
            }
        }

        /// <summary>
        /// Remembers the model objects behind the top row and the single selected row; with zero or
        /// several selected rows, no selection is kept.
        /// </summary>
        public void SaveSelectedAndTopItem()
        {
            if (object.ReferenceEquals(null, _listView))
            {
                _saveTopObject = null;
                _saveSelectedObject = null;
                return;
            }

            _saveTopObject = object.ReferenceEquals(null, _listView.TopItem) ? null : _listView.TopItem.Tag;
            _saveSelectedObject = (_listView.SelectedItems.Count != 1) ? null : _listView.SelectedItems[0].Tag;
        }
        /// <summary>
        /// Restores by looking up the current ListViewItems for the saved objects. Updates finish
        /// asynchronously, so calling this right after UpdateList runs before the rebuild; the
        /// afterUpdate callback runs after it.
        /// </summary>
        public void RestoreSelectedAndTopItem()
        {
            if (object.ReferenceEquals(null, _listView))
                return;

            if (!object.ReferenceEquals(null, _saveTopObject))
            {
                ListViewItem item = FindListViewItem(_saveTopObject);
                if (!object.ReferenceEquals(null, item))
                    _listView.TopItem = item;
            }

            if (!object.ReferenceEquals(null, _saveSelectedObject))
                SelectItem(_saveSelectedObject);
        }
        #endregion Обработчики событий

        /// <summary>
        /// Колонки.
        /// </summary>
        public List<ColumnHeaderInfo> Columns
        {
            get { return _columns; }
            set
            {
                // Only assigning a different list object refreshes the columns. Adding to the
                // existing list, as AddColumn does, needs a later UpdateListViewColumns call.
                if(_columns != value)
                {
                    _columns = value;
                    UpdateListViewColumns();
                }
            }
        }
        public bool ShowGroups
        {
            get { return false; }
            set {  }
        }

        /// <summary>
        /// В процессе обновления.
        /// </summary>
        public bool WorkerIsBusy
        {
            // True only while the worker runs. A request already accepted but still waiting for
            // the UI thread shows up in CurrentAction instead.
            get { return _worker.IsBusy; }
        }
        public UpdateListViewArgs CurrentAction
        {
            get { return _currentAction; }
        }
        public List<ListViewItem> ShownItems
        {
            // The live list, not a copy. Sorting replaces it with a new object, so a reference
            // held across updates can become stale.
            get { return _shownItems; }
        }

        /// <summary>
        /// Происходит при завершении обновления ListViewHandler-а.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<UpdateListViewArgs> UpdateWorkerCompleted;

        /// <summary>
        /// Raised on the UI thread by the completion handler, with the request that just finished.
        /// </summary>
        protected void RaiseUpdateWorkerCompletedEvent(UpdateListViewArgs args)
        {
            if (!object.ReferenceEquals(null, UpdateWorkerCompleted))
                UpdateWorkerCompleted(this, args);
        }
        /// <summary>
        /// id используется при сохранении настроек столбцов.
        /// Для одного и того же объекта listView, id не должно изменяться, для создания id ListViewHandler-а
        /// можно использовать IdManager
        /// </summary>
        private string _id;
        public string Id
        {
            get { return _id; }
            // The id is the settings key; changing it does not reload or move stored settings.
            set { _id = value; }
        }
        public string DispayName
        {
            get { return _dispayName; }
            set { _dispayName = value; }
        }
        /// <summary>
        /// Дополнительный фильтр.
        /// </summary>
        public IFilter Selector
        {
            get { return _selector; }
            set
            {
                // A null selector becomes a pass-all filter. Unlike Filter, setting it does not
                // refresh the list.
                if (_selector != value)
                {
                    _selector = value;
                    if (object.ReferenceEquals(null, _selector))
                        _selector = new Filter("", (t, f) => true);
                }
            }
        }
        public IList Items
        {
            get { return _items; }
        }
        /// <summary>
        /// Основной фильтр.
        /// </summary>
        public IFilter Filter
        {
            get { return _filter; }
            set
            {
                // Only a different filter object triggers a full rebuild; changing the parameters
                // of the same filter object needs an explicit UpdateList. Null becomes a pass-all
                // filter.
                if (_filter != value)
                {
                    _filter = value;
                    if (object.ReferenceEquals(null, _filter))
                        _filter = new Filter("", (t, f) => true);
                    UpdateList();
                }
            }
        }
        public List<Filter<ListViewItem>> UserFilters
        {
            get { return _userFilters; }
        }

        public GetItemInfo GetItemGroupMethod
        {
            get { return _getItemGroupMethod; }
            set { _getItemGroupMethod = value; }
        }
        /// <summary>
        /// Live list. Fill delegates must be added before items are shown, and entry order decides
        /// which base type wins for a subtype.
        /// </summary>
        public List<Tuple<Type, UpdateListViewItem>> UpdateListViewItemMethods
        {
            get { return _updateListViewItemMethods; }
        }
        public bool InUpdate
        {
            get { return _inUpdate; }
        }

        /// <summary>
        /// Автоматически ли обнавлять содержимое ListView при изменении зарегистрированных объектов.
        /// </summary>
        public bool AutoUpdateOnItemChanges
        {
            get { return _autoUpdateOnItemChanges; }
            set
            {
                if (_autoUpdateOnItemChanges != value)
                {
                    // The field is set before the loop because RegisterItem does nothing while it
                    // is false.
                    _autoUpdateOnItemChanges = value;
                    if (!object.ReferenceEquals(null, _items))
                    {
                        if (value)
                            foreach (object item in _items)
                                RegisterItem(item);
                        else
                            foreach (object item in _items)
                                UnregisterItem(item);
                    }
                }
            }
        }

        /// <summary>
        /// Включена ли поддержка иконок в колонках.
        /// </summary>
        public bool SupportIconsInColumns
        {
            get { return _supportIconsInColumns; }
            set
            {
                if (_supportIconsInColumns != value)
                {
                    // Switches owner drawing on the current ListView; the ListView setter applies
                    // the same flag to any ListView attached later.
                    _supportIconsInColumns = value;
                    ApplySupportIconsInColumns(_supportIconsInColumns);                    
                }
            }
        }
        public bool SupportSorting
        {
            get { return _supportSorting; }
            set
            {
                if(_supportSorting != value)
                {
                    // When sort parameters exist, a Sort request reapplies them, or restores cache
                    // order once sorting is off.
                    _supportSorting = value;
                    if (!object.ReferenceEquals(null, _sortParameters))
                        ApplySortParameters();
                }
            }
        }
        /// <summary>
        /// Содержит параметры сортировки.
        /// </summary>
        public SortParameters SortParameters
        {
            get { return _sortParameters; }
            set
            {
                // The old sort column loses its arrow and its alignment is reset to left.
                // SortOrder.None turns sorting off by storing null. The new column gets an arrow
                // image key for the order, and the value is saved under the id-based sort key, or
                // the key is removed when the value is null. A Sort request is then queued.
                // Example: setting ("Name", None) stores null, removes the saved entry, and the
                // Sort run returns cache order.
                if (!object.ReferenceEquals(null, _sortParameters)&& _supportSorting)
                {
                    ColumnHeaderInfo oldColumn = _columns.Find(c => c.Name == _sortParameters.ColumnName);
                    if (!object.ReferenceEquals(null, oldColumn))
                    {
                        oldColumn.ImageKey = null;
                        oldColumn.TextAlign = HorizontalAlignment.Left;
                    }
                }

                if (!object.ReferenceEquals(null, value) && value.SortOrder == SortOrder.None)
                    _sortParameters = null;
                else
                    _sortParameters = value;

                if (!object.ReferenceEquals(null, _sortParameters) && _supportSorting)
                {
                    ColumnHeaderInfo newColumn = _columns.Find(c => c.Name == _sortParameters.ColumnName);
                    if (!object.ReferenceEquals(null, newColumn))
                        newColumn.ImageKey = _sortParameters.SortOrder == SortOrder.Descending ? "arrow_down.png" : "arrow_up.png";
                }

                string sortKey = _id + " - " + "SortParameters";
                if (Utils.SettingsDictionary.ContainsKey(sortKey))
                    Utils.SettingsDictionary.Remove(sortKey);
                if (!object.ReferenceEquals(null, _sortParameters))
                    Utils.SettingsDictionary.Add(sortKey, _sortParameters);

                ApplySortParameters();
            }
        }

        // свойство может быть полезно в ITable.SelectionChanged (свойство SelectedItemsProperty)
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        // свойство может быть полезно для хранения некоторых данных при работе с ListViewHandler-ом
        public object Attachment
        {
            get { return _attachment; }
            set { _attachment = value; }
        }

        /// <summary>
        /// Хранит взведенное свойство
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// Признак того,что нельзя модифицировать List(список), Главное - обрабатывается в конкретном ListControl-e).
        /// Т.е., например, si-button-a не редактируется и не удаляется, если его ViewHandler.ReadOnly = true 
        /// (только просмотр) для ListControl-а где создается свойство ItemsListViewHandler
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }

        private CreateNewObjectDelegate _createNewObjectMethod;
        /// <summary>
        /// Called by CreateNewInstance, with this handler as the argument.
        /// </summary>
        public CreateNewObjectDelegate CreateNewObjectMethod
        {
            get { return _createNewObjectMethod; }
            set { _createNewObjectMethod = value; }
        }

        public DatabaseRequestHandler DatabaseRequestHandler
        {
            get { return _databaseRequestHandler; }
            set { _databaseRequestHandler = value; }
        }

        public Brush BackgroundFocusedSelected
        {
            get { return _backgroundFocusedSelected; }
            set { _backgroundFocusedSelected = value; }
        }
        public Brush BackgroundNotFocusedSelected
        {
            get { return _backgroundNotFocusedSelected; }
            set { _backgroundNotFocusedSelected = value; }
        }
        /// <summary>
        /// Makes each column's DisplayIndex equal its position in _columns, so the next
        /// UpdateListViewColumns shows the columns in list order.
        /// </summary>
        public void SetColumnsDisplayIndexes()
        {
            for (int i = 0; i < _columns.Count; i++)
                _columns[i].DisplayIndex = i;
        }
        #region Методы
        /// <summary>
        /// Добавляет новый столбец с указанными параметрами и возвращает соответствующий экземпляр ColumnHeaderInfo
        /// </summary>
        public ColumnHeaderInfo AddColumn(string name, string text, int width, bool fixedWidth = false,
            bool isImageColumn = false, bool supportSorting = true)
        {
            // Appends to _columns without touching the ListView; call UpdateListViewColumns
            // afterwards to show the new column.
            ColumnHeaderInfo result = new ColumnHeaderInfo(name, text, width, fixedWidth, isImageColumn, supportSorting);
            Columns.Add(result);
            return result;
        }
        /// <summary>
        /// Вставляет новый столбец с указанными параметрами на указанную позицию и возвращает соответствующий экземпляр ColumnHeaderInfo
        /// </summary>
        public ColumnHeaderInfo InsertColumn(int index, string name, string text, int width, bool fixedWidth = false, bool isImageColumn = false)
        {
            // Like AddColumn, inserts without refreshing the ListView; the new column always
            // allows sorting.
            var result = new ColumnHeaderInfo(name, text, width, fixedWidth, isImageColumn, true);
            Columns.Insert(index, result);
            return result;
        }

        public List<ListViewGroup> Groups
        {
            get { return _groups; }
        }

        #endregion Методы

        /// <summary>
        /// Clicking a new column sorts ascending, or descending when Control alone is held.
        /// ModifierKeys must equal Keys.Control, so Ctrl+Shift counts as no modifier. Clicking the
        /// sorted column cycles ascending, descending, none; since none stores null, the next click
        /// starts again as if on a new column. Clicks are ignored during BeginUpdate, with sorting
        /// off, or on a column that disallows sorting.
        /// </summary>
        private void OnListViewColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (_inUpdate || !_supportSorting)
                return;

            ListView listView = (ListView)sender;
            SortOrder sortOrder = Control.ModifierKeys == Keys.Control ? SortOrder.Descending : SortOrder.Ascending;
            var column = ((listView.Columns[e.Column] as ColumnHeaderInfo));
            if (column != null && !column.SupportSorting)
                return;

            string name = listView.Columns[e.Column].Name;
            if (!object.ReferenceEquals(null, _sortParameters) && _sortParameters.ColumnName == name)
            {
                switch (_sortParameters.SortOrder)
                {
                    case SortOrder.Ascending: 
                        sortOrder = SortOrder.Descending;
                        break;
                    case SortOrder.Descending: 
                        sortOrder = SortOrder.None;
                        break;
                    case SortOrder.None: 
                        sortOrder = SortOrder.Ascending; 
                        break;
                }                
            }

            SortParameters = new SortParameters(name, sortOrder);            
        }

        #region Специальный список
        /// <summary>
        /// Searches from the first selected row, or from the edge of the list when nothing is
        /// selected.
        /// </summary>
        public void SearchNext(bool forward)
        {
            if (object.ReferenceEquals(null, _specialListView) || object.ReferenceEquals(null, _specialListView.SearchFilter))
                return;

            ListViewItem item = null;
            try
            {
                if (_listView.SelectedItems.Count > 0)
                    item = _listView.SelectedItems[0];
            }
            catch
            { }
            SearchNext(forward, item);
        }
        /// <summary>
        /// Steps one row from the start in the given direction, then scans until the search filter
        /// matches, selects only that row and scrolls it into view; the scan does not wrap around.
        /// With no item, a forward search starts at row 0 and a backward one at the last row. A
        /// beep sounds when the start lies past an end or no match is found. Example: with five
        /// rows, a forward search from row 4 starts at 5, scans nothing and beeps.
        /// </summary>
        public void SearchNext(bool forward, ListViewItem item)
        {
            if (object.ReferenceEquals(null, _specialListView) || object.ReferenceEquals(null, _specialListView.SearchFilter))
                return;

            int i = object.ReferenceEquals(null, item) ? (forward ? -1 : _listView.Items.Count) : _listView.Items.IndexOf(item);
            i += (forward) ? 1 : -1;

            int j = i;
            while (j >= 0 && j < _listView.Items.Count)
            {
                if (_specialListView.SearchFilter.Match(_listView.Items[j]))
                {
                    try
                    {
                        _listView.SelectedItems.Clear();
                        _listView.Items[j].Selected = true;
                        _listView.Items[j].EnsureVisible();
                    }
                    catch (Exception ex)
                    {
                        Utils.Log.Add(ex);
                    }

                    break;
                }

                j = j + (forward ? 1 : -1);
            }

            if (i < 0 || i >= _listView.Items.Count || j < 0 || j >= _listView.Items.Count)
                System.Media.SystemSounds.Beep.Play();
        }
        #endregion Специальный список

        /// <summary>
        /// Переводит на режим блокировки обновления.
        /// </summary>
        public void BeginUpdate()
        {
            // A plain flag, not a counter, so one EndUpdate ends any number of BeginUpdate calls.
            // While it is set, refresh requests are dropped, column clicks are ignored and a
            // worker result that arrives is discarded.
            _inUpdate = true;
        }
        /// <summary>
        /// Снимает режим блокировки обновления.
        /// </summary>
        public void EndUpdate()
        {
            // A full rebuild follows, so changes made while blocked are shown.
            _inUpdate = false;
            UpdateList();
        }

        /// <summary>
        /// Hooks the item's public Changed event of type EventHandler and its PropertyChanged event
        /// of type PropertyChangedEventHandler, found by reflection on the runtime type, so that
        /// raising either queues an UpdateItem request. Nothing happens for null items or while
        /// AutoUpdateOnItemChanges is off.
        /// </summary>
        private void RegisterItem(object item)
        {
            if (object.ReferenceEquals(null, item) || !_autoUpdateOnItemChanges)
                return;

            var type = item.GetType();
            var eventInfoChanged = type.GetEvent("Changed");
            var eventInfoPropertyChanged = type.GetEvent("PropertyChanged");

            if (!object.ReferenceEquals(null, eventInfoChanged) && eventInfoChanged.EventHandlerType == typeof(EventHandler))
                eventInfoChanged.AddEventHandler(item, _onItemChangedDelegate);
            if (!object.ReferenceEquals(null, eventInfoPropertyChanged) && eventInfoPropertyChanged.EventHandlerType == typeof(PropertyChangedEventHandler))
                eventInfoPropertyChanged.AddEventHandler(item, _onItemPropertyChangedDelegate);
        }
        /// <summary>
        /// Counterpart of RegisterItem: removes the same delegate instances under the same
        /// conditions.
        /// </summary>
        private void UnregisterItem(object item)
        {
            if (object.ReferenceEquals(null, item) || !_autoUpdateOnItemChanges)
                return;

            var type = item.GetType();
            var eventInfoChanged = type.GetEvent("Changed");
            var eventInfoPropertyChanged = type.GetEvent("PropertyChanged");

            if (!object.ReferenceEquals(null, eventInfoChanged) && eventInfoChanged.EventHandlerType == typeof(EventHandler))
                eventInfoChanged.RemoveEventHandler(item, _onItemChangedDelegate);
            if (!object.ReferenceEquals(null, eventInfoPropertyChanged) && eventInfoPropertyChanged.EventHandlerType == typeof(PropertyChangedEventHandler))
                eventInfoPropertyChanged.RemoveEventHandler(item, _onItemPropertyChangedDelegate);
        }
        /// <summary>
        /// Change notifications may arrive on any thread. UpdateItem only builds a request, and the
        /// work is marshalled to the UI thread.
        /// </summary>
        private void OnItemChanged(object sender, EventArgs e)
        {
            UpdateItem(sender);
        }
        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateItem(sender);
        }

        /// <summary>
        /// Делает столбцы с указанными _текстовыми_ заголовками видимыми или не видимыми.
        /// </summary>        
        public void SetColumnsVisible(bool visible, params string[] columnsNames)
        {
            // Only the first column whose Text equals each name is changed, and empty names are
            // skipped. The ListView columns are rebuilt once, after all names.
            foreach (string columnName in columnsNames)
            {
                if (!string.IsNullOrEmpty(columnName))
                {
                    var column = _columns.Find(c => c.Text == columnName);
                    if (!object.ReferenceEquals(null, column))
                        column.Visible = visible;
                }
            }
            UpdateListViewColumns();
        }

        /// <summary>
        /// Снимает выделение со всего.
        /// </summary>
        public void UnselectAll()
        {
            if (object.ReferenceEquals(null, _listView))
                return;

            // Walks the cache, so cached items not currently shown are also deselected; failures
            // on single items are ignored.
            for(int i=0; i<_listViewItems.Count; i++)
                try
                {
                    _listViewItems[i].Item2.Selected = false;
                }
                catch
                { }            
        }
        /// <summary>
        /// Return ListView. SelectedItems[0].Tag or null
        /// </summary>
        /// <returns></returns>
        public object GetSelectedItem()
        {
            // Returns the Tag only when exactly one row is selected; several selected rows give
            // null.
            if (!object.ReferenceEquals(null, _listView) && _listView.SelectedItems.Count == 1)
                return _listView.SelectedItems[0].Tag;
            return null;
        }
        /// <summary>
        /// Формирует список выделенных элементов и возвращает его.
        /// </summary>
        /// <returns></returns>
        public List<object> GetSelectedItems()
        {
            var result = new List<object>();
            if (!object.ReferenceEquals(null, _listView))
                foreach (ListViewItem item in _listView.SelectedItems)
                    result.Add(item.Tag);
            return result;
        }
        /// <summary>
        /// Return ListView.SelectedItems[0].Tag as T or default(T)
        /// </summary>
        /// <returns></returns>
        public T GetSelectedItem<T>()
        {
            // The cast is not checked beforehand, so a Tag of another type throws
            // InvalidCastException.
            if (!object.ReferenceEquals(null, _listView) && _listView.SelectedItems.Count == 1)
                return (T)_listView.SelectedItems[0].Tag;
            return default(T);
        }
        /// <summary>
        /// Формирует список выделенных элементов и возвращает его.
        /// </summary>
        /// <returns></returns>
        public List<T> GetSelectedItems<T>()
        {
            // Every selected Tag is cast to T, so a single Tag of another type makes the whole
            // call throw.
            var result = new List<T>();
            if (!object.ReferenceEquals(null, _listView))
                foreach (ListViewItem item in _listView.SelectedItems)
                    result.Add((T)item.Tag);
            return result;
        }
        /// <summary>
        /// Выделяет указанный объект (FindListViewItem используется для поиска ListViewItem-а).
        /// </summary>        
        public void SelectItem(object item, bool setChecked = false)
        {
            var listViewItem = FindListViewItem(item);
            // Adds to the existing selection rather than replacing it. An object with no cached
            // item, or one already selected, is left alone, and setChecked then has no effect.
            if (!object.ReferenceEquals(null, listViewItem) && !listViewItem.Selected)
            {
                if (setChecked)
                    listViewItem.Checked = true;
                listViewItem.Selected = true;
                listViewItem.EnsureVisible();
            }
        }

        #region Поддержка иконок в колонках
        /// <summary>
        /// Owner drawing is switched together with the subscription of the two draw handlers. The
        /// ListView setter calls this with false on the old ListView, so a ListView being replaced
        /// does not keep the handlers.
        /// </summary>
        private void ApplySupportIconsInColumns(bool supportIconsInColumns)
        {
            if (object.ReferenceEquals(null, _listView))
                return;

            if (supportIconsInColumns)
            {                
                _listView.OwnerDraw = true;

                _listView.DrawSubItem += OnListViewDrawSubItem;
                _listView.DrawColumnHeader += OnListViewDrawColumnHeader;                
            }
            else
            {                
                _listView.OwnerDraw = false;

                _listView.DrawSubItem -= OnListViewDrawSubItem;
                _listView.DrawColumnHeader -= OnListViewDrawColumnHeader;
            }
        }
        /// <summary>
        /// Column headers are drawn by the system.
        /// </summary>
        private static void OnListViewDrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }
        /// <summary>
        /// When false, only image columns are drawn by the handler; other cells use default
        /// drawing.
        /// </summary>
        public bool UseOwnPainting = true;
        /// <summary>
        /// Cells in the first column whose item has an ImageKey use default drawing, so the item
        /// icon appears. Image columns fill selected rows with BackgroundFocusedSelected, draw the
        /// icon named by the subitem's Tag centred vertically, and shift the text right by the icon
        /// width plus 2. Example: a 20-pixel row and a 16-pixel icon give y = top + 2 and text
        /// starting 18 pixels in. The header must be a ColumnHeaderInfo.
        /// </summary>
        private void OnListViewDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {            
            if (UseOwnPainting && e.ColumnIndex == 0 && !string.IsNullOrEmpty(e.Item.ImageKey))
            {
                e.DrawDefault = true;
                return;
            }

            if ((e.Header as ColumnHeaderInfo).IsImageColumn)
            {
                // задача: нарисовать ячейку с текстом и иконкой
                // Иконку берем из e.Item.ImageList, информацию о иконке e.SubItem.Tag
                if (e.Item.Selected)
                    e.Graphics.FillRectangle(BackgroundFocusedSelected, e.Bounds);
                else
                    e.DrawBackground();
                // задача: рисуем иконку
                var imageList = (object.ReferenceEquals(null, e.Item.ImageList)) ? _listView.SmallImageList : e.Item.ImageList;
                // IndexOfKey gives -1 for a missing key or a non-string Tag, and the text then
                // takes the whole cell.
                int nImageId = object.ReferenceEquals(null, imageList) ? -1 : imageList.Images.IndexOfKey(e.SubItem.Tag as string);
                
                if (nImageId != -1)
                {
                    int y = e.Bounds.Location.Y + (e.Bounds.Height - imageList.Images[nImageId].Height) / 2;
                    imageList.Draw(e.Graphics, e.Bounds.Location.X, y, nImageId);
                    int nStringOffset = imageList.Images[nImageId].Width + 2;
                    DrawSubItemText(e, new Rectangle(e.Bounds.X + nStringOffset, e.Bounds.Y, e.Bounds.Width - nStringOffset, e.Bounds.Height));                    
                }
                else
                    DrawSubItemText(e, e.Bounds);
            }
            else
            {
                if (UseOwnPainting)
                {
                    if (e.Item.Selected)
                        e.Graphics.FillRectangle(BackgroundFocusedSelected, e.Bounds);
                    else
                        e.DrawBackground();

                    DrawSubItemText(e, e.Bounds);
                }
                else
                    e.DrawDefault = true;
            }
        }
        /// <summary>
        /// Static cache holding one brush per text colour, shared by all handlers and kept for
        /// reuse; access is locked because every handler uses the same dictionary.
        /// </summary>
        private static Dictionary<Color, Brush> _brushes = new Dictionary<Color, Brush>();
        /// <summary>
        /// Draws a cell's text in its own font and colour, aligned like the column header: left
        /// gives near, right gives far, anything else is centred. The text rendering hint comes
        /// from VisualStyle.Current.
        /// </summary>
        private void DrawSubItemText(DrawListViewSubItemEventArgs e, Rectangle bounds)
        {
            Brush brush = null;
            lock (_brushes)
            {
                if (_brushes.ContainsKey(e.SubItem.ForeColor))
                    brush = _brushes[e.SubItem.ForeColor];
                else
                    _brushes.Add(e.SubItem.ForeColor, brush = new SolidBrush(e.SubItem.ForeColor));
            }
            e.Graphics.TextRenderingHint = VisualStyle.Current.SpecialListViewTextRenderingHint;
            StringFormat stringFormat =
                e.Header.TextAlign == HorizontalAlignment.Left ? _stringFormatLeft :
                e.Header.TextAlign == HorizontalAlignment.Right ? _stringFormatRight :
                _stringFormatCenter;
            e.Graphics.DrawString(e.SubItem.Text, e.SubItem.Font, brush, bounds, stringFormat);
        }
        /// <summary>
        /// All three formats keep text on one line, centred vertically, with an ellipsis when it
        /// does not fit.
        /// </summary>
        private StringFormat _stringFormatLeft = new StringFormat(StringFormatFlags.NoWrap)
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Center,
            Trimming = StringTrimming.EllipsisCharacter,
        };
        private StringFormat _stringFormatRight = new StringFormat(StringFormatFlags.NoWrap)
        {
            Alignment = StringAlignment.Far,
            LineAlignment = StringAlignment.Center,
            Trimming = StringTrimming.EllipsisCharacter,
        };
        private StringFormat _stringFormatCenter = new StringFormat(StringFormatFlags.NoWrap)
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center,
            Trimming = StringTrimming.EllipsisCharacter,
        };
        #endregion Поддержка иконок в колонках

        /// <summary>
        /// Клонирует себя.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The clone's id gets "(Clone)" appended and still passes through IdManager.
            return Clone(_id + "(Clone)");
        }
        /// <summary>
        /// Copies settings into a new handler. The ListView, items, special view, selector, tag,
        /// attachment, database handler and create method are not copied. The filter, sort
        /// parameters, brushes, group method and column sort methods are shared references. Columns
        /// are new objects with copied fields, but without ImageKey or TextAlign. User filters are
        /// rebuilt but share their child filters and parameter values. Fill delegates are copied
        /// only with copyUpdateMethods.
        /// </summary>
        public ListViewHandler Clone(string id, bool copyUpdateMethods = false)
        {
            var result = new ListViewHandler(id);
            result._autoUpdateOnItemChanges = _autoUpdateOnItemChanges;
            // Set directly rather than through SortParameters, so the clone's columns get no
            // arrow, nothing is saved under the clone's id and no Sort request is made.
            result._sortParameters = _sortParameters;
            result._supportIconsInColumns = _supportIconsInColumns;
            result._supportSorting = _supportSorting;
            result._backgroundFocusedSelected = _backgroundFocusedSelected;
            result._backgroundNotFocusedSelected = _backgroundNotFocusedSelected;
            result._filter = _filter;            
            result._getItemGroupMethod = _getItemGroupMethod;

            result._readOnly = _readOnly;
            result._dispayName = _dispayName;

            for (int i = 0; i < _columns.Count; i++)
            {
                ColumnHeaderInfo info = _columns[i];
                var clonedInfo = new ColumnHeaderInfo
                {
                    Name = info.Name,
                    Text = info.Text,
                    DisplayIndex = info.DisplayIndex,
                    Width = info.Width,
                    MinWidth = info.MinWidth,
                    MaxWidth = info.MaxWidth,
                    Visible = info.Visible,
                    IsImageColumn = info.IsImageColumn,
                    FixedWidth = info.FixedWidth,
                    SupportSorting = info.SupportSorting,
                    SortMethod = info.SortMethod,                    
                };
                result._columns.Add(clonedInfo);
            }

            foreach (var filter in _userFilters)
            {
                var newFilter = new Filter<ListViewItem>(filter.Name, filter.MatchMethod);
                newFilter.Invert = filter.Invert;
                newFilter.JoinByAnd = filter.JoinByAnd;
                newFilter.Tag = filter.Tag;
                newFilter.Filters.AddRange(filter.Filters);
                newFilter.IFilters.AddRange(filter.IFilters);
                foreach (var p in filter.Parameters)
                    newFilter.Parameters.Add(p.Key, p.Value);

                result.UserFilters.Add(newFilter);
            }

            if (copyUpdateMethods)
                result.UpdateListViewItemMethods.AddRange(_updateListViewItemMethods);

            return result;
        }
        /// <summary>
        /// Accepts only objects present in the current list by reference; a linear scan finds them,
        /// and indexer errors during the scan are ignored. The request is applied on the UI thread
        /// by the completion handler. notSort keeps an already shown row where it is.
        /// notCheckFiltersSatisfy skips the first main-filter check, so the item is refilled even
        /// when it is filtered out.
        /// </summary>
        public void UpdateItem(object item, Action<UpdateListViewArgs> afterUpdate = null, bool notSort = false, bool notCheckFiltersSatisfy = false)
        {
            if (object.ReferenceEquals(null, _items))
                return;
            bool bContain = false;
            for (int i = 0; i < _items.Count; i++)
                try
                {
                    if (object.ReferenceEquals(item, _items[i]))
                    {
                        bContain = true;
                        break;
                    }
                }
                catch
                { }
            if (bContain)
                Update(new UpdateListViewArgs(ListViewUpdateReason.UpdateItem, null, null, item, afterUpdate, notSort, notCheckFiltersSatisfy));
        }
        /// <summary>
        /// Requests a full rebuild; if another request is running, this one replaces everything
        /// queued.
        /// </summary>
        public void UpdateList(Action<UpdateListViewArgs> afterUpdate = null)
        {
            Update(new UpdateListViewArgs(ListViewUpdateReason.FullUpdate, null, null, null, null, false, false), afterUpdate);
        }
        /// <summary>
        /// The request carries the current parameters, but the worker sorts by _sortParameters as
        /// they stand when it runs.
        /// </summary>
        public void ApplySortParameters(Action<UpdateListViewArgs> afterUpdate = null)
        {
            Update(new UpdateListViewArgs(ListViewUpdateReason.Sort, _sortParameters, null, null, null, false, false), afterUpdate);
        }

        /// <summary>
        /// Raised by the source list's Changed event. The change becomes an ItemsChanged request,
        /// so a FullUpdate issued while it is still queued discards it.
        /// </summary>
        private void OnItemsChanged(object sender, ListEventArgs e)
        {
            Update(new UpdateListViewArgs(ListViewUpdateReason.ItemsChanged, null, e, null, null, false, false), null);
        }

        #region Clone
        /// <summary>
        /// Returns null when no creation method is set.
        /// </summary>
        public object CreateNewInstance()
        {
            if (object.ReferenceEquals(null, _createNewObjectMethod))
                return null;
            return _createNewObjectMethod(this);
        }
        #endregion Clone        
    }    
}

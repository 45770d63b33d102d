/*
 * Presents a dockable window that lists restrictions in a filterable list view, edits the selected
 * one in a side editor and shows the telegram or NOTAM texts it was built from. The constructor
 * builds a ListViewHandler with columns, four menu filters plus a text filter, two date pickers
 * and create/remove buttons, and only then does InitializeEvents wire the UI and model events. The
 * handler's source list is either the global RestrictionsManager.Restrictions or, when the flight
 * filter is active and a Flight is set, a private EventedList taken from the flight plan;
 * UpdateRestrictionsSourceList switches between the two. Selecting a row hands the restriction to
 * the editor and rebuilds one source button per telegram or NOTAM, then clicks the first of them.
 * _from and _to are shared by the date filters and the pickers, and the header counts are
 * refreshed through BeginInvoke after handler updates.
 */
using BaseCommonLibrary;
using ControlsAndWindows.Common;
using ZENDALOR;
using ControlsAndWindows;
using Visualization.OpenGL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsAndWindows
{
    /// <summary>
    /// Окно со списком режимов
    /// </summary>
    public class RestrictionsListWindow : ToolWindow
    {
        #region Конструктор

        public RestrictionsListWindow()
            : base()
        {
            // _from and _to get provisional values before any control exists; both are overwritten
            // further down with Manager.CurrentUTCTime when the pickers are created.
            _from = DateTime.UtcNow;
            _to = DateTime.UtcNow.AddDays(1);

            InitializeComponent();

            // In the designer the constructor stops here, so the handler, filters and pickers stay
            // null and InitializeEvents never runs.
            if (DesignMode)
                return;

            // Keeps the editor panel, which the designer makes the fixed panel, at least 275
            // pixels wide, the same as the editor's designed width.
            _mainSC.Panel2MinSize = 275;

            // The designer makes this box read-only, and a read-only RichTextBox takes the control
            // colour by default; the window colour makes source text look like an ordinary page.
            _richTextBox.BackColor = SystemColors.Window;

            //Инициализация обработчика для режимов
            _restrictionsHandler = new ListViewHandler("Restrictions", true)
            {
                SupportIconsInColumns = true
            };
            // Rows whose Tag is a ZENDALOR.Restriction are filled by UpdateRestrictionListViewItem; the
            // column keys added below are the sub-item keys it looks up.
            _restrictionsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(ZENDALOR.Restriction),
                new UpdateListViewItem(UpdateRestrictionListViewItem)));
            // The column list is replaced before AddColumn, so any columns the handler already had
            // are dropped. Each key must match the ContainsKey checks in
            // UpdateRestrictionListViewItem: if a key is renamed on one side only, that cell stays
            // empty. The first two columns show icons whose keys are stored in the sub-item Tag.
            _restrictionsHandler.Columns = new List<ColumnHeaderInfo>();
            _restrictionsHandler.AddColumn("SelectionImage", "", 25, true, true, true);
            _restrictionsHandler.AddColumn("Image", "", 25, true, true, true);
            _restrictionsHandler.AddColumn("Id", @"ID", 65, false, false, true);
            _restrictionsHandler.AddColumn("FirstLinkedObjectName", @"Название", 55, false, false, true);
            _restrictionsHandler.AddColumn("LinkedObjects", @"Объекты", 55, false, false, true);
            _restrictionsHandler.AddColumn("BeginTime", @"Начало", 80, false, false, true);
            _restrictionsHandler.AddColumn("EndTime", @"Окончание", 80, false, false, true);
            _restrictionsHandler.AddColumn("Comment", @"Комментарий", 200, false, false, true);
            _restrictionsHandler.SetColumnsDisplayIndexes();
            _restrictionsHandler.AutoUpdateOnItemChanges = true;

            // The handler, the selection manager and the event handlers all work on the one
            // ListView owned by _specialListView.
            _restrictionsHandler.SpecialListView = _specialListView;
            _restrictionsListView = _specialListView.ListView;
            // Single selection fits the rest of the class, where every selection path reads only
            // SelectedItems[0].
            _restrictionsListView.MultiSelect = false;
            _listViewSelectionManager = new ListViewSelectionManager(_restrictionsListView, "Restrictions");

            //инициализация фильтров
            List<IFilter> filters = new List<IFilter>();
            // _allFilter and _forFlightFilter both accept every item; what sets them apart is the
            // source list that UpdateRestrictionsSourceList gives the handler, not the predicate.
            _allFilter = new Filter<ZENDALOR.Restriction>("Все режимы",
                (ZENDALOR.Restriction r, Filter<ZENDALOR.Restriction> filter) =>
                {
                    return true;
                });
            _forFlightFilter = new Filter<ZENDALOR.Restriction>("Режимы для плана полета",
                (ZENDALOR.Restriction r, Filter<ZENDALOR.Restriction> filter) =>
                {
                    return true;  //фильтрация режимов будет проходить внутри контролла редактора режимов
                });
            _onDateFilter = new Filter<ZENDALOR.Restriction>("Режимы на дату", (ZENDALOR.Restriction r, Filter<ZENDALOR.Restriction> filter) =>
            {
                // Covers the whole UTC day of _from, from midnight to one millisecond before the
                // next midnight. Example: _from at day D 14:30 gives D 00:00:00.000 through D
                // 23:59:59.999, whatever the time of day of the picker value.
                return r.IsIntersect(_from.Date, _from.Date.AddDays(1).Subtract(TimeSpan.FromMilliseconds(1)));
            });
            _onTimeIntervalFilter = new Filter<ZENDALOR.Restriction>("Режимы на диапазон времени",
                (ZENDALOR.Restriction r, Filter<ZENDALOR.Restriction> filter) =>
                {
                    // Reads _from and _to each time it runs, so a picker change takes effect on
                    // the next UpdateList without rebuilding the filter. The bounds keep their
                    // time of day, which starts as the current UTC time, even though the pickers
                    // show only the date.
                    return r.IsIntersect(_from, _to);
                });
            // This order sets the menu order and makes filters[0], the all-restrictions filter,
            // the one applied at the end of the constructor.
            filters.AddRange(new IFilter[] { _allFilter, _forFlightFilter, _onDateFilter, _onTimeIntervalFilter });
            _restrictionsFilterCMS = GuiUtils.GetNewContextMenuStrip(true);
            // Each menu item keeps its filter in Tag, and OnRestrictionsFilterCMSItemClicked casts
            // that Tag back to IFilter, so every item in this menu must carry one.
            _restrictionsFilterCMS.Items.AddRange(filters.ConvertAll((filter) =>
            {
                return new ToolStripMenuItem(filter.Name) { Tag = filter };
            }).ToArray());

            //инициализация кнопок и прочего
            _restrictionsFilterTSSB.DropDown = _restrictionsFilterCMS;
            _specialListView.ToolStrip.Items.Add(_restrictionsFilterTSSB);
            _restrictionsFilterTSSB.Image = Resources.CBUnchecked;

            //инициализация кнопок работы с режимами
            _dateStart = new ToolStripDateTimePicker();
            _dateStart.DateTimePicker.Format = DateTimePickerFormat.Short;
            _dateStart.DateTimePicker.Width = 100;
            // The chained assignment gives the picker and _from the same instant. ValueChanged is
            // not subscribed yet, so no list update fires here.
            _dateStart.Value = _from = Manager.CurrentUTCTime;
            _dateEnd = new ToolStripDateTimePicker();
            _dateEnd.DateTimePicker.Format = DateTimePickerFormat.Short;
            _dateEnd.DateTimePicker.Width = 100;
            // _to is read again from Manager.CurrentUTCTime plus one day, which gives a default
            // interval of about 24 hours.
            _dateEnd.Value = _to = Manager.CurrentUTCTime.AddDays(1);

            _specialListView.ToolStrip.Items.Add(_dateStart);
            _specialListView.ToolStrip.Items.Add(_dateEnd);

            _createNewTSB = new ToolStripButton("Создать") { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
            _removeTSB = new ToolStripButton("Удалить") { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
            _removeTSB.Image = Resources.AllImages["cross.png"];
            _createNewTSB.Image = Resources.AllImages["add.png"];

            // Toolbar order follows insertion: filter button, start and end pickers, then create
            // and remove.
            _specialListView.ToolStrip.Items.Add(_createNewTSB);
            _specialListView.ToolStrip.Items.Add(_removeTSB);

            //Фильтр текста
            Filter<ListViewItem> textFilter = new Filter<ListViewItem>("Содержание", (ListViewItem item, Filter<ListViewItem> filter) =>
            {
                // The search text is kept in the filter's Tag, which is set to an empty string
                // below, so every row passes until a non-empty string is stored there.
                string text = (string)filter.Tag;

                if (String.IsNullOrEmpty(text))
                    return true;

                // With a non-empty search text, a row passes only when its Tag is a restriction
                // whose SourceText contains the text, ignoring case; a row with any other Tag is
                // hidden.
                if (item.Tag is ZENDALOR.Restriction)
                {
                    ZENDALOR.Restriction restriction = item.Tag as ZENDALOR.Restriction;

                    if (restriction.SourceText.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                        return true;
                }

                return false;
            });
            textFilter.Tag = "";
            // Registered in UserFilters, apart from the handler's Filter property that
            // CurrentFilter assigns.
            _restrictionsHandler.UserFilters.Add(textFilter);

            _specialListView.UpdateFilters();

            // The CurrentFilter setter sets the button caption, assigns the handler filter, loads
            // the source list, sets picker visibility and refreshes the list. It needs the
            // handler, filters and pickers created above.
            CurrentFilter = filters[0];
            Header = @"Режимы";
            ImageKey = "lock_edit.png";
            // Subscriptions come last because the handlers in InitializeEvents use the controls
            // and filters created above.
            InitializeEvents();
        }
        #endregion

        #region Методы

        /// <summary>
        /// Подписка данного класса на глобавльные/статические и другие события
        /// </summary>
        private void InitializeEvents()
        {
            // On Load the visual style is applied and the source list reloaded, so a Flight or
            // filter set between construction and display is reflected.
            Load += (s, e) =>
            {
                VisualStyle.Apply(this);

                UpdateRestrictionsSourceList();
            };
            _createNewTSB.Click += (s, e) =>
            {
                CreateNew();
            };
            _removeTSB.Click += (s, e) =>
            {
                RemoveCurrent();
            };
            // Each picker stores its value and re-runs the filters only. The source list is not
            // reloaded, because the date filters just read _from and _to.
            _dateStart.ValueChanged += (s, e) =>
            {
                _from = _dateStart.Value;
                _restrictionsHandler.UpdateList(null);
            };
            _dateEnd.ValueChanged += (s, e) =>
            {
                _to = _dateEnd.Value;
                _restrictionsHandler.UpdateList(null);
            };
            _restrictionsFilterCMS.ItemClicked += OnRestrictionsFilterCMSItemClicked;
            // Clicking the button half of the split button opens the same filter menu as the
            // arrow, so both parts act alike.
            _restrictionsFilterTSSB.ButtonClick += (s, e) =>
            {
                _restrictionsFilterTSSB.ShowDropDown();
            };
            _listViewSelectionManager.SelectedIndexChanged += OnRestrictionsListViewSelectedIndexChanged;
            // Every completed handler update refreshes the header counts.
            _restrictionsHandler.UpdateWorkerCompleted += (ss, ee) =>
            {
                UpdateHeaderText();
            };
            _restrictionsListView.MouseDoubleClick += (s, e) =>
            {
                //задача: найти объект, к которому привязаны режимы, и центрировать по нему карту
                if (_restrictionsListView.SelectedItems.Count != 1)
                    return;

                ZENDALOR.Restriction restriction = _restrictionsListView.SelectedItems[0].Tag as ZENDALOR.Restriction;

                // Only the first linked element is used for centring; a restriction with no
                // elements or a null first element leaves the map unchanged.
                if (ReferenceEquals(null, restriction) || restriction.Elements.Count == 0)
                    return;

                object element = restriction.Elements[0];
                if (ReferenceEquals(null, element))
                    return;

                //Объекрт найден, буду центрировать карту
                MapChartManager mapChartManager = (App.Current as App).GetElement<MapChartManager>("MapChartManager");
                if (ReferenceEquals(null, mapChartManager))
                    return;

                mapChartManager.CenterByObject(element);
            };
            _restrictionsListView.ItemSelectionChanged += (s, e) =>
            {
                // Keeps the SelectionImage icon in step with selection as it changes, using the
                // same choice UpdateRestrictionListViewItem makes when it fills a row.
                if (e.Item.SubItems.ContainsKey("SelectionImage"))
                {
                    e.Item.SubItems["SelectionImage"].Tag = e.IsSelected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
                }
            };
            // Subscribes to the shared RestrictionsManager collection, so additions and removals
            // there refresh the header even while the flight list is the source.
            RestrictionsManager.Restrictions.AfterChanged += (ss, ee) =>
            {
                UpdateHeaderText();
            };
        }

        /// <summary>
        /// Adds nothing to the base initialisation.
        /// </summary>
        public override void PostARMCreatedInitialize()
        {
            base.PostARMCreatedInitialize();
 
        }

        #endregion

        #region Свойства
        /// <summary>
        /// Обработчик списка режимов
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ListViewHandler RestrictionsHandler
        {
            get { return _restrictionsHandler; }
        }

        /// <summary>
        /// План полета, к которому относится окно
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Flight Flight
        {
            get { return _flight; }
            set
            {
                // Assigning the same flight returns at once, so subscriptions are not added again
                // and the list is not reloaded.
                if (_flight == value)
                    return;

                // Detaches from the old flight first, so its later changes no longer rebuild this
                // window's list.
                if (!ReferenceEquals(null, _flight))
                    _flight.AfterChanged -= OnFlightAfterChanged;

                // Dropping the cached list makes the next UpdateRestrictionsSourceList or
                // OnFlightAfterChanged build it from the new flight's plan.
                _restrictionsForFlight = null;
                _flight = value;
                if (!ReferenceEquals(null, _flight))
                    _flight.AfterChanged += OnFlightAfterChanged;

                // The caption update reads _flight, so it must follow the assignment. With the
                // flight filter active it also attaches OnFlightAfterChanged to the new flight.
                UpdateRestrictionsFilterTSSBText();
                UpdateRestrictionsSourceList();
            }
        }

        /// <summary>
        /// Selected menu filter. When it is null, the button shows the all-restrictions caption and
        /// the pickers keep their current visibility, because none of the branches below match.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFilter CurrentFilter
        {
            get
            {
                return _currentFilter;
            }
            set
            {
                _currentFilter = value;
                UpdateRestrictionsFilterTSSBText();
                _restrictionsHandler.Filter = _currentFilter;
                // The source list depends on the filter: the flight list is used only when the
                // flight filter is active and a flight is set.
                UpdateRestrictionsSourceList();

                //выставляю видимость компонентов на форме, чтобы нельзя было фильтровать по тому, по чему не надо
                if (_currentFilter == _allFilter || _currentFilter == _forFlightFilter)
                {
                    _dateStart.Visible = _dateEnd.Visible = false;
                }
                else if (_currentFilter == _onDateFilter)
                {
                    // The day filter reads only _from, so only the start picker is shown.
                    _dateStart.Visible = true;
                    _dateEnd.Visible = false;
                }
                else if (_currentFilter == _onTimeIntervalFilter)
                {
                    _dateStart.Visible = true;
                    _dateEnd.Visible = true;
                }

                //обновление списка
                _restrictionsHandler.UpdateList(null);
            }
        }
        /// <summary>
        /// Кнопка создания режима
        /// </summary>
        public ToolStripButton CreateNewTSB
        {
            get { return _createNewTSB; }
        }

        /// <summary>
        /// Кнопка удаления режима
        /// </summary>
        public ToolStripButton RemoveTSB
        {
            get { return _removeTSB; }
        }
        #endregion

        #region Обработчики событий
        /// <summary>
        /// Обработчик события изменения выбранного режима в списке
        /// </summary>
        private void OnRestrictionsListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection, null goes to the editor and the source pane is cleared. The
            // direct cast requires every row's Tag to be a Restriction.
            Restriction selectedRestriction = (_restrictionsListView.SelectedItems.Count > 0) ? (Restriction)_restrictionsListView.SelectedItems[0].Tag : null;

            //если режим не такой же, как в контроле для редактирования режима, то заменяем в контроле
            if (!ReferenceEquals(selectedRestriction, _restrictionEditor.Restriction))
                _restrictionEditor.Restriction = selectedRestriction;

            //обновление кнопок для открытия источников
            UpdateSourcesToolStripButtons(selectedRestriction);
        }

        /// <summary>
        /// Обновление кнопок для открытия источников
        /// </summary>
        /// <param name="restriction"></param>
        private void UpdateSourcesToolStripButtons(Restriction restriction)        
        {
            //создаю список кнопок для добавления на панель new
            List<ToolStripButton> buttonsToShow = new List<ToolStripButton>();

            //у режима есть источники - создаем кнопки для открытия источников
            if (!ReferenceEquals(null, restriction))
            {
                // Sources that are neither Telegram nor Notam get no image and are skipped, so no
                // button is made for them.
                for (int i = 0; i < restriction.Sources.Count; i++)
                {
                    string text = "";
                    Image image = null;

                    //получаю либо строку телеграммы, либо notam
                    object source = restriction.Sources[i];                    
                    if (source is Telegram)
                    {
                        Telegram telegram = source as Telegram;
                        text = telegram.Identifier;
                        image = Resources.AllImages["email_attach.png"];
                    }
                    else if (source is Notam)
                    {
                        Notam notam = source as Notam;
                        text = notam.Id;
                        image = Resources.AllImages["page_attach.png"];
                    }

                    //создаю кнопку для телеграммы с обработчиком событий
                    if (!ReferenceEquals(null, image))
                    {
                        // The source is kept in Tag; OnSourceButtonClick reads it back to decide
                        // what to show.
                        ToolStripButton button = new ToolStripButton(text, image)
                        {
                            CheckOnClick = false, 
                            Tag = source
                        };
                        buttonsToShow.Add(button);

                        button.Click += OnSourceButtonClick;
                    }
                }
            }

            //удаляю все компоненты с тулстрипа
            for (int i = 0; i < _toolStrip.Items.Count; i++)
            {
                // Handlers are detached from the old buttons before they are removed from the
                // strip.
                _toolStrip.Items[i].Click -= OnSourceButtonClick;
            }
            _toolStrip.Items.Clear();

            //добавляю и выполняю команду на клик, если надо
            if (buttonsToShow.Count == 0)
            {
                _richTextBox.Clear();                
            }
            else            
            {
                _toolStrip.Items.AddRange(buttonsToShow.ToArray());
                buttonsToShow[0].PerformClick();
            }
        }

        /// <summary>
        /// Обработчик события клика на кнопку источника
        /// </summary>
        private void OnSourceButtonClick(object sender, EventArgs e)
        {
            //получаю кнопку для редактирования режима и отображаемый источник
            ToolStripButton button = sender as ToolStripButton;
            // The sender has to be one of the source buttons built in
            // UpdateSourcesToolStripButtons, whose Tag holds the source.
            object source = button.Tag;

            //обновление чекнутости кнопок для открытия источника
            for (int i = 0; i < _toolStrip.Items.Count; i++)
            {
                (_toolStrip.Items[i] as ToolStripButton).Checked = ReferenceEquals(_toolStrip.Items[i], button);
            }

            //отображаем источник
            //если ТГ - пишу ее текст
            //если NOTAM и заполнен текст - отображается он
            //если есть ссылка на ТГ - отображается ссылка на ТГ
            //если есть только поле FieldE - оно отображается
            try
            {
                if (source is Telegram)
                {
                    _richTextBox.Rtf = (source as Telegram).GetRTFText(false);
                }
                else if (source is Notam)
                {
                    Notam notam = source as Notam;
                    if (!String.IsNullOrEmpty(notam.Text))
                    {
                        _richTextBox.Text = notam.Text;
                    }
                    else if (!ReferenceEquals(null, notam.SourceTelegram))
                    {
                        _richTextBox.Rtf = notam.SourceTelegram.GetRTFText(false);
                    }
                    else
                    {
                        _richTextBox.Text = notam.FieldE;
                    }
                }
                else
                {
                    _richTextBox.Clear();
                }
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
            }
        }

        /// <summary>
        /// Создает новый режим и выделяет его в списке, если обработчик обновления был создан
        /// </summary>
        private void CreateNew()
        {
            // The new restriction always goes into the global collection, even while the flight
            // list is shown.
            Restriction restriction = new Restriction();
            // The one-shot handler is attached before Add, so it is already in place for the next
            // handler update to complete.
            _restrictionsHandler.UpdateWorkerCompleted += OnRestrictionsHandlerUpdateWorkerCompleted;
            RestrictionsManager.Restrictions.Add(restriction);
        }
        private void OnRestrictionsHandlerUpdateWorkerCompleted(object sender, UpdateListViewArgs e)
        {
            // The handler detaches itself before doing anything, so only the first update after
            // CreateNew can select an item; it selects only when the arguments carry a non-null
            // Target.
            _restrictionsHandler.UpdateWorkerCompleted -= OnRestrictionsHandlerUpdateWorkerCompleted;
            if (!ReferenceEquals(null, e.ItemsChangedListEventArgs) && !ReferenceEquals(null, e.ItemsChangedListEventArgs.Target))
                _restrictionsHandler.SelectItem(e.ItemsChangedListEventArgs.Target, false);
        }

        /// <summary>
        /// Удаляет выделенный режим
        /// </summary>
        private void RemoveCurrent()
        {
            // Removal is always from the global RestrictionsManager collection, whichever source
            // list the handler currently shows.
            Restriction restriction = _restrictionsHandler.GetSelectedItem<Restriction>();
            RestrictionsManager.Restrictions.Remove(restriction);
        }

        /// <summary>
        /// Обработчик событий выбора фильтра для списка режимов
        /// </summary>
        private void OnRestrictionsFilterCMSItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Tag holds the IFilter stored when the menu was built. Going through the
            // CurrentFilter setter means that picking the filter already in use still reloads the
            // list.
            IFilter filter = (IFilter)e.ClickedItem.Tag;
            CurrentFilter = filter;
        }

        /// <summary>
        /// Выполняется при изменении плана полета
        /// </summary>
        private void OnFlightAfterChanged(object sender, EventArgs e)
        {
            // The list is kept only while a flight is set and the flight filter is active. In any
            // other case the cache is dropped, and the next switch to that filter rebuilds it.
            if (!ReferenceEquals(null, _flight) && _currentFilter == _forFlightFilter)
            {
                if (ReferenceEquals(null, _restrictionsForFlight))
                {
                    // First change after the cache was dropped: the list is built and becomes the
                    // handler's source.
                    _restrictionsForFlight = new EventedList<Restriction>(_flight.FlightPlan.GetAffectRestrcitions());
                    _restrictionsHandler.SetItems(_restrictionsForFlight, null);
                }
                else
                {
                    //обновление режимов
                    List<Restriction> restrictionsList = _flight.FlightPlan.GetAffectRestrcitions();
                    // Equal counts and every cached item found in the new list through
                    // ContainsByRE mean no change, so order does not matter. Example: cached {A,
                    // B} and new {B, A} count as unchanged; new {A, C} replaces the contents;
                    // cached {A, A} and new {A, B} also count as unchanged.
                    bool different = restrictionsList.Count != _restrictionsForFlight.Count;
                    if (!different)
                    {
                        for (int i = 0; i < _restrictionsForFlight.Count; i++)
                        {
                            if (!restrictionsList.ContainsByRE(_restrictionsForFlight[i]))
                            {
                                different = true;
                                break;
                            }
                        }
                    }

                    if (different)
                    {
                        // The contents are replaced inside BeginUpdate/EndUpdate on the same list
                        // object the handler already holds, so SetItems is not called again.
                        _restrictionsForFlight.BeginUpdate();
                        _restrictionsForFlight.Clear();
                        _restrictionsForFlight.AddRange(restrictionsList);
                        _restrictionsForFlight.EndUpdate();
                    }
                }
            }
            else
            {
                _restrictionsForFlight = null;
            }
        }

        /// <summary>
        /// Обновляет текст кнопки фильтрации режимов
        /// </summary>
        private void UpdateRestrictionsFilterTSSBText()
        {
            // Only the flight filter has a caption that depends on the flight number, with a
            // generic caption when there is no flight. This branch also attaches
            // OnFlightAfterChanged to the current flight, so calling the method subscribes as well
            // as relabelling.
            if (_currentFilter == _forFlightFilter)
            {
                if (!ReferenceEquals(null, _flight))
                {
                    _flight.AfterChanged += OnFlightAfterChanged;
                    _restrictionsFilterTSSB.Text = "Режимы для " + _flight.Number;
                    _restrictionsFilterTSSB.ToolTipText = "Показывать режимы для " + _flight.Number;
                }
                else
                {
                    _restrictionsFilterTSSB.Text = "Режимы для плана полета";
                    _restrictionsFilterTSSB.ToolTipText = "Показывать Режимы для плана полета";
                }
            }
            else
            {
                // Other filters use their Name for both caption and tooltip; with no filter set,
                // the all-restrictions caption is used.
                _restrictionsFilterTSSB.Text = _restrictionsFilterTSSB.ToolTipText = _currentFilter != null ? _currentFilter.Name : "Все режимы";
            }
        }

        /// <summary>
        /// Обновление исходного списка режимов для обработчика списка
        /// </summary>
        private void UpdateRestrictionsSourceList()
        {
            // Each call builds a fresh flight list from GetAffectRestrcitions and replaces any
            // cached one, whereas OnFlightAfterChanged updates the cached list in place.
            if (!ReferenceEquals(null, _flight) && _currentFilter == _forFlightFilter)
            {
                _restrictionsForFlight = new EventedList<Restriction>(_flight.FlightPlan.GetAffectRestrcitions());
                _restrictionsHandler.SetItems(_restrictionsForFlight, null);
            }
            else
            {
                // In every other case, including the flight filter with no flight, the global
                // collection is the source, and the flight filter then lets every item through.
                _restrictionsHandler.SetItems(RestrictionsManager.Restrictions, null);
            }

            //обновление списка
            _restrictionsHandler.UpdateList(null);
        }

        /// <summary>
        /// Обновляет заголовок окна
        /// </summary>
        public void UpdateHeaderText()
        {
            // Deferred through GuiUtils.BeginInvoke, so callers such as UpdateWorkerCompleted and
            // the RestrictionsManager change event do not set Header directly.
            GuiUtils.BeginInvoke(this, ExecuteUpdateHeaderText, false); //в отдельном методе, чтобы почистить код    
        }

        /// <summary>
        /// Обновляет заголовок окна принудительно (вызывается в методе UpdateHeaderText())
        /// </summary>
        private void ExecuteUpdateHeaderText()
        {
            string text = @"Режимы";

            //если в обработчике режимов есть режимы, добавляем к заголовку их количество - или обнуляем
            if (!ReferenceEquals(null, _restrictionsHandler))
            {
                // Shows the rows currently in the list view over all items in the handler. For
                // example, 12 rows left after filtering out of 40 items gives "Режимы - 12 / 40";
                // a null list view or item list counts as 0.
                text = String.Format("{0} - {1} / {2}",
                    "Режимы",
                    ReferenceEquals(null, _restrictionsListView) ? 0 : _restrictionsListView.Items.Count,
                    ReferenceEquals(null, _restrictionsHandler.Items) ? 0 : _restrictionsHandler.Items.Count
                );
            }

            Header = text;
        }

        /// <summary>
        /// Обновляет данный listViewItem в зависимости от данного режима
        /// </summary>
        private void UpdateRestrictionListViewItem(ListViewItem listViewItem, object item)
        {
            // Registered in the constructor for rows whose Tag is a Restriction. Each cell is
            // filled only if the row has a sub-item with that column key, so a missing column is
            // simply skipped.
            Restriction restriction = (Restriction)item;

            //выбираем подходящую графическую иконку для выбора режима
            if (listViewItem.SubItems.ContainsKey("SelectionImage"))
            {
                listViewItem.SubItems["SelectionImage"].Tag = listViewItem.Selected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
            }

            //выбираем подходящую графическую иконку для режима, в зависимости от его:
            //активности, наличия статуса авторизации ...
            string imageKey = !restriction.IsCancelled ? "accept.png" : "stop.png";
            if (listViewItem.SubItems.ContainsKey("Image"))
                listViewItem.SubItems["Image"].Tag = imageKey;

            //ид
            if (listViewItem.SubItems.ContainsKey("Id"))
                listViewItem.SubItems["Id"].Text = restriction.Id;

            //первый привязанный объект
            if (listViewItem.SubItems.ContainsKey("FirstLinkedObjectName"))
            {
                // The name cell shows a fixed marker when any time range is short-term. Otherwise
                // it shows the first element's Name if that element is an AirspaceElement, and
                // otherwise stays empty.
                string firstLinkedObjectName = ReferenceEquals(null, restriction.TimeRanges.Find(tr => tr.IsShortTerm)) ? "" : "КО";
                if (String.IsNullOrEmpty(firstLinkedObjectName) && restriction.Elements.Count > 0 && restriction.Elements[0] is AirspaceElement)
                    firstLinkedObjectName = (restriction.Elements[0] as AirspaceElement).Name;
                listViewItem.SubItems["FirstLinkedObjectName"].Text = firstLinkedObjectName;
            }

            //привязанные объекты
            if (listViewItem.SubItems.ContainsKey("LinkedObjects"))
                listViewItem.SubItems["LinkedObjects"].Text = restriction.GetElementsString();

            //время начала
            if (listViewItem.SubItems.ContainsKey("BeginTime"))
                listViewItem.SubItems["BeginTime"].Text = restriction.GetBeginTime().ToString("yyMMdd HHmm");

            //конеечное время
            if (listViewItem.SubItems.ContainsKey("EndTime"))
                listViewItem.SubItems["EndTime"].Text = restriction.GetEndTime().ToString("yyMMdd HHmm");

            //комментарий к режиму
            if (listViewItem.SubItems.ContainsKey("Comment"))
            {
                string comment = "";
                // Non-empty range comments are joined with "; ", so ranges with comments "A", ""
                // and "B" give "A; B". The result goes through Utils.ReplaceNewLinesAndTabs before
                // display.
                for (int i = 0; i < restriction.TimeRanges.Count; i++)
                {
                    if (!string.IsNullOrEmpty(restriction.TimeRanges[i].Comment))
                    {
                        comment += (!String.IsNullOrEmpty(comment) ? "; " : "") + restriction.TimeRanges[i].Comment;
                    }
                }

                listViewItem.SubItems["Comment"].Text = Utils.ReplaceNewLinesAndTabs(comment);
            }

            //перерисовка элемента, если его индекс задан
            if (!ReferenceEquals(null, listViewItem.ListView))
                listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
        }
        #endregion

        #region Освобождение ресурсов

        /// <summary>
        /// Освобождает ресурсы, используемые окном.
        /// </summary>
        /// <param name="disposing">
        /// true, если управляемый ресурс должен быть удален; 
        /// значение false, если метод вызван из финализатора
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when there is one, then lets the base class release
            // the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion   

        #region Автосгенерированный код
        /// <summary>
        /// Layout: _mainSC holds the list and source pane on the left and the editor in the
        /// fixed-width right panel. The left splitter puts the list above a two-row table with the
        /// source buttons and the read-only text box.
        /// </summary>
        private void InitializeComponent()
        {
            _restrictionsFilterTSSB = new System.Windows.Forms.ToolStripSplitButton();
            _openFileDialog = new System.Windows.Forms.OpenFileDialog();
            _saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            _mainSC = new System.Windows.Forms.SplitContainer();
            _splitContainer = new System.Windows.Forms.SplitContainer();
            _specialListView = new ControlsAndWindows.SpecialListView();
            _tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            _toolStrip = new System.Windows.Forms.ToolStrip();
            _richTextBox = new ControlsAndWindows.SRichTextBox();
            _restrictionEditor = new ControlsAndWindows.RestrictionEditor();
            this._mainSC.Panel1.SuspendLayout();
            this._mainSC.Panel2.SuspendLayout();
            this._mainSC.SuspendLayout();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _restrictionsFilterTSSB
            // 
            this._restrictionsFilterTSSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._restrictionsFilterTSSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._restrictionsFilterTSSB.Name = "_restrictionsFilterTSSB";
            this._restrictionsFilterTSSB.Size = new System.Drawing.Size(23, 22);
            this._restrictionsFilterTSSB.Text = "Все режимы";
            this._restrictionsFilterTSSB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._restrictionsFilterTSSB.ToolTipText = "Показывать все режимы";
            // 
            // _openFileDialog
            // 
            this._openFileDialog.Filter = "All Files (*.*)|*.*";
            this._openFileDialog.FilterIndex = 0;
            this._openFileDialog.InitialDirectory = "C:\\Users\\Operator\\Desktop";
            this._openFileDialog.Multiselect = true;
            // 
            // _saveFileDialog
            // 
            this._saveFileDialog.FileName = "Telegrams.txt";
            this._saveFileDialog.Filter = "Text Files (*.txt)|*.txt";
            this._saveFileDialog.FilterIndex = 0;
            this._saveFileDialog.InitialDirectory = "C:\\Users\\Operator\\Desktop";
            this._saveFileDialog.Title = "Выберите файл для сохранения телеграмм";
            // 
            // _mainSC
            // 
            this._mainSC.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainSC.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this._mainSC.Location = new System.Drawing.Point(0, 0);
            this._mainSC.Margin = new System.Windows.Forms.Padding(0);
            this._mainSC.Name = "_mainSC";
            // 
            // _mainSC.Panel1
            // 
            this._mainSC.Panel1.Controls.Add(this._splitContainer);
            // 
            // _mainSC.Panel2
            // 
            this._mainSC.Panel2.Controls.Add(this._restrictionEditor);
            this._mainSC.Size = new System.Drawing.Size(950, 700);
            this._mainSC.SplitterDistance = 671;
            this._mainSC.TabIndex = 2;
            // 
            // _splitContainer
            // 
            this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this._splitContainer.Location = new System.Drawing.Point(0, 0);
            this._splitContainer.Name = "_splitContainer";
            this._splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _splitContainer.Panel1
            // 
            this._splitContainer.Panel1.Controls.Add(this._specialListView);
            // 
            // _splitContainer.Panel2
            // 
            this._splitContainer.Panel2.Controls.Add(this._tableLayoutPanel);
            this._splitContainer.Size = new System.Drawing.Size(671, 700);
            this._splitContainer.SplitterDistance = 482;
            this._splitContainer.TabIndex = 0;
            // 
            // _specialListView
            // 
            this._specialListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._specialListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._specialListView.Location = new System.Drawing.Point(0, 0);
            this._specialListView.Margin = new System.Windows.Forms.Padding(0);
            this._specialListView.Name = "_specialListView";
            this._specialListView.Size = new System.Drawing.Size(671, 482);
            this._specialListView.TabIndex = 1;
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._toolStrip, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._richTextBox, 0, 1);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 2;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(671, 214);
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // _toolStrip
            // 
            this._toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(671, 25);
            this._toolStrip.TabIndex = 0;
            this._toolStrip.Text = "toolStrip1";
            // 
            // _richTextBox
            // 
            this._richTextBox.AcceptsTab = true;
            this._richTextBox.AutoWordSelection = true;
            this._richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._richTextBox.HideSelection = false;
            this._richTextBox.Location = new System.Drawing.Point(0, 25);
            this._richTextBox.Margin = new System.Windows.Forms.Padding(0);
            this._richTextBox.Name = "_richTextBox";
            this._richTextBox.ReadOnly = true;
            this._richTextBox.Size = new System.Drawing.Size(671, 189);
            this._richTextBox.TabIndex = 1;
            this._richTextBox.Text = "";
            // 
            // _restrictionEditor
            // 
            this._restrictionEditor.AutoSize = true;
            this._restrictionEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._restrictionEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this._restrictionEditor.Location = new System.Drawing.Point(0, 0);
            this._restrictionEditor.Margin = new System.Windows.Forms.Padding(0);
            this._restrictionEditor.MinimumSize = new System.Drawing.Size(245, 280);
            this._restrictionEditor.Name = "_restrictionEditor";
            this._restrictionEditor.Restriction = null;
            this._restrictionEditor.SelectedElement = null;
            this._restrictionEditor.SelectedTimeRange = null;
            this._restrictionEditor.Size = new System.Drawing.Size(275, 700);
            this._restrictionEditor.TabIndex = 0;
            // 
            // RestrictionsListWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._mainSC);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RestrictionsListWindow";
            this.Size = new System.Drawing.Size(950, 700);
            this._mainSC.Panel1.ResumeLayout(false);
            this._mainSC.Panel2.ResumeLayout(false);
            this._mainSC.Panel2.PerformLayout();
            this._mainSC.ResumeLayout(false);
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            this._splitContainer.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Поля

        /// <summary>
        /// Главная панель/контролл для разделения лога телеграмм и редактора режимов
        /// </summary>
        private SplitContainer _mainSC;
        /// <summary>
        /// Splits the list on top from the source pane below, whose height is the fixed one.
        /// </summary>
        private SplitContainer _splitContainer;
        private TableLayoutPanel _tableLayoutPanel;
        /// <summary>
        /// Holds the per-source buttons; OnSourceButtonClick casts every item on it to
        /// ToolStripButton.
        /// </summary>
        private ToolStrip _toolStrip;

        /// <summary>
        /// ListView для отображения списка режимов
        /// </summary>
        private readonly ListView _restrictionsListView;

        /// <summary>
        /// Окно текста телеграмм на выбранный режим
        /// </summary>
        private SRichTextBox _richTextBox;

        /// <summary>
        /// Обработчик для списка режимов
        /// </summary>
        private readonly ListViewHandler _restrictionsHandler;

        /// <summary>
        /// Редактор режимов
        /// </summary>
        private RestrictionEditor _restrictionEditor;

        /// <summary>
        /// Менеджер выделения списка режимов
        /// </summary>
        private readonly ListViewSelectionManager _listViewSelectionManager;

        /// <summary>
        /// Текущий выбранный режим
        /// </summary>
        private Restriction _currentSelectedRestriction;

        /// <summary>
        /// Текущий плана полета, связнный с контролом
        /// </summary>
        private Flight _flight;

        /// <summary>
        /// Список режимов, влияющих на план полета
        /// </summary>
        private EventedList<Restriction> _restrictionsForFlight;

        /// <summary>
        /// ContextMenuStrip, используемый для выбора фильтра для отображения режимов
        /// </summary>
        private ContextMenuStrip _restrictionsFilterCMS;

        /// <summary>
        /// Фильтр, показывающий все режимы
        /// </summary>
        private IFilter _allFilter;

        /// <summary>
        /// Фильтр, показывающий режимы, связанные с планом полета
        /// </summary>
        private IFilter _forFlightFilter;

        /// <summary>
        /// Фильтр, показывающий режимы на определенную дату в UTC
        /// </summary>
        private IFilter _onDateFilter;

        /// <summary>
        /// Фильтр, показывающий режимы в определенном диапазоне в UTC
        /// </summary>
        private IFilter _onTimeIntervalFilter;

        /// <summary>
        /// Filter last set through CurrentFilter. It is compared by reference with the four filter
        /// fields to choose the pickers, the caption and the source list.
        /// </summary>
        private IFilter _currentFilter;

        /// <summary>
        /// Bounds read by the date filters (only _from for the day filter, both for the interval
        /// filter), kept in step with the pickers by their ValueChanged handlers.
        /// </summary>
        private DateTime _from;
        private DateTime _to;
        /// <summary>
        /// Pickers in the list toolbar; CurrentFilter decides which of them are visible.
        /// </summary>
        private ToolStripDateTimePicker _dateStart;
        private ToolStripDateTimePicker _dateEnd;

        /// <summary>
        /// Кнопка создания нового режима
        /// </summary>
        private ToolStripButton _createNewTSB;
        /// <summary>
        /// Кнопка удаления режима
        /// </summary>
        private ToolStripButton _removeTSB;
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts the restriction ListView and the toolbar that receives the filter, picker and
        /// create/remove items.
        /// </summary>
        private SpecialListView _specialListView;
        /// <summary>
        /// Split button whose caption follows the current filter and whose drop-down is the filter
        /// menu.
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton _restrictionsFilterTSSB;
        private System.Windows.Forms.OpenFileDialog _openFileDialog;
        private System.Windows.Forms.SaveFileDialog _saveFileDialog;
    }
}

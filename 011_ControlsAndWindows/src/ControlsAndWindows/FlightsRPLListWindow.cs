/*
 * Shows regular (RPL) flights as rows of a list view driven by a ListViewHandler, with a toolbar
 * for creating, editing, copying, refreshing, loading, saving and filtering, and a drop-down that
 * filters rows by international, internal or undefined route type. Most toolbar actions do no work
 * of their own: they read the single selected row and raise one of this class's events, leaving
 * the work to outside subscribers. Saving is the exception, since it calls
 * FlightManager.SaveToRplFile directly. The rows come either from the shared
 * FlightManager.RPLFlights collection, bound in InitializeEvents, or from a list assigned through
 * RPLListToShow, which replaces that binding. _flightsHandler, _flightsListView and the toolbar
 * buttons are shared by the overrides: InitializeView creates the handler and list view, and
 * InitializeToolStripElements creates the buttons that InitializeToolStripEvents later attaches
 * handlers to.
 */
namespace ControlsAndWindows
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using BaseCommonLibrary;
    using ControlsAndWindows.Common;
    using ZENDALOR;
    using ZENDALOR.RPLFileParse;

    /// <summary>
    /// This is a UserControl for displaying list of RPLs in a ListView and provides searching and filtering in it.
    /// </summary>
    public class FlightsRPLListWindow : FlightsListWindow
    {
        /// <summary>
        /// Fires when selected RPL has changed.
        /// </summary>
        /// <param name="Sender">Initiator RiseEvent.</param>
        /// <param name="NewSelectedRPL">New selected RPL.</param>
        public delegate void EventHandler_SelectedRPLChange(object Sender, RPLFlight NewSelectedRPL);

        /// <summary>
        /// Fires when requested copying RPL.
        /// </summary>
        /// <param name="Sender">Initiator RiseEvent.</param>
        /// <param name="RPLRequestArgs">Contains RPL to copy.</param>
        public delegate void EventHandler_CopyRPLRequest(object Sender, EventArgs_CopyRPL RPLRequestArgs);

        /// <summary>
        /// Fires when change RPL.
        /// </summary>
        /// <param name="Sender">Initiator event.</param>
        /// <param name="EditRPLParams">Contains RPL to edit.</param>
        public delegate void EventHandler_EditRPL(object Sender, EventArgs_EditRPL EditRPLParams);

        /// <summary>
        /// Fires when RPL is requested for processing.
        /// </summary>
        /// <param name="Sender">Initiator event.</param>
        /// <param name="RequestProcessRPLFilesParams">Contains RPL files accessor.</param>
        /// <returns>List of RPL files.</returns>
        public delegate List<RPLFile> EventHandler_RequestProcessRPLFiles(object Sender, EventArgs_ProcessRPLFiles RequestProcessRPLFilesParams);

        /// <summary>
        /// Fires when request filter RPL.
        /// </summary>
        /// <param name="Sender">Initiator event.</param>
        /// <param name="e">Event params.</param>
        public delegate void EventHandler_RequestFilterRPL(object Sender, EventArgs e);

        #region Controls
        /// <summary>
        /// New flight button.
        /// </summary>
        private ToolStripButton _newFlightTSB;

        /// <summary>
        /// TSB request events from rpl files.
        /// </summary>
        private ToolStripButton _loadRplFilesTSB;
        
        /// <summary>
        /// TSB request saving flights to rpl file.
        /// </summary>
        private ToolStripButton _saveToRplFileTSB;      
        
        /// <summary>
        /// TSB request RPL copy.
        /// </summary>
        private ToolStripButton _copyRplTSB;

        /// <summary>
        /// TSB request editing rpl.
        /// </summary>
        private ToolStripButton _editFlightTSB;

        /// <summary>
        /// TSB request refreshing data.
        /// </summary>
        private ToolStripButton _refreshTSB;

        /// <summary>
        /// Drop-down button of the international / internal flights filter.
        /// </summary>
        private ToolStripDropDownButton _internationalFilterTSDDB;

        /// <summary>
        /// Show foreign flights.
        /// </summary>
        private ToolStripMenuItem _internationalFilterTSMI;

        /// <summary>
        /// Show russian flights.
        /// </summary>
        private ToolStripMenuItem _internalFilterTSMI;

        /// <summary>
        /// Show not defined by isinterflight flights.
        /// </summary>
        private ToolStripMenuItem _NotDefineRouteFilterTSMI;

        /// <summary>
        /// Filter trigger for define international or russian flight.
        /// </summary>
        private IFilter _internationalFilter;
        #endregion

        /// <summary>
        /// TSB request RPL filter.
        /// </summary>
        private ToolStripButton _FilterRPLTSB;

        /// <summary>
        /// List of RPLs to display in window.
        /// </summary>
        protected List<RPLFlight> _RPLListToShow;

        /// <summary>
        /// Fires when selected RPL has changed.
        /// </summary>
        public event EventHandler_SelectedRPLChange Event_SelectedRPLChange;

        /// <summary>
        /// Fires when RPL creating requested.
        /// </summary>
        public event EventHandler Event_CreateNewRPLRequest;

        /// <summary>
        /// Fires when RPL copy requested.
        /// </summary>
        public event EventHandler_CopyRPLRequest Event_CopyRPLRequest;

        /// <summary>
        /// Fires when RPL changing requested.
        /// </summary>
        public event EventHandler_EditRPL Event_EditRPLRequest;

        /// <summary>
        /// Fires when RPL processing requested.
        /// </summary>
        public event EventHandler_RequestProcessRPLFiles Event_RequestProcessRPLFiles;

        /// <summary>
        /// Fires when filtering RPL requested.
        /// </summary>
        public event EventHandler_RequestFilterRPL Event_RequestFilterRPL;

        /// <summary>
        /// Loading RPL files dialog.
        /// </summary>
        private OpenFileDialog _loadRplFilesOFD = new OpenFileDialog();

        /// <summary>
        /// Saving flights to RPL file dialog.
        /// </summary>
        private SaveFileDialog _saveToRplFileSFD = new SaveFileDialog();

        /// <summary>
        /// Initializes a new instance of the <see cref="FlightsRPLListWindow"/> class.
        /// </summary>
        public FlightsRPLListWindow()
        {
            // When DesignMode reports true, the constructor returns before subscribing to
            // anything, so the designer never runs the selection and create-request wiring.
            if (this.DesignMode)
            {
                return;
            }

            // Assigns inherited properties: the key of the window's image and its visible caption
            // text.
            ImageKey = "table_multiple.png";
            Header = "Регулярные полеты";

            // _flightsListView must already be set when this line runs, or the subscription
            // throws; every selection change then goes through OnRPLSelectionChanged.
            _flightsListView.SelectedIndexChanged += OnRPLSelectionChanged;

            // Routes the inherited CreateNewFlightRequest event to OnRequestCreateNewRPL, which
            // re-raises it as Event_CreateNewRPLRequest for this window's subscribers.
            CreateNewFlightRequest += OnRequestCreateNewRPL;                
        }

        /// <summary>
        /// Gets or sets list of RPLs to display in window.
        /// </summary>
        public List<RPLFlight> RPLListToShow
        {
            get
            {
                // Returns the field as it is, which stays null until the setter has run once.
                return _RPLListToShow;
            }

            set
            {
                // A null assignment is replaced by an empty list, so after any set the field is
                // never null and the view is simply emptied.
                List<RPLFlight> newRPL = value;
                if (ReferenceEquals(value, null))
                {
                    newRPL = new List<RPLFlight>();
                }

                _RPLListToShow = newRPL;
                // Hands the list to the handler, which replaces whatever item source it had
                // before, including the FlightManager.RPLFlights collection bound in
                // InitializeEvents.
                _flightsHandler.SetItems(_RPLListToShow);
            }
        }

        /// <summary>
        /// Gets or sets selected RPL.
        /// </summary>
        public RPLFlight SelectedRPL
        {
            get
            {
                // With no selected row the getter yields null, which every caller in this class
                // checks before raising an event.
                if (_flightsListView.SelectedItems.Count == 0)
                {
                    return null;
                }

                // MultiSelect is turned off in InitializeView, so the first selected item is the
                // only one.
                ListViewItem item = _flightsListView.SelectedItems[0];

                // The cast assumes each row's Tag holds an RPLFlight; a Tag of another type would
                // throw here.
                return (RPLFlight)item.Tag;
            }

            set
            {
                // Selects every row whose Tag is the very same object, compared by reference and
                // not by value; a flight not shown in the list leaves the selection unchanged.
                foreach (ListViewItem item in _flightsListView.Items)
                {
                    if (ReferenceEquals(item.Tag, value))
                    {
                        item.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Fires Event_SelectedRPLChange.
        /// </summary>
        /// <param name="NewSelectedRPL">New selected RPL.</param>
        protected virtual void RiseEvent_SelectedRPLChange(RPLFlight NewSelectedRPL)
        {
            // Copies the delegate to a local before invoking it.
            EventHandler_SelectedRPLChange RemoteEvent = Event_SelectedRPLChange;
            if (!ReferenceEquals(Event_SelectedRPLChange, null)) RemoteEvent(this, NewSelectedRPL);
        }

        /// <summary>
        /// Fires Event_CreateNewRPLRequest.
        /// </summary>
        protected virtual void RiseEvent_RequestCreateNewRPL()
        {
            // Raises the event with null as its EventArgs, so subscribers must not read members of
            // the second argument.
            EventHandler RemoteEvent = Event_CreateNewRPLRequest;
            if (!ReferenceEquals(RemoteEvent, null)) RemoteEvent(this, null);
        }

        /// <summary>
        /// Fires Event_CopyRPLRequest.
        /// </summary>
        /// <param name="RPlToCopy">RPL to copy.</param>
        protected void RiseEvent_CopyRPLRequest(RPLFlight RPlToCopy)
        {
            EventHandler_CopyRPLRequest RemoteEvent = Event_CopyRPLRequest;
            // Wraps the flight in an EventArgs_CopyRPL whose RPLtoCopy member carries it to the
            // subscriber.
            if (!ReferenceEquals(RemoteEvent, null)) RemoteEvent(this, new EventArgs_CopyRPL { RPLtoCopy = RPlToCopy });
        }

        /// <summary>
        /// Fires Event_EditRPLRequest.
        /// </summary>
        /// <param name="EditRPL">RPL to edit.</param>
        protected virtual void RiseEvent_EditRPLRequest(RPLFlight EditRPL)
        {
            EventHandler_EditRPL RemoteEvent = Event_EditRPLRequest;
            if (!ReferenceEquals(RemoteEvent, null)) RemoteEvent(this, new EventArgs_EditRPL { EditRPL = EditRPL });
        }

        /// <summary>
        /// Fires Event_RequestProcessRPLFiles.
        /// </summary>
        /// <param name="RPLFilesAccessor">RPL files accessor to process.</param>
        /// <returns>List of RPL files.</returns>
        protected virtual List<RPLFile> RiseEvent_RequestProcessRPLFiles(IRPLFileAccessor RPLFilesAccessor)
        {
            // Unlike the other raisers, this one returns a value: subscribers answer through the
            // event arguments object and not through the delegate's return value.
            EventHandler_RequestProcessRPLFiles RemoteEvent = Event_RequestProcessRPLFiles;
            if (!ReferenceEquals(RemoteEvent, null)) 
            {
                // The subscriber reads RPLFilesAccessor from the arguments and is expected to
                // store its output in ProcessResult_RPLFiles on the same object.
                EventArgs_ProcessRPLFiles eventArgs = new EventArgs_ProcessRPLFiles();
                eventArgs.RPLFilesAccessor = RPLFilesAccessor;
                RemoteEvent(this, eventArgs);

                // Returns whatever the subscriber left in ProcessResult_RPLFiles, which is null if
                // it set nothing.
                return eventArgs.ProcessResult_RPLFiles;
            }

            // With no subscriber nothing is processed and the caller receives null.
            return null;
        }

        /// <summary>
        /// Fires Event_RequestFilterRPL.
        /// </summary>
        protected virtual void RiseEvent_RequestFilterRPL()
        {
            EventHandler_RequestFilterRPL RemoteEvent = Event_RequestFilterRPL;
            // Passes a fresh, empty EventArgs, since the filter request carries no data.
            if (!ReferenceEquals(RemoteEvent, null)) RemoteEvent(this, new EventArgs());
        }

        /// <summary>
        /// Initializes visual components and user interface. This method is required to show items in user interface without initializing any other property of the class. Explicitly call to create controls.
        /// </summary>
        protected override void InitializeEvents()
        {
            // Runs the base setup before this window attaches its own handlers.
            base.InitializeEvents();

            IList flightsSource = null;

            // The default source of rows is the shared FlightManager.RPLFlights collection;
            // assigning RPLListToShow later replaces it.
            flightsSource = ZENDALOR.FlightManager.RPLFlights;

            // Changes to the shared collection go to OnFlightsAfterChanged, and finished
            // background updates of the handler go to OnFlightsHandlerUpdateWorkerCompleted; both
            // handlers are inherited.
            ZENDALOR.FlightManager.RPLFlights.AfterChanged += OnFlightsAfterChanged;
            _flightsHandler.UpdateWorkerCompleted += OnFlightsHandlerUpdateWorkerCompleted;
            _flightsHandler.SetItems(flightsSource);


            // While a large batch of data is being processed, the handler is put into update mode
            // and both handlers are detached, so single changes in the batch do not each trigger a
            // refresh of the list.
            Manager.StartProcessingLargeAmountsOfData += (s1, e1) =>
            {
                _flightsHandler.BeginUpdate();
                ZENDALOR.FlightManager.RPLFlights.AfterChanged -= OnFlightsAfterChanged;
                _flightsHandler.UpdateWorkerCompleted -= OnFlightsHandlerUpdateWorkerCompleted;
            };
        
            // At the end of the batch both handlers are attached again before EndUpdate, so they
            // are in place when the handler resumes its updates.
            Manager.EndOfProcessingLargeAmountsOfData += (s1, e1) =>
            {
                ZENDALOR.FlightManager.RPLFlights.AfterChanged += OnFlightsAfterChanged;
                _flightsHandler.UpdateWorkerCompleted += OnFlightsHandlerUpdateWorkerCompleted;
                _flightsHandler.EndUpdate();
            };

            // The sender of SelectFlightRequest is taken as the flight itself; if it is not an
            // RPLFlight, the 'as' cast hands null to the properties window.
            SelectFlightRequest += (s, e) =>
            {
                // Looks up the properties window by name; if no such element is found, the request
                // is ignored.
                FlightPropertiesWindow propWin = ZENDALOR.App.Current.GetElement<FlightPropertiesWindow>("RplFlightPropertiesWindow");

                if (!ReferenceEquals(null, propWin))
                {
                    propWin.Flight = s as RPLFlight;
                    propWin.Activate();
                    propWin.Form.BringToFront();
                }
            };            
        }

        /// <summary>
        /// Initalize internal components.
        /// </summary>
        protected override void InitializeView()
        {
            // The handler is built here, before any of the column, group and update settings
            // below, since every one of them is set on this object.
            _flightsHandler = new ListViewHandler("RPLFlights", true)
            {
                SupportIconsInColumns = true // Icons in subitems.
            };
            
            // Table of column headers.
            _flightsHandler.Columns = new List<ColumnHeaderInfo>();

            // Every row goes into one and the same group, whatever object is passed in.
            _flightsHandler.GetItemGroupMethod = (object f) => { return "Полеты"; };

            // Registers UpdateRPLListViewItem as the method that fills the cells of rows holding
            // an RPLFlight.
            _flightsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(RPLFlight), UpdateRPLListViewItem));

            // Adding columns.
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerImage", Text = "", DisplayIndex = 0, Width = 25, FixedWidth = true, IsImageColumn = true });
            // The column Name values act as subitem keys: UpdateRPLListViewItem looks cells up by
            // these exact strings, so renaming a column here without changing it there leaves that
            // cell blank.
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerAttachment", Text = "", DisplayIndex = 1, Width = 25, FixedWidth = true, IsImageColumn = true });
            // The text columns run from DisplayIndex 2 to 17 after the two fixed 25-pixel image
            // columns, which makes 18 columns in all.
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerFlightNumber", Text = "Рейс", DisplayIndex = 2, Width = 60 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerDate", Text = "Дата нач", DisplayIndex = 3, Width = 62 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerDateEnd", Text = "Дата окон", DisplayIndex = 4, Width = 65 });            
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerDays", Text = "Дни", DisplayIndex = 5, Width = 60 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerCraftType", Text = "ВС", DisplayIndex = 6, Width = 60 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerDeparture_Code", Text = "Вылет", DisplayIndex = 7, Width = 72 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerDeparture", Text = "А/п вылета", DisplayIndex = 8, Width = 72 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerETD_ATD", Text = "ETD", DisplayIndex = 9, Width = 70 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerDestination_Code", Text = "Назначение", DisplayIndex = 10, Width = 72 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerDestination", Text = "А/п назначения", DisplayIndex = 11, Width = 72 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerFlyTime", Text = "Время полета", DisplayIndex = 12, Width = 70 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerPointIn", Text = "Тчк.вх.", DisplayIndex = 13, Width = 72 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerPointOut", Text = "Тчк.вых.", DisplayIndex = 14, Width = 72 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerRPLSource", Text = "Источник", DisplayIndex = 15, Width = 70 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerComment", Text = "Комментарий", DisplayIndex = 16, Width = 100 });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo { Name = "FlightViewerRemark", Text = "РМК", DisplayIndex = 17, Width = 170 });

            // Lets the handler refresh rows on its own when the items it shows change.
            _flightsHandler.AutoUpdateOnItemChanges = true;

			// SpecialListView
            _flightsHandler.SpecialListView = _specialListView;
            // The list view is the one owned by the special list view and not a separate control,
            // so the handler and this class share the same rows.
            _flightsListView = _specialListView.ListView;
            // Single selection keeps SelectedRPL, copy, edit and save limited to at most one
            // flight.
            _flightsListView.MultiSelect = false; 
        }

        /// <summary>
        /// Creates additional toolstrip to window instance (if needed).
        /// </summary>
        protected override void InitializeToolStripElements()
        {
            // Init all buttons with images

            // - New flight
            _newFlightTSB = CreateImageTSB("Ввод плана", Resources.AllImages["add.png"], "_newFlightTSB");

            // - Edit flight
            _editFlightTSB = CreateImageTSB("Редактирование", Resources.AllImages["email_edit.png"], "_editFlightTSB");
            
            // - Refresh list
            _refreshTSB = CreateImageTSB("Обновить", Resources.AllImages["arrow_refresh.png"], "_refreshTSB");

            // - Load file
            _loadRplFilesTSB = CreateImageTSB("Загрузить файл РПЛ", Resources.AllImages["folder_explore.png"], "_loadRplFilesTSB");

            // - Save to file
            _saveToRplFileTSB = CreateImageTSB("Сохранить в файл РПЛ", Resources.AllImages["page_save.png"], "_saveToRplFileTSB");

            // - Copy RPL
            _copyRplTSB = CreateImageTSB("Копия РПЛ", Resources.AllImages["page_copy.png"], "_copyRplTSB");

            // - Filter
            _FilterRPLTSB = CreateImageTSB("Выборка РПЛ", Resources.AllImages["filter.png"], "_FilterRPL");

            // The order of these Add calls sets the left-to-right order of the buttons on the
            // toolbar.
            _specialListView.ToolStrip.Items.Add(_newFlightTSB);
            _specialListView.ToolStrip.Items.Add(_editFlightTSB);
            _specialListView.ToolStrip.Items.Add(_copyRplTSB);
            _specialListView.ToolStrip.Items.Add(_refreshTSB);
            _specialListView.ToolStrip.Items.Add(_loadRplFilesTSB);
            _specialListView.ToolStrip.Items.Add(_saveToRplFileTSB);
            _specialListView.ToolStrip.Items.Add(_FilterRPLTSB);

            // Both dialogs list only files with the .rpl extension.
            _loadRplFilesOFD.Filter = "RPL Files (*.rpl)|*.rpl";
            // The load dialog starts on the desktop, but OnRequestLoadRplFiles sets a different
            // start folder before each time it is shown.
            _loadRplFilesOFD.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Several RPL files can be picked at once; all of them are passed on together as one
            // accessor.
            _loadRplFilesOFD.Multiselect = true;

            _saveToRplFileSFD.Filter = "RPL Files (*.rpl)|*.rpl";
            _saveToRplFileSFD.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            // Настраиваем кнопку "Иностранные / Внутренние".
            _internationalFilterTSDDB = new ToolStripDropDownButton();
            _internationalFilterTSDDB.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            _internationalFilterTSDDB.Image = Resources.AllImages["flag_blue.png"];
            _internationalFilterTSDDB.ImageTransparentColor = Color.Magenta;
            _internationalFilterTSDDB.Name = "_internationalFilterTSDDB";
            _internationalFilterTSDDB.Size = new Size(23, 22);
            _internationalFilterTSDDB.Text = "Межд./Внутр.";
            
            // The drop-down of the route-type filter is a context menu strip with an image list
            // and an image margin, but no check margin.
            ContextMenuStrip internationalFilterCMS = GuiUtils.GetNewContextMenuStrip(true);
            internationalFilterCMS.ImageList = Resources.ImageList;
            internationalFilterCMS.ShowCheckMargin = false;
            internationalFilterCMS.ShowImageMargin = true;
            // Keeps the menu open when an item is clicked, so the user can toggle several route
            // types in one visit; the OR keeps any cancel that was already requested.
            internationalFilterCMS.Closing += (s, e) =>
            {
                e.Cancel = e.Cancel || e.CloseReason == ToolStripDropDownCloseReason.ItemClicked;
            };

                // Добавляем пункты меню фильтра международных, внутренних и неопределенных рейсов.
                _internationalFilterTSMI = new ToolStripMenuItem();
                _internationalFilterTSMI.Name = "Foreign";
                _internationalFilterTSMI.Text = "Международные";
                // All three items start checked, which matches the initial (true, true, true)
                // filter tag set in InitializeFilters, so every flight is shown at first.
                _internationalFilterTSMI.Checked = true;
                _internationalFilterTSMI.Image = Resources.AllImages["flag_green.png"];
                _internationalFilterTSMI.CheckOnClick = true;
                // Each of the three items sends its CheckedChanged to ApplyInternationalFilter,
                // which rebuilds the whole filter state from all three items.
                _internationalFilterTSMI.CheckedChanged += ApplyInternationalFilter;
                internationalFilterCMS.Items.Add(_internationalFilterTSMI);

                _internalFilterTSMI = new ToolStripMenuItem();
                _internalFilterTSMI.Name = "Russia";
                _internalFilterTSMI.Text = "Внутренние";
                _internalFilterTSMI.Checked = true;
                _internalFilterTSMI.Image = Resources.AllImages["flag_yellow.png"];
                _internalFilterTSMI.CheckOnClick = true;
                _internalFilterTSMI.CheckedChanged += ApplyInternationalFilter;
                internationalFilterCMS.Items.Add(_internalFilterTSMI);

                _NotDefineRouteFilterTSMI = new ToolStripMenuItem();
                _NotDefineRouteFilterTSMI.Name = "Undef";
                _NotDefineRouteFilterTSMI.Text = "Неопределенные";
                _NotDefineRouteFilterTSMI.Checked = true;
                _NotDefineRouteFilterTSMI.Image = Resources.AllImages["flag_gray.png"];
                _NotDefineRouteFilterTSMI.CheckOnClick = true;
                _NotDefineRouteFilterTSMI.CheckedChanged += ApplyInternationalFilter;
                internationalFilterCMS.Items.Add(_NotDefineRouteFilterTSMI);

            _internationalFilterTSDDB.DropDown = internationalFilterCMS;
            _specialListView.ToolStrip.Items.Add(_internationalFilterTSDDB);
        }

        /// <summary>
        /// Инициализируем фильтры, сортировки и группировки 
        /// </summary>
        protected override void InitializeFilters()
        {
            // A flight passes if its Isinterflight value falls into any enabled category: Item1
            // enables true, Item2 enables false, and Item3 enables no value. For example, with a
            // tag of (false, true, false), a flight with true fails, one with false passes, and
            // one with no value fails.
            FilterMethod<RPLFlight> isInterfl = (RPLFlight flight, Filter<RPLFlight> filter) =>
            {
                // The cast assumes Tag is a three-bool tuple; it is set only in InitializeFilters
                // and ApplyInternationalFilter, both in the same order.
                Tuple<bool, bool, bool> InternationalFilterSettings = (Tuple<bool, bool, bool>)(filter.Tag);

                if (InternationalFilterSettings.Item1)
                {
                    if (flight.DB_RPLData.Isinterflight.HasValue && flight.DB_RPLData.Isinterflight.Value)
                    {
                        return true;
                    }
                }

                if (InternationalFilterSettings.Item2)
                {
                    if (flight.DB_RPLData.Isinterflight.HasValue && !flight.DB_RPLData.Isinterflight.Value)
                    {
                        return true;
                    }
                }

                if (InternationalFilterSettings.Item3)
                {
                    if (!flight.DB_RPLData.Isinterflight.HasValue)
                    {
                        return true;
                    }
                }

                // Reached when no enabled category matches, including the case where all three
                // items are unchecked, in which every flight is hidden.
                return false;
            };

            // The predicate is kept in _internationalFilter so that ApplyInternationalFilter can
            // later swap its Tag without rebuilding the filter.
            _internationalFilter = new Filter<RPLFlight>("FlightStateFilter", isInterfl);
            _internationalFilter.Tag = new Tuple<bool, bool, bool>(true, true, true);

            // The handler's filter is a composite named filter whose only child is the route-type
            // filter.
            _flightsHandler.Filter = new Filter("FlightListFilterRPL", true, new List<IFilter> { _internationalFilter });
            // Lets the special list view take up the filter that was just assigned.
            _specialListView.UpdateFilters();
        }

        /// <summary>
        /// Инициализируем обработчики событий инструментов
        /// </summary>
        protected override void InitializeToolStripEvents()
        {
            _newFlightTSB.Click += (s, e) =>
            {
                // Поднимаем событие запроса создания новой полетной информации.
                RaiseCreateNewFlightRequestEvent();
            };

            // Refresh calls UpdateList on the handler and does not reload the item source.
            _refreshTSB.Click += (s, e) =>
            {
                // Обновляем список.
                _flightsHandler.UpdateList();
            };
            // Copy and edit both act only when a row is selected; with no selection their events
            // are not raised.
            _copyRplTSB.Click += OnRequestCopyRPL;

            _loadRplFilesTSB.Click += (s, e) =>
            {
                OnRequestLoadRplFiles();
            };

            // Saving works on the selected rows and calls FlightManager directly, without raising
            // an event.
            _saveToRplFileTSB.Click += (s, e) =>
               {
                   SaveToRplFile();
               };
            _editFlightTSB.Click += OnRequestEditRPL;

            // The filter button only raises Event_RequestFilterRPL; any filtering in response to
            // it is up to the subscribers.
            _FilterRPLTSB.Click += OnRequestFilterRPL;

        }

        /// <summary>
        /// Applies international filter for showing flights. Changes init state for international flight.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event params.</param>
        protected void ApplyInternationalFilter(object sender, EventArgs e)
        {
            // Rebuilds the tuple in the order the predicate reads it: international, internal,
            // undefined. Unchecking the internal item, for example, gives (true, false, true) and
            // hides flights whose Isinterflight is false.
            Tuple<bool, bool, bool> state = new Tuple<bool, bool, bool>(_internationalFilterTSMI.Checked, _internalFilterTSMI.Checked, _NotDefineRouteFilterTSMI.Checked);
            // A new tuple is assigned each time rather than one being changed in place, since
            // Tuple items are read-only.
            _internationalFilter.Tag = state;
            // The handler rebuilds the list so that the new tag takes effect.
            _flightsHandler.UpdateList();
        }

        /// <summary>
        /// Updating list with RPL.
        /// </summary>
        public void Do_UpdateRPLList()
        {
            // Sends the current _RPLListToShow back to the handler, which replaces the rows shown.
            _flightsHandler.SetItems(_RPLListToShow);
        }

        /// <summary>
        /// Occurs when selected item index in listview has changed.
        /// </summary>
        /// <param name="sender">Initiator event.</param>
        /// <param name="e">Event parameters.</param>
        protected virtual void OnRPLSelectionChanged(object sender, EventArgs e)
        {
            // Raises the event only when there is a selection; clearing the selection raises
            // nothing, so subscribers keep the last flight they were given.
            if (SelectedRPL != null)
            {
                RiseEvent_SelectedRPLChange(SelectedRPL);
            }
        }

        /// <summary>
        /// Fires when creating new RPL requested.
        /// </summary>
        /// <param name="sender">Initiator event.</param>
        /// <param name="e">Event params.</param>
        protected virtual void OnRequestCreateNewRPL(object sender, EventArgs e)
        {
            // Bridges the inherited create request to this window's own Event_CreateNewRPLRequest.
            RiseEvent_RequestCreateNewRPL();
        }

        /// <summary>
        /// Fires when RPL copy requested.
        /// </summary>
        /// <param name="sender">Initiator event.</param>
        /// <param name="e">Event parameters.</param>
        protected virtual void OnRequestCopyRPL(object sender, EventArgs e)
        {
            // SelectedRPL is read twice here, once for the check and once for the event.
            if (SelectedRPL != null)
            {
                RiseEvent_CopyRPLRequest(SelectedRPL);
            }
        }

        /// <summary>
        /// Fires when RPL changing requested.
        /// </summary>
        /// <param name="sender">Initiator event.</param>
        /// <param name="e">Event params.</param>
        protected virtual void OnRequestEditRPL(object sender, EventArgs e)
        {
            // The selection is read once into a local, and the method returns early when no row is
            // selected.
            RPLFlight editRPL = SelectedRPL;
            if (ReferenceEquals(editRPL, null)) return;

            RiseEvent_EditRPLRequest(editRPL);
        }

        /// <summary>
        /// Fires when Filtering RPL requested.
        /// </summary>
        /// <param name="sender">Initiator event.</param>
        /// <param name="e">Event params.</param>
        protected virtual void OnRequestFilterRPL(object sender, EventArgs e)
        {
            // Forwards the button click with no conditions, even when no row is selected.
            RiseEvent_RequestFilterRPL();
        }

        /// <summary>
        /// Updates list row.
        /// </summary>
        /// <param name="listViewItem">List view item to update.</param>
        /// <param name="item">Data to display.</param>
        protected void UpdateRPLListViewItem(ListViewItem listViewItem, object item)
        {
            // The flight is read from the row's Tag, and each cell is then filled from that
            // flight.
            RPLFlight rpl = (RPLFlight)listViewItem.Tag;

            // Each cell is written only if a subitem with that key exists, so a row without a
            // given column is skipped without an error. The attachment cell is always cleared to
            // empty text.
            if (listViewItem.SubItems.ContainsKey("FlightViewerAttachment"))
            {
                listViewItem.SubItems["FlightViewerAttachment"].Text = "";
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerFlightNumber"))
            {
                listViewItem.SubItems["FlightViewerFlightNumber"].Text = rpl.FlightCode;
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerDate"))
            {
                // The begin and end dates are shown as six digits: day, month and two-digit year.
                listViewItem.SubItems["FlightViewerDate"].Text = rpl.BeginFlights.ToString("ddMMyy");
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerDateEnd"))
            {
                listViewItem.SubItems["FlightViewerDateEnd"].Text = rpl.EndFlights.ToString("ddMMyy");
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerDays"))
            {
                listViewItem.SubItems["FlightViewerDays"].Text = rpl.WeekDays;
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerCraftType"))
            {
                // A flight without an aircraft type shows an empty cell instead of throwing on the
                // Code member.
                listViewItem.SubItems["FlightViewerCraftType"].Text = ReferenceEquals(null, rpl.AircraftType) ? string.Empty : rpl.AircraftType.Code;
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerDeparture_Code"))
            {
                listViewItem.SubItems["FlightViewerDeparture_Code"].Text = rpl.AirportDeparture_ICAOCode;
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerDeparture"))
            {
                listViewItem.SubItems["FlightViewerDeparture"].Text = rpl.AirportDepartureCaption;
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerETD_ATD"))
            {
                // The ETD column shows the planned departure time string from DB_RPLData as it is
                // stored.
                listViewItem.SubItems["FlightViewerETD_ATD"].Text = rpl.DB_RPLData.DepTimePlan;
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerDestination_Code"))
            {
                listViewItem.SubItems["FlightViewerDestination_Code"].Text = rpl.AirportDestination_ICAOCode;
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerDestination"))
            {
                listViewItem.SubItems["FlightViewerDestination"].Text = rpl.AirportDestinationCaption;
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerFlyTime"))
            {
                listViewItem.SubItems["FlightViewerFlyTime"].Text = rpl.DB_RPLData.FlyTime;
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerPointIn"))
            {
                // The cell is cleared first, so a flight without MainRoute never keeps an earlier
                // value in the entry point; the exit point cell below follows the same pattern.
                listViewItem.SubItems["FlightViewerPointIn"].Text = string.Empty;
                if (rpl.MainRoute != null)
                {
                    listViewItem.SubItems["FlightViewerPointIn"].Text = rpl.MainRoute.PointIn_Code;
                }            
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerPointOut"))
            {
                listViewItem.SubItems["FlightViewerPointOut"].Text = string.Empty;
                if (rpl.MainRoute != null)
                {
                    listViewItem.SubItems["FlightViewerPointOut"].Text = rpl.MainRoute.PointOut_Code;
                }
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerRPLSource"))
            {
                listViewItem.SubItems["FlightViewerRPLSource"].Text = rpl.RPLSource;
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerComment"))
            {
                listViewItem.SubItems["FlightViewerComment"].Text = rpl.DB_RPLData.Commentplan;
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerRemark"))
            {
                // The remark column shows the flight's Remark text, and the comment column above
                // shows Commentplan from DB_RPLData.
                listViewItem.SubItems["FlightViewerRemark"].Text = rpl.Remark;
            }            
        }

        /// <summary>
        /// Method requesting loading RPL files.
        /// </summary>
        private void OnRequestLoadRplFiles()
        {
            // The start folder is rebuilt from the local data path and the RPL examples folder
            // each time, replacing the desktop folder set in InitializeToolStripElements.
            _loadRplFilesOFD.InitialDirectory = Utils.Settings.PathToLocalData + '\\' + Utils.RPLFileExamplesDir;
            // Cancelling the dialog ends the method, and no event is raised.
            if (_loadRplFilesOFD.ShowDialog() != DialogResult.OK) 
            {
                return;
            }

            // All picked file names are wrapped in an accessor that lists them explicitly by their
            // full names.
            List<string> rplFileNames = new List<string>(_loadRplFilesOFD.FileNames);
            RPLFilesLocation_ExplicitFullFileNamesList rplSaccessor = new RPLFilesLocation_ExplicitFullFileNamesList(rplFileNames);

            // The returned list of parsed files is not used here; any result of processing has to
            // reach the view through the subscriber.
            RiseEvent_RequestProcessRPLFiles(rplSaccessor);
        }

        /// <summary>
        /// Method requesting saving selected flights to RPL file.
        /// </summary>
        private void SaveToRplFile()
        {
            // With no row selected, the save dialog is never shown.
            if (_flightsListView.SelectedItems.Count > 0)
            {
                List<Flight> flights = new List<Flight>();
                for (int i = 0; i < _flightsListView.SelectedItems.Count; i++)
                {
                    // The 'as' cast puts null in the list for any row whose Tag is not a Flight.
                    flights.Add(_flightsListView.SelectedItems[i].Tag as Flight);                     
                }

                // The flights are saved only if the user confirms the dialog; FlightManager then
                // writes them to the chosen file name.
                if (_saveToRplFileSFD.ShowDialog() == DialogResult.OK)
                {
                    ZENDALOR.FlightManager.SaveToRplFile(flights, _saveToRplFileSFD.FileName);
                }
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// This is method required for correct work of designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this._flightsListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._flightsListView.Size = new System.Drawing.Size(1232, 474);

            this._specialListView.Location = new System.Drawing.Point(0, 0);
            this._specialListView.Size = new System.Drawing.Size(1232, 499);
            // 
            // FlightsRPLListWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FlightsRPLListWindow";
            this.Size = new System.Drawing.Size(1232, 499);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

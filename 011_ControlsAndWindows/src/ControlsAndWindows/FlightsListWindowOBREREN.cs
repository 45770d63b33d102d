/*
 * Shows the shared flight list as a filtered, colour-coded list view with a toolstrip for the
 * mobile dispatch post. InitializeView builds the list handler and its columns, InitializeFilters
 * plugs in three flight filters, InitializeToolStripElements and InitializeToolStripEvents create
 * and wire the buttons, and InitializeEvents binds the handler to FlightManager.Flights. The
 * filters read state that the toolbar changes: PlanningStage, the date picker, ShowLiteral and the
 * Tag of the state filter. Each toolbar handler updates that state and then calls UpdateList so
 * the filters run again. UpdateListViewItem turns each Flight into row text, colours and icon
 * names. Saving splits the list into binary files of at most 500 flights.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections;

using BaseCommonLibrary;
using ZENDALOR;

using ControlsAndWindows.Common;

namespace ControlsAndWindows
{
    /// <summary>
    /// Заготовка для окна со списком ВС для мобильного диспетчерского пункта
    /// </summary>
    public class FlightsListWindowOBREREN : FlightsListWindow
    {
        // Кнопки для отображения на ToolStrip  
        private ToolStripButton _newFlightTSB;
        private ToolStripButton _saveFlightsTSB;
        private ToolStripSplitButton _loadFlightsTSSB;
        private ToolStripButton _uploadFlightsTSB;
        private ToolStripButton _clearFlightsTSB;
        private ToolStripButton _deleteFlightsTSB;
        private ToolStripButton _literalCheckTSB;
        private ToolStripDropDownButton _tacticalPretacticalFilterTSDDB;
        private ToolStripMenuItem _tacticalTSMI;
        private ToolStripMenuItem _pretacticalTSMI;
        private ToolStripMenuItem _allPlansTSMI;
        private ToolStripDropDownButton _flightStateFilterTSDDB;
        private ToolStripMenuItem _flightStateActiveFilterTSMI;
        private ToolStripMenuItem _flightStateAwaitingFilterTSMI;
        private ToolStripMenuItem _flightStateExecutedFilterTSMI;
        private ToolStripDateTimePicker _dateStart;
        /// <summary>
        /// Passes a flight by its execution state; its Tag holds a Tuple of three flags (active,
        /// awaiting, executed) that ApplyStateFilter rebuilds from the menu checks.
        /// </summary>
        private IFilter _flightStateFilter;
        /// <summary>
        /// Passes a flight by the current PlanningStage: today's UTC date, the date picker's date,
        /// or every flight.
        /// </summary>
        private IFilter _tacticalPretacticalFilter;
        /// <summary>
        /// Passes only literal flights while ShowLiteral is on, and every flight when it is off.
        /// </summary>
        private IFilter _literalFilter;

        /// <summary> Текущий этап планирования </summary>
        protected PlanningStage _planningStage = PlanningStage.Tactical;

        /// <summary>
        /// Текущий план
        /// </summary>
        public PlanningStage PlanningStage
        {
            get
            {
                return _planningStage;
            }

            set
            {
                // The field is stored first because the menu checks, images and header below all
                // compare against it.
                _planningStage = value;

                // The date picker is shown only in the pretactical stage, because only that stage
                // filters by the picked date.
                _dateStart.Visible = _planningStage == PlanningStage.Pretactical;
                // A picked date earlier than today's UTC date is moved to tomorrow (UTC), so the
                // pretactical filter never starts on a past day.
                if (_dateStart.Value.Date < Manager.CurrentUTCTime.Date)
                {
                    _dateStart.Value = Manager.CurrentUTCTime.Date.AddDays(1);
                }

                // The menu items exist only after InitializeToolStripElements, so each one is
                // null-checked before its Checked mark is synced; exactly one of the three ends up
                // checked.
                if (this._tacticalTSMI != null)
                {
                    this._tacticalTSMI.Checked = this._planningStage == PlanningStage.Tactical;
                }

                if (this._pretacticalTSMI != null)
                {
                    this._pretacticalTSMI.Checked = this._planningStage == PlanningStage.Pretactical;
                }

                if (this._allPlansTSMI != null)
                {
                    this._allPlansTSMI.Checked = this._planningStage == PlanningStage.None;
                }

                // The drop-down button copies the image of the item for the current stage, so the
                // toolbar shows the active plan without opening the menu.
                if (this._tacticalPretacticalFilterTSDDB != null)
                {
                    switch (_planningStage)
                    {
                        case PlanningStage.None:
                            {
                                if (this._allPlansTSMI != null)
                                {
                                    this._tacticalPretacticalFilterTSDDB.Image = this._allPlansTSMI.Image;
                                }

                                break;
                            }

                        case PlanningStage.Tactical:
                            {
                                if (this._tacticalTSMI != null)
                                {
                                    this._tacticalPretacticalFilterTSDDB.Image = this._tacticalTSMI.Image;
                                }

                                break;
                            }

                        case PlanningStage.Pretactical:
                            {
                                if (this._pretacticalTSMI != null)
                                {
                                    this._tacticalPretacticalFilterTSDDB.Image = this._pretacticalTSMI.Image;
                                }

                                break;
                            }
                    }
                }

                // The header text is built from the current UTC time, not from the date picker.
                // The pretactical header always names the next UTC day even when another date is
                // picked.
                string s = "";
                switch (this._planningStage)
                {
                    case PlanningStage.None:
                        {
                            s = "Все планы";

                            if (this._tacticalPretacticalFilterTSDDB != null)
                            {
                                this._tacticalPretacticalFilterTSDDB.Text = "Все планы";
                            }

                            break;
                        }

                    case PlanningStage.Tactical:
                        {
                            s = "Тактический план на " + Manager.CurrentUTCTime.ToString("dd MMMM");

                            if (this._tacticalPretacticalFilterTSDDB != null)
                            {
                                this._tacticalPretacticalFilterTSDDB.Text = "Тактический план";
                            }

                            break;
                        }

                    case PlanningStage.Pretactical:
                        {
                            s = "Предтактический план на " + 
                                (Manager.CurrentUTCTime + TimeSpan.FromDays(1)).ToString("dd MMMM");

                            if (this._tacticalPretacticalFilterTSDDB != null)
                            {
                                this._tacticalPretacticalFilterTSDDB.Text = "Предтактический план";
                            }

                            break;
                        }
                }

                // Setting Header here replaces any text that UpdateHeaderText wrote, until that
                // method runs again.
                Header = s;
            }
        }

        /// <summary> Отображать только литерных </summary>
        public bool _showLiteral = false;

        /// <summary>
        /// Отображать только литерных
        /// </summary>
        public bool ShowLiteral
        {
            get
            {
                return _showLiteral;
            }

            set
            {
                // Until the literal button exists the assignment is dropped and the old value
                // stays, so toggling before InitializeToolStripElements has no effect.
                if (_literalCheckTSB == null) return;

                this._showLiteral = value;

                // The button image acts as a checkbox, switching between the checked and unchecked
                // resources.
                if (this._showLiteral)
                {
                    this._literalCheckTSB.Image = Resources.CBChecked;
                }
                else
                {
                    this._literalCheckTSB.Image = Resources.CBUnchecked;
                }
            }
        }

        public FlightsListWindowOBREREN()
        {
            // In the designer no toolbar exists and no manager data is loaded, so stage setup is
            // skipped.
            if (this.DesignMode) return;

            // Running the setter, not only the field initializer, applies the tactical header,
            // menu checks and picker visibility.
            this.PlanningStage = PlanningStage.Tactical;
        }

        /// <summary>
        /// Выполнить тут инициализацию, используяю данные о себе из конфигурационного файла
        /// </summary>
        public override void PostARMCreatedInitialize()
        {
            // Base initialization runs first so the list view and request events it sets up are in
            // place before handlers are attached here.
            base.PostARMCreatedInitialize();

            // The flight context menu is looked up by name from the application's element
            // registry; the click handler below uses it.
            this._flightContextMenu = App.Current.GetElement<ContextMenu>("FlightContextMenu");

            // Подпишемся на contextmenu
            this._flightsListView.MouseClick += delegate(object s, MouseEventArgs e)
            {
                // The menu is shown only on right click and only when its Tag is set, so a menu
                // with no target flight stays hidden.
                if (e.Button == MouseButtons.Right && this._flightContextMenu.Tag != null)
                {
                    this._flightContextMenu.Show(this._flightsListView, e.Location);
                }
            };

            // Подпишемся на события создания нового, и показ свойств плана
            this.CreateNewFlightRequest += delegate(object s, EventArgs e)
            {
                // New flights open in the shared properties window found by name; if no such
                // element is registered, the request is ignored.
                FlightPropertiesWindow pw = App.Current.GetElement<FlightPropertiesWindow>("FlightPropertiesWindow");
                if (pw != null)
                {
                    pw.Flight = new Flight();
                    pw.Activate();
                }
            };

            // The flight to show arrives as the event sender, so a sender that is not a Flight
            // gives the window a null flight.
            this.SelectFlightRequest += delegate(object s, EventArgs e)
            {
                FlightPropertiesWindow pw = App.Current.GetElement<FlightPropertiesWindow>("FlightPropertiesWindow");
                if (pw != null)
                {
                    pw.Flight = s as Flight;
                    pw.Activate();
                    // BringToFront is added here and not for a new flight, so an already open
                    // window comes forward when another row is picked.
                    pw.Form.BringToFront();
                }
            };
        }

        /// <summary>
        /// Инициализировать данные, отображаемые в представлении
        /// </summary>
        protected override void InitializeEvents()
        {
            base.InitializeEvents();

            // The handler is given the live FlightManager.Flights list itself, so additions and
            // removals there show up in the view.
            IList flights = null;

            {
                flights = FlightManager.Flights;

                // Each change to the flight collection reaches OnFlightsAfterChanged, and each
                // finished background update reaches OnFlightsHandlerUpdateWorkerCompleted.
                FlightManager.Flights.AfterChanged += OnFlightsAfterChanged;

                _flightsHandler.UpdateWorkerCompleted += OnFlightsHandlerUpdateWorkerCompleted;
                _flightsHandler.SetItems(flights);
            }

            // During bulk data processing the handler is frozen with BeginUpdate and both handlers
            // are removed, so a burst of changes does not rebuild the view item by item.
            Manager.StartProcessingLargeAmountsOfData += delegate(object s1, EventArgs e1)
            {
                this._flightsHandler.BeginUpdate();
                FlightManager.Flights.AfterChanged -= this.OnFlightsAfterChanged;
                this._flightsHandler.UpdateWorkerCompleted -= this.OnFlightsHandlerUpdateWorkerCompleted;
            };

            // The handlers are added back before EndUpdate, so the refresh EndUpdate triggers and
            // any later changes are both seen. Begin and End events are expected to come in pairs;
            // otherwise the handlers are added twice or stay removed.
            Manager.EndOfProcessingLargeAmountsOfData += delegate(object s1, EventArgs e1)
            {
                FlightManager.Flights.AfterChanged += this.OnFlightsAfterChanged;
                this._flightsHandler.UpdateWorkerCompleted += this.OnFlightsHandlerUpdateWorkerCompleted;
                this._flightsHandler.EndUpdate();
            };
        }

        /// <summary>
        /// Настроим параметры представления
        /// </summary>
        protected override void InitializeView()
        {
            // The handler is created here rather than in the constructor because InitializeFilters
            // and InitializeEvents use it, so this method must run before them.
            _flightsHandler = new ListViewHandler("Flights", true) { SupportIconsInColumns = true };

            // Сгруппируем объекты в представлении
            _flightsHandler.GetItemGroupMethod = delegate(object f)
            {
                return "Полеты";
            };

            // Rows whose object is a Flight are filled by UpdateListViewItem; the handler picks
            // the method by the item's type.
            _flightsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(Flight), UpdateListViewItem));

            _flightsHandler.Columns = new List<ColumnHeaderInfo>();
            // The first three columns are 25 pixels wide and hold icons; UpdateListViewItem sets
            // their subitem Tag to an image name instead of text.
            _flightsHandler.AddColumn("FlightViewerImage", "", 25, true, true, false);
            _flightsHandler.AddColumn("FlightViewerAttachment", "", 25, true, true, false);
            _flightsHandler.AddColumn("FlightVisibleOnChart", "", 25, true, true, false);
            _flightsHandler.AddColumn("FlightViewerDate", "Дата", 46, false, false, true);
            _flightsHandler.AddColumn("FlightViewerFlightState", "Сост.", 40, false, false, true);
            _flightsHandler.AddColumn("FlightViewerFlightNumber", "Рейс", 60, false, false, true);
            _flightsHandler.AddColumn("FlightViewerFlightReg", "РЕГ", 50, false, false, true);
            _flightsHandler.AddColumn("FlightViewerFlightPermission", "Разр.ИВП", 115, false, false, true);
            _flightsHandler.AddColumn("FlightViewerCraftType", "ТВС", 60, false, false, true);
            _flightsHandler.AddColumn("FlightViewerDeparture", "Авыл", 72, false, false, true);
            _flightsHandler.AddColumn("FlightViewerETD_ATD", "ETD/ATD", 70, false, false, true);
            _flightsHandler.AddColumn("FlightViewerPointIn", "Тчк. вх.", 72, false, false, true);
            _flightsHandler.AddColumn("FlightViewerTimeIn", "ETO/ATO", 70, false, false, true);
            _flightsHandler.AddColumn("FlightViewerPointOut", "Тчк.вых.", 72, false, false, true);
            _flightsHandler.AddColumn("FlightViewerTimeOut", "ETO/ATO", 70, false, false, true);
            _flightsHandler.AddColumn("FlightViewerArrivial", "Апос", 72, false, false, true);
            _flightsHandler.AddColumn("FlightViewerFlightType", "ТП", 40, false, false, true);
            _flightsHandler.AddColumn("FlightViewerLiter", "Статус", 50, false, false, true);
            _flightsHandler.AddColumn("FlightViewerWarning", "Предупреждение", 100, false, false, true);
            _flightsHandler.AddColumn("FlightViewerRemark", "РМК", 170, false, false, true);
            
            // Display indexes are applied only after every column is added, so the column order on
            // screen matches the order they were added in.
            this._flightsHandler.SetColumnsDisplayIndexes();

            // Rows are redrawn when a shown flight changes, without an explicit UpdateList.
            _flightsHandler.AutoUpdateOnItemChanges = true;

            _flightsHandler.SpecialListView = _specialListView;
            // The list view comes from the shared special list view, so later code reaches the
            // same control through either field.
            _flightsListView = _specialListView.ListView;
            // Single selection keeps SelectFlightRequest tied to one flight at a time.
            _flightsListView.MultiSelect = false;
        }

        /// <summary>
        /// Инициализация фильтров для списка полетов
        /// </summary>
        protected override void InitializeFilters()
        {
            base.InitializeFilters();

            // Фильтр по состоянию полетов

            this._flightStateFilter = new Filter<Flight>("FlightStateFilter", delegate(Flight flight, Filter<Flight> filter)
            {
                // Flights with execute state Ok or an alarmed report state always pass, whatever
                // the menu flags say, so alarms never hide.
                if (flight.ExecuteState == FlightExecuteState.Ok ||
                    flight.ReportState == FlightReportingState.Alarmed) return true;

                // Tag is read as a three-flag tuple; it must be set (as it is just below) before
                // the filter first runs.
                Tuple<bool, bool, bool> isActiveAwaitingExecuted = (Tuple<bool, bool, bool>)filter.Tag;

                if (flight.InFlight && isActiveAwaitingExecuted.Item1) return true;
                if (flight.ExecuteState == FlightExecuteState.Accepted && isActiveAwaitingExecuted.Item2) return true;
                if (flight.ExecuteState == FlightExecuteState.Executed && isActiveAwaitingExecuted.Item3) return true;
                // With all three flags on, every flight passes, including ones that match none of
                // the three states. Example: only Executed checked, an accepted flight not in the
                // air fails every test and returns false.
                if (isActiveAwaitingExecuted.Item1 && isActiveAwaitingExecuted.Item2 && isActiveAwaitingExecuted.Item3) return true;

                return false;
            });

            // All states start enabled, which matches the three menu items being created checked.
            this._flightStateFilter.Tag = new Tuple<bool, bool, bool>(true, true, true);

            // Тактический/предтактический

            this._tacticalPretacticalFilter = new Filter<Flight>("TacticalPretacticalFilter", delegate(Flight flight, Filter<Flight> f)
            {
                // Tactical keeps only flights flying on today's UTC date. Pretactical keeps those
                // flying on the picker's date. None lets every flight through.
                if (this.PlanningStage != PlanningStage.None)
                {
                    if (this.PlanningStage == PlanningStage.Tactical)
                    {
                        if (!flight.FliesOnDate(Manager.CurrentUTCTime.Date)) return false;
                    }
                    else
                    {
                        if (!flight.FliesOnDate(_dateStart.Value.Date)) return false;
                    }
                }

                return true;
            });

            // Литерные
            _literalFilter = new Filter<Flight>("LiteralFilter", delegate(Flight flight, Filter<Flight> f)
            {
                // With ShowLiteral off every flight passes; with it on only flights whose
                // IsLiteral is true remain.
                return !ShowLiteral || flight.IsLiteral;
            });


            // The three filters are combined into one named filter on the handler, so each
            // UpdateList runs all of them on every flight.
            _flightsHandler.Filter = new Filter("FlightListFilterOBREREN", true, new IFilter[] { _flightStateFilter, _tacticalPretacticalFilter, _literalFilter });
        }

        /// <summary>
        /// Добавить кнопки для отображения на ToolStrip 
        /// </summary>
        protected override void InitializeToolStripElements()
        {
            // Новый полет.
            _newFlightTSB = CreateImageTSB("Ввод плана", Resources.AllImages["add.png"], "_newFlightTSB");

            // Сохранить
            _saveFlightsTSB = CreateImageTSB("Сохранить", Resources.AllImages["disk.png"], "_saveFlightsTSB");

            // Выбор источника загрузки
            _loadFlightsTSSB = CreateImageTSSB("Загрузить", Resources.AllImages["folder.png"], "_loadFlightsTSB");

            // Выгрузить
            _uploadFlightsTSB = CreateImageTSB("Выгрузить", Resources.AllImages["note_go.png"], "_uploadFlightsTSB");

            // Очистить
            _clearFlightsTSB = CreateImageTSB("Очистить", Resources.AllImages["note_delete.png"], "_clearFlightsTSB");

            // Удалить
            _deleteFlightsTSB = CreateImageTSB("Удалить", Resources.AllImages["cross.png"], "_deleteTSB");

            // The split button's drop-down offers two sources; the button part itself only opens
            // this drop-down (see OnLoadFlightsTSSBButtonClick).
            _loadFlightsTSSB.DropDownItems.Add(new ToolStripMenuItem("Из файла", 
                Resources.AllImages["folder_page.png"], delegate(object s, EventArgs e)
            {
                LoadFlightsFromFile();
            }));

            _loadFlightsTSSB.DropDownItems.Add(new ToolStripMenuItem("Из базы данных", 
                Resources.AllImages["database.png"], delegate(object s, EventArgs e)
            {
                LoadFlightsFromDatabase();
            }));

            // Фильтр состояний
            this._flightStateFilterTSDDB = new ToolStripDropDownButton();
            this._flightStateFilterTSDDB.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this._flightStateFilterTSDDB.Image = Resources.AllImages["flag_blue.png"];
            this._flightStateFilterTSDDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._flightStateFilterTSDDB.Name = "_flightStateFilterTSDDB";
            // The requested size is small, but with ImageAndText display the rendered item can be
            // wider than this.
            this._flightStateFilterTSDDB.Size = new System.Drawing.Size(23, 22);
            this._flightStateFilterTSDDB.Text = "Состояние";           
            
            // Фильтр тактич/предтактич
            this._tacticalPretacticalFilterTSDDB = new ToolStripDropDownButton();
            this._tacticalPretacticalFilterTSDDB.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this._tacticalPretacticalFilterTSDDB.Image = Resources.AllImages["flag_blue.png"];
            this._tacticalPretacticalFilterTSDDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tacticalPretacticalFilterTSDDB.Name = "_tacticalPretacticalFilterTSDDB";
            this._tacticalPretacticalFilterTSDDB.Size = new System.Drawing.Size(23, 22);
            // This placeholder text is replaced by the stage name as soon as the PlanningStage
            // setter runs.
            this._tacticalPretacticalFilterTSDDB.Text = "Текущий план";

            _dateStart = new ToolStripDateTimePicker();
            this._dateStart.DateTimePicker.Format = DateTimePickerFormat.Short;
            this._dateStart.DateTimePicker.Width = 100;
            // The initial value is fixed and parsed with the current culture; the PlanningStage
            // setter replaces it with tomorrow whenever it is before today's UTC date.
            this._dateStart.Value = DateTime.Parse("01.04.06");
            // Picking a date refilters at once, because the pretactical filter reads the picker's
            // value directly.
            this._dateStart.ValueChanged += delegate(object s, EventArgs e)
            {
                _flightsHandler.UpdateList();
            };

            // The literal toggle starts with the unchecked image, matching the default of
            // _showLiteral being false.
            this._literalCheckTSB = CreateImageTSB("Литерные", Resources.CBUnchecked, "_literalCheckTSB");

            // Добавить элементы в панель инструментов
            _specialListView.ToolStrip.Items.Add(this._newFlightTSB);
            // Only the new, delete, state, literal, stage and date items are placed on the
            // toolstrip; the save, load, upload and clear buttons are created but not added here.
            _specialListView.ToolStrip.Items.Add(this._deleteFlightsTSB);
            _specialListView.ToolStrip.Items.Add(new ToolStripSeparator());

            {
                // Сделаем фильтры состояний

                ContextMenuStrip cm = GuiUtils.GetNewContextMenuStrip(true);
                cm.ImageList = Resources.ImageList;
                cm.ShowCheckMargin = false;
                cm.ShowImageMargin = true;

                // Closing is cancelled when the close reason is an item click, so several state
                // items can be toggled in one opening. Any cancel already requested is kept.
                cm.Closing += delegate(object s, ToolStripDropDownClosingEventArgs e)
                {
                    e.Cancel = e.Cancel || (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked);
                };

                this._flightStateActiveFilterTSMI = new ToolStripMenuItem();
                this._flightStateActiveFilterTSMI.Name = "Active";
                this._flightStateActiveFilterTSMI.Text = "Активные";
                // Every state item starts checked, matching the initial all-true Tag of the state
                // filter.
                this._flightStateActiveFilterTSMI.Checked = true;
                this._flightStateActiveFilterTSMI.Image = Resources.AllImages["flag_green.png"];
                this._flightStateActiveFilterTSMI.CheckOnClick = true;
                // Each change of a check, including CheckOnClick toggles, runs ApplyStateFilter,
                // which rebuilds the filter flags from all three items.
                this._flightStateActiveFilterTSMI.CheckedChanged += ApplyStateFilter;
                cm.Items.Add(this._flightStateActiveFilterTSMI);

                this._flightStateAwaitingFilterTSMI = new ToolStripMenuItem();
                this._flightStateAwaitingFilterTSMI.Name = "Awaiting";
                this._flightStateAwaitingFilterTSMI.Text = "Ожидаемые";
                this._flightStateAwaitingFilterTSMI.Checked = true;
                this._flightStateAwaitingFilterTSMI.Image = Resources.AllImages["flag_yellow.png"];
                this._flightStateAwaitingFilterTSMI.CheckOnClick = true;
                this._flightStateAwaitingFilterTSMI.CheckedChanged += ApplyStateFilter;
                cm.Items.Add(this._flightStateAwaitingFilterTSMI);

                this._flightStateExecutedFilterTSMI = new ToolStripMenuItem();
                this._flightStateExecutedFilterTSMI.Name = "Executed";
                this._flightStateExecutedFilterTSMI.Text = "Выполненные";
                this._flightStateExecutedFilterTSMI.Checked = true;
                this._flightStateExecutedFilterTSMI.Image = Resources.AllImages["flag_gray.png"];
                this._flightStateExecutedFilterTSMI.CheckOnClick = true;
                this._flightStateExecutedFilterTSMI.CheckedChanged += ApplyStateFilter;
                cm.Items.Add(this._flightStateExecutedFilterTSMI);

                _flightStateFilterTSDDB.DropDown = cm;
                // The check margin is set after the items are added and is turned off when
                // RunSettings.Linux is set.
                cm.ShowCheckMargin = !RunSettings.Linux;
            }

            _specialListView.ToolStrip.Items.Add(this._flightStateFilterTSDDB);
            _specialListView.ToolStrip.Items.Add(new ToolStripSeparator());

            _specialListView.ToolStrip.Items.Add(this._literalCheckTSB);

            {
                // Стэйджи планов

                ContextMenuStrip cm = GuiUtils.GetNewContextMenuStrip(true);
                cm.ImageList = Resources.ImageList;
                cm.ShowCheckMargin = false;
                cm.ShowImageMargin = true;
                
                this._tacticalTSMI = new ToolStripMenuItem();
                this._tacticalTSMI.Name = "Tactical";
                this._tacticalTSMI.Text = "Тактический план";
                // Only the tactical item starts checked, matching the stage chosen in the
                // constructor; the PlanningStage setter keeps these checks in sync afterwards.
                this._tacticalTSMI.Checked = true;
                this._tacticalTSMI.Image = Resources.AllImages["flag_green.png"];
                // The stage items have no CheckOnClick; Click runs ApplyTacticalPretacticalFilter,
                // whose PlanningStage setter sets the checks so only one stays checked.
                this._tacticalTSMI.Click += ApplyTacticalPretacticalFilter;
                cm.Items.Add(this._tacticalTSMI);

                this._pretacticalTSMI = new ToolStripMenuItem();
                this._pretacticalTSMI.Name = "Pretactical";
                this._pretacticalTSMI.Text = "Предтактический план";
                this._pretacticalTSMI.Checked = false;
                this._pretacticalTSMI.Image = Resources.AllImages["flag_yellow.png"];
                this._pretacticalTSMI.Click += ApplyTacticalPretacticalFilter;
                cm.Items.Add(this._pretacticalTSMI);

                this._allPlansTSMI = new ToolStripMenuItem();
                this._allPlansTSMI.Name = "AllPlans";
                this._allPlansTSMI.Text = "Все";
                this._allPlansTSMI.Checked = false;
                this._allPlansTSMI.Image = Resources.AllImages["flag_gray.png"];
                this._allPlansTSMI.Click += ApplyTacticalPretacticalFilter;
                cm.Items.Add(this._allPlansTSMI);

                this._tacticalPretacticalFilterTSDDB.DropDown = cm;
            }

            _specialListView.ToolStrip.Items.Add(this._tacticalPretacticalFilterTSDDB);
            // The date picker is added last, next to the stage button; the setter decides whether
            // it is visible.
            _specialListView.ToolStrip.Items.Add(this._dateStart);
        }

        /// <summary>
        /// Добавить обработчики событий для элементов ToolStrip 
        /// </summary>
        protected override void InitializeToolStripEvents()
        {
            this._newFlightTSB.Click += delegate(object s, EventArgs e)
            {
                // The new-flight button raises the base request event, which
                // PostARMCreatedInitialize turns into opening the properties window with a blank
                // Flight.
                RaiseCreateNewFlightRequestEvent();
            };

            this._saveFlightsTSB.Click += this.SaveFlightsTSBClick;
            this._clearFlightsTSB.Click += this.ClearFlightsTSBClick;

            // The delete button uses the base class handler DeleteFlightTSBClick.
            this._deleteFlightsTSB.Click += DeleteFlightTSBClick;
            this._loadFlightsTSSB.ButtonClick += OnLoadFlightsTSSBButtonClick;
            // The literal button has no check state of its own; ApplyLiteralFilter flips
            // ShowLiteral and refilters.
            this._literalCheckTSB.Click += ApplyLiteralFilter;
        }

        /// <summary>
        /// Обновить элемент представления
        /// </summary>
        /// <param name="listViewItem"></param>
        /// <param name="item"></param>
        protected override void UpdateListViewItem(ListViewItem listViewItem, object item)
        {
            // The item is cast with as, so the method expects the handler to call it only for
            // Flight items, as registered in InitializeView.
            var flight = item as Flight;

            // Without this, Windows Forms draws every subitem with the item's own colours and the
            // per-cell settings below are ignored.
            listViewItem.UseItemStyleForSubItems = false;

            // Literal flights get red text on every cell, because the loop below copies the item's
            // ForeColor to each subitem.
            listViewItem.ForeColor = flight.IsLiteral ? Color.Red : Color.Black;

            // Background priority is alarmed, then warning, then executed, then white. An alarmed
            // flight that is also executed gets the alarm tint.
            Color backColor = Color.White;

            if (flight.ReportState == FlightReportingState.Alarmed)
            {
                backColor = Color.FromArgb(200, 255, 200, 200);
            }
            else if (flight.ReportState == FlightReportingState.Warning)
            {
                backColor = Color.FromArgb(200, 255, 200, 128);
            }
            else if (flight.ExecuteState == FlightExecuteState.Executed)
            {
                backColor = Color.LightGray;
            }

            foreach (ListViewItem.ListViewSubItem svi in listViewItem.SubItems)
            {
                svi.BackColor = backColor;
                svi.ForeColor = listViewItem.ForeColor;
            }

            // The status icon name goes into the image column's Tag. No route gives delete.png.
            // Otherwise the report state picks a flag, green only for an Ok flight that has
            // departed. Any state not listed leaves no image.
            string imageName = "";
            if (flight.FlightPlan.Points.Count == 0)
            {
                imageName = "delete.png";
            }
            else
            {
                switch (flight.ReportState)
                {
                    case FlightReportingState.Ok:
                        imageName = flight.ExecuteState == FlightExecuteState.Departured ? "flag_green.png" : "flag_gray.png";
                        break;

                    case FlightReportingState.Warning:
                        imageName = "flag_orange.png";
                        break;

                    case FlightReportingState.Alarmed:
                        imageName = "flag_red.png";
                        break;
                }
            }

            // Each subitem is written only if a column with that key exists, so removing a column
            // from InitializeView does not break this method.
            if (listViewItem.SubItems.ContainsKey("FlightViewerImage"))
            {
                listViewItem.SubItems["FlightViewerImage"].Tag = imageName;
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerAttachment"))
            {
                // The attachment icon appears when any source of the flight is a file or a note.
                listViewItem.SubItems["FlightViewerAttachment"].Tag =
                    flight.Sources.Find(delegate(IFlightSource s)
                    {
                        return s is FlightSourceFile || s is FlightSourceNote;
                    }) != null
                        ? "attach.png"
                        : "";
            }

            if (listViewItem.SubItems.ContainsKey("FlightVisibleOnChart"))
            {
                // The chart checkbox shows whether FlightManager currently has the flight
                // selected.
                listViewItem.SubItems["FlightVisibleOnChart"].Tag =
                        (FlightManager.IsFlightSelected(flight)
                        ?
                        "CheckBoxChecked.png"
                        :
                        "CheckBoxUnchecked.png");
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerFlightNumber"))
            {
                listViewItem.SubItems["FlightViewerFlightNumber"].Text = flight.Number.RP();
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerArrivial"))
            {
                listViewItem.SubItems["FlightViewerArrivial"].Text = flight.ArrivialAirport.RP();
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerCraftType"))
            {
                listViewItem.SubItems["FlightViewerCraftType"].Text =
                    (flight.AircraftType == null ? "" : flight.AircraftType.Code.RP());
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerDeparture"))
            {
                listViewItem.SubItems["FlightViewerDeparture"].Text = flight.DepartureAirport.RP();
            }

            // Entry and exit times come from the first and last plan points as HHmm. With no route
            // both cells are empty, which avoids reading First or Last on an empty plan.
            if (listViewItem.SubItems.ContainsKey("FlightViewerTimeIn"))
            {
                listViewItem.SubItems["FlightViewerTimeIn"].Text =
                    flight.FlightPlan.Points.Count == 0 ? "" : flight.FlightPlan.First.Time.ToString("HHmm");
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerTimeOut"))
            {
                listViewItem.SubItems["FlightViewerTimeOut"].Text =
                    flight.FlightPlan.Points.Count == 0 ? "" : flight.FlightPlan.Last.Time.ToString("HHmm");
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerETD_ATD"))
            {
                listViewItem.SubItems["FlightViewerETD_ATD"].Text = flight.DepartureTime.ToString("HHmm");
            }

            // Flight time is arrival minus departure, formatted as hours and minutes of the
            // TimeSpan, so days beyond 24 hours are not shown.
            if (listViewItem.SubItems.ContainsKey("FlightViewerFlyTime"))
            {
                listViewItem.SubItems["FlightViewerFlyTime"].Text = (flight.ArrivialTime - flight.DepartureTime).ToString("hhmm");
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerPointIn"))
            {
                listViewItem.SubItems["FlightViewerPointIn"].Text = flight.PointIn.RP();
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerPointOut"))
            {
                listViewItem.SubItems["FlightViewerPointOut"].Text = flight.PointOut.RP();
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerFlightPermission"))
            {
                // An empty or null permission is shown as a dash, not as an empty cell.
                listViewItem.SubItems["FlightViewerFlightPermission"].Text =
                    String.IsNullOrEmpty(flight.Permission) ? "-" : flight.Permission.RP();
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerFlightReg"))
            {
                listViewItem.SubItems["FlightViewerFlightReg"].Text = flight.RegNumber.RP();
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerFlightState"))
            {
                listViewItem.SubItems["FlightViewerFlightState"].Text = flight.TelegramState.GetEnumDescription().RP();
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerRemark"))
            {
                listViewItem.SubItems["FlightViewerRemark"].Text = flight.Remark.ReplaceNewLinesAndTabs().RPNLT();
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerFlightType"))
            {
                // The flight type is an enum cast to a char, so its underlying value is shown as a
                // single character.
                listViewItem.SubItems["FlightViewerFlightType"].Text = ((Char)flight.FlightType).ToString().RP();
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerLiter"))
            {
                listViewItem.SubItems["FlightViewerLiter"].Text = flight.Liter.RP();
            }

            if (listViewItem.SubItems.ContainsKey("FlightViewerDate"))
            {
                listViewItem.SubItems["FlightViewerDate"].Text = flight.DepartureTime.ToString("dd.MM");
            }
            
            if (listViewItem.SubItems.ContainsKey("FlightViewerWarning"))
            {
                // The warning is empty for a flight with a route and an Ok report state; only a
                // missing route or a non-Ok report state produce text.
                string warningText = string.Empty;
                if (flight.FlightPlan.Points.Count == 0)
                {
                    warningText = "Нет маршрута!";
                }
                else if (flight.ReportState != FlightReportingState.Ok)
                {
                    FlightPoint nextReportingPoint = flight.FlightPlan.GetNextReportingPoint();
                    if (nextReportingPoint != null)
                    {
                        // For a land or work point with no actual time recorded (TimeActual still
                        // DateTime.MinValue) the planned Time is compared; otherwise the point's
                        // OffTime is used.
                        DateTime pointTime = nextReportingPoint.IsLandOrWorkPoint && nextReportingPoint.TimeActual == DateTime.MinValue
                            ? nextReportingPoint.Time
                            : nextReportingPoint.OffTime;

                        // If that time is earlier than the flight's ReportTime, the warning names
                        // the overdue report point; otherwise it asks for contact. With no next
                        // reporting point the warning stays empty.
                        if (pointTime < flight.ReportTime) warningText = "Доклад " + nextReportingPoint.Point;
                        else warningText = "Выход на связь";
                    }
                }

                listViewItem.SubItems["FlightViewerWarning"].Text = warningText.RPNLT();
            }

            // The flight is kept in the row's Tag so handlers can get the Flight back from a
            // clicked row.
            listViewItem.Tag = flight;
        }

        /// <summary>
        /// Обработчик события, инициируемого при активации/деактивации фильтра состояний
        /// </summary>
        protected void ApplyStateFilter(Object sender, EventArgs e)
        {
            // All three items are read together so the filter always gets a full set of flags,
            // whichever item caused the event.
            var aas = new[] {
                this._flightStateActiveFilterTSMI, 
                this._flightStateAwaitingFilterTSMI,
                this._flightStateExecutedFilterTSMI};

            foreach (ToolStripMenuItem i in aas)
            {
                // Unchecked items are greyed so the active states can be seen even where the check
                // margin is hidden.
                i.ForeColor = i.Checked ? Color.Black : SystemColors.GrayText;
            }

            Tuple<bool, bool, bool> checkedFlags =
                new Tuple<bool, bool, bool>(this._flightStateActiveFilterTSMI.Checked,
                this._flightStateAwaitingFilterTSMI.Checked, this._flightStateExecutedFilterTSMI.Checked);

            // A new tuple replaces the Tag and is read by the state filter on the UpdateList that
            // follows.
            _flightStateFilter.Tag = checkedFlags;
            _flightsHandler.UpdateList();
        }

        /// <summary>
        /// Обработчик события, инициируемого при активации/деактивации фильтра текущего/предытдущего плана
        /// </summary>
        private void ApplyTacticalPretacticalFilter(Object sender, EventArgs e)
        {
            // The sender is compared by reference: the tactical and pretactical items pick their
            // stages, and any other sender, including the all-plans item, selects None.
            if (sender == this._tacticalTSMI)
            {
                PlanningStage = PlanningStage.Tactical;
            }
            else if (sender == this._pretacticalTSMI)
            {
                PlanningStage = PlanningStage.Pretactical;
            }
            else
            {
                PlanningStage = PlanningStage.None;
            }

            // The setter only updates controls and the header; this call makes the
            // tactical/pretactical filter run again with the new stage.
            _flightsHandler.UpdateList();
        }

        private void ApplyLiteralFilter(Object sender, EventArgs e)
        {
            // If the literal button does not exist yet the setter drops the value, so this toggle
            // does nothing then.
            this.ShowLiteral = !this.ShowLiteral;

            _flightsHandler.UpdateList();
        }

        /// <summary>
        /// Обработчик события, инициируемого при нажатии на кнопку для загрузки полетов
        /// </summary>
        protected void OnLoadFlightsTSSBButtonClick(object sender, EventArgs e)
        {
            // Clicking the main part of the split button opens the same drop-down as its arrow, so
            // a source must always be chosen.
            this._loadFlightsTSSB.ShowDropDown();
        }

        /// <summary>
        /// Обработчик события, инициируемого при нажатии кнопки для очистки списка полетов
        /// </summary>
        protected void ClearFlightsTSBClick(object sender, System.EventArgs e)
        {
            string caption = "Очистить список планов?";

            // Any answer except Yes, including closing the dialog, leaves the lists untouched.
            if (MessageBoxWindow.Show(caption, string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // The flight list, the session log's flights and the selection are all cleared so none
            // of them keeps a flight the others have dropped.
            FlightManager.Flights.Clear();
            SessionLogData.LogData.Flights.Clear();
            FlightManager.SelectedFlights.Clear();
        }

        /// <summary>
        /// Удалить перелеты из общего списка. При этом перелеты удаляются из списка и менеждеров
        /// </summary>
        protected override void RemoveFlights(List<Flight> flightsToRemove)
        {
            // Removals are grouped between BeginUpdate and EndUpdate on the shared list, so the
            // change events fire as one batch and not once per flight.
            FlightManager.Flights.BeginUpdate();

            foreach (var flight in flightsToRemove)
            {
                FlightManager.Flights.Remove(flight);
                SessionLogData.LogData.Flights.Remove(flight);
                // Each flight is detached after it leaves both lists and before it is removed from
                // the selection.
                flight.Detach();
                FlightManager.SelectedFlights.Remove(flight);
            }

            FlightManager.Flights.EndUpdate();
        }

        /// <summary>
        /// Обновить заголовок в окошке
        /// </summary>
        protected override void UpdateHeaderText()
        {
            // Shows shown rows over all items in the handler, so the gap is the number hidden by
            // the filters. Example: 12 visible of 40 gives "Список ВС - 12 / 40".
            Header = String.Format("{0} - {1} / {2}", "Список ВС", _flightsListView.Items.Count, _flightsHandler.Items.Count);
        }

        /// <summary>
        /// загрузить список полетов из файла
        /// </summary>
        protected void LoadFlightsFromFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // The dialog's starting folder and file name are set, and the file name is then
            // extended to the local data folder path.
            ofd.InitialDirectory = Path.GetFullPath(Utils.Settings.PathToLocalData);
            ofd.FileName = "Flights.dat";

            // Распространить путь до файла на папку с настройками
            ofd.FileName = Utils.ExtendPathToLocalData(ofd.FileName);

            // Loading runs on a BackgroundWorker thread so the UI thread is not blocked; the
            // result reaches the view through FlightManager.Flights change events.
            BackgroundWorker flightLoaderWorker = new BackgroundWorker();
            flightLoaderWorker.DoWork += delegate(object s, DoWorkEventArgs dwa)
            {
                FlightManager.LoadFlights(ofd.FileName);
            };
            flightLoaderWorker.RunWorkerAsync();
        }

        protected void SaveFlightsTSBClick(object sender, EventArgs e)
        {
            // With no flights nothing is written, so files from an earlier save stay in place.
            if (FlightManager.Flights.Count > 0)
            {
                List<EventedList<Flight>> ll = new List<EventedList<Flight>>();
                List<Flight> flsTmp = new List<Flight>(FlightManager.Flights);
                int maxNum = 500;
                // The list is cut into chunks of 500 taken from the front. Example: 1200 flights
                // give chunks of 500, 500 and 200; exactly 500 skip the loop and give one chunk.
                while (flsTmp.Count > maxNum)
                {
                    ll.Add(new EventedList<Flight>(flsTmp.GetRange(0, maxNum)));
                    flsTmp.RemoveRange(0, maxNum);
                }
                ll.Add(new EventedList<Flight>(flsTmp));
                flsTmp.Clear();

                // The first chunk goes to Flights.dat and later ones to Flights-1.dat,
                // Flights-2.dat and so on, all under the local data folder. A smaller save does
                // not remove files with higher numbers left from a larger one.
                for (int i = 0; i < ll.Count; i++)
                {
                    string fileName = i == 0 ? "Flights.dat" : "Flights-" + i + ".dat";
                    fileName = Utils.ExtendPathToLocalData(fileName);
                    // Each chunk is written as its own EventedList in binary form, one file per
                    // chunk, on the calling thread.
                    BaseCommonLibrary.StaticSerializer.SerializeToBinary(fileName, ll[i]);
                }
            }
        }
    }
}

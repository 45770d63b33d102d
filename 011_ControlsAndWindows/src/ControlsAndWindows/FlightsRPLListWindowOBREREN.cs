/*
 * Shows the regular flights held in FlightManager.RPLFlights as a list window. Each row is filled
 * by UpdateListViewItem, and the image columns get their icons from image keys stored in sub-item
 * Tags. InitializeView builds the columns and the ListViewHandler. InitializeEvents binds that
 * handler to the collection and pauses the binding while the manager processes large amounts of
 * data. The calculate button turns the selected regular flights into flights for one picked date
 * and, after confirmation, adds them to FlightManager.Flights. Removal, clearing, saving and
 * loading all work on RPLFlights; removal and clearing also touch the session log list and the
 * selected-flight set.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;
using ZENDALOR;

namespace ControlsAndWindows
{
    /// <summary>
    /// Specialises the shared flight list window for regular flights: it supplies its own columns,
    /// row filling, toolstrip buttons and the removal logic that the base window calls through its
    /// overrides.
    /// </summary>
    public class FlightsRPLListWindowOBREREN : FlightsListWindow
    {
        public FlightsRPLListWindowOBREREN()
        {
            // In the designer only the bare control is built, so the image key and header are set
            // only at run time.
            if (DesignMode) return;

            ImageKey = "table_multiple.png";
            Header = "Регулярные полеты";
        }

        #region Контролы для панели инструментов

        /// <summary>
        /// Toolstrip controls are created in InitializeToolStripElements and wired in
        /// InitializeToolStripEvents, so that creation must come before the wiring.
        /// </summary>
        private ToolStripButton _newFlightTSB;
        private ToolStripButton _saveFlightsTSB;
        private ToolStripSplitButton _loadFlightsTSSB;
        private ToolStripButton _clearFlightsTSB;

        private ToolStripButton _deleteFlightsTSB;
        private ToolStripButton _refreshTSB;
        private ToolStripButton _calculateTSB;

        /// <summary>
        /// The single date used by the calculate button as both the start and the end of the
        /// calculation period.
        /// </summary>
        private ToolStripDateTimePicker _dateStart;

        #endregion


        public override void PostARMCreatedInitialize()
        {
            base.PostARMCreatedInitialize();
            
            // The context menu is looked up by name from the application, and the right-click
            // handler below depends on that lookup having returned a menu.
            _flightContextMenu = App.Current.GetElement<ContextMenu>("FlightContextMenu");

            _flightsListView.MouseClick += (s, e) =>
                                               {
                                                   // The menu appears only on a right click and only
                                                   // while its Tag is set, so a menu whose Tag is null
                                                   // stays hidden.
                                                   if (e.Button == MouseButtons.Right &&
                                                       !ReferenceEquals(null, _flightContextMenu.Tag))
                                                   {
                                                       _flightContextMenu.Show(_flightsListView, e.Location);
                                                   }
                                               };

            // A new flight is opened in the window named "FlightPropertiesWindow" with a fresh
            // RPLFlight; if no such window is registered, nothing happens.
            CreateNewFlightRequest += (s, e) =>
                                          {
                                              var w = App.Current.GetElement<FlightPropertiesWindow>("FlightPropertiesWindow");
                                              if (!ReferenceEquals(null, w))
                                              {
                                                  w.Flight = new RPLFlight();
                                                  w.Activate();
                                              }
                                          };

            // Selecting a flight uses a differently named properties window than creating one, and
            // brings it to the front.
            SelectFlightRequest += (s, e) =>
                                       {
                                           var w =
                                               App.Current.GetElement<FlightPropertiesWindow>(
                                                   "RplFlightPropertiesWindow");
                                           if (!ReferenceEquals(null, w))
                                           {
                                               // The sender is taken as the selected flight; a
                                               // sender that is not an RPLFlight leaves the window
                                               // with a null Flight.
                                               w.Flight = s as RPLFlight;
                                               w.Activate();
                                               w.Form.BringToFront();
                                           }
                                       };
        }

        protected override void InitializeEvents()
        {
            base.InitializeEvents();

            IList flights = null;

            // The handler is bound directly to the live RPLFlights collection, so later changes to
            // that collection reach the list through OnFlightsAfterChanged.
            flights = FlightManager.RPLFlights;

            FlightManager.RPLFlights.AfterChanged += OnFlightsAfterChanged;
            _flightsHandler.UpdateWorkerCompleted += OnFlightsHandlerUpdateWorkerCompleted;
            _flightsHandler.SetItems(flights, null);

            // During bulk processing the list stops following the collection: updates are
            // suspended and both handlers are detached, so rows are not rebuilt for every single
            // change.
            Manager.StartProcessingLargeAmountsOfData += (s1, e1) =>
                                                             {
                                                                 _flightsHandler.BeginUpdate();
                                                                 FlightManager.RPLFlights.AfterChanged -=
                                                                     OnFlightsAfterChanged;
                                                                 _flightsHandler.UpdateWorkerCompleted -=
                                                                     OnFlightsHandlerUpdateWorkerCompleted;
                                                             };

            // Reattaches the handlers before EndUpdate, so the list resumes tracking changes once
            // the update ends. Start and end must come in pairs; an end without a start would
            // attach each handler a second time.
            Manager.EndOfProcessingLargeAmountsOfData += (s1, e1) =>
                                                             {
                                                                 FlightManager.RPLFlights.AfterChanged +=
                                                                     OnFlightsAfterChanged;
                                                                 _flightsHandler.UpdateWorkerCompleted +=
                                                                     OnFlightsHandlerUpdateWorkerCompleted;
                                                                 _flightsHandler.EndUpdate();
                                                             };
        }

        protected override void InitializeView()
        {
            // The handler is created here, before InitializeEvents binds it to the flights, and
            // SupportIconsInColumns lets the image columns draw the image keys that
            // UpdateListViewItem puts into sub-item Tags.
            _flightsHandler = new ListViewHandler("RPLFlights", true) {SupportIconsInColumns = true};
            _flightsHandler.Columns = new List<ColumnHeaderInfo>();
            // Every flight returns the same group name, so all rows sit in one group.
            _flightsHandler.GetItemGroupMethod = f => "Полеты";

            // Both RPLFlight and plain Flight rows are routed to the same UpdateListViewItem,
            // which fills the regular-flight columns only when the item is an RPLFlight.
            _flightsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof (RPLFlight),
                                                                                              UpdateListViewItem));
            _flightsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof (Flight),
                                                                                              UpdateListViewItem));

            // Создаем и добавляем в контролл обработчика информацию и основные параметры столбцов
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {
                                                Name = "FlightViewerImage",
                                                Text = "",
                                                DisplayIndex = 0,
                                                Width = 25,
                                                FixedWidth = true,
                                                IsImageColumn = true
                                            });
            // The three fixed 25-pixel image columns come first, at display indexes 0 to 2; their
            // sub-items carry an image key in Tag rather than text.
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {
                                                Name = "FlightViewerAttachment",
                                                Text = "",
                                                DisplayIndex = 1,
                                                Width = 25,
                                                FixedWidth = true,
                                                IsImageColumn = true
                                            });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {
                                                Name = "FlightVisibleOnChart",
                                                Text = "",
                                                DisplayIndex = 2,
                                                Width = 25,
                                                FixedWidth = true,
                                                IsImageColumn = true
                                            });
            // Text columns follow from display index 3 upward; each Name is the sub-item key that
            // UpdateListViewItem checks with ContainsKey before writing.
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {Name = "FlightViewerFlightNumber", Text = "Рейс", DisplayIndex = 3, Width = 60});
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {Name = "FlightViewerDate", Text = "Дата нач", DisplayIndex = 4, Width = 62});
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {Name = "FlightViewerDateEnd", Text = "Дата окон", DisplayIndex = 5, Width = 65});
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {Name = "FlightViewerDays", Text = "Дни", DisplayIndex = 6, Width = 60});
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {Name = "FlightViewerCraftType", Text = "ВС", DisplayIndex = 7, Width = 60});
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {
                                                Name = "FlightViewerDeparture",
                                                Text = "А/м выл",
                                                DisplayIndex = 8,
                                                Width = 72
                                            });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {Name = "FlightViewerETD_ATD", Text = "ETD/ATD", DisplayIndex = 9, Width = 70});
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {
                                                Name = "FlightViewerArrivial",
                                                Text = "А/м пос",
                                                DisplayIndex = 10,
                                                Width = 72
                                            });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {
                                                Name = "FlightViewerFlyTime",
                                                Text = "Вполете",
                                                DisplayIndex = 11,
                                                Width = 70
                                            });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {Name = "FlightViewerPointIn", Text = "Тчк. вх.", DisplayIndex = 12, Width = 72});
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {Name = "FlightViewerTimeIn", Text = "ETO/ATO", DisplayIndex = 13, Width = 70});
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {
                                                Name = "FlightViewerPointOut",
                                                Text = "Тчк.вых.",
                                                DisplayIndex = 14,
                                                Width = 72
                                            });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {Name = "FlightViewerTimeOut", Text = "ETO/ATO", DisplayIndex = 15, Width = 70});
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {
                                                Name = "FlightViewerWarning",
                                                Text = "Предупреждение",
                                                DisplayIndex = 16,
                                                Width = 100
                                            });
            _flightsHandler.Columns.Add(new ColumnHeaderInfo
                                            {Name = "FlightViewerRemark", Text = "РМК", DisplayIndex = 17, Width = 170});

            // With AutoUpdateOnItemChanges on, the handler refreshes rows itself when items
            // change, so no manual redraw is called here.
            _flightsHandler.AutoUpdateOnItemChanges = true;

            _flightsHandler.SpecialListView = _specialListView;
            // _flightsListView is the list inside _specialListView; the mouse handler and the
            // selection, count and header code all use this reference.
            _flightsListView = _specialListView.ListView;
            _flightsListView.MultiSelect = true;
        }

        protected override void InitializeToolStripElements()
        {
            _newFlightTSB = CreateImageTSB("Ввод плана", Resources.AllImages["add.png"], "_newFlightTSB");

            _refreshTSB = CreateImageTSB("Обновить", Resources.AllImages["arrow_refresh.png"], "_refreshTSB");
            _clearFlightsTSB = CreateImageTSB("Очистить", Resources.AllImages["note_delete.png"], "_clearFlightsTSB");
            _deleteFlightsTSB = CreateImageTSB("Удалить", Resources.AllImages["cross.png"], "_deleteTSB");
            _saveFlightsTSB = CreateImageTSB("Сохранить", Resources.AllImages["disk.png"], "_saveFlightsTSB");
            _loadFlightsTSSB = CreateImageTSSB("Загрузить", Resources.AllImages["folder.png"], "_loadFlightsTSB");
            _calculateTSB = CreateImageTSB("Рассчитать", Resources.AllImages["note_go.png"], "_calculateTSB");

            _loadFlightsTSSB.DropDownItems.Add(new ToolStripMenuItem("Из файла",
                                                                     Resources.AllImages["folder_page.png"],
                                                                     (s, e) => LoadFlightsFromFile()));
            _loadFlightsTSSB.DropDownItems.Add(new ToolStripMenuItem("Из базы данных", Resources.AllImages["database.png"],
                                                                     (s, e) => LoadFlightsFromDatabase()));


            _dateStart = new ToolStripDateTimePicker();
            _dateStart.DateTimePicker.MinimumSize = new Size(100, 0);
            _dateStart.DateTimePicker.Format = DateTimePickerFormat.Short;
            _dateStart.DateTimePicker.Width = 100;
            // The default calculation date is the day after the current UTC date; for example, at
            // 23:30 UTC the picker shows the next calendar day, 30 minutes away.
            _dateStart.Value = Manager.CurrentUTCTime.Date.AddDays(1);


            // Only these items are placed on the toolstrip, in this order: new, delete, a
            // separator, calculate, then the date picker.
            _specialListView.ToolStrip.Items.Add(_newFlightTSB);
            _specialListView.ToolStrip.Items.Add(_deleteFlightsTSB);
            _specialListView.ToolStrip.Items.Add(new ToolStripSeparator());
            _specialListView.ToolStrip.Items.Add(_calculateTSB);
            _specialListView.ToolStrip.Items.Add(_dateStart);
        }

        protected override void InitializeToolStripEvents()
        {
            _newFlightTSB.Click += (s, e) => RaiseCreateNewFlightRequestEvent();
            // Refresh asks the handler to rebuild the list, passing null as its argument.
            _refreshTSB.Click += (s, e) => _flightsHandler.UpdateList(null);
            _deleteFlightsTSB.Click += DeleteFlightTSBClick;
            _clearFlightsTSB.Click += ClearFlightsTSBClick;
            _saveFlightsTSB.Click += SaveFlightsTSBClick;
            // Clicking the main part of the split button opens its drop-down, so the user picks
            // the file or database source from there.
            _loadFlightsTSSB.ButtonClick += OnLoadFlightsTSSBButtonClick;
            _calculateTSB.Click += CalculateTSBClick;
        }

        /// <summary>
        /// Fills one row from a flight: first the colours, then the image keys, the shared flight
        /// fields, the regular-flight fields when the item is an RPLFlight, and finally the Tag.
        /// Every write is guarded by ContainsKey, so a column that is absent is simply skipped.
        /// </summary>
        protected override void UpdateListViewItem(ListViewItem listViewItem, object item)
        {
            var flight = item as Flight;

            // Literal flights are drawn in red text and all others in black, on a white
            // background. The colours are copied onto every sub-item so each cell shows the same
            // style.
            listViewItem.UseItemStyleForSubItems = true;

            Color bkColor = Color.White;
            listViewItem.ForeColor = flight.IsLiteral ? Color.Red : Color.Black;

            foreach (ListViewItem.ListViewSubItem si in listViewItem.SubItems)
            {
                si.BackColor = bkColor;
                si.ForeColor = listViewItem.ForeColor;
            }

            // The attachment icon appears only when at least one source of the flight is a file or
            // a note; otherwise the Tag is an empty key and no icon is drawn.
            if (listViewItem.SubItems.ContainsKey("FlightViewerAttachment"))
                listViewItem.SubItems["FlightViewerAttachment"].Tag =
                    flight.Sources.Find(s => s is FlightSourceFile || s is FlightSourceNote) == null ? "" : "attach.png";
            // The chart column shows a checked box when FlightManager reports the flight as
            // selected, so it follows the shared selection set.
            if (listViewItem.SubItems.ContainsKey("FlightVisibleOnChart"))
                listViewItem.SubItems["FlightVisibleOnChart"].Tag = FlightManager.IsFlightSelected(flight)
                                                                        ? "CheckBoxChecked.png"
                                                                        : "CheckBoxUnchecked.png";

            if (listViewItem.SubItems.ContainsKey("FlightViewerFlightNumber"))
                listViewItem.SubItems["FlightViewerFlightNumber"].Text = flight.Number;
            if (listViewItem.SubItems.ContainsKey("FlightViewerArrivial"))
                listViewItem.SubItems["FlightViewerArrivial"].Text = flight.ArrivialAirport;
            if (listViewItem.SubItems.ContainsKey("FlightViewerCraftType"))
                listViewItem.SubItems["FlightViewerCraftType"].Text = ReferenceEquals(null, flight.AircraftType)
                                                                          ? string.Empty
                                                                          : flight.AircraftType.Code;
            if (listViewItem.SubItems.ContainsKey("FlightViewerDeparture"))
                listViewItem.SubItems["FlightViewerDeparture"].Text = flight.DepartureAirport;
            // Entry and exit times come from the first and last flight-plan points in 24-hour HHmm
            // form, e.g. 14:05 gives "1405". An empty plan leaves both cells blank.
            if (listViewItem.SubItems.ContainsKey("FlightViewerTimeIn"))
                listViewItem.SubItems["FlightViewerTimeIn"].Text = flight.FlightPlan.Points.Count == 0
                                                                       ? string.Empty
                                                                       : flight.FlightPlan.First.Time.ToString("HHmm");
            if (listViewItem.SubItems.ContainsKey("FlightViewerTimeOut"))
                listViewItem.SubItems["FlightViewerTimeOut"].Text = flight.FlightPlan.Points.Count == 0
                                                                        ? string.Empty
                                                                        : flight.FlightPlan.Last.Time.ToString("HHmm");
            if (listViewItem.SubItems.ContainsKey("FlightViewerETD_ATD"))
                listViewItem.SubItems["FlightViewerETD_ATD"].Text = flight.DepartureTime.ToString("HHmm");
            // Flight time is arrival minus departure in TimeSpan hhmm form: 10:15 to 12:45 gives
            // "0230". Only the hours and minutes parts are shown, so whole days beyond 24 hours do
            // not appear.
            if (listViewItem.SubItems.ContainsKey("FlightViewerFlyTime"))
                listViewItem.SubItems["FlightViewerFlyTime"].Text =
                    (flight.ArrivialTime - flight.DepartureTime).ToString("hhmm");
            if (listViewItem.SubItems.ContainsKey("FlightViewerPointIn"))
                listViewItem.SubItems["FlightViewerPointIn"].Text = flight.PointIn;
            if (listViewItem.SubItems.ContainsKey("FlightViewerPointOut"))
                listViewItem.SubItems["FlightViewerPointOut"].Text = flight.PointOut;

            
                var plan = item as RPLFlight;

                // Begin date, end date and week days exist only on RPLFlight, so plain Flight rows
                // keep these cells as they were. Dates use ddMMyy: two-digit day, month and year.
                if (!ReferenceEquals(null, plan))
                {
                    if (listViewItem.SubItems.ContainsKey("FlightViewerDate"))
                        listViewItem.SubItems["FlightViewerDate"].Text = plan.BeginDate.ToString("ddMMyy");
                    if (listViewItem.SubItems.ContainsKey("FlightViewerDateEnd"))
                        listViewItem.SubItems["FlightViewerDateEnd"].Text = plan.EndDate.ToString("ddMMyy");
                    if (listViewItem.SubItems.ContainsKey("FlightViewerDays"))
                        listViewItem.SubItems["FlightViewerDays"].Text = plan.WeekDays;
                    // The source cell is written only when the IsGC setting is on and the row has
                    // a "FlightViewerRPLSource" sub-item.
                    if (RunSettings.Settings.IsGC)
                        if (listViewItem.SubItems.ContainsKey("FlightViewerRPLSource"))
                            listViewItem.SubItems["FlightViewerRPLSource"].Text = plan.RPLSource;
                }

                // The warning text is written only for a flight with no route points; in every
                // other case the cell keeps whatever text it already had.
                if (listViewItem.SubItems.ContainsKey("FlightViewerWarning"))
                    if (flight.FlightPlan.Points.Count == 0)
                        listViewItem.SubItems["FlightViewerWarning"].Text = "Нет маршрута!";
        
                // The Tag holds the flight itself, and the calculate code reads flights back from
                // the selected rows through this Tag.
                listViewItem.Tag = flight;
            
            
        }

        /// <summary>
        /// Turns the selected regular flights into ordinary flights for the picked date. Nothing
        /// happens when no rows are selected.
        /// </summary>
        private void CalculateTSBClick(object sender, EventArgs e)
        {
            if (_flightsListView.SelectedItems.Count > 0)
            {
                var flights = new List<RPLFlight>();

                // Each selected row's Tag is cast to RPLFlight, so a row holding a plain Flight
                // adds a null entry to the list.
                foreach (ListViewItem l in _flightsListView.SelectedItems)
                    flights.Add(l.Tag as RPLFlight);

                var res = new BlockingCollection<Flight>();
                // The same date is passed as start and end, so the result covers that one day. The
                // calculated flights are gathered in res and are counted once the call returns.
                FlightManager.CalcRPLsForDate(flights, res, _dateStart.Value, _dateStart.Value, null);

                // With no results, the user is told that there are no regular flights on that date
                // and nothing is added.
                if (res.Count == 0)
                {
                    MessageBoxWindow.Show("На " + _dateStart.Value.ToShortDateString() + " регулярных полетов нет",
                                          "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
                    return;
                }

                // The confirmation states the date and the result count. Only a Yes answer copies
                // the results into a list and adds them to FlightManager.Flights.
                if (
                    MessageBoxWindow.Show(
                        String.Format("На {0} рассчитано {1} планов. Добавить?", _dateStart.Value.ToShortDateString(),
                                      res.Count), "Подтверждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.Yes)
                    FlightManager.Flights.AddRange(new List<Flight>(res));
            }
        }

        /// <summary>
        /// After a Yes answer, empties the regular-flight list and the session log's regular-flight
        /// list, and also clears the whole selection, not just regular flights.
        /// </summary>
        protected void ClearFlightsTSBClick(object sender, EventArgs e)
        {
            string message = "Очистить список регулярных полетов?";

            if (MessageBoxWindow.Show(message, "", MessageBoxButtons.YesNo, MessageBoxIcon.None) != DialogResult.Yes)
                return;

            FlightManager.RPLFlights.Clear();
            SessionLogData.LogData.RplFlights.Clear();
            FlightManager.SelectedFlights.Clear();
        }

        /// <summary>
        /// Called by the base window to delete flights. Each flight is removed from RPLFlights and
        /// from the session log list, detached, and dropped from the selection. The loop runs
        /// between BeginUpdate and EndUpdate of RPLFlights.
        /// </summary>
        protected override void RemoveFlights(List<Flight> flightsToRemove)
        {
            FlightManager.RPLFlights.BeginUpdate();

            foreach (Flight flight in flightsToRemove)
            {
                // Each flight is cast to RPLFlight before removal, so a plain Flight is passed on
                // as null.
                FlightManager.RPLFlights.Remove(flight as RPLFlight);
                SessionLogData.LogData.RplFlights.Remove(flight as RPLFlight);
                flight.Detach();
                FlightManager.SelectedFlights.Remove(flight);
            }

            FlightManager.RPLFlights.EndUpdate();
        }

        /// <summary>
        /// The header shows visible rows over all items held by the handler; 12 shown of 40 gives
        /// "Регулярные полеты - 12 / 40".
        /// </summary>
        protected override void UpdateHeaderText()
        {
            Header = String.Format("{0} - {1} / {2}", "Регулярные полеты", _flightsListView.Items.Count,
                                   _flightsHandler.Items.Count);
        }

        #region Загрузка и сохранение планов, очистка

        /// <summary>
        /// Presets the dialog to "RplFlights.dat" under the local data folder, the same file that
        /// saving writes, then loads from the dialog's file name on a BackgroundWorker so the UI
        /// thread is not blocked.
        /// </summary>
        protected void LoadFlightsFromFile()
        {
            var ofd = new OpenFileDialog();

            ofd.InitialDirectory = Path.GetFullPath(Utils.Settings.PathToLocalData);
            ofd.FileName = "RplFlights.dat";
            ofd.FileName = ofd.FileName.ExtendPathToLocalData();


            // The worker has only a DoWork handler, so this method returns at once and nothing
            // here waits for the load to finish.
            var bw = new BackgroundWorker();
            bw.DoWork += (s, dwa) => FlightManager.LoadRplFlights(ofd.FileName);
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Writes RPLFlights in binary form to "RplFlights.dat" under the local data path. When the
        /// list is empty nothing is written and any earlier file stays as it was.
        /// </summary>
        protected void SaveFlightsTSBClick(object sender, EventArgs e)
        {
            if (FlightManager.RPLFlights.Count > 0)
                StaticSerializer.SerializeToBinary("RplFlights.dat".ExtendPathToLocalData(), FlightManager.RPLFlights);
        }

        /// <summary>
        /// The split button's main part has no action of its own; it only opens the drop-down with
        /// the "Из файла" and "Из базы данных" choices.
        /// </summary>
        protected void OnLoadFlightsTSSBButtonClick(object sender, EventArgs e)
        {
            _loadFlightsTSSB.ShowDropDown();
        }
        #endregion
    }
}

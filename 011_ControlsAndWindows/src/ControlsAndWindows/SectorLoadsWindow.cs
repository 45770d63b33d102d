/*
 * Shows a table of sector loads: one row per sector, three fixed columns (name, НПС, МДПС), and
 * one count column per time step across a day. Pressing refresh copies the picked date into
 * AirspaceLoadsManager.LoadsDate, rebuilds the columns from LoadsDate and LoadsStep, and starts a
 * BackgroundWorker that runs AirspaceLoadsManager.CalculateSectorLoads. The manager's
 * SectorLoadsUpdated and SectorLoadsUpdateFinished events are moved onto the UI thread. Each
 * update advances the progress bar and redraws the sender's row. When the run finishes, the rows
 * are re-sorted by peak load. The interval menu and date picker write straight into the manager's
 * shared LoadsStep and LoadsDate, but the columns only change on the next refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENDALOR;
using static BaseCommonLibrary.Utils;
using BaseCommonLibrary;
using Visualization.OpenGL;
using ControlsAndWindows.Common;

namespace ControlsAndWindows
{
    public class SectorLoadsWindow : ToolWindow
    {
        #region Оформление и инициализация

        private ToolStripButton _refreshTSB;
        private ToolStripSplitButton _intervalMenu;
        private ToolStripMenuItem _oneHourMI;
        private ToolStripMenuItem _twentyMinMI;
        private ListViewHandler _commandsHandler;
        private SpecialListView _specialListView;
        private ListView _loadsListView;
        private SplitContainer _splitContainer;
        private ToolStripDateTimePicker _dateStart;
        /// <summary>
        /// Number of SectorLoadsUpdated events handled since the last refresh; it drives the
        /// progress percentage and is reset in RefreshClick.
        /// </summary>
        private int _progress;
        /// <summary>
        /// UTC time at which the last refresh started, used to show elapsed seconds in the progress
        /// text.
        /// </summary>
        private DateTime _start;
        /// <summary>
        /// Sector last highlighted on the map chart, kept so it can be unselected when another row
        /// is picked.
        /// </summary>
        private Sector _selectedSector;

        private SectorLoadsDiagram _sectorLoadsDiagram;
        protected BackgroundWorker _calculateSectorLoadsWorker;

        private System.ComponentModel.IContainer components;

        public SectorLoadsWindow()
        {
            InitializeComponent();

            // In the designer only the InitializeComponent layout is built; all runtime controls
            // and subscriptions below are skipped.
            if (this.DesignMode) { return; }

            Size = new System.Drawing.Size(1900, 970);

            _refreshTSB = new ToolStripButton();
            _intervalMenu = new ToolStripSplitButton();
            _oneHourMI = new ToolStripMenuItem();
            _twentyMinMI = new ToolStripMenuItem();

            _refreshTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _refreshTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            _refreshTSB.Name = "_refreshTSB";
            _refreshTSB.Size = new System.Drawing.Size(23, 22);
            _refreshTSB.Text = "Пересчитать";
            _intervalMenu.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _intervalMenu.DropDownItems.AddRange(new ToolStripItem[] { _oneHourMI, _twentyMinMI });
            _intervalMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            _intervalMenu.Name = "_intervalMenu";
            _intervalMenu.Size = new System.Drawing.Size(32, 22);
            _intervalMenu.Text = "Интервал";
            _oneHourMI.Checked = true;
            _oneHourMI.CheckOnClick = true;
            _oneHourMI.CheckState = System.Windows.Forms.CheckState.Checked;
            _oneHourMI.Name = "_oneHourMI";
            _oneHourMI.Size = new System.Drawing.Size(152, 22);
            _oneHourMI.Text = "1 час";
            _twentyMinMI.CheckOnClick = true;
            _twentyMinMI.Name = "_twentyMinMI";
            _twentyMinMI.Size = new System.Drawing.Size(152, 22);
            _twentyMinMI.Text = "20 мин";

            _splitContainer = new SplitContainer();
            _splitContainer.Orientation = Orientation.Horizontal;
            Controls.Add(_splitContainer);
            _splitContainer.Dock = DockStyle.Fill;

            // Every row is placed in a single group, because GetItemGroupMethod returns the same
            // text for any item.
            _commandsHandler = new ListViewHandler("SectorLoads", true);
            _commandsHandler.GetItemGroupMethod =
                f => "Загрузка";
            // Rows whose item is a Sector are filled by UpdateListViewItem, which reads the
            // manager's computed loads.
            _commandsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(Sector),
                   new UpdateListViewItem(UpdateListViewItem)));
            _commandsHandler.Columns = new List<ColumnHeaderInfo>();

            // Only the three fixed columns exist at first; the per-interval Load columns are added
            // by UpdateColumns on refresh.
            _commandsHandler.Columns.Add(new ColumnHeaderInfo()
            {
                Name = "Sectors",
                Text = "",
                DisplayIndex = 0,
                Width = 200,
            });
            _commandsHandler.Columns.Add(new ColumnHeaderInfo()
            {
                Name = "Norm",
                Text = "НПС",
                DisplayIndex = 1,
                Width = 40
            });
            _commandsHandler.Columns.Add(new ColumnHeaderInfo()
            {
                Name = "MaxNorm",
                Text = "МДПС",
                DisplayIndex = 2,
                Width = 40
            });

            // Rows are not redrawn automatically; OnSectorLoadsUpdated and UpdateColumns refresh
            // them explicitly.
            _commandsHandler.AutoUpdateOnItemChanges = false;

            _specialListView = new SpecialListView();
            _splitContainer.Panel2.Controls.Add(_specialListView);
            _specialListView.Dock = DockStyle.Fill;
            _commandsHandler.SpecialListView = _specialListView;

            _loadsListView = _specialListView.ListView;
            _loadsListView.GridLines = true;

            // Sectors are ordered alphabetically by full name until the first calculation finishes
            // and re-sorts them by peak load.
            List<AirspaceVolume> sectors = Manager.Map[VolumeType.Sector];
            sectors.Sort((s1, s2) => AirspaceLoadsManager.GetFullSectorName((Sector)s1).CompareTo(
                AirspaceLoadsManager.GetFullSectorName((Sector)s2)));
            _commandsHandler.SetItems(sectors, null);

            // Only the second panel, holding the list, is visible.
            _splitContainer.Panel1Collapsed = true;

            _dateStart = new ToolStripDateTimePicker();
            _dateStart.DateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            _dateStart.DateTimePicker.Width = 80;
            // Default date, parsed with the current culture; the Load handler replaces it with the
            // first flight's date when any flights exist.
            _dateStart.Value = DateTime.Parse("01.04.06");

            _refreshTSB.Image = Resources.AllImages["arrow_refresh.png"];
            _intervalMenu.Image = Resources.AllImages["cog.png"];

            // The menu items carry their step as a TimeSpan in Tag, which IntervalCheckedChanged
            // copies into LoadsStep.
            _oneHourMI.Tag = TimeSpan.FromMinutes(60);
            _twentyMinMI.Tag = TimeSpan.FromMinutes(20);

            _specialListView.ToolStrip.Items.Add(_refreshTSB);
            _specialListView.ToolStrip.Items.Add(_intervalMenu);
            _specialListView.ToolStrip.Items.Add(_dateStart);

            // Cancellation is enabled so a second press of the refresh button can stop a running
            // calculation.
            _calculateSectorLoadsWorker = new BackgroundWorker();
            _calculateSectorLoadsWorker.WorkerReportsProgress = true;
            _calculateSectorLoadsWorker.WorkerSupportsCancellation = true;
            _calculateSectorLoadsWorker.DoWork +=
                new DoWorkEventHandler(OnCalculateSectorLoadsWorkerDoWork);
            _calculateSectorLoadsWorker.ProgressChanged +=
                new ProgressChangedEventHandler(OnCalculateSectorLoadsWorkerProgressChanged);
            _calculateSectorLoadsWorker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(OnCalculateSectorLoadsWorkerRunWorkerCompleted);

            Header = "Загрузка секторов";
            ImageKey = "chart_bar.png";

            InitializeEvents();
        }

        private void InitializeEvents()
        {
            Load += OnSectorLoadsWindowLoad;

            _refreshTSB.Click += RefreshClick;
            _oneHourMI.CheckedChanged += IntervalCheckedChanged;
            _twentyMinMI.CheckedChanged += IntervalCheckedChanged;

            // Double-clicking a row opens a details window for the sector of the first selected
            // row.
            _loadsListView.MouseDoubleClick += (s, e) =>
            {
                if (_loadsListView.SelectedItems.Count > 0)
                {
                    Sector sector = _loadsListView.SelectedItems[0].Tag as Sector;
                    SectorLoadDetailsWindow window = new SectorLoadDetailsWindow()
                    {
                        Sector = sector
                    };
                    window.Show();
                }
            };

            // The date goes to the manager immediately, but the column headers and keys follow it
            // only after RefreshClick calls UpdateColumns.
            _dateStart.ValueChanged += (s, e) =>
                AirspaceLoadsManager.LoadsDate = _dateStart.Value;

            _loadsListView.SelectedIndexChanged += OnSelectedIndexChanged;
            // Clicking the main part of the split button opens the interval list instead of doing
            // nothing.
            _intervalMenu.ButtonClick += (s, e) => _intervalMenu.ShowDropDown();
        }

        /// <summary>
        /// Applies styling, subscribes to the manager's load events and picks a start date from the
        /// loaded flights.
        /// </summary>
        private void OnSectorLoadsWindowLoad(object sender, EventArgs e)
        {
            VisualStyle.Apply(this);

            // These subscriptions are removed in OnFormClosing, so a closed window stops receiving
            // the manager's events.
            AirspaceLoadsManager.SectorLoadsUpdated += OnAirspaceLoadsManagerSectorLoadsUpdated;
            AirspaceLoadsManager.SectorLoadsUpdateFinished +=
                OnAirspaceLoadsManagerSectorLoadsUpdateFinished;

            _splitContainer.BringToFront();

            // Uses the date part of the first flight's entry time; .Value requires that flight's
            // TimeIn to be set.
            if (FlightManager.Flights.Count > 0)
            {
                _dateStart.Value = FlightManager.Flights[0].FlightPlan.TimeIn.Value.Date;
            }
        }

        protected override void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            AirspaceLoadsManager.SectorLoadsUpdated -= OnAirspaceLoadsManagerSectorLoadsUpdated;
            AirspaceLoadsManager.SectorLoadsUpdateFinished -=
                OnAirspaceLoadsManagerSectorLoadsUpdateFinished;
        }

        public SectorLoadsDiagram SectorLoadsDiagram
        {
            get
            {
                return _sectorLoadsDiagram;
            }
        }
        #endregion

        #region Методы

        /// <summary>
        /// Makes sure the three fixed columns exist, drops all old Load columns, then adds one
        /// column per LoadsStep over 1440 minutes starting at LoadsDate. With a 60-minute step this
        /// gives 24 columns headed 0 to 23. With 20 minutes it gives 72 columns headed like 13.0,
        /// 13.20 and 13.40, because minutes are not zero-padded. Load columns get display indexes
        /// from 3 up, matching the offset UpdateListViewItem uses.
        /// </summary>
        private void UpdateColumns()
        {
            if (ReferenceEquals(null, _commandsHandler.Columns.Find(
                c => c.Name == "Sectors")))
            {
                _commandsHandler.Columns.Add(new ColumnHeaderInfo()
                {
                    Name = "Sectors",
                    Text = "",
                    DisplayIndex = 0,
                    Width = 150,
                });
            }

            if (ReferenceEquals(null, _commandsHandler.Columns.Find(
                c => c.Name == "Norm")))
            {
                _commandsHandler.Columns.Add(new ColumnHeaderInfo()
                {
                    Name = "Norm",
                    Text = "НПС",
                    DisplayIndex = 1,
                    Width = 40
                });
            }

            if (ReferenceEquals(null, _commandsHandler.Columns.Find(
                c => c.Name == "MaxNorm")))
            {
                _commandsHandler.Columns.Add(new ColumnHeaderInfo()
                {
                    Name = "MaxNorm",
                    Text = "МДПС",
                    DisplayIndex = 2,
                    Width = 40
                });
            }

            _commandsHandler.Columns.RemoveAll(
                c => c.Name.StartsWith("Load"));

            // Integer truncation drops a final partial interval when the step does not divide 1440
            // minutes evenly.
            int columnsCount = (int)(1440 / AirspaceLoadsManager.LoadsStep.TotalMinutes);
            bool hourInterval = AirspaceLoadsManager.LoadsStep ==
                TimeSpan.FromHours(1);

            for (int i = 0; i < columnsCount; i++)
            {
                DateTime dateTime = AirspaceLoadsManager.LoadsDate + TimeSpan.FromSeconds(
                    AirspaceLoadsManager.LoadsStep.TotalSeconds * i);

                _commandsHandler.Columns.Add(new ColumnHeaderInfo()
                {
                    Name = "Load" + dateTime.ToShortTimeString(),
                    Text = hourInterval ?
                        dateTime.Hour.ToString() :
                        string.Format("{0}.{1}", dateTime.Hour.ToString(), dateTime.Minute.ToString()),
                    DisplayIndex = i + 3,
                    Width = 40
                });
            }

            // Rows are cleared and set again so each one is rebuilt with the new number of
            // sub-items.
            _commandsHandler.BeginUpdate();
            _commandsHandler.UpdateListViewColumns();
            _commandsHandler.SetItems(null, null);
            _commandsHandler.SetItems(Manager.Map[VolumeType.Sector], null);
            _commandsHandler.EndUpdate();
        }

        /// <summary>
        /// Fills one sector row. The name cell is colored by the sector's peak load, and the norm
        /// cells come from the sector. Each Load cell shows the number of flights at its time slot,
        /// taken from AirspaceLoadsManager.SectorLoads. A sector with no computed loads gets blank
        /// white Load cells.
        /// </summary>
        private void UpdateListViewItem(ListViewItem listViewItem, object item)
        {
            Sector sector = item as Sector;
            SortedList<DateTime, List<Flight>> sectorLoad = AirspaceLoadsManager.SectorLoads.Dictionary.ContainsKey(sector) ?
                AirspaceLoadsManager.SectorLoads.Dictionary[sector] :
                null;

            // Needed so each sub-item can keep its own background color instead of the row's
            // style.
            listViewItem.UseItemStyleForSubItems = false;

            // Полное название сектора
            if (listViewItem.SubItems.ContainsKey("Sectors"))
                listViewItem.SubItems["Sectors"].Text =
                    AirspaceLoadsManager.GetFullSectorName(sector);

            try
            {
                // Any exception while coloring the name is logged, so the rest of the row is still
                // filled.
                if (listViewItem.SubItems.ContainsKey("Sectors") && AirspaceLoadsManager.SectorPeakLoads.ContainsKey(sector))
                    listViewItem.SubItems["Sectors"].BackColor = MapChartStyle.GetSectorColor(
                        AirspaceLoadsManager.GetSectorLoadState(sector,
                            AirspaceLoadsManager.SectorPeakLoads[sector]));
            }
            catch (Exception ex)
            {
                Log.Add(ex);
            }

            // Норма
            if (listViewItem.SubItems.ContainsKey("Norm"))
                listViewItem.SubItems["Norm"].Text =
                sector.Norm.ToString();

            // Максимально-допустимая норма
            if (listViewItem.SubItems.ContainsKey("MaxNorm"))
                listViewItem.SubItems["MaxNorm"].Text =
                sector.MaxNorm.ToString();

            // Часовые отметки
            for (int i = 3; i < _commandsHandler.Columns.Count; i++)
            {
                // Assumes the Load sub-items sit at the same positions 3 and up as their columns
                // in the handler's list.
                ListViewItem.ListViewSubItem subItem = listViewItem.SubItems[i];
                // The slot key is rebuilt from the column position: with a 20-minute step,
                // position 5 gives LoadsDate plus 40 minutes, and it must equal the key used by
                // the manager.
                DateTime dateTime = AirspaceLoadsManager.LoadsDate + TimeSpan.FromSeconds(AirspaceLoadsManager.LoadsStep.TotalSeconds * (i - 3));

                // A missing slot and a slot with zero flights both show as an empty cell.
                subItem.Text = ReferenceEquals(null, sectorLoad) || !sectorLoad.ContainsKey(dateTime) ||
                    sectorLoad[dateTime].Count == 0 ? null : sectorLoad[dateTime].Count.ToString();

                if (string.IsNullOrEmpty(subItem.Text))
                {
                    // Empty cells are reset to white, so a color left from an earlier run does not
                    // remain.
                    subItem.BackColor = System.Drawing.Color.White;
                }
                else if (!ReferenceEquals(null, sectorLoad))
                {
                    // Non-empty cells are colored by the load state the manager derives from the
                    // sector and its flight count.
                    subItem.BackColor = MapChartStyle.GetSectorColor(
                        AirspaceLoadsManager.GetSectorLoadState(sector,
                            sectorLoad[dateTime].Count));
                }
            }
        }

        /// <summary>
        /// Обработчик рассчета загрузки секторов.
        /// </summary>
        private void OnAirspaceLoadsManagerSectorLoadsUpdated(object sender,
            EventArgs e)
        {
            // The manager's events can arrive off the UI thread, so the work is queued onto this
            // window's thread before any control is touched.
            GuiUtils.BeginInvoke(this, OnSectorLoadsUpdated,
                sender, e, false);
        }
        /// <summary>
        /// Обработчик окончания рассчета загрузки секторов.
        /// </summary>
        private void OnAirspaceLoadsManagerSectorLoadsUpdateFinished(object sender,
            EventArgs e)
        {
            // Queued onto the UI thread for the same reason as the per-sector update.
            GuiUtils.BeginInvoke(this, OnSectorLoadsUpdateFinished,
                sender, e, false);
        }

        private void OnSectorLoadsUpdated(object sender,
            EventArgs e)
        {
            // Each update counts as one sector done; with 60 sectors in SectorPeakLoads, the 15th
            // update shows 25 percent.
            _progress++;

            ShowProgressHandler.DefaultUpdate(
                (int)((double)_progress / AirspaceLoadsManager.SectorPeakLoads.Count * 100),
                    string.Format("Расчет загрузки ({0}/{1}); Прошло {2} сек.",
                        _progress, AirspaceLoadsManager.SectorPeakLoads.Count,
                        (DateTime.UtcNow - _start).TotalSeconds.ToString("00")), 1);

            // The sender is treated as the sector whose load just changed, and only its row is
            // redrawn.
            _commandsHandler.UpdateItem(sender, null, false, false);
        }

        private void OnSectorLoadsUpdateFinished(object sender,
            EventArgs e)
        {
            // Reports completion with the total sector count and the elapsed time since
            // RefreshClick.
            ShowProgressHandler.DefaultUpdate(100,
                    string.Format("Расчет загрузки {0} секторов завершен за {1} сек.",
                        AirspaceLoadsManager.SectorPeakLoads.Count,
                            (DateTime.UtcNow - _start).TotalSeconds.ToString("00")), 1);

            // Copies the current rows and sorts them by peak load in descending order, so the most
            // loaded sectors come first.
            List<AirspaceVolume> sectors = new List<AirspaceVolume>(_commandsHandler.Items as List<AirspaceVolume>);
            sectors.Sort((e1, e2) => AirspaceLoadsManager.SectorPeakLoads[e2].CompareTo(
                AirspaceLoadsManager.SectorPeakLoads[e1]));
            // The old rows are cleared before the sorted list is set.
            _commandsHandler.Items.Clear();
            _commandsHandler.SetItems(sectors, null);
        }
        /// <summary>
        /// Обработчик выбора сектора в списке.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Highlighting on the map happens only when the ShowChart setting is on and a row is
            // selected.
            if (RunSettings.Settings.ShowChart &&
                _loadsListView.SelectedItems.Count > 0)
            {
                Sector sector = _loadsListView.SelectedItems[0].Tag as Sector;

                MapChartManager chartManager =
                    ZENDALOR.App.Current.GetElement<MapChartManager>("MapChartManager");
                if (!ReferenceEquals(null, chartManager))
                {
                    if (!ReferenceEquals(null, _selectedSector))
                    {
                        // The previously highlighted sector is unselected first, so one sector at
                        // most stays highlighted by this window.
                        chartManager.UnSelectObject(_selectedSector, this);
                    }
                    chartManager.SelectObject(sector, this, true);
                }
                // The selection is remembered even when no chart manager was found.
                _selectedSector = sector;
            }
        }

        /// <summary>
        /// Makes the interval items behave like radio buttons: checking one unchecks the others and
        /// sets LoadsStep from its Tag. Unchecking an item raises this handler again, but it does
        /// nothing because that item is no longer checked. Clicking the checked item unchecks it,
        /// which leaves no item checked and LoadsStep unchanged.
        /// </summary>
        private void IntervalCheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem.Checked)
            {
                foreach (ToolStripMenuItem item in _intervalMenu.DropDownItems)
                    if (item != menuItem && item.Checked)
                        item.Checked = false;

                AirspaceLoadsManager.LoadsStep = (TimeSpan)menuItem.Tag;
            }
        }

        /// <summary>
        /// The same button starts a calculation or, while one is running, asks the worker to cancel
        /// it.
        /// </summary>
        private void RefreshClick(object sender, EventArgs e)
        {
            if (_calculateSectorLoadsWorker.IsBusy)
            {
                _calculateSectorLoadsWorker.CancelAsync();
            }
            else
            {
                // While the calculation runs, the button's caption offers cancellation; the
                // completed handler restores it.
                _refreshTSB.Text = "Отменить";

                // LoadsDate must be set before UpdateColumns, because the column times and the
                // slot keys are built from it.
                AirspaceLoadsManager.LoadsDate = _dateStart.Value;
                UpdateColumns();

                // Lets the rebuilt list repaint before the background calculation starts.
                Application.DoEvents();

                // Progress and start time are reset before the worker starts, because the update
                // events count against them.
                _progress = 0;
                _start = DateTime.UtcNow;

                _calculateSectorLoadsWorker.RunWorkerAsync();
            }
        }

        private void OnCalculateSectorLoadsWorkerDoWork(object sender,
            DoWorkEventArgs e)
        {
            // Runs on a worker thread and passes this worker to the manager; results come back
            // through the manager's events, not the worker's result.
            AirspaceLoadsManager.CalculateSectorLoads(false, sender as BackgroundWorker);
        }

        private void OnCalculateSectorLoadsWorkerProgressChanged(object sender,
            ProgressChangedEventArgs e)
        {
        }

        private void OnCalculateSectorLoadsWorkerRunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            // Runs whether the calculation finished or was cancelled, and restores the button's
            // caption.
            _refreshTSB.Text = "Пересчитать";
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here, then the base class cleans
            // up.
            if (disposing && !ReferenceEquals(null, components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-generated layout; the constructor then replaces the size at runtime.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SectorLoadsWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 122);
            this.Name = "SectorLoadsWindow";
            this.Text = "Почасовая загрузка секторов";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Shows a sector's load chart in a window sized to half the primary screen, with a toolbar to
 * recalculate loads and to pick the time step. Loads are recalculated on a BackgroundWorker; the
 * manager's SectorLoadsUpdated event is moved onto the UI thread and redraws the chart only for
 * the sector this window shows. The toolbar date and interval items write straight into the
 * manager's LoadsDate and LoadsStep settings, so they affect later calculations rather than this
 * chart alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZENDALOR;
using static BaseCommonLibrary.Utils;
using System.ComponentModel;
using ControlsAndWindows.Common;

namespace ControlsAndWindows
{
    public partial class SectorLoadDetailsWindow : Form, IVisualStyle
    {
        protected ToolStripDateTimePicker _dateStart;
        protected SectorLoadsDiagram _sectorLoadsDiagram;
        protected Sector _sector;
        protected Size _sizeOnResizeBegin;

        public SectorLoadDetailsWindow()
        {
            InitializeComponent();

            // Runtime setup is skipped in the designer, where the manager, resources and map are
            // not needed.
            if (DesignMode) return;

			//
            //  Main
            //
			WindowState = FormWindowState.Normal;
			// For example, a 1920x1080 screen gives a 960x540 window.
			Size size = Screen.PrimaryScreen.Bounds.Size;
            Size = new Size(size.Width / 2, size.Height / 2);

            _dateStart = new ToolStripDateTimePicker();
            _dateStart.DateTimePicker.Format = DateTimePickerFormat.Short;
            _dateStart.DateTimePicker.Width = 80;
            _dateStart.Value = DateTime.Parse("01.04.06");
            _toolStrip.Items.Add(_dateStart);
			_toolStrip.Visible = false;

			_refreshTSB.Image = Resources.AllImages["arrow_refresh.png"];
			_intervalMenu.Image = Resources.AllImages["cog.png"];
            // IntervalCheckedChanged casts these tags to TimeSpan, so every item in the interval
            // menu must carry one.
            _oneHourMI.Tag = TimeSpan.FromMinutes(60);
            _twentyMinMI.Tag = TimeSpan.FromMinutes(20);

			//
            //  SectorLoads Diagram
            //
            _sectorLoadsDiagram = new SectorLoadsDiagram();
            ChartDiagramWindow cdw = new ChartDiagramWindow();
            cdw.ChartManager = _sectorLoadsDiagram;
            Controls.Add(cdw);
            cdw.Dock = DockStyle.Fill;

			// The diagram starts on the first sector of the map, while _sector stays null until
			// the Sector property is set.
			_sectorLoadsDiagram.Sector = Manager.Map[VolumeType.Sector][0] as Sector;

			_calculateSectorLoadsWorker = new BackgroundWorker();
			_calculateSectorLoadsWorker.WorkerReportsProgress = true;
			_calculateSectorLoadsWorker.WorkerSupportsCancellation = true;
			_calculateSectorLoadsWorker.DoWork += OnClculateSectorLoadsWorkerDoWork;
			_calculateSectorLoadsWorker.ProgressChanged += OnCalculateSectorLoadsWorkerProgressChanged;
			_calculateSectorLoadsWorker.RunWorkerCompleted += OnCalculateSectorLoadsWorkerRunWorkerCompleted;

            InitializeEvents();
        }

        private void InitializeEvents()
        {
            Load += (s, e) =>
            {
                VisualStyle.Apply(this);
            };

            #region ToolStrip And Events

            _dateStart.ValueChanged += (s, e) =>
            {
                AirspaceLoadsManager.LoadsDate = _dateStart.Value;
            };

            _refreshTSB.Click += (s, e) =>
            {
				// The same button starts a calculation or, while one runs, requests its
				// cancellation; the completed handler restores the caption.
				if (_calculateSectorLoadsWorker.IsBusy)
				{
					_calculateSectorLoadsWorker.CancelAsync();
				}
				else
				{
					_refreshTSB.Text = "Отменить";
					_calculateSectorLoadsWorker.RunWorkerAsync();
				}
            };

			_intervalMenu.ButtonClick += (s, e) =>
			{
				_intervalMenu.ShowDropDown();
			};

            #endregion

            Shown += new EventHandler(OnFormShown);
            SizeChanged += new EventHandler(OnSectorLoadDetailsWindowSizeChanged);
            // The size handler is detached for the drag so the chart is redrawn once at ResizeEnd,
            // not on every intermediate size; maximize and restore don't raise ResizeBegin, so
            // SizeChanged still covers them.
            ResizeBegin += (s, e) =>
                {
                    _sizeOnResizeBegin = Size;
                    SizeChanged -= new EventHandler(OnSectorLoadDetailsWindowSizeChanged);
                };
            ResizeEnd += (s, e) =>
                {
                    SizeChanged += new EventHandler(OnSectorLoadDetailsWindowSizeChanged);

                    if (Size != _sizeOnResizeBegin)
                        _sectorLoadsDiagram.UpdateChart(false, true);
                };

			// The subscription made below is removed here so a closed window is no longer called
			// by the manager.
			FormClosing += (ss, ee) =>
			{
				AirspaceLoadsManager.SectorLoadsUpdated -= OnFlightManagerSectorLoadsUpdated;
			};
			AirspaceLoadsManager.SectorLoadsUpdated += OnFlightManagerSectorLoadsUpdated;
        }

		#region Background worker
		protected BackgroundWorker _calculateSectorLoadsWorker;

		void OnClculateSectorLoadsWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			// Uses whatever _sector holds when the worker starts.
			AirspaceLoadsManager.CalculateSectorLoads(_sector, null);
		}

		void OnCalculateSectorLoadsWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}

		void OnCalculateSectorLoadsWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			_refreshTSB.Text = "Пересчитать";
		}
		#endregion

        public SectorLoadsDiagram SectorLoadsDiagram { get { return _sectorLoadsDiagram; } }

        public Sector Sector
        {
            get { return _sector; }
            set
            {
                _sector = value;
                _sectorLoadsDiagram.Sector = _sector;
            }
        }

        private void OnFormShown(object sender, EventArgs e)
        {
			// Built when the window is shown, so a sector or date changed later is not reflected
			// in the title.
			Text = "Диаграмма загрузки сектора " +
				AirspaceLoadsManager.GetFullSectorName(_sector) +
				" на " + AirspaceLoadsManager.LoadsDate.ToShortDateString();

            Application.DoEvents();
        }

        private void OnSectorLoadDetailsWindowSizeChanged(object sender, EventArgs e)
        {
            _sectorLoadsDiagram.UpdateChart(false, true);
        }

        private void IntervalCheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            if (item.Checked)
            {
                // Makes the items behave like radio buttons; unchecking the others raises this
                // handler again with Checked false, which does nothing. Choosing the 20-minute
                // item unchecks the hour item and sets LoadsStep to 20 minutes. Clicking the
                // checked item unchecks it and leaves LoadsStep unchanged.
                foreach (ToolStripMenuItem i in _intervalMenu.DropDownItems)
                    if (i != item && i.Checked)
                        i.Checked = false;
                AirspaceLoadsManager.LoadsStep = (TimeSpan)item.Tag;
            }
        }

        #region FlightManagerChanged

        private void OnFlightManagerSectorLoadsUpdated(object sender, EventArgs eventArgs)
        {
            // The event can come from the worker thread, so the chart update is queued onto this
            // form's UI thread.
            GuiUtils.BeginInvoke(
                this,
                OnSectorLoadsUpdated,
                sender,
                eventArgs,
                false
            );
        }

        private void OnSectorLoadsUpdated(object sender, EventArgs eventArgs)
        {
            try
            {
                Sector sector = sender as Sector;
                // Updates for other sectors are ignored; when both are null the null check below
                // stops it.
                if (sector != _sector) return;
                if (ReferenceEquals(null, sector)) return;

                _sectorLoadsDiagram.UpdateChart(false, true);
            }
            catch (Exception ex)
            {
                Log.Add(ex);
            }
        }

        #endregion

        #region IVisualStyle Members

        public virtual bool ItselfDefinesTheVisualStyle
        {
            get { return false; }
        }

        public virtual void ApplyVisualStyle()
        { }

        #endregion
    }
}

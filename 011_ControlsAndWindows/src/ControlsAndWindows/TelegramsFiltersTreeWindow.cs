/*
 * Shows message filters as a tree in a dockable tool window, with a toolbar holding a single
 * refresh button that starts hidden. A TelegramsFiltersManager from Arm.Current is bound to the
 * tree and refreshes its counters on Load (Linux only) and whenever Manager raises StartWorking. A
 * user selection swaps folder icons, resolves the node's filter through FiltersTreeViewManager and
 * publishes it through CurrentFilter, which raises CurrentSelectTelegramsFilterChanged.
 * SelectDrafts selects a drafts node from code with the AfterSelect handler detached, so it sets
 * the filter without raising that event. The refresh button asks for a date range, clears the held
 * telegrams and reloads them from the data connection on a background worker.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;
using ZENDALOR;

namespace ControlsAndWindows
{
    public class TelegramsFiltersTreeWindow : ToolWindow
    {
        #region Поля
        /// <summary>
        /// Created in the constructor and given the tree view; it stays null when the constructor
        /// returns early in design mode.
        /// </summary>
        private TelegramsFiltersManager _filtersManager;
        /// <summary>
        /// Added to _toolStrip, which is hidden until ShowToolStrip is set to true, so the button
        /// only appears after that.
        /// </summary>
        protected ToolStripButton _refreshTSB;
        private IFilter _currentFilter;
        #endregion // Поля

        #region События

        /// <summary>
        /// Raised only through the CurrentFilter setter, that is after a user selection in the
        /// tree, and never from SelectDrafts.
        /// </summary>
        public event EventHandler CurrentSelectTelegramsFilterChanged;

        protected void RaiseCurrentSelectTelegramsFilterChangedEvent()
        {
            if (!object.ReferenceEquals(null, CurrentSelectTelegramsFilterChanged))
            {
                CurrentSelectTelegramsFilterChanged(this, EventArgs.Empty);
            }
        }

        #endregion События

        #region Конструкторы
        public TelegramsFiltersTreeWindow()
        {
            this.InitializeComponent();

            // When DesignMode is true, everything after InitializeComponent is skipped: no
            // manager, no toolbar button and no event wiring.
            if (this.DesignMode)
            {
                return;
            }

            _filtersManager = Arm.Current.CreateTelegramsFiltersManager();
            _filtersManager.TreeView = _telegramsFilterTreeView;

            _refreshTSB = new ToolStripButton();
            _refreshTSB.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            _refreshTSB.Image = Resources.AllImages["arrow_refresh.png"];
            _refreshTSB.ImageTransparentColor = Color.Magenta;
            _refreshTSB.Text = "Обновить";
            _toolStrip.Items.Add(_refreshTSB);
            _toolStrip.Visible = false;

            _telegramsFilterTreeView.ImageList = Resources.ImageList;
            _telegramsFilterTreeView.AllowDrop = true;
            _telegramsFilterTreeView.Font = new System.Drawing.Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            _telegramsFilterTreeView.BorderStyle = BorderStyle.None;

            AllowDrop = true;

            Header = "Фильтры сообщений";
            ImageKey = "filter.png";

            InitializeEvents();
        }
        #endregion // Конструкторы
        /// <summary>
        /// Called once, at the end of the constructor, after _refreshTSB exists, because its Click
        /// handler is attached here.
        /// </summary>
        private void InitializeEvents()
        {
            Load += (s, e) =>
                {
                    VisualStyle.Apply(this);

                    // Counters are refreshed on Load only on Linux; any exception is logged and
                    // swallowed so that loading the window still completes.
                    if (RunSettings.Linux)
                    {
                        try
                        {
                            FiltersManager.UpdateCounters(true, true);
                            FiltersManager.UpdateCounters(false, true);
                        }
                        catch (Exception ex)
                        {
                            Log.Add(ex);
                        }
                    }
                };
            // The null check is needed because the public FiltersManager setter accepts null.
            Manager.StartWorking +=
                (s, e) =>
                {
                    if (!object.ReferenceEquals(null, _filtersManager))
                    {
                        _filtersManager.UpdateCounters(false, false);
                    }
                };

            _telegramsFilterTreeView.AfterSelect +=
                OnTelegramsFilterTreeViewAfterSelect;
            _refreshTSB.Click += OnRefreshTSBClick;
        }

        #region Свойства

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TelegramsFiltersManager FiltersManager
        {
            get
            {
                return _filtersManager;
            }
            set
            {
                _filtersManager = value;
            }
        }

        /// <summary>
        /// The value changes only through the protected setter, and the event fires only when a
        /// different reference is assigned, so selecting a node that maps to the same filter raises
        /// nothing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IFilter CurrentFilter
        {
            get
            {
                return _currentFilter;
            }
            protected set
            {
                if (_currentFilter != value)
                {
                    _currentFilter = value;
                    RaiseCurrentSelectTelegramsFilterChangedEvent();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowToolStrip
        {
            get
            {
                return _toolStrip.Visible;
            }
            set
            {
                _toolStrip.Visible = value;
            }
        }
        #endregion // Свойства

        #region Методы
        /// <summary>
        /// Removing a handler that is not attached does nothing in .NET, so calling this twice is
        /// harmless.
        /// </summary>
        public void SuspendTelegramsFilterTreeViewAfterSelect()
        {
            _telegramsFilterTreeView.AfterSelect -= OnTelegramsFilterTreeViewAfterSelect;
        }
        /// <summary>
        /// The handler is removed before it is added so that repeated Resume calls never attach it
        /// twice, which would run the icon swap and filter update twice per selection.
        /// </summary>
        public void ResumeTelegramsFilterTreeViewAfterSelect()
        {
            _telegramsFilterTreeView.AfterSelect -= OnTelegramsFilterTreeViewAfterSelect;
            _telegramsFilterTreeView.AfterSelect += OnTelegramsFilterTreeViewAfterSelect;
        }

        /// <summary>
        /// Returns without doing anything when the manager has no drafts node for the requested
        /// direction.
        /// </summary>
        public void SelectDrafts(bool incoming)
        {
            TreeNode draftsTreeNode = _filtersManager.GetDraftsTreeNode(incoming);
            if (object.ReferenceEquals(null, draftsTreeNode))
            {
                return;
            }

            // If the drafts node is already selected, the selection is left alone and only its
            // icon is set again below.
            bool fireSelectEvent = !object.ReferenceEquals(_telegramsFilterTreeView.SelectedNode, draftsTreeNode);

            if (!object.ReferenceEquals(null, _selectedNode))
            {
                _selectedNode.ImageKey = _selectedNode.SelectedImageKey = "folder.png";
            }

            if (fireSelectEvent)
            {
                // The handler is detached while SelectedNode is assigned, so AfterSelect does not
                // run OnTelegramsFilterTreeViewAfterSelect; _selectedNode is therefore updated by
                // hand.
                SuspendTelegramsFilterTreeViewAfterSelect();

                _telegramsFilterTreeView.SelectedNode = draftsTreeNode;
                _selectedNode = draftsTreeNode;

                ResumeTelegramsFilterTreeViewAfterSelect();
            }

            draftsTreeNode.EnsureVisible();

            if (!object.ReferenceEquals(null, _selectedNode))
            {
                _selectedNode.ImageKey = _selectedNode.SelectedImageKey = "folder_magnify.png";
            }

            // The filter is written to the field, not through CurrentFilter, so
            // CurrentSelectTelegramsFilterChanged is not raised; a node without a Tag leaves the
            // current filter unchanged.
            if (!object.ReferenceEquals(null, draftsTreeNode) && !object.ReferenceEquals(null, draftsTreeNode.Tag))
            {
                _currentFilter = FiltersTreeViewManager.GetFilterForNode(draftsTreeNode);
            }
        }
        #endregion // Методы

        #region Обработка событий компонентов

        /// <summary>
        /// Remembers which node has the magnifier icon, so the next selection can restore its plain
        /// folder icon first.
        /// </summary>
        private TreeNode _selectedNode;

        private void OnTelegramsFilterTreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!object.ReferenceEquals(null, _selectedNode))
            {
                _selectedNode.ImageKey = _selectedNode.SelectedImageKey = "folder.png";
            }

            _selectedNode = e.Node;

            if (!object.ReferenceEquals(null, _selectedNode))
            {
                _selectedNode.ImageKey = _selectedNode.SelectedImageKey = "folder_magnify.png";
            }

            // Nodes without a Tag, for example plain grouping nodes, change the icons but keep the
            // previous CurrentFilter.
            if (!object.ReferenceEquals(null, e.Node) && !object.ReferenceEquals(null, e.Node.Tag))
            {
                CurrentFilter = FiltersTreeViewManager.GetFilterForNode(e.Node);
            }
        }

        private void OnRefreshTSBClick(object sender, EventArgs e)
        {
            ChooseTimeRangeControl window = new ChooseTimeRangeControl();
            window.Header = "Загрузить телеграммы за период";
            window.ShowOkCancelButton = true;

            window.FromDTP.Format = DateTimePickerFormat.Short;
            window.ToDTP.Format = DateTimePickerFormat.Short;

            // Both pickers default to the day after the current UTC date: at 15:30 on day D, From
            // and To are both D+1 at 00:00.
            window.From = Manager.CurrentUTCTime.Date.AddDays(1);
            window.To = Manager.CurrentUTCTime.Date.AddDays(1);

            DialogResult result = DialogResult.None;
            result = window.ShowDialog(default(Size?), false, false, true, FormBorderStyle.FixedToolWindow, this, null, default(Size?), true);
            if (result == DialogResult.OK)
            {
                // The gate is stopped and the telegram list cleared on the UI thread before the
                // worker starts, so the reload begins from an empty collection.
                Manager.DefaultGate.Stop();
                TelegramManager.Telegrams.Clear();
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += (o, arg) =>
                    {
                        // Runs on a worker thread and reads From and To from the dialog after it
                        // has closed; long.MinValue and long.MaxValue pass the full range for the
                        // last two arguments, so only the dates limit the query.
                        System.Collections.Generic.List<Telegram> telegrams = Manager.DataConnection.GetTelegrams(window.From, window.To, long.MinValue, long.MaxValue);
                        TelegramManager.Current.AddTelegrams(telegrams, false);
                    };
                worker.RunWorkerAsync();
            }
        }

        private void OnTelegramsFilterTreeViewDragEnter(object sender, DragEventArgs e)
        {
        }

        private void OnTelegramsFilterTreeViewDragLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The effect is reset to None first, so the cursor shows a drop as refused unless
        /// CanDragToNode returns true.
        /// </summary>
        private void OnTelegramsFilterTreeViewDragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            // The drag coordinates are in screen space and must be converted to tree client
            // coordinates before GetNodeAt can find the node under the cursor.
            System.Drawing.Point pointClient = _telegramsFilterTreeView.PointToClient(new Point(e.X, e.Y));
            TreeNode nodeOver = _telegramsFilterTreeView.GetNodeAt(pointClient);

            Telegram telegram = null;
            if (e.Data.GetDataPresent(typeof(Telegram)))
            {
                telegram = e.Data.GetData(typeof(Telegram)) as Telegram;
            }

            if (!CanDragToNode(telegram, nodeOver))
            {
                return;
            }

            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Repeats the DragOver checks at drop time, because the data or the node under the cursor
        /// may differ from the last DragOver.
        /// </summary>
        private void OnTelegramsFilterTreeViewDragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            System.Drawing.Point pointClient = _telegramsFilterTreeView.PointToClient(new Point(e.X, e.Y));
            TreeNode nodeOver = _telegramsFilterTreeView.GetNodeAt(pointClient);

            Telegram telegram = null;
            if (e.Data.GetDataPresent(typeof(Telegram)))
            {
                telegram = e.Data.GetData(typeof(Telegram)) as Telegram;
            }

            if (!CanDragToNode(telegram, nodeOver))
            {
                return;
            }

            e.Effect = DragDropEffects.Move;
            DragToNode(telegram, nodeOver);
        }

        /// <summary>
        /// A drop target needs a telegram payload and a node whose Tag is an IFilter; the result
        /// decides the drag effect in both drag handlers.
        /// </summary>
        private bool CanDragToNode(Telegram telegram, TreeNode node)
        {
            if (object.ReferenceEquals(null, telegram) || object.ReferenceEquals(null, node))
            {
                return false;
            }

            IFilter filter = node.Tag as IFilter;
            if (object.ReferenceEquals(null, filter))
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Checks CanDragToNode again and reads the node's filter, so callers other than the drop
        /// handler go through the same checks.
        /// </summary>
        private void DragToNode(Telegram telegram, TreeNode node)
        {
            if (!CanDragToNode(telegram, node))
            {
                return;
            }
            IFilter filter = node.Tag as IFilter;
            if (object.ReferenceEquals(null, filter))
            {
                return;
            }
        }

        #endregion // Обработка событий компонентов
        /// <summary>
        /// Disposes the designer components container, when it exists, before the base class
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Lays out a single-column table: the toolbar sits in an auto-sized first row and the tree
        /// fills the remaining 100% row.
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._telegramsFilterTreeView = new System.Windows.Forms.TreeView();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._toolStrip, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._telegramsFilterTreeView, 0, 1);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 2;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(269, 390);
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // _toolStrip
            // 
            this._toolStrip.AutoSize = true;
            this._toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(269, 25);
            this._toolStrip.TabIndex = 0;
            // 
            // _telegramsFilterTreeView
            // 
            this._telegramsFilterTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._telegramsFilterTreeView.HideSelection = false;
            this._telegramsFilterTreeView.Location = new System.Drawing.Point(0, 25);
            this._telegramsFilterTreeView.Margin = new System.Windows.Forms.Padding(0);
            this._telegramsFilterTreeView.Name = "_telegramsFilterTreeView";
            this._telegramsFilterTreeView.ShowLines = false;
            this._telegramsFilterTreeView.Size = new System.Drawing.Size(269, 365);
            this._telegramsFilterTreeView.TabIndex = 1;
            // 
            // TelegramsFiltersTreeWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TelegramsFiltersTreeWindow";
            this.Size = new System.Drawing.Size(269, 390);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private TreeView _telegramsFilterTreeView;
        private ToolStrip _toolStrip;
        #endregion
    }
}

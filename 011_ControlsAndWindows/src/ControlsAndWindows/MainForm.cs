/*
 * Main application window: it builds a four-row layout of menu, toolbar, docking panel and status
 * strip, then hands those controls to Arm.Current for setup and attaches its lifecycle handlers.
 * The order in the constructor matters, because the controls must exist before they are passed on
 * or touched. The Shown handler marks the form as shown, raises the manager's events and only then
 * starts tracking window-state changes. Closing shuts the map window and saves the structure
 * through Arm.Current.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZENDALOR;
using BaseCommonLibrary;
using Chart.OpenGL;
using Visualization.OpenGL;

namespace ControlsAndWindows
{
    /// <summary>
    /// Главная форма приложения.
    /// </summary>
    public class MainForm : Form, IVisualStyle
    {
        public MainForm()
        {
            // Creates every control field; all later steps in the constructor dereference them.
            InitializeComponent();

            // When DesignMode reports true, the runtime wiring below is skipped.
            if (DesignMode)
                return;

            // Enabled so each item's ToolTipText is shown on hover in all three strips.
            _statusStrip.ShowItemToolTips = true;
            _mainMenuStrip.ShowItemToolTips = true;
            _toolStrip.ShowItemToolTips = true;

            // Replaces the zero margin set in InitializeComponent with one pixel on each side.
            _dockPanel.Margin = new Padding(1);

            // Receives the already created dock panel and strips, so it must run after
            // InitializeComponent and before the event handlers fire.
            Arm.Current.InitializeMainForm(this, _dockPanel, _statusStrip, _mainMenuStrip, _toolStrip);

            InitializeEvents();
        }

        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel _mainTLP;
        private MenuStrip _mainMenuStrip;
        private ToolStrip _toolStrip;
        private DockingUserControl _dockPanel;
        private StatusStrip _statusStrip;

        /// <summary>
        /// Formats the property list of each listed type through Utils.GetAllProperties with a
        /// per-property lambda. Results up to the visualizers are copied to the clipboard after
        /// each step, while later results are only assigned to s.
        /// </summary>
        private static void GetAllProperties()
        {
            // For a read/write property named Code, the lambda yields "obj.Code; // get/set"; a
            // read-only one yields " // get".
            var s = BaseCommonLibrary.Utils.GetAllProperties(new Airport(), pr => "obj." + pr.Name + ";" + (pr.CanRead && pr.CanWrite ? " // get/set" : pr.CanRead ? " // get" : pr.CanWrite ? " // set" : ""));
            s = Utils.GetAllProperties(new BaseApplicationSettings(), pr => "\"" + pr.Name + "\"\t" + BaseCommonLibrary.AttributesHandler.GetDescription(pr));
            Clipboard.SetText(s);
            // Appends the UserSettings list after two CRLF pairs, so the clipboard holds all three
            // settings lists in sequence.
            s += "\r\n\r\n" + Utils.GetAllProperties(new UserSettings(), pr => "\"" + pr.Name + "\"\t" + BaseCommonLibrary.AttributesHandler.GetDescription(pr));
            Clipboard.SetText(s);
            s += "\r\n\r\n" + Utils.GetAllProperties(new RunSettings(), pr => "\"" + pr.Name + "\"\t" + BaseCommonLibrary.AttributesHandler.GetDescription(pr));
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new CaptionVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new ImageVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new LineVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new PointVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new PolylineVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new PopupVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new SmallTriangleVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new NoteVisualizer(true), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new PelengatorVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new VectorVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new FlightConflictVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new FlightRouteVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new FlightSpotsVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new RouteVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new ZoneConflictVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new AirspaceVolumeVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new AirwayVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new MapObjectVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new MapPointVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new MeteoCellDataVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);
            s = Utils.GetAllProperties(new MeteoGridCellVisualizer(), pr => "\"" + pr.Name + "\"");
            Clipboard.SetText(s);

            s = Utils.GetAllProperties(new MeteoGridCell(), pr => "\"" + pr.Name + "\"");

            s = Utils.GetAllProperties(new Coordinate(0, 0), pr => "\"" + pr.Name + "\"");

            // For a property Name, this yields a line comparing first.Name with second.Name that
            // adds a CRDiff with both ToString values when they differ.
            s = Utils.GetAllProperties(new Airport(), pr => string.Format("if(first.{0} != second.{0}) cr.Differences.Add(new CRDiff(\"{0}\", first.{0}.ToString(), second.{0}.ToString()));", pr.Name));
            s = Utils.GetAllProperties(new Obstacle(), pr => string.Format("if(first.{0} != second.{0}) cr.Differences.Add(new CRDiff(\"{0}\", first.{0}.ToString(), second.{0}.ToString()));", pr.Name));
            s = Utils.GetAllProperties(new NavigationPoint(), pr => string.Format("if(first.{0} != second.{0}) cr.Differences.Add(new CRDiff(\"{0}\", first.{0}.ToString(), second.{0}.ToString()));", pr.Name));
            s = Utils.GetAllProperties(new MapPoint(), pr => string.Format("if(first.{0} != second.{0}) cr.Differences.Add(new CRDiff(\"{0}\", first.{0}.ToString(), second.{0}.ToString()));", pr.Name));
            s = Utils.GetAllProperties(new Sector(), pr => string.Format("if(first.{0} != second.{0}) cr.Differences.Add(new CRDiff(\"{0}\", first.{0}.ToString(), second.{0}.ToString()));", pr.Name));
            s = Utils.GetAllProperties(new AirspaceVolume(), pr => string.Format("if(first.{0} != second.{0}) cr.Differences.Add(new CRDiff(\"{0}\", first.{0}.ToString(), second.{0}.ToString()));", pr.Name));
            s = Utils.GetAllProperties(new Airway(), pr => string.Format("if(first.{0} != second.{0}) cr.Differences.Add(new CRDiff(\"{0}\", first.{0}.ToString(), second.{0}.ToString()));", pr.Name));
            s = Utils.GetAllProperties(new FlightRoute(), pr => string.Format("if(first.{0} != second.{0}) cr.Differences.Add(new CRDiff(\"{0}\", first.{0}.ToString(), second.{0}.ToString()));", pr.Name));
            s = Utils.GetAllProperties(new Company(), pr => string.Format("if(first.{0} != second.{0}) cr.Differences.Add(new CRDiff(\"{0}\", first.{0}.ToString(), second.{0}.ToString()));", pr.Name));
            s = Utils.GetAllProperties(new AircraftType(), pr => string.Format("if(first.{0} != second.{0}) cr.Differences.Add(new CRDiff(\"{0}\", first.{0}.ToString(), second.{0}.ToString()));", pr.Name));
            s = Utils.GetAllProperties(new Fleet(), pr => string.Format("if(first.{0} != second.{0}) cr.Differences.Add(new CRDiff(\"{0}\", first.{0}.ToString(), second.{0}.ToString()));", pr.Name));
        }

        /// <summary>
        /// Инициализирует связанные с главной формой события.
        /// </summary>
        private void InitializeEvents()
        {
            // Applies the shared visual style once the form loads.
            this.Load += delegate
            {
                VisualStyle.Apply(this);
            };

            this.Shown += delegate
            {
                // Guarded because Arm.Current may be null here, although the constructor used it
                // unguarded.
                if (Arm.Current != null)
                    Arm.Current.MainFormShown = true;

                Manager.RaiseMainFormShownEvent();

                // Schedules the GUI-shown event one second after the current local time through
                // the schedule handler.
                Manager.ScheduleHandler.AddTask(new ScheduleTask(Manager.RaiseGuiShownEvent, DateTime.Now.AddSeconds(1)));

                // Records the real state before Resize is attached, so the first comparison uses
                // the actual state and not the field's Maximized default.
                _lastWindowState = WindowState;

                // Attached inside Shown, so resizes during construction and initial layout are not
                // tracked.
                Resize += delegate
                {
                    if (WindowState != _lastWindowState)
                    {
                        _lastWindowState = WindowState;

                        // Only a change into Maximized forces the dock panel to relayout;
                        // restoring or minimizing just updates the stored state.
                        if (_lastWindowState == FormWindowState.Maximized)
                            _dockPanel.ForceRefreshLayout();
                    }
                };
            };

            this.FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                // Logs a banner with local and UTC time as HH:mm:ss.fff plus the close reason,
                // e.g. UserClosing.
                Console.WriteLine(string.Format(
@"

//------------------------------------------------------------------------
//------------------------------------------------------------------------
//------------------------------------------------------------------------
DateTime.Now    = [{0}]
DateTime.UtcNow = [{1}]

- Закрытие главного окна приложения.
e.CloseReason = {2}
//------------------------------------------------------------------------
//------------------------------------------------------------------------
//------------------------------------------------------------------------


",
DateTime.Now.ToString("HH:mm:ss.fff"),
DateTime.UtcNow.ToString("HH:mm:ss.fff"),
e.CloseReason));

                // Closes caused by an application exit call are cancelled; all other reasons let
                // the form close. The map window close and the save below run in both cases.
                if (e.CloseReason == CloseReason.ApplicationExitCall)
                    e.Cancel = true;
                // Looks up the map window by the key "MapChartWindow"; nothing is closed when the
                // lookup returns null.
                var mw = App.Current.GetElement<MapWindow>("MapChartWindow");

                if (mw != null)
                    mw.Close();
                Arm.Current.SaveStruct(null);
            };
        }

        /// <summary>
        /// Rows are menu (0), toolbar (1), dock panel (2) and status strip (3). Only row 2 is sized
        /// at 100 percent, so the dock panel takes all space the auto-sized strips leave. Layout is
        /// suspended while properties are set and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this._dockPanel = new DockingUserControl();
            this._mainTLP = new System.Windows.Forms.TableLayoutPanel();
            this._mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._statusStrip = new System.Windows.Forms.StatusStrip();
            this._mainTLP.SuspendLayout();
            this._mainMenuStrip.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this._statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _dockPanel
            // 
            this._dockPanel.AllowDrop = true;
            this._dockPanel.BackColor = System.Drawing.SystemColors.Control;
            this._dockPanel.Dock = DockStyle.Fill;
            this._dockPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._dockPanel.Location = new System.Drawing.Point(0, 24);
            this._dockPanel.Margin = new Padding(0);
            this._dockPanel.Name = "_dockPanel";
            this._dockPanel.Size = new System.Drawing.Size(913, 527);
            this._dockPanel.TabIndex = 3;
            // 
            // _mainTLP
            // 
            this._mainTLP.AutoSize = true;
            this._mainTLP.ColumnCount = 1;
            this._mainTLP.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mainTLP.Controls.Add(this._mainMenuStrip, 0, 0);
            this._mainTLP.Controls.Add(this._toolStrip, 0, 1);
            this._mainTLP.Controls.Add(this._statusStrip, 0, 3);
            this._mainTLP.Controls.Add(this._dockPanel, 0, 2);
            this._mainTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainTLP.Location = new System.Drawing.Point(0, 0);
            this._mainTLP.Name = "_mainTLP";
            this._mainTLP.RowCount = 4;
            this._mainTLP.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this._mainTLP.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this._mainTLP.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mainTLP.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this._mainTLP.Size = new System.Drawing.Size(768, 573);
            this._mainTLP.TabIndex = 0;
            // 
            // _mainMenuStrip
            // 
            this._mainMenuStrip.Dock = DockStyle.Fill;
            this._mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this._mainMenuStrip.Name = "_mainMenuStrip";
            this._mainMenuStrip.RenderMode = ToolStripRenderMode.System;
            this._mainMenuStrip.Size = new System.Drawing.Size(913, 24);
            this._mainMenuStrip.TabIndex = 0;
            this._mainMenuStrip.Text = "_mainMenuStrip";
            // 
            // _toolStrip
            // 
            this._toolStrip.Dock = DockStyle.Fill;
            this._toolStrip.AutoSize = true;
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.RenderMode = ToolStripRenderMode.System;
            this._toolStrip.Size = new System.Drawing.Size(913, 24);
            this._toolStrip.TabIndex = 1;
            this._toolStrip.Text = "_toolStrip";
            // 
            // _statusStrip
            // 
            this._statusStrip.Dock = DockStyle.Fill;
            this._statusStrip.Location = new System.Drawing.Point(0, 0);
            this._statusStrip.Name = "_statusStrip";
            this._statusStrip.Size = new System.Drawing.Size(913, 22);
            this._statusStrip.TabIndex = 2;
            this._statusStrip.Text = "_statusStrip";
            //
            // MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(768, 573);
            this.Controls.Add(this._mainTLP);
            this.KeyPreview = true;
            this.MainMenuStrip = _mainMenuStrip;
            this.Name = "MainForm";
            this.Text = " ";
            this._mainTLP.ResumeLayout(false);
            this._mainTLP.PerformLayout();
            this._mainMenuStrip.ResumeLayout(false);
            this._mainMenuStrip.PerformLayout();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this._statusStrip.ResumeLayout(false);
            this._statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Methods

        /// <summary>
        /// Holds the last seen window state for the Resize handler; it is overwritten in Shown
        /// before first use.
        /// </summary>
        private FormWindowState _lastWindowState = FormWindowState.Maximized;

        /// <summary>
        /// Disposes the designer container only when called from Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region IVisualStyle Members

        /// <summary>
        /// Returns false, so the form does not define its own visual style; virtual so a derived
        /// form can override it.
        /// </summary>
        public virtual bool ItselfDefinesTheVisualStyle
        {
            get { return false; }
        }

        /// <summary>
        /// Does nothing here; derived forms may override it to apply their own style.
        /// </summary>
        public virtual void ApplyVisualStyle() { }

        #endregion
    }
}

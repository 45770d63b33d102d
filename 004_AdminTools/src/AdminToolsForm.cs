using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows;
using ZENDALOR;

namespace AdminTools {
    public partial class AdminToolsForm : Form, IVisualStyle {
        #region Implements IVisualStyle

        /// <summary>
        /// Returning false leaves styling to the shared VisualStyle.Apply call hooked in the
        /// constructor, so ApplyVisualStyle stays empty.
        /// </summary>
        public bool ItselfDefinesTheVisualStyle {
            get { return false; }
        }

        public void ApplyVisualStyle() {
        }
        #endregion
        private LogWindow _logWindow;
        private ArchivesWindow _archivesWindow;
        private SettingsWindow _settingsWindow;

        public AdminToolsForm() {
            InitializeComponent();

            // Skips building child windows when hosted by the forms designer.
            if (DesignMode) return;
            _logWindow = new LogWindow();
            _logTP.Controls.Add(_logWindow);
            // Each window is given the tab page that hosts it.
            _logWindow.OwnerTabPage = _logTP;
            _logWindow.Dock = DockStyle.Fill;
            _logWindow.LoadLog(Utils.Log);
            // Unlike the log window, the archive and settings windows are not docked to fill their
            // tab.
            // The archive copies its telegram and flight handlers from the main telegram and flight
            // windows, which only the workstations create: they are registered here under the names
            // the archive looks up.
            Arm.Current.Elements.Add("TelegramsListWindow", new TelegramsListWindow());
            Arm.Current.Elements.Add("FlightsListWindow", new FlightsListWindowOBREREN());
            _archivesWindow = new ArchivesWindow();
                        _archiveTP.Controls.Add(_archivesWindow);
            _archivesWindow.OwnerTabPage = _archiveTP;
            _settingsWindow = new SettingsWindow();
                        _settingsTP.Controls.Add(_settingsWindow);
            _settingsWindow.OwnerTabPage = _settingsTP;
            // Style is applied on Load, once every child window has been added.
            Load += (s, e) => VisualStyle.Apply(this);
        }
    }
}

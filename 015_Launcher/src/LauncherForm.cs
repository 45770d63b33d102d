using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BaseCommonLibrary;
using ZENDALOR;

namespace Launcher
{
    public partial class LauncherForm : Form
    {
        public LauncherForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the designer-built window exists first.
            Initialize();
        }

        private void Initialize()
        {
            List<WorkplaceType> workplaceTypes = new List<WorkplaceType>();
            // Collects every WorkplaceType value that EnumHandler returns.
            foreach (WorkplaceType currentWorkplace in EnumHandler.GetEnumValues(typeof (WorkplaceType)))
            {
                workplaceTypes.Add(currentWorkplace);
            }
            // The types are listed by description; a double click starts the GUI program beside
            // this one for the chosen type, which then reads Settings/Settings_<type>.xml.
            ListBox workplacesBox = new ListBox { Dock = DockStyle.Fill, FormattingEnabled = true, DataSource = workplaceTypes };
            workplacesBox.Format += (sender, e) => e.Value = e.ListItem.GetEnumDescription();
            workplacesBox.DoubleClick += (sender, e) =>
                Process.Start(new ProcessStartInfo(Path.Combine(Utils.GetStartupPath(), "ZENDALOR.GUI.exe"), workplacesBox.SelectedItem.ToString())
                    { WorkingDirectory = Utils.GetStartupPath() }); // the GUI reads Data/ (window layouts) below its working folder
            Controls.Add(workplacesBox);
        }
    }
}

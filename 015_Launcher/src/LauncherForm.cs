using System.Collections.Generic;
using System.Windows.Forms;
using BaseCommonLibrary;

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
        }
    }
}

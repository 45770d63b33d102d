/*
 * Builds the designer layout, then, outside design mode, sets a header and hooks the Load event so
 * a visual style is applied to this window.
 */
using System.Windows.Forms;

namespace ControlsAndWindows
{
	public partial class TelegramBlankWindow : ToolWindow
	{
        public TelegramBlankWindow()
			: base()
		{
			InitializeComponent();
			
			if (DesignMode)
				return;

			Header = "Бланк телеграммы";
			InitializeEvents();
		}

		private void InitializeEvents()
		{
            Load += (s, e) =>
            {
                ZENDALOR.VisualStyle.Apply(this);
            };
		}
	}
}

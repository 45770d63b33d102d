using System;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
	/// <summary>
	/// Rich text box with the same logged, swallowed failure handling as SListView and SDataGridView.
	/// </summary>
	public class SRichTextBox : RichTextBox
	{
		protected override void WndProc(ref Message m)
		{
			ExecuteWndProc(ref m);
		}

		/// <summary>
		/// A failed message is logged once and dropped, not rethrown.
		/// </summary>
		protected virtual void ExecuteWndProc(ref Message m)
		{
			try
			{
				base.WndProc(ref m);
			}
			catch (Exception ex)
			{
				Utils.LogErrorOnce("SRichTextBox.WndProc", ex);
			}
		}
	}//public class SRichTextBox
}

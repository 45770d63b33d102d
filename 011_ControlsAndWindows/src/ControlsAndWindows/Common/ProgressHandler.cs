/*
 * Reports progress in a status strip. The constructor adds a hidden progress bar and label to the
 * given strip. Both Update overloads hand UpdateView to the strip's thread through
 * GuiUtils.BeginInvoke. UpdateView clamps the percentage to 0..100 and shows the bar and any
 * non-empty message only while the value is below 100.
 */
using System;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace ControlsAndWindows.Common
{
	/// <summary>
	/// Показывает ход длительных операций (ShowProgressHandler.DefaultUpdate) в строке состояния
	/// главной формы: полоса прогресса и текст. По завершении (100%) полоса скрывается.
	/// </summary>
	public class ProgressHandler : ShowProgressHandler
	{
		private readonly StatusStrip _statusStrip;
		private readonly ToolStripProgressBar _progressBar;
		private readonly ToolStripStatusLabel _messageLabel;

		public ProgressHandler(StatusStrip statusStrip)
		{
			if (ReferenceEquals(null, statusStrip))
				throw new ArgumentNullException("statusStrip");

			_statusStrip = statusStrip;

			_progressBar = new ToolStripProgressBar() { Minimum = 0, Maximum = 100, Visible = false };
			_messageLabel = new ToolStripStatusLabel() { Visible = false };

			_statusStrip.Items.Add(_progressBar);
			_statusStrip.Items.Add(_messageLabel);
		}

		public override void Update(int percent, string message, int priority = 1)
		{
			GuiUtils.BeginInvoke(_statusStrip, () => UpdateView(percent, message), true);
		}

		public override bool Update(int proccesedCount, int overallCount, string message, int priority = 1)
		{
			// Counts become a percentage with 64-bit multiplication so large counts do not
			// overflow; for example, 3 of 8 gives 37. A zero or negative total counts as finished.
			int percent = overallCount > 0 ? (int)(proccesedCount * 100L / overallCount) : 100;
			return GuiUtils.BeginInvoke(_statusStrip, () => UpdateView(percent, message), true);
		}

		private void UpdateView(int percent, string message)
		{
			percent = Math.Max(_progressBar.Minimum, Math.Min(_progressBar.Maximum, percent));
			bool inProgress = percent < _progressBar.Maximum;

			_progressBar.Value = percent;
			_progressBar.Visible = inProgress;
			_messageLabel.Text = message;
			_messageLabel.Visible = inProgress && !string.IsNullOrEmpty(message);
		}
	}//public class ProgressHandler
}

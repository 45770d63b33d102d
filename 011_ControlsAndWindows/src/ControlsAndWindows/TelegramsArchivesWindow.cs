/*
 * Shows telegrams stored for a chosen UTC period in a dockable tool window: a period picker on the
 * left, a list above, and the selected telegram's text below. Pressing the load button checks the
 * period and the database connection. It then hands the period to a BackgroundWorker, which
 * fetches telegrams off the UI thread. The completion handler runs back on the UI thread, turns
 * the button on again and rebuilds the list. Selecting a row copies that telegram's full text into
 * the read-only box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BaseCommonLibrary;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// Архив телеграмм: телеграммы за выбранный период, загруженные из базы данных
	/// (Manager.DataConnection.GetTelegrams). Выбранная телеграмма показывается ниже списка.
	/// </summary>
	public class TelegramsArchivesWindow : ToolWindow
	{
		private SplitContainer _splitContainer;
		private ChooseTimeRangeControl _chooseTimeRangeControl;
		private SplitContainer _listSplitContainer;
		private SListView _listView;
		private SRichTextBox _textBox;
		private BackgroundWorker _worker;

		public TelegramsArchivesWindow()
		{
			InitializeComponent();

			// Everything below reads Manager and wires events, so it runs only when the control is
			// not in design mode.
			if (DesignMode) return;

			Header = "Архив телеграмм";
			ImageKey = "database_table.png";

			_chooseTimeRangeControl.ShowOkCancelButton = true;
			_chooseTimeRangeControl.OkButton.Text = "Загрузить";
			_chooseTimeRangeControl.CancelButton.Visible = false;
			// The default period runs from midnight of the current UTC day up to the current UTC
			// time.
			_chooseTimeRangeControl.From = Manager.CurrentUTCTime.Date;
			_chooseTimeRangeControl.To = Manager.CurrentUTCTime;
			_chooseTimeRangeControl.OkButtonClick += (s, e) => StartLoad();

			_listView.SelectedIndexChanged += (s, e) =>
			{
				// Text is shown only for exactly one selected row; no selection, or an item
				// without a Telegram tag, clears the box.
				Telegram telegram = _listView.SelectedItems.Count == 1 ? _listView.SelectedItems[0].Tag as Telegram : null;
				_textBox.Text = ReferenceEquals(null, telegram) ? "" : telegram.Text;
			};

			_worker.DoWork += (s, e) =>
			{
				// The argument is the tuple built in StartLoad, so the cast must match its type.
				Tuple<DateTime, DateTime> range = (Tuple<DateTime, DateTime>)e.Argument;
				// This runs on the worker thread; the last two arguments are passed at the full
				// long range.
				e.Result = Manager.DataConnection.GetTelegrams(range.Item1, range.Item2, long.MinValue, long.MaxValue);
			};
			_worker.RunWorkerCompleted += OnWorkerCompleted;
		}

		private void StartLoad()
		{
			// A second RunWorkerAsync while the worker is busy would throw, so repeated clicks
			// during a load are ignored.
			if (_worker.IsBusy)
				return;

			if (_chooseTimeRangeControl.From > _chooseTimeRangeControl.To)
			{
				MessageBoxWindow.Show("Некорректный интервал \"От/До\"", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (ReferenceEquals(null, Manager.DataConnection))
			{
				MessageBoxWindow.Show("Нет соединения с базой данных", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The button stays disabled until OnWorkerCompleted turns it back on.
			_chooseTimeRangeControl.OkButton.Enabled = false;
			_worker.RunWorkerAsync(Tuple.Create(_chooseTimeRangeControl.From, _chooseTimeRangeControl.To));
		}

		private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The button is turned on before the error check so a failed load also releases it.
			_chooseTimeRangeControl.OkButton.Enabled = true;

			if (!ReferenceEquals(null, e.Error))
			{
				Utils.Log.Add(e.Error);
				MessageBoxWindow.Show(e.Error);
				return;
			}

			// A result that is not a Telegram[] becomes an empty array, so the list is simply
			// cleared.
			Telegram[] telegrams = e.Result as Telegram[] ?? new Telegram[0];

			_listView.BeginUpdate();
			_listView.Items.Clear();
			foreach (Telegram telegram in telegrams)
			{
				string text = telegram.Text ?? "";
				// Carriage returns and line feeds become spaces so each telegram fits on one row;
				// the full text stays on the Tag.
				ListViewItem item = new ListViewItem(new string[] {
					telegram.TelegramReceivingDateTime.ToString("dd.MM.yyyy HH:mm:ss"),
					telegram.Type.ToString(),
					text.Replace("\r", " ").Replace("\n", " ") });
				item.Tag = telegram;
				_listView.Items.Add(item);
			}
			_listView.EndUpdate();
			// Clear removed the selection, so the old text is dropped too.
			_textBox.Text = "";
		}

		private void InitializeComponent()
		{
			_splitContainer = new SplitContainer();
			_chooseTimeRangeControl = new ChooseTimeRangeControl();
			_listSplitContainer = new SplitContainer();
			_listView = new SListView();
			_textBox = new SRichTextBox();
			_worker = new BackgroundWorker();
			((ISupportInitialize)_splitContainer).BeginInit();
			_splitContainer.Panel1.SuspendLayout();
			_splitContainer.Panel2.SuspendLayout();
			_splitContainer.SuspendLayout();
			((ISupportInitialize)_listSplitContainer).BeginInit();
			_listSplitContainer.Panel1.SuspendLayout();
			_listSplitContainer.Panel2.SuspendLayout();
			_listSplitContainer.SuspendLayout();
			SuspendLayout();
			//
			// _chooseTimeRangeControl
			//
			_chooseTimeRangeControl.Dock = DockStyle.Fill;
			_chooseTimeRangeControl.HeaderLabelText = "Период";
			_chooseTimeRangeControl.Name = "_chooseTimeRangeControl";
			//
			// _listView
			//
			_listView.Columns.Add("Time", "Время", 130);
			_listView.Columns.Add("Type", "Тип", 60);
			_listView.Columns.Add("Text", "Текст", 400);
			_listView.Dock = DockStyle.Fill;
			_listView.FullRowSelect = true;
			_listView.HideSelection = false;
			_listView.MultiSelect = false;
			_listView.Name = "_listView";
			_listView.UseCompatibleStateImageBehavior = false;
			_listView.View = View.Details;
			//
			// _textBox
			//
			_textBox.Dock = DockStyle.Fill;
			_textBox.Name = "_textBox";
			_textBox.ReadOnly = true;
			//
			// _listSplitContainer
			//
			_listSplitContainer.Dock = DockStyle.Fill;
			_listSplitContainer.Name = "_listSplitContainer";
			_listSplitContainer.Orientation = Orientation.Horizontal;
			_listSplitContainer.Panel1.Controls.Add(_listView);
			_listSplitContainer.Panel2.Controls.Add(_textBox);
			_listSplitContainer.Size = new System.Drawing.Size(430, 400);
			_listSplitContainer.SplitterDistance = 250;
			//
			// _splitContainer
			//
			_splitContainer.Dock = DockStyle.Fill;
			_splitContainer.FixedPanel = FixedPanel.Panel1;
			_splitContainer.Name = "_splitContainer";
			_splitContainer.Panel1.Controls.Add(_chooseTimeRangeControl);
			_splitContainer.Panel2.Controls.Add(_listSplitContainer);
			_splitContainer.Size = new System.Drawing.Size(680, 400);
			_splitContainer.SplitterDistance = 240;
			//
			// TelegramsArchivesWindow
			//
			Controls.Add(_splitContainer);
			Name = "TelegramsArchivesWindow";
			Size = new System.Drawing.Size(680, 400);
			_listSplitContainer.Panel1.ResumeLayout(false);
			_listSplitContainer.Panel2.ResumeLayout(false);
			((ISupportInitialize)_listSplitContainer).EndInit();
			_listSplitContainer.ResumeLayout(false);
			_splitContainer.Panel1.ResumeLayout(false);
			_splitContainer.Panel2.ResumeLayout(false);
			((ISupportInitialize)_splitContainer).EndInit();
			_splitContainer.ResumeLayout(false);
			ResumeLayout(false);
		}
	}//public class TelegramsArchivesWindow
}

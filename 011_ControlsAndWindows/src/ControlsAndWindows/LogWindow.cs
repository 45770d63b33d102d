/*
 * A dockable tool window that lists log records beside a detail text pane, and can load records
 * from a saved session file. The constructor sets up a ListViewHandler with columns and toolbar
 * buttons, then wires events. The handler calls UpdateListViewItem to fill each row's cells.
 * Selecting a row writes that record's fields into the text box. The open button or LoadSession
 * deserializes a session file and passes its log to LoadLog, which hands the records to the
 * handler; the refresh button and F5 both call UpdateList(null).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using BaseCommonLibrary;

namespace ControlsAndWindows
{
    public class LogWindow : ToolWindow
    {
        protected ListViewHandler _listViewHandler;
        IContainer components;
        SplitContainer _splitContainer;
        SpecialListView _specialListView;
        TextBox _textBox;
        private ToolStripButton _openTSB;
        private ToolStripButton _refreshTSB;
        private OpenFileDialog _openFileDialog;

        public LogWindow()
        {
            InitializeComponent();

            // In the designer the runtime setup below is skipped, leaving only the controls built
            // by InitializeComponent.
            if (DesignMode) return;

            _listViewHandler = new ListViewHandler("Log", true);
            _listViewHandler.SupportIconsInColumns = true;
            // Rows are grouped by the record's Type text; the cast assumes every item is a
            // LogRecord.
            _listViewHandler.GetItemGroupMethod = (r) => (r as LogRecord).Type.ToString();
            // Registers UpdateListViewItem as the method that fills rows for LogRecord items.
            _listViewHandler.UpdateListViewItemMethods.Add(new Tuple<System.Type, UpdateListViewItem>(typeof(LogRecord), UpdateListViewItem));

            _listViewHandler.Columns = new List<ColumnHeaderInfo>();
            // The two icon columns carry an image key in their sub-item Tag rather than text.
            // Column keys must match the names looked up in SubItems in UpdateListViewItem and
            // ItemSelectionChanged.
            _listViewHandler.AddColumn("SelectionImage", "", 25, true, true, false);
            _listViewHandler.AddColumn("Image", "", 25, true, true, false);
            _listViewHandler.AddColumn("Time", "Время", 100, false, false, true);
            _listViewHandler.AddColumn("Type", "Тип", 100, false, false, true);
            _listViewHandler.AddColumn("Text", "Текст", 200, false, false, true);
            _listViewHandler.AddColumn("Comment", "Комментарий", 200, false, false, true);
            _listViewHandler.AddColumn("Attachment", "Приложение", 200, false, false, true);
            _listViewHandler.SetColumnsDisplayIndexes();
            _listViewHandler.SpecialListView = _specialListView;

            // Overrides the designer's ReadOnly = true so the detail text can be edited; the next
            // row selection replaces any edits.
            _textBox.ReadOnly = false;

            _openTSB.Image = ZENDALOR.Resources.AllImages["folder_explore.png"];
            _refreshTSB.Image = ZENDALOR.Resources.AllImages["arrow_refresh.png"];
            _specialListView.ToolStrip.Items.Add(_openTSB);
            _specialListView.ToolStrip.Items.Add(_refreshTSB);

            Header = "История событий";
            ImageKey = "script_lightning.png";

            InitializeEvents();
        }

        private void InitializeEvents()
        {
            this.Load += (s, e) =>
            {
                ZENDALOR.VisualStyle.Apply(this);
            };

            _openTSB.Click += (s, e) =>
                {
                    if (_openFileDialog.ShowDialog() == DialogResult.OK)
                        LoadSession(_openFileDialog.FileName);
                };

            _refreshTSB.Click += (s, e) => _listViewHandler.UpdateList(null);

            _textBox.PreviewKeyDown += (s, e) =>
                {
                    // Ctrl+W toggles word wrap in the detail pane, which starts unwrapped.
                    if (e.Control && e.KeyCode == Keys.W)
                        _textBox.WordWrap = !_textBox.WordWrap;
                };

            var listView = _specialListView.ListView;

            listView.PreviewKeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.F5)
                        _listViewHandler.UpdateList(null);
                };

            listView.ItemSelectionChanged += (s, e) =>
                {
                    // Swaps the checkbox image key so the selection column follows the row's
                    // selected state.
                    if (e.Item.SubItems.ContainsKey("SelectionImage"))
                    {
                        e.Item.SubItems["SelectionImage"].Tag = e.IsSelected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
                    }
                };

            listView.SelectedIndexChanged += (s, e) =>
				{
					if (_specialListView.ListView.SelectedItems.Count == 0)
						return;
					// Only the first selected item is shown in the detail pane.
					var li = _specialListView.ListView.SelectedItems[0];
					var rec = li.Tag as LogRecord;
					if (ReferenceEquals(null, rec))
						return;
					// The header line has the time with milliseconds, then the type. For example,
					// an Error record at 14:05:09.123 gives "14:05:09.123 Error" and a CRLF. Text
					// and comment follow on their own lines, and the attachment comes last with no
					// trailing newline.
					var text = rec.Time.ToString("HH:mm:ss.fff ") + (!ReferenceEquals(null, rec.Type) ? rec.Type : 0) + "\r\n";
					if (!String.IsNullOrEmpty(rec.Text))
						text += rec.Text + "\r\n";
					if (!String.IsNullOrEmpty(rec.Comment))
						text += rec.Comment + "\r\n";
					if (!ReferenceEquals(null, rec.Attachment))
						text += rec.Attachment.ToString();
					_textBox.Text = text;
				};
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization, as are the other two
        /// properties below.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ListViewHandler ListViewHandler
        {
            get { return _listViewHandler; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ToolStripButton RefreshTSB
        {
            get { return _refreshTSB; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Orientation Orientation
        {
            get { return _splitContainer.Orientation; }
            set { _splitContainer.Orientation = value; }
        }

        public void LoadSession(string fileName)
        {
            // A missing file returns silently. Any exception from deserializing or loading is
            // added to Utils.Log and not rethrown.
            if (!File.Exists(fileName)) return;

            try
            {
                var sessionData = StaticSerializer.DeserializeFromBinary<ZENDALOR.SessionLogData>(fileName);
                
                LoadLog(sessionData.Log);
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
            }
        }

        public void LoadLog(Logger log)
        {
            // Wraps the logger's record list in a new EventedList before passing it to the
            // handler.
            _listViewHandler.SetItems(new EventedList<LogRecord>(log.Records.List), null);
        }

        void UpdateListViewItem(ListViewItem listViewItem, object item)
        {
            var logRecord = (LogRecord)item;
            // Record types other than the three listed keep an empty image key.
            var image = "";
            switch (logRecord.Type)
            {
                case (LogRecordType.Information):
                    image = "information.png"; break;
                case (LogRecordType.Error):
                    image = "error.png"; break;
                case (LogRecordType.Warning):
                    image = "exclamation.png"; break;
            }

            // Each cell is written only if a sub-item with that key exists on the row.
            if(listViewItem.SubItems.ContainsKey("SelectionImage"))
                listViewItem.SubItems["SelectionImage"].Tag = listViewItem.Selected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
            if (listViewItem.SubItems.ContainsKey("Image"))
                listViewItem.SubItems["Image"].Tag = image;
            if(listViewItem.SubItems.ContainsKey("Time"))
                listViewItem.SubItems["Time"].Text = logRecord.Time.ToString("dd MMM HH:mm:ss");
            if(listViewItem.SubItems.ContainsKey("Text"))
                listViewItem.SubItems["Text"].Text = Utils.RPNLT(logRecord.Text);
            if (listViewItem.SubItems.ContainsKey("Comment"))
                listViewItem.SubItems["Comment"].Text = Utils.RPNLT(logRecord.Comment);
            if (listViewItem.SubItems.ContainsKey("Attachment"))
                listViewItem.SubItems["Attachment"].Text = !ReferenceEquals(null, logRecord.Attachment) ? Utils.RPNLT(logRecord.Attachment.ToString()) : "";

            // Redraws just this row, and only when it belongs to a list view, so the new tags and
            // text appear.
            if (!ReferenceEquals(null, listViewItem.ListView))
                listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The split container holds the list in Panel1 and the monospaced text box in Panel2. The
        /// two buttons are created here but are added to the list's toolbar in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this._splitContainer = new System.Windows.Forms.SplitContainer();
            this._specialListView = new ControlsAndWindows.SpecialListView();
            this._textBox = new System.Windows.Forms.TextBox();
            this._openTSB = new System.Windows.Forms.ToolStripButton();
            this._refreshTSB = new System.Windows.Forms.ToolStripButton();
            this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // _splitContainer
            // 
            this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainer.Location = new System.Drawing.Point(0, 0);
            this._splitContainer.Margin = new System.Windows.Forms.Padding(0);
            this._splitContainer.Name = "_splitContainer";
            // 
            // _splitContainer.Panel1
            // 
            this._splitContainer.Panel1.Controls.Add(this._specialListView);
            // 
            // _splitContainer.Panel2
            // 
            this._splitContainer.Panel2.Controls.Add(this._textBox);
            this._splitContainer.Size = new System.Drawing.Size(629, 390);
            this._splitContainer.SplitterDistance = 301;
            this._splitContainer.TabIndex = 1;
            // 
            // _specialListView
            // 
            this._specialListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._specialListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._specialListView.Location = new System.Drawing.Point(0, 0);
            this._specialListView.Margin = new System.Windows.Forms.Padding(0);
            this._specialListView.Name = "_specialListView";
            this._specialListView.Size = new System.Drawing.Size(301, 390);
            this._specialListView.TabIndex = 0;
            // 
            // _textBox
            // 
            this._textBox.AcceptsReturn = true;
            this._textBox.AcceptsTab = true;
            this._textBox.BackColor = System.Drawing.SystemColors.Window;
            this._textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._textBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._textBox.HideSelection = false;
            this._textBox.Location = new System.Drawing.Point(0, 0);
            this._textBox.Margin = new System.Windows.Forms.Padding(0);
            this._textBox.Multiline = true;
            this._textBox.Name = "_textBox";
            this._textBox.ReadOnly = true;
            this._textBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._textBox.Size = new System.Drawing.Size(324, 390);
            this._textBox.TabIndex = 0;
            this._textBox.WordWrap = false;
            // 
            // _openTSB
            // 
            this._openTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._openTSB.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this._openTSB.Name = "_openTSB";
            this._openTSB.Size = new System.Drawing.Size(82, 22);
            this._openTSB.Text = "Открыть...";
            // 
            // _refreshTSB
            // 
            this._refreshTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._refreshTSB.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this._refreshTSB.Name = "_refreshTSB";
            this._refreshTSB.Size = new System.Drawing.Size(82, 22);
            this._refreshTSB.Text = "Обновить";
            // 
            // _openFileDialog
            // 
            this._openFileDialog.Filter = "Файлы сессий (*.pts)|*.pts";
            this._openFileDialog.FilterIndex = 0;
            this._openFileDialog.InitialDirectory = "C:\\Users\\Operator\\Desktop";
            this._openFileDialog.Title = "Выберите файл сессии";
            // 
            // LogWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._splitContainer);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LogWindow";
            this.Size = new System.Drawing.Size(629, 390);
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            this._splitContainer.Panel2.PerformLayout();
            this._splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

/*
 * Shows file paths through a ListViewHandler bound to a SpecialListView. Each string item is
 * rendered by UpdateListViewItem into a file name column and a full path column. Double-clicking a
 * row opens the selected path with Process.Start. The handler is exposed as FilesHandler so the
 * list can be filled from outside.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BaseCommonLibrary;
using ZENDALOR;

namespace ControlsAndWindows
{
	/// <summary>
	/// Список файлов (полные пути), например файлов-источников телеграммы. Двойной щелчок
	/// открывает файл связанной с ним программой.
	/// </summary>
	public class ShowFileListWindow : ToolWindow
	{
		private ListViewHandler _filesHandler;
		private SpecialListView _specialListView;

		public ShowFileListWindow()
		{
			InitializeComponent();

			if (DesignMode) return;

			Header = "Привязанные файлы";
			ImageKey = "page_attach.png";

			_filesHandler = new ListViewHandler("ShowFileListWindow", true);
			// The renderer is registered for the type string, which is why UpdateListViewItem
			// casts the item to string.
			_filesHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(string), UpdateListViewItem));
			_filesHandler.Columns = new List<ColumnHeaderInfo>();
			_filesHandler.AddColumn("Name", "Файл", 200, false, false, true);
			_filesHandler.AddColumn("Path", "Путь", 350, false, false, true);
			_filesHandler.SetColumnsDisplayIndexes();
			_filesHandler.SpecialListView = _specialListView;

			_specialListView.ListView.DoubleClick += OnListViewDoubleClick;
		}

		/// <summary>
		/// Список файлов
		/// </summary>
		public ListViewHandler FilesHandler
		{
			get { return _filesHandler; }
		}

		private void UpdateListViewItem(ListViewItem listViewItem, object item)
		{
			string fileName = (string)item;
			// For "C:\data\msg.txt", Name gets "msg.txt" and Path keeps the full path; a cell is
			// written only when a subitem with that key exists.
			if (listViewItem.SubItems.ContainsKey("Name"))
				listViewItem.SubItems["Name"].Text = Path.GetFileName(fileName);
			if (listViewItem.SubItems.ContainsKey("Path"))
				listViewItem.SubItems["Path"].Text = fileName;
		}

		private void OnListViewDoubleClick(object sender, EventArgs e)
		{
			string fileName = _specialListView.GetSelectedItem<string>();
			// With no selection or an empty path, no process is started.
			if (string.IsNullOrEmpty(fileName))
				return;

			try
			{
				// Process.Start with a file path opens the file in the program associated with its
				// type; failures such as a missing file are logged and shown as a message.
				System.Diagnostics.Process.Start(fileName);
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
				MessageBoxWindow.Show(ex.Message, "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
			}
		}

		private void InitializeComponent()
		{
			_specialListView = new SpecialListView();
			SuspendLayout();
			//
			// _specialListView
			//
			_specialListView.Dock = DockStyle.Fill;
			_specialListView.Name = "_specialListView";
			//
			// ShowFileListWindow
			//
			Controls.Add(_specialListView);
			Name = "ShowFileListWindow";
			Size = new System.Drawing.Size(560, 250);
			ResumeLayout(false);
		}
	}//public class ShowFileListWindow
}

/*
 * Lists the files of the RPL folder in the local data directory, with name, modification time and
 * size. The list is filled on Load and again by the refresh button. The load button and a double
 * click both send the selected files to FlightManager.ParseRplFiles. Each row's Tag holds the
 * file's full path, which links the listing to the parsing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BaseCommonLibrary;
using ZENDALOR;
using ZENDALOR.RPLFileParse;

namespace ControlsAndWindows
{
	/// <summary>
	/// Файлы РПЛ в локальной папке данных (PathToLocalData\RPLFiles). Двойной щелчок или кнопка
	/// "Загрузить" разбирают выбранные файлы (FlightManager.ParseRplFile).
	/// </summary>
	public class RPLFilesListWindow : ToolWindow
	{
		private ToolStrip _toolStrip;
		private ToolStripButton _refreshTSB;
		private ToolStripButton _parseTSB;
		private SListView _listView;

		public RPLFilesListWindow()
		{
			InitializeComponent();

			if (DesignMode) return;

			Header = "Файлы РПЛ";
			ImageKey = "page_white_stack.png";

			_refreshTSB.Image = Resources.AllImages["arrow_refresh.png"];
			_parseTSB.Image = Resources.AllImages["page_go.png"];

			_refreshTSB.Click += (s, e) => RefreshList();
			_parseTSB.Click += (s, e) => ParseSelectedFiles();
			_listView.DoubleClick += (s, e) => ParseSelectedFiles();
			Load += (s, e) => RefreshList();
		}

		/// <summary>
		/// Папка файлов РПЛ
		/// </summary>
		public static string RPLFilesDirectory
		{
			// Computed again on every read from the local data path and Utils.RPLFileExamplesDir.
			get { return Path.Combine(Utils.ExtendPathToLocalData(""), Utils.RPLFileExamplesDir); }
		}

		private void RefreshList()
		{
			try
			{
				_listView.BeginUpdate();
				_listView.Items.Clear();

				// A missing folder leaves the list empty; this return still runs finally, so
				// EndUpdate matches BeginUpdate.
				if (!Directory.Exists(RPLFilesDirectory))
					return;

				IRPLFileAccessor accessor = new RPLFilesLocation_InLocalDirectory(RPLFilesDirectory);
				foreach (string fileName in accessor.GetFilesList())
				{
					// Rooted names are kept as they are and other names are joined to the folder,
					// so "a.rpl" becomes a path inside RPLFilesDirectory.
					string fullName = Path.IsPathRooted(fileName) ? fileName : Path.Combine(RPLFilesDirectory, fileName);
					FileInfo info = new FileInfo(fullName);
					// A name whose file does not exist still gets a row, but its time and size
					// cells are empty.
					ListViewItem item = new ListViewItem(new string[] { info.Name,
						info.Exists ? info.LastWriteTime.ToString("dd.MM.yyyy HH:mm") : "",
						info.Exists ? info.Length.ToString() : "" });
					item.Tag = fullName;
					_listView.Items.Add(item);
				}
			}
			catch (Exception ex)
			{
				// Listing errors are only logged, not shown to the user.
				Utils.Log.Add(ex);
			}
			finally
			{
				_listView.EndUpdate();
			}
		}

		private void ParseSelectedFiles()
		{
			List<string> fileNames = new List<string>();
			foreach (ListViewItem item in _listView.SelectedItems)
				fileNames.Add((string)item.Tag);

			// With no row selected, nothing is parsed.
			if (fileNames.Count == 0)
				return;

			try
			{
				FlightManager.ParseRplFiles(fileNames);
			}
			catch (Exception ex)
			{
				// A parse failure is both logged and shown in a message box.
				Utils.Log.Add(ex);
				MessageBoxWindow.Show(ex);
			}
		}

		private void InitializeComponent()
		{
			_toolStrip = new ToolStrip();
			_refreshTSB = new ToolStripButton();
			_parseTSB = new ToolStripButton();
			_listView = new SListView();
			_toolStrip.SuspendLayout();
			SuspendLayout();
			//
			// _toolStrip
			//
			_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			_toolStrip.Items.AddRange(new ToolStripItem[] { _refreshTSB, _parseTSB });
			_toolStrip.Name = "_toolStrip";
			//
			// _refreshTSB
			//
			_refreshTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
			_refreshTSB.Name = "_refreshTSB";
			_refreshTSB.ToolTipText = "Обновить";
			//
			// _parseTSB
			//
			_parseTSB.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			_parseTSB.Name = "_parseTSB";
			_parseTSB.Text = "Загрузить";
			//
			// _listView
			//
			_listView.Columns.Add("Name", "Файл", 250);
			_listView.Columns.Add("Time", "Изменен", 120);
			_listView.Columns.Add("Size", "Размер", 80);
			_listView.Dock = DockStyle.Fill;
			_listView.FullRowSelect = true;
			_listView.HideSelection = false;
			_listView.Name = "_listView";
			_listView.UseCompatibleStateImageBehavior = false;
			_listView.View = View.Details;
			//
			// RPLFilesListWindow
			//
			Controls.Add(_listView);
			Controls.Add(_toolStrip);
			Name = "RPLFilesListWindow";
			Size = new System.Drawing.Size(450, 300);
			_toolStrip.ResumeLayout(false);
			_toolStrip.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}//public class RPLFilesListWindow
}

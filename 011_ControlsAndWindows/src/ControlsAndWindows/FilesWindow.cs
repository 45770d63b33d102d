/*
 * Lists the source files of a flight and lets the user open a file or its containing folder.
 * Either action is reached by double-click or the context menu. Setting Flight rebuilds the list:
 * FlightSourceFile sources are added as they are, and each Telegram is expanded into one entry per
 * source file path. Both actions take the selected FlightSourceFile and start a shell process on a
 * path, logging any exception and showing its message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZENDALOR;
using BaseCommonLibrary;
using ControlsAndWindows.Common;

namespace ControlsAndWindows
{
	public class FilesWindow : ToolWindow
	{
		private Flight _flight;

		private System.ComponentModel.IContainer components;
		private ListBox _filesBox;

		private ContextMenuStrip _cms;
		private ToolStripMenuItem _openFileItem;
		private ToolStripMenuItem _openFolderItem;

		public FilesWindow()
			: base()
		{
			InitializeComponent();

			if (DesignMode)
				return;

			// The designer's menu is replaced by one from GuiUtils, and the designer-created items
			// are moved onto it.
			_cms = GuiUtils.GetNewContextMenuStrip(true);
			_cms.Items.AddRange(new ToolStripItem[] { _openFileItem, _openFolderItem });
			_filesBox.ContextMenuStrip = _cms;

			Header = "Файлы";
			InitializeEvents();
		}

		private void InitializeEvents()
		{
			Load += new EventHandler((s, e) =>
				{
					VisualStyle.Apply(this);
				});
			// Double-click and the "Открыть" menu item share one handler, so both open the
			// selected file itself.
			_filesBox.DoubleClick += new EventHandler(OnFilesBoxClick);
			_openFileItem.Click += new EventHandler(OnFilesBoxClick);
			_openFolderItem.Click += OpenFolder;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Flight Flight
		{
			get
			{
				return _flight;
			}
			// The list is rebuilt on every set, even for the same flight. Sources that are neither
			// FlightSourceFile nor Telegram are skipped. A Telegram with two source paths yields
			// two entries, each showing only its file name.
			set
			{
				_flight = value;
				_filesBox.Items.Clear();
				foreach (IFlightSource s in _flight.Sources)
				{
					if (s is FlightSourceFile)
					{
                        var fSource = s as FlightSourceFile;
                        _filesBox.Items.Add(fSource);
					}
                    else if (s is Telegram)
                    {
                        foreach (string fileFullName in (s as Telegram).SourceFiles)
					    {
						    _filesBox.Items.Add(new FlightSourceFile { Text = System.IO.Path.GetFileName(fileFullName), Path = fileFullName });
					    }
                    }
				}
			}
		}

		private void OnFilesBoxClick(object sender, EventArgs e)
		{
			if (ReferenceEquals(null, _filesBox.SelectedItem))
				return;

			// The cast holds because the setter only ever adds FlightSourceFile items.
			var file = (FlightSourceFile)_filesBox.SelectedItem;

			try
			{
				System.Diagnostics.Process.Start(file.Path);
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
				MessageBoxWindow.Show(ex.Message, "Сообщение", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
			}
		}

		private void OpenFolder(object sender, EventArgs e)
		{
			if (ReferenceEquals(null, _filesBox.SelectedItem))
				return;

			var file = (FlightSourceFile)_filesBox.SelectedItem;

			try
			{
				String sourcePath = file.Path;

				// extract path
				string folderPath = System.IO.Path.GetDirectoryName(sourcePath);

				// GetDirectoryName gives null or empty for a root or a bare path, and then nothing
				// is opened.
				if (!string.IsNullOrEmpty(folderPath))
					System.Diagnostics.Process.Start(folderPath);
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
				MessageBoxWindow.Show(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._filesBox = new System.Windows.Forms.ListBox();
			this._cms = new System.Windows.Forms.ContextMenuStrip(this.components);
			this._openFileItem = new System.Windows.Forms.ToolStripMenuItem();
			this._openFolderItem = new System.Windows.Forms.ToolStripMenuItem();
			this._cms.SuspendLayout();
			this.SuspendLayout();
			// 
			// _filesBox
			// 
			this._filesBox.ContextMenuStrip = this._cms;
			this._filesBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._filesBox.FormattingEnabled = true;
			this._filesBox.Location = new System.Drawing.Point(0, 20);
			this._filesBox.Margin = new System.Windows.Forms.Padding(0);
			this._filesBox.Name = "_filesBox";
			this._filesBox.Size = new System.Drawing.Size(269, 370);
			this._filesBox.TabIndex = 1;
			// 
			// _cms
			// 
			this._cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._openFileItem,
            this._openFolderItem});
			this._cms.Name = "_cms";
			this._cms.Size = new System.Drawing.Size(266, 70);
			// 
			// _openFileItem
			// 
			this._openFileItem.Name = "_openFileItem";
			this._openFileItem.Size = new System.Drawing.Size(180, 22);
			this._openFileItem.Text = "Открыть";
			// 
			// _openFolderItem
			// 
			this._openFolderItem.Name = "_openFolderItem";
			this._openFolderItem.Size = new System.Drawing.Size(265, 22);
			this._openFolderItem.Text = "Открыть папку содержащую файл";
			// 
			// FilesWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._filesBox);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "FilesWindow";
			this.Size = new System.Drawing.Size(269, 390);
			this._cms.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}


}

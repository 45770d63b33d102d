namespace ControlsAndWindows
{
	partial class SpecialListView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._toolStrip = new System.Windows.Forms.ToolStrip();
			this._searchTSSB = new System.Windows.Forms.ToolStripSplitButton();
			this._searchCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
			this._joinByAndTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._joinByOrTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._invertTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._searchOrFilterTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._searchTSTB = new System.Windows.Forms.ToolStripTextBox();
			this._searchForward = new System.Windows.Forms.ToolStripButton();
			this._searchBack = new System.Windows.Forms.ToolStripButton();
			this._clearTSB = new System.Windows.Forms.ToolStripButton();
			this._printTSSB = new System.Windows.Forms.ToolStripSplitButton();
			this._printCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
			this._printFullTableTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._printSelectedRowsTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._printFullTableContentTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._printSelectedRowsContentTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._saveTSSB = new System.Windows.Forms.ToolStripSplitButton();
			this._saveCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
			this._saveFullTableTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._saveSelectedRowsTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._saveFullTableContentTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._saveSelectedRowsContentTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._splitContainer = new System.Windows.Forms.SplitContainer();
			this._flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this._listView = new ControlsAndWindows.SListView();
			this._tableLayoutPanel.SuspendLayout();
			this._toolStrip.SuspendLayout();
			this._searchCMS.SuspendLayout();
			this._printCMS.SuspendLayout();
			this._saveCMS.SuspendLayout();
			this._splitContainer.Panel1.SuspendLayout();
			this._splitContainer.Panel2.SuspendLayout();
			this._splitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			this._tableLayoutPanel.ColumnCount = 1;
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.Controls.Add(this._toolStrip, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._splitContainer, 0, 1);
			this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			this._tableLayoutPanel.RowCount = 2;
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.Size = new System.Drawing.Size(1613, 609);
			this._tableLayoutPanel.TabIndex = 0;
			// 
			// _toolStrip
			// 
			this._toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
			this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._searchTSSB,
            this._searchTSTB,
            this._searchForward,
            this._searchBack,
            this._clearTSB,
            this._printTSSB,
            this._saveTSSB});
			this._toolStrip.Location = new System.Drawing.Point(0, 0);
			this._toolStrip.Name = "_toolStrip";
			this._toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this._toolStrip.Size = new System.Drawing.Size(1613, 25);
			this._toolStrip.TabIndex = 0;
			this._toolStrip.Text = "_toolStrip";
			// 
			// _searchTSSB
			// 
			this._searchTSSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this._searchTSSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._searchTSSB.DropDown = this._searchCMS;
			this._searchTSSB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._searchTSSB.Name = "_searchTSSB";
			this._searchTSSB.Size = new System.Drawing.Size(16, 22);
			this._searchTSSB.Text = "toolStripSplitButton1";
			this._searchTSSB.ToolTipText = "Параметры поиска";
			// 
			// _searchCMS
			// 
			this._searchCMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._joinByAndTSMI,
            this._joinByOrTSMI,
            this._invertTSMI,
            this._searchOrFilterTSMI});
			this._searchCMS.Name = "_searchCMS";
			this._searchCMS.OwnerItem = this._searchTSSB;
			this._searchCMS.Size = new System.Drawing.Size(181, 92);
			// 
			// _joinByAndTSMI
			// 
			this._joinByAndTSMI.Name = "_joinByAndTSMI";
			this._joinByAndTSMI.Size = new System.Drawing.Size(32, 19);
			this._joinByAndTSMI.Text = "Объединять условия по И";
			// 
			// _joinByOrTSMI
			// 
			this._joinByOrTSMI.Name = "_joinByOrTSMI";
			this._joinByOrTSMI.Size = new System.Drawing.Size(32, 19);
			this._joinByOrTSMI.Text = "Объединять условия по ИЛИ";
			// 
			// _invertTSMI
			// 
			this._invertTSMI.Name = "_invertTSMI";
			this._invertTSMI.Size = new System.Drawing.Size(32, 19);
			this._invertTSMI.Text = "НЕ";
			// 
			// _searchOrFilterTSMI
			// 
			this._searchOrFilterTSMI.Name = "_searchOrFilterTSMI";
			this._searchOrFilterTSMI.Size = new System.Drawing.Size(32, 19);
			this._searchOrFilterTSMI.Text = "Поиск";
			// 
			// _searchTSTB
			// 
			this._searchTSTB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this._searchTSTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._searchTSTB.Margin = new System.Windows.Forms.Padding(0);
			this._searchTSTB.Name = "_searchTSTB";
			this._searchTSTB.Size = new System.Drawing.Size(100, 25);
			// 
			// _searchForward
			// 
			this._searchForward.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this._searchForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._searchForward.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._searchForward.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._searchForward.Name = "_searchForward";
			this._searchForward.Size = new System.Drawing.Size(23, 22);
			this._searchForward.Text = "Искать вперед";
			this._searchForward.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// _searchBack
			// 
			this._searchBack.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this._searchBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._searchBack.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._searchBack.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._searchBack.Name = "_searchBack";
			this._searchBack.Size = new System.Drawing.Size(23, 22);
			this._searchBack.Text = "Искать назад";
			this._searchBack.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// _clearTSB
			// 
			this._clearTSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this._clearTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this._clearTSB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._clearTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._clearTSB.Name = "_clearTSB";
			this._clearTSB.Size = new System.Drawing.Size(23, 22);
			this._clearTSB.Text = "x";
			this._clearTSB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._clearTSB.ToolTipText = "Сброс фильтра";
			// 
			// _printTSSB
			// 
			this._printTSSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this._printTSSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._printTSSB.DropDown = this._printCMS;
			this._printTSSB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._printTSSB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._printTSSB.Name = "_printTSSB";
			this._printTSSB.Size = new System.Drawing.Size(16, 22);
			this._printTSSB.Text = "Печать";
			this._printTSSB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._printTSSB.ToolTipText = "Печать";
			// 
			// _printCMS
			// 
			this._printCMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._printFullTableTSMI,
            this._printSelectedRowsTSMI,
            this._printFullTableContentTSMI,
            this._printSelectedRowsContentTSMI});
			this._printCMS.Name = "_printCMS";
			this._printCMS.OwnerItem = this._printTSSB;
			this._printCMS.Size = new System.Drawing.Size(181, 92);
			// 
			// _printFullTableTSMI
			// 
			this._printFullTableTSMI.Name = "_printFullTableTSMI";
			this._printFullTableTSMI.Size = new System.Drawing.Size(32, 19);
			this._printFullTableTSMI.Text = "Печать всей таблицы";
			// 
			// _printSelectedRowsTSMI
			// 
			this._printSelectedRowsTSMI.Name = "_printSelectedRowsTSMI";
			this._printSelectedRowsTSMI.Size = new System.Drawing.Size(32, 19);
			this._printSelectedRowsTSMI.Text = "Печать выделенных строк";
			// 
			// _printFullTableContentTSMI
			// 
			this._printFullTableContentTSMI.Name = "_printFullTableContentTSMI";
			this._printFullTableContentTSMI.Size = new System.Drawing.Size(32, 19);
			this._printFullTableContentTSMI.Text = "Печать содержимого всей таблицы";
			// 
			// _printSelectedRowsContentTSMI
			// 
			this._printSelectedRowsContentTSMI.Name = "_printSelectedRowsContentTSMI";
			this._printSelectedRowsContentTSMI.Size = new System.Drawing.Size(32, 19);
			this._printSelectedRowsContentTSMI.Text = "Печать содержимого выделенных строк";
			// 
			// _saveTSSB
			// 
			this._saveTSSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this._saveTSSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._saveTSSB.DropDown = this._saveCMS;
			this._saveTSSB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._saveTSSB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._saveTSSB.Name = "_saveTSSB";
			this._saveTSSB.Size = new System.Drawing.Size(16, 22);
			this._saveTSSB.Text = "Сохранить";
			this._saveTSSB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._saveTSSB.ToolTipText = "Сохранить";
			// 
			// _saveCMS
			// 
			this._saveCMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._saveFullTableTSMI,
            this._saveSelectedRowsTSMI,
            this._saveFullTableContentTSMI,
            this._saveSelectedRowsContentTSMI});
			this._saveCMS.Name = "_saveCMS";
			this._saveCMS.OwnerItem = this._saveTSSB;
			this._saveCMS.Size = new System.Drawing.Size(181, 92);
			// 
			// _saveFullTableTSMI
			// 
			this._saveFullTableTSMI.Name = "_saveFullTableTSMI";
			this._saveFullTableTSMI.Size = new System.Drawing.Size(32, 19);
			this._saveFullTableTSMI.Text = "Сохранить всю таблицу";
			// 
			// _saveSelectedRowsTSMI
			// 
			this._saveSelectedRowsTSMI.Name = "_saveSelectedRowsTSMI";
			this._saveSelectedRowsTSMI.Size = new System.Drawing.Size(32, 19);
			this._saveSelectedRowsTSMI.Text = "Сохранить выделенные строки";
			// 
			// _saveFullTableContentTSMI
			// 
			this._saveFullTableContentTSMI.Name = "_saveFullTableContentTSMI";
			this._saveFullTableContentTSMI.Size = new System.Drawing.Size(32, 19);
			this._saveFullTableContentTSMI.Text = "Сохранить содержимое всей таблицы";
			// 
			// _saveSelectedRowsContentTSMI
			// 
			this._saveSelectedRowsContentTSMI.Name = "_saveSelectedRowsContentTSMI";
			this._saveSelectedRowsContentTSMI.Size = new System.Drawing.Size(32, 19);
			this._saveSelectedRowsContentTSMI.Text = "Сохранить содержимое выделенных строк";
			// 
			// _splitContainer
			// 
			this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this._splitContainer.Location = new System.Drawing.Point(0, 25);
			this._splitContainer.Margin = new System.Windows.Forms.Padding(0);
			this._splitContainer.Name = "_splitContainer";
			this._splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// _splitContainer.Panel1
			// 
			this._splitContainer.Panel1.Controls.Add(this._flowLayoutPanel);
			this._splitContainer.Panel1Collapsed = true;
			// 
			// _splitContainer.Panel2
			// 
			this._splitContainer.Panel2.Controls.Add(this._listView);
			this._splitContainer.Size = new System.Drawing.Size(1613, 584);
			this._splitContainer.SplitterDistance = 90;
			this._splitContainer.TabIndex = 1;
			// 
			// _flowLayoutPanel
			// 
			this._flowLayoutPanel.AutoScroll = true;
			this._flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this._flowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this._flowLayoutPanel.Name = "_flowLayoutPanel";
			this._flowLayoutPanel.Size = new System.Drawing.Size(150, 90);
			this._flowLayoutPanel.TabIndex = 0;
			// 
			// _listView
			// 
			this._listView.AllowColumnReorder = true;
			this._listView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._listView.FullRowSelect = true;
			this._listView.HideSelection = false;
			this._listView.Location = new System.Drawing.Point(0, 0);
			this._listView.Margin = new System.Windows.Forms.Padding(0);
			this._listView.MultiSelect = false;
			this._listView.Name = "_listView";
			this._listView.ShowItemToolTips = true;
			this._listView.Size = new System.Drawing.Size(1613, 584);
			this._listView.TabIndex = 1;
			this._listView.UseCompatibleStateImageBehavior = false;
			this._listView.View = System.Windows.Forms.View.Details;
			// 
			// SpecialListView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "SpecialListView";
			this.Size = new System.Drawing.Size(1613, 609);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._toolStrip.ResumeLayout(false);
			this._toolStrip.PerformLayout();
			this._searchCMS.ResumeLayout(false);
			this._printCMS.ResumeLayout(false);
			this._saveCMS.ResumeLayout(false);
			this._splitContainer.Panel1.ResumeLayout(false);
			this._splitContainer.Panel2.ResumeLayout(false);
			this._splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region Private fields and methods
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.ToolStrip _toolStrip;
		private System.Windows.Forms.ToolStripSplitButton _searchTSSB;
		private System.Windows.Forms.ToolStripTextBox _searchTSTB;
		private System.Windows.Forms.ToolStripButton _searchForward;
		private System.Windows.Forms.ToolStripButton _searchBack;
		private System.Windows.Forms.SplitContainer _splitContainer;
		private System.Windows.Forms.FlowLayoutPanel _flowLayoutPanel;
		private System.Windows.Forms.ListView _listView;
		#endregion

		private System.Windows.Forms.ToolStripButton _clearTSB;
		private System.Windows.Forms.ContextMenuStrip _searchCMS;
		private System.Windows.Forms.ToolStripMenuItem _joinByAndTSMI;
		private System.Windows.Forms.ToolStripMenuItem _joinByOrTSMI;
		private System.Windows.Forms.ToolStripMenuItem _invertTSMI;
		private System.Windows.Forms.ToolStripMenuItem _searchOrFilterTSMI;
		private System.Windows.Forms.ToolStripSplitButton _printTSSB;
		private System.Windows.Forms.ContextMenuStrip _printCMS;
		private System.Windows.Forms.ToolStripMenuItem _printFullTableTSMI;
		private System.Windows.Forms.ToolStripMenuItem _printSelectedRowsTSMI;
		private System.Windows.Forms.ToolStripMenuItem _printFullTableContentTSMI;
		private System.Windows.Forms.ToolStripMenuItem _printSelectedRowsContentTSMI;
		private System.Windows.Forms.ToolStripSplitButton _saveTSSB;
		private System.Windows.Forms.ContextMenuStrip _saveCMS;
		private System.Windows.Forms.ToolStripMenuItem _saveFullTableTSMI;
		private System.Windows.Forms.ToolStripMenuItem _saveSelectedRowsTSMI;
		private System.Windows.Forms.ToolStripMenuItem _saveFullTableContentTSMI;
		private System.Windows.Forms.ToolStripMenuItem _saveSelectedRowsContentTSMI;
	}
}

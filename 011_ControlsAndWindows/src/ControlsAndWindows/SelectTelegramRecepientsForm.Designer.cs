using System.Drawing;
using System.Windows.Forms;

namespace ControlsAndWindows
{
	partial class SelectTelegramRecepientsForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._okButton = new Button();
			this._cancelButton = new Button();
			this._richTextBox = new SRichTextBox();
			this._splitContainer = new SplitContainer();
			this._uncheckAllButton = new Button();
			this._saveAsPatternButton = new Button();
			this._leftBottomTableLayoutPanel = new TableLayoutPanel();
			this._okCancelTableLayoutPanel = new TableLayoutPanel();
			this._tableLayoutPanel = new TableLayoutPanel();
			this._splitContainer.Panel2.SuspendLayout();
			this._splitContainer.SuspendLayout();
			this._leftBottomTableLayoutPanel.SuspendLayout();
			this._okCancelTableLayoutPanel.SuspendLayout();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _okButton
			// 
			this._okButton.AutoSize = true;
			this._okButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._okButton.Dock = DockStyle.Fill;
			this._okButton.Location = new Point(3, 3);
			this._okButton.MinimumSize = new Size(75, 0);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new Size(75, 23);
			this._okButton.TabIndex = 2;
			this._okButton.Text = "Ok";
			this._okButton.UseVisualStyleBackColor = true;
			// 
			// _cancelButton
			// 
			this._cancelButton.AutoSize = true;
			this._cancelButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._cancelButton.Dock = DockStyle.Fill;
			this._cancelButton.Location = new Point(84, 3);
			this._cancelButton.MinimumSize = new Size(75, 0);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new Size(75, 23);
			this._cancelButton.TabIndex = 3;
			this._cancelButton.Text = "Отмена";
			this._cancelButton.UseVisualStyleBackColor = true;
			// 
			// _richTextBox
			// 
			this._richTextBox.Dock = DockStyle.Fill;
			this._richTextBox.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			this._richTextBox.Location = new Point(0, 0);
			this._richTextBox.Name = "_richTextBox";
			this._richTextBox.Size = new Size(604, 80);
			this._richTextBox.TabIndex = 0;
			this._richTextBox.Text = "";
			// 
			// _splitContainer
			// 
			this._tableLayoutPanel.SetColumnSpan(this._splitContainer, 3);
			this._splitContainer.Dock = DockStyle.Fill;
			this._splitContainer.FixedPanel = FixedPanel.Panel1;
			this._splitContainer.Location = new Point(0, 0);
			this._splitContainer.Margin = new Padding(0);
			this._splitContainer.Name = "_splitContainer";
			this._splitContainer.Orientation = Orientation.Horizontal;
			// 
			// _splitContainer.Panel2
			// 
			this._splitContainer.Panel2.Controls.Add(this._richTextBox);
			this._splitContainer.Size = new Size(604, 513);
			this._splitContainer.SplitterDistance = 429;
			this._splitContainer.TabIndex = 7;
			// 
			// _uncheckAllButton
			// 
			this._uncheckAllButton.AutoSize = true;
			this._uncheckAllButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._uncheckAllButton.Dock = DockStyle.Fill;
			this._uncheckAllButton.Location = new Point(3, 3);
			this._uncheckAllButton.MinimumSize = new Size(140, 0);
			this._uncheckAllButton.Name = "_uncheckAllButton";
			this._uncheckAllButton.Size = new Size(140, 23);
			this._uncheckAllButton.TabIndex = 2;
			this._uncheckAllButton.Text = "Снять со всех";
			this._uncheckAllButton.UseVisualStyleBackColor = true;
			// 
			// _saveAsPatternButton
			// 
			this._saveAsPatternButton.AutoSize = true;
			this._saveAsPatternButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._saveAsPatternButton.Dock = DockStyle.Fill;
			this._saveAsPatternButton.Location = new Point(149, 3);
			this._saveAsPatternButton.MinimumSize = new Size(140, 0);
			this._saveAsPatternButton.Name = "_saveAsPatternButton";
			this._saveAsPatternButton.Size = new Size(140, 23);
			this._saveAsPatternButton.TabIndex = 2;
			this._saveAsPatternButton.Text = "Сохранить как шаблон";
			this._saveAsPatternButton.UseVisualStyleBackColor = true;
			// 
			// _leftBottomTableLayoutPanel
			// 
			this._leftBottomTableLayoutPanel.AutoSize = true;
			this._leftBottomTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._leftBottomTableLayoutPanel.ColumnCount = 2;
			this._leftBottomTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this._leftBottomTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this._leftBottomTableLayoutPanel.Controls.Add(this._uncheckAllButton, 0, 0);
			this._leftBottomTableLayoutPanel.Controls.Add(this._saveAsPatternButton, 1, 0);
			this._leftBottomTableLayoutPanel.Dock = DockStyle.Fill;
			this._leftBottomTableLayoutPanel.Location = new Point(0, 513);
			this._leftBottomTableLayoutPanel.Margin = new Padding(0);
			this._leftBottomTableLayoutPanel.Name = "_leftBottomTableLayoutPanel";
			this._leftBottomTableLayoutPanel.RowCount = 1;
			this._leftBottomTableLayoutPanel.RowStyles.Add(new RowStyle());
			this._leftBottomTableLayoutPanel.Size = new Size(292, 29);
			this._leftBottomTableLayoutPanel.TabIndex = 9;
			// 
			// _okCancelTableLayoutPanel
			// 
			this._okCancelTableLayoutPanel.AutoSize = true;
			this._okCancelTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._okCancelTableLayoutPanel.ColumnCount = 2;
			this._okCancelTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this._okCancelTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this._okCancelTableLayoutPanel.Controls.Add(this._okButton, 0, 0);
			this._okCancelTableLayoutPanel.Controls.Add(this._cancelButton, 1, 0);
			this._okCancelTableLayoutPanel.Dock = DockStyle.Fill;
			this._okCancelTableLayoutPanel.Location = new Point(442, 513);
			this._okCancelTableLayoutPanel.Margin = new Padding(0);
			this._okCancelTableLayoutPanel.Name = "_okCancelTableLayoutPanel";
			this._okCancelTableLayoutPanel.RowCount = 1;
			this._okCancelTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this._okCancelTableLayoutPanel.Size = new Size(162, 29);
			this._okCancelTableLayoutPanel.TabIndex = 10;
			// 
			// _tableLayoutPanel
			// 
			this._tableLayoutPanel.ColumnCount = 3;
			this._tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			this._tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this._tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			this._tableLayoutPanel.Controls.Add(this._okCancelTableLayoutPanel, 2, 1);
			this._tableLayoutPanel.Controls.Add(this._splitContainer, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._leftBottomTableLayoutPanel, 0, 1);
			this._tableLayoutPanel.Dock = DockStyle.Fill;
			this._tableLayoutPanel.Location = new Point(0, 0);
			this._tableLayoutPanel.Margin = new Padding(0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			this._tableLayoutPanel.RowCount = 2;
			this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this._tableLayoutPanel.RowStyles.Add(new RowStyle());
			this._tableLayoutPanel.Size = new Size(604, 542);
			this._tableLayoutPanel.TabIndex = 11;
			// 
			// SelectTelegramRecepientsForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(604, 542);
			this.ControlBox = false;
			this.Controls.Add(this._tableLayoutPanel);
			this.MinimumSize = new Size(620, 580);
			this.Name = "SelectTelegramRecepientsForm";
			this.Text = "Выберите адреса получателей";
			this._splitContainer.Panel2.ResumeLayout(false);
			this._splitContainer.ResumeLayout(false);
			this._leftBottomTableLayoutPanel.ResumeLayout(false);
			this._leftBottomTableLayoutPanel.PerformLayout();
			this._okCancelTableLayoutPanel.ResumeLayout(false);
			this._okCancelTableLayoutPanel.PerformLayout();
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		private Button _okButton;
		private Button _cancelButton;
		private SRichTextBox _richTextBox;
		private SplitContainer _splitContainer;
		private Button _uncheckAllButton;
		private Button _saveAsPatternButton;
		private TableLayoutPanel _tableLayoutPanel;
		private TableLayoutPanel _okCancelTableLayoutPanel;
		private TableLayoutPanel _leftBottomTableLayoutPanel;
	}
}

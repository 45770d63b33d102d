namespace ControlsAndWindows
{
	partial class CheckableTree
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this._applyButton = new System.Windows.Forms.Button();
			this._treeView = new System.Windows.Forms.TreeView();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._topTLP = new System.Windows.Forms.TableLayoutPanel();
			this._comboBox = new System.Windows.Forms.ComboBox();
			this._deleteButton = new System.Windows.Forms.Button();
			this._addButton = new System.Windows.Forms.Button();
			this._saveButton = new System.Windows.Forms.Button();
			this._propertyGridCover = new PropertyGridCover();
			this._tableLayoutPanel.SuspendLayout();
			this._topTLP.SuspendLayout();
			this.SuspendLayout();
			// 
			// _applyButton
			// 
			this._applyButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this._applyButton.AutoSize = true;
			this._applyButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._applyButton.Location = new System.Drawing.Point(158, 433);
			this._applyButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this._applyButton.Name = "_applyButton";
			this._applyButton.Size = new System.Drawing.Size(74, 23);
			this._applyButton.TabIndex = 0;
			this._applyButton.Text = "Применить";
			this._applyButton.UseVisualStyleBackColor = true;
			// 
			// _treeView
			// 
			this._treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._treeView.HideSelection = false;
			this._treeView.Location = new System.Drawing.Point(0, 109);
			this._treeView.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
			this._treeView.Name = "_treeView";
			this._treeView.Size = new System.Drawing.Size(231, 321);
			this._treeView.TabIndex = 1;
			// 
			// _tableLayoutPanel
			// 
			this._tableLayoutPanel.AutoSize = true;
			this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanel.ColumnCount = 1;
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.Controls.Add(this._treeView, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._applyButton, 0, 3);
			this._tableLayoutPanel.Controls.Add(this._topTLP, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._propertyGridCover, 0, 1);
			this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			this._tableLayoutPanel.RowCount = 4;
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.Size = new System.Drawing.Size(232, 459);
			this._tableLayoutPanel.TabIndex = 2;
			// 
			// _topTLP
			// 
			this._topTLP.AutoSize = true;
			this._topTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._topTLP.ColumnCount = 4;
			this._topTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._topTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this._topTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this._topTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this._topTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this._topTLP.Controls.Add(this._comboBox, 0, 0);
			this._topTLP.Controls.Add(this._deleteButton, 3, 0);
			this._topTLP.Controls.Add(this._addButton, 2, 0);
			this._topTLP.Controls.Add(this._saveButton, 1, 0);
			this._topTLP.Dock = System.Windows.Forms.DockStyle.Fill;
			this._topTLP.Location = new System.Drawing.Point(0, 0);
			this._topTLP.Margin = new System.Windows.Forms.Padding(0);
			this._topTLP.Name = "_topTLP";
			this._topTLP.RowCount = 1;
			this._topTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._topTLP.Size = new System.Drawing.Size(232, 29);
			this._topTLP.TabIndex = 2;
			// 
			// _comboBox
			// 
			this._comboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._comboBox.FormattingEnabled = true;
			this._comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboBox.Location = new System.Drawing.Point(3, 3);
			this._comboBox.Name = "_comboBox";
			this._comboBox.Size = new System.Drawing.Size(136, 21);
			this._comboBox.TabIndex = 0;
			// 
			// _deleteButton
			// 
			this._deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._deleteButton.Location = new System.Drawing.Point(205, 3);
			this._deleteButton.Name = "_deleteButton";
			this._deleteButton.Size = new System.Drawing.Size(24, 23);
			this._deleteButton.TabIndex = 1;
			this._deleteButton.UseVisualStyleBackColor = true;
			// 
			// _addButton
			// 
			this._addButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._addButton.Location = new System.Drawing.Point(175, 3);
			this._addButton.Name = "_addButton";
			this._addButton.Size = new System.Drawing.Size(24, 23);
			this._addButton.TabIndex = 1;
			this._addButton.UseVisualStyleBackColor = true;
			// 
			// _saveButton
			// 
			this._saveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._saveButton.Location = new System.Drawing.Point(145, 3);
			this._saveButton.Name = "_saveButton";
			this._saveButton.Size = new System.Drawing.Size(24, 23);
			this._saveButton.TabIndex = 1;
			this._saveButton.UseVisualStyleBackColor = true;
			// 
			// _propertyGridCover
			// 
			this._propertyGridCover.Dock = System.Windows.Forms.DockStyle.Fill;
			this._propertyGridCover.Location = new System.Drawing.Point(0, 29);
			this._propertyGridCover.Margin = new System.Windows.Forms.Padding(0);
			this._propertyGridCover.Name = "_propertyGridCover";
			this._propertyGridCover.ShowOkCancelButtons = false;
			this._propertyGridCover.Size = new System.Drawing.Size(232, 80);
			this._propertyGridCover.TabIndex = 3;
			// 
			// CheckableTree
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this._tableLayoutPanel);
			this.MinimumSize = new System.Drawing.Size(220, 350);
			this.Name = "CheckableTree";
			this.Size = new System.Drawing.Size(232, 459);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._topTLP.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button _applyButton;
		private System.Windows.Forms.TreeView _treeView;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.TableLayoutPanel _topTLP;
		private System.Windows.Forms.ComboBox _comboBox;
		private System.Windows.Forms.Button _deleteButton;
		private System.Windows.Forms.Button _addButton;
		private System.Windows.Forms.Button _saveButton;
		private PropertyGridCover _propertyGridCover;
	}
}

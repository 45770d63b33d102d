namespace ControlsAndWindows
{
    partial class PropertyGridCover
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
            this._splitContainer = new System.Windows.Forms.SplitContainer();
            this._messageTLP = new System.Windows.Forms.TableLayoutPanel();
            this._messageLabel = new System.Windows.Forms.Label();
            this._closeMessageButton = new System.Windows.Forms.Button();
            this._propertyGrid = new System.Windows.Forms.PropertyGrid();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._buttonsTLP = new System.Windows.Forms.TableLayoutPanel();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this._messageTLP.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this._buttonsTLP.SuspendLayout();
            this.SuspendLayout();
            // 
            // _splitContainer
            // 
            this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._splitContainer.Location = new System.Drawing.Point(0, 0);
            this._splitContainer.Margin = new System.Windows.Forms.Padding(0);
            this._splitContainer.Name = "_splitContainer";
            this._splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _splitContainer.Panel1
            // 
            this._splitContainer.Panel1.Controls.Add(this._messageTLP);
            this._splitContainer.Panel1MinSize = 35;
            // 
            // _splitContainer.Panel2
            // 
            this._splitContainer.Panel2.Controls.Add(this._propertyGrid);
            this._splitContainer.Size = new System.Drawing.Size(232, 236);
            this._splitContainer.SplitterDistance = 45;
            this._splitContainer.TabIndex = 0;
            // 
            // _messageTLP
            // 
            this._messageTLP.ColumnCount = 2;
            this._messageTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._messageTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._messageTLP.Controls.Add(this._messageLabel, 1, 0);
            this._messageTLP.Controls.Add(this._closeMessageButton, 0, 0);
            this._messageTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this._messageTLP.Location = new System.Drawing.Point(0, 0);
            this._messageTLP.Margin = new System.Windows.Forms.Padding(0);
            this._messageTLP.Name = "_messageTLP";
            this._messageTLP.RowCount = 1;
            this._messageTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._messageTLP.Size = new System.Drawing.Size(232, 45);
            this._messageTLP.TabIndex = 2;
            // 
            // _messageLabel
            // 
            this._messageLabel.AutoEllipsis = true;
            this._messageLabel.AutoSize = true;
            this._messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._messageLabel.ForeColor = System.Drawing.Color.Red;
            this._messageLabel.Location = new System.Drawing.Point(26, 0);
            this._messageLabel.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this._messageLabel.Name = "_messageLabel";
            this._messageLabel.Size = new System.Drawing.Size(206, 45);
            this._messageLabel.TabIndex = 0;
            this._messageLabel.Text = "Сообщение об ошибке";
            this._messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _closeMessageButton
            // 
            this._closeMessageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._closeMessageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._closeMessageButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._closeMessageButton.Location = new System.Drawing.Point(0, 11);
            this._closeMessageButton.Margin = new System.Windows.Forms.Padding(0);
            this._closeMessageButton.MaximumSize = new System.Drawing.Size(23, 23);
            this._closeMessageButton.MinimumSize = new System.Drawing.Size(23, 23);
            this._closeMessageButton.Name = "_closeMessageButton";
            this._closeMessageButton.Size = new System.Drawing.Size(23, 23);
            this._closeMessageButton.TabIndex = 1;
            this._closeMessageButton.Text = "x";
            this._closeMessageButton.UseVisualStyleBackColor = true;
            // 
            // _propertyGrid
            // 
            this._propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._propertyGrid.Location = new System.Drawing.Point(0, 0);
            this._propertyGrid.Margin = new System.Windows.Forms.Padding(0);
            this._propertyGrid.Name = "_propertyGrid";
            this._propertyGrid.Size = new System.Drawing.Size(232, 187);
            this._propertyGrid.TabIndex = 0;
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._splitContainer, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._buttonsTLP, 0, 1);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 2;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.Size = new System.Drawing.Size(232, 267);
            this._tableLayoutPanel.TabIndex = 1;
            // 
            // _buttonsTLP
            // 
            this._buttonsTLP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonsTLP.AutoSize = true;
            this._buttonsTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._buttonsTLP.ColumnCount = 2;
            this._buttonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._buttonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._buttonsTLP.Controls.Add(this._okButton, 0, 0);
            this._buttonsTLP.Controls.Add(this._cancelButton, 1, 0);
            this._buttonsTLP.Location = new System.Drawing.Point(50, 236);
            this._buttonsTLP.Margin = new System.Windows.Forms.Padding(0);
            this._buttonsTLP.Name = "_buttonsTLP";
            this._buttonsTLP.RowCount = 1;
            this._buttonsTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._buttonsTLP.Size = new System.Drawing.Size(182, 31);
            this._buttonsTLP.TabIndex = 1;
            // 
            // _okButton
            // 
            this._okButton.AutoSize = true;
            this._okButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._okButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._okButton.Location = new System.Drawing.Point(3, 3);
            this._okButton.MinimumSize = new System.Drawing.Size(85, 25);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(85, 25);
            this._okButton.TabIndex = 0;
            this._okButton.Text = "Ok";
            this._okButton.UseVisualStyleBackColor = true;
            // 
            // _cancelButton
            // 
            this._cancelButton.AutoSize = true;
            this._cancelButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._cancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._cancelButton.Location = new System.Drawing.Point(94, 3);
            this._cancelButton.MinimumSize = new System.Drawing.Size(85, 25);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(85, 25);
            this._cancelButton.TabIndex = 1;
            this._cancelButton.Text = "Отмена";
            this._cancelButton.UseVisualStyleBackColor = true;
            // 
            // PropertyGridCover
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PropertyGridCover";
            this.Size = new System.Drawing.Size(232, 267);
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            this._splitContainer.ResumeLayout(false);
            this._messageTLP.ResumeLayout(false);
            this._messageTLP.PerformLayout();
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._buttonsTLP.ResumeLayout(false);
            this._buttonsTLP.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer _splitContainer;
        private System.Windows.Forms.Button _closeMessageButton;
        private System.Windows.Forms.Label _messageLabel;
        private System.Windows.Forms.PropertyGrid _propertyGrid;
        private System.Windows.Forms.ToolTip _toolTip;
        private System.Windows.Forms.TableLayoutPanel _messageTLP;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel _buttonsTLP;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.Button _cancelButton;
    }
}

namespace ControlsAndWindows
{
    partial class AppendFromFileForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._fileLabel = new System.Windows.Forms.Label();
            this._fileNameTextBox = new System.Windows.Forms.TextBox();
            this._openFileButton = new System.Windows.Forms.Button();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._listView = new System.Windows.Forms.ListView();
            this._telegramColumnHeader = new System.Windows.Forms.ColumnHeader();
            this._richTextBox = new ControlsAndWindows.SRichTextBox();
            this._splitContainer = new System.Windows.Forms.SplitContainer();
            this._checkAllButton = new System.Windows.Forms.Button();
            this._uncheckAllButton = new System.Windows.Forms.Button();
            this._incomingRB = new System.Windows.Forms.RadioButton();
            this._outgoingRB = new System.Windows.Forms.RadioButton();
            this._encodingsComboBox = new System.Windows.Forms.ComboBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._topTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._checkAllTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._okCancelTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._bottomTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this._topTableLayoutPanel.SuspendLayout();
            this._checkAllTableLayoutPanel.SuspendLayout();
            this._okCancelTableLayoutPanel.SuspendLayout();
            this._bottomTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _fileLabel
            // 
            this._fileLabel.AutoSize = true;
            this._fileLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fileLabel.Location = new System.Drawing.Point(3, 0);
            this._fileLabel.Name = "_fileLabel";
            this._fileLabel.Size = new System.Drawing.Size(39, 28);
            this._fileLabel.TabIndex = 0;
            this._fileLabel.Text = "Файл:";
            this._fileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _fileNameTextBox
            // 
            this._fileNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fileNameTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._fileNameTextBox.Location = new System.Drawing.Point(48, 3);
            this._fileNameTextBox.Name = "_fileNameTextBox";
            this._fileNameTextBox.Size = new System.Drawing.Size(687, 22);
            this._fileNameTextBox.TabIndex = 0;
            // 
            // _openFileButton
            // 
            this._openFileButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._openFileButton.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this._openFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._openFileButton.Location = new System.Drawing.Point(741, 3);
            this._openFileButton.Name = "_openFileButton";
            this._openFileButton.Size = new System.Drawing.Size(40, 22);
            this._openFileButton.TabIndex = 1;
            this._openFileButton.UseVisualStyleBackColor = true;
            // 
            // _okButton
            // 
            this._okButton.AutoSize = true;
            this._okButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._okButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._okButton.Location = new System.Drawing.Point(3, 3);
            this._okButton.MinimumSize = new System.Drawing.Size(75, 0);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.TabIndex = 7;
            this._okButton.Text = "Ok";
            this._okButton.UseVisualStyleBackColor = true;
            // 
            // _cancelButton
            // 
            this._cancelButton.AutoSize = true;
            this._cancelButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._cancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._cancelButton.Location = new System.Drawing.Point(84, 3);
            this._cancelButton.MinimumSize = new System.Drawing.Size(75, 0);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 8;
            this._cancelButton.Text = "Отмена";
            this._cancelButton.UseVisualStyleBackColor = true;
            // 
            // _listView
            // 
            this._listView.CheckBoxes = true;
            this._listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._telegramColumnHeader});
            this._listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._listView.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._listView.FullRowSelect = true;
            this._listView.Location = new System.Drawing.Point(0, 0);
            this._listView.Margin = new System.Windows.Forms.Padding(0);
            this._listView.MultiSelect = false;
            this._listView.Name = "_listView";
            this._listView.Size = new System.Drawing.Size(300, 349);
            this._listView.TabIndex = 0;
            this._listView.UseCompatibleStateImageBehavior = false;
            this._listView.View = System.Windows.Forms.View.Details;
            // 
            // _telegramColumnHeader
            // 
            this._telegramColumnHeader.Text = "Телеграммы";
            this._telegramColumnHeader.Width = 260;
            // 
            // _richTextBox
            // 
            this._richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._richTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._richTextBox.Location = new System.Drawing.Point(0, 0);
            this._richTextBox.Margin = new System.Windows.Forms.Padding(0);
            this._richTextBox.Name = "_richTextBox";
            this._richTextBox.Size = new System.Drawing.Size(474, 349);
            this._richTextBox.TabIndex = 0;
            this._richTextBox.Text = "";
            // 
            // _splitContainer
            // 
            this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._splitContainer.Location = new System.Drawing.Point(3, 31);
            this._splitContainer.Name = "_splitContainer";
            // 
            // _splitContainer.Panel1
            // 
            this._splitContainer.Panel1.Controls.Add(this._listView);
            // 
            // _splitContainer.Panel2
            // 
            this._splitContainer.Panel2.Controls.Add(this._richTextBox);
            this._splitContainer.Size = new System.Drawing.Size(778, 349);
            this._splitContainer.SplitterDistance = 300;
            this._splitContainer.TabIndex = 7;
            // 
            // _checkAllButton
            // 
            this._checkAllButton.AutoSize = true;
            this._checkAllButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._checkAllButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._checkAllButton.Location = new System.Drawing.Point(2, 3);
            this._checkAllButton.Margin = new System.Windows.Forms.Padding(2, 3, 3, 3);
            this._checkAllButton.MinimumSize = new System.Drawing.Size(100, 0);
            this._checkAllButton.Name = "_checkAllButton";
            this._checkAllButton.Size = new System.Drawing.Size(100, 23);
            this._checkAllButton.TabIndex = 2;
            this._checkAllButton.Text = "Отметить все";
            this._checkAllButton.UseVisualStyleBackColor = true;
            // 
            // _uncheckAllButton
            // 
            this._uncheckAllButton.AutoSize = true;
            this._uncheckAllButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._uncheckAllButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._uncheckAllButton.Location = new System.Drawing.Point(107, 3);
            this._uncheckAllButton.Margin = new System.Windows.Forms.Padding(2, 3, 3, 3);
            this._uncheckAllButton.MinimumSize = new System.Drawing.Size(100, 0);
            this._uncheckAllButton.Name = "_uncheckAllButton";
            this._uncheckAllButton.Size = new System.Drawing.Size(100, 23);
            this._uncheckAllButton.TabIndex = 3;
            this._uncheckAllButton.Text = "Снять со всех";
            this._uncheckAllButton.UseVisualStyleBackColor = true;
            // 
            // _incomingRB
            // 
            this._incomingRB.AutoSize = true;
            this._incomingRB.Checked = true;
            this._incomingRB.Dock = System.Windows.Forms.DockStyle.Fill;
            this._incomingRB.Location = new System.Drawing.Point(439, 3);
            this._incomingRB.Name = "_incomingRB";
            this._incomingRB.Size = new System.Drawing.Size(76, 23);
            this._incomingRB.TabIndex = 5;
            this._incomingRB.TabStop = true;
            this._incomingRB.Text = "Входящие";
            this._incomingRB.UseVisualStyleBackColor = true;
            // 
            // _outgoingRB
            // 
            this._outgoingRB.AutoSize = true;
            this._outgoingRB.Dock = System.Windows.Forms.DockStyle.Fill;
            this._outgoingRB.Location = new System.Drawing.Point(521, 3);
            this._outgoingRB.Name = "_outgoingRB";
            this._outgoingRB.Size = new System.Drawing.Size(83, 23);
            this._outgoingRB.TabIndex = 6;
            this._outgoingRB.Text = "Исходящие";
            this._outgoingRB.UseVisualStyleBackColor = true;
            // 
            // _encodingsComboBox
            // 
            this._encodingsComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._encodingsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._encodingsComboBox.FormattingEnabled = true;
            this._encodingsComboBox.Location = new System.Drawing.Point(213, 3);
            this._encodingsComboBox.Name = "_encodingsComboBox";
            this._encodingsComboBox.Size = new System.Drawing.Size(220, 21);
            this._encodingsComboBox.TabIndex = 4;
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._bottomTableLayoutPanel, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._splitContainer, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._topTableLayoutPanel, 0, 0);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 3;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.Size = new System.Drawing.Size(784, 412);
            this._tableLayoutPanel.TabIndex = 9;
            // 
            // _topTableLayoutPanel
            // 
            this._topTableLayoutPanel.AutoSize = true;
            this._topTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._topTableLayoutPanel.ColumnCount = 3;
            this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._topTableLayoutPanel.Controls.Add(this._fileLabel, 0, 0);
            this._topTableLayoutPanel.Controls.Add(this._fileNameTextBox, 1, 0);
            this._topTableLayoutPanel.Controls.Add(this._openFileButton, 2, 0);
            this._topTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._topTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._topTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._topTableLayoutPanel.Name = "_topTableLayoutPanel";
            this._topTableLayoutPanel.RowCount = 1;
            this._topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._topTableLayoutPanel.Size = new System.Drawing.Size(784, 28);
            this._topTableLayoutPanel.TabIndex = 10;
            // 
            // _checkAllTableLayoutPanel
            // 
            this._checkAllTableLayoutPanel.AutoSize = true;
            this._checkAllTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._checkAllTableLayoutPanel.ColumnCount = 2;
            this._checkAllTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._checkAllTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._checkAllTableLayoutPanel.Controls.Add(this._checkAllButton, 0, 0);
            this._checkAllTableLayoutPanel.Controls.Add(this._uncheckAllButton, 1, 0);
            this._checkAllTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._checkAllTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._checkAllTableLayoutPanel.Name = "_checkAllTableLayoutPanel";
            this._checkAllTableLayoutPanel.RowCount = 1;
            this._checkAllTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._checkAllTableLayoutPanel.Size = new System.Drawing.Size(210, 29);
            this._checkAllTableLayoutPanel.TabIndex = 11;
            // 
            // _okCancelTableLayoutPanel
            // 
            this._okCancelTableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._okCancelTableLayoutPanel.AutoSize = true;
            this._okCancelTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._okCancelTableLayoutPanel.ColumnCount = 2;
            this._okCancelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._okCancelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._okCancelTableLayoutPanel.Controls.Add(this._okButton, 0, 0);
            this._okCancelTableLayoutPanel.Controls.Add(this._cancelButton, 1, 0);
            this._okCancelTableLayoutPanel.Location = new System.Drawing.Point(622, 0);
            this._okCancelTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._okCancelTableLayoutPanel.Name = "_okCancelTableLayoutPanel";
            this._okCancelTableLayoutPanel.RowCount = 1;
            this._okCancelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._okCancelTableLayoutPanel.Size = new System.Drawing.Size(162, 29);
            this._okCancelTableLayoutPanel.TabIndex = 12;
            // 
            // _bottomTableLayoutPanel
            // 
            this._bottomTableLayoutPanel.AutoSize = true;
            this._bottomTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._bottomTableLayoutPanel.ColumnCount = 5;
            this._bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._bottomTableLayoutPanel.Controls.Add(this._checkAllTableLayoutPanel, 0, 0);
            this._bottomTableLayoutPanel.Controls.Add(this._okCancelTableLayoutPanel, 4, 0);
            this._bottomTableLayoutPanel.Controls.Add(this._outgoingRB, 3, 0);
            this._bottomTableLayoutPanel.Controls.Add(this._encodingsComboBox, 1, 0);
            this._bottomTableLayoutPanel.Controls.Add(this._incomingRB, 2, 0);
            this._bottomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._bottomTableLayoutPanel.Location = new System.Drawing.Point(0, 383);
            this._bottomTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._bottomTableLayoutPanel.Name = "_bottomTableLayoutPanel";
            this._bottomTableLayoutPanel.RowCount = 1;
            this._bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._bottomTableLayoutPanel.Size = new System.Drawing.Size(784, 29);
            this._bottomTableLayoutPanel.TabIndex = 13;
            // 
            // AppendFromFileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 412);
            this.ControlBox = false;
            this.Controls.Add(this._tableLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(800, 450);
            this.Name = "AppendFromFileForm";
            this.Text = "Добавить из файла";
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            this._splitContainer.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._topTableLayoutPanel.ResumeLayout(false);
            this._topTableLayoutPanel.PerformLayout();
            this._checkAllTableLayoutPanel.ResumeLayout(false);
            this._checkAllTableLayoutPanel.PerformLayout();
            this._okCancelTableLayoutPanel.ResumeLayout(false);
            this._okCancelTableLayoutPanel.PerformLayout();
            this._bottomTableLayoutPanel.ResumeLayout(false);
            this._bottomTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label _fileLabel;
        private System.Windows.Forms.TextBox _fileNameTextBox;
        private System.Windows.Forms.Button _openFileButton;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.ListView _listView;
        private System.Windows.Forms.ColumnHeader _telegramColumnHeader;
        private SRichTextBox _richTextBox;
        private System.Windows.Forms.SplitContainer _splitContainer;
        private System.Windows.Forms.Button _checkAllButton;
        private System.Windows.Forms.Button _uncheckAllButton;
        private System.Windows.Forms.RadioButton _incomingRB;
        private System.Windows.Forms.RadioButton _outgoingRB;
        private System.Windows.Forms.ComboBox _encodingsComboBox;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel _topTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel _checkAllTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel _okCancelTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel _bottomTableLayoutPanel;
    }
}

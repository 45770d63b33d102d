namespace ControlsAndWindows
{
    partial class TimeRangeEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && !ReferenceEquals(null, components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._typeLabel = new System.Windows.Forms.Label();
            this._typeComboBox = new System.Windows.Forms.ComboBox();
            this._removeTimeSpanButton = new System.Windows.Forms.Button();
            this._addTimeSpanButton = new System.Windows.Forms.Button();
            this._timeSpansListBox = new System.Windows.Forms.ListBox();
            this._timeSpanRangeLabel = new System.Windows.Forms.Label();
            this._editPeriodCTRC = new ControlsAndWindows.ChooseTimeRangeControl();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._fromToLabelsTLP1 = new System.Windows.Forms.TableLayoutPanel();
            this._fromLabel1 = new System.Windows.Forms.Label();
            this._toLabel1 = new System.Windows.Forms.Label();
            this._buttonsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._periodLabel = new System.Windows.Forms.Label();
            this._timeSpanRangeEditor = new ControlsAndWindows.TimeSpanRangeEditor();
            this._closeOpenTLP = new System.Windows.Forms.TableLayoutPanel();
            this._closeRadioButton = new System.Windows.Forms.RadioButton();
            this._openRadioButton = new System.Windows.Forms.RadioButton();
            this._topBotomTLP = new System.Windows.Forms.TableLayoutPanel();
            this._bottomNUD = new System.Windows.Forms.NumericUpDown();
            this._topNUD = new System.Windows.Forms.NumericUpDown();
            this._isShortTermCheckBox = new System.Windows.Forms.CheckBox();
            this._topBottomSeparatorLabel = new System.Windows.Forms.Label();
            this._topBottomLabel = new System.Windows.Forms.Label();
            this._commentLabel = new System.Windows.Forms.Label();
            this._commentTextBox = new System.Windows.Forms.TextBox();
            this._tableLayoutPanel.SuspendLayout();
            this._fromToLabelsTLP1.SuspendLayout();
            this._buttonsTableLayoutPanel.SuspendLayout();
            this._closeOpenTLP.SuspendLayout();
            this._topBotomTLP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._bottomNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._topNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // _typeLabel
            // 
            this._typeLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._typeLabel.AutoSize = true;
            this._typeLabel.Location = new System.Drawing.Point(3, 7);
            this._typeLabel.Name = "_typeLabel";
            this._typeLabel.Size = new System.Drawing.Size(26, 13);
            this._typeLabel.TabIndex = 0;
            this._typeLabel.Text = "Тип";
            // 
            // _typeComboBox
            // 
            this._typeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._typeComboBox.FormattingEnabled = true;
            this._typeComboBox.Location = new System.Drawing.Point(35, 3);
            this._typeComboBox.Name = "_typeComboBox";
            this._typeComboBox.Size = new System.Drawing.Size(237, 21);
            this._typeComboBox.TabIndex = 1;
            // 
            // _removeTimeSpanButton
            // 
            this._removeTimeSpanButton.FlatAppearance.BorderSize = 0;
            this._removeTimeSpanButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._removeTimeSpanButton.Location = new System.Drawing.Point(202, 3);
            this._removeTimeSpanButton.Name = "_removeTimeSpanButton";
            this._removeTimeSpanButton.Size = new System.Drawing.Size(16, 16);
            this._removeTimeSpanButton.TabIndex = 10;
            this._removeTimeSpanButton.UseVisualStyleBackColor = true;
            // 
            // _addTimeSpanButton
            // 
            this._addTimeSpanButton.FlatAppearance.BorderSize = 0;
            this._addTimeSpanButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._addTimeSpanButton.Location = new System.Drawing.Point(224, 3);
            this._addTimeSpanButton.Name = "_addTimeSpanButton";
            this._addTimeSpanButton.Size = new System.Drawing.Size(16, 16);
            this._addTimeSpanButton.TabIndex = 10;
            this._addTimeSpanButton.UseVisualStyleBackColor = true;
            // 
            // _timeSpansListBox
            // 
            this._timeSpansListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._timeSpansListBox.FormattingEnabled = true;
            this._timeSpansListBox.HorizontalScrollbar = true;
            this._timeSpansListBox.Items.AddRange(new object[] {
            "10:15-11:50",
            "12:15-13:50",
            "14:00-15:30",
            "15:45-17:15",
            "17:30-19:00"});
            this._timeSpansListBox.Location = new System.Drawing.Point(35, 195);
            this._timeSpansListBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this._timeSpansListBox.Name = "_timeSpansListBox";
            this._timeSpansListBox.Size = new System.Drawing.Size(237, 73);
            this._timeSpansListBox.TabIndex = 8;
            // 
            // _timeSpanRangeLabel
            // 
            this._timeSpanRangeLabel.AutoSize = true;
            this._timeSpanRangeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._timeSpanRangeLabel.Location = new System.Drawing.Point(3, 0);
            this._timeSpanRangeLabel.Name = "_timeSpanRangeLabel";
            this._timeSpanRangeLabel.Size = new System.Drawing.Size(193, 22);
            this._timeSpanRangeLabel.TabIndex = 5;
            this._timeSpanRangeLabel.Text = "Время действия";
            this._timeSpanRangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _editPeriodCTRC
            // 
            this._editPeriodCTRC.AllowDrop = true;
            this._editPeriodCTRC.BackColor = System.Drawing.SystemColors.Control;
            this._editPeriodCTRC.Dock = System.Windows.Forms.DockStyle.Fill;
            this._editPeriodCTRC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._editPeriodCTRC.HeaderLabelText = "";
            this._editPeriodCTRC.Location = new System.Drawing.Point(32, 121);
            this._editPeriodCTRC.Margin = new System.Windows.Forms.Padding(0);
            this._editPeriodCTRC.Name = "_editPeriodCTRC";
            this._editPeriodCTRC.ShowFromToLabels = false;
            this._editPeriodCTRC.ShowOkCancelButton = false;
            this._editPeriodCTRC.Size = new System.Drawing.Size(243, 52);
            this._editPeriodCTRC.TabIndex = 4;
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 2;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._fromToLabelsTLP1, 0, 4);
            this._tableLayoutPanel.Controls.Add(this._buttonsTableLayoutPanel, 1, 5);
            this._tableLayoutPanel.Controls.Add(this._typeLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._typeComboBox, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._periodLabel, 1, 3);
            this._tableLayoutPanel.Controls.Add(this._editPeriodCTRC, 1, 4);
            this._tableLayoutPanel.Controls.Add(this._timeSpansListBox, 1, 6);
            this._tableLayoutPanel.Controls.Add(this._timeSpanRangeEditor, 1, 7);
            this._tableLayoutPanel.Controls.Add(this._closeOpenTLP, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._topBotomTLP, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._commentLabel, 1, 8);
            this._tableLayoutPanel.Controls.Add(this._commentTextBox, 1, 9);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 10;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.Size = new System.Drawing.Size(275, 550);
            this._tableLayoutPanel.TabIndex = 11;
            // 
            // _fromToLabelsTLP1
            // 
            this._fromToLabelsTLP1.ColumnCount = 1;
            this._fromToLabelsTLP1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._fromToLabelsTLP1.Controls.Add(this._fromLabel1, 0, 0);
            this._fromToLabelsTLP1.Controls.Add(this._toLabel1, 0, 1);
            this._fromToLabelsTLP1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fromToLabelsTLP1.Location = new System.Drawing.Point(0, 121);
            this._fromToLabelsTLP1.Margin = new System.Windows.Forms.Padding(0);
            this._fromToLabelsTLP1.Name = "_fromToLabelsTLP1";
            this._fromToLabelsTLP1.RowCount = 2;
            this._fromToLabelsTLP1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._fromToLabelsTLP1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._fromToLabelsTLP1.Size = new System.Drawing.Size(32, 52);
            this._fromToLabelsTLP1.TabIndex = 12;
            // 
            // _fromLabel1
            // 
            this._fromLabel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._fromLabel1.AutoSize = true;
            this._fromLabel1.Location = new System.Drawing.Point(4, 6);
            this._fromLabel1.Name = "_fromLabel1";
            this._fromLabel1.Size = new System.Drawing.Size(23, 13);
            this._fromLabel1.TabIndex = 0;
            this._fromLabel1.Text = "От:";
            // 
            // _toLabel1
            // 
            this._toLabel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._toLabel1.AutoSize = true;
            this._toLabel1.Location = new System.Drawing.Point(3, 32);
            this._toLabel1.Name = "_toLabel1";
            this._toLabel1.Size = new System.Drawing.Size(25, 13);
            this._toLabel1.TabIndex = 0;
            this._toLabel1.Text = "До:";
            // 
            // _buttonsTableLayoutPanel
            // 
            this._buttonsTableLayoutPanel.ColumnCount = 3;
            this._buttonsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._buttonsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._buttonsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._buttonsTableLayoutPanel.Controls.Add(this._removeTimeSpanButton, 1, 0);
            this._buttonsTableLayoutPanel.Controls.Add(this._timeSpanRangeLabel, 0, 0);
            this._buttonsTableLayoutPanel.Controls.Add(this._addTimeSpanButton, 2, 0);
            this._buttonsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._buttonsTableLayoutPanel.Location = new System.Drawing.Point(32, 173);
            this._buttonsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._buttonsTableLayoutPanel.Name = "_buttonsTableLayoutPanel";
            this._buttonsTableLayoutPanel.RowCount = 1;
            this._buttonsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._buttonsTableLayoutPanel.Size = new System.Drawing.Size(243, 22);
            this._buttonsTableLayoutPanel.TabIndex = 12;
            // 
            // _periodLabel
            // 
            this._periodLabel.AutoSize = true;
            this._periodLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._periodLabel.Location = new System.Drawing.Point(35, 99);
            this._periodLabel.MinimumSize = new System.Drawing.Size(0, 22);
            this._periodLabel.Name = "_periodLabel";
            this._periodLabel.Size = new System.Drawing.Size(237, 22);
            this._periodLabel.TabIndex = 0;
            this._periodLabel.Text = "Период действия";
            this._periodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _timeSpanRangeEditor
            // 
            this._timeSpanRangeEditor.AllowDrop = true;
            this._timeSpanRangeEditor.BackColor = System.Drawing.SystemColors.Control;
            this._timeSpanRangeEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this._timeSpanRangeEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._timeSpanRangeEditor.Location = new System.Drawing.Point(32, 268);
            this._timeSpanRangeEditor.Margin = new System.Windows.Forms.Padding(0);
            this._timeSpanRangeEditor.Name = "_timeSpanRangeEditor";
            this._timeSpanRangeEditor.Size = new System.Drawing.Size(243, 196);
            this._timeSpanRangeEditor.TabIndex = 13;
            // 
            // _closeOpenTLP
            // 
            this._closeOpenTLP.ColumnCount = 3;
            this._closeOpenTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._closeOpenTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._closeOpenTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._closeOpenTLP.Controls.Add(this._closeRadioButton, 0, 0);
            this._closeOpenTLP.Controls.Add(this._openRadioButton, 1, 0);
            this._closeOpenTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this._closeOpenTLP.Location = new System.Drawing.Point(32, 27);
            this._closeOpenTLP.Margin = new System.Windows.Forms.Padding(0);
            this._closeOpenTLP.Name = "_closeOpenTLP";
            this._closeOpenTLP.RowCount = 1;
            this._closeOpenTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._closeOpenTLP.Size = new System.Drawing.Size(243, 23);
            this._closeOpenTLP.TabIndex = 14;
            // 
            // _closeRadioButton
            // 
            this._closeRadioButton.AutoSize = true;
            this._closeRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._closeRadioButton.Location = new System.Drawing.Point(3, 3);
            this._closeRadioButton.Name = "_closeRadioButton";
            this._closeRadioButton.Size = new System.Drawing.Size(63, 17);
            this._closeRadioButton.TabIndex = 0;
            this._closeRadioButton.TabStop = true;
            this._closeRadioButton.Text = "Закрыт";
            this._closeRadioButton.UseVisualStyleBackColor = true;
            // 
            // _openRadioButton
            // 
            this._openRadioButton.AutoSize = true;
            this._openRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._openRadioButton.Location = new System.Drawing.Point(72, 3);
            this._openRadioButton.Name = "_openRadioButton";
            this._openRadioButton.Size = new System.Drawing.Size(63, 17);
            this._openRadioButton.TabIndex = 1;
            this._openRadioButton.TabStop = true;
            this._openRadioButton.Text = "Открыт";
            this._openRadioButton.UseVisualStyleBackColor = true;
            // 
            // _topBotomTLP
            // 
            this._topBotomTLP.ColumnCount = 3;
            this._topBotomTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._topBotomTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._topBotomTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._topBotomTLP.Controls.Add(this._bottomNUD, 0, 1);
            this._topBotomTLP.Controls.Add(this._topNUD, 2, 1);
            this._topBotomTLP.Controls.Add(this._isShortTermCheckBox, 2, 0);
            this._topBotomTLP.Controls.Add(this._topBottomSeparatorLabel, 1, 1);
            this._topBotomTLP.Controls.Add(this._topBottomLabel, 0, 0);
            this._topBotomTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this._topBotomTLP.Location = new System.Drawing.Point(32, 50);
            this._topBotomTLP.Margin = new System.Windows.Forms.Padding(0);
            this._topBotomTLP.Name = "_topBotomTLP";
            this._topBotomTLP.RowCount = 2;
            this._topBotomTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._topBotomTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._topBotomTLP.Size = new System.Drawing.Size(243, 49);
            this._topBotomTLP.TabIndex = 16;
            // 
            // _bottomNUD
            // 
            this._bottomNUD.Dock = System.Windows.Forms.DockStyle.Fill;
            this._bottomNUD.Location = new System.Drawing.Point(3, 26);
            this._bottomNUD.Name = "_bottomNUD";
            this._bottomNUD.Size = new System.Drawing.Size(105, 20);
            this._bottomNUD.TabIndex = 0;
            // 
            // _topNUD
            // 
            this._topNUD.Dock = System.Windows.Forms.DockStyle.Fill;
            this._topNUD.Location = new System.Drawing.Point(135, 26);
            this._topNUD.Name = "_topNUD";
            this._topNUD.Size = new System.Drawing.Size(105, 20);
            this._topNUD.TabIndex = 1;
            // 
            // _isShortTermCheckBox
            // 
            this._isShortTermCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._isShortTermCheckBox.AutoSize = true;
            this._isShortTermCheckBox.Location = new System.Drawing.Point(199, 3);
            this._isShortTermCheckBox.Name = "_isShortTermCheckBox";
            this._isShortTermCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._isShortTermCheckBox.Size = new System.Drawing.Size(41, 17);
            this._isShortTermCheckBox.TabIndex = 2;
            this._isShortTermCheckBox.Text = "КО";
            this._isShortTermCheckBox.UseVisualStyleBackColor = true;
            // 
            // _topBottomSeparatorLabel
            // 
            this._topBottomSeparatorLabel.AutoSize = true;
            this._topBottomSeparatorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._topBottomSeparatorLabel.Location = new System.Drawing.Point(114, 23);
            this._topBottomSeparatorLabel.Name = "_topBottomSeparatorLabel";
            this._topBottomSeparatorLabel.Size = new System.Drawing.Size(15, 20);
            this._topBottomSeparatorLabel.TabIndex = 2;
            this._topBottomSeparatorLabel.Text = "-";
            // 
            // _topBottomLabel
            // 
            this._topBottomLabel.AutoSize = true;
            this._topBotomTLP.SetColumnSpan(this._topBottomLabel, 2);
            this._topBottomLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._topBottomLabel.Location = new System.Drawing.Point(3, 0);
            this._topBottomLabel.MinimumSize = new System.Drawing.Size(0, 22);
            this._topBottomLabel.Name = "_topBottomLabel";
            this._topBottomLabel.Size = new System.Drawing.Size(126, 23);
            this._topBottomLabel.TabIndex = 15;
            this._topBottomLabel.Text = "Диапазон высот";
            this._topBottomLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _commentLabel
            // 
            this._commentLabel.AutoSize = true;
            this._commentLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentLabel.Location = new System.Drawing.Point(35, 464);
            this._commentLabel.MinimumSize = new System.Drawing.Size(0, 22);
            this._commentLabel.Name = "_commentLabel";
            this._commentLabel.Size = new System.Drawing.Size(237, 22);
            this._commentLabel.TabIndex = 0;
            this._commentLabel.Text = "Комментарий";
            this._commentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _commentTextBox
            // 
            this._commentTextBox.AcceptsReturn = true;
            this._commentTextBox.AcceptsTab = true;
            this._commentTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._commentTextBox.Location = new System.Drawing.Point(35, 486);
            this._commentTextBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this._commentTextBox.MaximumSize = new System.Drawing.Size(4, 150);
            this._commentTextBox.MinimumSize = new System.Drawing.Size(235, 60);
            this._commentTextBox.Multiline = true;
            this._commentTextBox.Name = "_commentTextBox";
            this._commentTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._commentTextBox.Size = new System.Drawing.Size(235, 64);
            this._commentTextBox.TabIndex = 17;
            // 
            // TimeRangeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(275, 550);
            this.Name = "TimeRangeEditor";
            this.Size = new System.Drawing.Size(275, 550);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._fromToLabelsTLP1.ResumeLayout(false);
            this._fromToLabelsTLP1.PerformLayout();
            this._buttonsTableLayoutPanel.ResumeLayout(false);
            this._buttonsTableLayoutPanel.PerformLayout();
            this._closeOpenTLP.ResumeLayout(false);
            this._closeOpenTLP.PerformLayout();
            this._topBotomTLP.ResumeLayout(false);
            this._topBotomTLP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._bottomNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._topNUD)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label _typeLabel;
        private System.Windows.Forms.ComboBox _typeComboBox;
        private System.Windows.Forms.ListBox _timeSpansListBox;
        private System.Windows.Forms.Label _timeSpanRangeLabel;
        private ChooseTimeRangeControl _editPeriodCTRC;
        private System.Windows.Forms.Button _removeTimeSpanButton;
        private System.Windows.Forms.Button _addTimeSpanButton;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel _fromToLabelsTLP1;
        private System.Windows.Forms.Label _fromLabel1;
        private System.Windows.Forms.Label _toLabel1;
        private System.Windows.Forms.TableLayoutPanel _buttonsTableLayoutPanel;
        private System.Windows.Forms.Label _periodLabel;
        private TimeSpanRangeEditor _timeSpanRangeEditor;
        private System.Windows.Forms.TableLayoutPanel _closeOpenTLP;
        private System.Windows.Forms.RadioButton _closeRadioButton;
        private System.Windows.Forms.RadioButton _openRadioButton;
        private System.Windows.Forms.CheckBox _isShortTermCheckBox;
        private System.Windows.Forms.Label _topBottomLabel;
        private System.Windows.Forms.TableLayoutPanel _topBotomTLP;
        private System.Windows.Forms.NumericUpDown _bottomNUD;
        private System.Windows.Forms.NumericUpDown _topNUD;
        private System.Windows.Forms.Label _topBottomSeparatorLabel;
        private System.Windows.Forms.Label _commentLabel;
        private System.Windows.Forms.TextBox _commentTextBox;
    }
}

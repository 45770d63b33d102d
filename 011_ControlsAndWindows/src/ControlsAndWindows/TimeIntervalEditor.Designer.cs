namespace ControlsAndWindows {
    partial class TimeIntervalEditor {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent() {
            this._typeLabel = new System.Windows.Forms.Label();
            this._typeComboBox = new System.Windows.Forms.ComboBox();
            this._editPeriodCTRC = new ControlsAndWindows.ChooseTimeRangeControl();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._fromToLabelsTLP = new System.Windows.Forms.TableLayoutPanel();
            this._fromLabel = new System.Windows.Forms.Label();
            this._toLabel = new System.Windows.Forms.Label();
            this._tableLayoutPanel.SuspendLayout();
            this._fromToLabelsTLP.SuspendLayout();
            this.SuspendLayout();
            // 
            // _typeLabel
            // 
            this._typeLabel.AutoSize = true;
            this._typeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._typeLabel.Location = new System.Drawing.Point(3, 0);
            this._typeLabel.Name = "_typeLabel";
            this._typeLabel.Size = new System.Drawing.Size(26, 27);
            this._typeLabel.TabIndex = 0;
            this._typeLabel.Text = "Тип";
            this._typeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _typeComboBox
            // 
            this._typeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._typeComboBox.FormattingEnabled = true;
            this._typeComboBox.Location = new System.Drawing.Point(35, 3);
            this._typeComboBox.Name = "_typeComboBox";
            this._typeComboBox.Size = new System.Drawing.Size(200, 21);
            this._typeComboBox.TabIndex = 1;
            // 
            // _editPeriodCTRC
            // 
            this._editPeriodCTRC.AllowDrop = true;
            this._editPeriodCTRC.AutoSize = true;
            this._editPeriodCTRC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._editPeriodCTRC.BackColor = System.Drawing.SystemColors.Control;
            this._editPeriodCTRC.Dock = System.Windows.Forms.DockStyle.Fill;
            this._editPeriodCTRC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._editPeriodCTRC.HeaderLabelText = "";
            this._editPeriodCTRC.Location = new System.Drawing.Point(32, 27);
            this._editPeriodCTRC.Margin = new System.Windows.Forms.Padding(0);
            this._editPeriodCTRC.Name = "_editPeriodCTRC";
            this._editPeriodCTRC.ShowFromToLabels = false;
            this._editPeriodCTRC.ShowOkCancelButton = false;
            this._editPeriodCTRC.Size = new System.Drawing.Size(206, 52);
            this._editPeriodCTRC.TabIndex = 4;
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.AutoSize = true;
            this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanel.ColumnCount = 2;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanel.Controls.Add(this._typeLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._editPeriodCTRC, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._typeComboBox, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._fromToLabelsTLP, 0, 1);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 2;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.Size = new System.Drawing.Size(238, 79);
            this._tableLayoutPanel.TabIndex = 5;
            // 
            // _fromToLabelsTLP
            // 
            this._fromToLabelsTLP.AutoSize = true;
            this._fromToLabelsTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._fromToLabelsTLP.ColumnCount = 1;
            this._fromToLabelsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._fromToLabelsTLP.Controls.Add(this._fromLabel, 0, 0);
            this._fromToLabelsTLP.Controls.Add(this._toLabel, 0, 1);
            this._fromToLabelsTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fromToLabelsTLP.Location = new System.Drawing.Point(0, 27);
            this._fromToLabelsTLP.Margin = new System.Windows.Forms.Padding(0);
            this._fromToLabelsTLP.Name = "_fromToLabelsTLP";
            this._fromToLabelsTLP.RowCount = 2;
            this._fromToLabelsTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._fromToLabelsTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._fromToLabelsTLP.Size = new System.Drawing.Size(32, 52);
            this._fromToLabelsTLP.TabIndex = 5;
            // 
            // _fromLabel
            // 
            this._fromLabel.AutoSize = true;
            this._fromLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fromLabel.Location = new System.Drawing.Point(3, 0);
            this._fromLabel.Name = "_fromLabel";
            this._fromLabel.Size = new System.Drawing.Size(26, 26);
            this._fromLabel.TabIndex = 0;
            this._fromLabel.Text = "От:";
            this._fromLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _toLabel
            // 
            this._toLabel.AutoSize = true;
            this._toLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._toLabel.Location = new System.Drawing.Point(3, 26);
            this._toLabel.Name = "_toLabel";
            this._toLabel.Size = new System.Drawing.Size(26, 26);
            this._toLabel.TabIndex = 0;
            this._toLabel.Text = "До:";
            this._toLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TimeIntervalEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "TimeIntervalEditor";
            this.Size = new System.Drawing.Size(238, 79);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._fromToLabelsTLP.ResumeLayout(false);
            this._fromToLabelsTLP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label _typeLabel;
        private System.Windows.Forms.ComboBox _typeComboBox;
        private ChooseTimeRangeControl _editPeriodCTRC;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel _fromToLabelsTLP;
        private System.Windows.Forms.Label _fromLabel;
        private System.Windows.Forms.Label _toLabel;
    }
}

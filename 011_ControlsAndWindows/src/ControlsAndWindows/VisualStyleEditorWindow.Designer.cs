namespace ControlsAndWindows {
    partial class VisualStyleEditorWindow {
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
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._acceptButton = new System.Windows.Forms.Button();
            this._propertyGridCover = new ControlsAndWindows.PropertyGridCover();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._toolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this._addTSB = new System.Windows.Forms.ToolStripButton();
            this._deleteTSB = new System.Windows.Forms.ToolStripButton();
            this._saveTSB = new System.Windows.Forms.ToolStripButton();
            this._resetTSB = new System.Windows.Forms.ToolStripButton();
            this._tableLayoutPanel.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._acceptButton, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._propertyGridCover, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._toolStrip, 0, 0);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 3;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.Size = new System.Drawing.Size(480, 480);
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // _acceptButton
            // 
            this._acceptButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this._acceptButton.AutoSize = true;
            this._acceptButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._acceptButton.Location = new System.Drawing.Point(377, 454);
            this._acceptButton.MinimumSize = new System.Drawing.Size(100, 0);
            this._acceptButton.Name = "_acceptButton";
            this._acceptButton.Size = new System.Drawing.Size(100, 23);
            this._acceptButton.TabIndex = 0;
            this._acceptButton.Text = "Применить";
            this._acceptButton.UseVisualStyleBackColor = true;
            // 
            // _propertyGridCover
            // 
            this._propertyGridCover.Dock = System.Windows.Forms.DockStyle.Fill;
            this._propertyGridCover.Location = new System.Drawing.Point(0, 25);
            this._propertyGridCover.Margin = new System.Windows.Forms.Padding(0);
            this._propertyGridCover.Name = "_propertyGridCover";
            this._propertyGridCover.Size = new System.Drawing.Size(480, 426);
            this._propertyGridCover.TabIndex = 1;
            // 
            // _toolStrip
            // 
            this._toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripComboBox,
            this._addTSB,
            this._deleteTSB,
            this._saveTSB,
            this._resetTSB});
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(480, 25);
            this._toolStrip.TabIndex = 2;
            this._toolStrip.Text = "_toolStrip";
            // 
            // _toolStripComboBox
            // 
            this._toolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._toolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this._toolStripComboBox.Name = "_toolStripComboBox";
            this._toolStripComboBox.Size = new System.Drawing.Size(220, 25);
            // 
            // _addTSB
            // 
            this._addTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._addTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._addTSB.Name = "_addTSB";
            this._addTSB.Size = new System.Drawing.Size(23, 22);
            this._addTSB.Text = "Создать";
            this._addTSB.ToolTipText = "Создать новый стиль на основе текущего";
            // 
            // _deleteTSB
            // 
            this._deleteTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._deleteTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._deleteTSB.Name = "_deleteTSB";
            this._deleteTSB.Size = new System.Drawing.Size(23, 22);
            this._deleteTSB.Text = "Удалить";
            this._deleteTSB.ToolTipText = "Удалить текущий стиль";
            // 
            // _saveTSB
            // 
            this._saveTSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._saveTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._saveTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._saveTSB.Name = "_saveTSB";
            this._saveTSB.Size = new System.Drawing.Size(23, 22);
            this._saveTSB.Text = "Сохранить";
            this._saveTSB.ToolTipText = "Сохранить текущий стиль";
            // 
            // _resetTSB
            // 
            this._resetTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._resetTSB.Name = "_resetTSB";
            this._resetTSB.Size = new System.Drawing.Size(64, 22);
            this._resetTSB.Text = "Сбросить";
            this._resetTSB.ToolTipText = "Сбросить изменения";
            // 
            // VisualStyleEditorWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "VisualStyleEditorWindow";
            this.Size = new System.Drawing.Size(480, 480);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Button _acceptButton;
        private PropertyGridCover _propertyGridCover;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripComboBox _toolStripComboBox;
        private System.Windows.Forms.ToolStripButton _addTSB;
        private System.Windows.Forms.ToolStripButton _deleteTSB;
        private System.Windows.Forms.ToolStripButton _saveTSB;
        private System.Windows.Forms.ToolStripButton _resetTSB;
    }
}

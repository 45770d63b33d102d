namespace ControlsAndWindows
{
  partial class TelegramEditor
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
      this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this._readonlyLabel = new System.Windows.Forms.Label();
      this._statusLabel = new System.Windows.Forms.Label();
      this._telegramHeaderEditor = new ControlsAndWindows.TelegramHeaderEditor();
      this._toolStrip = new System.Windows.Forms.ToolStrip();
      this._undoTSB = new System.Windows.Forms.ToolStripButton();
      this._redoTSB = new System.Windows.Forms.ToolStripButton();
      this._printButtonTSS = new System.Windows.Forms.ToolStripSeparator();
      this._printTSSB = new System.Windows.Forms.ToolStripSplitButton();
      this._saveButonTSS = new System.Windows.Forms.ToolStripSeparator();
      this._saveTSB = new System.Windows.Forms.ToolStripButton();
      this._reparseTSS = new System.Windows.Forms.ToolStripSeparator();
      this._reparseTSB = new System.Windows.Forms.ToolStripButton();
      this._appendFromFileTSS = new System.Windows.Forms.ToolStripSeparator();
      this._appendFromFileTSB = new System.Windows.Forms.ToolStripButton();
      this._charsetTSS = new System.Windows.Forms.ToolStripSeparator();
      this._charsetTSDDB = new System.Windows.Forms.ToolStripDropDownButton();
      this._acceptCancelTSS = new System.Windows.Forms.ToolStripSeparator();
      this._cancelTSB = new System.Windows.Forms.ToolStripButton();
      this._acceptTSB = new System.Windows.Forms.ToolStripButton();
      this._wordWrapTSB = new System.Windows.Forms.ToolStripButton();
      this._templatesTSB = new System.Windows.Forms.ToolStripButton();
      this._showSourceTextTSB = new System.Windows.Forms.ToolStripButton();
      this._richTextBox = new ControlsAndWindows.SRichTextBox();
      this._richTextBoxContextMenu = new System.Windows.Forms.ContextMenu();
      this._saveFileDialog = new System.Windows.Forms.SaveFileDialog();
      this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
      this._tableLayoutPanel.SuspendLayout();
      this._toolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // _tableLayoutPanel
      // 
      this._tableLayoutPanel.ColumnCount = 1;
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanel.Controls.Add(this._statusLabel, 0, 4);
      this._tableLayoutPanel.Controls.Add(this._readonlyLabel, 0, 1);
      this._tableLayoutPanel.Controls.Add(this._telegramHeaderEditor, 0, 2);
      this._tableLayoutPanel.Controls.Add(this._toolStrip, 0, 0);
      this._tableLayoutPanel.Controls.Add(this._richTextBox, 0, 3);
      this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this._tableLayoutPanel.Name = "_tableLayoutPanel";
      this._tableLayoutPanel.RowCount = 4;
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.Size = new System.Drawing.Size(0, 0);
      this._tableLayoutPanel.TabIndex = 0;
      // 
      // _readonlyLabel
      // 
      this._readonlyLabel.AutoEllipsis = true;
      this._readonlyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._readonlyLabel.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (204)));
      this._readonlyLabel.ForeColor = System.Drawing.Color.Red;
      this._readonlyLabel.BackColor = System.Drawing.Color.LightYellow;
      this._readonlyLabel.Location = new System.Drawing.Point(0, -19);
      this._readonlyLabel.Margin = new System.Windows.Forms.Padding(3);
      this._readonlyLabel.Name = "_readonlyLabel";
      this._readonlyLabel.Size = new System.Drawing.Size(1, 20);
      this._readonlyLabel.TabIndex = 1;
      this._readonlyLabel.Text = "Редактирование запрещено";
      this._readonlyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _statusLabel
      // 
      this._statusLabel.AutoEllipsis = true;
      this._statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._statusLabel.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (204)));
      this._statusLabel.Location = new System.Drawing.Point(0, -19);
      this._statusLabel.Margin = new System.Windows.Forms.Padding(0);
      this._statusLabel.Name = "_statusLabel";
      this._statusLabel.Size = new System.Drawing.Size(1, 20);
      this._statusLabel.TabIndex = 1;
      this._statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _telegramHeaderEditor
      // 
      this._telegramHeaderEditor.AllowDrop = true;
      this._telegramHeaderEditor.AutoSize = true;
      this._telegramHeaderEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._telegramHeaderEditor.BackColor = System.Drawing.SystemColors.Control;
      this._telegramHeaderEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this._telegramHeaderEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (204)));
      this._telegramHeaderEditor.Location = new System.Drawing.Point(0, 25);
      this._telegramHeaderEditor.Margin = new System.Windows.Forms.Padding(0);
      this._telegramHeaderEditor.Name = "_telegramHeaderEditor";
      this._telegramHeaderEditor.TabIndex = 0;
      // 
      // _toolStrip
      // 
      this._toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
      this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._undoTSB,
            this._redoTSB,
            this._printButtonTSS,
            this._printTSSB,
            this._saveButonTSS,
            this._saveTSB,
            this._reparseTSS,
            this._reparseTSB,
            this._appendFromFileTSS,
            this._appendFromFileTSB,
            this._charsetTSS,
            this._charsetTSDDB,
            this._acceptCancelTSS,
            this._cancelTSB,
            this._acceptTSB,
            this._templatesTSB,
            this._wordWrapTSB,
            this._showSourceTextTSB});
      this._toolStrip.Location = new System.Drawing.Point(0, 0);
      this._toolStrip.Name = "_toolStrip";
      this._toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this._toolStrip.Size = new System.Drawing.Size(1, 25);
      this._toolStrip.TabIndex = 7;
      this._toolStrip.Text = "toolStrip1";
      // 
      // _undoTSB
      // 
      this._undoTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this._undoTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._undoTSB.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
      this._undoTSB.Name = "_undoTSB";
      this._undoTSB.Size = new System.Drawing.Size(23, 22);
      this._undoTSB.Text = "Отменить";
      // 
      // _redoTSB
      // 
      this._redoTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this._redoTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._redoTSB.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
      this._redoTSB.Name = "_redoTSB";
      this._redoTSB.Size = new System.Drawing.Size(23, 22);
      this._redoTSB.Text = "Повторить";
      // 
      // _printButtonTSS
      // 
      this._printButtonTSS.Name = "_printButtonTSS";
      this._printButtonTSS.Size = new System.Drawing.Size(6, 25);
      // 
      // _printTSSB
      // 
      this._printTSSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this._printTSSB.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._printTSSB.Name = "_printTSSB";
      this._printTSSB.Size = new System.Drawing.Size(23, 22);
      this._printTSSB.Text = "Печать";
      this._printTSSB.ToolTipText = "Печать телеграммы";
      // 
      // _saveButonTSS
      // 
      this._saveButonTSS.Name = "_saveButonTSS";
      this._saveButonTSS.Size = new System.Drawing.Size(6, 25);
      // 
      // _saveTSB
      // 
      this._saveTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this._saveTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._saveTSB.Name = "_saveTSB";
      this._saveTSB.Size = new System.Drawing.Size(23, 22);
      this._saveTSB.Text = "Сохранить";
      this._saveTSB.ToolTipText = "Сохранить телеграмму";
      // 
      // _reparseTSS
      // 
      this._reparseTSS.Name = "_reparseTSS";
      this._reparseTSS.Size = new System.Drawing.Size(6, 25);
      // 
      // _reparseTSB
      // 
      this._reparseTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this._reparseTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._reparseTSB.Name = "_reparseTSB";
      this._reparseTSB.Size = new System.Drawing.Size(23, 22);
      this._reparseTSB.Text = "Переразобрать";
      this._reparseTSB.ToolTipText = "Переразобрать телеграмму";
      // 
      // _appendFromFileTSS
      // 
      this._appendFromFileTSS.Name = "_appendFromFileTSS";
      this._appendFromFileTSS.Size = new System.Drawing.Size(6, 25);
      // 
      // _appendFromFileTSB
      // 
      this._appendFromFileTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this._appendFromFileTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._appendFromFileTSB.Name = "_appendFromFileTSB";
      this._appendFromFileTSB.Size = new System.Drawing.Size(23, 22);
      this._appendFromFileTSB.Text = "Вставить из файла";
      // 
      // _charsetTSS
      // 
      this._charsetTSS.Name = "_charsetTSS";
      this._charsetTSS.Size = new System.Drawing.Size(6, 25);
      // 
      // _charsetTSDDB
      // 
      this._charsetTSDDB.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._charsetTSDDB.Name = "_charsetTSDDB";
      this._charsetTSDDB.Size = new System.Drawing.Size(36, 22);
      this._charsetTSDDB.Text = "rus";
      // 
      // _acceptCancelTSS
      // 
      this._acceptCancelTSS.Name = "_acceptCancelTSS";
      this._acceptCancelTSS.Size = new System.Drawing.Size(6, 25);
      // 
      // _cancelTSB
      // 
      this._cancelTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._cancelTSB.Name = "_cancelTSB";
      this._cancelTSB.Size = new System.Drawing.Size(65, 22);
      this._cancelTSB.Text = "Отменить";
      this._cancelTSB.ToolTipText = "Отменить изменения";
      // 
      // _acceptTSB
      // 
      this._acceptTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._acceptTSB.Name = "_acceptTSB";
      this._acceptTSB.Size = new System.Drawing.Size(69, 22);
      this._acceptTSB.Text = "Сохранить";
      this._acceptTSB.ToolTipText = "Сохранить изменения";
      // 
      // _wordWrapTSB
      // 
      this._wordWrapTSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this._wordWrapTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this._wordWrapTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._wordWrapTSB.Name = "_wordWrapTSB";
      this._wordWrapTSB.Size = new System.Drawing.Size(23, 22);
      this._wordWrapTSB.ToolTipText = "Использовать перенос текста";
      // 
      // _templatesTSB
      // 
      this._templatesTSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this._templatesTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this._templatesTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._templatesTSB.Name = "_templatesTSB";
      this._templatesTSB.Size = new System.Drawing.Size(23, 22);
      this._templatesTSB.ToolTipText = "Открыть окно шаблонов";
      // 
      // _showSourceTextTSB
      // 
      this._showSourceTextTSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this._showSourceTextTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._showSourceTextTSB.Name = "_showSourceTextTSB";
      this._showSourceTextTSB.Size = new System.Drawing.Size(98, 22);
      this._showSourceTextTSB.Text = "Исходный текст";
      this._showSourceTextTSB.ToolTipText = "Показать исходный текст";
      // 
      // _richTextBox
      // 
      this._richTextBox.BackColor = System.Drawing.SystemColors.Window;
      this._richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this._richTextBox.ContextMenu = this._richTextBoxContextMenu;
      this._richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this._richTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (204)));
      this._richTextBox.HideSelection = false;
      this._richTextBox.Location = new System.Drawing.Point(0, 96);
      this._richTextBox.Margin = new System.Windows.Forms.Padding(0);
      this._richTextBox.Name = "_richTextBox";
      this._richTextBox.ReadOnly = true;
      this._richTextBox.ShortcutsEnabled = false;
      this._richTextBox.Size = new System.Drawing.Size(1, 1);
      this._richTextBox.TabIndex = 0;
      this._richTextBox.Text = "";
      // 
      // _saveFileDialog
      // 
      this._saveFileDialog.FileName = "tlg";
      this._saveFileDialog.Filter = "Text Files (*.txt)|*.txt";
      // 
      // _openFileDialog
      // 
      this._openFileDialog.Filter = "All Files (*.*)|*.*";
      this._openFileDialog.FilterIndex = 0;
      this._openFileDialog.Title = "Выберите файл с телеграммами";
      // 
      // TelegramEditor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this._tableLayoutPanel);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "TelegramEditor";
      this.Size = new System.Drawing.Size(800, 600);
      this._tableLayoutPanel.ResumeLayout(false);
      this._tableLayoutPanel.PerformLayout();
      this._toolStrip.ResumeLayout(false);
      this._toolStrip.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
    
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
    private System.Windows.Forms.ToolStrip _toolStrip;
    private System.Windows.Forms.ToolStripButton _undoTSB;
    private System.Windows.Forms.ToolStripButton _redoTSB;
    private TelegramHeaderEditor _telegramHeaderEditor;
    private System.Windows.Forms.Label _readonlyLabel;
    private System.Windows.Forms.Label _statusLabel;
    private SRichTextBox _richTextBox;
    private System.Windows.Forms.SaveFileDialog _saveFileDialog;
    private System.Windows.Forms.OpenFileDialog _openFileDialog;
    private System.Windows.Forms.ContextMenu _richTextBoxContextMenu;
    private System.Windows.Forms.ToolStripSeparator _printButtonTSS;
    private System.Windows.Forms.ToolStripSplitButton _printTSSB;
    private System.Windows.Forms.ToolStripSeparator _saveButonTSS;
    private System.Windows.Forms.ToolStripButton _saveTSB;
    private System.Windows.Forms.ToolStripSeparator _reparseTSS;
    private System.Windows.Forms.ToolStripButton _reparseTSB;
    private System.Windows.Forms.ToolStripSeparator _appendFromFileTSS;
    private System.Windows.Forms.ToolStripButton _appendFromFileTSB;
    private System.Windows.Forms.ToolStripSeparator _charsetTSS;
    private System.Windows.Forms.ToolStripDropDownButton _charsetTSDDB;
    private System.Windows.Forms.ToolStripSeparator _acceptCancelTSS;
    private System.Windows.Forms.ToolStripButton _cancelTSB;
    private System.Windows.Forms.ToolStripButton _acceptTSB;
    private System.Windows.Forms.ContextMenuStrip _charsetCMS;
    private System.Windows.Forms.ToolStripButton _showSourceTextTSB;
    private System.Windows.Forms.ToolStripButton _wordWrapTSB;
    private System.Windows.Forms.ToolStripButton _templatesTSB;
  }
}

using System;
using System.Collections.Generic;

namespace ZENDALOR
{
    partial class FormatExceptionForm
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZENDALOR.FormatExceptionForm));
            this._errorTextLabel = new System.Windows.Forms.Label();
            this._methodPromptLabel = new System.Windows.Forms.Label();
            this._advancedPrompt = new System.Windows.Forms.Label();
            this._methodBox = new System.Windows.Forms.Label();
            this._closeButton = new System.Windows.Forms.Button();
            this._copyButton = new System.Windows.Forms.Button();
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this._errorPicture = new System.Windows.Forms.PictureBox();
            this._detailsView = new System.Windows.Forms.DataGridView();
            this.KeyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._errorPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._detailsView)).BeginInit();
            this.SuspendLayout();
            // 
            // _errorTextLabel
            // 
            this._errorTextLabel.Location = new System.Drawing.Point(82, 12);
            this._errorTextLabel.Name = "_errorTextLabel";
            this._errorTextLabel.Size = new System.Drawing.Size(432, 46);
            this._errorTextLabel.TabIndex = 1;
            this._errorTextLabel.Text = "Описание ошибки";
            // 
            // _methodPromptLabel
            // 
            this._methodPromptLabel.AutoSize = true;
            this._methodPromptLabel.Location = new System.Drawing.Point(82, 63);
            this._methodPromptLabel.Name = "_methodPromptLabel";
            this._methodPromptLabel.Size = new System.Drawing.Size(14, 13);
            this._methodPromptLabel.TabIndex = 2;
            this._methodPromptLabel.Text = "В";
            // 
            // _advancedPrompt
            // 
            this._advancedPrompt.AutoSize = true;
            this._advancedPrompt.Location = new System.Drawing.Point(12, 79);
            this._advancedPrompt.Name = "_advancedPrompt";
            this._advancedPrompt.Size = new System.Drawing.Size(74, 13);
            this._advancedPrompt.TabIndex = 3;
            this._advancedPrompt.Text = "Подробности";
            // 
            // _methodBox
            // 
            this._methodBox.AutoSize = true;
            this._methodBox.Location = new System.Drawing.Point(91, 63);
            this._methodBox.Name = "_methodBox";
            this._methodBox.Size = new System.Drawing.Size(156, 13);
            this._methodBox.TabIndex = 4;
            this._methodBox.Text = "Метод, в котором произошла";
            // 
            // _closeButton
            // 
            this._closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._closeButton.Image = global::Coordinates.Properties.Resources._1385_Disable_24x24_72;
            this._closeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._closeButton.Location = new System.Drawing.Point(417, 276);
            this._closeButton.Name = "_closeButton";
            this._closeButton.Padding = new System.Windows.Forms.Padding(5);
            this._closeButton.Size = new System.Drawing.Size(97, 38);
            this._closeButton.TabIndex = 7;
            this._closeButton.Text = "Закрыть";
            this._closeButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._closeButton.UseVisualStyleBackColor = true;
            // 
            // _copyButton
            // 
            this._copyButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._copyButton.ImageIndex = 0;
            this._copyButton.ImageList = this._imageList;
            this._copyButton.Location = new System.Drawing.Point(227, 276);
            this._copyButton.Name = "_copyButton";
            this._copyButton.Padding = new System.Windows.Forms.Padding(5);
            this._copyButton.Size = new System.Drawing.Size(184, 38);
            this._copyButton.TabIndex = 6;
            this._copyButton.Text = "Копировать подробности";
            this._copyButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._copyButton.UseVisualStyleBackColor = true;
            this._copyButton.Click += new System.EventHandler(this._copyButton_Click);
            // 
            // _imageList
            // 
            this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            this._imageList.TransparentColor = System.Drawing.Color.Black;
            this._imageList.Images.SetKeyName(0, "CopyHL.bmp");
            // 
            // _errorPicture
            // 
            this._errorPicture.Image = global::Coordinates.Properties.Resources._109_AllAnnotations_Error_64x64_72;
            this._errorPicture.Location = new System.Drawing.Point(12, 12);
            this._errorPicture.Name = "_errorPicture";
            this._errorPicture.Size = new System.Drawing.Size(64, 64);
            this._errorPicture.TabIndex = 0;
            this._errorPicture.TabStop = false;
            // 
            // _detailsView
            // 
            this._detailsView.AllowUserToAddRows = false;
            this._detailsView.AllowUserToDeleteRows = false;
            this._detailsView.AllowUserToResizeRows = false;
            this._detailsView.BackgroundColor = System.Drawing.SystemColors.Window;
            this._detailsView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._detailsView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.KeyColumn,
            this.ValueColumn});
            this._detailsView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._detailsView.Location = new System.Drawing.Point(12, 95);
            this._detailsView.Name = "_detailsView";
            this._detailsView.ReadOnly = true;
            this._detailsView.RowHeadersVisible = false;
            this._detailsView.Size = new System.Drawing.Size(502, 175);
            this._detailsView.TabIndex = 8;
            // 
            // KeyColumn
            // 
            this.KeyColumn.HeaderText = "Имя";
            this.KeyColumn.Name = "KeyColumn";
            this.KeyColumn.ReadOnly = true;
            // 
            // ValueColumn
            // 
            this.ValueColumn.HeaderText = "Значение";
            this.ValueColumn.Name = "ValueColumn";
            this.ValueColumn.ReadOnly = true;
            this.ValueColumn.Width = 380;
            // 
            // FormatExceptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 327);
            this.Controls.Add(this._detailsView);
            this.Controls.Add(this._closeButton);
            this.Controls.Add(this._copyButton);
            this.Controls.Add(this._methodBox);
            this.Controls.Add(this._advancedPrompt);
            this.Controls.Add(this._methodPromptLabel);
            this.Controls.Add(this._errorTextLabel);
            this.Controls.Add(this._errorPicture);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormatExceptionForm";
            this.ShowIcon = false;
            this.Text = "Ошибка";
            ((System.ComponentModel.ISupportInitialize)(this._errorPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._detailsView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _errorTextLabel;
        private System.Windows.Forms.Label _methodPromptLabel;
        private System.Windows.Forms.Label _advancedPrompt;
        private System.Windows.Forms.Label _methodBox;
        private System.Windows.Forms.Button _copyButton;
        private System.Windows.Forms.Button _closeButton;
        private System.Windows.Forms.ImageList _imageList;
        private System.Windows.Forms.PictureBox _errorPicture;
        private System.Windows.Forms.DataGridView _detailsView;
        private System.Windows.Forms.DataGridViewTextBoxColumn KeyColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValueColumn;


    }
}

namespace ControlsAndWindows.ARM_RPL
{
    partial class RPLFilesProcessResultsWindow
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
            this._pnlBottom = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this._btnAcceptRPLFile = new System.Windows.Forms.Button();
            this._splMain = new System.Windows.Forms.SplitContainer();
            this._lsvRPLFilesList = new ControlsAndWindows.SpecialListView();
            this._pnlRPLFilesTop = new System.Windows.Forms.Panel();
            this._lblRPLFiles = new System.Windows.Forms.Label();
            this._lsvRPLFlightsInFileList = new ControlsAndWindows.FlightsRPLListWindow();
            this._pnlAnalizeResultsTop = new System.Windows.Forms.Panel();
            this._lblAnalizeResults = new System.Windows.Forms.Label();
            this._pnlAnalizeResultsBottom = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this._lbxRPLFLightErrors = new System.Windows.Forms.ListBox();
            this._pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._splMain)).BeginInit();
            this._splMain.Panel1.SuspendLayout();
            this._splMain.Panel2.SuspendLayout();
            this._splMain.SuspendLayout();
            this._pnlRPLFilesTop.SuspendLayout();
            this._pnlAnalizeResultsTop.SuspendLayout();
            this._pnlAnalizeResultsBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBottom
            // 
            this._pnlBottom.Controls.Add(this.button1);
            this._pnlBottom.Controls.Add(this._btnAcceptRPLFile);
            this._pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._pnlBottom.Location = new System.Drawing.Point(0, 466);
            this._pnlBottom.Name = "_pnlBottom";
            this._pnlBottom.Size = new System.Drawing.Size(819, 33);
            this._pnlBottom.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(219, 7);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // _btnAcceptRPLFile
            // 
            this._btnAcceptRPLFile.Location = new System.Drawing.Point(44, 6);
            this._btnAcceptRPLFile.Name = "_btnAcceptRPLFile";
            this._btnAcceptRPLFile.Size = new System.Drawing.Size(111, 23);
            this._btnAcceptRPLFile.TabIndex = 0;
            this._btnAcceptRPLFile.Text = "Принять файл";
            this._btnAcceptRPLFile.UseVisualStyleBackColor = true;
            // 
            // _splMain
            // 
            this._splMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splMain.Location = new System.Drawing.Point(0, 0);
            this._splMain.Name = "_splMain";
            // 
            // _splMain.Panel1
            // 
            this._splMain.Panel1.Controls.Add(this._lsvRPLFilesList);
            this._splMain.Panel1.Controls.Add(this._pnlRPLFilesTop);
            // 
            // _splMain.Panel2
            // 
            this._splMain.Panel2.Controls.Add(this._pnlAnalizeResultsBottom);
            this._splMain.Panel2.Controls.Add(this._lsvRPLFlightsInFileList);
            this._splMain.Panel2.Controls.Add(this._pnlAnalizeResultsTop);
            this._splMain.Size = new System.Drawing.Size(819, 466);
            this._splMain.SplitterDistance = 272;
            this._splMain.TabIndex = 2;
            // 
            // _lsvRPLFilesList
            // 
            this._lsvRPLFilesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lsvRPLFilesList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lsvRPLFilesList.Location = new System.Drawing.Point(0, 27);
            this._lsvRPLFilesList.Margin = new System.Windows.Forms.Padding(0);
            this._lsvRPLFilesList.Name = "_lsvRPLFilesList";
            this._lsvRPLFilesList.Size = new System.Drawing.Size(272, 439);
            this._lsvRPLFilesList.TabIndex = 2;
            // 
            // _pnlRPLFilesTop
            // 
            this._pnlRPLFilesTop.Controls.Add(this._lblRPLFiles);
            this._pnlRPLFilesTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlRPLFilesTop.Location = new System.Drawing.Point(0, 0);
            this._pnlRPLFilesTop.Name = "_pnlRPLFilesTop";
            this._pnlRPLFilesTop.Size = new System.Drawing.Size(272, 27);
            this._pnlRPLFilesTop.TabIndex = 1;
            // 
            // _lblRPLFiles
            // 
            this._lblRPLFiles.AutoSize = true;
            this._lblRPLFiles.Location = new System.Drawing.Point(12, 6);
            this._lblRPLFiles.Name = "_lblRPLFiles";
            this._lblRPLFiles.Size = new System.Drawing.Size(152, 13);
            this._lblRPLFiles.TabIndex = 0;
            this._lblRPLFiles.Text = "Анализируемые РПЛ файлы";
            // 
            // _lsvRPLFlightsInFileList
            // 
            this._lsvRPLFlightsInFileList.AllowDrop = true;
            this._lsvRPLFlightsInFileList.BackColor = System.Drawing.SystemColors.Control;
            this._lsvRPLFlightsInFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lsvRPLFlightsInFileList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lsvRPLFlightsInFileList.Location = new System.Drawing.Point(0, 27);
            this._lsvRPLFlightsInFileList.Margin = new System.Windows.Forms.Padding(0);
            this._lsvRPLFlightsInFileList.Name = "_lsvRPLFlightsInFileList";
            this._lsvRPLFlightsInFileList.RPLListToShow = null;
            this._lsvRPLFlightsInFileList.SearchFlightInfo = null;
            this._lsvRPLFlightsInFileList.SelectedRPL = null;
            this._lsvRPLFlightsInFileList.Size = new System.Drawing.Size(543, 439);
            this._lsvRPLFlightsInFileList.TabIndex = 3;
            // 
            // _pnlAnalizeResultsTop
            // 
            this._pnlAnalizeResultsTop.Controls.Add(this._lblAnalizeResults);
            this._pnlAnalizeResultsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlAnalizeResultsTop.Location = new System.Drawing.Point(0, 0);
            this._pnlAnalizeResultsTop.Name = "_pnlAnalizeResultsTop";
            this._pnlAnalizeResultsTop.Size = new System.Drawing.Size(543, 27);
            this._pnlAnalizeResultsTop.TabIndex = 2;
            // 
            // _lblAnalizeResults
            // 
            this._lblAnalizeResults.AutoSize = true;
            this._lblAnalizeResults.Location = new System.Drawing.Point(12, 6);
            this._lblAnalizeResults.Name = "_lblAnalizeResults";
            this._lblAnalizeResults.Size = new System.Drawing.Size(147, 13);
            this._lblAnalizeResults.TabIndex = 0;
            this._lblAnalizeResults.Text = "Результаты анализа файла";
            // 
            // _pnlAnalizeResultsBottom
            // 
            this._pnlAnalizeResultsBottom.Controls.Add(this._lbxRPLFLightErrors);
            this._pnlAnalizeResultsBottom.Controls.Add(this.label1);
            this._pnlAnalizeResultsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._pnlAnalizeResultsBottom.Location = new System.Drawing.Point(0, 359);
            this._pnlAnalizeResultsBottom.Name = "_pnlAnalizeResultsBottom";
            this._pnlAnalizeResultsBottom.Size = new System.Drawing.Size(543, 107);
            this._pnlAnalizeResultsBottom.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ошибки РПЛ";
            // 
            // _lbxRPLFLightErrors
            // 
            this._lbxRPLFLightErrors.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._lbxRPLFLightErrors.FormattingEnabled = true;
            this._lbxRPLFLightErrors.Location = new System.Drawing.Point(0, 25);
            this._lbxRPLFLightErrors.Name = "_lbxRPLFLightErrors";
            this._lbxRPLFLightErrors.Size = new System.Drawing.Size(543, 82);
            this._lbxRPLFLightErrors.TabIndex = 1;
            // 
            // RPLFilesProcessResultsWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 499);
            this.Controls.Add(this._splMain);
            this.Controls.Add(this._pnlBottom);
            this.Name = "RPLFilesProcessResultsWindow";
            this.Text = "Результаты анализа файлов";
            this._pnlBottom.ResumeLayout(false);
            this._splMain.Panel1.ResumeLayout(false);
            this._splMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splMain)).EndInit();
            this._splMain.ResumeLayout(false);
            this._pnlRPLFilesTop.ResumeLayout(false);
            this._pnlRPLFilesTop.PerformLayout();
            this._pnlAnalizeResultsTop.ResumeLayout(false);
            this._pnlAnalizeResultsTop.PerformLayout();
            this._pnlAnalizeResultsBottom.ResumeLayout(false);
            this._pnlAnalizeResultsBottom.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.Panel _pnlBottom;
        private System.Windows.Forms.SplitContainer _splMain;
        private System.Windows.Forms.Button _btnAcceptRPLFile;
        private System.Windows.Forms.Panel _pnlRPLFilesTop;
        private System.Windows.Forms.Label _lblRPLFiles;
        private FlightsRPLListWindow _lsvRPLFlightsInFileList;
        private System.Windows.Forms.Panel _pnlAnalizeResultsTop;
        private System.Windows.Forms.Label _lblAnalizeResults;
        private System.Windows.Forms.Button button1;
        private SpecialListView _lsvRPLFilesList;
        private System.Windows.Forms.Panel _pnlAnalizeResultsBottom;
        private System.Windows.Forms.ListBox _lbxRPLFLightErrors;
        private System.Windows.Forms.Label label1;

        #endregion
    }
}

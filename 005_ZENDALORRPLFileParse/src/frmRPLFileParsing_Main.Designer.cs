namespace ZENDALOR.RPLFileParse
{
    partial class frmRPLFileParsing_Main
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
            this.btnRunAnalizeRPLProcess = new System.Windows.Forms.Button();
            this.btnTestSaveRPLFile = new System.Windows.Forms.Button();
            this.btnRunTest1_DataRetrieve = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnRunAnalizeRPLProcess
            // 
            this.btnRunAnalizeRPLProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRunAnalizeRPLProcess.Location = new System.Drawing.Point(12, 359);
            this.btnRunAnalizeRPLProcess.Name = "btnRunAnalizeRPLProcess";
            this.btnRunAnalizeRPLProcess.Size = new System.Drawing.Size(185, 23);
            this.btnRunAnalizeRPLProcess.TabIndex = 0;
            this.btnRunAnalizeRPLProcess.Text = "Анализ входящих РПЛ";
            this.btnRunAnalizeRPLProcess.UseVisualStyleBackColor = true;
            this.btnRunAnalizeRPLProcess.Click += new System.EventHandler(this.btnRunProcess_Click);
            // 
            // btnTestSaveRPLFile
            // 
            this.btnTestSaveRPLFile.Location = new System.Drawing.Point(221, 359);
            this.btnTestSaveRPLFile.Name = "btnTestSaveRPLFile";
            this.btnTestSaveRPLFile.Size = new System.Drawing.Size(164, 23);
            this.btnTestSaveRPLFile.TabIndex = 1;
            this.btnTestSaveRPLFile.Text = "Проверка записи файла РПЛ";
            this.btnTestSaveRPLFile.UseVisualStyleBackColor = true;
            this.btnTestSaveRPLFile.Click += new System.EventHandler(this.btnTestSaveRPLFile_Click);
            // 
            // btnRunTest1_DataRetrieve
            // 
            this.btnRunTest1_DataRetrieve.Location = new System.Drawing.Point(431, 359);
            this.btnRunTest1_DataRetrieve.Name = "btnRunTest1_DataRetrieve";
            this.btnRunTest1_DataRetrieve.Size = new System.Drawing.Size(75, 23);
            this.btnRunTest1_DataRetrieve.TabIndex = 2;
            this.btnRunTest1_DataRetrieve.Text = "Тест данных 1";
            this.btnRunTest1_DataRetrieve.UseVisualStyleBackColor = true;
            this.btnRunTest1_DataRetrieve.Click += new System.EventHandler(this.btnRunTest1_DataRetrieve_Click);
            // 
            // frmRPLFileParsing_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 394);
            this.Controls.Add(this.btnRunTest1_DataRetrieve);
            this.Controls.Add(this.btnTestSaveRPLFile);
            this.Controls.Add(this.btnRunAnalizeRPLProcess);
            this.Name = "frmRPLFileParsing_Main";
            this.Text = "Анализ входящих файлов РПЛ";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnRunAnalizeRPLProcess;
        private System.Windows.Forms.Button btnTestSaveRPLFile;
        private System.Windows.Forms.Button btnRunTest1_DataRetrieve;
    }
}

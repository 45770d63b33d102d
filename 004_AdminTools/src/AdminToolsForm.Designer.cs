namespace AdminTools {
    partial class AdminToolsForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl _tc;
        private System.Windows.Forms.TabPage _logTP;
        private System.Windows.Forms.TabPage _archiveTP;
        private System.Windows.Forms.TabPage _settingsTP;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this._tc = new System.Windows.Forms.TabControl();
            this._logTP = new System.Windows.Forms.TabPage();
            this._archiveTP = new System.Windows.Forms.TabPage();
            this._settingsTP = new System.Windows.Forms.TabPage();
            this._tc.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tc
            // 
            this._tc.Controls.Add( this._logTP );
            this._tc.Controls.Add( this._archiveTP );
            this._tc.Controls.Add( this._settingsTP );
            this._tc.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tc.Location = new System.Drawing.Point( 0, 0 );
            this._tc.Name = "_tc";
            this._tc.SelectedIndex = 0;
            this._tc.Size = new System.Drawing.Size( 1155, 711 );
            this._tc.TabIndex = 0;
            // 
            // _logTP
            // 
            this._logTP.Location = new System.Drawing.Point( 4, 22 );
            this._logTP.Name = "_logTP";
            this._logTP.Padding = new System.Windows.Forms.Padding( 3 );
            this._logTP.Size = new System.Drawing.Size( 1147, 685 );
            this._logTP.TabIndex = 0;
            this._logTP.Text = "Журнал работы";
            this._logTP.UseVisualStyleBackColor = true;
            // 
            // _archiveTP
            // 
            this._archiveTP.Location = new System.Drawing.Point( 4, 22 );
            this._archiveTP.Name = "_archiveTP";
            this._archiveTP.Padding = new System.Windows.Forms.Padding( 3 );
            this._archiveTP.Size = new System.Drawing.Size( 1147, 685 );
            this._archiveTP.TabIndex = 1;
            this._archiveTP.Text = "Архив";
            this._archiveTP.UseVisualStyleBackColor = true;
            // 
            // _settingsTP
            // 
            this._settingsTP.Location = new System.Drawing.Point( 4, 22 );
            this._settingsTP.Name = "_settingsTP";
            this._settingsTP.Padding = new System.Windows.Forms.Padding( 3 );
            this._settingsTP.Size = new System.Drawing.Size( 1147, 685 );
            this._settingsTP.TabIndex = 2;
            this._settingsTP.Text = "Настройки";
            this._settingsTP.UseVisualStyleBackColor = true;
            // 
            // AdminToolsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 1155, 711 );
            this.Controls.Add( this._tc );
            this.Name = "AdminToolsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Администрирование КСА ПИВП МДП";
            this._tc.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #endregion
    }
}

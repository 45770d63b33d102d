namespace ControlsAndWindows.ARM_RPL
{
    partial class RPLfrm_ShowRPLErrors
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
            this.lsvRPLErrors = new System.Windows.Forms.ListView();
            this.colRPLErrors_RPL = new System.Windows.Forms.ColumnHeader();
            this.colRPLErrors_Error = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lsvRPLErrors
            // 
            this.lsvRPLErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRPLErrors_RPL,
            this.colRPLErrors_Error});
            this.lsvRPLErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsvRPLErrors.Location = new System.Drawing.Point(0, 0);
            this.lsvRPLErrors.MultiSelect = false;
            this.lsvRPLErrors.Name = "lsvRPLErrors";
            this.lsvRPLErrors.ShowItemToolTips = true;
            this.lsvRPLErrors.Size = new System.Drawing.Size(596, 358);
            this.lsvRPLErrors.TabIndex = 0;
            this.lsvRPLErrors.UseCompatibleStateImageBehavior = false;
            this.lsvRPLErrors.View = System.Windows.Forms.View.Details;
            // 
            // colRPLErrors_RPL
            // 
            this.colRPLErrors_RPL.Text = "РПЛ";
            this.colRPLErrors_RPL.Width = 140;
            // 
            // colRPLErrors_Error
            // 
            this.colRPLErrors_Error.Text = "Ошибка";
            this.colRPLErrors_Error.Width = 300;
            // 
            // RPLfrm_ShowRPLErrors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 358);
            this.Controls.Add(this.lsvRPLErrors);
            this.Name = "RPLfrm_ShowRPLErrors";
            this.Text = "Найденные ошибки РПЛ";
            this.Shown += new System.EventHandler(this.RPLfrm_ShowRPLErrors_Shown);
            this.ResumeLayout(false);

        }
 
        private System.Windows.Forms.ListView lsvRPLErrors;
        private System.Windows.Forms.ColumnHeader colRPLErrors_RPL;
        private System.Windows.Forms.ColumnHeader colRPLErrors_Error;

        #endregion
    }
}

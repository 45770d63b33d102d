namespace ZENDALOR
{
    partial class RPLfrm_ChooseRouteFromStatistic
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
            this._lsvRoutesToChoose = new System.Windows.Forms.ListView();
            this._pnlBottom = new System.Windows.Forms.Panel();
            this._btnChoose = new System.Windows.Forms.Button();
            this._pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lsvRoutesToChoose
            // 
            this._lsvRoutesToChoose.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lsvRoutesToChoose.FullRowSelect = true;
            this._lsvRoutesToChoose.GridLines = true;
            this._lsvRoutesToChoose.Location = new System.Drawing.Point(0, 0);
            this._lsvRoutesToChoose.Name = "_lsvRoutesToChoose";
            this._lsvRoutesToChoose.Size = new System.Drawing.Size(477, 251);
            this._lsvRoutesToChoose.TabIndex = 0;
            this._lsvRoutesToChoose.UseCompatibleStateImageBehavior = false;
            this._lsvRoutesToChoose.View = System.Windows.Forms.View.Details;
            // 
            // _pnlBottom
            // 
            this._pnlBottom.Controls.Add(this._btnChoose);
            this._pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._pnlBottom.Location = new System.Drawing.Point(0, 214);
            this._pnlBottom.Name = "_pnlBottom";
            this._pnlBottom.Size = new System.Drawing.Size(477, 37);
            this._pnlBottom.TabIndex = 1;
            // 
            // _btnChoose
            // 
            this._btnChoose.Location = new System.Drawing.Point(399, 7);
            this._btnChoose.Name = "_btnChoose";
            this._btnChoose.Size = new System.Drawing.Size(75, 23);
            this._btnChoose.TabIndex = 0;
            this._btnChoose.Text = "Выбрать";
            this._btnChoose.UseVisualStyleBackColor = true;
            this._btnChoose.Click += new System.EventHandler(this._btnChoose_Click);
            // 
            // RPLfrm_ChooseRouteFromStatistic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 251);
            this.Controls.Add(this._pnlBottom);
            this.Controls.Add(this._lsvRoutesToChoose);
            this.MinimizeBox = false;
            this.Name = "RPLfrm_ChooseRouteFromStatistic";
            this.Text = "Подбор маршрута";
            this.Shown += new System.EventHandler(this.RPLfrm_ChooseRouteFromStatistic_Shown);
            this._pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListView _lsvRoutesToChoose;
        private System.Windows.Forms.Panel _pnlBottom;
        private System.Windows.Forms.Button _btnChoose;

        #endregion
    }
}

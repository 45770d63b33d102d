namespace ControlsAndWindows
{
    partial class SectorLoadDetailsWindow
    {
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStrip _toolStrip;
		private System.Windows.Forms.ToolStripButton _refreshTSB;
		private System.Windows.Forms.ToolStripSplitButton _intervalMenu;
		private System.Windows.Forms.ToolStripMenuItem _oneHourMI;
		private System.Windows.Forms.ToolStripMenuItem _twentyMinMI;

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
			this._toolStrip = new System.Windows.Forms.ToolStrip();
			this._refreshTSB = new System.Windows.Forms.ToolStripButton();
			this._intervalMenu = new System.Windows.Forms.ToolStripSplitButton();
			this._oneHourMI = new System.Windows.Forms.ToolStripMenuItem();
			this._twentyMinMI = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStrip.SuspendLayout();
			this.SuspendLayout();
			//
			// _toolStrip
			//
			this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this._refreshTSB, this._intervalMenu});
			this._toolStrip.Location = new System.Drawing.Point(0, 0);
			this._toolStrip.Name = "_toolStrip";
			this._toolStrip.Size = new System.Drawing.Size(676, 25);
			this._toolStrip.TabIndex = 0;
			this._toolStrip.Text = "toolStrip1";
			//
			// _refreshTSB
			//
			this._refreshTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._refreshTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._refreshTSB.Name = "_refreshTSB";
			this._refreshTSB.Size = new System.Drawing.Size(23, 22);
			this._refreshTSB.Text = "Пересчитать";
			//
			// _intervalMenu
			//
			this._intervalMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._intervalMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this._oneHourMI, this._twentyMinMI});
			this._intervalMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._intervalMenu.Name = "_intervalMenu";
			this._intervalMenu.Size = new System.Drawing.Size(16, 22);
			this._intervalMenu.Text = "Интервал";
			//
			// _oneHourMI
			//
			this._oneHourMI.Checked = true;
			this._oneHourMI.CheckOnClick = true;
			this._oneHourMI.CheckState = System.Windows.Forms.CheckState.Checked;
			this._oneHourMI.Name = "_oneHourMI";
			this._oneHourMI.Size = new System.Drawing.Size(112, 22);
			this._oneHourMI.Text = "1 час";
			this._oneHourMI.CheckedChanged += new System.EventHandler(this.IntervalCheckedChanged);
			//
			// _twentyMinMI
			//
			this._twentyMinMI.CheckOnClick = true;
			this._twentyMinMI.Name = "_twentyMinMI";
			this._twentyMinMI.Size = new System.Drawing.Size(112, 22);
			this._twentyMinMI.Text = "20 мин";
			this._twentyMinMI.CheckedChanged += new System.EventHandler(this.IntervalCheckedChanged);
			//
			// SectorLoadDetailsWindow
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(676, 385);
			this.Controls.Add(this._toolStrip);
			this.Name = "SectorLoadDetailsWindow";
			this.Text = "Почасовая загрузка секторов";
			this._toolStrip.ResumeLayout(false);
			this._toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}

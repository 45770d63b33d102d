namespace ControlsAndWindows
{
    partial class FilterPanel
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
            this._label = new System.Windows.Forms.Label();
            this._textBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // _label
            // 
            this._label.AutoEllipsis = true;
            this._label.Location = new System.Drawing.Point(0, 0);
            this._label.Name = "_label";
            this._label.Size = new System.Drawing.Size(80, 24);
            this._label.TabIndex = 0;
            this._label.Text = "Название";
            this._label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _textBox
            // 
            this._textBox.Location = new System.Drawing.Point(79, 2);
            this._textBox.Name = "_textBox";
            this._textBox.Size = new System.Drawing.Size(87, 20);
            this._textBox.TabIndex = 1;
            // 
            // FilterPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._textBox);
            this.Controls.Add(this._label);
            this.Name = "FilterPanel";
            this.Size = new System.Drawing.Size(170, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label _label;
        private System.Windows.Forms.TextBox _textBox;
    }
}

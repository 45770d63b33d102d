namespace ControlsAndWindows
{
    partial class ExpanderControl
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._headerLabel = new System.Windows.Forms.Label();
            this._expandCollapseButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Controls.Add(this._headerLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._expandCollapseButton, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(221, 25);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // _headerLabel
            // 
            this._headerLabel.AutoEllipsis = true;
            this._headerLabel.AutoSize = true;
            this._headerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._headerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._headerLabel.Location = new System.Drawing.Point(3, 0);
            this._headerLabel.Name = "_headerLabel";
            this._headerLabel.Size = new System.Drawing.Size(190, 25);
            this._headerLabel.TabIndex = 0;
            this._headerLabel.Text = "Заголовок";
            this._headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _expandCollapseButton
            // 
            this._expandCollapseButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._expandCollapseButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this._expandCollapseButton.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this._expandCollapseButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this._expandCollapseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._expandCollapseButton.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._expandCollapseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._expandCollapseButton.Location = new System.Drawing.Point(196, 0);
            this._expandCollapseButton.Margin = new System.Windows.Forms.Padding(0);
            this._expandCollapseButton.Name = "_expandCollapseButton";
            this._expandCollapseButton.Size = new System.Drawing.Size(25, 25);
            this._expandCollapseButton.TabIndex = 1;
            this._expandCollapseButton.Text = "▲";
            this._expandCollapseButton.UseVisualStyleBackColor = true;
            // 
            // ExpanderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ExpanderControl";
            this.Size = new System.Drawing.Size(221, 27);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label _headerLabel;
        private System.Windows.Forms.Button _expandCollapseButton;
    }
}

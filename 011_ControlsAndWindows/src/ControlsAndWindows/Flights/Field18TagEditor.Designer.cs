namespace ControlsAndWindows.Flights
{
     partial class Field18TagEditor
     {
          private System.ComponentModel.IContainer components;
          private System.Windows.Forms.Label label26;
          private System.Windows.Forms.TextBox _valueTB;
          private System.Windows.Forms.ComboBox _typeCB;

          protected override void Dispose(bool disposing)
          {
               if (disposing && components != null)
                    components.Dispose();
               base.Dispose(disposing);
          }

          private void InitializeComponent()
          {
               this.label26 = new System.Windows.Forms.Label();
               this._valueTB = new System.Windows.Forms.TextBox();
               this._typeCB = new System.Windows.Forms.ComboBox();
               this.SuspendLayout();
               // 
               // label26
               // 
               this.label26.AutoSize = true;
               this.label26.Location = new System.Drawing.Point(54, 3);
               this.label26.Name = "label26";
               this.label26.Size = new System.Drawing.Size(12, 13);
               this.label26.TabIndex = 5;
               this.label26.Text = "/";
               // 
               // _valueTB
               // 
               this._valueTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
               this._valueTB.Location = new System.Drawing.Point(70, 0);
               this._valueTB.Name = "_valueTB";
               this._valueTB.Size = new System.Drawing.Size(395, 20);
               this._valueTB.TabIndex = 6;
               // 
               // _typeCB
               // 
               this._typeCB.FormattingEnabled = true;
               this._typeCB.Location = new System.Drawing.Point(0, 0);
               this._typeCB.Name = "_typeCB";
               this._typeCB.Size = new System.Drawing.Size(50, 21);
               this._typeCB.TabIndex = 4;
               // 
               // Field18TagEditor
               // 
               this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
               this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
               this.Controls.Add(this.label26);
               this.Controls.Add(this._valueTB);
               this.Controls.Add(this._typeCB);
               this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
               this.Name = "Field18TagEditor";
               this.Size = new System.Drawing.Size(465, 21);
               this.ResumeLayout(false);
               this.PerformLayout();
          }
     }
}

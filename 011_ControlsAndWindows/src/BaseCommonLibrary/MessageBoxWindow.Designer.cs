namespace BaseCommonLibrary
{
	partial class MessageBoxWindow
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.PictureBox _pictureBox;
		private System.Windows.Forms.Button _copyButton;
		private System.Windows.Forms.Button _button3;
		private System.Windows.Forms.Button _button2;
		private System.Windows.Forms.Button _button1;
		private System.Windows.Forms.Label _label;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.TableLayoutPanel _buttonsTLP;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this._button3 = new System.Windows.Forms.Button();
			this._button1 = new System.Windows.Forms.Button();
			this._pictureBox = new System.Windows.Forms.PictureBox();
			this._button2 = new System.Windows.Forms.Button();
			this._label = new System.Windows.Forms.Label();
			this._copyButton = new System.Windows.Forms.Button();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._buttonsTLP = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
			this._tableLayoutPanel.SuspendLayout();
			this._buttonsTLP.SuspendLayout();
			this.SuspendLayout();
			// 
			// _button3
			// 
			this._button3.AutoSize = true;
			this._button3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._button3.Location = new System.Drawing.Point(246, 3);
			this._button3.MinimumSize = new System.Drawing.Size(75, 23);
			this._button3.Name = "_button3";
			this._button3.Size = new System.Drawing.Size(75, 23);
			this._button3.TabIndex = 3;
			this._button3.Text = "Cancel";
			this._button3.UseVisualStyleBackColor = true;
			// 
			// _button1
			// 
			this._button1.AutoSize = true;
			this._button1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._button1.Location = new System.Drawing.Point(84, 3);
			this._button1.MinimumSize = new System.Drawing.Size(75, 23);
			this._button1.Name = "_button1";
			this._button1.Size = new System.Drawing.Size(75, 23);
			this._button1.TabIndex = 1;
			this._button1.Text = "Yes";
			this._button1.UseVisualStyleBackColor = true;
			// 
			// _pictureBox
			// 
			this._pictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._pictureBox.Location = new System.Drawing.Point(10, 10);
			this._pictureBox.Margin = new System.Windows.Forms.Padding(10, 10, 5, 5);
			this._pictureBox.MaximumSize = new System.Drawing.Size(96, 96);
			this._pictureBox.MinimumSize = new System.Drawing.Size(96, 96);
			this._pictureBox.Name = "_pictureBox";
			this._pictureBox.Size = new System.Drawing.Size(96, 96);
			this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this._pictureBox.TabIndex = 3;
			this._pictureBox.TabStop = false;
			// 
			// _button2
			// 
			this._button2.AutoSize = true;
			this._button2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._button2.Location = new System.Drawing.Point(165, 3);
			this._button2.MinimumSize = new System.Drawing.Size(75, 23);
			this._button2.Name = "_button2";
			this._button2.Size = new System.Drawing.Size(75, 23);
			this._button2.TabIndex = 2;
			this._button2.Text = "No";
			this._button2.UseVisualStyleBackColor = true;
			// 
			// _label
			// 
			this._label.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._label.AutoSize = true;
			this._label.Location = new System.Drawing.Point(251, 51);
			this._label.Margin = new System.Windows.Forms.Padding(3, 10, 3, 5);
			this._label.Name = "_label";
			this._label.Size = new System.Drawing.Size(50, 13);
			this._label.TabIndex = 0;
			this._label.Text = "Message\r\n";
			this._label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _copyButton
			// 
			this._copyButton.AutoSize = true;
			this._copyButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._copyButton.Location = new System.Drawing.Point(3, 3);
			this._copyButton.MinimumSize = new System.Drawing.Size(75, 23);
			this._copyButton.Name = "_copyButton";
			this._copyButton.Size = new System.Drawing.Size(75, 23);
			this._copyButton.TabIndex = 4;
			this._copyButton.TabStop = false;
			this._copyButton.Text = "Copy";
			this._copyButton.UseVisualStyleBackColor = true;
			// 
			// _tableLayoutPanel
			// 
			this._tableLayoutPanel.AutoSize = true;
			this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanel.ColumnCount = 2;
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.Controls.Add(this._label, 1, 0);
			this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._buttonsTLP, 1, 1);
			this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			this._tableLayoutPanel.RowCount = 2;
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.Size = new System.Drawing.Size(441, 146);
			this._tableLayoutPanel.TabIndex = 1;
			// 
			// _buttonsTLP
			// 
			this._buttonsTLP.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._buttonsTLP.AutoSize = true;
			this._buttonsTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._buttonsTLP.ColumnCount = 4;
			this._buttonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._buttonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._buttonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._buttonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._buttonsTLP.Controls.Add(this._button1, 1, 0);
			this._buttonsTLP.Controls.Add(this._button3, 3, 0);
			this._buttonsTLP.Controls.Add(this._copyButton, 0, 0);
			this._buttonsTLP.Controls.Add(this._button2, 2, 0);
			this._buttonsTLP.Location = new System.Drawing.Point(114, 114);
			this._buttonsTLP.Name = "_buttonsTLP";
			this._buttonsTLP.RowCount = 1;
			this._buttonsTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._buttonsTLP.Size = new System.Drawing.Size(324, 29);
			this._buttonsTLP.TabIndex = 4;
			// 
			// MessageBoxWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(491, 144);
			this.Controls.Add(this._tableLayoutPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(816, 530);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(259, 65);
			this.Name = "MessageBoxWindow";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Message";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._buttonsTLP.ResumeLayout(false);
			this._buttonsTLP.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}

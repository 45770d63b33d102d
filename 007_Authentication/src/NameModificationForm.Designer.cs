namespace Authentication
{
	partial class NameModificationForm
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
			this._nameBox = new System.Windows.Forms.TextBox();
			this._okButton = new System.Windows.Forms.Button();
			System.Windows.Forms.Button _cancelButton = new System.Windows.Forms.Button();
			System.Windows.Forms.Label _namePrompt = new System.Windows.Forms.Label();
			System.Windows.Forms.Label _nameExtendedPrompt = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _nameBox
			// 
			this._nameBox.Location = new System.Drawing.Point(23, 58);
			this._nameBox.Name = "_nameBox";
			this._nameBox.Size = new System.Drawing.Size(256, 20);
			this._nameBox.TabIndex = 0;
			// 
			// _okButton
			// 
			this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._okButton.Location = new System.Drawing.Point(56, 125);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(75, 23);
			this._okButton.TabIndex = 1;
			this._okButton.Text = "OK";
			this._okButton.UseVisualStyleBackColor = true;
			this._okButton.Click += new System.EventHandler(this.ModifyName);
			// 
			// _cancelButton
			// 
			_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			_cancelButton.Location = new System.Drawing.Point(151, 125);
			_cancelButton.Name = "_cancelButton";
			_cancelButton.Size = new System.Drawing.Size(75, 23);
			_cancelButton.TabIndex = 2;
			_cancelButton.Text = "Отмена";
			_cancelButton.UseVisualStyleBackColor = true;
			_cancelButton.Click += new System.EventHandler(this.LeaveWindow);
			// 
			// _namePrompt
			// 
			_namePrompt.AutoSize = true;
			_namePrompt.Location = new System.Drawing.Point(32, 13);
			_namePrompt.Name = "_namePrompt";
			_namePrompt.Size = new System.Drawing.Size(238, 26);
			_namePrompt.TabIndex = 3;
			_namePrompt.Text = "Кусок текста, начинающийся\r\nс непробельного символа и заканчивающийся текстом";
			// 
			// _nameExtendedPrompt
			// 
			_nameExtendedPrompt.AutoSize = true;
			_nameExtendedPrompt.Location = new System.Drawing.Point(35, 170);
			_nameExtendedPrompt.Name = "_nameExtendedPrompt";
			_nameExtendedPrompt.Size = new System.Drawing.Size(214, 52);
			_nameExtendedPrompt.TabIndex = 4;
			_nameExtendedPrompt.Text = "Имя пользователя не должно\r\nсодержать служебных символов,\r\nзнаков пунктуации и "
				+"неправильных цифр";
			// 
			// NameModificationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(291, 232);
			this.Controls.Add(_nameExtendedPrompt);
			this.Controls.Add(_namePrompt);
			this.Controls.Add(_cancelButton);
			this.Controls.Add(this._okButton);
			this.Controls.Add(this._nameBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "NameModificationForm";
			this.ShowIcon = false;
			this.Text = "Изменение имени пользователя";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TextBox _nameBox;
		private System.Windows.Forms.Button _okButton;
	}
}

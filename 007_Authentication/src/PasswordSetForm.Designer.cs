namespace Authentication
{
	partial class PasswordSetForm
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
			this._picture = new System.Windows.Forms.PictureBox();
			this._prompt = new System.Windows.Forms.Label();
			this._okButton = new System.Windows.Forms.Button();
			this._reEnterPasswordBox = new System.Windows.Forms.TextBox();
			this._passwordBox = new System.Windows.Forms.TextBox();
			System.Windows.Forms.Button _cancelButton = new System.Windows.Forms.Button();
			System.Windows.Forms.Label _reEnterPasswordPrompt = new System.Windows.Forms.Label();
			System.Windows.Forms.Label _passwordPrompt = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this._picture)).BeginInit();
			this.SuspendLayout();
			// 
			// _picture
			// 
			this._picture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this._picture.ErrorImage = null;
			this._picture.InitialImage = null;
			this._picture.Location = new System.Drawing.Point(12, 25);
			this._picture.Name = "_picture";
			this._picture.Size = new System.Drawing.Size(32, 32);
			this._picture.TabIndex = 0;
			this._picture.TabStop = false;
			// 
			// _prompt
			// 
			this._prompt.AutoSize = true;
			this._prompt.Location = new System.Drawing.Point(50, 17);
			this._prompt.Name = "_prompt";
			this._prompt.Size = new System.Drawing.Size(0, 13);
			this._prompt.TabIndex = 1;
			// 
			// _okButton
			// 
			this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._okButton.Location = new System.Drawing.Point(61, 196);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(75, 23);
			this._okButton.TabIndex = 25;
			this._okButton.Text = "OK";
			this._okButton.UseVisualStyleBackColor = true;
			this._okButton.Click += new System.EventHandler(this.ChangePassword);
			// 
			// _cancelButton
			// 
			_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			_cancelButton.Location = new System.Drawing.Point(156, 196);
			_cancelButton.Name = "_cancelButton";
			_cancelButton.Size = new System.Drawing.Size(75, 23);
			_cancelButton.TabIndex = 24;
			_cancelButton.Text = "Отмена";
			_cancelButton.UseVisualStyleBackColor = true;
			_cancelButton.Click += new System.EventHandler(this.LeaveDialog);
			// 
			// _reEnterPasswordBox
			// 
			this._reEnterPasswordBox.Location = new System.Drawing.Point(15, 158);
			this._reEnterPasswordBox.Name = "_reEnterPasswordBox";
			this._reEnterPasswordBox.Size = new System.Drawing.Size(265, 20);
			this._reEnterPasswordBox.TabIndex = 23;
			this._reEnterPasswordBox.UseSystemPasswordChar = true;
			// 
			// _passwordBox
			// 
			this._passwordBox.Location = new System.Drawing.Point(16, 96);
			this._passwordBox.Name = "_passwordBox";
			this._passwordBox.Size = new System.Drawing.Size(264, 20);
			this._passwordBox.TabIndex = 22;
			this._passwordBox.UseSystemPasswordChar = true;
			// 
			// _reEnterPasswordPrompt
			// 
			_reEnterPasswordPrompt.AutoSize = true;
			_reEnterPasswordPrompt.Location = new System.Drawing.Point(30, 133);
			_reEnterPasswordPrompt.Name = "_reEnterPasswordPrompt";
			_reEnterPasswordPrompt.Size = new System.Drawing.Size(241, 13);
			_reEnterPasswordPrompt.TabIndex = 21;
			_reEnterPasswordPrompt.Text = "Введите пароль повторно для подтверждения";
			// 
			// _passwordPrompt
			// 
			_passwordPrompt.AutoSize = true;
			_passwordPrompt.Location = new System.Drawing.Point(30, 74);
			_passwordPrompt.Name = "_passwordPrompt";
			_passwordPrompt.Size = new System.Drawing.Size(119, 13);
			_passwordPrompt.TabIndex = 20;
			_passwordPrompt.Text = "Пароль пользователя";
			// 
			// PasswordSetForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 231);
			this.Controls.Add(this._okButton);
			this.Controls.Add(_cancelButton);
			this.Controls.Add(this._reEnterPasswordBox);
			this.Controls.Add(this._passwordBox);
			this.Controls.Add(_reEnterPasswordPrompt);
			this.Controls.Add(_passwordPrompt);
			this.Controls.Add(this._prompt);
			this.Controls.Add(this._picture);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "PasswordSetForm";
			this.ShowIcon = false;
			this.Text = "Установка пароля";
			((System.ComponentModel.ISupportInitialize)(this._picture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.PictureBox _picture;
		internal System.Windows.Forms.Label _prompt;
		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.TextBox _reEnterPasswordBox;
		private System.Windows.Forms.TextBox _passwordBox;
	}
}

namespace Authentication
{
	partial class AddUserForm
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
			System.Windows.Forms.Label _namePrompt;
			System.Windows.Forms.Button _cancelButton;
			System.Windows.Forms.Label _newUserPrompt;
			System.Windows.Forms.Label _reEnterPasswordPrompt;
			System.Windows.Forms.Label _passwordPrompt;
			System.Windows.Forms.Label _rankSelectionPrompt;
			this._okButton = new System.Windows.Forms.Button();
			this._nameBox = new System.Windows.Forms.TextBox();
			this._reEnterPasswordBox = new System.Windows.Forms.TextBox();
			this._passwordBox = new System.Windows.Forms.TextBox();
			this._userBox = new System.Windows.Forms.RadioButton();
			this._adminBox = new System.Windows.Forms.RadioButton();
			_namePrompt = new System.Windows.Forms.Label();
			_cancelButton = new System.Windows.Forms.Button();
			_newUserPrompt = new System.Windows.Forms.Label();
			_reEnterPasswordPrompt = new System.Windows.Forms.Label();
			_passwordPrompt = new System.Windows.Forms.Label();
			_rankSelectionPrompt = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _namePrompt
			// 
			_namePrompt.AutoSize = true;
			_namePrompt.Location = new System.Drawing.Point(13, 75);
			_namePrompt.Name = "_namePrompt";
			_namePrompt.Size = new System.Drawing.Size(240, 26);
			_namePrompt.TabIndex = 1;
			_namePrompt.Text = "Кусок текста, начинающийся\r\nс непробельного символа и заканчивающийся текстом";
			// 
			// _cancelButton
			// 
			_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			_cancelButton.Location = new System.Drawing.Point(156, 217);
			_cancelButton.Name = "_cancelButton";
			_cancelButton.Size = new System.Drawing.Size(75, 23);
			_cancelButton.TabIndex = 20;
			_cancelButton.Text = "Отмена";
			_cancelButton.UseVisualStyleBackColor = true;
			_cancelButton.Click += new System.EventHandler(this.LeaveWindow);
			// 
			// _newUserPrompt
			// 
			_newUserPrompt.AutoSize = true;
			_newUserPrompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			_newUserPrompt.Location = new System.Drawing.Point(13, 2);
			_newUserPrompt.Name = "_newUserPrompt";
			_newUserPrompt.Size = new System.Drawing.Size(092, 13);
			_newUserPrompt.TabIndex = 8;
			_newUserPrompt.Text = "Новый пользователь";
			// 
			// _reEnterPasswordPrompt
			// 
			_reEnterPasswordPrompt.AutoSize = true;
			_reEnterPasswordPrompt.Location = new System.Drawing.Point(36, 177);
			_reEnterPasswordPrompt.Name = "_reEnterPasswordPrompt";
			_reEnterPasswordPrompt.Size = new System.Drawing.Size(168, 13);
			_reEnterPasswordPrompt.TabIndex = 15;
			_reEnterPasswordPrompt.Text = "Подтвердите введённый пароль";
			// 
			// _passwordPrompt
			// 
			_passwordPrompt.AutoSize = true;
			_passwordPrompt.Location = new System.Drawing.Point(36, 118);
			_passwordPrompt.Name = "_passwordPrompt";
			_passwordPrompt.Size = new System.Drawing.Size(83, 13);
			_passwordPrompt.TabIndex = 14;
			_passwordPrompt.Text = "Пароль нового";
			// 
			// _rankSelectionPrompt
			// 
			_rankSelectionPrompt.AutoSize = true;
			_rankSelectionPrompt.Location = new System.Drawing.Point(13, 20);
			_rankSelectionPrompt.Name = "_rankSelectionPrompt";
			_rankSelectionPrompt.Size = new System.Drawing.Size(159, 13);
			_rankSelectionPrompt.TabIndex = 18;
			_rankSelectionPrompt.Text = "Укажите ранг нового пользователя";
			// 
			// _okButton
			// 
			this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._okButton.Location = new System.Drawing.Point(61, 217);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(75, 23);
			this._okButton.TabIndex = 21;
			this._okButton.Text = "OK";
			this._okButton.UseVisualStyleBackColor = true;
			this._okButton.Click += new System.EventHandler(this.AddUser);
			// 
			// _nameBox
			// 
			this._nameBox.Location = new System.Drawing.Point(38, 107);
			this._nameBox.Name = "_nameBox";
			this._nameBox.Size = new System.Drawing.Size(202, 20);
			this._nameBox.TabIndex = 0;
			// 
			// _reEnterPasswordBox
			// 
			this._reEnterPasswordBox.Location = new System.Drawing.Point(38, 193);
			this._reEnterPasswordBox.Name = "_reEnterPasswordBox";
			this._reEnterPasswordBox.Size = new System.Drawing.Size(202, 20);
			this._reEnterPasswordBox.TabIndex = 2;
			this._reEnterPasswordBox.UseSystemPasswordChar = true;
			// 
			// _passwordBox
			// 
			this._passwordBox.Location = new System.Drawing.Point(39, 134);
			this._passwordBox.Name = "_passwordBox";
			this._passwordBox.Size = new System.Drawing.Size(201, 20);
			this._passwordBox.TabIndex = 3;
			this._passwordBox.UseSystemPasswordChar = true;
			// 
			// _userBox
			// 
			this._userBox.AutoSize = true;
			this._userBox.Checked = true;
			this._userBox.Location = new System.Drawing.Point(34, 38);
			this._userBox.Name = "_userBox";
			this._userBox.Size = new System.Drawing.Size(146, 17);
			this._userBox.TabIndex = 4;
			this._userBox.TabStop = true;
			this._userBox.Text = "Обычный пользователь";
			this._userBox.UseVisualStyleBackColor = true;
			// 
			// _adminBox
			// 
			this._adminBox.AutoSize = true;
			this._adminBox.Location = new System.Drawing.Point(34, 61);
			this._adminBox.Name = "_adminBox";
			this._adminBox.Size = new System.Drawing.Size(152, 17);
			this._adminBox.TabIndex = 5;
			this._adminBox.Text = "Администратор системы";
			this._adminBox.UseVisualStyleBackColor = true;
			// 
			// AddUserForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 257);
			this.Controls.Add(this._okButton);
			this.Controls.Add(_cancelButton);
			this.Controls.Add(_reEnterPasswordPrompt);
			this.Controls.Add(_passwordPrompt);
			this.Controls.Add(_newUserPrompt);
			this.Controls.Add(this._reEnterPasswordBox);
			this.Controls.Add(_namePrompt);
			this.Controls.Add(this._passwordBox);
			this.Controls.Add(this._userBox);
			this.Controls.Add(this._adminBox);
			this.Controls.Add(_rankSelectionPrompt);
			this.Controls.Add(this._nameBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "AddUserForm";
			this.ShowIcon = false;
			this.Text = "Добавление пользователя";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.TextBox _nameBox;
		private System.Windows.Forms.TextBox _reEnterPasswordBox;
		private System.Windows.Forms.TextBox _passwordBox;
		internal System.Windows.Forms.RadioButton _userBox;
		internal System.Windows.Forms.RadioButton _adminBox;
	}
}

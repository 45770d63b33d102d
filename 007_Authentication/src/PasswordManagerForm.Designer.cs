namespace Authentication
{
	partial class PasswordManagerForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordManagerForm));
			this._removeUserButton = new System.Windows.Forms.Button();
			this._changeNameButton = new System.Windows.Forms.Button();
			this._changeRankButton = new System.Windows.Forms.Button();
			this._usersList = new System.Windows.Forms.ListView();
			this._usersColumnHeader = new System.Windows.Forms.ColumnHeader();
			this._userRankColumn = new System.Windows.Forms.ColumnHeader();
			this._setPasswordButton = new System.Windows.Forms.Button();
			System.Windows.Forms.Label _usersPrompt = new System.Windows.Forms.Label();
			System.Windows.Forms.Button _addUserButton = new System.Windows.Forms.Button();
			System.Windows.Forms.Button _exitButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _usersPrompt
			// 
			_usersPrompt.AutoSize = true;
			_usersPrompt.Location = new System.Drawing.Point(12, 9);
			_usersPrompt.Name = "_usersPrompt";
			_usersPrompt.Size = new System.Drawing.Size(132, 13);
			_usersPrompt.TabIndex = 1;
			_usersPrompt.Text = "Пользователи";
			// 
			// _addUserButton
			// 
			_addUserButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			_addUserButton.Location = new System.Drawing.Point(490, 35);
			_addUserButton.Name = "_addUserButton";
			_addUserButton.Size = new System.Drawing.Size(134, 23);
			_addUserButton.TabIndex = 2;
			_addUserButton.Text = "Добавить";
			_addUserButton.UseVisualStyleBackColor = true;
			_addUserButton.Click += new System.EventHandler(this.AddUserAsked);
			// 
			// _exitButton
			// 
			_exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			_exitButton.Location = new System.Drawing.Point(490, 323);
			_exitButton.Name = "_exitButton";
			_exitButton.Size = new System.Drawing.Size(134, 23);
			_exitButton.TabIndex = 7;
			_exitButton.Text = "Выход";
			_exitButton.UseVisualStyleBackColor = true;
			_exitButton.Click += new System.EventHandler(this.LeaveProgram);
			// 
			// _removeUserButton
			// 
			this._removeUserButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._removeUserButton.Enabled = false;
			this._removeUserButton.Location = new System.Drawing.Point(490, 64);
			this._removeUserButton.Name = "_removeUserButton";
			this._removeUserButton.Size = new System.Drawing.Size(134, 23);
			this._removeUserButton.TabIndex = 3;
			this._removeUserButton.Text = "Удалить";
			this._removeUserButton.UseVisualStyleBackColor = true;
			this._removeUserButton.Click += new System.EventHandler(this.RemoveUsers);
			// 
			// _changeNameButton
			// 
			this._changeNameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._changeNameButton.Enabled = false;
			this._changeNameButton.Location = new System.Drawing.Point(490, 106);
			this._changeNameButton.Name = "_changeNameButton";
			this._changeNameButton.Size = new System.Drawing.Size(134, 23);
			this._changeNameButton.TabIndex = 5;
			this._changeNameButton.Text = "Изменить имя";
			this._changeNameButton.UseVisualStyleBackColor = true;
			this._changeNameButton.Click += new System.EventHandler(this.ModifyName);
			// 
			// _changeRankButton
			// 
			this._changeRankButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._changeRankButton.Enabled = false;
			this._changeRankButton.Location = new System.Drawing.Point(490, 135);
			this._changeRankButton.Name = "_changeRankButton";
			this._changeRankButton.Size = new System.Drawing.Size(134, 23);
			this._changeRankButton.TabIndex = 6;
			this._changeRankButton.Text = "Изменить ранг";
			this._changeRankButton.UseVisualStyleBackColor = true;
			this._changeRankButton.Click += new System.EventHandler(this.ChangeRank);
			// 
			// _usersList
			// 
			this._usersList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._usersList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._usersColumnHeader,
            this._userRankColumn});
			this._usersList.FullRowSelect = true;
			this._usersList.Location = new System.Drawing.Point(24, 35);
			this._usersList.Name = "_usersList";
			this._usersList.Size = new System.Drawing.Size(460, 311);
			this._usersList.TabIndex = 0;
			this._usersList.UseCompatibleStateImageBehavior = false;
			this._usersList.View = System.Windows.Forms.View.Details;
			this._usersList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.SelectionChanged);
			// 
			// _usersColumnHeader
			// 
			this._usersColumnHeader.Text = "Пользователь";
			this._usersColumnHeader.Width = 311;
			// 
			// _userRankColumn
			// 
			this._userRankColumn.Text = "Ранг";
			this._userRankColumn.Width = 120;
			// 
			// _setPasswordButton
			// 
			this._setPasswordButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._setPasswordButton.Enabled = false;
			this._setPasswordButton.Location = new System.Drawing.Point(490, 163);
			this._setPasswordButton.Name = "_setPasswordButton";
			this._setPasswordButton.Size = new System.Drawing.Size(134, 23);
			this._setPasswordButton.TabIndex = 4;
			this._setPasswordButton.Text = "Установить пароль";
			this._setPasswordButton.UseVisualStyleBackColor = true;
			this._setPasswordButton.Click += new System.EventHandler(this.SetPassword);
			// 
			// PasswordManagerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(636, 369);
			this.Controls.Add(_exitButton);
			this.Controls.Add(this._changeRankButton);
			this.Controls.Add(this._changeNameButton);
			this.Controls.Add(this._setPasswordButton);
			this.Controls.Add(this._removeUserButton);
			this.Controls.Add(_addUserButton);
			this.Controls.Add(_usersPrompt);
			this.Controls.Add(this._usersList);
			this.MinimumSize = new System.Drawing.Size(644, 396);
			this.Name = "PasswordManagerForm";
			this.Text = "Администрирование паролей пользователей";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClose);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ListView _usersList;
		private System.Windows.Forms.ColumnHeader _usersColumnHeader;
		private System.Windows.Forms.Button _removeUserButton;
		private System.Windows.Forms.ColumnHeader _userRankColumn;
		private System.Windows.Forms.Button _setPasswordButton;
		private System.Windows.Forms.Button _changeNameButton;
		private System.Windows.Forms.Button _changeRankButton;
	}
}

namespace Authentication
{
	partial class RankModificationForm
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
			this._adminBox = new System.Windows.Forms.RadioButton();
			this._userBox = new System.Windows.Forms.RadioButton();
			this._okButton = new System.Windows.Forms.Button();
			System.Windows.Forms.Label _rankSelectionPrompt = new System.Windows.Forms.Label();
			System.Windows.Forms.Button _cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _rankSelectionPrompt
			// 
			_rankSelectionPrompt.AutoSize = true;
			_rankSelectionPrompt.Location = new System.Drawing.Point(17, 13);
			_rankSelectionPrompt.Name = "_rankSelectionPrompt";
			_rankSelectionPrompt.Size = new System.Drawing.Size(187, 13);
			_rankSelectionPrompt.TabIndex = 0;
			_rankSelectionPrompt.Text = "Укажите новый ранг пользователя";
			// 
			// _cancelButton
			// 
			_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			_cancelButton.Location = new System.Drawing.Point(156, 91);
			_cancelButton.Name = "_cancelButton";
			_cancelButton.Size = new System.Drawing.Size(75, 23);
			_cancelButton.TabIndex = 20;
			_cancelButton.Text = "Отмена";
			_cancelButton.UseVisualStyleBackColor = true;
			_cancelButton.Click += new System.EventHandler(this.LeaveWindow);
			// 
			// _adminBox
			// 
			this._adminBox.AutoSize = true;
			this._adminBox.Location = new System.Drawing.Point(34, 63);
			this._adminBox.Name = "_adminBox";
			this._adminBox.Size = new System.Drawing.Size(152, 17);
			this._adminBox.TabIndex = 3;
			this._adminBox.Text = "Администратор системы";
			this._adminBox.UseVisualStyleBackColor = true;
			// 
			// _userBox
			// 
			this._userBox.AutoSize = true;
			this._userBox.Checked = true;
			this._userBox.Location = new System.Drawing.Point(34, 40);
			this._userBox.Name = "_userBox";
			this._userBox.Size = new System.Drawing.Size(146, 17);
			this._userBox.TabIndex = 2;
			this._userBox.TabStop = true;
			this._userBox.Text = "Обычный пользователь";
			this._userBox.UseVisualStyleBackColor = true;
			// 
			// _okButton
			// 
			this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._okButton.Location = new System.Drawing.Point(61, 91);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(75, 23);
			this._okButton.TabIndex = 21;
			this._okButton.Text = "OK";
			this._okButton.UseVisualStyleBackColor = true;
			this._okButton.Click += new System.EventHandler(this.ModifyRank);
			// 
			// RankModificationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 126);
			this.Controls.Add(this._okButton);
			this.Controls.Add(_cancelButton);
			this.Controls.Add(this._adminBox);
			this.Controls.Add(this._userBox);
			this.Controls.Add(_rankSelectionPrompt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "RankModificationForm";
			this.ShowIcon = false;
			this.Text = "Изменение ранга пользователя";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		internal System.Windows.Forms.RadioButton _adminBox;
		internal System.Windows.Forms.RadioButton _userBox;
		private System.Windows.Forms.Button _okButton;
	}
}

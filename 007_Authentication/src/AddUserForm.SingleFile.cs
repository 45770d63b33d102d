/*
 * Collects a login, a password typed twice and a rank for a new user, checks them, and appends a
 * User to the shared _users list. AddUser, wired to the OK button, rejects empty fields, a
 * mismatched confirmation and passwords under eight characters. It then turns the password into
 * identity bytes through LoginForm.PasswordToIdentity and refuses a name or identity already held
 * by a listed user. On success it sets _continue and closes; Cancel closes without touching the
 * list.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Authentication
{
    public class AddUserForm : Form
    {
        private void AddUser(object sender, EventArgs e)
        {
            // Both password boxes are wiped on every rejection below, so the password is always
            // retyped; the login box is kept except after a uniqueness failure.
            if ((_passwordBox.Text == "") || (_reEnterPasswordBox.Text == "") || (_loginBox.Text == ""))
            {
                MessageBox.Show("Заполните все поля.", "Ошибка ввода", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _passwordBox.Text = _reEnterPasswordBox.Text = "";
                return;
            }
            if (_passwordBox.Text != _reEnterPasswordBox.Text)
            {
                MessageBox.Show("Введённый пароль и его подтверждение\r\nне совпадают. Повторите ввод", "Ошибка ввода", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _passwordBox.Text = _reEnterPasswordBox.Text = "";
                return;
            }
            if (_passwordBox.Text.Length < 8)
            {
                MessageBox.Show("Введённый пароль слишком короткий.\r\nПовторите ввод", "Ошибка ввода", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _passwordBox.Text = _reEnterPasswordBox.Text = "";
                return;
            }
            byte[] identityBuffer = LoginForm.PasswordToIdentity(_passwordBox.Text);
            _passwordBox.Text = _reEnterPasswordBox.Text = "";
            bool nameIsUnique = true;
            bool identityIsUnique = true;
            // One pass checks both rules per user: a name match stops the loop before that user's
            // identity is compared. Identities are compared byte by byte only when their lengths
            // agree, so {1,2,3} against {1,2,4} differs at the last index and counts as unique.
            for (int i = 0; i < _users.Count; ++i)
            {
                if (_users[i].Name == _loginBox.Text)
                {
                    nameIsUnique = false;
                    break;
                }
                if (identityBuffer.Length == _users[i].Identity.Length)
                {
                    bool notEqual = false;
                    for (int j = 0; j < identityBuffer.Length; ++j)
                    {
                        if (identityBuffer[j] != _users[i].Identity[j])
                        {
                            notEqual = true;
                            break;
                        }
                    }
                    if (!notEqual)
                    {
                        identityIsUnique = false;
                        break;
                    }
                }
            }
            if ((!identityIsUnique) || (!nameIsUnique))
            {
                MessageBox.Show("Введённые пароль и имя пользвателя не уникальны.\r\nПовторите ввод", "Ошибка ввода", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _loginBox.Text = "";
                return;
            }
            User newUser = new User();
            newUser.Name = _loginBox.Text;
            _loginBox.Text = "";
            // The two radio buttons are exclusive, so the user becomes an Administrator only when
            // _userBox is unchecked, that is when _adminBox is the selected one.
            newUser.Kind = (_userBox.Checked ? UserKind.User : UserKind.Administrator);
            newUser.Identity = identityBuffer;
            _users.Add(newUser);
            _continue = true;
            Close();
        }
        private void LeaveDialog(object sender, EventArgs e)
        {
            Close();
        }
        public AddUserForm()
        { 
            InitializeComponent(); 
        }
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
            _adminBox = new RadioButton();
            _userBox = new RadioButton();
            _okButton = new Button();
            _reEnterPasswordBox = new TextBox();
            _passwordBox = new TextBox();
            _loginBox = new TextBox();
            Button cancelButton = new Button();
            Label reEnterPasswordPrompt = new Label();
            Label passwordPrompt = new Label();
            Label loginPrompt = new Label();
            GroupBox userRankBox = new GroupBox();
            userRankBox.SuspendLayout();
            SuspendLayout();
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(164, 287);
            cancelButton.Name = "_cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 18;
            cancelButton.Text = "Отмена";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new EventHandler(LeaveDialog);
            reEnterPasswordPrompt.AutoSize = true;
            reEnterPasswordPrompt.Location = new Point(32, 224);
            reEnterPasswordPrompt.Name = "_reEnterPasswordPrompt";
            reEnterPasswordPrompt.Size = new Size(241, 13);
            reEnterPasswordPrompt.TabIndex = 14;
            reEnterPasswordPrompt.Text = "Введите пароль повторно для подтверждения";
            passwordPrompt.AutoSize = true;
            passwordPrompt.Location = new Point(32, 165);
            passwordPrompt.Name = "_passwordPrompt";
            passwordPrompt.Size = new Size(119, 13);
            passwordPrompt.TabIndex = 13;
            passwordPrompt.Text = "Пароль пользователя";
            loginPrompt.AutoSize = true;
            loginPrompt.Location = new Point(32, 19);
            loginPrompt.Name = "_loginPrompt";
            loginPrompt.Size = new Size(103, 13);
            loginPrompt.TabIndex = 12;
            loginPrompt.Text = "Имя пользователя";
            userRankBox.Controls.Add(_adminBox);
            userRankBox.Controls.Add(_userBox);
            userRankBox.Location = new Point(21, 81);
            userRankBox.Name = "_userRankBox";
            userRankBox.Size = new Size(261, 73);
            userRankBox.TabIndex = 20;
            userRankBox.TabStop = false;
            userRankBox.Text = "    Ранг пользователя    ";
            _adminBox.AutoSize = true;
            _adminBox.Location = new Point(14, 42);
            _adminBox.Name = "_adminBox";
            _adminBox.Size = new Size(152, 17);
            _adminBox.TabIndex = 1;
            _adminBox.Text = "Администратор системы";
            _adminBox.UseVisualStyleBackColor = true;
            _userBox.AutoSize = true;
            _userBox.Checked = true;
            _userBox.Location = new Point(14, 19);
            _userBox.Name = "_userBox";
            _userBox.Size = new Size(146, 17);
            _userBox.TabIndex = 0;
            _userBox.TabStop = true;
            _userBox.Text = "Обычный пользователь";
            _userBox.UseVisualStyleBackColor = true;
            _okButton.DialogResult = DialogResult.OK;
            _okButton.Location = new Point(69, 287);
            _okButton.Name = "_okButton";
            _okButton.Size = new Size(75, 23);
            _okButton.TabIndex = 19;
            _okButton.Text = "OK";
            _okButton.UseVisualStyleBackColor = true;
            _okButton.Click += new EventHandler(AddUser);
            _reEnterPasswordBox.Location = new Point(17, 249);
            _reEnterPasswordBox.Name = "_reEnterPasswordBox";
            _reEnterPasswordBox.Size = new Size(265, 20);
            _reEnterPasswordBox.TabIndex = 17;
            _reEnterPasswordBox.UseSystemPasswordChar = true;
            _passwordBox.Location = new Point(18, 187);
            _passwordBox.Name = "_passwordBox";
            _passwordBox.Size = new Size(264, 20);
            _passwordBox.TabIndex = 16;
            _passwordBox.UseSystemPasswordChar = true;
            _loginBox.Location = new Point(18, 45);
            _loginBox.Name = "_loginBox";
            _loginBox.Size = new Size(264, 20);
            _loginBox.TabIndex = 15;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(308, 322);
            Controls.Add(userRankBox);
            Controls.Add(_okButton);
            Controls.Add(cancelButton);
            Controls.Add(_reEnterPasswordBox);
            Controls.Add(_passwordBox);
            Controls.Add(_loginBox);
            Controls.Add(reEnterPasswordPrompt);
            Controls.Add(passwordPrompt);
            Controls.Add(loginPrompt);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "AddUserForm";
            ShowIcon = false;
            Text = "Добавление пользователя";
            userRankBox.ResumeLayout(false);
            userRankBox.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// _users must be assigned by whoever creates the form before OK is clicked, because
        /// AddUser reads Count and calls Add on it; _continue turns true only after a user was
        /// appended.
        /// </summary>
        internal List<User> _users;
        internal bool _continue;
        private IContainer components;
        private Button _okButton;
        private TextBox _reEnterPasswordBox;
        private TextBox _passwordBox;
        private TextBox _loginBox;
        private RadioButton _adminBox;
        private RadioButton _userBox;
    }
}

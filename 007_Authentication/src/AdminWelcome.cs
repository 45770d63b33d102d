/*
 * Creates the first administrator account. AddAdmin checks that all three boxes are filled, that
 * the confirmation matches and that the password has at least eight characters. It then appends a
 * User of kind Administrator to _users, sets _continue and closes. Unlike adding an ordinary user,
 * no name or identity uniqueness check is made here.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Authentication
{
    public class AdminWelcome : Form
    {
        private void LeaveDialog(object sender, EventArgs e)
        {
            Close();
        }
        private void AddAdmin(object sender, EventArgs e)
        {
            // Every rejection clears both password boxes but keeps the typed name.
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
            User admin = new User();
            admin.Name = _loginBox.Text;
            _loginBox.Text = "";
            admin.Kind = UserKind.Administrator;
            // The password is read for the identity before the boxes are cleared below; reversing
            // them would derive the identity from empty text.
            admin.Identity = LoginForm.PasswordToIdentity(_passwordBox.Text);
            _passwordBox.Text = _reEnterPasswordBox.Text = "";
            _users.Add(admin);
            _continue = true;
            Close();
        }
        public AdminWelcome() 
        { 
            InitializeComponent(); 
            // The icon is taken from the image table under the key "exclamation.png" only after
            // InitializeComponent has created _picture, since setting it earlier would hit a null
            // field.
            _picture.BackgroundImage = ZENDALOR.Resources.AllImages["exclamation.png"];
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
            _passwordBox = new TextBox();
            _loginBox = new TextBox();
            _reEnterPasswordBox = new TextBox();
            _okButton = new Button();
            _picture = new PictureBox();
            Label prompt = new Label();
            Label loginPrompt = new Label();
            Label passwordPrompt = new Label();
            Label reEnterPasswordPrompt = new Label();
            Button cancelButton = new Button();
            ((ISupportInitialize)_picture).BeginInit();
            SuspendLayout();
            prompt.AutoEllipsis = true;
            prompt.AutoSize = true;
            prompt.Location = new Point(58, 9);
            prompt.Name = "_prompt";
            prompt.Size = new Size(182, 52);
            prompt.TabIndex = 0;
            prompt.Text = "Программа запущена впервые, и\r\nследует указать имя и пароль\r\nадминистратора для дальнейшего\r\nиспользования";
            loginPrompt.AutoSize = true;
            loginPrompt.Location = new Point(34, 76);
            loginPrompt.Name = "_loginPrompt";
            loginPrompt.Size = new Size(116, 13);
            loginPrompt.TabIndex = 1;
            loginPrompt.Text = "Имя администратора";
            passwordPrompt.AutoSize = true;
            passwordPrompt.Location = new Point(34, 130);
            passwordPrompt.Name = "_passwordPrompt";
            passwordPrompt.Size = new Size(132, 13);
            passwordPrompt.TabIndex = 2;
            passwordPrompt.Text = "Пароль администратора";
            reEnterPasswordPrompt.AutoSize = true;
            reEnterPasswordPrompt.Location = new Point(34, 189);
            reEnterPasswordPrompt.Name = "_reEnterPasswordPrompt";
            reEnterPasswordPrompt.Size = new Size(241, 13);
            reEnterPasswordPrompt.TabIndex = 3;
            reEnterPasswordPrompt.Text = "Введите пароль повторно для подтверждения";
            _passwordBox.Location = new Point(20, 152);
            _passwordBox.Name = "_passwordBox";
            _passwordBox.Size = new Size(264, 20);
            _passwordBox.TabIndex = 5;
            _passwordBox.UseSystemPasswordChar = true;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(156, 251);
            cancelButton.Name = "_cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 8;
            cancelButton.Text = "Отмена";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new EventHandler(LeaveDialog);
            _loginBox.Location = new Point(20, 97);
            _loginBox.Name = "_loginBox";
            _loginBox.Size = new Size(264, 20);
            _loginBox.TabIndex = 4;
            _reEnterPasswordBox.Location = new Point(19, 214);
            _reEnterPasswordBox.Name = "_reEnterPasswordBox";
            _reEnterPasswordBox.Size = new Size(265, 20);
            _reEnterPasswordBox.TabIndex = 6;
            _reEnterPasswordBox.UseSystemPasswordChar = true;
            _okButton.DialogResult = DialogResult.OK;
            _okButton.Location = new Point(61, 251);
            _okButton.Name = "_okButton";
            _okButton.Size = new Size(75, 23);
            _okButton.TabIndex = 9;
            _okButton.Text = "OK";
            _okButton.UseVisualStyleBackColor = true;
            _okButton.Click += new EventHandler(AddAdmin);
            _picture.BackgroundImageLayout = ImageLayout.Zoom;
            _picture.ErrorImage = null;
            _picture.InitialImage = null;
            _picture.Location = new Point(12, 20);
            _picture.Name = "_picture";
            _picture.Size = new Size(32, 32);
            _picture.TabIndex = 10;
            _picture.TabStop = false;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(292, 286);
            Controls.Add(_picture);
            Controls.Add(_okButton);
            Controls.Add(cancelButton);
            Controls.Add(_reEnterPasswordBox);
            Controls.Add(_passwordBox);
            Controls.Add(_loginBox);
            Controls.Add(reEnterPasswordPrompt);
            Controls.Add(passwordPrompt);
            Controls.Add(loginPrompt);
            Controls.Add(prompt);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "AdminWelcome";
            ShowIcon = false;
            Text = "Первый запуск";
            ((ISupportInitialize)_picture).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// _users must be assigned before OK is clicked, since AddAdmin adds to it directly.
        /// </summary>
        internal List<User> _users;
        internal bool _continue;
        private IContainer components;
        private TextBox _loginBox;
        private TextBox _reEnterPasswordBox;
        private Button _okButton;
        private PictureBox _picture;
        private TextBox _passwordBox;
    }
}

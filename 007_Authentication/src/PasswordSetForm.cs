/*
 * Dialog that sets a new password for the user in _toChange, shown by PasswordManagerForm in the
 * same reshow loop as the other dialogs. ChangePassword checks that both boxes are filled, match
 * each other and hold at least 8 characters. It turns the text into identity bytes through
 * LoginForm.PasswordToIdentity and refuses bytes equal to any user's stored identity.
 */
using System;
using System.Windows.Forms;


namespace Authentication
{
	public partial class PasswordSetForm : Form
	{
		#region Fields

		/// <summary>
		/// Static texts that PasswordManagerForm places around the user's name to fill _prompt.
		/// </summary>
		internal static string _promptBeginning = "Вы изменяете пароль пользователя\r\n";
		internal static string _promptEnd = ".\r\nИспользуйте надёжные пароли.\r\nМинимальная длина пароля - 8 символов.";

		internal System.Collections.Generic.List<User> _users;
		internal User _toChange;
		internal bool _continue;

		#endregion


		#region Methods

		public PasswordSetForm()
		{
			InitializeComponent();
			_picture.BackgroundImage = ZENDALOR.Resources.AllImages["exclamation.png"];
		}

		#endregion


		private void LeaveDialog(object sender, EventArgs e)
		{
			Close();
		}

		private void ChangePassword(object sender, EventArgs e)
		{
			if (_passwordBox.Text == "" || _reEnterPasswordBox.Text == "")
			{
				MessageBox.Show("Заполните все поля.", "Ошибка ввода", MessageBoxButtons.OK, MessageBoxIcon.Error);
				_passwordBox.Text = _reEnterPasswordBox.Text = "";
				return;
			}

			if (_passwordBox.Text != _reEnterPasswordBox.Text)
			{
				MessageBox.Show("Введённый пароль и его подтверждение\r\nне совпадают. Повторите ввод",
					"Ошибка ввода",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				_passwordBox.Text = _reEnterPasswordBox.Text = "";
				return;
			}

			if (_passwordBox.Text.Length < 8)
			{
				MessageBox.Show("Введённый пароль слишком короткий.\r\nПовторите ввод",
					"Ошибка ввода",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				_passwordBox.Text = _reEnterPasswordBox.Text = "";
				return;
			}

			byte[] newIdentity = LoginForm.PasswordToIdentity(_passwordBox.Text);
			// Both boxes are cleared before the uniqueness check, so every refusal leaves them
			// empty.
			_passwordBox.Text = _reEnterPasswordBox.Text = "";

			bool identityIsUnique = true;
			// Compares byte by byte against all users, including _toChange, so reusing the current
			// password is refused as well.
			foreach (User user in _users)
			{
				if (newIdentity.Length != user.Identity.Length)
				{
					continue;
				}

				bool equals = true;
				for (int i = 0; i < newIdentity.Length; i++)
				{
					if (newIdentity[i] != user.Identity[i])
					{
						equals = false;
						break;
					}
				}

				if (equals)
				{
					identityIsUnique = false;
					break;
				}
			}

			if (!identityIsUnique)
			{
				MessageBox.Show("Введённый пароль не уникален.\r\nПовторите ввод",
					"Ошибка ввода",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			_toChange.Identity = newIdentity;
			// Tells the caller's loop to stop reshowing the dialog.
			_continue = true; 
			Close();
		}
	}
}

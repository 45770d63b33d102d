/*
 * Validates a new user's name, password and rank and appends the resulting User to _users, and the
 * form stays open so several users can be added in one sitting. AddUser runs its checks in a fixed
 * order: all fields filled, the NameStatus from LoginForm.CheckNameIsValid, name not taken,
 * matching confirmation, a length of at least eight, and identity bytes from
 * LoginForm.PasswordToIdentity unlike any listed user's. Each failure shows a message and returns
 * with _users unchanged, while LeaveWindow just closes.
 */
using System;
using System.Windows.Forms;

using BaseCommonLibrary;

namespace Authentication
{
	public partial class AddUserForm : Form
	{
		#region Fields

		internal System.Collections.Generic.List<User> _users;
		internal bool _continue;

		#endregion


		#region Methods

		public AddUserForm()
		{
			InitializeComponent();
		}

		#endregion


		private void LeaveWindow(object sender, EventArgs e)
		{
			Close();
		}

		private void AddUser(object sender, EventArgs e)
		{
			if (_nameBox.Text == "" || _passwordBox.Text == "" || _reEnterPasswordBox.Text == "")
			{
				MessageBox.Show("Заполните все поля.", "Ошибка ввода", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The switch only shows the message for the four hard errors; whether to stop is
			// decided separately by the check that follows.
			NameStatus nameStatus = LoginForm.CheckNameIsValid(_nameBox.Text);
			switch (nameStatus)
			{
				case NameStatus.ContainsPunctuaion:
					MessageBox.Show("Имя пользователя не должно\r\nсодержать знаков пунктуации.", 
						"Ошибка ввода", 
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					break;

				case NameStatus.ContainsWrongDigit:
					MessageBox.Show("Имя пользователя не должно содержать\r\n" +
						"некорректную цифру.", "Ошибка ввода", MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;

				case NameStatus.ReservedSymbol:
					MessageBox.Show("Имя пользователя не должно содержать\r\n" +
						"служебных символов.", "Ошибка ввода", MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;

				case NameStatus.WhitespaceInNameEnd:
					MessageBox.Show("Имя пользователя должно начинаться\r\n" +
						"с непробельного символа и заканчиваться таковым.",
						"Ошибка ввода",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					break;
			}

			// Good passes straight on, while MinorFlaw and Spaces continue only if OK is pressed
			// in a warning box; every other status ends here.
			if (nameStatus != NameStatus.MinorFlaw 
				&& nameStatus != NameStatus.Good 
				&& nameStatus != NameStatus.Spaces)
			{
				return;
			}
			else if (nameStatus == NameStatus.MinorFlaw && MessageBox.Show("Вы ввели имя, содержащее знак\r\n" +
					"препинания или математического действия или окружения.\r\nВы уверены?",
					"Предупреждение",
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Question) != DialogResult.OK)
			{
				return;
			}
			else if (nameStatus == NameStatus.Spaces && MessageBox.Show("Вы ввели имя, содержащее символы\r\n" +
					"окружения и пробельные символы. Вы уверены?",
					"Предупреждение",
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Question) != DialogResult.OK)
			{
				return;
			}

			// Names are compared with ordinal, case-sensitive string equality, so "Ivan" and
			// "ivan" count as different users. This check runs before the password checks, so a
			// taken name leaves both password boxes filled.
			string possibleName = _nameBox.Text;
			foreach (User user in _users)
			{
				if (possibleName == user.Name)
				{
					MessageBox.Show("Введённое имя уже используется\r\nв качестве имени пользователя.\r\n" +
						"Введите другое имя.", "Ошибка ввода", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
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


			byte[] identity = LoginForm.PasswordToIdentity(_passwordBox.Text);
			_passwordBox.Text = _reEnterPasswordBox.Text = "";

			// An identity that matches an existing one in length and in every byte rejects the
			// password even though the name differs; the password boxes were already cleared
			// above.
			bool identityIsUnique = true;
			for (int i = 0; i < _users.Count; i++)
			{
				if (identity.Length == _users[i].Identity.Length)
				{
					bool equals = true;
					for (int j = 0; j < identity.Length; j++)
					{
						if (identity[j] != _users[i].Identity[j])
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
			}

			if (!identityIsUnique)
			{
				MessageBox.Show("Введённый пароль не уникален.\r\nПовторите ввод",
					"Ошибка ввода",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			User newUser = new User();
			newUser.Name = _nameBox.Text;
			newUser.Kind = (_adminBox.Checked) ? UserKind.Administrator : UserKind.User;
			newUser.Identity = identity;
			_users.Add(newUser);

			// After a successful add the form stays open for another user unless No is chosen, and
			// _continue stays true from here even if later attempts fail.
			_continue = true;
			if (MessageBox.Show("Пользователь добавлен. Продолжить?",
				"ОК",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) == DialogResult.No)
			{
				Close();
			}
		}
	}
}

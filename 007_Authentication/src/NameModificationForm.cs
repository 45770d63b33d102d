/*
 * Dialog that renames the user chosen by the caller. The caller sets _users and _toChange, shows
 * the dialog in a loop, and reads _continue to learn whether the name was changed. ModifyName
 * validates the text through LoginForm.CheckNameIsValid and asks for confirmation on borderline
 * names. It rejects names already in _users, and only then writes the new name into _toChange.
 */
using System;
using System.Windows.Forms;

using BaseCommonLibrary;

namespace Authentication
{
	public partial class NameModificationForm : Form
	{
		#region Fields

		internal System.Collections.Generic.List<User> _users;
		internal User _toChange;
		/// <summary>
		/// Set only after a successful rename. The OK button closes the dialog with DialogResult.OK
		/// even when validation fails, so this flag, not the dialog result, tells the caller to
		/// stop reshowing it.
		/// </summary>
		internal bool _continue;

		#endregion


		#region Methods

		public NameModificationForm()
		{
			InitializeComponent();
		}

		#endregion


		private void LeaveWindow(object sender, EventArgs e)
		{
			Close();
		}

		private void ModifyName(object sender, EventArgs e)
		{
			if (_nameBox.Text == "")
			{
				MessageBox.Show("Заполните поле.", "Ошибка ввода", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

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

			// Statuses other than Good, MinorFlaw and Spaces abort here, including the four
			// reported above and any status that has no message of its own.
			if (nameStatus != NameStatus.MinorFlaw && nameStatus != NameStatus.Good && nameStatus != NameStatus.Spaces)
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

			string possibleName = _nameBox.Text;
			// Uses an exact, case-sensitive comparison against every user, including _toChange
			// itself, so re-entering the current name is refused as already taken.
			foreach (User user in _users)
			{
				if (possibleName == user.Name)
				{
					MessageBox.Show("Введённое имя уже используется\r\nв качестве имени пользователя.\r\n" +
						"Введите другое имя.", "Ошибка ввода", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			_toChange.Name = possibleName;
			_continue = true;
			Close();
		}
	}
}

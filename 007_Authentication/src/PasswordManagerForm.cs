/*
 * Main administration window: it shows the shared user list, opens the add, rename, rank and
 * password dialogs for the selected row, and writes the list to Passwords.xml when it closes. Each
 * dialog receives the same _users list and edits it or its User objects directly, and the form
 * then rebuilds the ListView with ShowUsers. Rows are matched back to users by their name text.
 * Removal and rank changes refuse to leave the list without an administrator.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Windows.Forms;

using BaseCommonLibrary;

namespace Authentication
{
	public partial class PasswordManagerForm : Form
	{
		#region Fields

		/// <summary>
		/// Shared with every dialog and written out on close. It must be assigned before ShowUsers
		/// is called.
		/// </summary>
		internal System.Collections.Generic.List<User> _users;

		#endregion


		#region Methods

		public PasswordManagerForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Rebuilds every row from _users, which drops any earlier selection. Column 0 holds the
		/// name that the other handlers use to look users up.
		/// </summary>
		internal virtual void ShowUsers()
		{
			_usersList.Items.Clear();
			for (int i = 0; i < _users.Count; i++)
			{
				ListViewItem item = new ListViewItem(new[] { 
					_users[i].Name,
					(_users[i].Kind == UserKind.Administrator) ? "Администратор" : "Пользователь"
				});
				_usersList.Items.Add(item);
			}
		}

		#endregion

		private void LeaveProgram(object sender, EventArgs e)
		{
			Close();
		}

		private void AddUserAsked(object sender, EventArgs e)
		{
			AddUserForm addUserForm = new AddUserForm();
			addUserForm._users = _users;
			// Reshows the dialog until it reports success through _continue, because its OK button
			// closes it even after a rejected entry. Cancel returns without refreshing the list.
			do
			{
				if (addUserForm.ShowDialog() == DialogResult.Cancel)
					return;
			} while (!addUserForm._continue);
			ShowUsers();
		}

		private void SelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// Remove works on any nonempty selection. The single-user actions read
			// SelectedItems[0], so they are enabled only when exactly one row is selected.
			_removeUserButton.Enabled = (_usersList.SelectedItems.Count != 0);
			_setPasswordButton.Enabled = _changeRankButton.Enabled = _changeNameButton.Enabled = (_usersList.SelectedItems.Count == 1);
		}

		private void RemoveUsers(object sender, EventArgs e)
		{
			List<string> namesToRemove = new List<string>(_usersList.SelectedItems.Count);
			for (int i = 0; i < _usersList.SelectedItems.Count; i++)
			{
				namesToRemove.Add(_usersList.SelectedItems[i].Text);
			}

			List<User> usersToRemove = new List<User>(namesToRemove.Count);
			for (int i = 0; i < namesToRemove.Count; i++)
			{
				User user = null;
				for (int j = 0; j < _users.Count; j++)
				{
					if (_users[j].Name == namesToRemove[i])
					{
						user = _users[j];
						break;
					}
				}
				usersToRemove.Add(user);
			}

			// adminUserIndex >= 0 means the list has an administrator, and adminCount counts the
			// administrators for which usersToRemove.ContainsByRE is false. Example: with admins A
			// and B both selected, adminCount is 0 and the removal is refused; with only A
			// selected, adminCount is 1 and it proceeds.
			int adminCount = 0;
			int adminUserIndex = -1;
			for (int i = 0; i < _users.Count; i++)
			{
				if (_users[i].Kind == UserKind.Administrator)
				{
					if (!usersToRemove.ContainsByRE(_users[i]))
						adminCount++;
					adminUserIndex = i;
				}
			}

			if ((adminCount == 0) && (adminUserIndex >= 0))
			{
				MessageBox.Show("Нельзя удалить из списка единственного администратора.",
					"Неприменимая операция",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			for (int i = 0; i < usersToRemove.Count; i++)
			{
				_users.Remove(usersToRemove[i]);
			}
			ShowUsers();
			// Recomputes the button states for the rebuilt list, which has no selection.
			SelectionChanged(sender: null, e: null);
		}

		private void ModifyName(object sender, EventArgs e)
		{
			NameModificationForm nameForm = new NameModificationForm();
			nameForm._users = _users;
			string selectedUserName = _usersList.SelectedItems[0].Text;
			
			User user = null;
			for (int i = 0; i < _users.Count; i++)
			{
				if (_users[i].Name == selectedUserName)
				{
					user = _users[i];
					break;
				}
			}
			nameForm._toChange = user;

			do
			{
				if (nameForm.ShowDialog() == DialogResult.Cancel)
					return;
			} while (!nameForm._continue);
			ShowUsers();
		}

		private void ChangeRank(object sender, EventArgs e)
		{
			RankModificationForm rankForm = new RankModificationForm();
			rankForm._users = _users;
			string selectedUserName = _usersList.SelectedItems[0].Text;
			
			User user = null;
			for (int i = 0; i < _users.Count; i++)
			{
				if (_users[i].Name == selectedUserName)
				{
					user = _users[i];
					break;
				}
			}
			rankForm._toChange = user;
			// Preselects the current rank, so pressing OK without changes keeps it.
			rankForm._userBox.Checked = (user.Kind == UserKind.User);
			rankForm._adminBox.Checked = (user.Kind == UserKind.Administrator);

			// Example: with one administrator, selecting that administrator stops here before the
			// dialog opens; with two administrators, either one may be demoted.
			int adminCount = 0;
			int adminUserIndex = -1;
			for (int i = 0; i < _users.Count; i++)
			{
				if ((_users[i].Kind == UserKind.Administrator))
				{
					adminCount++;
					adminUserIndex = i;
				}
			}

			if ((adminCount == 1) && (_users[adminUserIndex] == user))
			{
				MessageBox.Show("Нельзя изменить ранг единственного администратора.",
					"Неприменимая операция",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			do
			{
				if (rankForm.ShowDialog() == DialogResult.Cancel)
					return;
			} while (!rankForm._continue);
			ShowUsers();
		}

		private void SetPassword(object sender, EventArgs e)
		{
			PasswordSetForm passwordForm = new PasswordSetForm();
			passwordForm._users = _users;
			string selectedUserName = _usersList.SelectedItems[0].Text;
			User user = null;
			for (int i = 0; i < _users.Count; i++)
			{
				if (_users[i].Name == selectedUserName)
				{
					user = _users[i];
					break;
				}
			}
			passwordForm._toChange = user;
			// Builds the prompt from PasswordSetForm's static texts around the user's name; it is
			// cleared after success.
			passwordForm._prompt.Text = PasswordSetForm._promptBeginning + user.Name + PasswordSetForm._promptEnd;
			do
			{
				if (passwordForm.ShowDialog() == DialogResult.Cancel)
					return;
			} while (!passwordForm._continue);
			passwordForm._prompt.Text = "";
			ShowUsers();
		}

		/// <summary>
		/// Saves on every close, whether or not anything changed. Each user becomes a user element
		/// holding the name, the kind id and the hex Identity, with element names taken from
		/// LoginForm. The same three values are concatenated into hashedContent.
		/// </summary>
		private void OnFormClose(object sender, FormClosedEventArgs e)
		{
			StringBuilder hashedContent = new StringBuilder();
			StringBuilder fileContent = new StringBuilder();
			for (int i = 0; i < _users.Count; i++)
			{
				hashedContent.Append(_users[i].Name);
				fileContent.Append('<');
				fileContent.Append(LoginForm._userValue);
				fileContent.Append("><");
				fileContent.Append(LoginForm._nameValue);
				fileContent.Append('>');
				fileContent.Append(_users[i].Name);
				fileContent.Append("</");
				fileContent.Append(LoginForm._nameValue);
				fileContent.Append("><");
				fileContent.Append(LoginForm._kindValue);
				fileContent.Append('>');
				if (_users[i].Kind == UserKind.Administrator)
				{
					fileContent.Append(LoginForm._adminId);
					hashedContent.Append(LoginForm._adminId);
				}
				else
				{
					fileContent.Append(LoginForm._userId);
					hashedContent.Append(LoginForm._userId);
				}
				fileContent.Append("</");
				fileContent.Append(LoginForm._kindValue);
				fileContent.Append("><");
				fileContent.Append(LoginForm._passwordValue);
				fileContent.Append('>');
				string passwordValue = LoginForm.BytesToHex(_users[i].Identity);
				fileContent.Append(passwordValue);
				hashedContent.Append(passwordValue);
				fileContent.Append("</");
				fileContent.Append(LoginForm._passwordValue);
				fileContent.Append("></");
				fileContent.Append(LoginForm._userValue);
				fileContent.Append('>');
			}
			fileContent.Append("</");
			fileContent.Append(LoginForm._usersValue);
			fileContent.Append('>');
			// The hex salt is appended once, after all users. The text is then hashed with SHA-1,
			// and its hex form is stored as the identity attribute of the root element.
			hashedContent.Append(LoginForm.BytesToHex(LoginForm._salt));

			byte[] localIdentity = Encoding.Default.GetBytes(hashedContent.ToString());
			System.Security.Cryptography.SHA1 identityGenerator = new System.Security.Cryptography.SHA1Managed();
			identityGenerator.TransformFinalBlock(localIdentity, 0, localIdentity.Length);
			localIdentity = identityGenerator.Hash;

			string passwordsFileContent = @"<?xml version=""1.0"" encoding=""utf-8"" ?><" + LoginForm._usersValue;
			passwordsFileContent += " identity = \"";
			passwordsFileContent += LoginForm.BytesToHex(localIdentity);
			passwordsFileContent += "\">";
			passwordsFileContent += fileContent.ToString();
			// Replaces any existing file; a failed write throws out of this handler.
			System.IO.File.WriteAllText(Utils.ExtendPathToSharedData("Passwords.xml"), passwordsFileContent, Encoding.UTF8);
		}
	}
}

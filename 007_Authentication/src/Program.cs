/*
 * Entry point: loads the stored users, then either lets AdminWelcome create the first account when
 * none exist or requires an administrator login. It finally runs PasswordManagerForm on the same
 * list.
 */
using System;
using System.Windows.Forms;
using BaseCommonLibrary;

namespace Authentication
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Settings.xml beside the exe gives PathToSharedData, the folder of Passwords.xml (made here
			// at the first start, since PasswordManagerForm writes the file there on closing).
			Utils.LoadSettings();
			System.IO.Directory.CreateDirectory(Utils.Settings.PathToSharedData);

			System.Collections.Generic.List<User> users;
			try
			{
				users = LoginForm.LoadLocalHash();
			}
			catch (Exception loadException)
			{
				MessageBox.Show(loadException.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// An empty list means there are no accounts yet, so the welcome dialog is shown until
			// it reports success or is cancelled.
			if (users.Count == 0)
			{
				AdminWelcome welcome = new AdminWelcome();
				welcome._users = users;
				do
				{
					if (welcome.ShowDialog() == DialogResult.Cancel)
						return;
				} while (!welcome._continue);
			}
			else
			{
				LoginForm loginForm = new LoginForm();
				loginForm.Users = users;
				loginForm.RequireAdminLogin = true;
				bool tooManyTriesMadeOrRightPasswordWasInput = false;
				int count = 0;
				// Each failed login locks the form for time milliseconds, and the delay doubles
				// each time: 2, 4, 8, 16 and 32 seconds. After the fifth failure, count exceeds 4
				// and the program exits.
				int time = 2000;
				DialogResult dialogResult;
				do
				{
					dialogResult = loginForm.ShowDialog();
					if (dialogResult == DialogResult.Cancel)
					{
						return;
					}
					else if (loginForm.GoodPassword)
					{
						break;
					}

					loginForm.Enabled = false;
					loginForm.Show();
					// Lets the disabled form paint before the thread sleeps.
					Application.DoEvents();
					System.Threading.Thread.Sleep(time);
					loginForm.Enabled = true;
					loginForm.Hide();
					time *= 2;
					count++;
					if (count > 4)
					{
						return;
					}
				} while (!tooManyTriesMadeOrRightPasswordWasInput);
			}

			PasswordManagerForm passwordManagerForm = new PasswordManagerForm();
			passwordManagerForm._users = users;
			passwordManagerForm.ShowUsers();
			Application.Run(passwordManagerForm);
		}
	}
}

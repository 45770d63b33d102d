/*
 * Defines the user record (name, rank and identity bytes) and a helper that loads the stored users
 * and shows LoginForm without requiring an administrator. The helper returns the logged-in user,
 * or null when loading fails or the login is cancelled.
 */
using System;
using System.Windows.Forms;

using ZENDALOR;

namespace Authentication
{
	[Serializable]
	public enum UserKind
	{
		User,
		Administrator
	}
	public class User
	{
		public string Name;
		public UserKind Kind;
		public byte[] Identity;
	}

	public static class Authentication
	{
		public static User Do(string userName = "")
		{
			System.Collections.Generic.List<User> users = new System.Collections.Generic.List<User>();
			try
			{
				users.AddRange(LoginForm.LoadLocalHash());
			}
			catch (Exception loadException)
			{
				MessageBox.Show(loadException.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			LoginForm login = new LoginForm();
			login.Users = users;
			login.RequireAdminLogin = false;
			login.UserName = userName;
			if (login.ShowDialog() != DialogResult.OK)
			{
				return null;
			}
			// Matches by exact name, and returns null if no user has that name.
			return users.Find(u => u.Name == login.UserName);
		}
	}
}

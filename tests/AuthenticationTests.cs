/*
 * Drives the Authentication windows through real WinForms events, then checks the user lists they
 * change and the Passwords.xml they write. xUnit makes a new instance for each test, so each test
 * gets its own temporary shared-data folder and its own list of message-box captions. Reflection
 * reaches private form fields and the manager's ShowUsers, so users are seeded without a file.
 * Drive runs a call that blocks in a modal loop while a timer acts on the windows it opens, in the
 * order given.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Authentication;
using BaseCommonLibrary;
using Xunit;

namespace Tests
{
	/// <summary>
	/// 007 Authentication: the windows are shown and driven as a user would (text typed into their
	/// boxes, buttons clicked, message boxes answered); Passwords.xml goes to a temporary shared-data folder.
	/// </summary>
	public class AuthenticationTests : IDisposable
	{
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "AuthenticationTests_" + Guid.NewGuid().ToString("N"));
		private readonly List<string> _messageBoxes = new List<string>();
		/// <summary>
		/// The field initializer runs before the constructor body replaces Utils.Settings, so this
		/// holds the settings from before the test for Dispose to restore.
		/// </summary>
		private readonly BaseApplicationSettings _savedSettings = Utils.Settings;

		public AuthenticationTests()
		{
			Directory.CreateDirectory(_dir);
			// Keeps the previous UserSettings (null when there were no settings) and redirects
			// only PathToSharedData. Closing the manager writes Passwords.xml there, and
			// LoadLocalHash reads it from there.
			Utils.Settings = new BaseApplicationSettings { PathToSharedData = _dir, UserSettings = _savedSettings?.UserSettings };
			// Under the test runner the exe folder has no Images/: the forms' icon is given here.
			if (!ZENDALOR.Resources.AllImages.ContainsKey("exclamation.png"))
				ZENDALOR.Resources.AllImages.Add("exclamation.png", new Bitmap(1, 1));
		}

		public void Dispose()
		{
			Utils.Settings = _savedSettings;
			// Removes the folder recursively, including any Passwords.xml written by closed
			// manager windows.
			Directory.Delete(_dir, true);
		}

		#region Helpers

		private static T Get<T>(object o, string field)
		{
			// Searches public and non-public instance fields of the runtime type. A misspelled
			// name makes GetField return null, so the call throws instead of returning a default.
			return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		private static void Set(object o, string field, object value)
		{
			o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
		}

		private static T Find<T>(Form form, string name) where T : Control
		{
			// Searches nested containers too. With no match the indexing throws, so a renamed
			// control fails the test at once.
			return (T)form.Controls.Find(name, true)[0];
		}

		private static void Enter(Form form, string box, string text)
		{
			Find<TextBox>(form, box).Text = text;
		}

		private static void Click(Form form, string button)
		{
			Find<Button>(form, button).PerformClick();
		}

		/// <summary>
		/// Runs action; meanwhile each step acts, in turn, on the last visible window of its type
		/// (by class name; "MessageBoxForm" is a message box, whose caption is recorded).
		/// </summary>
		private void Drive(Action action, params KeyValuePair<string, Action<Form>>[] steps)
		{
			// Index of the next step. It advances only when a window of the expected type is
			// found, so steps are used strictly in order.
			int next = 0;
			// A WinForms timer ticks on this thread's message loop. It fires only while action is
			// inside a modal loop (ShowDialog or a message box), so an action that opens no window
			// never lets a step run.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				if (next >= steps.Length)
					return;
				Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !f.InvokeRequired && f.GetType().Name == steps[next].Key);
				// The expected window is not open yet: wait for a later tick rather than skip the
				// step.
				if (form == null)
					return;
				if (form.GetType().Name == "MessageBoxForm")
					_messageBoxes.Add(form.Text);
				// Posted, not run here: Mono does not tick a timer again while its Tick runs, and a
				// step may open a message box that a later step answers.
				Action<Form> step = steps[next++].Value;
				form.BeginInvoke((Action)(() => step(form)));
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			// Fails when action returned before every expected window appeared, for example when
			// an expected message box was never shown.
			Assert.Equal(steps.Length, next);
		}

		private static KeyValuePair<string, Action<Form>> Step(string form, Action<Form> step)
		{
			return new KeyValuePair<string, Action<Form>>(form, step);
		}

		private static KeyValuePair<string, Action<Form>> Answer(DialogResult answer)
		{
			return Step("MessageBoxForm", f => f.DialogResult = answer);
		}

		private static User NewUser(string name, UserKind kind, string password)
		{
			return new User { Name = name, Kind = kind, Identity = LoginForm.PasswordToIdentity(password) };
		}

		/// <summary>
		/// The manager window over an administrator and an operator, shown, with row <paramref name="row"/> selected.
		/// </summary>
		private static PasswordManagerForm Manager(List<User> users, int row)
		{
			PasswordManagerForm manager = new PasswordManagerForm();
			// Seeds the list directly and calls the private ShowUsers to fill the list view,
			// bypassing any file.
			Set(manager, "_users", users);
			typeof(PasswordManagerForm).GetMethod("ShowUsers", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, null);
			manager.Show();
			Find<ListView>(manager, "_usersList").Items[row].Selected = true;
			return manager;
		}

		private static List<User> TwoUsers()
		{
			return new List<User> { NewUser("admin", UserKind.Administrator, "adminpass1"), NewUser("operator", UserKind.User, "userpass1") };
		}

		#endregion

		[Fact]
		public void FirstStart_RefusesShortPassword_ThenAddsTheAdministrator()
		{
			List<User> users = new List<User>();
			AdminWelcome welcome = new AdminWelcome();
			Set(welcome, "_users", users);
			welcome.Show();
			Enter(welcome, "_loginBox", "admin");
			Enter(welcome, "_passwordBox", "short");
			Enter(welcome, "_reEnterPasswordBox", "short");
			// The five-letter password is refused with a message box. Answering it leaves the
			// welcome window open with nothing added.
			Drive(() => Click(welcome, "_okButton"), Answer(DialogResult.OK));
			Assert.Empty(users);

			Enter(welcome, "_passwordBox", "adminpass1");
			Enter(welcome, "_reEnterPasswordBox", "adminpass1");
			// Called outside Drive, so a valid entry must open no message box; nothing would
			// answer one and the click would not return.
			Click(welcome, "_okButton");
			User admin = Assert.Single(users);
			Assert.Equal("admin", admin.Name);
			Assert.Equal(UserKind.Administrator, admin.Kind);
			Assert.Equal(LoginForm.PasswordToIdentity("adminpass1"), admin.Identity);
			Assert.True(Get<bool>(welcome, "_continue"));
		}

		[Fact]
		public void Do_LogsInWithTheRightPasswordOnly()
		{
			// The users as the administration program leaves them on closing.
			Manager(TwoUsers(), 0).Close();

			User user = null;
			Drive(() => user = Authentication.Authentication.Do("operator"),
				Step("LoginForm", f => { Enter(f, "_passwordBox", "wrongpass"); Click(f, "_okButton"); }),
				Answer(DialogResult.OK));
			Assert.Null(user);
			Assert.Single(_messageBoxes);

			// This call has one step and no answer, so the right password must log in without any
			// message box.
			Drive(() => user = Authentication.Authentication.Do("operator"),
				Step("LoginForm", f => { Enter(f, "_passwordBox", "userpass1"); Click(f, "_okButton"); }));
			Assert.Equal("operator", user.Name);
		}

		[Fact]
		public void AdminLogin_RefusesAnOrdinaryUser()
		{
			// The operator's password is correct but the login requires an administrator.
			LoginForm login = new LoginForm { Users = TwoUsers(), RequireAdminLogin = true, UserName = "operator" };
			DialogResult result = DialogResult.None;
			Drive(() => result = login.ShowDialog(),
				Step("LoginForm", f => { Enter(f, "_passwordBox", "userpass1"); Click(f, "_okButton"); }),
				Answer(DialogResult.OK));
			Assert.Equal(DialogResult.Retry, result);
			Assert.False(login.GoodPassword);
		}

		[Fact]
		public void AddUser_RefusesAnInvalidName_ThenAddsTheUser()
		{
			List<User> users = TwoUsers();
			PasswordManagerForm manager = Manager(users, 0);
			// The comma makes the name invalid. After the error box is answered, the same
			// AddUserForm stays open, so the next step replaces only the name. The added identity
			// matching newpass12 shows the password boxes kept their text.
			Drive(() => Click(manager, "_addUserButton"),
				Step("AddUserForm", f => { Enter(f, "_nameBox", "bad,name"); Enter(f, "_passwordBox", "newpass12"); Enter(f, "_reEnterPasswordBox", "newpass12"); Click(f, "_okButton"); }),
				Answer(DialogResult.OK),
				Step("AddUserForm", f => { Enter(f, "_nameBox", "dispatcher"); Click(f, "_okButton"); }),
				Answer(DialogResult.No));
			// Captions in the order shown: the error box, then the box answered No, which still
			// leaves the user added.
			Assert.Equal(new[] { "Ошибка ввода", "ОК" }, _messageBoxes);
			User added = users.Single(u => u.Name == "dispatcher");
			Assert.Equal(UserKind.User, added.Kind);
			Assert.Equal(LoginForm.PasswordToIdentity("newpass12"), added.Identity);
			Assert.Equal(3, Find<ListView>(manager, "_usersList").Items.Count);
			manager.Close();
		}

		[Fact]
		public void Rename_ChangesTheSelectedUsersName()
		{
			List<User> users = TwoUsers();
			PasswordManagerForm manager = Manager(users, 1);
			Drive(() => Click(manager, "_changeNameButton"),
				Step("NameModificationForm", f => { Enter(f, "_nameBox", "dispatcher"); Click(f, "_okButton"); }));
			// Row 1 was selected, so only the operator is renamed and the list order is kept.
			Assert.Equal(new[] { "admin", "dispatcher" }, users.Select(u => u.Name));
			manager.Close();
		}

		[Fact]
		public void ChangeRank_MakesTheSelectedUserAnAdministrator()
		{
			List<User> users = TwoUsers();
			PasswordManagerForm manager = Manager(users, 1);
			Drive(() => Click(manager, "_changeRankButton"),
				Step("RankModificationForm", f => { Find<RadioButton>(f, "_adminBox").Checked = true; Click(f, "_okButton"); }));
			Assert.Equal(UserKind.Administrator, users[1].Kind);
			manager.Close();
		}

		[Fact]
		public void SetPassword_ReplacesTheSelectedUsersIdentity()
		{
			List<User> users = TwoUsers();
			PasswordManagerForm manager = Manager(users, 1);
			Drive(() => Click(manager, "_setPasswordButton"),
				Step("PasswordSetForm", f => { Enter(f, "_passwordBox", "newpass99"); Enter(f, "_reEnterPasswordBox", "newpass99"); Click(f, "_okButton"); }));
			Assert.Equal(LoginForm.PasswordToIdentity("newpass99"), users[1].Identity);
			manager.Close();
		}

		[Fact]
		public void Remove_KeepsTheOnlyAdministrator_RemovesAUser()
		{
			List<User> users = TwoUsers();
			PasswordManagerForm manager = Manager(users, 0);
			// Row 0 is the only administrator, so removing it is refused with a message box and
			// both users remain.
			Drive(() => Click(manager, "_removeUserButton"), Answer(DialogResult.OK));
			Assert.Equal(2, users.Count);

			ListView list = Find<ListView>(manager, "_usersList");
			// Row 0 stays selected after the refusal. Clearing first makes the operator the only
			// selection, and its removal is expected to show no message box.
			list.SelectedItems.Clear();
			list.Items[1].Selected = true;
			Click(manager, "_removeUserButton");
			Assert.Equal("admin", Assert.Single(users).Name);
			manager.Close();
		}

		[Fact]
		public void Remove_KeepsAnAdministrator_WhenAllAreSelected()
		{
			List<User> users = TwoUsers();
			users.Add(NewUser("admin2", UserKind.Administrator, "adminpass2"));
			PasswordManagerForm manager = Manager(users, 0);
			// Selects admin and admin2 but not operator. Removing every administrator is refused
			// as a whole, so all three users remain after one message box.
			foreach (ListViewItem item in Find<ListView>(manager, "_usersList").Items)
				item.Selected = item.Text.StartsWith("admin");
			Drive(() => Click(manager, "_removeUserButton"), Answer(DialogResult.OK));
			Assert.Equal(3, users.Count);
			Assert.Single(_messageBoxes);
			manager.Close();
		}

		[Fact]
		public void ClosingTheManager_WritesTheFileThatLoadsBack()
		{
			List<User> users = TwoUsers();
			Manager(users, 0).Close();
			List<User> loaded = LoginForm.LoadLocalHash();
			// Compares name, kind and hex identity per user in sequence, so the file must give
			// back both the content and the order.
			Assert.Equal(users.Select(u => u.Name + u.Kind + LoginForm.BytesToHex(u.Identity)),
				loaded.Select(u => u.Name + u.Kind + LoginForm.BytesToHex(u.Identity)));
		}

		[Fact]
		public void LoadLocalHash_RefusesAFileChangedOutsideTheProgram()
		{
			Manager(TwoUsers(), 0).Close();
			string path = Path.Combine(_dir, "Passwords.xml");
			// Promotes the operator by editing the XML text alone. LoadLocalHash must reject the
			// altered file, and any exception type is accepted.
			File.WriteAllText(path, File.ReadAllText(path).Replace("<kind>user</kind>", "<kind>administrator</kind>"));
			Assert.ThrowsAny<Exception>(() => LoginForm.LoadLocalHash());
		}

		[Theory]
		[InlineData("Иванов_2", NameStatus.Good)]
		[InlineData("Ivan Petrov", NameStatus.Spaces)]
		[InlineData("i.petrov", NameStatus.MinorFlaw)]
		[InlineData("petrov!", NameStatus.ContainsPunctuaion)]
		[InlineData("petrov٣", NameStatus.ContainsWrongDigit)]
		[InlineData("a<b", NameStatus.ReservedSymbol)]
		[InlineData(" petrov", NameStatus.WhitespaceInNameEnd)]
		public void CheckNameIsValid_SortsNames(string name, NameStatus expected)
		{
			// Each case pairs a name with the status the checker gives. A leading space gives
			// WhitespaceInNameEnd and a non-ASCII digit gives ContainsWrongDigit. Cyrillic letters
			// with an underscore and an ASCII digit give Good.
			Assert.Equal(expected, LoginForm.CheckNameIsValid(name));
		}
	}
}

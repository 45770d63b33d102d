using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using BaseCommonLibrary;

namespace Authentication
{
	/// <summary>
	/// Login window and the user file Passwords.xml (in the shared-data folder).
	/// OK with a known name, its password and (when RequireAdminLogin) the administrator rank closes
	/// the window with DialogResult.OK and GoodPassword set; any other OK says so and closes it with
	/// DialogResult.Retry and GoodPassword cleared, so the caller decides on the delay and the next try.
	/// </summary>
	public class LoginForm : Form
	{
		#region Passwords.xml

		internal static string _usersValue = "users";
		internal static string _userValue = "user";
		internal static string _nameValue = "name";
		internal static string _kindValue = "kind";
		internal static string _passwordValue = "password";
		internal static string _adminId = "administrator";
		internal static string _userId = "user";
		/// <summary>
		/// Salt of the password identities and key of the file's identity.
		/// </summary>
		internal static byte[] _salt = { 0xC8, 0x27, 0x6B, 0x14, 0xE6, 0x10, 0x44, 0xEC, 0x6B, 0xF1, 0x45, 0xA0, 0x23, 0xC8, 0x49, 0xE9 };

		/// <summary>
		/// Reads the users that PasswordManagerForm wrote. No file gives an empty list; a file whose
		/// identity does not match its content, or that is not in that form, throws.
		/// </summary>
		public static List<User> LoadLocalHash()
		{
			List<User> users = new List<User>();
			string path = Utils.ExtendPathToSharedData("Passwords.xml");
			if (!File.Exists(path))
				return users;

			XmlDocument document = new XmlDocument();
			document.Load(path);
			XmlElement root = document.DocumentElement;
			if (root.Name != _usersValue)
				throw new FormatException("Файл " + path + " не является списком пользователей.");

			// The same text as PasswordManagerForm.OnFormClose hashes: name, rank, password per user, then the salt.
			StringBuilder hashedContent = new StringBuilder();
			foreach (XmlNode node in root.ChildNodes)
			{
				if (node.NodeType != XmlNodeType.Element)
					continue;
				XmlElement name = node[_nameValue];
				XmlElement kind = node[_kindValue];
				XmlElement password = node[_passwordValue];
				if (node.Name != _userValue || name == null || kind == null || password == null)
					throw new FormatException("Файл " + path + " содержит неполную запись пользователя.");

				User user = new User();
				user.Name = name.InnerText;
				if (kind.InnerText == _adminId)
					user.Kind = UserKind.Administrator;
				else if (kind.InnerText == _userId)
					user.Kind = UserKind.User;
				else
					throw new FormatException("Файл " + path + " содержит неизвестный ранг \"" + kind.InnerText + "\".");
				user.Identity = HexToBytes(password.InnerText);
				users.Add(user);

				hashedContent.Append(user.Name);
				hashedContent.Append(kind.InnerText);
				hashedContent.Append(password.InnerText);
			}
			hashedContent.Append(BytesToHex(_salt));

			byte[] localIdentity = Encoding.Default.GetBytes(hashedContent.ToString());
			using (SHA1 identityGenerator = new SHA1Managed())
				localIdentity = identityGenerator.ComputeHash(localIdentity);
			if (!string.Equals(root.GetAttribute("identity"), BytesToHex(localIdentity), StringComparison.OrdinalIgnoreCase))
				throw new Exception("Файл " + path + " изменён вне программы управления пользователями:\r\nсписок пользователей не загружен.");
			return users;
		}

		/// <summary>
		/// Identity of a password: PBKDF2 (HMAC-SHA1, 10000 rounds) with the common salt, 20 bytes.
		/// The same password always gives the same identity, so the forms can compare identities.
		/// </summary>
		public static byte[] PasswordToIdentity(string password)
		{
			using (Rfc2898DeriveBytes generator = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(password), _salt, 10000))
				return generator.GetBytes(20);
		}

		public static string BytesToHex(byte[] bytes)
		{
			StringBuilder hex = new StringBuilder(bytes.Length * 2);
			for (int i = 0; i < bytes.Length; i++)
				hex.Append(bytes[i].ToString("X2"));
			return hex.ToString();
		}

		private static byte[] HexToBytes(string hex)
		{
			if (hex.Length % 2 != 0)
				throw new FormatException("Нечётная длина шестнадцатеричной строки.");
			byte[] bytes = new byte[hex.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
				bytes[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			return bytes;
		}

		#endregion

		#region Name rules

		/// <summary>
		/// Sentence punctuation, refused in names.
		/// </summary>
		private const string _punctuation = ",;:!?…¡¿";
		/// <summary>
		/// Markup characters: PasswordManagerForm writes the names into the XML unescaped.
		/// </summary>
		private const string _reservedSymbols = "<>&";

		/// <summary>
		/// Checks a non-empty user name. The first fault met (reading from the left) is returned;
		/// a name with no fault but inner whitespace gives Spaces, else one with signs gives MinorFlaw.
		/// </summary>
		public static NameStatus CheckNameIsValid(string name)
		{
			if (char.IsWhiteSpace(name[0]) || char.IsWhiteSpace(name[name.Length - 1]))
				return NameStatus.WhitespaceInNameEnd;

			bool spaces = false;
			bool minorFlaw = false;
			foreach (char c in name)
			{
				if (_reservedSymbols.IndexOf(c) >= 0)
					return NameStatus.ReservedSymbol;
				if (_punctuation.IndexOf(c) >= 0)
					return NameStatus.ContainsPunctuaion;
				switch (char.GetUnicodeCategory(c))
				{
					case UnicodeCategory.UppercaseLetter:
					case UnicodeCategory.LowercaseLetter:
					case UnicodeCategory.TitlecaseLetter:
					case UnicodeCategory.ModifierLetter:
					case UnicodeCategory.OtherLetter:
					case UnicodeCategory.NonSpacingMark:
					case UnicodeCategory.SpacingCombiningMark:
					case UnicodeCategory.ConnectorPunctuation:
						break;
					case UnicodeCategory.DecimalDigitNumber:
						if (c < '0' || c > '9')
							return NameStatus.ContainsWrongDigit;
						break;
					case UnicodeCategory.LetterNumber:
					case UnicodeCategory.OtherNumber:
						return NameStatus.ContainsWrongDigit;
					case UnicodeCategory.SpaceSeparator:
						spaces = true;
						break;
					case UnicodeCategory.DashPunctuation:
					case UnicodeCategory.OpenPunctuation:
					case UnicodeCategory.ClosePunctuation:
					case UnicodeCategory.InitialQuotePunctuation:
					case UnicodeCategory.FinalQuotePunctuation:
					case UnicodeCategory.OtherPunctuation:
					case UnicodeCategory.MathSymbol:
					case UnicodeCategory.CurrencySymbol:
					case UnicodeCategory.ModifierSymbol:
					case UnicodeCategory.OtherSymbol:
						minorFlaw = true;
						break;
					default:
						// Control, format, line and paragraph separators, surrogates, private use, unassigned.
						return NameStatus.ReservedSymbol;
				}
			}
			if (spaces)
				return NameStatus.Spaces;
			if (minorFlaw)
				return NameStatus.MinorFlaw;
			return NameStatus.Good;
		}

		#endregion

		#region Window

		/// <summary>
		/// Users to check against; the caller assigns it before the window is shown.
		/// </summary>
		public List<User> Users;
		/// <summary>
		/// Only an administrator may log in.
		/// </summary>
		public bool RequireAdminLogin;
		/// <summary>
		/// Name shown in the name box when the window opens; after a good login, the user's name.
		/// </summary>
		public string UserName = "";
		/// <summary>
		/// Whether the last OK gave a good name and password.
		/// </summary>
		public bool GoodPassword;

		private TextBox _nameBox;
		private TextBox _passwordBox;
		private Button _okButton;
		private IContainer components;

		public LoginForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each time the window is shown enabled (it may be shown again after a refused try, and
		/// shown disabled during the caller's delay) the name and the rank prompt are refreshed.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!Visible)
				return;
			// Under Mono, ShowDialog after the caller's Show/Hide takes this form, still the active
			// window, for its own owner and disables it.
			if (Modal)
				Enabled = true;
			if (!Enabled)
				return;
			Text = RequireAdminLogin ? "Вход администратора" : "Вход в систему";
			_nameBox.Text = UserName;
			_passwordBox.Text = "";
			ActiveControl = (_nameBox.Text == "") ? _nameBox : _passwordBox;
		}

		private void Login(object sender, EventArgs e)
		{
			byte[] identity = PasswordToIdentity(_passwordBox.Text);
			_passwordBox.Text = "";
			User user = Users.Find(u => u.Name == _nameBox.Text);
			GoodPassword = user != null && user.Identity.Length == identity.Length;
			for (int i = 0; GoodPassword && i < identity.Length; i++)
				GoodPassword = identity[i] == user.Identity[i];

			if (GoodPassword && RequireAdminLogin && user.Kind != UserKind.Administrator)
			{
				GoodPassword = false;
				MessageBox.Show("Пользователь " + user.Name + " не является администратором.", "Ошибка входа", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if (!GoodPassword)
			{
				MessageBox.Show("Неверное имя пользователя или пароль.", "Ошибка входа", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			if (GoodPassword)
			{
				UserName = user.Name;
				DialogResult = DialogResult.OK;
			}
			else
			{
				UserName = _nameBox.Text;
				DialogResult = DialogResult.Retry;
			}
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
			_nameBox = new TextBox();
			_passwordBox = new TextBox();
			_okButton = new Button();
			Label namePrompt = new Label();
			Label passwordPrompt = new Label();
			Button cancelButton = new Button();
			SuspendLayout();
			namePrompt.AutoSize = true;
			namePrompt.Location = new Point(17, 15);
			namePrompt.Name = "_namePrompt";
			namePrompt.TabIndex = 0;
			namePrompt.Text = "Имя пользователя";
			_nameBox.Location = new Point(20, 35);
			_nameBox.Name = "_nameBox";
			_nameBox.Size = new Size(252, 20);
			_nameBox.TabIndex = 1;
			passwordPrompt.AutoSize = true;
			passwordPrompt.Location = new Point(17, 67);
			passwordPrompt.Name = "_passwordPrompt";
			passwordPrompt.TabIndex = 2;
			passwordPrompt.Text = "Пароль";
			_passwordBox.Location = new Point(20, 87);
			_passwordBox.Name = "_passwordBox";
			_passwordBox.Size = new Size(252, 20);
			_passwordBox.TabIndex = 3;
			_passwordBox.UseSystemPasswordChar = true;
			_okButton.Location = new Point(61, 124);
			_okButton.Name = "_okButton";
			_okButton.Size = new Size(75, 23);
			_okButton.TabIndex = 4;
			_okButton.Text = "OK";
			_okButton.UseVisualStyleBackColor = true;
			_okButton.Click += new EventHandler(Login);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(156, 124);
			cancelButton.Name = "_cancelButton";
			cancelButton.Size = new Size(75, 23);
			cancelButton.TabIndex = 5;
			cancelButton.Text = "Отмена";
			cancelButton.UseVisualStyleBackColor = true;
			AcceptButton = _okButton;
			CancelButton = cancelButton;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(292, 162);
			Controls.Add(cancelButton);
			Controls.Add(_okButton);
			Controls.Add(_passwordBox);
			Controls.Add(passwordPrompt);
			Controls.Add(_nameBox);
			Controls.Add(namePrompt);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "LoginForm";
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Вход в систему";
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}

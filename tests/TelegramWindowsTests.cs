using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows;
using ZENDALOR;
using Xunit;
using static Tests.WindowHarness;

namespace Tests
{
	// The OBREREN workstation's telegram and mail windows, each hosted in a form with the Arm 006 creates for
	// OBREREN (no startup tasks: nothing is started), worked through their own controls.
	public class TelegramWindowsTests
	{
		private static readonly string Day = DateTime.UtcNow.ToString("yyMMdd");
		private static readonly string Fpl = "ЗЦЗЦ ЕАА903 1315\r\nФФ УУУУЗРЗЬ\r\n131315 УУЕЕЗТЗЬ\r\n(ФПЛ-АФЛ903-ИС\r\n-А320/М-СДЕ2ЕИРВ/С\r\n-УУЕЕ1430\r\n-Н0450Ф330 ДЦТ\r\n-УЛЛИ0120 УЛЛИ\r\n-ДОФ/" + Day + ")";
		private const string Cnl = "ЗЦЗЦ ЕАА902 1310\r\nФФ УУУУЗРЗЬ\r\n131310 УУЕЕЗТЗЬ\r\n(ЦНЛ-АФЛ903-УУЕЕ1430-УЛЛИ-0)";

		private static void InArm(Action<Form> job)
		{
			ZENDALORCoreTests.Host(); // settings and a map, as the other tests of the core have them
			GuiStartTests.GiveImages();
			var started = TestArm.Start();
			Form form = new Form { Width = 900, Height = 600 };
			try { job(form); }
			finally
			{
				form.Dispose();
				started.Dispose();
				// The windows stay subscribed to Manager's static events for the program's life; the disposed ones
				// are taken off here, so that later tests raising those events don't reach them.
				foreach (var field in typeof(Manager).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
					if (field.GetValue(null) is Delegate handlers)
						foreach (Delegate handler in handlers.GetInvocationList())
							if (handler.Target is Control control && control.IsDisposed)
								field.SetValue(null, Delegate.Remove((Delegate)field.GetValue(null), handler));
			}
		}

		private static T Find<T>(Control window, string name) where T : Control
		{
			return (T)window.Controls.Find(name, true).Single();
		}

		// Job: an FPL and a CNL come in; the filter tree counts them under "Все", one of each type.
		[Fact]
		public void FiltersTreeCountsIncomingFplAndCnl()
		{
			InArm(form =>
			{
				var window = Host(form, new TelegramsFiltersTreeWindow());
				window.FiltersManager.Initialize(false);
				window.FiltersManager.Telegrams = new List<Telegram> { Telegram.CreateTelegram(Fpl, true, TelegramSource.File), Telegram.CreateTelegram(Cnl, true, TelegramSource.File) };
				Pump(500);
				TreeNode all = window.FiltersManager.TreeView.Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith("Все"));
				Assert.Equal("Все (2)", all.Text);
				Assert.Equal(new[] { "ФПЛ (1)", "ЦНЛ (1)" }, all.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
			});
		}

		// Job: a telegram typed into the editor is checked after the typing pause; a bad one (no field 13) shows its
		// error in the errors window, the mended one shows none and is accepted.
		[Fact]
		public void EditorChecksTypedTelegram()
		{
			InArm(form =>
			{
				var editor = Host(form, new TelegramEditor { DiagnosticsWindow = new DiagnosticsWindow() });
				Telegram draft = Telegram.CreateClearTelegram(false);
				editor.Telegram = draft;
				var box = Find<RichTextBox>(editor, "_richTextBox");
				box.Text = "(ФПЛ-АФЛ904-ИС-А320/М-СДЕ2ЕИРВ/С-Н0450Ф330 ДЦТ-УЛЛИ0120 УЛЛИ-ДОФ/" + Day + ")";
				Pump(2000);
				Assert.True(editor.EditMode);
				Assert.Contains(editor.DiagnosticsWindow.ErrorsListView.Items.Cast<ListViewItem>(), i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => s.Text.StartsWith("Не найдено поле")));
				box.Text = "(ФПЛ-АФЛ904-ИС\n-А320/М-СДЕ2ЕИРВ/С\n-УУЕЕ1500\n-Н0450Ф330 ДЦТ\n-УЛЛИ0120 УЛЛИ\n-ДОФ/" + Day + ")";
				Pump(2000);
				Assert.Empty(editor.DiagnosticsWindow.ErrorsListView.Items);
				editor.AcceptTSB.PerformClick();
				Assert.False(editor.EditMode);
				Assert.Equal(TelegramType.FPL, draft.Type);
				Assert.Contains("-УУЕЕ1500", draft.Text);
			});
		}

		// Job: appending from a file splits it into its telegrams.
		[Fact]
		public void AppendFromFileSplitsTheTelegrams()
		{
			string file = Path.Combine(Path.GetTempPath(), "tw9-append.txt");
			File.WriteAllText(file, Fpl + "\r\n\r\n" + Cnl + "\r\n");
			InArm(host =>
			{
				using (var form = new AppendFromFileForm())
				{
					form.OpenFile(file);
					Assert.Equal(2, form.SelectedParts.Count);
					Assert.Contains("(ЦНЛ-АФЛ903", form.SelectedParts[1]);
				}
			});
		}

		// Job: telegrams saved to an XML file from the list's "Сохранить телеграммы в XML файл" (its file dialog answered).
		[Fact]
		public void TelegramsSavedToXml()
		{
			InArm(form =>
			{
				string file = Path.Combine(Path.GetTempPath(), "tw9-saved.xml");
				File.Delete(file);
				AnswerFileDialog(file);
				TelegramsListWindow.SaveTelegramsToXML(new List<Telegram> { Telegram.CreateTelegram(Fpl, true, TelegramSource.File), Telegram.CreateTelegram(Cnl, true, TelegramSource.File) });
				string xml = File.ReadAllText(file);
				Assert.Contains("(ФПЛ-АФЛ903-ИС", xml);
				Assert.Contains("(ЦНЛ-АФЛ903-УУЕЕ1430-УЛЛИ-0)", xml);
			});
		}

		// Types a file name into the next file dialog that opens and presses its Save/Open button.
		internal static void AnswerFileDialog(string path)
		{
			var timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					var name = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
					var ok = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Contains("Save") || b.Text.Contains("Open"));
					if (name == null || ok == null) continue;
					timer.Stop();
					name.Text = path;
					ok.PerformClick();
					return;
				}
			};
			timer.Start();
		}

		// Job: a telegram in the list shows the icon of its check, email_<ok|warning|error>[_ignore].png
		// of the Images beside the programs.
		[Fact]
		public void TelegramListShowsTheIconOfItsCheck()
		{
			InArm(form =>
			{
				Telegram ignored = Telegram.CreateTelegram(Cnl, true, TelegramSource.File);
				ignored.ProcessState = TelegramProcessState.Ignored;
				var window = new TelegramsListWindow { IsMainTelegramsList = false };
				window.InitializeWindow();
				Host(form, window);
				window.TelegramsHandler.SetItems(new EventedList<Telegram> { Telegram.CreateTelegram(Fpl, true, TelegramSource.File), ignored });
				for (int i = 0; i < 50 && window.TelegramsHandler.WorkerIsBusy; i++) Pump(100);
				Pump();
				var icons = window.TelegramsHandler.SpecialListView.ListView.Items.Cast<ListViewItem>().Select(item => (string)item.SubItems["Image"].Tag).ToList();
				Assert.Equal(2, icons.Count);
				Assert.All(icons, icon => Assert.True(ZENDALOR.Resources.AllImages.ContainsKey(icon), icon));
			});
		}

		// Job: an outgoing telegram made from a template in the list ("Создать исходящее сообщение на основе текущего")
		// is a new outgoing draft of today, not a template, with the template's text.
		[Fact]
		public void TelegramMadeFromTemplate()
		{
			InArm(form =>
			{
				Telegram template = Telegram.CreateTelegram("ГГ УУУУЗРЗЬ\r\n(ЦНЛ-АФЛ908-УУЕЕ1430-УЛЛИ-0)");
				template.IsTemplate = true;
				template.Incoming = false;
				var known = TelegramManager.Telegrams.List.ToList();
				var window = new TelegramsListWindow { IsMainTelegramsList = false };
				window.InitializeWindow();
				Host(form, window);
				window.TelegramsHandler.SetItems(new EventedList<Telegram> { template });
				for (int i = 0; i < 50 && window.TelegramsHandler.WorkerIsBusy; i++) Pump(100);
				Pump();
				ListView list = window.TelegramsHandler.SpecialListView.ListView;
				list.Items[0].Selected = true;
				Pump();
				try
				{
					// what the list's "Создать исходящее сообщение на основе текущего" runs for the selected telegram (a
					// secondary list builds no create menu; the main one subscribes to the shared telegram list for good)
					typeof(TelegramsListWindow).GetMethod("CreateNewTelegramBaseOnTelegram", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(window, new object[] { list.SelectedItems.Cast<ListViewItem>().Single().Tag, false });
					Telegram made = TelegramManager.Telegrams.List.Except(known).Single();
					Assert.False(made.IsTemplate);
					Assert.False(made.Incoming);
					Assert.Contains("(ЦНЛ-АФЛ908-УУЕЕ1430-УЛЛИ-0)", made.Text);
					Assert.Equal(DateTime.UtcNow.Date, made.TelegramReceivingDateTime.Date);
				}
				finally
				{
					foreach (Telegram t in TelegramManager.Telegrams.List.Except(known).ToList()) TelegramManager.Telegrams.Remove(t);
				}
			});
		}

		// Job: a mail with an attachment sent from the mail window's new-message window through the local Postfix,
		// fetched back through Dovecot: listed among the incoming mails, its attachment stored.
		[Fact]
		public void MailWithAttachmentSentAndFetched()
		{
			MailSettings pop = Utils.Settings.PopSettings, smtp = Utils.Settings.SmtpSettings;
			Utils.Settings.PopSettings = new MailSettings { MailUserName = "zmail", MailPassword = "zmail", MailServerAdress = "127.0.0.1", MailServerPort = 110, Email = "zmail@localhost.localdomain" };
			Utils.Settings.SmtpSettings = new MailSettings { MailUserName = "zmail", MailPassword = "zmail", MailServerAdress = "127.0.0.1", MailServerPort = 25, Email = "zmail@localhost.localdomain" };
			var contact = new EMailContact { EMail = "zmail@localhost.localdomain" };
			EMailContact.Contacts.Add(contact);
			string stamp = "tw9 " + Guid.NewGuid().ToString("N").Substring(0, 8);
			string attachment = Path.Combine(Path.GetTempPath(), "tw9-" + stamp.Substring(4) + ".txt");
			File.WriteAllText(attachment, Cnl);
			try
			{
				InArm(form =>
				{
					var message = new ActiveUp.Net.Mail.Message { Subject = stamp };
					message.To.Add("zmail@localhost.localdomain");
					message.Attachments.Add(attachment, true);
					var window = Host(form, new CreateEMailMessageWindow { Message = message });
					Find<Button>(window, "_sendButton").PerformClick();
					for (int i = 0; i < 100 && (MailManager.IsSending || MailManager.OutgoingMails.Contains(message)); i++) Pump(100);
					Assert.Contains(message, MailManager.SentMails);
					for (int i = 0; i < 20 && MailManager.IncomingMails.Find(m => m.Subject == stamp) == null; i++)   // Postfix delivers into the mailbox in a moment
					{
						if (i > 0) Pump(500);
						MailManager.LoadNewMails();
					}
					ActiveUp.Net.Mail.Message fetched = MailManager.IncomingMails.Single(m => m.Subject == stamp);
					Assert.Equal(1, fetched.Attachments.Count);
					Assert.Equal(Cnl, File.ReadAllText(Path.Combine(Utils.ExtendPathToLocalData("Attachments"), fetched.MessageId, Path.GetFileName(attachment))));
				});
			}
			finally
			{
				EMailContact.Contacts.Remove(contact);
				Utils.Settings.PopSettings = pop;
				Utils.Settings.SmtpSettings = smtp;
			}
		}

		// Job: in the add-contacts window (the new mail window's "Добавить в контакты") an address the check rejects is
		// not written into its contact when the next contact is chosen, nor saved with it into the address book.
		[Fact]
		public void RejectedContactAddressIsNotSaved()
		{
			InArm(form =>
			{
				var known = EMailContact.Contacts.ToList();
				var window = Host(form, new AddContactsWindow { EmailsToAdd = new List<string> { "one@mail.ru", "two@mail.ru" } });
				ListView list = Find<ListView>(window, "_contactsListView");
				TextBox email = Find<TextBox>(window, "_emailField");
				try
				{
					list.Items[0].Selected = true;
					Pump();
					email.Focus();
					email.Text = "one at mail";
					list.Focus(); // leaving the box checks the address
					Pump();
					list.Items[0].Selected = false;
					list.Items[1].Selected = true;
					Pump();
					Assert.Equal("one@mail.ru", ((EMailContact)list.Items[0].Tag).EMail);
					Find<Button>(window, "_saveButton").PerformClick();
					Assert.DoesNotContain(EMailContact.Contacts, c => c.EMail == "one at mail");
				}
				finally { foreach (EMailContact c in EMailContact.Contacts.Where(c => !known.Any(k => ReferenceEquals(k, c))).ToList()) EMailContact.Contacts.Remove(c); }
			});
		}

		// Job: in the add-contacts window the name typed for the contact on screen is saved with it when Save is pressed.
		[Fact]
		public void ContactNameTypedBeforeSaveIsSaved()
		{
			InArm(form =>
			{
				var known = EMailContact.Contacts.ToList();
				var window = Host(form, new AddContactsWindow { EmailsToAdd = new List<string> { "three@mail.ru" } });
				try
				{
					Find<ListView>(window, "_contactsListView").Items[0].Selected = true;
					Pump();
					Find<TextBox>(window, "_nameField").Text = "Третий";
					Find<Button>(window, "_saveButton").PerformClick();
					Assert.Equal("Третий", EMailContact.Contacts.Single(c => c.EMail == "three@mail.ru").Name);
				}
				finally { foreach (EMailContact c in EMailContact.Contacts.Where(c => !known.Any(k => ReferenceEquals(k, c))).ToList()) EMailContact.Contacts.Remove(c); }
			});
		}

		// Rule: an outgoing telegram has no originator line; parsing it must not put an empty address into the
		// address book the recipients picker lists.
		[Fact]
		public void OutgoingTelegramAddsNoEmptyAddress()
		{
			ZENDALORCoreTests.Host();
			Telegram.CreateTelegram("ГГ УУУУЗРЗЬ\r\n(ЦНЛ-АФЛ909-УУЕЕ1430-УЛЛИ-0)");
			lock (AftnAddress.Addresses)
				Assert.DoesNotContain(AftnAddress.Addresses, a => string.IsNullOrEmpty(a.Address));
		}

		// Rule: telegrams made here get session-local negative ids, so a telegram read back from an XML archive
		// ("Загрузить сообщения из XML-архива") may carry the id of another stored telegram: an incoming one is
		// a repeat only by its identifier, type and field, not by that id.
		[Fact]
		public void ArchivedTelegramWithAStoredIdIsNoRepeat()
		{
			ZENDALORCoreTests.Host();
			Telegram stored = Telegram.CreateTelegram("ЗЦЗЦ ЕАА931 1310\r\nФФ УУУУЗРЗЬ\r\n131310 УУЕЕЗТЗЬ\r\n(ЦНЛ-АФЛ931-УУЕЕ1430-УЛЛИ-0)", true, TelegramSource.File);
			TelegramManager.Telegrams.Add(stored);
			try
			{
				Telegram archived = Telegram.CreateTelegram("ЗЦЗЦ ЕАА932 1311\r\nФФ УУУУЗРЗЬ\r\n131311 УУЕЕЗТЗЬ\r\n(ЦНЛ-АФЛ932-УУЕЕ1430-УЛЛИ-0)", true, TelegramSource.File);
				archived.ID = stored.ID;
				Assert.False(TelegramManager.Current.CheckTelegramProcessed(archived));
				Telegram again = Telegram.CreateTelegram(stored.Text, true, TelegramSource.File);
				Assert.True(TelegramManager.Current.CheckTelegramProcessed(again));
			}
			finally { TelegramManager.Telegrams.Remove(stored); }
		}

		// Rule: a TextBoxValidatorHandler checks on every text change; a failing check shows its message and the
		// error colours, a passing one hides the label and gives the control back its own colours.
		[Fact]
		public void TextBoxValidatorShowsAndClearsTheError()
		{
			var box = new TextBox { Text = "УУЕЕ" };
			var label = new Label();
			var back = box.BackColor;
			new TextBoxValidatorHandler(box, label, tb => new ValidateResult(tb.Text.Length == 4, "Код аэродрома: 4 буквы"));
			box.Text = "УУЕ";
			Assert.Equal("Код аэродрома: 4 буквы", label.Text);
			Assert.Equal(ZENDALOR.Resources.Colors.ControlValidationErrorBackColor, box.BackColor);
			box.Text = "УЛЛИ";
			Assert.Equal("", label.Text);
			Assert.Equal(back, box.BackColor);
		}

		// Rule: the validator given to a handler wins over nothing else; a Validator made without a method refuses to check.
		[Fact]
		public void ValidatorWithoutMethodRefusesToCheck()
		{
			Assert.Throws<Exception>(() => new Validator<TextBox>().Validate(new TextBox()));
			Assert.Throws<ArgumentNullException>(() => new TextBoxValidatorHandler(new TextBox(), null, (Validator<TextBox>)null));
		}
	}
}

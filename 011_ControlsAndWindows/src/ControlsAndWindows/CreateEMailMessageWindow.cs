/*
 * Edits a mail message object handed in through the Message property: assigning it fills the
 * subject, body, recipient and copy boxes and the attachment list, and later edits to the subject
 * and body boxes write straight back into that same object. The recipient and copy buttons open a
 * multi-select contacts dialog and rebuild To or Cc from the choice, then redisplay the addresses.
 * Send merges typed recipient addresses into To, offers unknown addresses as new contacts, queues
 * the message in the outgoing list and starts sending. Delay only queues it, and Cancel only
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;

using BaseCommonLibrary;
using System.Net.Mail;
using ActiveUp.Net.Mail;
using Message = ActiveUp.Net.Mail.Message;

namespace ControlsAndWindows
{
    public class CreateEMailMessageWindow : ControlsAndWindows.ToolWindow
    {
        /// <summary>
        /// The message being edited, shared by every handler; most edits change this object in
        /// place, and MakeMessage hands back this same instance for queuing.
        /// </summary>
        Message _message = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox _ressiverTextBox;
        private System.Windows.Forms.TextBox _copyTextBox;
        private System.Windows.Forms.TextBox _subjectTextBox;
        private System.Windows.Forms.TextBox _messageTextBox;
        private System.Windows.Forms.Button _sendButton;
        private System.Windows.Forms.ToolTip _toolTip;
        private System.Windows.Forms.Button _delayButton;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Button _toButton;
        private System.Windows.Forms.Button _copyToButton;
        private System.Windows.Forms.ListView _attachmentsListView;
        private System.Windows.Forms.Label _bodyLabel;
        private System.Windows.Forms.Label _headerLabel;
        private System.Windows.Forms.Button _appendAttacmentButton;
        private System.Windows.Forms.OpenFileDialog _openFileDialog;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Label _attachmentsLabel;

		public CreateEMailMessageWindow()
		{
            InitializeComponent();

            // When DesignMode reports true the constructor stops here, leaving the list without
            // images and no handlers wired.
            if (DesignMode) return;

            // The chained assignment gives all three image slots one shared list, so the
            // "attach.png" ImageKey resolves in whichever view the list uses.
            _attachmentsListView.SmallImageList =
            _attachmentsListView.StateImageList =
            _attachmentsListView.LargeImageList = ZENDALOR.Resources.ImageList;
			
            InitializeEvents();
		}
    
        void InitializeEvents()
        {
            Load += (s, e) => { ZENDALOR.VisualStyle.Apply(this); };
            _cancelButton.Click += OnCancelButtonClick;

            _sendButton.Click += OnSendButtonClick;
            _delayButton.Click += OnDelayButtonClick;

            _toButton.Click += OnToButtonClick;
            _copyToButton.Click += OnCopyToButtonClick;

            _appendAttacmentButton.Click += (s, e) => { AppendAttachment(); };
            _attachmentsListView.PreviewKeyDown += (s, e) =>
            {
                // Delete removes the first attachment whose Filename equals the item's Tag (the
                // full path stored when the item was added), then drops the list item even if no
                // attachment matched.
                if (_attachmentsListView.SelectedItems.Count <= 0) return;
                if (e.KeyCode == Keys.Delete)
                {
                    ListViewItem item = _attachmentsListView.SelectedItems[0];
                    string itemName = item.Tag.ToString();
                    for (int i = 0; i < _message.Attachments.Count; i++)
                    {
                        if (_message.Attachments[i].Filename == itemName)
                        {
                            _message.Attachments.RemoveAt(i);
                            break;
                        }
                    }

                    _attachmentsListView.Items.Remove(item);
                }
            };
         
            _subjectTextBox.TextChanged += OnSubjectTextBoxTextChanged;
            _messageTextBox.TextChanged += OnMessageTextBoxTextChanged;
        }

        /// <summary>
        /// The setter redraws every field through UpdateView, so assigning null clears the window.
        /// </summary>
        public Message Message
        {
            get { return _message; }
            set
            {
                _message = value;
                UpdateView();
            }
        }

        void UpdateView()
        {
            // Handlers are detached while the boxes are filled, so loading a message does not
            // write its own text back or reset its charsets; both branches fall through to the
            // re-attach at the end.
            _subjectTextBox.TextChanged -= OnSubjectTextBoxTextChanged;
            _messageTextBox.TextChanged -= OnMessageTextBoxTextChanged;

            if (ReferenceEquals(null, _message))
            {
                _subjectTextBox.Text = "";
                _messageTextBox.Text = "";
                _ressiverTextBox.Text = "";
                _copyTextBox.Text = "";
                _attachmentsListView.Items.Clear();
            }
            else
            {
                _subjectTextBox.Text = _message.Subject;
                _messageTextBox.Text = _message.BodyText.Text;

                string otext = "";
                // Addresses are joined as "a@x; b@y; " with a trailing separator, the same format
                // GetEmailContactsFromForm splits on ';' when reading the box back.
                foreach (ActiveUp.Net.Mail.Address o in _message.To) otext = otext + o.Email + "; ";
                _ressiverTextBox.Text = otext;

                otext = "";
                foreach (ActiveUp.Net.Mail.Address o in _message.Cc) otext = otext + o.Email + "; ";
                _copyTextBox.Text = otext;

                // BeginUpdate and EndUpdate hold off repainting while the list is cleared and
                // refilled.
                _attachmentsListView.BeginUpdate();
                _attachmentsListView.Items.Clear();

                foreach (MimePart mp in _message.Attachments)
                    _attachmentsListView.Items.Add(new ListViewItem(Path.GetFileName(mp.Filename)) { Tag = mp.Filename, ImageKey = "attach.png" });

                _attachmentsListView.EndUpdate();
            }

            _subjectTextBox.TextChanged += OnSubjectTextBoxTextChanged;
            _messageTextBox.TextChanged += OnMessageTextBoxTextChanged;
        }

		void AppendAttachment()
		{
            if (ReferenceEquals(null, _message)) return;

            // The dialog allows multiselect, so one call can attach several files.
            if (_openFileDialog.ShowDialog() != DialogResult.OK) return;

            for (int i = 0; i < _openFileDialog.FileNames.Length; i++)
            {
                string fileName = _openFileDialog.FileNames[i];
                // Paths already attached are skipped, so picking the same file twice adds it once.
                if (!_message.Attachments.Contains(fileName))
                {
                    _message.Attachments.Add(fileName, true);
                    _attachmentsListView.Items.Add(new ListViewItem(Path.GetFileName(fileName)) { Tag = fileName, ImageKey = "attach.png" });
                }
            }
		}

		/// <summary>
		/// Reads only the recipient box: splits on ';', trims each piece and keeps the lowercased
		/// pieces that Utils.IsValidEmail accepts; the copy box is not read here.
		/// </summary>
		private List<string> GetEmailContactsFromForm() 
		{
			string emailsStr = _ressiverTextBox.Text;
			string[] emails = emailsStr.Split(new char[] { ';' });
            List<string> resultEmails = new List<string>();
            foreach (string email in emails)
            {
                if (Utils.IsValidEmail(email.Trim())) resultEmails.Add(email.Trim().ToLower());
            }

			return resultEmails;
		}

        void OnMessageTextBoxTextChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _message)) return;

            // Runs on every keystroke, copying the whole body and setting the charset on the
            // message and on both body parts each time.
            _message.BodyText.Text = _messageTextBox.Text;
            _message.Charset = "koi8-r"; 
            _message.BodyText.Charset = "koi8-r";
            _message.BodyHtml.Charset = "koi8-r";
        }

        void OnSubjectTextBoxTextChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _message)) return;

            _message.Subject = _subjectTextBox.Text;
        }

        void OnToButtonClick(object sender, EventArgs e)
        {
            GuidesWindow guide = new GuidesWindow(GuidesListEnum.EMailContacts);
            guide.AllowMultipleChecking = true;

            guide.ShowDialogForm
            (() =>
				{
					// Typed addresses come first, any that were also selected are removed, then
					// the selection is appended, so nothing is doubled. Example: box "a@x; b@y; "
					// and selection b@y, c@z give To = a@x, b@y, c@z. If the dialog is not
					// confirmed the selection is emptied, so To is rebuilt from the typed
					// addresses alone.
					List<string> emails = GetEmailContactsFromForm();

					List<EMailContact> selectedContacts = new List<EMailContact>(guide.SelectedItems.ConvertAll<EMailContact>(i => i as EMailContact));
					if (guide.DialogResult != DialogResult.OK)
						selectedContacts.Clear();
					List<string> selectedEmails = selectedContacts.ConvertAll(c => c.EMail);

					emails.RemoveAll(s => selectedEmails.Contains(s));	
					emails.AddRange(selectedEmails);

					// Without a message the box keeps its text unchanged.
					if (ReferenceEquals(null, _message)) return;
					_message.To.Clear();
					emails.ForEach(email => _message.To.Add(email));

					string otext = "";
					foreach (ActiveUp.Net.Mail.Address o in _message.To) otext = otext + o.Email + "; ";
					_ressiverTextBox.Text = otext;
				}, null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.EMailContacts", new Size(700, 350));
		}

		void OnCopyToButtonClick(object sender, EventArgs e)
		{
            GuidesWindow guide = new GuidesWindow(GuidesListEnum.EMailContacts);
            guide.AllowMultipleChecking = true;

            guide.ShowDialogForm
            (() =>
            {
                // Unlike To, a cancelled dialog leaves Cc untouched, and a confirmed one replaces
                // Cc with the selection without merging what was typed in the copy box.
                if (guide.DialogResult != DialogResult.OK) return;

                List<string> emails = guide.SelectedItems.ConvertAll(item => (item as EMailContact).EMail);
                if (ReferenceEquals(null, _message)) return;
                _message.Cc.Clear();
                emails.ForEach(email => _message.Cc.Add(email));

                string otext = "";
                foreach (ActiveUp.Net.Mail.Address o in _message.Cc) otext = otext + o.Email + "; ";
                _copyTextBox.Text = otext;
            }, null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.EMailContacts", new Size(700, 350));
        }

        void OnSendButtonClick(object sender, EventArgs e)
        {
            // A non-empty string from CheckData is shown as the error text and stops the send.
            string res = CheckData();
            if (!string.IsNullOrEmpty(res))
            {
                MessageBoxWindow.Show(res, "Сообщение",
				                      MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            if (ReferenceEquals(null, _message)) return;
            List<string> currentEmailContacs = GetEmailContactsFromForm();
            // Typed addresses missing from To are added, compared case-insensitively, so addresses
            // typed without using the picker still reach the message.
            foreach (string item in currentEmailContacs)
            {
                if (ReferenceEquals(null, _message.To.Find(a => string.Compare(a.Email, item, true) == 0)))
                    _message.To.Add(item);
            }

            // Addresses in To that no stored contact has (case-sensitive match) are offered in a
            // modal window before the message is queued.
            List<string> contactList = EMailContact.Contacts.ConvertAll(c => c.EMail);
            List<string> newEmails = _message.To.ConvertAll(a => a.Email);
            newEmails.RemoveAll(t => contactList.Contains(t));

            if (newEmails.Count > 0)
            {
                AddContactsWindow w = new AddContactsWindow();
                w.EmailsToAdd = newEmails;
                w.ShowDialogForm(null, null, false, false, true, FormBorderStyle.SizableToolWindow, this, "AddContactsWindow", null);
            }

            Message message = MakeMessage();
            // The message is added only when Utils.ContainsByRE does not report it already in the
            // outgoing list, then asynchronous sending of new mails is started.
            if (!Utils.ContainsByRE(ZENDALOR.MailManager.OutgoingMails, message)) ZENDALOR.MailManager.OutgoingMails.Add(message);
            ZENDALOR.MailManager.SendNewMailsAsync();
            
            // Close is called only when the inherited _form is set.
            if (ReferenceEquals(null, _form)) return;
			Close();
        }

        /// <summary>
        /// Same check and queuing as Send, but typed recipients are not merged, no contacts are
        /// offered and sending is not started.
        /// </summary>
        void OnDelayButtonClick(object sender, EventArgs e)
        {
            string res = CheckData();
            if (!string.IsNullOrEmpty(res))
            {
                MessageBoxWindow.Show(res, "Сообщение",
				                      MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            Message message = MakeMessage();
			if (!Utils.ContainsByRE(ZENDALOR.MailManager.OutgoingMails, message)) ZENDALOR.MailManager.OutgoingMails.Add(message);

            if (ReferenceEquals(null, _form)) return;
			Close();
        }

        void OnCancelButtonClick(object sender, EventArgs e)
        {
            if (ReferenceEquals(null, _form)) return;
			Close();
        }

        /// <summary>
        /// Callers treat an empty result as passing; this body returns empty for every input.
        /// </summary>
        string CheckData()
        {
            return "";
        }

        /// <summary>
        /// Returns the edited instance itself rather than a copy, so the queued message is the
        /// object this window keeps editing.
        /// </summary>
        Message MakeMessage()
        {
            return _message;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a six-row, three-column table: captions and picker buttons on the left, fields in
        /// the stretching middle column, action buttons on the right, and the body spanning all
        /// columns in the last row, which takes the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._ressiverTextBox = new System.Windows.Forms.TextBox();
            this._copyTextBox = new System.Windows.Forms.TextBox();
            this._subjectTextBox = new System.Windows.Forms.TextBox();
            this._messageTextBox = new System.Windows.Forms.TextBox();
            this._sendButton = new System.Windows.Forms.Button();
            this._delayButton = new System.Windows.Forms.Button();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._cancelButton = new System.Windows.Forms.Button();
            this._toButton = new System.Windows.Forms.Button();
            this._copyToButton = new System.Windows.Forms.Button();
            this._attachmentsListView = new System.Windows.Forms.ListView();
            this._appendAttacmentButton = new System.Windows.Forms.Button();
            this._bodyLabel = new System.Windows.Forms.Label();
            this._headerLabel = new System.Windows.Forms.Label();
            this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._attachmentsLabel = new System.Windows.Forms.Label();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _ressiverTextBox
            // 
            this._ressiverTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ressiverTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._ressiverTextBox.Location = new System.Drawing.Point(66, 3);
            this._ressiverTextBox.Name = "_ressiverTextBox";
            this._ressiverTextBox.Size = new System.Drawing.Size(600, 22);
            this._ressiverTextBox.TabIndex = 0;
            // 
            // _copyTextBox
            // 
            this._copyTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._copyTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._copyTextBox.Location = new System.Drawing.Point(66, 32);
            this._copyTextBox.Name = "_copyTextBox";
            this._copyTextBox.Size = new System.Drawing.Size(600, 22);
            this._copyTextBox.TabIndex = 1;
            // 
            // _subjectTextBox
            // 
            this._subjectTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._subjectTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._subjectTextBox.Location = new System.Drawing.Point(66, 61);
            this._subjectTextBox.Name = "_subjectTextBox";
            this._subjectTextBox.Size = new System.Drawing.Size(600, 22);
            this._subjectTextBox.TabIndex = 2;
            // 
            // _messageTextBox
            // 
            this._tableLayoutPanel.SetColumnSpan(this._messageTextBox, 3);
            this._messageTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._messageTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._messageTextBox.Location = new System.Drawing.Point(0, 176);
            this._messageTextBox.Margin = new System.Windows.Forms.Padding(0);
            this._messageTextBox.Multiline = true;
            this._messageTextBox.Name = "_messageTextBox";
            this._messageTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._messageTextBox.Size = new System.Drawing.Size(755, 234);
            this._messageTextBox.TabIndex = 3;
            // 
            // _sendButton
            // 
            this._sendButton.AutoSize = true;
            this._sendButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._sendButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._sendButton.Location = new System.Drawing.Point(672, 3);
            this._sendButton.MinimumSize = new System.Drawing.Size(80, 0);
            this._sendButton.Name = "_sendButton";
            this._sendButton.Size = new System.Drawing.Size(80, 23);
            this._sendButton.TabIndex = 4;
            this._sendButton.Text = "Отправить";
            this._toolTip.SetToolTip(this._sendButton, "Отправить сообщение сейчас");
            this._sendButton.UseVisualStyleBackColor = true;
            // 
            // _delayButton
            // 
            this._delayButton.AutoSize = true;
            this._delayButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._delayButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._delayButton.Location = new System.Drawing.Point(672, 32);
            this._delayButton.MinimumSize = new System.Drawing.Size(80, 0);
            this._delayButton.Name = "_delayButton";
            this._delayButton.Size = new System.Drawing.Size(80, 23);
            this._delayButton.TabIndex = 5;
            this._delayButton.Text = "Отложить";
            this._toolTip.SetToolTip(this._delayButton, "Поместить сообщение в очередь на отправку");
            this._delayButton.UseVisualStyleBackColor = true;
            // 
            // _cancelButton
            // 
            this._cancelButton.AutoSize = true;
            this._cancelButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._cancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._cancelButton.Location = new System.Drawing.Point(672, 61);
            this._cancelButton.MinimumSize = new System.Drawing.Size(80, 0);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(80, 23);
            this._cancelButton.TabIndex = 6;
            this._cancelButton.Text = "Отменить";
            this._toolTip.SetToolTip(this._cancelButton, "Отменить создание сообщения");
            this._cancelButton.UseVisualStyleBackColor = true;
            // 
            // _toButton
            // 
            this._toButton.AutoSize = true;
            this._toButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._toButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._toButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._toButton.Location = new System.Drawing.Point(3, 3);
            this._toButton.Name = "_toButton";
            this._toButton.Size = new System.Drawing.Size(57, 23);
            this._toButton.TabIndex = 7;
            this._toButton.Text = "Кому...";
            this._toButton.UseVisualStyleBackColor = true;
            // 
            // _copyToButton
            // 
            this._copyToButton.AutoSize = true;
            this._copyToButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._copyToButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._copyToButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._copyToButton.Location = new System.Drawing.Point(3, 32);
            this._copyToButton.Name = "_copyToButton";
            this._copyToButton.Size = new System.Drawing.Size(57, 23);
            this._copyToButton.TabIndex = 7;
            this._copyToButton.Text = "Копия...";
            this._copyToButton.UseVisualStyleBackColor = true;
            // 
            // _attachmentsListView
            // 
            this._attachmentsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._attachmentsListView.Location = new System.Drawing.Point(66, 90);
            this._attachmentsListView.Name = "_attachmentsListView";
            this._attachmentsListView.Size = new System.Drawing.Size(600, 60);
            this._attachmentsListView.TabIndex = 0;
            this._attachmentsListView.UseCompatibleStateImageBehavior = false;
            this._attachmentsListView.View = System.Windows.Forms.View.List;
            // 
            // _appendAttacmentButton
            // 
            this._appendAttacmentButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._appendAttacmentButton.AutoSize = true;
            this._appendAttacmentButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._appendAttacmentButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._appendAttacmentButton.Location = new System.Drawing.Point(672, 127);
            this._appendAttacmentButton.Name = "_appendAttacmentButton";
            this._appendAttacmentButton.Size = new System.Drawing.Size(26, 23);
            this._appendAttacmentButton.TabIndex = 7;
            this._appendAttacmentButton.Text = "...";
            this._appendAttacmentButton.UseVisualStyleBackColor = true;
            // 
            // _bodyLabel
            // 
            this._bodyLabel.AutoSize = true;
            this._tableLayoutPanel.SetColumnSpan(this._bodyLabel, 3);
            this._bodyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._bodyLabel.Location = new System.Drawing.Point(3, 163);
            this._bodyLabel.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this._bodyLabel.Name = "_bodyLabel";
            this._bodyLabel.Size = new System.Drawing.Size(749, 13);
            this._bodyLabel.TabIndex = 0;
            this._bodyLabel.Text = "Содержание:";
            this._bodyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _headerLabel
            // 
            this._headerLabel.AutoSize = true;
            this._headerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._headerLabel.Location = new System.Drawing.Point(3, 58);
            this._headerLabel.Name = "_headerLabel";
            this._headerLabel.Size = new System.Drawing.Size(57, 29);
            this._headerLabel.TabIndex = 0;
            this._headerLabel.Text = "Тема:";
            this._headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _openFileDialog
            // 
            this._openFileDialog.Filter = "All Files (*.*)|*.*";
            this._openFileDialog.FilterIndex = 0;
            this._openFileDialog.InitialDirectory = "C:\\Users\\User\\Desktop";
            this._openFileDialog.Multiselect = true;
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.AutoSize = true;
            this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanel.ColumnCount = 3;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanel.Controls.Add(this._messageTextBox, 0, 5);
            this._tableLayoutPanel.Controls.Add(this._attachmentsListView, 1, 3);
            this._tableLayoutPanel.Controls.Add(this._bodyLabel, 0, 4);
            this._tableLayoutPanel.Controls.Add(this._toButton, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._copyToButton, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._cancelButton, 2, 2);
            this._tableLayoutPanel.Controls.Add(this._headerLabel, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._delayButton, 2, 1);
            this._tableLayoutPanel.Controls.Add(this._ressiverTextBox, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._sendButton, 2, 0);
            this._tableLayoutPanel.Controls.Add(this._copyTextBox, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._subjectTextBox, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._appendAttacmentButton, 2, 3);
            this._tableLayoutPanel.Controls.Add(this._attachmentsLabel, 0, 3);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 6;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(755, 410);
            this._tableLayoutPanel.TabIndex = 9;
            // 
            // _attachmentsLabel
            // 
            this._attachmentsLabel.AutoSize = true;
            this._attachmentsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._attachmentsLabel.Location = new System.Drawing.Point(3, 87);
            this._attachmentsLabel.Name = "_attachmentsLabel";
            this._attachmentsLabel.Size = new System.Drawing.Size(57, 66);
            this._attachmentsLabel.TabIndex = 0;
            this._attachmentsLabel.Text = "Прилож.:";
            this._attachmentsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CreateEMailMessageWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._tableLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(600, 350);
            this.Name = "CreateEMailMessageForm";
            this.Size = new System.Drawing.Size(755, 410);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}

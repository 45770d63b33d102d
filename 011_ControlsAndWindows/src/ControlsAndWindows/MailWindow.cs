/*
 * Shows the messages of one mail group (incoming, outgoing or sent) held by the shared mail
 * manager, and displays the selected message's body in a web browser or text box borrowed from a
 * separate browser window. The constructor builds a list handler with fixed columns and registers
 * one row painter for System.Net.Mail.MailMessage and one for ActiveUp.Net.Mail.Message, then
 * wires the events. Selecting a row does not render anything directly: it stores the row's Tag as
 * the manager's current email, and the manager's CurrentSelectedEmailChanged event comes back here
 * to draw the body. The display target is only assigned in PostARMCreatedInitialize, so bodies are
 * not shown before that call. The first toolbar button toggles between starting and cancelling a
 * load or send, and the manager's status event restores its caption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net.Mail;
using System.Web;
using BaseCommonLibrary;
using ActiveUp.Net.Mail;

namespace ControlsAndWindows
{
    /// <summary>
    /// Окно почты для ARM - приложений.
    /// </summary>
    public class MailWindow : ToolWindow
    {
        #region Поля ввода

        /// <summary>
        /// Список электронных сообщений.
        /// </summary>
        protected ListView _emailListView;        

        /// <summary>
        /// Обработчик списка электронного сообщения.
        /// </summary>
        protected ListViewHandler _emailHandler;

        /// <summary>
        /// Область для вывода контента сообщения (html) через веб - браузер.
        /// </summary>
        protected WebBrowser _webBrowser;

        /// <summary>
        /// Область для вывода контента сообщения в виде текста.
        /// </summary>
        protected TextBox _textBoxBrowser;

        /// <summary>
        /// Значение, определяющее, какие письма можно просмотреть в этом окне.
        /// </summary>
        protected MailGroup _mailGroup;

        #endregion

        #region События

        /// <summary>
        /// Событие, генерируемое при изменении текущего выбранного письма.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler CurrentSelectedEmailChanged;

        /// <summary>
        /// Протокол выброса события CurrentSelectedEmailChanged.
        /// </summary>
        protected void RaiseCurrentSelectedEmailChangedEvent()
        {
            // Sends this window as the sender with empty arguments; the null check makes raising
            // the event a no-op when there are no subscribers.
            if (!Object.ReferenceEquals(null, CurrentSelectedEmailChanged)) CurrentSelectedEmailChanged.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор.
        /// </summary>
        public MailWindow()
        {
            // Must run first, because _specialListView and the three toolbar buttons used below
            // are created inside it. In the designer the method returns here, so the handler and
            // the events are never set up there.
            InitializeComponent();
            if (this.DesignMode) return;
            _emailHandler = new ListViewHandler("Email", true) { SupportIconsInColumns = true };
            // Every row gets the same empty group key, so the list shows its items without
            // grouping.
            _emailHandler.GetItemGroupMethod = (t) => { return ""; };
            // The row painters are registered per item type. Rows holding either mail class are
            // filled by the matching method below, each of which reads sub-items by column Name.
            _emailHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(MailMessage), UpdateListViewItemDnSmtp));
            _emailHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(ActiveUp.Net.Mail.Message), UpdateListViewItemActive));
            _emailHandler.Columns = new List<ColumnHeaderInfo>();
            // Each Name is the sub-item key that the painters test with ContainsKey. If a column
            // is renamed here but not in the painters, that cell is no longer filled.
            _emailHandler.Columns.Add(new ColumnHeaderInfo() { Name = "SelectionImage", Text = "", DisplayIndex = 0, Width = 25, FixedWidth = true, IsImageColumn = true });
            _emailHandler.Columns.Add(new ColumnHeaderInfo() { Name = "Image", Text = "", DisplayIndex = 1, Width = 25, FixedWidth = true, IsImageColumn = true });
            _emailHandler.Columns.Add(new ColumnHeaderInfo() { Name = "From", Text = "От", DisplayIndex = 2, Width = 170 });
            _emailHandler.Columns.Add(new ColumnHeaderInfo() { Name = "Subject", Text = "Тема", DisplayIndex = 3, Width = 120 });
            _emailHandler.Columns.Add(new ColumnHeaderInfo() { Name = "Date", Text = "Получено", DisplayIndex = 4, Width = 120 });
            _emailHandler.Columns.Add(new ColumnHeaderInfo() { Name = "Size", Text = "Размер", DisplayIndex = 5, Width = 60 });
            _emailHandler.Columns.Add(new ColumnHeaderInfo() { Name = "HasAttachments", Text = "Приложения", DisplayIndex = 6, Width = 25, FixedWidth = true, IsImageColumn = true });
            _emailHandler.Columns.Add(new ColumnHeaderInfo() { Name = "Priority", Text = "Приоритет", DisplayIndex = 7, Width = 70 });
            _emailHandler.Columns.Add(new ColumnHeaderInfo() { Name = "ReplyTo", Text = "ReplyTo", DisplayIndex = 8, Width = 100 });
            _emailHandler.Columns.Add(new ColumnHeaderInfo() { Name = "MessageID", Text = "MessageID", DisplayIndex = 9, Width = 100 });
            _emailHandler.SupportIconsInColumns = true;
            // The handler drives the special list view. _emailListView is that view's inner
            // ListView, and the selection and double-click handlers work on it.
            _emailHandler.SpecialListView = _specialListView;
            _emailListView = _specialListView.ListView;
            // Button images are looked up by file-name key in the shared resource collection.
            _loadNewMailsTSB.Image = ZENDALOR.Resources.AllImages["accept.png"];
            _createEmailTSSB.Image = ZENDALOR.Resources.AllImages["email_add.png"];
            _transmitTSB.Image = ZENDALOR.Resources.AllImages["email_go.png"];            
            // The buttons are added to the list view's own toolbar at run time rather than in
            // InitializeComponent. The order of these calls is their order on the toolbar.
            _specialListView.ToolStrip.Items.Add(_loadNewMailsTSB);
            _specialListView.ToolStrip.Items.Add(_createEmailTSSB);
            _specialListView.ToolStrip.Items.Add(_transmitTSB);
            _transmitTSB.Visible = false;
            this.Header = "Почта";
            this.ImageKey = "email.png";
            // Wiring comes last, because the handlers it attaches need the list handler and the
            // inner ListView assigned above.
            InitializeEvents();
        }
        #endregion

        /// <summary>
        /// Инициализация событий.
        /// </summary>
        private void InitializeEvents()
        {
            this.Load += (s, e) => { ZENDALOR.VisualStyle.Apply(this); };
            // Until MailGroup is assigned, the list shows the incoming mails. Assigning the value
            // the field already holds (at first the enum's default) skips the setter's refresh.
            _emailHandler.SetItems(ZENDALOR.MailManager.IncomingMails);
            _loadNewMailsTSB.Click += (s, e) => { LoadNewMails(); };
            _createEmailTSSB.Click += (s, e) => { CreateNewEmail(); };
            _transmitTSB.Click += (s, e) => { TransmitMail(); };
            _emailListView.MouseDoubleClick += (s, e) => { ShowEmailDetails(); };
            // Only the first selected row is passed on. When the selection is cleared, the count
            // check skips the assignment, so the manager keeps its previous current email.
            _emailListView.SelectedIndexChanged += (s, e) =>
                {
                    if (_emailListView.SelectedItems.Count > 0)
                    {
                        var email = _emailListView.SelectedItems[0].Tag;
                        ZENDALOR.MailManager.CurrentSelectedEmail = email;
                    }                    
                };
            _emailListView.ItemSelectionChanged += (s, e) =>
                {
                    // This uses the same image keys as the painters, so a row's checkbox image
                    // matches its selection state both on repaint and on a selection change.
                    if (e.Item.SubItems.ContainsKey("SelectionImage")) e.Item.SubItems["SelectionImage"].Tag = e.IsSelected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
                };
            // The window listens to the shared mail manager. Row refreshes, button captions and
            // body display all come from these three events rather than from the list itself.
            ZENDALOR.MailManager.EmailChanged += OnMailManagerEmailChanged;
            ZENDALOR.MailManager.StatusChanged += OnMailManagerStatusChanged;
            ZENDALOR.MailManager.CurrentSelectedEmailChanged += OnMailManagerCurrentSelectedEmailChanged;
        }

        /// <summary>
        /// Runs after the application has been assembled, so the element named "WebBrowserWindow"
        /// can be found. The run setting decides which of its two controls receives message bodies.
        /// If that element is missing, neither target is set and selection changes display nothing.
        /// </summary>
        public override void PostARMCreatedInitialize()
        {
            base.PostARMCreatedInitialize();
            WebBrowserWindow w = ZENDALOR.App.Current.GetElement<WebBrowserWindow>("WebBrowserWindow");
            if (!Object.ReferenceEquals(null, w))
            {
                if (RunSettings.Settings.UseWinFormsWebBrowser)
                {
                    WebBrowser = w.WebBrowser;
                }
                else
                {
                    TextBoxBrowser = w.TextBox;
                }
            }
        }

        /// <summary>
        /// Обработчик списка электронных писем.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ListViewHandler EmailHandler
        {
            get { return _emailHandler; }
        }

        /// <summary>
        /// Значение, определяющее, какие письма можно просмотреть в этом окне.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        public MailGroup MailGroup 
        { 
            get { return _mailGroup; }
            set
            {
                // The setter acts only on a real change, so it rebuilds the list and updates the
                // header just once per new group.
                if (_mailGroup != value)
                {
                    _mailGroup = value;
                    // The header becomes "Почта->" followed by the enum value's description text.
                    this.Header = "Почта->" + EnumHandler.GetEnumDescription(_mailGroup);
                    // Each case points the handler at one of the manager's collections. Sent hides
                    // the load/send button, since there is nothing to fetch or send there. A value
                    // without a case keeps the previous item source and button state.
                    switch (_mailGroup)
                    {
                        case ControlsAndWindows.MailGroup.Incoming:
                            _loadNewMailsTSB.Visible = true;
                            _loadNewMailsTSB.Text = "Получить";
                            _emailHandler.SetItems(ZENDALOR.MailManager.IncomingMails);
                            break;
                        case ControlsAndWindows.MailGroup.Outgoing:
                            _loadNewMailsTSB.Visible = true;
                            _loadNewMailsTSB.Text = "Отправить";
                            _emailHandler.SetItems(ZENDALOR.MailManager.OutgoingMails);
                            break;
                        case ControlsAndWindows.MailGroup.Sent:
                            _loadNewMailsTSB.Visible = false;
                            _emailHandler.SetItems(ZENDALOR.MailManager.SentMails);
                            break;
                    }
                    // Rows are rebuilt after SetItems, so the painters run against the new
                    // collection.
                    _emailHandler.UpdateList();
                }
            }
        }

        /// <summary>
        /// Область вывода контента сообщения (html) с использованием WebBrowser.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public WebBrowser WebBrowser
        {
            get { return _webBrowser; }
            set
            {
                if (!Object.ReferenceEquals(_webBrowser, value))
                {
                    // The old browser's address is read before the field is replaced. It is then
                    // given to the new browser, so swapping targets keeps the same page. No
                    // navigation happens if either the old browser or its Url was null.
                    var navUri = !Object.ReferenceEquals(null, _webBrowser) ? _webBrowser.Url : null;
                    _webBrowser = value;                    
                    if (!Object.ReferenceEquals(null, _webBrowser) && !Object.ReferenceEquals(null, navUri))
                    {
                        _webBrowser.Url = navUri;
                    }
                }                 
            }
        }

        /// <summary>
        /// Область вывода контента сообщения в виде текста.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        [Browsable(false)]
        public TextBox TextBoxBrowser
        {
            get { return _textBoxBrowser; }
            set 
            {
                // Unlike the browser setter, this one does not carry over the old box's text. The
                // new box stays as it is until the next selection change.
                if (!Object.ReferenceEquals(_textBoxBrowser, value))
                {
                    _textBoxBrowser = value;
                }
            }
        }

        /// <summary>
        /// Обновление списка писем.
        /// </summary>
        private void UpdateListViewItemDnSmtp(ListViewItem listViewItem, Object item)
        {
            // Painter for System.Net.Mail rows. Date, Size and MessageID are set to empty text
            // because this path does not fill them.
            var email = item as MailMessage;
            if (listViewItem.SubItems.ContainsKey("SelectionImage")) listViewItem.SubItems["SelectionImage"].Tag = listViewItem.Selected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
            var iconSource = "email";
            // The icon key becomes "email.png" for unread messages, or "email_open.png" once the
            // manager reports the message as read.
            if (ZENDALOR.MailManager.IsReaded(email)) iconSource += "_open";
            iconSource += ".png";
            if (listViewItem.SubItems.ContainsKey("Image")) listViewItem.SubItems["Image"].Tag = iconSource;
            if (listViewItem.SubItems.ContainsKey("From")) listViewItem.SubItems["From"].Text = email.From.Address;
            if (listViewItem.SubItems.ContainsKey("Subject")) listViewItem.SubItems["Subject"].Text = email.Subject;
            if (listViewItem.SubItems.ContainsKey("ReplyTo"))
            {
                if (email.ReplyToList.Count == 0)
                {
                    listViewItem.SubItems["ReplyTo"].Text = "";
                }
                else
                {
                    string strReplyTo = "";
                    // The addresses are joined with "; ". For example, two reply-to addresses a@x
                    // and b@y give "a@x; b@y".
                    for (int i = 0; i < email.ReplyToList.Count; i++)
                        strReplyTo += (i == 0 ? "" : "; ") + email.ReplyToList[i].Address;
                    listViewItem.SubItems["ReplyTo"].Text = strReplyTo;
                }
            }
            if (listViewItem.SubItems.ContainsKey("Date")) listViewItem.SubItems["Date"].Text = "";
            if (listViewItem.SubItems.ContainsKey("Size")) listViewItem.SubItems["Size"].Text = "";
            if (listViewItem.SubItems.ContainsKey("Priority")) listViewItem.SubItems["Priority"].Text = email.Priority.ToString();
            if (listViewItem.SubItems.ContainsKey("MessageID")) listViewItem.SubItems["MessageID"].Text = "";
            // For this type, the attachment cell's Tag is "!" when there is at least one
            // attachment, and empty otherwise.
            if (listViewItem.SubItems.ContainsKey("HasAttachments")) listViewItem.SubItems["HasAttachments"].Tag = email.Attachments.Count > 0 ? "!" : "";
            // Only this row's index range is redrawn. The redraw is skipped when the item is not
            // yet attached to a ListView.
            if (!Object.ReferenceEquals(null, listViewItem.ListView)) listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
        }

        /// <summary>
        /// Обновление списка писем.
        /// </summary>
        private void UpdateListViewItemActive(ListViewItem listViewItem, Object item)
        {
            // Painter for ActiveUp rows. From, ReplyTo, OriginalData and Attachments are checked
            // for null before use, and an empty string is shown in their place.
            var email = item as ActiveUp.Net.Mail.Message;
            if (listViewItem.SubItems.ContainsKey("SelectionImage")) listViewItem.SubItems["SelectionImage"].Tag = listViewItem.Selected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
            var iconSource = "email";
            if (ZENDALOR.MailManager.IsReaded(email)) iconSource += "_open";
            iconSource += ".png";
            if (listViewItem.SubItems.ContainsKey("Image")) listViewItem.SubItems["Image"].Tag = iconSource;
            if (listViewItem.SubItems.ContainsKey("From")) listViewItem.SubItems["From"].Text = Object.ReferenceEquals(null, email.From) ? "" : email.From.Email;            
            if (listViewItem.SubItems.ContainsKey("Subject")) listViewItem.SubItems["Subject"].Text = email.Subject;
            if (listViewItem.SubItems.ContainsKey("Date")) listViewItem.SubItems["Date"].Text = email.Date.ToString();
            // The size is shown only when the message still holds its raw OriginalData. Otherwise
            // the cell is blank.
            if (listViewItem.SubItems.ContainsKey("Size")) listViewItem.SubItems["Size"].Text = Object.ReferenceEquals(null, email.OriginalData) ? "" : email.Size.ToString();
            if (listViewItem.SubItems.ContainsKey("Priority")) listViewItem.SubItems["Priority"].Text = email.Priority.ToString();
            if (listViewItem.SubItems.ContainsKey("ReplyTo")) listViewItem.SubItems["ReplyTo"].Text = Object.ReferenceEquals(null, email.ReplyTo) ? "" : email.ReplyTo.Email;
            if (listViewItem.SubItems.ContainsKey("MessageID")) listViewItem.SubItems["MessageID"].Text = email.MessageId;
            if (listViewItem.SubItems.ContainsKey("HasAttachments")) listViewItem.SubItems["HasAttachments"].Tag = !Object.ReferenceEquals(null, email.Attachments) && email.Attachments.Count > 0 ? "attach.png" : "";
            if (!Object.ReferenceEquals(null, listViewItem.ListView)) listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
        }

        /// <summary>
        /// Обработчик события, генерируемого при изменении текущего письма.
        /// </summary>
        private void OnMailManagerEmailChanged(Object sender, ZENDALOR.EmailChangedEventArgs e)
        {
            // The manager reports that one message changed, for example that it was marked read.
            // Only that item's row is repainted, which updates its icon.
            _emailHandler.UpdateItem(e.Email);
        }

        /// <summary>
        /// Обработчик события, генерируемого при изменении статуса менеджера сообщений.
        /// </summary>
        private void OnMailManagerStatusChanged(Object sender, EventArgs e)
        {
            // The caption is restored only once the running operation has stopped, so "Отменить"
            // stays while loading or sending continues. The Sent group has no button to reset.
            switch (_mailGroup)
            {
                case MailGroup.Incoming:
                    if (!ZENDALOR.MailManager.IsLoading) _loadNewMailsTSB.Text = "Получить";
                    break;
                case MailGroup.Outgoing:
                    if (!ZENDALOR.MailManager.IsSending) _loadNewMailsTSB.Text = "Отправить";
                    break;
            }
        }

        /// <summary>
        /// Оьбработчик события, генерируемого при изменении текущего выбранного письма в менеджере сообщений.
        /// </summary>
        private void OnMailManagerCurrentSelectedEmailChanged(Object sender, EventArgs e)
        {
            // This uses the same setting as PostARMCreatedInitialize, so it writes to whichever
            // target was assigned there. If that target is null, the selection change is ignored.
            if (RunSettings.Settings.UseWinFormsWebBrowser)
            {
                if (!Object.ReferenceEquals(null, _webBrowser))
                {
                    if (Object.ReferenceEquals(null, ZENDALOR.MailManager.CurrentSelectedEmail))
                    {
                        // With no current email, the view is cleared instead of keeping the
                        // previous message.
                        _webBrowser.DocumentText = "";
                    }
                    else 
                        if (ZENDALOR.MailManager.CurrentSelectedEmail is ActiveUp.Net.Mail.Message)
                        {
                            var email = ZENDALOR.MailManager.CurrentSelectedEmail as ActiveUp.Net.Mail.Message;
                            string s = "";
                            try
                            {
                                // Plain text is HTML-encoded before being shown, so markup in the
                                // body is displayed as text instead of being rendered. The HTML
                                // body wins when it holds anything other than white space; for
                                // example "a<b\r\nc" in BodyText becomes "a&lt;b<br/>c". "\r\n" is
                                // replaced first, so a CRLF pair yields one break, not two.
                                s = HttpUtility.HtmlEncode(String.IsNullOrWhiteSpace( email.BodyHtml.Text) ? email.BodyText.Text : email.BodyHtml.Text).Replace("\r\n", "<br/>").Replace("\n", "<br/>");
                                // If reading or encoding the body throws, this assignment is
                                // skipped and the browser keeps showing the previous document.
                                _webBrowser.DocumentText = s;
                            }
                            catch { }                            
                        }
                        else
                            if (ZENDALOR.MailManager.CurrentSelectedEmail is System.Net.Mail.MailMessage)
                            {
                                var email = ZENDALOR.MailManager.CurrentSelectedEmail as System.Net.Mail.MailMessage;
                                // A MailMessage body is assigned unchanged, so the browser renders
                                // whatever markup it contains.
                                _webBrowser.DocumentText = email.Body;
                            }
                }
            }
            else
            {
                if (!Object.ReferenceEquals(null, _textBoxBrowser))
                {
                    if (Object.ReferenceEquals(null, ZENDALOR.MailManager.CurrentSelectedEmail))
                    {
                        _textBoxBrowser.Text = "";
                    }
                    else
                        if (ZENDALOR.MailManager.CurrentSelectedEmail is ActiveUp.Net.Mail.Message)
                        {
                            var email = ZENDALOR.MailManager.CurrentSelectedEmail as ActiveUp.Net.Mail.Message;
                            string s = "";
                            try
                            {
                                // The text box gets the raw HTML or plain body without encoding,
                                // since a TextBox shows markup as text anyway. The HTML body is
                                // used when it holds anything other than white space.
                                s = String.IsNullOrWhiteSpace(email.BodyHtml.Text) ? email.BodyText.Text : email.BodyHtml.Text;
                            }
                            catch
                            {
                            }
                            // s stays "" if reading the body threw, so the box is cleared rather
                            // than left showing the previous message.
                            _textBoxBrowser.Text = s;
                        }
                        else
                            if (ZENDALOR.MailManager.CurrentSelectedEmail is System.Net.Mail.MailMessage)
                            {
                                var email = ZENDALOR.MailManager.CurrentSelectedEmail as System.Net.Mail.MailMessage;
                                _textBoxBrowser.Text = email.Body;
                            }
                }
            }
        }

        /// <summary>
        /// Загрузка новых писем.
        /// </summary>
        private void LoadNewMails()
        {
            // One button serves both groups. If the operation is running, it cancels it; otherwise
            // it starts it asynchronously and the caption becomes "Отменить". The Sent group does
            // nothing.
            switch (_mailGroup)
            {
                case MailGroup.Incoming:
                    if (ZENDALOR.MailManager.IsLoading)
                    {
                        // The caption is not changed here. It returns to "Получить" through
                        // OnMailManagerStatusChanged once the manager stops loading.
                        ZENDALOR.MailManager.CancelLoad();
                    }
                    else
                    {
                        ZENDALOR.MailManager.LoadMailAsync();
                        _loadNewMailsTSB.Text = "Отменить";
                    }
                    break;
                case MailGroup.Outgoing:
                    if (ZENDALOR.MailManager.IsSending)
                    {
                        ZENDALOR.MailManager.CancelSend();
                    }
                    else
                    {
                        ZENDALOR.MailManager.SendNewMailsAsync();
                        _loadNewMailsTSB.Text = "Отменить";
                    }
                    break;
            }
        }

        /// <summary>
        /// Создать новое письмо.
        /// </summary>
        private void CreateNewEmail()
        {
            CreateEMailMessageWindow w = new CreateEMailMessageWindow();
            // The editor opens on a new, empty ActiveUp message. ShowDialogForm's arguments are
            // passed as they stand, with this window as the owner.
            w.Message = new ActiveUp.Net.Mail.Message();
            w.ShowDialogForm(null, null, true, true, true, FormBorderStyle.Sizable, this, "CreateEMailMessageWindow");
        }

        /// <summary>
        /// Отправка письма.
        /// </summary>
        private void TransmitMail()
        {
            var count = _emailListView.SelectedItems.Count;
        }

        /// <summary>
        /// Отображение письма в отдельном окне.
        /// </summary>
        private void ShowEmailDetails()
        {
	        if (_emailListView.SelectedItems.Count > 0)
	        {
		        // Only ActiveUp messages open in the detail window. Rows holding a MailMessage, or
		        // nothing, make the method return without opening it.
		        var message = _emailListView.SelectedItems[0].Tag as ActiveUp.Net.Mail.Message;
                if (Object.ReferenceEquals(null, message)) return;
		        CreateEMailMessageWindow w = new CreateEMailMessageWindow();
		        w.Message = message;
		        w.ShowDialogForm(null, null, true, true, true, FormBorderStyle.Sizable, this, "CreateEMailMessageWindow");
	        }
        }

        #region Реализация конструктора формы (Изменять осторожно) ************************************
        /// <summary>
        /// Disposes the designer's component container when one was created, then lets the base
        /// class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private ControlsAndWindows.SpecialListView _specialListView;
        private ToolStripButton _loadNewMailsTSB;
        private ToolStripButton _transmitTSB;
        private ToolStripButton _createEmailTSSB;

        /// <summary>
        /// Creates the three toolbar buttons and the list view, and docks the list view to fill the
        /// window. The buttons are not placed on any toolbar here; the constructor adds them
        /// afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this._loadNewMailsTSB = new System.Windows.Forms.ToolStripButton();
            this._transmitTSB = new System.Windows.Forms.ToolStripButton();
            this._createEmailTSSB = new System.Windows.Forms.ToolStripButton();
            this._specialListView = new ControlsAndWindows.SpecialListView();
            this.SuspendLayout();
            // _loadNewMailsTSB
            this._loadNewMailsTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._loadNewMailsTSB.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this._loadNewMailsTSB.Name = "_loadNewMailsTSB";
            this._loadNewMailsTSB.Size = new System.Drawing.Size(23, 22);
            this._loadNewMailsTSB.Text = "Получить";
            this._loadNewMailsTSB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // _transmitTSB
            this._transmitTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._transmitTSB.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this._transmitTSB.Name = "_transmitTSB";
            this._transmitTSB.Size = new System.Drawing.Size(106, 22);
            this._transmitTSB.Text = "Переслать";
            this._transmitTSB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // _createEmailTSSB
            this._createEmailTSSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._createEmailTSSB.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this._createEmailTSSB.Name = "_createEmailTSSB";
            this._createEmailTSSB.Size = new System.Drawing.Size(106, 22);
            this._createEmailTSSB.Text = "Создать";
            this._createEmailTSSB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // _specialListView
            this._specialListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._specialListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._specialListView.Location = new System.Drawing.Point(0, 0);
            this._specialListView.Margin = new System.Windows.Forms.Padding(0);
            this._specialListView.Name = "_specialListView";
            this._specialListView.Size = new System.Drawing.Size(269, 390);
            this._specialListView.TabIndex = 1;
            // MailWindow
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._specialListView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MailWindow";
            this.Size = new System.Drawing.Size(269, 390);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

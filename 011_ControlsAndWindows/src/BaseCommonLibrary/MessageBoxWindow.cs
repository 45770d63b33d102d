/*
 * Shows a modal message dialog with up to three result buttons and an optional icon, offering the
 * standard message-box layouts on a custom form. The MessageBoxButtons setter relabels the three
 * buttons and stores in each Tag the DialogResult that button returns, and OnButtonClick reads
 * that Tag back and closes. Closing any other way (title-bar close or Escape) yields a fixed
 * default per layout. OnFormClosing sets that default on non-Linux runs; on Linux the close box is
 * removed and OnPreviewKeyDown sets it directly. The static Show overloads build, position and
 * show the form and return the chosen result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;



using ControlsAndWindows.Common;


using ZENDALOR;

namespace BaseCommonLibrary
{
	[Serializable]
  	[TypeConverter(typeof(BaseCommonLibrary.ExpandConverter))]
public partial class MessageBoxWindow : Form,IVisualStyle
	{
		private MessageBoxButtons _messageBoxButtons;
		private MessageBoxIcon _messageBoxIcon;
        
		#region Конструктор и инициализаторы

		public MessageBoxWindow()
		{
			InitializeComponent();
			if (DesignMode)
				return;

			// This must run before any caller sets a layout. The field starts at OK, so without
			// this line a later assignment of OK would hit the setter's early return and leave the
			// designer's Yes/No/Cancel buttons, which have no Tag, on screen.
			MessageBoxButtons = MessageBoxButtons.YesNoCancel;
			MessageBoxIcon = MessageBoxIcon.None;

			// On Linux the title-bar buttons are hidden and FormClosing is not hooked, so the
			// Escape handler must set the result itself; on other platforms OnFormClosing supplies
			// it.
			if (RunSettings.Linux)
				ControlBox = false;
			else 
				FormClosing += OnFormClosing;

			// The form and each result button share this handler so Escape is seen whichever of
			// them has focus; the copy button is not hooked.
			PreviewKeyDown += OnPreviewKeyDown;
			_button1.PreviewKeyDown += OnPreviewKeyDown;
			_button2.PreviewKeyDown += OnPreviewKeyDown;
			_button3.PreviewKeyDown += OnPreviewKeyDown;

			_button1.Click += OnButtonClick;
			_button2.Click += OnButtonClick;
			_button3.Click += OnButtonClick;
			_copyButton.Click += OnCopyButtonClick;

			// The copy button is created but hidden, so OnCopyButtonClick runs only if something
			// makes it visible.
			_copyButton.Visible = false;

			Load += (s, e) => VisualStyle.Apply(this);
		}
		#endregion

		#region Свойства

		#region Caption

		public string Caption
		{
			get { return Text; }
			set { Text = value; }
		}

		#endregion

		#region Message

		public string Message
		{
			get { return _label.Text; }
			set { _label.Text = value; }
		}
		#endregion

		#region MessageBoxButtons

		public MessageBoxButtons MessageBoxButtons
		{
			get { return _messageBoxButtons; }
			set
			{
				// Assigning the current layout again changes nothing; the constructor's first
				// assignment of YesNoCancel is what keeps a caller's OK from being skipped here.
				if (_messageBoxButtons == value)
					return;

				_messageBoxButtons = value;

				// Buttons are used by position: button1 holds the affirmative choice, button3 the
				// cancelling one and button2 the middle one. Unused positions are hidden rather
				// than relabeled; for OKCancel, for example, button2 is hidden and the visible
				// pair returns OK and Cancel. Any value not listed leaves text, tags and
				// visibility as they were.
				switch (_messageBoxButtons)
				{
					//три кнопки
					case MessageBoxButtons.AbortRetryIgnore:
						_button1.Text = "Abort";
						_button1.Tag = DialogResult.Abort;
						_button1.Visible = true;

						_button2.Text = "Retry";
						_button2.Tag = DialogResult.Retry;
						_button2.Visible = true;

						_button3.Text = "Ignore";
						_button3.Tag = DialogResult.Ignore;
						_button3.Visible = true;
						break;

					//одна кнопка
					case MessageBoxButtons.OK:
						_button1.Text = "OK";
						_button1.Tag = DialogResult.OK;
						_button1.Visible = true;

						_button2.Visible = false;
						_button3.Visible = false;
						break;

					//две кнопки
					case MessageBoxButtons.OKCancel:
						_button1.Text = "OK";
						_button1.Tag = DialogResult.OK;
						_button1.Visible = true;

						_button2.Visible = false;

						_button3.Text = "Cancel";
						_button3.Tag = DialogResult.Cancel;
						_button3.Visible = true;
						break;

					//две кнопки
					case MessageBoxButtons.RetryCancel:
						_button1.Visible = false;

						_button2.Text = "Retry";
						_button2.Tag = DialogResult.Retry;
						_button2.Visible = true;

						_button3.Text = "Cancel";
						_button3.Tag = DialogResult.Cancel;
						_button3.Visible = true;
						break;

					//две кнопки
					case MessageBoxButtons.YesNo:
						_button1.Text = "Yes";
						_button1.Tag = DialogResult.Yes;
						_button1.Visible = true;

						_button2.Text = "No";
						_button2.Tag = DialogResult.No;
						_button2.Visible = true;

						_button3.Visible = false;
						break;

					//три кнопки
					case MessageBoxButtons.YesNoCancel:
						_button1.Text = "Yes";
						_button1.Tag = DialogResult.Yes;
						_button1.Visible = true;

						_button2.Text = "No";
						_button2.Tag = DialogResult.No;
						_button2.Visible = true;

						_button3.Text = "Cancel";
						_button3.Tag = DialogResult.Cancel;
						_button3.Visible = true;
						break;
				}
			}
		}

		#endregion

		#region MessageBoxIcon

		public MessageBoxIcon MessageBoxIcon
		{
			get { return _messageBoxIcon; }
			set
			{
				_messageBoxIcon = value;
				// Visibility depends only on the icon value, so None hides the box even though the
				// previous image stays assigned.
				_pictureBox.Visible = _messageBoxIcon != MessageBoxIcon.None;

				// The enum aliases share values, so Information, Error/Stop and Warning land on
				// the Asterisk, Hand and Exclamation cases; any other non-None value shows the box
				// with whatever image it already had.
				switch (_messageBoxIcon)
				{
					//Information
					case MessageBoxIcon.Asterisk:
						_pictureBox.Image = Resources.AllImages[@"MBInformation.png"];
						break;

					//Error, Stop
					case MessageBoxIcon.Hand:
						_pictureBox.Image = Resources.AllImages[@"MBError.png"];
						break;

					case MessageBoxIcon.Question:
						_pictureBox.Image = Resources.AllImages[@"MBQuestion.png"];
						break;

					case MessageBoxIcon.Exclamation:
						_pictureBox.Image = Resources.AllImages[@"MBWarning.png"];
						break;
				}
			}
		}

		#endregion
		#endregion

		#region Статические методы

		#region Show

        public static DialogResult Show(string message, string caption = "Сообщение", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            // The property setters apply the layout and icon at once, so the form is fully set up
            // before it is positioned; ShowDialog blocks until a button, Escape or the close box
            // ends it.
            var f = new MessageBoxWindow
            {
                Caption = caption,
                Message = message,
                MessageBoxButtons = buttons,
                MessageBoxIcon = icon
            };
            GuiUtils.MoveFormToCursor(f, true);
            return f.ShowDialog();
        }

		public static DialogResult Show(Exception error)
		{
			// Only the exception's Message is shown, not its type or stack trace, with the error
			// icon and a single OK button.
			return Show(error.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		#endregion

		#endregion

		#region Методы

		#region OnCopyButtonClick

		private void OnCopyButtonClick(object sender, EventArgs e)
		{
			try
			{
				// An empty message clears the clipboard instead of copying an empty string;
				// clipboard failures are logged and swallowed so the dialog stays open.
				if (String.IsNullOrEmpty(_label.Text))
					Clipboard.Clear();

				else
					Clipboard.SetText(_label.Text);
			}
			catch (Exception error)
			{
				Utils.Log.Add(error);
			}
		}
		#endregion

		#region OnButtonClick

		private void OnButtonClick(object sender, EventArgs e)
		{
			// Unhooking first keeps OnFormClosing, which runs during Close, from replacing the Tag
			// result with the layout's default; removing a handler that was never added does
			// nothing.
			FormClosing -= OnFormClosing;
			// The MessageBoxButtons setter set a Tag on each visible button.
			DialogResult = (DialogResult)((Button)sender).Tag;
			Close();
		}
		#endregion

		#region OnPreviewKeyDown

		private void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			//При закрытии формы через Escape на UniMap returnValue отсутсвует, на Лицевом все хорошо.
			if (e.KeyCode == Keys.Escape)
			{
				// With no braces the if covers only the switch, so Close runs on every platform;
				// on non-Linux runs the result then comes from OnFormClosing during that Close.
				if(RunSettings.Linux)
				switch (_messageBoxButtons)
				{
					case MessageBoxButtons.AbortRetryIgnore:
						DialogResult = DialogResult.Ignore;
						break;

					case MessageBoxButtons.OK:
						DialogResult = DialogResult.OK;
						break;

					case MessageBoxButtons.OKCancel:
						DialogResult = DialogResult.Cancel;
						break;

					case MessageBoxButtons.RetryCancel:
						DialogResult = DialogResult.Cancel;
						break;

					case MessageBoxButtons.YesNo:
						DialogResult = DialogResult.No;
						break;

					case MessageBoxButtons.YesNoCancel:
						DialogResult = DialogResult.Cancel;
						break;
				}
				Close();
			}
		}
		#endregion

		#region OnFormClosing

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// Each layout maps to its declining answer: Ignore, OK, Cancel, Cancel, No and Cancel,
			// in the order listed. For example, a YesNo box closed from the title bar returns No.
			// The close is never cancelled.
			switch (_messageBoxButtons)
			{
				case MessageBoxButtons.AbortRetryIgnore:
					DialogResult = DialogResult.Ignore;
					break;

				case MessageBoxButtons.OK:
					DialogResult = DialogResult.OK;
					break;

				case MessageBoxButtons.OKCancel:
					DialogResult = DialogResult.Cancel;
					break;

				case MessageBoxButtons.RetryCancel:
					DialogResult = DialogResult.Cancel;
					break;

				case MessageBoxButtons.YesNo:
					DialogResult = DialogResult.No;
					break;

				case MessageBoxButtons.YesNoCancel:
					DialogResult = DialogResult.Cancel;
					break;
			}
		}
		#endregion

		#region Реализация IVisualStyle

		/// <summary>
		/// The form reports that it does not define its own visual style, and ApplyVisualStyle does
		/// nothing.
		/// </summary>
		public virtual bool ItselfDefinesTheVisualStyle
		{
			get { return false; }
		}

		public virtual void ApplyVisualStyle()
		{
		}
		#endregion
		#endregion
	}
}

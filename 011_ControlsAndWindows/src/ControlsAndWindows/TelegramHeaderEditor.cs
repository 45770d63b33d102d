/*
 * Shows a telegram's header as read-only, single-line rich-text rows laid out in a grid: a top
 * row, one or two rows each holding a priority-rank button, the rank, a recipients button and the
 * recipients, a sender row and a 3-pixel split strip. Setting Telegram derives Outgoing from the
 * telegram's Incoming flag and calls UpdateData, which rebuilds the priority menu and renders each
 * row from a header field through Telegram.GetRtfTextForField. Outgoing hides the top and sender
 * rows, and TwoRowMode shows the second rank and recipients row only when the header has more than
 * one mailing list. When the control is outgoing and not ReadOnly, a chosen rank or recipient list
 * becomes new telegram text through SetNewText, and UpdateData redraws the rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;
using ZENDALOR;
using RichTextBox = System.Windows.Forms.RichTextBox;

namespace ControlsAndWindows
{
	public class TelegramHeaderEditor : ToolWindow
	{
		            public TelegramHeaderEditor()
        {
            InitializeComponent();
 
            // In design mode the menu, the recipients form and the event handlers are never
            // created, so nothing below runs.
            if (DesignMode)
                return;


            _priorityRankCM = new ContextMenu();

			_priorityRankButton.Image = _priorityRankButton2.Image = _editRecepientsButton.Image = _editRecepientsButton2.Image = Resources.AllImages["down_button.png"];

			_zczcRowRichTextBox.Multiline = _senderRichTextBox.Multiline = _recepientsRichTextBox.Multiline = _recepientsRichTextBox2.Multiline = _priorityRankRichTextBox.Multiline = _priorityRankRichTextBox2.Multiline = false;

			_zczcRowRichTextBox.ReadOnly = _senderRichTextBox.ReadOnly = _recepientsRichTextBox.ReadOnly = _recepientsRichTextBox2.ReadOnly = _priorityRankRichTextBox.ReadOnly = _priorityRankRichTextBox2.ReadOnly = true;



			_zczcRowRichTextBox.BackColor = _senderRichTextBox.BackColor = _recepientsRichTextBox.BackColor = _recepientsRichTextBox2.BackColor = _priorityRankRichTextBox.BackColor = _priorityRankRichTextBox2.BackColor = SystemColors.Window;


			_zczcRowRichTextBox.BringToFront();
            _priorityRankButton.BringToFront();
            _priorityRankRichTextBox.BringToFront();
            _editRecepientsButton.BringToFront();
            _recepientsRichTextBox.BringToFront();

			_priorityRankButton2.BringToFront();
			_priorityRankRichTextBox2.BringToFront();
			_editRecepientsButton2.BringToFront();
			_recepientsRichTextBox2.BringToFront();
			_senderRichTextBox.BringToFront();


			// Must follow the creation of _priorityRankCM, because the Outgoing setter always
			// calls UpdatePriorityRankCMS. Outgoing and TwoRowMode both start as true, so setting
			// them to false runs their setters. With no telegram the menu is just cleared, and the
			// second row is hidden.
			Outgoing = false;
			TwoRowMode = false;
			// The form is created once and reused, so FormClosing can be hooked in
			// InitializeEvents, which has to run after this line.
			_selectTelegramRecepientsForm = new SelectTelegramRecepientsForm() { TopMost = true };


			InitializeEvents();
		}






		private void InitializeEvents()
		{
			Load += (s, e) => VisualStyle.Apply(this);
			_selectTelegramRecepientsForm.FormClosing += OnSelectTelegramRecepientsFormFormClosing;
			// All four buttons do nothing unless the control is outgoing and not ReadOnly. The
			// menu opens just below the button that was clicked.
			_priorityRankButton.Click += (s, e) =>
			{
				if (_readOnly || !_outgoing)
					return;

				_priorityRankCM.Show(_priorityRankButton, new Point(0, _priorityRankButton.Height));
			};
			_priorityRankButton2.Click += (s, e) =>
			{
				if (_readOnly || !_outgoing)
					return;

				_priorityRankCM.Show(_priorityRankButton2, new Point(0, _priorityRankButton2.Height));
			};
			_editRecepientsButton.Click += (s, e) =>
			{
				if (_readOnly || !_outgoing)
					return;

				ShowEditMailingListDialog();
			};
			_editRecepientsButton2.Click += (s, e) =>
			{
				if (_readOnly || !_outgoing)
					return;

				ShowEditMailingListDialog();
			};
		}







		private ZENDALOR.Telegram _telegram;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ZENDALOR.Telegram Telegram
		{
			get
			{
				return _telegram;
			}
			set
			{
				// Only a new reference triggers a refresh. A null telegram leaves Outgoing
				// unchanged, and UpdateData then clears every row.
				if (_telegram != value)
				{
					_telegram = value;
					if (!ReferenceEquals(null, _telegram))
						Outgoing = !_telegram.Incoming;

					UpdateData();
				}
			}
		}









		private bool _readOnly;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool ReadOnly
		{
			get
			{
				return _readOnly;
			}
			set
			{
				// Only the buttons and ShowEditMailingListDialog check this flag, since the text
				// boxes are read-only in all cases.
				_readOnly = value;
			}
		}





		private bool _hideZCZCAndSenderRows;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected bool HideZCZCAndSenderRows
		{
			get
			{
				return _hideZCZCAndSenderRows;
			}
			set
			{
				if (_hideZCZCAndSenderRows != value)
				{
					_hideZCZCAndSenderRows = value;
					_zczcRowRichTextBox.Visible = _senderRichTextBox.Visible = !_hideZCZCAndSenderRows;
					// The height is recalculated here only on Linux; elsewhere the AutoSize layout
					// handles it.
					if (BaseCommonLibrary.RunSettings.Linux)
						UpdateHeight();
				}
			}
		}

		private bool _twoRowMode = true;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected bool TwoRowMode
		{
			get
			{
				return _twoRowMode;
			}
			set
			{
				if (_twoRowMode != value)
				{
					_twoRowMode = value;
					_priorityRankButton2.Visible = _priorityRankRichTextBox2.Visible = _editRecepientsButton2.Visible = _recepientsRichTextBox2.Visible = _twoRowMode;
					if (BaseCommonLibrary.RunSettings.Linux)
						UpdateHeight();
				}
			}
		}

        public void UpdateHeight()
        {
			// Adds up the heights of the visible full-width boxes, plus 3 for the split strip when
			// any are visible. With the designer height of 23 and the top, first recipients and
			// sender rows visible, h = 23 + 23 + 23 + 3 = 72. The priority boxes are not counted
			// because they sit in the same rows as the recipient boxes.
			int h = 0;
            if (_zczcRowRichTextBox.Visible)
                h += _zczcRowRichTextBox.Height;
            if (_recepientsRichTextBox.Visible)
                h += _recepientsRichTextBox.Height;
			if (_recepientsRichTextBox2.Visible)
				h += _recepientsRichTextBox2.Height;
            if (_senderRichTextBox.Visible)
                h += _senderRichTextBox.Height;
            if (h > 0)
                h += 3;
            Size = new Size(Size.Width, h);
        }





		private bool _outgoing = true;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected bool Outgoing
		{
			get
			{
				return _outgoing;
			}
			set
			{
				// Outgoing telegrams hide the top and sender rows. The menu is rebuilt on every
				// set, even when the value does not change.
				if (_outgoing != value)
				{
					_outgoing = value;

					HideZCZCAndSenderRows = _outgoing;
				}

				UpdatePriorityRankCMS();
			}
		}









		public void UpdateData()
		{
			// The menu is rebuilt first so that the loop below can add any rank a mailing list
			// uses that is not already in it.
			UpdatePriorityRankCMS();
			if (ReferenceEquals(null, _telegram) || ReferenceEquals(null, _telegram.TelegramHeaderField))
			{
				_zczcRowRichTextBox.Rtf = "";
				_priorityRankRichTextBox.Text = _recepientsRichTextBox.Text = _priorityRankRichTextBox2.Text = _recepientsRichTextBox2.Text = "";
				_senderRichTextBox.Text = "";
				return;
			}






			TelegramHeaderField tmpTelegramHeaderField = _telegram.TelegramHeaderField[FieldType.SendingDateDay, false] as TelegramHeaderField;
			// The top row is filled only for an incoming telegram that has a SendingDateDay field.
			if (ReferenceEquals(null, tmpTelegramHeaderField) || _outgoing)
				_zczcRowRichTextBox.Text = "";
			else
				_zczcRowRichTextBox.Rtf = Telegram.GetRtfTextForField(tmpTelegramHeaderField, _telegram.Text);




			_priorityRankRichTextBox.Text = _priorityRankRichTextBox2.Text = "";

			List<Field> mailingLists = _telegram.TelegramHeaderField.GetFields(FieldType.MailingList);
			// Only the first two mailing lists are shown. With three lists, rows one and two show
			// lists 0 and 1, and the third list is skipped.
			TwoRowMode = mailingLists.Count > 1;
			int i;
			for (i = 0; i < mailingLists.Count; i++)
			{
				if (i > 1)
					break;

				MailingListField mailingList = (MailingListField)mailingLists[i];
				bool existing = false;
				int j;
				// The menu items are matched by their Tag. For example, an outgoing telegram whose
				// list uses GG gets a GG item added, because UpdatePriorityRankCMS leaves GG out.
				for (j = 0; j < _priorityRankCM.MenuItems.Count; j++)
				{
					if ((PriorityRank)_priorityRankCM.MenuItems[j].Tag == mailingList.PriorityRank)
					{
						existing = true;
						break;
					}
				}
				if (!existing)
				{
					bool rus = _telegram.Charset != TelegramCharset.Lat;
					_priorityRankCM.MenuItems.Add(GetPriorityRankMenuItem(rus, mailingList.PriorityRank));
				}
				if (i == 0)
					_priorityRankRichTextBox.Rtf = Telegram.GetRtfTextForField(mailingList[FieldType.PriorityRank, false], _telegram.Text);
				else
					_priorityRankRichTextBox2.Rtf = Telegram.GetRtfTextForField(mailingList[FieldType.PriorityRank, false], _telegram.Text);



				List<Field> recepientFields = ReferenceEquals(null, mailingList) ? null : mailingList.GetFields(FieldType.Recipient);
				if (ReferenceEquals(null, recepientFields) || recepientFields.Count == 0)
				{
					if (i == 0)
						_recepientsRichTextBox.Text = "";
					else
						_recepientsRichTextBox2.Text = "";
				}
				else
				{
					Field recepientField = recepientFields[0];
					// Several recipients are combined under one new Field that uses them as
					// subfields. SetBySubfields then sets that field from the telegram text, so a
					// single RTF call renders all the recipients.
					if (recepientFields.Count > 1)
					{
						recepientField = new Field();
						recepientField.Subfields.AddRange(recepientFields);
						recepientField.SetBySubfields(false, false, _telegram.Text);
					}
					if (i == 0)
						_recepientsRichTextBox.Rtf = Telegram.GetRtfTextForField(recepientField, _telegram.Text);
					else
						_recepientsRichTextBox2.Rtf = Telegram.GetRtfTextForField(recepientField, _telegram.Text);
				}
			}





			// The sender row is filled only for incoming telegrams that have a SenderInfo field.
			TelegramHeaderSenderInfoField tmpTelegramHeaderSenderInfoField = _telegram.TelegramHeaderField[FieldType.SenderInfo, false] as TelegramHeaderSenderInfoField;
			if (ReferenceEquals(null, tmpTelegramHeaderSenderInfoField) || _outgoing)
			{
				_senderRichTextBox.Text = "";
				return;
			}
			_senderRichTextBox.Rtf = Telegram.GetRtfTextForField(tmpTelegramHeaderSenderInfoField, _telegram.Text);
		}





		private void SetPriorityRank(ZENDALOR.PriorityRank priorityRank)
		{
			if (ReferenceEquals(null, _telegram))
				return;
			// The telegram text itself is rewritten, and UpdateData then redraws every row from
			// the new fields.
			string newText = _telegram.GetTextForNewPriorityRank(priorityRank);
			_telegram.SetNewText(newText, true);
			UpdateData();

		}








		private readonly ContextMenu _priorityRankCM;
        public void ShowEditMailingListDialog()
        {
            // The form is preloaded with the current recipient values and shown modelessly. The
            // result is handled later in OnSelectTelegramRecepientsFormFormClosing.
            if (_readOnly || !_outgoing || ReferenceEquals(null, _telegram))
                return;
            {
                List<string> addresses = new List<string>();
                addresses.AddRange(_telegram.Recepients.ConvertAll(f => f.Value));
                _selectTelegramRecepientsForm.SelectRecepients(addresses);
                _selectTelegramRecepientsForm.Show();
            }
        }










		private readonly SelectTelegramRecepientsForm _selectTelegramRecepientsForm;
		private void OnSelectTelegramRecepientsFormFormClosing(object sender, FormClosingEventArgs e)
		{
			// Closes that the user did not start are allowed through, so the form really closes in
			// those cases.
			if (e.CloseReason != CloseReason.UserClosing)
				return;
			if (_selectTelegramRecepientsForm.DialogResult == DialogResult.OK)
			{
				if (ReferenceEquals(null, _telegram))
				{
					Log.Add("TelegramHeaderEditor.ShowEditMailingListDialog() - _telegram == null");
				}
				else
				{
					try
					{
						List<string> selectedPriorityRanks = _selectTelegramRecepientsForm.SelectedAddresses;

						// An empty selection leaves the telegram unchanged. Any exception thrown
						// while rewriting the text is caught and ignored.
						if (selectedPriorityRanks.Count > 0)
						{
							string newText = _telegram.GetTextForNewRecepients(selectedPriorityRanks);
							_telegram.SetNewText(newText, true);
							UpdateData();
						}
					}
					catch (Exception)
					{

					}
				}
			}
			// The close is cancelled and the form is hidden, so the same instance can be shown
			// again.
			e.Cancel = true;
			_selectTelegramRecepientsForm.Hide();
		}






		private void UpdatePriorityRankCMS()
		{
			int i;
			// Handlers are detached before the items are cleared, so discarded items stop calling
			// SetPriorityRank.
			for (i = 0; i < _priorityRankCM.MenuItems.Count; i++)
				_priorityRankCM.MenuItems[i].Click -= OnPriorityRankMenuItemClick;
			_priorityRankCM.MenuItems.Clear();


			if (ReferenceEquals(null, _telegram))
				return;

			// Labels use enum descriptions unless the charset is Lat, in which case they use the
			// enum names.
			bool rus = _telegram.Charset != TelegramCharset.Lat;

			// Outgoing telegrams get every PriorityRank value except GG. Incoming telegrams get
			// only their own rank, since the buttons do nothing for them.
			if (Outgoing)
				foreach (PriorityRank value in EnumHandler.GetEnumValues(typeof(PriorityRank)))
				{
					if (value == PriorityRank.GG)
						continue;
					_priorityRankCM.MenuItems.Add(GetPriorityRankMenuItem(rus, value));
				}
			else
				_priorityRankCM.MenuItems.Add(GetPriorityRankMenuItem(rus, _telegram.PriorityRank));
		}






		MenuItem GetPriorityRankMenuItem(bool rus, PriorityRank priorityRank)
		{
			// The Tag carries the rank, and OnPriorityRankMenuItemClick reads it back.
			MenuItem menuItem = new ImageMenuItem { Text = rus ? EnumHandler.GetEnumDescription(priorityRank) : priorityRank.ToString(), Tag = priorityRank };
			menuItem.Click += OnPriorityRankMenuItemClick;
			return menuItem;
		}
		void OnPriorityRankMenuItemClick(object sender, EventArgs e)
		{
			SetPriorityRank((PriorityRank)(sender as MenuItem).Tag);
		}




		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The grid has 4 columns and 5 rows. Rows 0 and 3 span all columns for the top and sender
		/// boxes. Rows 1 and 2 hold button, rank, button and recipients, with the last column
		/// taking the remaining width. Row 4 is the fixed 3-pixel split strip.
		/// </summary>
		private void InitializeComponent()
		{
			this._senderRichTextBox = new ControlsAndWindows.SRichTextBox();
			this._priorityRankButton2 = new System.Windows.Forms.Button();
			this._editRecepientsButton2 = new System.Windows.Forms.Button();
			this._priorityRankRichTextBox2 = new ControlsAndWindows.SRichTextBox();
			this._recepientsRichTextBox2 = new ControlsAndWindows.SRichTextBox();
			this._priorityRankButton = new System.Windows.Forms.Button();
			this._priorityRankRichTextBox = new ControlsAndWindows.SRichTextBox();
			this._editRecepientsButton = new System.Windows.Forms.Button();
			this._recepientsRichTextBox = new ControlsAndWindows.SRichTextBox();
			this._zczcRowRichTextBox = new ControlsAndWindows.SRichTextBox();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._splitPanel = new System.Windows.Forms.Panel();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _senderRichTextBox
			// 
			this._senderRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._tableLayoutPanel.SetColumnSpan(this._senderRichTextBox, 4);
			this._senderRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._senderRichTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._senderRichTextBox.Location = new System.Drawing.Point(0, 69);
			this._senderRichTextBox.Margin = new System.Windows.Forms.Padding(0);
			this._senderRichTextBox.Name = "_senderRichTextBox";
			this._senderRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this._senderRichTextBox.Size = new System.Drawing.Size(420, 23);
			this._senderRichTextBox.TabIndex = 5;
			this._senderRichTextBox.Text = "";
			// 
			// _priorityRankButton2
			// 
			this._priorityRankButton2.BackColor = System.Drawing.SystemColors.MenuBar;
			this._priorityRankButton2.Dock = System.Windows.Forms.DockStyle.Fill;
			this._priorityRankButton2.FlatAppearance.BorderColor = System.Drawing.SystemColors.MenuBar;
			this._priorityRankButton2.FlatAppearance.BorderSize = 0;
			this._priorityRankButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._priorityRankButton2.Location = new System.Drawing.Point(0, 47);
			this._priorityRankButton2.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this._priorityRankButton2.Name = "_priorityRankButton2";
			this._priorityRankButton2.Size = new System.Drawing.Size(17, 22);
			this._priorityRankButton2.TabIndex = 10;
			this._priorityRankButton2.UseVisualStyleBackColor = true;
			// 
			// _editRecepientsButton2
			// 
			this._editRecepientsButton2.BackColor = System.Drawing.SystemColors.MenuBar;
			this._editRecepientsButton2.Dock = System.Windows.Forms.DockStyle.Fill;
			this._editRecepientsButton2.FlatAppearance.BorderColor = System.Drawing.SystemColors.MenuBar;
			this._editRecepientsButton2.FlatAppearance.BorderSize = 0;
			this._editRecepientsButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._editRecepientsButton2.Location = new System.Drawing.Point(49, 47);
			this._editRecepientsButton2.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this._editRecepientsButton2.Name = "_editRecepientsButton2";
			this._editRecepientsButton2.Size = new System.Drawing.Size(17, 22);
			this._editRecepientsButton2.TabIndex = 10;
			this._editRecepientsButton2.UseVisualStyleBackColor = true;
			// 
			// _priorityRankRichTextBox2
			// 
			this._priorityRankRichTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._priorityRankRichTextBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this._priorityRankRichTextBox2.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._priorityRankRichTextBox2.Location = new System.Drawing.Point(17, 46);
			this._priorityRankRichTextBox2.Margin = new System.Windows.Forms.Padding(0);
			this._priorityRankRichTextBox2.Name = "_priorityRankRichTextBox2";
			this._priorityRankRichTextBox2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this._priorityRankRichTextBox2.Size = new System.Drawing.Size(32, 23);
			this._priorityRankRichTextBox2.TabIndex = 8;
			this._priorityRankRichTextBox2.Text = "";
			// 
			// _recepientsRichTextBox2
			// 
			this._recepientsRichTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._recepientsRichTextBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this._recepientsRichTextBox2.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._recepientsRichTextBox2.Location = new System.Drawing.Point(66, 46);
			this._recepientsRichTextBox2.Margin = new System.Windows.Forms.Padding(0);
			this._recepientsRichTextBox2.Name = "_recepientsRichTextBox2";
			this._recepientsRichTextBox2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this._recepientsRichTextBox2.Size = new System.Drawing.Size(354, 23);
			this._recepientsRichTextBox2.TabIndex = 8;
			this._recepientsRichTextBox2.Text = "";
			// 
			// _priorityRankButton
			// 
			this._priorityRankButton.BackColor = System.Drawing.SystemColors.MenuBar;
			this._priorityRankButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this._priorityRankButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.MenuBar;
			this._priorityRankButton.FlatAppearance.BorderSize = 0;
			this._priorityRankButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._priorityRankButton.Location = new System.Drawing.Point(0, 24);
			this._priorityRankButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this._priorityRankButton.Name = "_priorityRankButton";
			this._priorityRankButton.Size = new System.Drawing.Size(17, 22);
			this._priorityRankButton.TabIndex = 7;
			this._priorityRankButton.UseVisualStyleBackColor = true;
			// 
			// _priorityRankRichTextBox
			// 
			this._priorityRankRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._priorityRankRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._priorityRankRichTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._priorityRankRichTextBox.Location = new System.Drawing.Point(17, 23);
			this._priorityRankRichTextBox.Margin = new System.Windows.Forms.Padding(0);
			this._priorityRankRichTextBox.Name = "_priorityRankRichTextBox";
			this._priorityRankRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this._priorityRankRichTextBox.Size = new System.Drawing.Size(32, 23);
			this._priorityRankRichTextBox.TabIndex = 8;
			this._priorityRankRichTextBox.Text = "";
			// 
			// _editRecepientsButton
			// 
			this._editRecepientsButton.BackColor = System.Drawing.SystemColors.MenuBar;
			this._editRecepientsButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this._editRecepientsButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.MenuBar;
			this._editRecepientsButton.FlatAppearance.BorderSize = 0;
			this._editRecepientsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._editRecepientsButton.Location = new System.Drawing.Point(49, 24);
			this._editRecepientsButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this._editRecepientsButton.Name = "_editRecepientsButton";
			this._editRecepientsButton.Size = new System.Drawing.Size(17, 22);
			this._editRecepientsButton.TabIndex = 7;
			this._editRecepientsButton.UseVisualStyleBackColor = true;
			// 
			// _recepientsRichTextBox
			// 
			this._recepientsRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._recepientsRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._recepientsRichTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._recepientsRichTextBox.Location = new System.Drawing.Point(66, 23);
			this._recepientsRichTextBox.Margin = new System.Windows.Forms.Padding(0);
			this._recepientsRichTextBox.Name = "_recepientsRichTextBox";
			this._recepientsRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this._recepientsRichTextBox.Size = new System.Drawing.Size(354, 23);
			this._recepientsRichTextBox.TabIndex = 3;
			this._recepientsRichTextBox.Text = "";
			// 
			// _zczcRowRichTextBox
			// 
			this._zczcRowRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._tableLayoutPanel.SetColumnSpan(this._zczcRowRichTextBox, 4);
			this._zczcRowRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._zczcRowRichTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._zczcRowRichTextBox.Location = new System.Drawing.Point(0, 0);
			this._zczcRowRichTextBox.Margin = new System.Windows.Forms.Padding(0);
			this._zczcRowRichTextBox.Name = "_zczcRowRichTextBox";
			this._zczcRowRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this._zczcRowRichTextBox.Size = new System.Drawing.Size(420, 23);
			this._zczcRowRichTextBox.TabIndex = 4;
			this._zczcRowRichTextBox.Text = "";
			// 
			// _tableLayoutPanel
			// 
			this._tableLayoutPanel.AutoSize = true;
			this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanel.ColumnCount = 4;
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.Controls.Add(this._recepientsRichTextBox2, 3, 2);
			this._tableLayoutPanel.Controls.Add(this._editRecepientsButton2, 2, 2);
			this._tableLayoutPanel.Controls.Add(this._recepientsRichTextBox, 3, 1);
			this._tableLayoutPanel.Controls.Add(this._priorityRankButton2, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._priorityRankRichTextBox2, 1, 2);
			this._tableLayoutPanel.Controls.Add(this._editRecepientsButton, 2, 1);
			this._tableLayoutPanel.Controls.Add(this._senderRichTextBox, 0, 3);
			this._tableLayoutPanel.Controls.Add(this._zczcRowRichTextBox, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._priorityRankRichTextBox, 1, 1);
			this._tableLayoutPanel.Controls.Add(this._priorityRankButton, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._splitPanel, 0, 4);
			this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			this._tableLayoutPanel.RowCount = 5;
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
			this._tableLayoutPanel.Size = new System.Drawing.Size(420, 95);
			this._tableLayoutPanel.TabIndex = 1;
			// 
			// _splitPanel
			// 
			this._splitPanel.BackColor = System.Drawing.SystemColors.ScrollBar;
			this._tableLayoutPanel.SetColumnSpan(this._splitPanel, 4);
			this._splitPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._splitPanel.Location = new System.Drawing.Point(0, 92);
			this._splitPanel.Margin = new System.Windows.Forms.Padding(0);
			this._splitPanel.Name = "_splitPanel";
			this._splitPanel.Size = new System.Drawing.Size(420, 3);
			this._splitPanel.TabIndex = 11;
			// 
			// TelegramHeaderEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this._tableLayoutPanel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "TelegramHeaderEditor";
			this.Size = new System.Drawing.Size(420, 95);
			this._tableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}






		private System.ComponentModel.IContainer components = null;
		SRichTextBox _senderRichTextBox;
		SRichTextBox _zczcRowRichTextBox;
		Button _editRecepientsButton;
		SRichTextBox _recepientsRichTextBox;
		Button _editRecepientsButton2;
		SRichTextBox _recepientsRichTextBox2;
		Button _priorityRankButton2;
		Button _priorityRankButton;
		SRichTextBox _priorityRankRichTextBox;
		SRichTextBox _priorityRankRichTextBox2;
		private TableLayoutPanel _tableLayoutPanel;
		private Panel _splitPanel;
	}
}

/*
 * Shows one flight in a tool window with three tabs: its timetable, its history, and its linked
 * sources (telegrams, notes and attached files). Assigning Flight passes the flight to the child
 * windows and subscribes to its Sources.AfterChanged event, so every change to the sources
 * rebuilds the list through CompleteFlightSources. Choosing an item in the list shows a telegram
 * in a read-only TelegramEditor or a note in an editable rich text box. Leaving the text box asks
 * whether to keep an edited note. On close, an open rerouting is ended, an unsaved flight needs
 * confirmation, and Flight is set to null so the event subscription is dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using BaseCommonLibrary;

using ZENDALOR;

namespace ControlsAndWindows
{	
	public class FlightPropertiesWindow : ToolWindow
	{
		/// <summary>
		/// Current flight, or null when none is shown; assign it only through Flight so that the
		/// AfterChanged subscription stays paired with it.
		/// </summary>
		Flight _flight;
		/// <summary>
		/// Only one of this field and _rplFlightHistoryWindow is created, depending on
		/// RunSettings.Settings.IsRPL; the other stays null, so every use checks for null.
		/// </summary>
		readonly FlightHistoryWindow _flightHistoryWindow;
		readonly RPLFlightHistoryWindow _rplFlightHistoryWindow;
		readonly FlightTimetableWindowParent _flightTimetableWindow;
		readonly SaveFileDialog _saveFileDialog;
		/// <summary>
		/// Shares Panel2 of the split container with _richTextBox; whichever one was last brought
		/// to front is the one visible.
		/// </summary>
		TelegramEditor _telegramEditor;

		IContainer components;
		TableLayoutPanel _tableLayoutPanel;
		ToolStrip _toolStrip;
		ToolStripButton _addNoteBtn;
		ToolStripButton _saveAllTelegramsForFlightBtn;
		TabControl _tabControl;
		TabPage _flightTimetableWindowTP;
		TabPage _flightHistoryWindowTP;
		TabPage _flightSourcesTP;
		SplitContainer _flightSourcesSC;
		ListBox _flightSourcesListBox;
		SRichTextBox _richTextBox;

		public FlightPropertiesWindow()
			: base()
		{
			// Must run first, because every control field used below is created here.
			InitializeComponent();

			// In the designer, runtime children, images and saved settings are not set up.
			if (DesignMode)
			{
				return;
			}

			_telegramEditor = new TelegramEditor();
			_flightSourcesSC.Panel2.Controls.Add(_telegramEditor);
			_telegramEditor.Dock = DockStyle.Fill;
			_telegramEditor.BringToFront();
			_telegramEditor.ReadOnly = true;

			// When the sources tab becomes visible, the shown telegram is assigned again so the
			// editor takes it up once more.
			_tabControl.SelectedIndexChanged += (s, e) =>
			{
				if (_tabControl.SelectedTab == _flightSourcesTP)
				{
					ReinstalTelegramEditorTelegram();
				}
			};

			FormShown += (s, e) =>
			{
				if (_tabControl.SelectedTab == _flightSourcesTP)
				{
					ReinstalTelegramEditorTelegram();
				}
			};

			_addNoteBtn.Image = Resources.AllImages["note_add.png"];
			_saveAllTelegramsForFlightBtn.Image = Resources.AllImages["page_save.png"];

			
			// Only one history window variant is built, and it fills the history tab.
			if (RunSettings.Settings.IsRPL)
			{
				_rplFlightHistoryWindow = new RPLFlightHistoryWindow();
				_flightHistoryWindowTP.Controls.Add(_rplFlightHistoryWindow);
				_rplFlightHistoryWindow.Dock = DockStyle.Fill;
				_rplFlightHistoryWindow.OwnerTabPage = _flightTimetableWindowTP;
			}
			else
			{
				_flightHistoryWindow = new FlightHistoryWindow();
				_flightHistoryWindowTP.Controls.Add(_flightHistoryWindow);
				_flightHistoryWindow.Dock = DockStyle.Fill;
				_flightHistoryWindow.OwnerTabPage = _flightTimetableWindowTP;
			}

			// The timetable window comes from a factory, so its concrete type can vary;
			// OnFormClosing checks for FlightTimetableWindowOBREREN.
			_flightTimetableWindow = Arm.Current.CreateFlightTimeTableWindow();
			_flightTimetableWindowTP.Controls.Add(_flightTimetableWindow);
			_flightTimetableWindow.Dock = DockStyle.Fill;			
			_flightTimetableWindow.OwnerTabPage = _flightTimetableWindowTP;
			_flightTimetableWindow.AutoScroll = true;

			_flightTimetableWindowTP.AutoScroll = true;

			// These assignments replace the timetable tab set above, so the history window ends up
			// with its own tab page as owner.
			if (!ReferenceEquals(null, _flightHistoryWindow))
			{
				_flightHistoryWindow.OwnerTabPage = _flightHistoryWindowTP;
			}

			if (!ReferenceEquals(null, _rplFlightHistoryWindow))
			{
				_rplFlightHistoryWindow.OwnerTabPage = _flightHistoryWindowTP;
			}

			this._saveFileDialog = new SaveFileDialog()
			{
				Filter = "Text Files (*.txt)|*.txt",
				FilterIndex = 0,
				FileName = "Telegrams.txt",
				Title = "Выберите файл для сохранения телеграмм",
			};

			// Resolved to a full path from settings; SaveAllTelegramsForFlight does this again so
			// that a changed setting is used.
			_saveFileDialog.InitialDirectory =
				System.IO.Path.GetFullPath(Utils.Settings.PathToTelegrams);	

			// Restores a previously stored window size; the stored value is cast to Size.
			if (Utils.SettingsDictionary.ContainsKey("FlightPropertiesWindowSize"))
			{
				this.Size = (Size)Utils.SettingsDictionary["FlightPropertiesWindowSize"];
			}

			this._flightSourcesListBox.SelectionMode = SelectionMode.One;
			this.Header = "План полета";
			this.ImageKey = "table_edit.png";
			
			InitializeEvents();
		}

		/// <summary>
		/// Sets the same telegram back through null, so the editor sees a change of value even
		/// though the telegram is unchanged.
		/// </summary>
		void ReinstalTelegramEditorTelegram()
		{
			Telegram telegram = _telegramEditor.Telegram;
			_telegramEditor.Telegram = null;
			_telegramEditor.Telegram = telegram;
		}

		/// <summary>
		/// Called at the end of the constructor, after the timetable window exists, because its
		/// CloseButton is hooked here.
		/// </summary>
		void InitializeEvents()
		{
			this.Load += new EventHandler((s, e) =>
			{
				VisualStyle.Apply(this);
			});

			// Adds a note, switches to the sources tab and selects the list item whose Second is
			// that note. The match is by the note itself, because CompleteFlightSources creates
			// new pairs each time it runs. Selecting a note brings the text box to front, and
			// focus moves there so the user can type at once.
			_addNoteBtn.Click += new EventHandler((s, e) =>
			{
				FlightSourceNote note = AddNote();
				_tabControl.SelectedTab = _flightSourcesTP;
				var items = new List<Pair<string, object>>(_flightSourcesListBox.Items.Count);
				for (int i = 0; i < _flightSourcesListBox.Items.Count; i++)
				{
					items.Add((_flightSourcesListBox.Items[i] as Pair<string, object>));
				}
				var Item = items.Find(p => ReferenceEquals(note, p.Second));
				_flightSourcesListBox.SelectedItem = Item;
				this.ActiveControl = _richTextBox;
			});

			_saveAllTelegramsForFlightBtn.Click += new EventHandler((s, e) =>
			{
				SaveAllTelegramsForFlight();
			});

			this._flightSourcesListBox.SelectedIndexChanged +=
				new EventHandler(OnFlightSourcesListBoxSelectedIndexChanged);
			this._flightSourcesListBox.DoubleClick +=
				new EventHandler(OnFlightSourcesListBoxDoubleClick);
			this._richTextBox.Leave += new EventHandler(OnRichTextBoxLeave);

			// The timetable window's close button closes the hosting form only outside GC mode and
			// only when that window has such a button.
			if (!RunSettings.Settings.IsGC && !ReferenceEquals(null, _flightTimetableWindow.CloseButton))
			{
				_flightTimetableWindow.CloseButton.Click +=
					new EventHandler((s, e) =>
					{
						if (!ReferenceEquals(null, _form))
						{
							_form.Close();
						}
					});
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual Flight Flight
		{
			get { return _flight; }

			// Unsubscribes from the old flight before subscribing to the new one, so changes to a
			// flight no longer shown cannot rebuild the list. A null value leaves the header as it
			// was, but it is still passed to the child windows and clears the list.
			set
			{
				if (!ReferenceEquals(null, _flight))
				{
					_flight.Sources.AfterChanged -= OnFlightSourcesAfterChanged;
				}

				_flight = value;

				if (!ReferenceEquals(null, _flight))
				{
					Header = "План полета - " + _flight.NumberWithReg;
					_flight.Sources.AfterChanged += OnFlightSourcesAfterChanged;
				}

				_flightTimetableWindow.Flight = _flight;
				if (!ReferenceEquals(null, _flightHistoryWindow))
				{
					_flightHistoryWindow.Flight = _flight;
				}

				if (!ReferenceEquals(null, _rplFlightHistoryWindow))
				{
					_rplFlightHistoryWindow.Flight = _flight;
				}

				CompleteFlightSources();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public FlightTimetableWindowParent FlightTimetableWindow
		{
			get { return _flightTimetableWindow; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FlightHistoryWindow FlightHistoryWindow
		{
			get { return _flightHistoryWindow; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public RPLFlightHistoryWindow RplFlightHistoryWindow
		{
			get { return _rplFlightHistoryWindow; }
		}

		public TabControl MainTabControl
		{
			get { return _tabControl; }
		}

		void OnFlightSourcesAfterChanged(object sender, ListEventArgs e)
		{
			CompleteFlightSources();
		}

		/// <summary>
		/// Rebuilds the list from scratch. The permission telegram comes first, and only when it is
		/// found by Identifier in TelegramManager.Telegrams and is not already among the sources by
		/// reference. All sources follow in their own order. Example: a permission telegram that is
		/// not in the sources, plus Sources [note, file], gives three items, and the telegram is
		/// the one selected.
		/// </summary>
		void CompleteFlightSources()
		{
			_flightSourcesListBox.Items.Clear();

			if (ReferenceEquals(null, _flight))
			{
				return;
			}

			// Телеграмма допуска
			if (!String.IsNullOrWhiteSpace(_flight.Permission))
			{
				Telegram permissionTelegram =
					TelegramManager.Telegrams.Find(t => t.Identifier == _flight.Permission);
				if (!ReferenceEquals(null, permissionTelegram)
					&& !_flight.Sources.ContainsByRE(permissionTelegram))
				{
					_flightSourcesListBox.Items.Add(
						new Pair<string, object>(
							Utils.RP((permissionTelegram.Incoming ? "вх. " : "исх. ")
							+ permissionTelegram.ToString()), permissionTelegram, true));
				}
			}

			_flightSourcesListBox.Items.AddRange(
				_flight.Sources.ConvertAll(
				s => new Pair<string, object>(
				Utils.RP(s.ToString()), s, true)).ToArray());

			// Setting index 0 raises SelectedIndexChanged, which shows the first item; an empty
			// list only clears the text box.
			if (_flightSourcesListBox.Items.Count > 0)
			{
				_flightSourcesListBox.SelectedIndex = 0;
			}
			else
			{
				_richTextBox.Text = string.Empty;
			}
		}

		/// <summary>
		/// Dispatches on the type of the selected source: a telegram is shown read-only in the
		/// editor, a note is shown for editing in the text box, and any other source shows a hint
		/// about double-clicking.
		/// </summary>
		void OnFlightSourcesListBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			if (_flightSourcesListBox.SelectedItem == null)
			{
				return;
			}
			IFlightSource source = (_flightSourcesListBox.SelectedItem as Pair<string, object>).Second as IFlightSource;
			if (source is Telegram)
			{
				Telegram t = source as Telegram;
				_telegramEditor.Telegram = null;
				_telegramEditor.Telegram = t;
				_telegramEditor.ReadOnly = true;
				_telegramEditor.BringToFront();
			}
			else if (source is FlightSourceNote)
			{
				_richTextBox.Text = source.Text;
				_richTextBox.ReadOnly = false;
				_richTextBox.BringToFront();
			}
			else
			{
				_richTextBox.Text = "Двойной щелчок мыши в списке слева откроет прикрепленный файл";
				_richTextBox.ReadOnly = true;
				_richTextBox.BringToFront();
			}
		}

		/// <summary>
		/// Only a FlightSourceFile reacts: its path is handed to Process.Start, which opens it
		/// through the shell. A failure is logged and shown to the user.
		/// </summary>
		void OnFlightSourcesListBoxDoubleClick(object sender, EventArgs e)
		{
			if (ReferenceEquals(null, _flightSourcesListBox.SelectedItem))
			{
				return;
			}
			FlightSourceFile file = (_flightSourcesListBox.SelectedItem as Pair<string, object>).Second as FlightSourceFile;
			if (ReferenceEquals(null, file))
			{
				return;
			}

			try
			{
				Process.Start(file.Path);
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
				MessageBoxWindow.Show(ex.Message, "Сообщение",
					MessageBoxButtons.OK, MessageBoxIcon.None);
			}
		}

		/// <summary>
		/// Asks only when the selected item is a note whose text differs from the box. Yes stores
		/// the text in the note, Cancel returns focus to keep editing, and No restores the note's
		/// text.
		/// </summary>
		void OnRichTextBoxLeave(object sender, EventArgs e)
		{
			if (ReferenceEquals(null, _flightSourcesListBox.SelectedItem))
			{
				return;
			}
			FlightSourceNote note =
				(_flightSourcesListBox.SelectedItem as Pair<string, object>).Second as FlightSourceNote;
			if (ReferenceEquals(null, note) || note.Text == _richTextBox.Text)
			{
				return;
			}

			DialogResult dr = MessageBoxWindow.Show("Сохранить текст заметки?", "Подтверджение",
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dr == DialogResult.Yes)
			{
				note.Text = _richTextBox.Text;
			}
			else if (dr == DialogResult.Cancel)
			{
				_richTextBox.Focus();
			}
			else
			{
				_richTextBox.Text = note.Text;
			}
		}

		/// <summary>
		/// Returns null when no flight is set; otherwise the new note, stamped with the current UTC
		/// time, is added to the flight's sources.
		/// </summary>
		public FlightSourceNote AddNote()
		{
			if (ReferenceEquals(null, _flight))
			{
				return null;
			}
			FlightSourceNote note = new FlightSourceNote();
			note.ModificationDate = Manager.CurrentUTCTime;
			_flight.Sources.Add(note);
			return note;
		}

		/// <summary>
		/// Joins the Text of each Telegram in Sources, in list order, with a separator line wrapped
		/// in blank lines. Telegrams A and B give A, CRLF CRLF, the separator, CRLF CRLF, then B. A
		/// permission telegram that is not in Sources is left out. With no telegrams, an empty file
		/// is still written on OK.
		/// </summary>
		void SaveAllTelegramsForFlight()
		{
			if (ReferenceEquals(null, _flight))
			{
				return;
			}

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < _flight.Sources.Count; i++)
			{
				IFlightSource source = _flight.Sources[i];
				if (source is Telegram)
				{
					Telegram t = (Telegram)source;
					if (sb.Length > 0)
					{
						sb.Append("\r\n\r\nНННН\r\n\r\n");
					}
					sb.Append(t.Text);
				}
			}
			_saveFileDialog.InitialDirectory =
				System.IO.Path.GetFullPath(Utils.Settings.PathToTelegrams);
			if (_saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				string filePath = _saveFileDialog.FileName;
				Encoding encoding = Encoding.UTF8;
				try
				{
					// WriteAllText replaces the content of an existing file, so the file holds
					// only the telegrams of this save.
					File.WriteAllText(filePath, sb.ToString(), encoding);
				}
				catch (Exception ex)
				{
					Utils.Log.Add(ex);
					MessageBoxWindow.Show("Не удалось сохранить в файл \"" + filePath + "\".", "Сообщение",
					MessageBoxButtons.OK, MessageBoxIcon.None);
				}
			}
		}

		protected override void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// Only the OBREREN timetable window has a route editor; an open rerouting is ended before
			// closing, and an unsaved flight, one not present in FlightManager.Flights, needs
			// confirmation when the user closes.
			if (_flightTimetableWindow is FlightTimetableWindowOBREREN)
			{
				if ((_flightTimetableWindow as FlightTimetableWindowOBREREN).RouteEditor.IsRerouting)
				{
					(_flightTimetableWindow as FlightTimetableWindowOBREREN).RouteEditor.EndRerouting(true);
				}

				if (e.CloseReason == CloseReason.UserClosing
					&& !FlightManager.Flights.ContainsByRE(_flight)
					&& MessageBoxWindow.Show("План полета не сохранен. Закрыть?",
					"Подтверждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
					== DialogResult.No)
				{
					e.Cancel = true;
				}
			}
			
			// The steps below run only when the close was not cancelled, so a cancelled close
			// keeps the flight and its subscriptions in place.
			if (!e.Cancel)
			{
				// A flight that was never added to FlightManager.Flights is also removed from the
				// selection.
				if (!ReferenceEquals(null, _flight) && !FlightManager.Flights.ContainsByRE(_flight))
				{
					FlightManager.SelectedFlights.Remove(_flight);
				}

				if (_flightTimetableWindow is FlightTimetableWindowOBREREN)
				{
					(_flightTimetableWindow as FlightTimetableWindowOBREREN).EditRouteMode = false;
				}

				// Goes through the setter, so the AfterChanged handler is removed and the child
				// windows receive null.
				Flight = null;

				base.OnFormClosing(sender, e);
			}
		}

		/// <summary>
		/// The style is applied by VisualStyle.Apply in the Load handler, so this override does
		/// nothing.
		/// </summary>
		public override bool ItselfDefinesTheVisualStyle { get { return true; } }

		public override void ApplyVisualStyle()
		{
		}

		#region [ IDisposable Members ]

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) 
			{ 
				components.Dispose(); 
			} 
			base.Dispose(disposing);
		}

		#endregion

		#region [ Component Designer generated code ]

		/// <summary>
		/// The table has an auto-sized toolbar row above a tab control that fills the rest; the
		/// sources tab splits into the list on the left and the rich text box on the right.
		/// </summary>
		void InitializeComponent()
		{
			this._tableLayoutPanel = new TableLayoutPanel();
			this._toolStrip = new ToolStrip();
			this._saveAllTelegramsForFlightBtn = new ToolStripButton();
			this._addNoteBtn = new ToolStripButton();
			this._tabControl = new TabControl();
			this._flightTimetableWindowTP = new TabPage();
			this._flightHistoryWindowTP = new TabPage();
			this._flightSourcesTP = new TabPage();
			this._flightSourcesSC = new SplitContainer();
			this._flightSourcesListBox = new ListBox();
			this._richTextBox = new SRichTextBox();
			this._tableLayoutPanel.SuspendLayout();
			this._toolStrip.SuspendLayout();
			this._tabControl.SuspendLayout();
			this._flightSourcesTP.SuspendLayout();
			this._flightSourcesSC.Panel1.SuspendLayout();
			this._flightSourcesSC.Panel2.SuspendLayout();
			this._flightSourcesSC.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			this._tableLayoutPanel.ColumnCount = 1;
			this._tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this._tableLayoutPanel.Controls.Add(this._toolStrip, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._tabControl, 0, 1);
			this._tableLayoutPanel.Dock = DockStyle.Fill;
			this._tableLayoutPanel.Location = new Point(0, 0);
			this._tableLayoutPanel.Margin = new Padding(0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			this._tableLayoutPanel.RowCount = 2;
			this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this._tableLayoutPanel.Size = new Size(1259, 439);
			this._tableLayoutPanel.TabIndex = 0;
			// 
			// _toolStrip
			// 
			this._toolStrip.Dock = DockStyle.Fill;
			this._toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this._toolStrip.Items.AddRange(new ToolStripItem[] {
				this._saveAllTelegramsForFlightBtn,
				this._addNoteBtn});
			this._toolStrip.Location = new Point(0, 20);
			this._toolStrip.Name = "_toolStrip";
			this._toolStrip.Size = new Size(1259, 25);
			this._toolStrip.TabIndex = 1;
			this._toolStrip.Text = "_toolStrip";
			// 
			// _saveAllTelegramsForFlightBtn
			// 
			this._saveAllTelegramsForFlightBtn.Alignment = ToolStripItemAlignment.Right;
			this._saveAllTelegramsForFlightBtn.ImageTransparentColor = Color.Magenta;
			this._saveAllTelegramsForFlightBtn.Name = "_saveAllTelegramsForFlightBtn";
			this._saveAllTelegramsForFlightBtn.Size = new Size(250, 22);
			this._saveAllTelegramsForFlightBtn.Text = "Сохранить в файл все сообщения по рейсу";
			// 
			// _addNoteBtn
			// 
			this._addNoteBtn.Alignment = ToolStripItemAlignment.Right;
			this._addNoteBtn.ImageTransparentColor = Color.Magenta;
			this._addNoteBtn.Name = "_addNoteBtn";
			this._addNoteBtn.Size = new Size(109, 22);
			this._addNoteBtn.Text = "Добавить заметку";
			// 
			// _tabControl
			// 
			this._tabControl.Controls.Add(this._flightTimetableWindowTP);
			this._tabControl.Controls.Add(this._flightHistoryWindowTP);
			this._tabControl.Controls.Add(this._flightSourcesTP);
			this._tabControl.Dock = DockStyle.Fill;
			this._tabControl.Location = new Point(0, 45);
			this._tabControl.Margin = new Padding(0);
			this._tabControl.Name = "_tabControl";
			this._tabControl.SelectedIndex = 0;
			this._tabControl.Size = new Size(1259, 394);
			this._tabControl.TabIndex = 2;
			// 
			// _flightTimetableWindowTP
			// 
			this._flightTimetableWindowTP.Location = new Point(4, 22);
			this._flightTimetableWindowTP.Margin = new Padding(0);
			this._flightTimetableWindowTP.Name = "_flightTimetableWindowTP";
			this._flightTimetableWindowTP.Size = new Size(1251, 368);
			this._flightTimetableWindowTP.TabIndex = 0;
			this._flightTimetableWindowTP.Text = "План полета";
			this._flightTimetableWindowTP.UseVisualStyleBackColor = true;
			// 
			// _flightHistoryWindowTP
			// 
			this._flightHistoryWindowTP.Location = new Point(4, 22);
			this._flightHistoryWindowTP.Margin = new Padding(0);
			this._flightHistoryWindowTP.Name = "_flightHistoryWindowTP";
			this._flightHistoryWindowTP.Size = new Size(1251, 368);
			this._flightHistoryWindowTP.TabIndex = 1;
			this._flightHistoryWindowTP.Text = "История";
			this._flightHistoryWindowTP.UseVisualStyleBackColor = true;
			// 
			// _flightSourcesTP
			// 
			this._flightSourcesTP.Controls.Add(this._flightSourcesSC);
			this._flightSourcesTP.Location = new Point(4, 22);
			this._flightSourcesTP.Margin = new Padding(0);
			this._flightSourcesTP.Name = "_flightSourcesTP";
			this._flightSourcesTP.Size = new Size(1251, 368);
			this._flightSourcesTP.TabIndex = 2;
			this._flightSourcesTP.Text = "Связанные данные";
			this._flightSourcesTP.UseVisualStyleBackColor = true;
			// 
			// _flightSourcesSC
			// 
			this._flightSourcesSC.Dock = DockStyle.Fill;
			this._flightSourcesSC.Location = new Point(0, 0);
			this._flightSourcesSC.Margin = new Padding(0);
			this._flightSourcesSC.Name = "_flightSourcesSC";
			this._flightSourcesSC.Panel1.Controls.Add(this._flightSourcesListBox);
			this._flightSourcesSC.Panel2.Controls.Add(this._richTextBox);
			this._flightSourcesSC.Size = new Size(679, 319);
			this._flightSourcesSC.SplitterDistance = 178;
			this._flightSourcesSC.TabIndex = 0;
			// 
			// _flightSourcesListBox
			// 
			this._flightSourcesListBox.Dock = DockStyle.Fill;
			this._flightSourcesListBox.FormattingEnabled = true;
			this._flightSourcesListBox.Location = new Point(0, 0);
			this._flightSourcesListBox.Margin = new Padding(0);
			this._flightSourcesListBox.Name = "_flightSourcesListBox";
			this._flightSourcesListBox.Size = new Size(178, 319);
			this._flightSourcesListBox.TabIndex = 0;
			// 
			// _richTextBox
			// 
			this._richTextBox.Dock = DockStyle.Fill;
			this._richTextBox.Location = new Point(0, 0);
			this._richTextBox.Margin = new Padding(0);
			this._richTextBox.Name = "_richTextBox";
			this._richTextBox.Size = new Size(497, 319);
			this._richTextBox.TabIndex = 0;
			this._richTextBox.Text = "";
			// 
			// FlightPropertiesWindow
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanel);
			this.Name = "FlightPropertiesWindow";
			this.Size = new Size(740, 600);
			this.Controls.SetChildIndex(this._tableLayoutPanel, 0);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._toolStrip.ResumeLayout(false);
			this._toolStrip.PerformLayout();
			this._tabControl.ResumeLayout(false);
			this._flightSourcesTP.ResumeLayout(false);
			this._flightSourcesSC.Panel1.ResumeLayout(false);
			this._flightSourcesSC.Panel2.ResumeLayout(false);
			this._flightSourcesSC.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}

/*
 * Shows telegrams in a filterable, sortable list and offers toolbar actions on the selected ones:
 * send through a data gate, accept or restore, ignore or delete, forward, attach files, save to
 * text or XML, and create new telegrams. The constructor builds the columns, sort rules and text
 * filters. PostARMCreatedInitialize then fetches the context menu, and InitializeWindow binds the
 * shared telegram collection and builds the toolbar, so it must run before any button field is
 * used. Selection changes flow through UpdateButtonsState into ExecuteUpdateButtonsState, which
 * raises CurrentSelectedTelegramChanged and relabels the buttons through SetAcceptIgnoreTSB. Bulk
 * actions wrap their work in BeginSelectionUpdate and EndSelectionUpdate so that selection
 * handlers fire once, not once per item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows.Common;
using ZENDALOR;
using Visualization.OpenGL;

namespace ControlsAndWindows
{
	/// <summary>
	/// A dockable tool window. Until InitializeWindow has run on a main list, every toolbar field
	/// stays null, which is why the button code checks each one for null before use.
	/// </summary>
	public class TelegramsListWindow : ToolWindow
	{
	/// <summary>
	/// Raised with the first selected telegram, or with null when nothing is selected.
	/// NonSerialized on the backing field keeps subscribers out of any serialization of the window.
	/// </summary>
	[field: NonSerialized]
		public event EventHandler<SelectedTelegramEventArgs> CurrentSelectedTelegramChanged;
		/// <summary>
		/// Fetched by name in PostARMCreatedInitialize. While it is null, a right click on the list
		/// does nothing.
		/// </summary>
		private ContextMenu _telegramsContextMenu;
		/// <summary>
		/// The list view inside _specialListView. Every item's Tag is expected to hold a Telegram,
		/// and all selection helpers below cast it without further checks.
		/// </summary>
		private readonly ListView _telegramsListView;
		/// <summary>
		/// Owns the columns, the user filters and item rendering. It calls UpdateListViewItem for
		/// each Telegram row it draws.
		/// </summary>
		private readonly ListViewHandler _telegramsHandler;
		private readonly ListViewSelectionManager _listViewSelectionManager;
		
		/// <summary>
		/// The telegram last reported through CurrentSelectedTelegramChanged. It is compared by
		/// reference so that the same selection is not reported twice.
		/// </summary>
		private Telegram _currentSelectedTelegram;
		/// <summary>
		/// When true, AcceptTelegram turns regime and NOTAM telegrams into restrictions, and
		/// SetAcceptIgnoreTSB labels the accept button for that case. It is false by default, and
		/// those telegrams then follow the ordinary accept path.
		/// </summary>
		public bool CanCreateRestrictionsFromRegimeAndNotams = false;
		/// <summary>
		/// The send split button and the accept button share one toolbar slot. SetAcceptIgnoreTSB
		/// shows one of them and hides the other, and gives both the same Enabled state.
		/// </summary>
		private ToolStripSplitButton _sendTSSB;
		private ContextMenuStrip _sendCMS;
		private ToolStripButton _acceptTSB;
		private ToolStripButton _ignoreTSB;
		private ToolStripButton _transmitTSB;
		private ToolStripSplitButton _filesTSSB;
		private ToolStripMenuItem _saveToFileTSMI;
		private ToolStripMenuItem _saveToFileAndSendByEmailTSMI;
		private ToolStripMenuItem _saveToXMLFileTSMI;
		private ToolStripSplitButton _createTelegramTSSB;
		private ContextMenuStrip _createTelegramCMS;
		private ToolStripMenuItem _createIncomingClearTelegram;
		private ToolStripMenuItem _createOutgoingClearTelegram;
		private ToolStripMenuItem _createIncomingBaseOnTelegram;
		private ToolStripMenuItem _createOutgoingBaseOnTelegram;
		/// <summary>
		/// Created only in viewer mode (RunSettings.Settings.IsTelegramViewer), together with
		/// _saveToFileWithoutZCZCTSB, so both stay null in normal mode.
		/// </summary>
		private ToolStripButton _updateDatesInTelegramTSB;
		private ToolStripButton _saveToFileWithoutZCZCTSB;
		/// <summary>
		/// Shared by AddSourceFiles and AppendFromFile. Multiselect is on, but AppendFromFile reads
		/// only FileName, the first chosen file.
		/// </summary>
		private OpenFileDialog _openFileDialog;
		/// <summary>
		/// Shared by both text-save actions. Each action resets InitialDirectory before showing the
		/// dialog, so the folder does not carry over from a previous save.
		/// </summary>
		private SaveFileDialog _saveFileDialog;
		private SpecialListView _specialListView;

		/// <summary>
		/// Does nothing when there are no subscribers. The argument is null when the selection was
		/// cleared.
		/// </summary>
		private void RaiseCurrentSelectedTelegramChangedEvent(Telegram telegram)
		{
			if (!ReferenceEquals(null, CurrentSelectedTelegramChanged))
				CurrentSelectedTelegramChanged(this,
											   new SelectedTelegramEventArgs(telegram, true)
											   );
		}
#region public

#region constructors

		/// <summary>
		/// In design mode the method returns early, so the readonly handler, list view and
		/// selection manager fields stay null there. InitializeComponent must run first because
		/// _telegramsListView is taken from the _specialListView it creates.
		/// </summary>
		public TelegramsListWindow()
		{
			InitializeComponent();
			if (DesignMode)
				return;

			// Registering UpdateListViewItem for the Telegram type is what fills the icon and text
			// sub-items of every row.
			_telegramsHandler = new ListViewHandler("Telegrams", true) { SupportIconsInColumns = true };
			_telegramsHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(Telegram),
																								UpdateListViewItem));
			_telegramsHandler.Columns = new List<ColumnHeaderInfo>();
			ColumnHeaderInfo headerColumnInfo = null;
			ColumnHeaderInfo timeColumnHeaderInfo = null;
			// The first four columns are 25-pixel icon columns. UpdateListViewItem stores an image
			// key in each one's sub-item Tag instead of text.
			_telegramsHandler.AddColumn("SelectionImage", "", 25, true, true, false);
			// The reference is kept so a custom sort can be attached once all columns exist.
			headerColumnInfo = _telegramsHandler.AddColumn("Image", "", 25, true, true);
			_telegramsHandler.AddColumn("ReadStateImage", "", 25, true, true, false);
			_telegramsHandler.AddColumn("Attachments", "", 25, true, true, false);
			// The Date cell shows only "dd HHmm", so sorting by its text would place the 5th of
			// one month before the 28th of the previous one. The reference is kept to sort on the
			// full receiving time instead.
			timeColumnHeaderInfo = _telegramsHandler.AddColumn("Date", "Дата/время", 96);
			_telegramsHandler.AddColumn("Sender", "Отправитель", 60);
			_telegramsHandler.AddColumn("ChannelNumber", "Кан. номер", 75);
			_telegramsHandler.AddColumn("TelegramType", "Тип", 43);
			_telegramsHandler.AddColumn("FlightNumber", "Номер рейса", 91);
			_telegramsHandler.AddColumn("Reg", "РЕГ", 62);
			_telegramsHandler.AddColumn("Departure", "Авыл", 49);
			_telegramsHandler.AddColumn("DepartureTime", "Вр.выл", 49);
			_telegramsHandler.AddColumn("Destination", "Аназ", 49);
			_telegramsHandler.AddColumn("Type", "Тип ВС", 67);

			// Runs after every AddColumn call so the display order covers all fourteen columns.
			_telegramsHandler.SetColumnsDisplayIndexes();

			// Sorting the diagnostics icon column compares the DiagnosticType values, so rows are
			// grouped by the order of that enum. An item whose Tag is not a Telegram would throw
			// here.
			headerColumnInfo.SortMethod =
				delegate(ListViewItem lvi1, ListViewItem lvi2)
					{
						return (lvi1.Tag as Telegram).Diagnostics.Result.CompareTo((lvi2.Tag as Telegram).Diagnostics.Result);
					};
			// Compares the full TelegramReceivingDateTime values, including year and month, which
			// the displayed text leaves out.
			timeColumnHeaderInfo.SortMethod =
				delegate(ListViewItem lvi1, ListViewItem lvi2)
					{
						return
							(lvi1.Tag as Telegram).TelegramReceivingDateTime.CompareTo((lvi2.Tag as Telegram).
																						   TelegramReceivingDateTime);
					};
			// When printing, each Telegram item contributes its raw Text and any other item prints
			// as empty. Consecutive items are joined with the separator set on the next line.
			_specialListView.PrintItemContent =
				delegate(object item) { return item is Telegram ? (item as Telegram).Text : ""; };
			_specialListView.PrintItemContentSeparator = "\r\n\r\nНННН\r\n\r\n";
			_telegramsHandler.SpecialListView = _specialListView;
			_telegramsListView = _specialListView.ListView;
			// Multi-select is needed for Ctrl+A and for the bulk send, accept and ignore actions.
			_telegramsListView.MultiSelect = true;
			_listViewSelectionManager = new ListViewSelectionManager(_telegramsListView, "Telegrams");

			// Content filter: the user's text is kept in filter.Tag. An empty requirement lets
			// every row through. Otherwise a row passes when the telegram Text contains the text,
			// with case ignored. For example, "abc" matches "xABCy", and a non-telegram row never
			// passes.
			Filter<ListViewItem> f = 
				new Filter<ListViewItem>("Содержание", delegate(ListViewItem item, Filter<ListViewItem> filter)
							{
								string requirement = (string)filter.Tag;
								if (string.IsNullOrEmpty(requirement))
									return true;
								if (item.Tag is Telegram)
								{
									var t = item.Tag as Telegram;
									if (t.Text.IndexOf(requirement, StringComparison.OrdinalIgnoreCase) >= 0)
										return true;
								}
								return false;
							});
			// Starting with an empty Tag means the filter passes everything until the user enters
			// text.
			f.Tag = "";
			_telegramsHandler.UserFilters.Add(f);

			// Recipients filter: a row passes when any recipient Field's Value contains the
			// entered text, with case ignored. A telegram with an empty recipient list fails
			// whenever the requirement is set.
			f = new Filter<ListViewItem>("Получатели", delegate(ListViewItem item, Filter<ListViewItem> filter)
		                                          {
		                                          	string requirement = (string)filter.Tag;
		                                          	if (string.IsNullOrEmpty(requirement))
		                                          		return true;
		                                          	if (item.Tag is Telegram)
		                                          	{
		                                          		var t = item.Tag as Telegram;
		                                          		if (!ReferenceEquals(null,
		                                          		                     t.Recepients.Find(
		                                          		                                    	delegate(Field r)
		                                          		                                    		{
		                                          		                                    			return
		                                          		                                    				r.Value.
		                                          		                                    					IndexOf(
		                                          		                                    						requirement
		                                          		                                    						,
		                                          		                                    						StringComparison
		                                          		                                    							.
		                                          		                                    							OrdinalIgnoreCase)
		                                          		                                    				>= 0;
		                                          		                                    		}
		                                          		                                    	)
		                                          		                    )
		                                          			)
		                                          				return true;
		                                          	}
		                                          	return false;
		                                          });
			f.Tag = "";
			_telegramsHandler.UserFilters.Add(f);

			// Sender filter: the matching rule comes from Utils.CheckText, applied to the entered
			// text and the telegram's Sender. An empty requirement passes all rows.
			f = new Filter<ListViewItem>("Sender", delegate(ListViewItem item, Filter<ListViewItem> filter)
											 {
												 string sender = (string) filter.Tag;
												 if (string.IsNullOrEmpty(sender))
													 return true;
												 if (item.Tag is Telegram)
												 {
													 if (Utils.CheckText(sender, (item.Tag as Telegram).Sender))
														 return true;
												 }
												 return false;
											 });
			f.Tag = "";
			_telegramsHandler.UserFilters.Add(f);
			// Called once, after all three filters are registered, so the filter UI lists every
			// one of them.
			_specialListView.UpdateFilters();
			Header = "Телеграммы";
			ImageKey = "email_edit.png";
		    // Event wiring comes last because the handlers use the handler, list view and
		    // selection manager assigned above.
		    InitializeEvents();
		}

		/// <summary>
		/// The context menu is looked up only once the application object exists. Right clicks
		/// before this point are ignored because the field is still null.
		/// </summary>
		public override void PostARMCreatedInitialize()
		{
			base.PostARMCreatedInitialize();
			_telegramsContextMenu = Arm.Current.GetElement<ContextMenu>("TelegramContextMenu");
		}
		private void InitializeEvents()
		{
			Load += delegate { VisualStyle.Apply(this); };
			// Routes selection changes through the selection manager, not the list view's own
			// event, so the toolbar state follows the manager's notion of a change.
			_listViewSelectionManager.SelectedIndexChanged +=
				OnTelegramsListViewSelectedIndexChanged;
			_telegramsListView.PreviewKeyDown += OnTelegramsListViewPreviewKeyDown;
			_telegramsHandler.UpdateWorkerCompleted += OnTelegramsHandlerUpdateWorkerCompletedUBS;
			// On a right click the shared context menu is first rebuilt for the single selected
			// telegram (null unless exactly one is selected). The menu is shown only if that
			// rebuild left it with at least one item.
			_telegramsListView.MouseClick += delegate(object s, MouseEventArgs e)
			                                 	{
			                                 		if (ReferenceEquals(null, _telegramsContextMenu))
			                                 			return;
			                                 		if (e.Button == MouseButtons.Right)
			                                 		{
			                                 			Arm.Current.UpdateTelegramsListViewContextMenu(GetSelectedTelegram());
			                                 			if (_telegramsContextMenu.MenuItems.Count > 0)
			                                 				_telegramsContextMenu.Show(_telegramsListView, e.Location);
			                                 		}
			                                 	};
			_telegramsListView.ItemSelectionChanged += OnTelegramsListViewItemSelectionChanged;



			((BaseCommonLibrary.Settings) Utils.Settings.UserSettings).PropertyChanged += delegate(object s, PropertyChangedEventArgs e)
			                                            	{
			                                            		if (e.PropertyName == "ToStringMapPointByCode")
			                                            			_telegramsHandler.UpdateList();
			                                            	};
		}

		/// <summary>
		/// Keeps the checkbox icon in step with selection. Because BeginSelectionUpdate detaches
		/// this handler, UpdateListViewItem sets the same icon whenever a row is refreshed, so rows
		/// changed in bulk still end up correct.
		/// </summary>
		private void OnTelegramsListViewItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			e.Item.SubItems["SelectionImage"].Tag = e.IsSelected
			                                         	? "CheckBoxMiddle.png"
			                                         	: "CheckBoxUnchecked.png";
		}

		/// <summary>
		/// Public because it is also a valid target for other update-completed notifications. It
		/// only schedules a toolbar refresh.
		/// </summary>
		public void OnTelegramsHandlerUpdateWorkerCompletedUBS(object sender, UpdateListViewArgs e)
		{
			UpdateButtonsState();
		}

		#endregion constructors

		#region event handlers
		/// <summary>
		/// Enter centers the map on the selected telegram's flight. Ctrl+A selects every row while
		/// selection events are suspended, so adding each index does not trigger per-item handlers,
		/// and EndSelectionUpdate refreshes the buttons once at the end.
		/// </summary>
		private void OnTelegramsListViewPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				CenterMapOnFlightFromTelegram();
			if (e.Control && e.KeyCode == Keys.A)
			{
				BeginSelectionUpdate();
				(_telegramsListView as SListView).LockSelectedIndexChangedEvent = true;
				_telegramsListView.SelectedIndices.Clear();
				for (int i = 0; i < _telegramsListView.Items.Count; i++)
					_telegramsListView.SelectedIndices.Add(i);
				(_telegramsListView as SListView).LockSelectedIndexChangedEvent = false;
				EndSelectionUpdate(true);
			}
		}

		/// <summary>
		/// Static, so other windows can reuse it with any list. Cancelling the dialog writes
		/// nothing. Any failure, in the dialog or in serialization, is logged and not rethrown.
		/// </summary>
		public static void SaveTelegramsToXML(List<Telegram> telegrams)
		{
			try
			{
				var saveFileDialog = new SaveFileDialog
				                         	{
				                         		Title = "Выберите файл .xml",
				                         		Filter = "XMl Files (*.xml)|*.xml",
				                         	};
				var dlgResult = saveFileDialog.ShowDialog();
				if (dlgResult != DialogResult.OK)
					return;
				StaticSerializer.SerializeToXml(saveFileDialog.FileName, telegrams);
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
			}
		}

		/// <summary>
		/// Every selection change ends in a deferred toolbar refresh through UpdateButtonsState.
		/// </summary>
		private void OnTelegramsListViewSelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtonsState();
		}

		/// <summary>
		/// Detaches both selection handlers so that programmatic selection changes stay silent.
		/// Each call must be paired with one EndSelectionUpdate, because that method adds the
		/// handlers back, and an extra End call would subscribe them twice.
		/// </summary>
		public void BeginSelectionUpdate()
		{
			_telegramsListView.ItemSelectionChanged -= OnTelegramsListViewItemSelectionChanged;
			_listViewSelectionManager.SelectedIndexChanged -= OnTelegramsListViewSelectedIndexChanged;
		}

		/// <summary>
		/// Reattaches the handlers detached by BeginSelectionUpdate. With the default argument it
		/// also schedules one toolbar refresh to account for the changes made while they were
		/// detached.
		/// </summary>
		public void EndSelectionUpdate(bool updateButtonState = true)
		{
			_telegramsListView.ItemSelectionChanged += OnTelegramsListViewItemSelectionChanged;
			_listViewSelectionManager.SelectedIndexChanged += OnTelegramsListViewSelectedIndexChanged;
			if (updateButtonState)
				UpdateButtonsState();
		}

		#endregion event handlers

		#region properties

		/// <summary>
		/// Exposed so other code can drive this list's items, filters and updates. It is hidden
		/// from the designer.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ListViewHandler TelegramsHandler
		{
			get { return _telegramsHandler; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ListViewSelectionManager ListViewSelectionManager
		{
			get { return _listViewSelectionManager; }
		}

	    /// <summary>
	    /// Must be set before InitializeWindow. False makes the window a secondary list without a
	    /// toolbar or subscriptions to the telegram manager.
	    /// </summary>
	    private bool _isMainTelegramsList = true;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsMainTelegramsList
		{
			get
			{
				return _isMainTelegramsList;
			}
			set
			{
			    _isMainTelegramsList = value;
			}
		}

		#endregion properties
		/// <summary>
		/// Call once after construction. A secondary list only refreshes its buttons. The main list
		/// binds TelegramManager.Telegrams, subscribes to manager and telegram events, and builds
		/// the toolbar. Calling it again would add every subscription a second time.
		/// </summary>
		public void InitializeWindow()
		{
			if (!_isMainTelegramsList)
			{
				UpdateButtonsState();
				return;
			}
			// When work starts, the send menu is rebuilt now and again after every change to the
			// data gates, and the list is refreshed.
			Manager.StartWorking +=
				delegate
					{
						Manager.DataGates.AfterChanged += delegate { UpdateSendMenuItems(); };
						UpdateSendMenuItems();
						_telegramsHandler.UpdateList();
					};
			// Binds the window to the shared telegram collection. From here on, its AfterChanged
			// events drive header updates.
			_telegramsHandler.SetItems(TelegramManager.Telegrams);
			TelegramManager.Telegrams.AfterChanged += OnTelegramsAfterChanged;
			_telegramsHandler.UpdateWorkerCompleted += OnTelegramsHandlerUpdateWorkerCompleted;
			TelegramManager.TelegramUpdated += OnTelegramUpdated;
			Telegram.TelegramLookedStateChanged += OnTelegramLookedStateChanged;

			// During bulk data loads the item handler is put into BeginUpdate and every
			// per-telegram handler is detached, so thousands of changes cause no redraws. The end
			// handler reattaches them before calling EndUpdate, so the single refresh that follows
			// still updates the header.
			Manager.StartProcessingLargeAmountsOfData +=
				delegate
					{
						_telegramsHandler.BeginUpdate();
						TelegramManager.Telegrams.AfterChanged -= OnTelegramsAfterChanged;
						TelegramManager.TelegramUpdated -= OnTelegramUpdated;
						Telegram.TelegramLookedStateChanged -= OnTelegramLookedStateChanged;
						_telegramsHandler.UpdateWorkerCompleted -= OnTelegramsHandlerUpdateWorkerCompleted;
					};
			Manager.EndOfProcessingLargeAmountsOfData +=
				delegate
					{
						TelegramManager.Telegrams.AfterChanged += OnTelegramsAfterChanged;
						TelegramManager.TelegramUpdated += OnTelegramUpdated;
						Telegram.TelegramLookedStateChanged += OnTelegramLookedStateChanged;
						_telegramsHandler.UpdateWorkerCompleted += OnTelegramsHandlerUpdateWorkerCompleted;
						_telegramsHandler.EndUpdate();
					};

			// Hidden at first. SetAcceptIgnoreTSB makes it visible in place of the accept button
			// when the telegram in focus is outgoing.
			_sendTSSB = new ToolStripSplitButton
			            	{
			            		ImageTransparentColor = Color.Magenta,
			            		Margin = new Padding(5, 1, 0, 2),
			            		Size = new Size(106, 22),
			            		Text = "Отправить",
			            		Visible = false,
			            	};
			// Clicking the main part of the split button opens the drop-down, so both halves
			// behave the same.
			_sendTSSB.Click += delegate
			                   	{
			                   		_sendTSSB.ShowDropDown();
			                   	};
			// Filled by UpdateSendMenuItems with one item per data gate that supports sending.
			_sendCMS = GuiUtils.GetNewContextMenuStrip(true);
			_sendTSSB.DropDown = _sendCMS;


			_acceptTSB = new ToolStripButton
			             	{
			             		Enabled = false,
			             		ImageTransparentColor = Color.Magenta,
			             		Margin = new Padding(2, 1, 0, 2),
			             		Size = new Size(82, 22),
			             		Text = "Утвердить",
			             		ToolTipText = "Утвердить телеграмму"
			             	};
			// Accept acts on every selected telegram. Forward, attach and create-based-on act on a
			// single selection only.
			_acceptTSB.Click += delegate { AcceptTelegrams(GetSelectedTelegrams()); };
			_ignoreTSB = new ToolStripButton
			             	{
			             		Enabled = false,
			             		ImageTransparentColor = Color.Magenta,
			             		Margin = new Padding(5, 1, 0, 2),
			             		Size = new Size(106, 22),
			             		Text = "Игнор.",
			             		ToolTipText = "Игнорировать"
			             	};
			_ignoreTSB.Click += delegate { IgnoreTelegrams(GetSelectedTelegrams()); };

			_transmitTSB = new ToolStripButton
			               	{
			               		ImageTransparentColor = Color.Magenta,
			               		Margin = new Padding(5, 1, 0, 2),
			               		Size = new Size(106, 22),
			               		Text = "Переслать",
			               		ToolTipText = "Переадресовать"
			               	};
			// GetSelectedTelegram returns null unless exactly one row is selected, and
			// TransmitTelegram ignores null, so forwarding with several rows selected does
			// nothing.
			_transmitTSB.Click += delegate
			                      	{
			                      		TransmitTelegram(GetSelectedTelegram());
			                      	};

			// Starts in the configured telegrams folder and accepts any file type.
			_openFileDialog = new OpenFileDialog
			                  	{
			                  		Filter = "All Files (*.*)|*.*",
			                  		FilterIndex = 0,
			                  		InitialDirectory = Utils.Settings.PathToTelegrams,
			                  		Multiselect = true
			                  	};
			// The suggested name is fixed. InitialDirectory is overwritten before each show, so
			// the Desktop value set here is replaced when either save action runs.
			_saveFileDialog = new SaveFileDialog
			                  	{
			                  		Filter = "Text Files (*.txt)|*.txt",
			                  		FilterIndex = 0,
			                  		FileName = "Telegrams.txt",
			                  		Title = "Выберите файл для сохранения телеграмм",
			                  		InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
			                  	};

			_filesTSSB = new ToolStripSplitButton
			             	{
			             		ImageTransparentColor = Color.Magenta,
			             		Margin = new Padding(5, 1, 0, 2),
			             		Size = new Size(106, 22),
			             		Text = "Файлы...",
			             	};
			_filesTSSB.Click += delegate
			                    	{
			                    		_filesTSSB.ShowDropDown();
			                    	};
			var filesCMS = GuiUtils.GetNewContextMenuStrip(true);
			_filesTSSB.DropDown = filesCMS;
			// Attaches copies of chosen files to the single selected telegram (see
			// AddSourceFiles).
			var addSourceFilesTSMI = new ToolStripMenuItem
			                     	{
			                     		Name = "addSourceFilesTSMI",
			                     		Text = "Привязать файл"
			                     	};
			addSourceFilesTSMI.Click += delegate
			                           	{
			                           		AddSourceFiles(GetSelectedTelegram());
			                           	};
			filesCMS.Items.Add(addSourceFilesTSMI);

			var appendFromFileTSMI = new ToolStripMenuItem
			                     	{
			                     		Name = "appendFromFileTSMI",
			                     		Text = "Добавить телеграммы из файла"
			                     	};
			appendFromFileTSMI.Click += delegate
			                            	{
			                            		AppendFromFile();
			                            	};
			filesCMS.Items.Add(appendFromFileTSMI);
			filesCMS.Items.Add(new ToolStripSeparator());
			_saveToFileTSMI = new ToolStripMenuItem
			              		{
			              			Name = "_saveToFileTSMI",
			              			Text = "Сохранить выбранные телеграммы в файл"
			              		};
			// False means save only. The next item passes true to also open an e-mail with the
			// saved file attached.
			_saveToFileTSMI.Click += delegate { SaveSelectedTelegramsToFile(false); };
			filesCMS.Items.Add(_saveToFileTSMI);

			_saveToFileAndSendByEmailTSMI = new ToolStripMenuItem
			              		{
			              			Name = "_saveToFileAndSendByEmailTSMI",
			              			Text = "Сохранить в файл и отослать по электронной почте"
			              		};
			_saveToFileAndSendByEmailTSMI.Click += delegate { SaveSelectedTelegramsToFile(true); };
			// The e-mail item is always created, because the image and enable code below touch it,
			// but it is shown only when e-mail use is configured.
			if (RunSettings.Settings.UseEMail)
				filesCMS.Items.Add(_saveToFileAndSendByEmailTSMI);
			filesCMS.Items.Add(new ToolStripSeparator());
			_saveToXMLFileTSMI = new ToolStripMenuItem
			                     	{
			                     		Name = "_saveToXMLFileTSMI",
			                     		Text = "Сохранить телеграммы в XML файл"
			                     	};
			// Saves all items known to the handler, not just the selected or visible rows. The
			// handler's Items must be an EventedList<Telegram> for this cast to produce a list.
			_saveToXMLFileTSMI.Click += delegate
			                            	{
			                            		SaveTelegramsToXML((_telegramsHandler.Items as EventedList<Telegram>).List);
			                            	};
			filesCMS.Items.Add(_saveToXMLFileTSMI);

				// These four items are not added to a menu here. UpdateCreateTelegramTemplatesList
				// places them, with the template items, into _createTelegramCMS.
				_createIncomingClearTelegram = new ToolStripMenuItem
				                               	{
				                               		Name = "_createIncomingClearTelegram",
				                               		Text = "Создать новое входящее сообщение"
				                               	};
				_createIncomingClearTelegram.Click += delegate { CreateClearTelegram(true); };
				_createOutgoingClearTelegram = new ToolStripMenuItem
				{
					Name = "_createOutgoingClearTelegram",
					Text = "Создать новое исходящее сообщение",
				};
				_createOutgoingClearTelegram.Click += delegate { CreateClearTelegram(false); };

				_createIncomingBaseOnTelegram = new ToolStripMenuItem
				                                	{
				                                		Name = "_createIncomingBaseOnTelegram",
				                                		Text = "Создать входящее сообщение на основе текущего"
				                                	};
				_createIncomingBaseOnTelegram.Click +=
					delegate
					{
						CreateNewTelegramBaseOnTelegram(GetSelectedTelegram(), true);
					};
				_createOutgoingBaseOnTelegram = new ToolStripMenuItem
				{
					Name = "_createOutgoingBaseOnTelegram",
					Text = "Создать исходящее сообщение на основе текущего"
				};
				_createOutgoingBaseOnTelegram.Click +=
					delegate
					{
						CreateNewTelegramBaseOnTelegram(GetSelectedTelegram(), false);
					};
				_createTelegramTSSB = new ToolStripSplitButton
				                      	{
				                      		ImageTransparentColor = Color.Magenta,
				                      		Margin = new Padding(5, 1, 0, 2),
				                      		Size = new Size(106, 22),
				                      		Text = "Создать",
				                      	};
				_createTelegramTSSB.Click += delegate
				                             	{
				                             		_createTelegramTSSB.ShowDropDown();
				                             	};
				_createTelegramCMS = GuiUtils.GetNewContextMenuStrip(true);
				_createTelegramTSSB.DropDown = _createTelegramCMS;
				// Only template items carry a TelegramTemplate in Tag. The four fixed items have
				// null tags and are handled by their own Click handlers, so they are ignored here.
				// Telegrams made from a template are always outgoing (incoming false).
				_createTelegramCMS.ItemClicked +=
					delegate(object s, ToolStripItemClickedEventArgs e)
						{
							if (!ReferenceEquals(null, e.ClickedItem.Tag) && e.ClickedItem.Tag is TelegramTemplate)
							{
								CreateTelegramFromTemplate(e.ClickedItem.Tag as TelegramTemplate, false);
							}
						};
			// Normal mode shows every action button. Viewer mode shows only the update-dates
			// button, the save button and the files drop-down. The other buttons are still
			// created, so later code can use them, but they never appear on the toolbar.
			if (!RunSettings.Settings.IsTelegramViewer)
			{
				if((_sendTSSB != null))
					_specialListView.ToolStrip.Items.Add(_sendTSSB);
				if ((_acceptTSB != null))
					_specialListView.ToolStrip.Items.Add(_acceptTSB);
				if ((_ignoreTSB != null))
					_specialListView.ToolStrip.Items.Add(_ignoreTSB);
				if ((_transmitTSB != null))
					_specialListView.ToolStrip.Items.Add(_transmitTSB);
				if ((_filesTSSB != null))
					_specialListView.ToolStrip.Items.Add(_filesTSSB);
				if ((_createTelegramTSSB != null))
					_specialListView.ToolStrip.Items.Add(_createTelegramTSSB);
			}
			else
			{
				// These two buttons exist only in viewer mode. Everywhere else their fields stay
				// null.
				_updateDatesInTelegramTSB = new ToolStripButton("Обновить даты");
				_saveToFileWithoutZCZCTSB = new ToolStripButton("Сохранить");
				if ((_updateDatesInTelegramTSB != null))
					_specialListView.ToolStrip.Items.Add(_updateDatesInTelegramTSB);
				if ((_saveToFileWithoutZCZCTSB != null))
					_specialListView.ToolStrip.Items.Add(_saveToFileWithoutZCZCTSB);
				if ((_filesTSSB != null))
					_specialListView.ToolStrip.Items.Add(_filesTSSB);
				// Gives each selected telegram fresh times relative to the current UTC time: now
				// minus 5 minutes, now minus 1 minute, and now. At 12:00 UTC that is 11:55, 11:59
				// and 12:00. The new text replaces the old telegram's text in place, and the
				// editor window, if open, then redraws.
				_updateDatesInTelegramTSB.Click += delegate
				                                   	{
				                                   		var selectedTels = GetSelectedTelegrams();
				                                   		if (selectedTels.Count == 0)
				                                   			return;
				                                   		int i;
				                                   		for (i = 0; i < selectedTels.Count; i++)
				                                   		{
				                                   			var oldtel = selectedTels[i];
				                                   			// UtcNow is read separately for each argument, so
				                                   			// the three times can differ by a few milliseconds
				                                   			// beyond the 5- and 1-minute offsets.
				                                   			var newtel =
				                                   				Telegram.GetTelegramWithTimes(oldtel,
				                                   				                              DateTime.
				                                   				                              	UtcNow.
				                                   				                              	Subtract(
				                                   				                              		TimeSpan.
				                                   				                              			FromMinutes(
				                                   				                              				5)),
				                                   				                              DateTime.
				                                   				                              	UtcNow.
				                                   				                              	Subtract(
				                                   				                              		TimeSpan.
				                                   				                              			FromMinutes(
				                                   				                              				1)),
				                                   				                              DateTime.
				                                   				                              	UtcNow,
				                                   				                              oldtel.Incoming);
				                                   			oldtel.SetNewText(newtel.Text, true);
				                                   		}
				                                   		var telWin =
				                                   			App.Current.GetElement<TelegramEditor>("TelegramEditorWindow");
				                                   		if (!ReferenceEquals(null, telWin))
				                                   			telWin.UpdateView();
				                                   	};
				// Works like SaveSelectedTelegramsToFile, but each telegram's text comes from
				// Telegram.GetTelegramTextFromReceiveTime instead of Text, and e-mail is not
				// offered.
				_saveToFileWithoutZCZCTSB.Click += delegate(object s, EventArgs e)
				                                   	{
														_saveFileDialog.InitialDirectory = Path.GetFullPath(Utils.Settings.PathToTelegrams);
				                                   		if (_saveFileDialog.ShowDialog() == DialogResult.OK)
				                                   		{
				                                   			string path = _saveFileDialog.FileName;
				                                   			var builder = new StringBuilder();
				                                   			var encoding = Encoding.UTF8;
				                                   			// With nothing selected, every row currently in the
				                                   			// list view is saved, which means only rows that
				                                   			// passed the active filters.
				                                   			if (_telegramsListView.SelectedIndices.Count == 0)
				                                   			{
				                                   				for (int i = 0; i < _telegramsListView.Items.Count; i++)
				                                   				{
				                                   					var tText =
				                                   						Telegram.GetTelegramTextFromReceiveTime(
				                                   							(Telegram) _telegramsListView.Items[i].Tag);
				                                   					// Each telegram is followed by the separator line,
				                                   					// with three blank lines on each side, so the last
				                                   					// telegram also ends with a separator.
				                                   					builder.Append(tText + "\r\n\r\n\r\nНННН\r\n\r\n\r\n");
				                                   				}
				                                   			}
				                                   			else
				                                   			{
				                                   				for (int i = 0; i < _telegramsListView.SelectedIndices.Count; i++)
				                                   				{
				                                   					var tText =
				                                   						Telegram.GetTelegramTextFromReceiveTime(
				                                   							(Telegram)
				                                   							_telegramsListView.Items[
				                                   								_telegramsListView.SelectedIndices[i]].Tag);
				                                   					builder.Append(tText + "\r\n\r\n\r\nНННН\r\n\r\n\r\n");
				                                   				}
				                                   		}
				                                   			try
				                                   			{
				                                   				// WriteAllText replaces any existing file. A failure
				                                   				// is logged and reported to the user, and nothing is
				                                   				// retried.
				                                   				File.WriteAllText(path, builder.ToString(), encoding);
				                                   			}
				                                   			catch (Exception ex)
				                                   			{
				                                   				Utils.Log.Add(ex);
				                                   				MessageBoxWindow.Show("Не удалось сохранить в файл \"" + path +"\".",
				                                   				                      "Сообщение", MessageBoxButtons.OK,
				                                   				                      MessageBoxIcon.None);
				                                   			}
				                                   		}
				                                   	};
			}
			// A double click centers the map only when at least one row is selected.
			_telegramsListView.MouseDoubleClick += delegate(object s, MouseEventArgs e)
			                                       	{
			                                       		if (_telegramsListView.SelectedItems.Count > 0)
			                                       			CenterMapOnFlightFromTelegram();
			                                       	};
			// Images are assigned after both modes have run. The null checks cover the viewer-only
			// and normal-only buttons, one pair of which is always null.
			if ((_sendTSSB != null))
				_sendTSSB.Image = Resources.AllImages["email_attach.png"];
			if ((_acceptTSB != null))
				_acceptTSB.Image = Resources.AllImages["accept.png"];
			if ((_ignoreTSB != null))
				_ignoreTSB.Image = Resources.AllImages["ignore.png"];
			if ((_transmitTSB != null))
				_transmitTSB.Image = Resources.AllImages["email_go.png"];
			if ((_filesTSSB != null))
				_filesTSSB.Image = Resources.AllImages["email_attach.png"];
			if ((addSourceFilesTSMI != null))
				addSourceFilesTSMI.Image = Resources.AllImages["page_attach.png"];
			if ((appendFromFileTSMI != null))
				appendFromFileTSMI.Image = Resources.AllImages["folder_page.png"];
			if ((_saveToFileTSMI != null))
				_saveToFileTSMI.Image = Resources.AllImages["page_save.png"];
			if ((_saveToFileAndSendByEmailTSMI != null))
				_saveToFileAndSendByEmailTSMI.Image = Resources.AllImages["email_attach.png"];
			if ((_createTelegramTSSB != null))
				_createTelegramTSSB.Image = Resources.AllImages["email_add.png"];
			if ((_createIncomingClearTelegram != null))
				_createIncomingClearTelegram.Image = Resources.AllImages["page_white_add.png"];
			if ((_createOutgoingClearTelegram != null))
				_createOutgoingClearTelegram.Image = Resources.AllImages["page_white_add.png"];
			if ((_createIncomingBaseOnTelegram != null))
				_createIncomingBaseOnTelegram.Image = Resources.AllImages["page_copy.png"];
			if ((_createOutgoingBaseOnTelegram != null))
				_createOutgoingBaseOnTelegram.Image = Resources.AllImages["page_copy.png"];
			if ((_updateDatesInTelegramTSB != null))
				_updateDatesInTelegramTSB.Image = Resources.AllImages["date_go.png"];
			if ((_saveToFileWithoutZCZCTSB != null))
				_saveToFileWithoutZCZCTSB.Image = Resources.AllImages["page_save.png"];
			// Any change to the template collection rebuilds the create drop-down. Each call to
			// InitializeWindow adds another such subscription.
			TelegramTemplate.Templates.Changed += delegate { UpdateCreateTelegramTemplatesList(); };
			UpdateCreateTelegramTemplatesList();
			// Fills the send menu at once. Manager.StartWorking rebuilds it again when work
			// starts.
			UpdateSendMenuItems();
			UpdateButtonsState();
		}

		/// <summary>
		/// The Click handler is removed from each old item before the menu is cleared, so discarded
		/// items no longer call OnSendMenuItemClick. Each data gate that supports sending gets one
		/// item tagged with the gate. When no gate supports sending, the menu stays empty.
		/// </summary>
		private void UpdateSendMenuItems()
		{
			for (int i = 0; i < _sendCMS.Items.Count; i++)
				_sendCMS.Items[i].Click -= OnSendMenuItemClick;
			_sendCMS.Items.Clear();
			for (int i = 0; i < Manager.DataGates.Count; i++)
			{
				DataGate dataGate = Manager.DataGates[i];
				if (dataGate.Settings.SupportDataSending)
				{
					var it = new ToolStripMenuItem
					         	{
					         		Text = dataGate.Settings.TextForSendMenuItem,
					         		Image = Resources.AllImages["page_attach.png"],
					         		Tag = dataGate
					         	};
					it.Click += OnSendMenuItemClick;
					_sendCMS.Items.Add(it);
				}
			}
		}

		/// <summary>
		/// The gate comes from the item's Tag, set in UpdateSendMenuItems. All selected telegrams
		/// go through that gate.
		/// </summary>
		private void OnSendMenuItemClick(object sender, EventArgs e)
		{
			var item = (ToolStripMenuItem) sender;
			var dataGate = (DataGate) item.Tag;
			SendTelegrams(GetSelectedTelegrams(), dataGate);
		}

		/// <summary>
		/// Subscribed and unsubscribed together with the other manager handlers around bulk data
		/// loads.
		/// </summary>
		private void OnTelegramsHandlerUpdateWorkerCompleted(object sender, EventArgs e)
		{
			UpdateHeaderText();
		}
		/// <summary>
		/// Collection changes can come from code outside the UI. The header update is deferred
		/// through GuiUtils.BeginInvoke, not run inline.
		/// </summary>
		private void OnTelegramsAfterChanged(object sender, ListEventArgs e)
		{
			GuiUtils.BeginInvoke(this, UpdateHeaderText, false);
		}

		#region private

		/// <summary>
		/// Returns null when zero rows or more than one row are selected. Callers that act on one
		/// telegram rely on this to do nothing for an ambiguous selection.
		/// </summary>
		private Telegram GetSelectedTelegram()
		{
			if (_telegramsListView.SelectedItems.Count == 1)
				return _telegramsListView.SelectedItems[0].Tag as Telegram;

			return null;
		}
		/// <summary>
		/// Returns an empty list when nothing is selected. A row whose Tag is not a Telegram adds a
		/// null entry.
		/// </summary>
		private List<Telegram> GetSelectedTelegrams()
		{
			var list = new List<Telegram>();

			foreach (ListViewItem lvi in _telegramsListView.SelectedItems)
			{
				list.Add(lvi.Tag as Telegram);
			}
			return list;
		}

		/// <summary>
		/// The selection is cleared with events suspended, so sending does not fire a selection
		/// change per telegram. The item handler batches redraws only when there is more than one
		/// telegram. An exception is logged and ends the loop, and the selection handlers are
		/// reattached in every case.
		/// </summary>
		private void SendTelegrams(List<Telegram> telegrams, DataGate dataGate)
		{
			if (ReferenceEquals(null, dataGate))
				return;
			BeginSelectionUpdate();
			_telegramsListView.SelectedItems.Clear();
			try
			{
				var multiple = telegrams.Count > 1;
				if (multiple)
					_telegramsHandler.BeginUpdate();
				foreach (var telegram in telegrams)
				{
					TelegramManager.SendTelegram(telegram, dataGate);
				}
				if (multiple)
					_telegramsHandler.EndUpdate();
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
			}
			EndSelectionUpdate(true);
		}

		/// <summary>
		/// Suspends the filter tree's counter updates for the whole batch, if that window exists,
		/// and resumes them once at the end. Each telegram then goes through AcceptTelegram. A null
		/// or empty list returns before anything is suspended.
		/// </summary>
		private void AcceptTelegrams(List<Telegram> telegrams)
		{
			if (ReferenceEquals(null, telegrams) || (telegrams.Count == 0))
				return;
			TelegramsFiltersManager filtersManager = null;
			var filtersWin = Arm.Current.GetElement<TelegramsFiltersTreeWindow>("TelegramsFiltersTreeWindow");
			if (!ReferenceEquals(null, filtersWin))
			{
				filtersManager = filtersWin.FiltersManager;
				filtersManager.SuspendUpdateCounters();
			}
			BeginSelectionUpdate();
			_telegramsListView.SelectedItems.Clear();
			try
			{
				var multiple = telegrams.Count > 1;
				if (multiple)
					_telegramsHandler.BeginUpdate();
				foreach (var telegram in telegrams)
				{
					AcceptTelegram(telegram);
				}
				if (multiple)
					_telegramsHandler.EndUpdate();
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
			}
			EndSelectionUpdate(true);
			if (!ReferenceEquals(null, filtersManager))
			{
				filtersManager.ResumeUpdateCounters(true);
			}
		}

		/// <summary>
		/// Handles one telegram; only the first matching case runs. Templates are skipped. An
		/// ignored telegram is restored to None. With the restriction flag set, regime and NOTAM
		/// telegrams become restrictions. Guide types are accepted and parsed. An incoming telegram
		/// is restored if it was already handled, and otherwise accepted after an optional
		/// confirmation. An outgoing telegram that matches none of these cases is left unchanged.
		/// </summary>
		private void AcceptTelegram(Telegram telegram)
		{
			if (ReferenceEquals(null, telegram))
				return;

			if (telegram.IsTemplate)
				return;

			if (telegram.IsIgnored)
			{
				// LocalChange is set before the update so the restore is published as a change
				// made locally.
				telegram.LocalChange = true;
				telegram.ProcessState = TelegramProcessState.None;
				TelegramManager.Current.UpdateTelegram(telegram, new TelegramChangedEventArgs
				                                                                  {
				                                                                  	Telegram = telegram,
				                                                                  	UpdateReson =
				                                                                  		TelegramUpdatedReason.TelegramProcessStateChanged
				                                                                  });

				Utils.Log.Add(string.Format("Телеграмма {0} восстановлена оператором", telegram.Identifier),LogRecordType.Information);
				return;

			}
			// Once a regime or NOTAM telegram reaches this branch, the method returns whether or
			// not a restriction was made. If CreateRestrictionFromTelegram returns null, the
			// telegram's state is left unchanged.
			if (CanCreateRestrictionsFromRegimeAndNotams)
			{
				if (telegram.IsRegime || telegram.Type == TelegramType.NOTAM)
				{
					Restriction r = RestrictionsManager.CreateRestrictionFromTelegram(telegram);
					if (!ReferenceEquals(null, r))
					{
						RestrictionsManager.AddRestriction(r);
						// Any NOTAM among the new restriction's sources is registered separately
						// with the restrictions manager.
						var notam = r.Sources.Find(s => s is Notam) as Notam;
						if (!ReferenceEquals(null, notam))
							RestrictionsManager.AddNotam(notam);

							// The Accepted state is what subscribers see through UpdateTelegram.
							// The state is then set to Processed on the object without a second
							// update call, so the object ends up Processed.
							telegram.ProcessState = TelegramProcessState.Accepted;
							TelegramManager.Current.UpdateTelegram(telegram, new TelegramChangedEventArgs
							                                                                  {
							                                                                  	Telegram = telegram,
							                                                                  	UpdateReson =
							                                                                  		TelegramUpdatedReason.	TelegramProcessStateChanged
							                                                                  });
							telegram.ProcessState = TelegramProcessState.Processed;
							// If the restrictions window exists, the new restriction is selected
							// there and that window is brought forward.
							var window = Arm.Current.GetElement<RestrictionsListWindow>("RestrictionsListWindow");
							if (!ReferenceEquals(null, window))
							{
								window.RestrictionsHandler.SelectItem(r, false);
								window.Activate();
							}

					}
					return;
				}
			}

			// Guide types use the same Accepted-then-Processed sequence and are then passed to
			// ParseGuidesTelegram, which dispatches on the telegram type.
			if (Telegram.IsGuidesType(telegram.Type))
			{
				telegram.ProcessState = TelegramProcessState.Accepted;
				TelegramManager.Current.UpdateTelegram(telegram, new TelegramChangedEventArgs
				                                                                  {
				                                                                  	Telegram = telegram,
				                                                                  	UpdateReson =
				                                                                  		TelegramUpdatedReason.
				                                                                  			TelegramProcessStateChanged
				                                                                  });
				telegram.ProcessState = TelegramProcessState.Processed;
				ParseGuidesTelegram(telegram);
				return;
			}
			if (telegram.Incoming)
			{
				// An incoming telegram that is already Accepted or Processed is put back to None.
				// This is why SetAcceptIgnoreTSB labels the button as restore in that case.
				if (telegram.ProcessState != TelegramProcessState.None)
				{

						telegram.LocalChange = true;
						telegram.ProcessState = TelegramProcessState.None;
						TelegramManager.Current.UpdateTelegram(telegram, new TelegramChangedEventArgs
						                                                                  {
						                                                                  	Telegram = telegram,
						                                                                  	UpdateReson =
						                                                                  		TelegramUpdatedReason.
						                                                                  			TelegramProcessStateChanged
						                                                                  });

						Utils.Log.Add(string.Format("Телеграмма {0} восстановлена оператором", telegram.Identifier),LogRecordType.Information);
					
				}
				else
				{
					bool accepted = true;
					// A telegram with an Ok result is accepted without a prompt. Otherwise, every
					// non-Ok record except NotSentInSocket is listed for the operator. If only
					// NotSentInSocket records are present, the list is empty and the telegram is
					// accepted without asking.
					if (telegram.Diagnostics.Result != DiagnosticType.Ok)
					{
						var sb = new StringBuilder();
						telegram.Diagnostics.Records.ForEach(delegate(DiagnosticRecord r)
						                                     	{
						                                     		if ((r.Type != DiagnosticType.Ok) &&
						                                     		    (r.Content != DiagnosticRecordContent.NotSentInSocket))
						                                     			sb.Append(r + "\r\n");
						                                     	});
						// The short-circuit shows the dialog only when there is something to list.
						// Answering anything but Yes leaves the telegram's state unchanged.
						accepted = (string.IsNullOrEmpty(sb.ToString()) ||
						            (MessageBoxWindow.Show(
						            	"При анализе сообщения " + telegram.Identifier +
						            	" были обнаружены следующие ошибки: \r\n " + sb, "Подтверждение",
						            	MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes));
					}
					if (accepted)
					{
						telegram.ProcessState = TelegramProcessState.Accepted;
						TelegramManager.Current.UpdateTelegram(telegram, new TelegramChangedEventArgs
						                                                                  {
						                                                                  	Telegram = telegram,
						                                                                  	UpdateReson =
						                                                                  		TelegramUpdatedReason.
						                                                                  			TelegramProcessStateChanged
						                                                                  });
						telegram.ProcessState = TelegramProcessState.Processed;

						Utils.Log.Add(string.Format("Телеграмма {0} обработана", telegram.Identifier), LogRecordType.Information);
					}
				}
			}
		}

		/// <summary>
		/// Only the eight listed types are dispatched. Any other type reaching here does nothing.
		/// </summary>
		private void ParseGuidesTelegram(Telegram telegram)
		{
			switch (telegram.Type)
			{
				case TelegramType.PLR:
					ParsePLRTelegram(telegram);
					break;
				case TelegramType.TVS:
					ParseTVSTelegram(telegram);
					break;
				case TelegramType.ARD:
					ParseARDTelegram(telegram);
					break;
				case TelegramType.KMP:
					ParseKMPTelegram(telegram);
					break;
				case TelegramType.TVT:
					ParseTVTTelegram(telegram);
					break;
				case TelegramType.SGM:
					ParseSGMTelegram(telegram);
					break;
				case TelegramType.TRS:
					ParseTRSTelegram(telegram);
					break;
				case TelegramType.MPL:
					ParseMPLTelegram(telegram);
					break;
			}
		}

		private void ParsePLRTelegram(Telegram telegram)
		{
			var rplFlights = new List<RPLFlight>();
		}

		private void ParseTVSTelegram(Telegram telegram)
		{
			var fleets = new List<Fleet>();
		}

		private void ParseARDTelegram(Telegram telegram)
		{
			var airports = new List<Airport>();
		}

		private void ParseKMPTelegram(Telegram telegram)
		{
			var companies = new List<Company>();
		}

		private void ParseTVTTelegram(Telegram telegram)
		{
			var mapPoints = new List<MapPoint>();
		}

		private void ParseSGMTelegram(Telegram telegram)
		{
			var airwaySegments = new List<AirwaySegment>();
		}

		private void ParseTRSTelegram(Telegram telegram)
		{
			var airways = new List<Airway>();
		}

		private void ParseMPLTelegram(Telegram telegram)
		{
			var flightRoutes = new List<FlightRoute>();
		}


		/// <summary>
		/// Uses the same suspend, clear-selection and batch pattern as AcceptTelegrams. A
		/// non-template telegram is marked Ignored and published one by one. Templates are
		/// collected and deleted after a single confirmation for all of them. Telegrams already
		/// marked Ignored stay so even if the user cancels the deletion.
		/// </summary>
		private void IgnoreTelegrams(List<Telegram> telegrams)
		{
			if (ReferenceEquals(null, telegrams) || (telegrams.Count == 0))
				return;
			TelegramsFiltersManager filtersManager = null;
			var filtersWin = Arm.Current.GetElement<TelegramsFiltersTreeWindow>("TelegramsFiltersTreeWindow");
			if (!ReferenceEquals(null, filtersWin))
			{
				filtersManager = filtersWin.FiltersManager;
				filtersManager.SuspendUpdateCounters();
			}
			BeginSelectionUpdate();
			_telegramsListView.SelectedItems.Clear();
			try
			{
				var multiple = telegrams.Count > 1;
				if (multiple)
					_telegramsHandler.BeginUpdate();
				var templates = new List<Telegram>();

				foreach (var telegram in telegrams)
				{
					if (telegram.IsTemplate)
					{
						templates.Add(telegram);
						continue;
					}
					{
						telegram.ProcessState = TelegramProcessState.Ignored;
						TelegramManager.Current.UpdateTelegram(telegram, new TelegramChangedEventArgs
						                                                                  {
						                                                                  	Telegram = telegram,
						                                                                  	UpdateReson =
						                                                                  		TelegramUpdatedReason.
						                                                                  			TelegramProcessStateChanged
						                                                                  });
					}
				}
				if(templates.Count > 0)
				{
					// The dialog offers only OK and Cancel, so any answer other than Cancel
					// deletes the templates. Each deletion is logged with the telegram.
					if(MessageBoxWindow.Show("Отмена удаления невозможна. Продолжить?", "Подтверждение удаления", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.Cancel)
					{
						foreach (Telegram telegram in templates)
						{
							TelegramManager.Telegrams.Remove(telegram);
							Utils.Log.Add("Телеграмма удалена диспетчером.", telegram,LogRecordType.Information);
						}
					}
				}
				if (multiple)
					_telegramsHandler.EndUpdate();
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
			}
			EndSelectionUpdate(true);
			if(!ReferenceEquals(null, filtersManager))
			{
				filtersManager.ResumeUpdateCounters(true);
			}
		}

		/// <summary>
		/// Copies each chosen file into the configured storage folder and records the copy's path
		/// in the telegram's SourceFiles. The folder is created if missing, and failure to create
		/// it abandons the whole operation. With no telegram, or with the dialog cancelled, nothing
		/// happens.
		/// </summary>
		private void AddSourceFiles(Telegram telegram)
		{
			if (ReferenceEquals(null, telegram))
				return;
			if (_openFileDialog.ShowDialog() == DialogResult.OK)
			{
				string localPath = Utils.Settings.PathToFilesStorage;
				if (!Directory.Exists(localPath))
				{
					try
					{
						Directory.CreateDirectory(localPath);
					}
					catch (Exception ex)
					{
						Utils.Log.Add(ex);
						return;
					}
				}
				foreach (string filename in _openFileDialog.FileNames)
				{
					// The copy's name is the UTC time in the pattern "yyyy.MM.dd HH.mm.ss - "
					// followed by the original file name, so the same file attached twice in
					// different seconds gets two distinct copies.
					string localFilename =
						Path.Combine(localPath,
									 DateTime.UtcNow.ToString("yyyy.MM.dd HH.mm.ss - ") + Path.GetFileName(filename));
					try
					{
						// File.Copy does not overwrite an existing file. A name clash within the
						// same second throws, and that file is logged and skipped without being
						// added to SourceFiles.
						File.Copy(filename, localFilename);
						telegram.SourceFiles.Add(localFilename);
					}

					catch (Exception e)
					{
						Utils.Log.Add(e);
					}
				}
				// Refreshing the row makes the attachment icon appear once SourceFiles is no
				// longer empty.
				_telegramsHandler.UpdateItem(telegram);
			}
		}

		/// <summary>
		/// With nothing selected, every row now in the list view is saved, which means only the
		/// filtered rows. Each telegram's Text is followed by the separator. The file is written as
		/// UTF-8. Any failure, including in the e-mail step, is logged and reported with the target
		/// path.
		/// </summary>
		private void SaveSelectedTelegramsToFile(bool sendByEmail)
		{
			_saveFileDialog.InitialDirectory = Path.GetFullPath(Utils.Settings.PathToTelegrams);
			if (_saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				string path = _saveFileDialog.FileName;
				var builder = new StringBuilder();
				var encoding = Encoding.UTF8;
				if (_telegramsListView.SelectedIndices.Count == 0)
				{
					for (int i = 0; i < _telegramsListView.Items.Count; i++)
						builder.Append(((Telegram)_telegramsListView.Items[i].Tag).Text + "\r\n\r\n\r\nНННН\r\n\r\n\r\n");
				}
				else
				{
					for (int i = 0; i < _telegramsListView.SelectedIndices.Count; i++)
						builder.Append(((Telegram)_telegramsListView.Items[_telegramsListView.SelectedIndices[i]].Tag).Text +
									   "\r\n\r\n\r\nНННН\r\n\r\n\r\n");
				}
				try
				{
					// WriteAllText replaces the content of an existing file, so the file holds
					// only the telegrams of this save.
					File.WriteAllText(path, builder.ToString(), encoding);
					if (sendByEmail)
					{
						CreateEMailMessageWindow window = new CreateEMailMessageWindow();
						
						ActiveUp.Net.Mail.Message message = new ActiveUp.Net.Mail.Message();
						// The e-mail attaches the file just written.
						message.Attachments.Add(path, true);

						window.Message = message;
						// The e-mail window is shown only after the file has been written, because
						// the message attaches that file.
						window.ShowDialogForm(null, null, true, true, true, FormBorderStyle.Sizable, this, "CreateEMailMessageWindow");


					}
				}
				catch (Exception ex)
				{
					Utils.Log.Add(ex);
					MessageBoxWindow.Show("Не удалось сохранить в файл \"" + path + "\".",
					                      "Сообщение", MessageBoxButtons.OK,
					                      MessageBoxIcon.None);
				}
			}
		}

		/// <summary>
		/// Only FileName, the first chosen file, is used. The form sets the direction and the
		/// content to import. The text is then handed to Manager.OnTextRecieved on a background
		/// task marked as coming from a file.
		/// </summary>
		private void AppendFromFile()
		{
			if (_openFileDialog.ShowDialog() == DialogResult.OK)
			{
				string fileName = _openFileDialog.FileName;

				var form = new AppendFromFileForm();
				form.TelegramEditorMode = false;
				form.OpenFileName = fileName;
				WindowsHandler.ShowDialogForm(form,
				                              delegate
				                              	{
				                              		if (form.DialogResult == DialogResult.OK)
				                              		{
				                              			// The form's values are read into locals before
				                              			// Dispose, because the background task runs after
				                              			// the form is gone.
				                              			string openFileName = form.OpenFileName;
				                              			bool incoming = form.Incoming;
				                              			string selectedContent = form.SelectedContent;
				                              			form.Dispose();
				                              			ParallelManager.ExecuteAsync(null,
				                              			                             () =>
				                              			                             Manager.OnTextRecieved(
				                              			                             	true, null,
				                              			                             	new
				                              			                             		TextRecievedArgs(
				                              			                             		openFileName, selectedContent,
				                              			                             		TelegramSource.File,
				                              			                             		incoming)),
				                              			                             "TelegramsListWindow.Manager.OnTextRecieved");
				                              		}
				                              	},
				                              null, "AppendFromFileForm");
			}
		}

		/// <summary>
		/// Sets both the sending and receiving time to the manager's current UTC time, adds the
		/// telegram to the manager, and raises the draft event so an editor can open it. The flag
		/// controls whether a recipient selection dialog is requested.
		/// </summary>
		private static void AddNewTelegram(Telegram newTelegram, bool showSelectRecipientsDialog = true)
		{
			newTelegram.TelegramReceivingDateTime = newTelegram.TelegramSendingDateTime = Manager.CurrentUTCTime;

			TelegramManager.Current.AddTelegram(newTelegram);
			TelegramManager.RaiseSelectedDraftTelegramEvent(newTelegram, showSelectRecipientsDialog);
		}

		/// <summary>
		/// Filters are cleared so the new telegram cannot be hidden by a filter the user left
		/// active.
		/// </summary>
		private void CreateClearTelegram(bool incoming)
		{
			var newTelegram = Telegram.CreateClearTelegram(incoming);
			_specialListView.ClearFilters(true);
			AddNewTelegram(newTelegram);
		}

		// телеграмма (как правило входящая) передается как параметр в случае, если создание телеграммы производится
		// на ее основе (Например, Ответ, Продление, Пересылка)
		private void CreateNewTelegramBaseOnTelegram(Telegram telegram, bool incoming)
		{
			// A null source does nothing. The recipient dialog is requested only when the source
			// telegram is a template, as passed in the last call below.
			if (ReferenceEquals(null, telegram))
				return;
			// Times are rounded to whole minutes. Sending and receipt get the same time, and the
			// last argument is that day's midnight.
			var time = Utils.RoundToMinutes(Manager.CurrentUTCTime);
			var newTelegram = telegram.CreateNewTelegramBaseOnTelegram(incoming);
			newTelegram = Telegram.GetTelegramWithTimes(newTelegram, time, time, time.Date, incoming);
			_specialListView.ClearFilters(true);
			AddNewTelegram(newTelegram, telegram.IsTemplate);
		}

		/// <summary>
		/// With no template, nothing happens. Times are set the same way as in
		/// CreateNewTelegramBaseOnTelegram, and the recipient dialog is always requested through
		/// AddNewTelegram's default.
		/// </summary>
		private void CreateTelegramFromTemplate(TelegramTemplate template, bool incoming = false)
		{
			if (ReferenceEquals(null, template))
				return;
			var time = Utils.RoundToMinutes(Manager.CurrentUTCTime);
			var newTelegram = Telegram.CreateTelegramFromTemplate(template, incoming);
			newTelegram = Telegram.GetTelegramWithTimes(newTelegram, time, time, time.Date, incoming);
			_specialListView.ClearFilters(true);
			AddNewTelegram(newTelegram);

		}

		/// <summary>
		/// Builds a forwarding copy with GetTransmitTelegram and adds it as a new draft, with
		/// filters cleared. A null telegram does nothing.
		/// </summary>
		private void TransmitTelegram(Telegram telegram)
		{
			if (ReferenceEquals(null, telegram))
				return;

			Telegram newTelegram = telegram.GetTransmitTelegram();
			_specialListView.ClearFilters(true);
			AddNewTelegram(newTelegram);
		}


		private void OnTelegramsListViewItemDrag(object sender, ItemDragEventArgs e)
		{
			var lvItem = (ListViewItem) e.Item;
			var telegram = (Telegram) lvItem.Tag;

			Form f = FindForm();
			if (!ReferenceEquals(null, f))
			{
				f.DoDragDrop(telegram, DragDropEffects.All);
			}
		}

		#endregion private

		#region visual

		/// <summary>
		/// Rebuilds the create drop-down in this order: new incoming, new outgoing, a separator,
		/// incoming and outgoing based on the current telegram, then one item per template. The
		/// second separator is added only when at least one template exists.
		/// </summary>
		private void UpdateCreateTelegramTemplatesList()
		{
			var controls = new List<ToolStripItem>();
			controls.Add(_createIncomingClearTelegram);
			controls.Add(_createOutgoingClearTelegram);
			controls.Add(new ToolStripSeparator());
			controls.Add(_createIncomingBaseOnTelegram);
			controls.Add(_createOutgoingBaseOnTelegram);
			// One item per template, tagged with it: the drop-down's ItemClicked creates the
			// telegram from the tagged template.
			lock (TelegramTemplate.Templates)
			{
				if (TelegramTemplate.Templates.Count > 0)
					controls.Add(new ToolStripSeparator());
				foreach (TelegramTemplate template in TelegramTemplate.Templates)
					controls.Add(new ToolStripMenuItem(template.Name) { Tag = template });
			}
			// Clearing and re-adding reuses the same four fixed items, so their Click handlers
			// stay attached.
			_createTelegramCMS.Items.Clear();
			_createTelegramCMS.Items.AddRange(controls.ToArray());
		}

		/// <summary>
		/// Can be called from any handler or thread. The work is deferred through
		/// GuiUtils.BeginInvoke to ExecuteUpdateButtonsState.
		/// </summary>
		private void UpdateButtonsState()
		{
			GuiUtils.BeginInvoke(this, ExecuteUpdateButtonsState, false);
		}

		/// <summary>
		/// The first selected row's telegram becomes the current selection, and an empty selection
		/// reports null. The save items are enabled whenever the list view has rows, since saving
		/// with nothing selected saves all rows.
		/// </summary>
		private void ExecuteUpdateButtonsState()
		{
			if (_telegramsListView.SelectedItems.Count == 0)
			{
				ClearCurrentSelectedTelegrams();
			}
			else
			{
				var telegram = (Telegram) _telegramsListView.SelectedItems[0].Tag;

				SetCurrentSelectedTelegrams(telegram);
			}
			SetAcceptIgnoreTSB();
			if (!ReferenceEquals(null, _saveToFileTSMI))
				_saveToFileTSMI.Enabled = _telegramsListView.Items.Count > 0;
			if (!ReferenceEquals(null, _saveToFileAndSendByEmailTSMI))
				_saveToFileAndSendByEmailTSMI.Enabled = _telegramsListView.Items.Count > 0;
		}

		/// <summary>
		/// Public, so other code can set the reported selection. The event fires only when the
		/// reference changes, so selecting the same telegram again is silent.
		/// </summary>
		public void SetCurrentSelectedTelegrams(Telegram telegram)
		{
			if (!ReferenceEquals(_currentSelectedTelegram, telegram))
			{
				_currentSelectedTelegram = telegram;
				RaiseCurrentSelectedTelegramChangedEvent(_currentSelectedTelegram);
			}
		}
		/// <summary>
		/// Raises the event every time, even when the current telegram is already null.
		/// </summary>
		public void ClearCurrentSelectedTelegrams()
		{
			_currentSelectedTelegram = null;
			RaiseCurrentSelectedTelegramChangedEvent(null);
		}

		/// <summary>
		/// Renders one row. The diagnostics result picks the icon, with "_ignore" appended for
		/// ignored telegrams: a Warning result on an ignored telegram gives
		/// "email_warning_ignore.png". Each sub-item is set only if its column exists, so the
		/// Source branch is skipped here because the constructor adds no Source column.
		/// </summary>
		private void UpdateListViewItem(ListViewItem listViewItem, object item)
		{
			var telegram = (Telegram) item;
			string imageKey = "_ok";
			switch (telegram.Diagnostics.Result)
			{
				case DiagnosticType.Ok:
					imageKey = "_ok";
					break;
				case DiagnosticType.Warning:
					imageKey = "_warning";
					break;
				case DiagnosticType.Error:
					imageKey = "_error";
					break;
			}
			string imageResultText = "email" + imageKey +
			                         (telegram.IsIgnored ? "_ignore" : "") +
									 ".png";
			if (listViewItem.SubItems.ContainsKey("Image"))
				listViewItem.SubItems["Image"].Tag = imageResultText;
			if (listViewItem.SubItems.ContainsKey("SelectionImage"))
				listViewItem.SubItems["SelectionImage"].Tag = listViewItem.Selected
				                                         	? "CheckBoxMiddle.png"
				                                         	: "CheckBoxUnchecked.png";
			if (listViewItem.SubItems.ContainsKey("ReadStateImage"))
				listViewItem.SubItems["ReadStateImage"].Tag = telegram.Readed
				                                         	? ""
				                                         	: "magnifier.png";

			if (listViewItem.SubItems.ContainsKey("Attachments"))
				listViewItem.SubItems["Attachments"].Tag = telegram.SourceFiles.Count > 0
				                                         	? "attach.png"
				                                         	: "";

			// Flight columns come from the telegram's SearchFlightInfo. When it is null, those
			// cells show "-", or an empty Reg.
			SearchFlightInfo sfi = telegram.SearchFlightInfo;
			bool hasSFI = !ReferenceEquals(null, sfi);
			if (listViewItem.SubItems.ContainsKey("Reg"))
				listViewItem.SubItems["Reg"].Text = hasSFI ? Utils.RP(sfi.RegNumber) : "";

			if (listViewItem.SubItems.ContainsKey("TelegramType"))
				listViewItem.SubItems["TelegramType"].Text = Utils.RP(EnumHandler.GetEnumDescription(telegram.Type));
			if (listViewItem.SubItems.ContainsKey("Source"))
				listViewItem.SubItems["Source"].Text = Utils.RP(EnumHandler.GetEnumDescription(telegram.Source));
			if (listViewItem.SubItems.ContainsKey("Sender"))
				listViewItem.SubItems["Sender"].Text = Utils.RP(telegram.Sender);
			
			// Only the day and time are shown. Day 5 at 09:07 is displayed as "05 0907".
			if(listViewItem.SubItems.ContainsKey("Date"))
				listViewItem.SubItems["Date"].Text = telegram.TelegramReceivingDateTime.ToString("dd HHmm");
			// Note: Channel number
			if (listViewItem.SubItems.ContainsKey("ChannelNumber"))
				listViewItem.SubItems["ChannelNumber"].Text = telegram.ChannelNumber;
			if (listViewItem.SubItems.ContainsKey("FlightNumber"))
				listViewItem.SubItems["FlightNumber"].Text = hasSFI && !string.IsNullOrEmpty(sfi.Number) ? Utils.RP(sfi.Number) : "-";
			// Prefers the resolved airport object's text, falls back to the raw airport string,
			// and shows "-" when both are missing. Destination below follows the same rule.
			if (listViewItem.SubItems.ContainsKey("Departure"))
				listViewItem.SubItems["Departure"].Text =
					Utils.RP(!hasSFI
					       	? "-"
					       	: (ReferenceEquals(null, sfi.DepAirport)
					       	   	? (string.IsNullOrEmpty(sfi.DepartureAirport) ? "-" : sfi.DepartureAirport)
					       	   	: sfi.DepAirport.ToString()));
			string str;
			if (listViewItem.SubItems.ContainsKey("DepartureTime"))
			{
				str = !hasSFI ? "" : sfi.DepartureTime;
				if (string.IsNullOrEmpty(str))
					str = "-";
				listViewItem.SubItems["DepartureTime"].Text = Utils.RP(str);
			}
			if (listViewItem.SubItems.ContainsKey("Destination"))
				listViewItem.SubItems["Destination"].Text =
					Utils.RP(!hasSFI
					       	? "-"
					       	: (ReferenceEquals(null, sfi.DestAirport)
					       	   	? (string.IsNullOrEmpty(sfi.ArrivialAirport) ? "-" : sfi.ArrivialAirport)
					       	   	: sfi.DestAirport.ToString()));
			if (listViewItem.SubItems.ContainsKey("Type"))
				listViewItem.SubItems["Type"].Text = !hasSFI || string.IsNullOrEmpty(sfi.AircraftType)
				                                     	? "-"
				                                     	: Utils.RP(sfi.AircraftType);
			// Rows not yet attached to a list view are filled but not redrawn.
			if (!ReferenceEquals(null, listViewItem.ListView))
				listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
		}

		/// <summary>
		/// Updates are skipped until work has started, and skipped for a telegram that is being
		/// edited. Otherwise the row refresh is deferred with sorting and filter checks left on.
		/// </summary>
		private void OnTelegramUpdated(object sender, TelegramUpdatedEventArgs e)
		{
			if (Manager.WorkStarted && !ReferenceEquals(null, e) && !ReferenceEquals(null, e.Telegram) && (!e.Telegram.IsEditing))
				GuiUtils.BeginInvoke(this, ExecuteOnTelegramUpdated, e.Telegram, false, false, false);
		}
		/// <summary>
		/// A change in a telegram's read state is refreshed with true passed where
		/// OnTelegramUpdated passes false, so marking a telegram as read does not trigger the usual
		/// re-sort and filter check.
		/// </summary>
		private void OnTelegramLookedStateChanged(object sender, EventArgs e)
		{
			var telegram = sender as Telegram;
			if (!ReferenceEquals(null, telegram) && (!telegram.IsEditing))
				GuiUtils.BeginInvoke(this, ExecuteOnTelegramUpdated, telegram,true, true, false);
		}

		/// <summary>
		/// A null telegram refreshes the whole list. Otherwise only its row is updated, and a
		/// selected row is scrolled into view afterwards, with any exception from that step
		/// ignored. If the updated telegram is the first selected one, the accept and ignore
		/// buttons are relabelled because its state may have changed.
		/// </summary>
		private void ExecuteOnTelegramUpdated(Telegram telegram, bool notSort = false, bool notCheckFiltersSatisfy = false)
		{
			if (ReferenceEquals(null, telegram))
			{
				_telegramsHandler.UpdateList();
				return;
			}
			_telegramsHandler.UpdateItem(telegram, delegate(UpdateListViewArgs args)
			                                       	{
														try
														{
			                                       		ListViewItem lvi = _telegramsHandler.FindListViewItem(telegram);
			                                       		if ((!ReferenceEquals(null, lvi)) && _telegramsListView.Items.Contains(lvi))
			                                       		{
			                                       			if (lvi.Selected)
			                                       				lvi.EnsureVisible();
			                                       		}
														}
														catch
														{}
			                                       	},
			                             notSort,notCheckFiltersSatisfy);

			if (_telegramsListView.SelectedIndices.Count > 0)
			{
				var selected = (Telegram)_telegramsListView.SelectedItems[0].Tag;
				if (ReferenceEquals(selected, telegram))
					SetAcceptIgnoreTSB();
			}
		}

		/// <summary>
		/// Safe to call from any handler. The text is built later in ExecuteUpdateHeaderText.
		/// </summary>
		public void UpdateHeaderText()
		{
			GuiUtils.BeginInvoke(this, ExecuteUpdateHeaderText, false);
		}

		/// <summary>
		/// The header is the active filter's name, or the default text when there is no named
		/// filter, followed by " - shown / total". With 12 of 340 telegrams passing the filter, the
		/// suffix is " - 12 / 340". The enclosing messages container, if present, gets the default
		/// text with the same counts.
		/// </summary>
		public void ExecuteUpdateHeaderText()
		{
			string filterAdd = "";
			if (ReferenceEquals(null, _telegramsHandler))
				Header = "Сообщения";
			else
			{
				filterAdd = string.Format(" - {0} / {1}",
				                          ReferenceEquals(null, _telegramsListView) ? 0 : _telegramsListView.Items.Count,
				                          ReferenceEquals(null, _telegramsHandler.Items) ? 0 : _telegramsHandler.Items.Count
				                         );
				Header = ((ReferenceEquals(null, _telegramsHandler.Filter) || string.IsNullOrEmpty(_telegramsHandler.Filter.Name))
				         	? "Сообщения"
				         	: _telegramsHandler.Filter.Name)
				         	  +
				         	  filterAdd;
			}
			var w = Arm.Current.GetElement<WindowContainer>("MessagesWindow");
			if (!ReferenceEquals(w, null))
			{
				w.Header = "Сообщения" + filterAdd;
			}
		}

		/// <summary>
		/// If the flight timetable window exists, its flight is centered and the telegram selection
		/// is ignored. Otherwise the first flight found for the selected telegram is used. Without
		/// a map manager, a selected telegram, or a matching flight, nothing happens.
		/// </summary>
		private void CenterMapOnFlightFromTelegram()
		{
			MapChartManager mm = App.Current.GetElement<MapChartManager>("MapChartManager");
			if (ReferenceEquals(null, mm))
				return;
			Flight f = null;
			var fw = App.Current.GetElement<FlightTimetableWindowParent>("FlightTimetableWindow");
			if (!ReferenceEquals(null, fw))
			{
				f = fw.Flight;
			}
			else
			{
				Telegram t = _telegramsHandler.GetSelectedItem<Telegram>();
				if (ReferenceEquals(null, t))
					return;
				List<Flight> flights = FlightManager.FindFlights(t);
				f = flights.Count > 0 ? flights[0] : null;
			}
			if (!ReferenceEquals(null, f))
				mm.CenterByObject(f);
		}

		/// <summary>
		/// Returns at once on a list without a toolbar, where _acceptTSB is null. With one row
		/// selected, an outgoing or template telegram makes the second button delete, and it is
		/// enabled for templates and for telegrams in the None state. Otherwise it ignores.
		/// </summary>
		private void SetAcceptIgnoreTSB()
		{
			if (ReferenceEquals(null, _acceptTSB))
				return;
			
			if (!ReferenceEquals(null, _ignoreTSB))
			{
				if(_telegramsListView.SelectedItems.Count == 0)
				{
				    _ignoreTSB.Enabled = false;
				}
				else if(_telegramsListView.SelectedItems.Count == 1)
				{
					var telegram = ((Telegram)_telegramsListView.SelectedItems[0].Tag);
					if(!telegram.Incoming || telegram.IsTemplate)
					{
						_ignoreTSB.Image = Resources.AllImages["cross.png"];
						_ignoreTSB.Text = "Удалить";
						_ignoreTSB.ToolTipText = "Удалить телеграмму";
					}
					else
					{
						_ignoreTSB.Image = Resources.AllImages["ignore.png"];
						_ignoreTSB.Text = "Игнорировать";
						_ignoreTSB.ToolTipText = "Игнорировать телеграмму";
					}
					_ignoreTSB.Enabled = telegram.IsTemplate || telegram.ProcessState == TelegramProcessState.None;
				}
				else
				{
					// With several rows selected, only telegrams in the None state count. Incoming
					// non-templates go to list1 and the rest to list2. For example, two incoming
					// None rows plus one outgoing Accepted row give list1 = 2 and list2 = 0, so
					// the button ignores and is enabled.
					var list1 = new List<Telegram>();
					var list2 = new List<Telegram>();
					for (int i = 0; i < _telegramsListView.SelectedItems.Count; i++)
					{
						var telegram = _telegramsListView.SelectedItems[i].Tag as Telegram;
						if (telegram.ProcessState == TelegramProcessState.None)
						{
							if(!telegram.Incoming || telegram.IsTemplate)
								list2.Add(telegram);
							else
								list1.Add(telegram);
						}
					}
					if (list1.Count > 0 && list2.Count > 0)
					{
						_ignoreTSB.Image = Resources.AllImages["cross.png"];
						_ignoreTSB.Text = "Удалить/Игнор.";
						_ignoreTSB.ToolTipText = "Удалить/Игнорироват выделенные телеграммы";
					}
					else if (list1.Count > 0)
					{
						_ignoreTSB.Image = Resources.AllImages["ignore.png"];
						_ignoreTSB.Text = "Игнорировать";
						_ignoreTSB.ToolTipText = "Игнорировать выделенные телеграммы";
					}
					else if (list2.Count > 0)
					{
						_ignoreTSB.Image = Resources.AllImages["cross.png"];
						_ignoreTSB.Text = "Удалить";
						_ignoreTSB.ToolTipText = "Удалить выделенные телеграммы";
					}
					_ignoreTSB.Enabled = list1.Count > 0 || list2.Count > 0;
				}
			}
			// The accept button follows the first selected telegram. With nothing selected, the
			// first row only decides whether send or accept is shown, and the button stays
			// disabled. An ignored telegram offers restore and a template disables the button. An
			// incoming telegram offers create, accept or restore. An outgoing telegram shows the
			// enabled send button.
			Telegram telegram1 = _telegramsListView.SelectedIndices.Count == 0
			                    	? null
			                    	: (Telegram) _telegramsListView.SelectedItems[0].Tag;
			bool multiple = false;
			bool acceptEnabled = false;
			string acceptText = "Утвердить";
			string acceptTT = "Утвердить телеграмму";
			Image acceptImage = null;
			acceptImage = Resources.AllImages["accept.png"];
			if (ReferenceEquals(null, telegram1))
			{
				if (_telegramsListView.Items.Count > 0)
				{
					telegram1 = (Telegram) _telegramsListView.Items[0].Tag;
					if (!ReferenceEquals(null, telegram1))
					{
						if (telegram1.Incoming)
							multiple = false;
						else
							multiple = true;
					}
				}
			}
			else if (telegram1.IsIgnored)
			{
				acceptEnabled = true;
				acceptImage = Resources.AllImages["accept.png"];
				acceptText = "Восстановить";
				acceptTT = "Восстановить телеграмму";
			}
			else if (telegram1.IsTemplate)
			{
				acceptEnabled = false;
				multiple = false;
			}
			else if (telegram1.Incoming)
			{
				if (CanCreateRestrictionsFromRegimeAndNotams && telegram1.IsRegime)
				{
					acceptEnabled = true;
					acceptImage = Resources.AllImages["accept.png"];
					acceptText = "Создать";
					acceptTT = "Создать режим";
				}
				else if (CanCreateRestrictionsFromRegimeAndNotams && telegram1.Type == TelegramType.NOTAM)
				{
					// A NOTAM with an Error result cannot be turned into a restriction from here.
					// Warnings are still allowed.
					acceptEnabled = telegram1.Diagnostics.Result != DiagnosticType.Error;
					acceptImage = Resources.AllImages["accept.png"];
					acceptText = "Создать";
					acceptTT = "Создать режим";
				}
				else if (telegram1.ProcessState == TelegramProcessState.None)
				{
					acceptEnabled = telegram1.Diagnostics.Result != DiagnosticType.Error;
					acceptImage = Resources.AllImages["accept.png"];
					acceptText = "Утвердить";
					acceptTT = "Утвердить телеграмму";
				}
				else
				{
					acceptEnabled = true;
					acceptImage = Resources.AllImages["accept.png"];
					acceptText = "Восстановить";
					acceptTT = "Восстановить телеграмму";
				}
			}
			else
			{
				acceptEnabled = true;
				multiple = true;
			}
			// Here "multiple" means the send button replaces the accept button. Visibility is
			// swapped only when the wrong button is showing, so repeated refreshes do not toggle
			// the buttons back and forth.
			if (multiple)
				if (!_sendTSSB.Visible)
				{
					_acceptTSB.Visible = false;
					_sendTSSB.Visible = true;
				}
			if (!multiple)
				if (!_acceptTSB.Visible)
				{
					_acceptTSB.Visible = true;
					_sendTSSB.Visible = false;
				}
			// Both buttons share one Enabled state, so the hidden one changes along with the
			// visible one.
			_sendTSSB.Enabled = _acceptTSB.Enabled = acceptEnabled;
			_acceptTSB.Image = acceptImage;
			_acceptTSB.Text = acceptText;
			_acceptTSB.ToolTipText = acceptTT;
		}



		#endregion visual

		#endregion public

		#region Component Designer generated code
		/// <summary>
		/// Disposes the designer's components container when disposing. The base class handles the
		/// controls themselves.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Stays null unless the designer adds components, so Dispose skips it in that case.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			_specialListView = new ControlsAndWindows.SpecialListView();
			SuspendLayout();
			// 
			// _specialListView
			// 
			_specialListView.Dock = System.Windows.Forms.DockStyle.Fill;
			_specialListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			_specialListView.Location = new System.Drawing.Point(0, 0);
			_specialListView.Margin = new System.Windows.Forms.Padding(0);
			_specialListView.Name = "_specialListView";
			_specialListView.Size = new System.Drawing.Size(269, 390);
			_specialListView.TabIndex = 1;
			// 
			// TelegramsListWindow
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(_specialListView);
			Margin = new System.Windows.Forms.Padding(0);
			Name = "TelegramsListWindow";
			Size = new System.Drawing.Size(269, 390);
			ResumeLayout(false);
		}
		#endregion

	}
}

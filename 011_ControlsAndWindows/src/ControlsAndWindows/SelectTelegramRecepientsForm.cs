/*
 * A recipient picker dialog that keeps three views of one selection in step: a checkable list of
 * address templates and addresses, a text box of space-separated addresses, and the
 * `_selectedAddresses` list behind both. Checking items rebuilds the selection from the checks and
 * rewrites the text. Typing rebuilds the selection from the regex matches and re-checks the items.
 * The `ItemChecked` and `TextChanged` handlers are unhooked around each programmatic change so one
 * view's update does not start another. Items are built when the form is shown and rebuilt
 * whenever the shared address or template lists change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BaseCommonLibrary;
using ZENDALOR;
using ControlsAndWindows.Common;

namespace ControlsAndWindows
{
	public partial class SelectTelegramRecepientsForm : Form, IVisualStyle
	{
		/// <summary>
		/// Hosts the inner `_listView`. The handler also renders into it.
		/// </summary>
		private SpecialListView _specialListView;
		private ListView _listView;
		private ListViewHandler _listViewHandler;
		/// <summary>
		/// Normalized to upper case, trimmed and without blank entries whenever `SetNewRecepents`
		/// writes it. It is the source for check states, button enabling and `_selectedContent`.
		/// </summary>
		private List<string> _selectedAddresses = new List<string>();
		private string _selectedContent;
		private int _checkCount;
		/// <summary>
		/// The `recipient` group captures a run of eight Unicode letters preceded by the start of
		/// the text or by whitespace.
		/// </summary>
		private readonly Regex _regex = new Regex(@"(^|\s+) (?<recipient> \p{L}{8})", Field.RegexOptions);

		public SelectTelegramRecepientsForm()
		{
			InitializeComponent();
			// In the designer, stop after the generated layout and skip building the list view and
			// wiring events.
			if (DesignMode)
				return;

			_uncheckAllButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			_saveAsPatternButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			_uncheckAllButton.Image = Resources.CBUnchecked;
			_saveAsPatternButton.Image = Resources.AllImages["saveHS.png"];
			_splitContainer.Panel1.Controls.Add(_specialListView = new SpecialListView());
			_specialListView.Dock = DockStyle.Fill;
			_specialListView.BorderStyle = BorderStyle.FixedSingle;
			// Later code reads and checks items on this inner view, not on the wrapper.
			_listView = _specialListView.ListView;
			_listView.MultiSelect = false;
			_listView.CheckBoxes = true;
			_listView.ShowItemToolTips = true;
			_listView.ShowGroups = false;
			InitializeEvents();
		}

		private void InitializeEvents()
		{
			InitializeListViewHandler();
			AftnAddress.Addresses.AfterChanged += OnListAfterChanged;
			TelegramTemplate.Templates.AfterChanged += OnListAfterChanged;
			_okButton.Click += (s, e) =>
			{
				DialogResult = DialogResult.OK;
				Close();
			};
			_cancelButton.Click += (s, e) =>
			{
				DialogResult = DialogResult.Cancel;
				Close();
			};
			_saveAsPatternButton.Click += (s, e) =>
			{
				// Same threshold that enables this button in `UpdateSelectedContent`: a template
				// needs at least two addresses.
				if (_selectedAddresses.Count < 2)
					return;
				TelegramTemplate telegramTemplate = new TelegramTemplate("Шаблон", "Адреса АФТН", _selectedContent, "", false);
				var addTelegramTemplatePropertyGridCover = new PropertyGridCover();
				addTelegramTemplatePropertyGridCover.ShowOkCancelButtons = true;
				addTelegramTemplatePropertyGridCover.PropertyGrid.HelpVisible = false;
				addTelegramTemplatePropertyGridCover.SetSelectedObject(telegramTemplate);
				addTelegramTemplatePropertyGridCover.ShowDialogForm(() =>
				{
					// The template joins the shared list only on OK. The property grid cover is
					// disposed in either case.
					if (addTelegramTemplatePropertyGridCover.Form.DialogResult == DialogResult.OK)
						TelegramTemplate.Templates.Add(telegramTemplate);
					addTelegramTemplatePropertyGridCover.Dispose();
				}, null, false, false, true, FormBorderStyle.SizableToolWindow, this, "AddTelegramTemplatePropertyGridCover", new Size(400, 200), true);
			};
			_uncheckAllButton.Click += (s, e) =>
			{
				// Clear the selection, then push it to the checks and the text without reading
				// checks back.
				SetNewRecepents(new List<string>());
				UpdateItemCheckedBySelectedAddresses();
				UpdateSelectedContent(false);
			};

			_listView.ItemChecked += OnListViewItemChecked;

			_listView.PreviewKeyDown += (s, e) =>
			{
			};

			// Typed characters are upper-cased so entered addresses match the upper-case
			// selection.
			_richTextBox.KeyPress += (s, e) =>
			{
				try
				{
					e.KeyChar = char.ToUpper(e.KeyChar);
				}
				catch (Exception exc)
				{
					Utils.WriteLineToConsole(exc.Message);
				}
			};

			_richTextBox.TextChanged += OnRichTextBoxTextChanged;

			// Items are loaded on `Shown`, after `ShowDialog(recepients)` has already set the
			// selection. The per-item callbacks then check the matching rows.
			Shown += (s, e) => UpdateItemsList();
			Load += (s, e) => VisualStyle.Apply(this);
		}

		private void InitializeListViewHandler()
		{
			_listViewHandler = new ListViewHandler("AFTN Addresses and Patterns", true);
			// Each item type gets its own render callback. Templates are drawn by
			// `TelegramTemplateUpdateListViewItem`, addresses by `AftnAddressUpdateListViewItem`.
			_listViewHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(TelegramTemplate), TelegramTemplateUpdateListViewItem));
			_listViewHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(AftnAddress), AftnAddressUpdateListViewItem));
			_listViewHandler.Columns = new List<ColumnHeaderInfo>();
			_listViewHandler.AddColumn("Image", "", 25, true, true, false);
			_listViewHandler.AddColumn("Column1", "Адрес", 120, false, false, true);
			_listViewHandler.AddColumn("Column2", "Описание", 400, false, false, true);
			_listViewHandler.SetColumnsDisplayIndexes();
			_listViewHandler.SpecialListView = _specialListView;
			// `UpdateItemsList` and the render callbacks unhook `ItemChecked` before filling
			// items. Removing before adding re-hooks exactly once, even if it was already
			// attached.
			_listViewHandler.UpdateWorkerCompleted += (s, e) =>
			{
				_listView.ItemChecked -= OnListViewItemChecked;
				_listView.ItemChecked += OnListViewItemChecked;
			};
		}

		private void OnListAfterChanged(object sender, ListEventArgs e)
		{
			// Invoked for changes to either shared list. The rebuild is handed to
			// `GuiUtils.BeginInvoke` with this form instead of running inline.
			GuiUtils.BeginInvoke(this, UpdateItemsList);
		}

		public string SelectedContent
		{
			get
			{
				return _selectedContent;
			}
		}

		public List<string> SelectedAddresses
		{
			get { return _selectedAddresses; }
			// Replaces the list reference itself. Later normalization clears and refills whichever
			// list is assigned here.
			set { _selectedAddresses = value; }
		}

		public virtual bool ItselfDefinesTheVisualStyle
		{
			get { return false; }
		}

		public virtual void ApplyVisualStyle()
		{
		}

		/// <summary>
		/// Preselects before the modal loop, so checks and text start from `recepients`.
		/// </summary>
		public DialogResult ShowDialog(List<string> recepients)
		{
			SelectRecepients(recepients);
			return ShowDialog();
		}

		public void SelectRecepients(List<string> recepients)
		{
			SetNewRecepents(recepients);
			UpdateItemCheckedBySelectedAddresses();
			UpdateSelectedContent(false);
		}

		private void SetNewRecepents(List<string> recepients)
		{
			// For example, `[" aaaabbbb", "  ", "ccccdddd "]` becomes `["AAAABBBB", "CCCCDDDD"]`.
			// The caller's list is not modified, because `ConvertAll` returns a new list.
			recepients = recepients.ConvertAll(r => r.ToUpper().Trim());
			recepients.RemoveAll(r => string.IsNullOrEmpty(r) || string.IsNullOrWhiteSpace(r));
			_selectedAddresses.Clear();
			_selectedAddresses.AddRange(recepients);
		}

		private void UpdateItemsList()
		{
			var list = new List<object>();
			var aftnAddressList = new List<object>();
			// Only templates in this group that were not generated from an address are shown. They
			// come first, followed by the addresses.
			list.AddRange(TelegramTemplate.Templates.FindAll(t => string.Compare(t.Group, "Адреса АФТН", true) == 0 && !t.CreateFromAftnAddress));
			// The shared list is copied under its own lock and then filtered on the copy.
			lock (AftnAddress.Addresses)
				aftnAddressList.AddRange(AftnAddress.Addresses);
			// Removes addresses equal to another one ignoring case, so each address appears once.
			aftnAddressList.RemoveEquals((a1, a2) => string.Compare((a1 as AftnAddress).Address, (a2 as AftnAddress).Address, true) == 0);
			list.AddRange(aftnAddressList);
			// Stays unhooked while the handler fills items, until `UpdateWorkerCompleted`
			// re-attaches it.
			_listView.ItemChecked -= OnListViewItemChecked;
			_listViewHandler.SetItems(list);
		}

		private void AftnAddressUpdateListViewItem(ListViewItem listViewItem, object item)
		{
			AftnAddress aftnAddress = (AftnAddress)item;
			if (listViewItem.SubItems.ContainsKey("Column1"))
				listViewItem.SubItems["Column1"].Text = aftnAddress.Address.RPNLT();
			if (listViewItem.SubItems.ContainsKey("Column2"))
			{
				string descr = aftnAddress.AgencyName;
				if (!string.IsNullOrEmpty(aftnAddress.Description))
					descr += (string.IsNullOrEmpty(descr) ? "" : "; ") + aftnAddress.Description;
				listViewItem.SubItems["Column2"].Text = descr.RPNLT();
			}
			// Setting `Checked` here would otherwise run `OnListViewItemChecked` and rewrite the
			// selection during rendering.
			_listView.ItemChecked -= OnListViewItemChecked;
			listViewItem.Checked = _selectedAddresses.Contains(aftnAddress.Address);
			if (!ReferenceEquals(null, listViewItem.ListView))
				listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
		}

		private void TelegramTemplateUpdateListViewItem(ListViewItem listViewItem, object item)
		{
			TelegramTemplate telegramTemplate = (TelegramTemplate)item;
			if (listViewItem.SubItems.ContainsKey("Column1"))
				listViewItem.SubItems["Column1"].Text = telegramTemplate.Name.RPNLT();
			if (listViewItem.SubItems.ContainsKey("Column2"))
				listViewItem.SubItems["Column2"].Text = telegramTemplate.Value.RPNLT();
			listViewItem.ToolTipText = telegramTemplate.Description;
			_listView.ItemChecked -= OnListViewItemChecked;
			// A template row is checked only when all of its addresses are already selected.
			listViewItem.Checked = GetTelegramTemplateCheckState(_selectedAddresses, GetAddressesFromTelegramTemplate(telegramTemplate));
			if (!ReferenceEquals(null, listViewItem.ListView))
				listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
		}

		/// <summary>
		/// With `true`, the selection is rebuilt from the checked address rows. Selected entries
		/// with no case-insensitive match in the shared address list are kept, so typed unknown
		/// addresses survive a check change.
		/// </summary>
		private void UpdateSelectedContent(bool updateSelectedAddressesByCheckedItems)
		{
			if (updateSelectedAddressesByCheckedItems)
			{
				List<string> recepients = new List<string>(GetCheckedAftnAddresses());
				List<string> wrongRecepient = _selectedAddresses.FindAll(s => ReferenceEquals(null, AftnAddress.Addresses.Find(a => string.Compare(a.Address, s, true) == 0)));
				recepients.AddRange(wrongRecepient);
				SetNewRecepents(recepients);
			}
			_saveAsPatternButton.Enabled = _selectedAddresses.Count > 1;
			_okButton.Enabled = _selectedAddresses.Count > 0;
			// Unhooked so writing the text does not re-parse it in `OnRichTextBoxTextChanged`.
			_richTextBox.TextChanged -= OnRichTextBoxTextChanged;
			_richTextBox.Text = _selectedContent = string.Join(" ", _selectedAddresses).Trim();
			_richTextBox.TextChanged += OnRichTextBoxTextChanged;
		}

		private List<string> GetCheckedAftnAddresses()
		{
			var aftnAddressList = new List<string>();
			for (int i = 0; i < _listView.Items.Count; i++)
			{
				ListViewItem listViewItem = null;
				// An index that fails to read is skipped rather than stopping the scan.
				try
				{
					listViewItem = _listView.Items[i];
				}
				catch { }
				if (ReferenceEquals(null, listViewItem))
					continue;
				if (listViewItem.Checked && listViewItem.Tag is AftnAddress)
					aftnAddressList.Add((listViewItem.Tag as AftnAddress).Address);
			}
			return aftnAddressList;
		}

		private void OnListViewItemChecked(object sender, ItemCheckedEventArgs e)
		{
			_listView.ItemChecked -= OnListViewItemChecked;
			// Toggling a template sets every address row contained in it to the template's new
			// state.
			if (e.Item.Tag is TelegramTemplate)
			{
				var telegramTemplate = e.Item.Tag as TelegramTemplate;
				var recepientList = GetAddressesFromTelegramTemplate(telegramTemplate);
				for (int i = 0; i < _listView.Items.Count; i++)
				{
					ListViewItem listViewItem = null;
					try
					{
						listViewItem = _listView.Items[i];
					}
					catch { }
					if (ReferenceEquals(null, listViewItem))
						continue;
					if (listViewItem.Tag is AftnAddress &&
						recepientList.Contains((listViewItem.Tag as AftnAddress).Address))
							listViewItem.Checked = e.Item.Checked;
				}
			}
			// Each template's check is then recomputed from the resulting address checks. For
			// example, unchecking one address also unchecks every template that lists it.
			var aftnAddressList = GetCheckedAftnAddresses();
			for (int i = 0; i < _listView.Items.Count; i++)
			{
				ListViewItem listViewItem = null;
				try
				{
					listViewItem = _listView.Items[i];
				}
				catch { }
				if (ReferenceEquals(null, listViewItem))
					continue;
				if (listViewItem.Tag is TelegramTemplate)
					listViewItem.Checked = GetTelegramTemplateCheckState(aftnAddressList, GetAddressesFromTelegramTemplate(listViewItem.Tag as TelegramTemplate));
			}
			_listView.ItemChecked += OnListViewItemChecked;
			UpdateSelectedContent(true);
		}

		private void OnRichTextBoxTextChanged(object sender, EventArgs e)
		{
			string content = _richTextBox.Text;

			var newRecepients = new List<string>();

			Field field = new Field();
			field.Custom(0, content.Length, content);
			var matches = _regex.Matches(content);
			for (int i = 0; i < matches.Count; i++)
			{
				var match = matches[i];
				if (!match.Success || match.Length <= 0)
					continue;
				var recipientGroup = match.Groups["recipient"];
				if (!recipientGroup.Success || recipientGroup.Length <= 0)
					continue;

				newRecepients.Add(recipientGroup.Value);

				var aftnAddressField = Field.Create(recipientGroup, FieldType.Recipient);

				field.Subfields.Add(aftnAddressField);
			}

			field.SearchUnidentifiedFields(content);

			var anyNotEmptyFields = new List<AnyNotEmptyField>();
			field.FindAllSubFieldsByType(anyNotEmptyFields, true);

			// The selection is replaced only when the parsed addresses differ from the current
			// ones as sets. The text box is not rewritten, so the user's typing stays as entered.
			List<string> recepientsToRemove = _selectedAddresses.FindAll(s => !newRecepients.Contains(s));
			List<string> recepientsToAdd = newRecepients.FindAll(s => !_selectedAddresses.Contains(s));
			if (recepientsToRemove.Count + recepientsToAdd.Count > 0)
			{
				// The parsed list replaces the selection whole, so an address deleted from the
				// text also disappears from the checks.
				SetNewRecepents(newRecepients);
				UpdateItemCheckedBySelectedAddresses();
				_saveAsPatternButton.Enabled = _selectedAddresses.Count > 1;
				_okButton.Enabled = _selectedAddresses.Count > 0;
				_selectedContent = string.Join(" ", _selectedAddresses).Trim();
			}
		}

		private void UpdateItemCheckedBySelectedAddresses(bool updateAftnAddress = true, bool updateTelegramTemplate = true)
		{
			_listView.ItemChecked -= OnListViewItemChecked;
			// With nothing selected, every row is unchecked, including templates whose address
			// list is empty.
			if (_selectedAddresses.Count == 0)
			{
				for (int i = 0; i < _listView.Items.Count; i++)
					_listView.Items[i].Checked = false;
			}
			else
				for (int i = 0; i < _listView.Items.Count; i++)
				{
					ListViewItem listViewItem = null;
					try
					{
						listViewItem = _listView.Items[i];
					}
					catch { }
					if (ReferenceEquals(null, listViewItem))
						continue;
					if (updateAftnAddress && listViewItem.Tag is AftnAddress)
						listViewItem.Checked = _selectedAddresses.Contains((listViewItem.Tag as AftnAddress).Address);
					if (updateTelegramTemplate && listViewItem.Tag is TelegramTemplate)
						listViewItem.Checked = GetTelegramTemplateCheckState(_selectedAddresses, GetAddressesFromTelegramTemplate(listViewItem.Tag as TelegramTemplate));
				}
			_listView.ItemChecked += OnListViewItemChecked;
		}

		/// <summary>
		/// Returns true when every template address is in `selectedAddresses`. For `["A", "B"]`
		/// against `{A, B, C}` the result is true; against `{A}` it is false. An empty template
		/// gives true.
		/// </summary>
		private static bool GetTelegramTemplateCheckState(List<string> selectedAddresses, List<string> addresses)
		{
			bool check = true;
			for (int i = 0; i < addresses.Count; i++)
				if (!selectedAddresses.Contains(addresses[i]))
				{
					check = false;
					break;
				}
			return check;
		}

		private static List<string> GetAddressesFromTelegramTemplate(TelegramTemplate template)
		{
			// Splits on the space character only, then trims and drops blanks. Case is left as
			// written in `Value`.
			var list = new List<string>(template.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
			list = list.ConvertAll(s => s.Trim());
			list.RemoveAll(s => string.IsNullOrEmpty(s) || string.IsNullOrWhiteSpace(s));
			return list;
		}
	}
}

/*
 * Wraps a details-mode list view in a user control that adds a toolbar for text search, a
 * collapsible panel of per-column filters, and printing or saving of HTML reports. Each search
 * text lives in the Tag of a Filter object. CompleteSearchFilter collects the filters whose text
 * is not empty into the single _searchFilter and asks the attached ListViewHandler to refresh the
 * list. Assigning ListViewHandler supplies the columns and user filters; CompleteSearchCMS then
 * builds the column menu, and UpdateFilters rebuilds the filter panels and the combined filter.
 * Print and save items set a variant on the report maker, then print its HTML or write it to a
 * file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseCommonLibrary;
using ControlsAndWindows.Common;

namespace ControlsAndWindows
{
	public partial class SpecialListView : UserControl, ZENDALOR.IVisualStyle
	{
		public SpecialListView()
		{
			InitializeComponent();

			if (DesignMode) return;

			_searchTSTB.Image = ZENDALOR.Resources.AllImages["filter.png"];

			_searchForward.Image = ZENDALOR.Resources.AllImages["arrow_right.png"];
			_searchBack.Image = ZENDALOR.Resources.AllImages["arrow_left.png"];

			_printTSSB.Image = ZENDALOR.Resources.AllImages["printer.png"];

			_saveTSSB.Image = ZENDALOR.Resources.AllImages["table_save.png"];

			_listView.SmallImageList = ZENDALOR.Resources.ImageList;

			_searchTSSB.DropDownDirection = ToolStripDropDownDirection.BelowLeft;

			GuiUtils.SetupContextMenuStrip(_searchCMS, true);
			GuiUtils.SetupContextMenuStrip(_printCMS, true);
			GuiUtils.SetupContextMenuStrip(_saveCMS, true);

			// The default report maker can be replaced through ReportMaker; ShowPrintSaveDialog
			// always reads the current one.
			_reportMaker = new SpecialListViewDefaultReportMaker(this);

			// Predicate for the toolbar text box: an item matches if the text is found in its main
			// text, in any visible column without a same-named user filter, or through any user
			// filter.
			_allSearchFilter = new Filter<ListViewItem>(
				"AllSearchFilter",
				(item, filter) =>
					{
						// Tag holds the raw box text and is trimmed here, so an empty or
						// whitespace-only text lets every item through.
						string text = ((string)_allSearchFilter.Tag).Trim();
						if (string.IsNullOrEmpty(text)) return true;

						if (Utils.CheckText(text, item.Text)) return true;

						for (int i = 0; i < _columns.Count; i++)
						{
							ColumnHeaderInfo column = _columns[i];

							if (!column.Visible) continue;

							// A column that has a user filter with the same name is skipped here
							// because the loop below checks it through that filter instead.
							Filter<ListViewItem> uc = _listViewHandler.UserFilters.Find(f => f.Name == column.Name);
							if (!ReferenceEquals(null, uc)) continue;

							ListViewItem.ListViewSubItem subItem = item.SubItems[column.Name];
							if (Utils.CheckText(text, subItem.Text)) return true;
						}

						for (int i = 0; i < _listViewHandler.UserFilters.Count; i++)
						{
							try
							{
								Filter<ListViewItem> userFilter = _listViewHandler.UserFilters[i];

								if (ReferenceEquals(null, userFilter)) continue;

								// The user filter's own Tag is swapped for the toolbar text only
								// for this call and put back after a successful Match, so its
								// per-panel text is kept; a filter that throws counts as no match.
								object beforeTag = userFilter.Tag;
								userFilter.Tag = text;
								bool match = userFilter.Match(item);
								userFilter.Tag = beforeTag;

								if (match) return true;
							}
							catch
							{
							}
						}

						return false;
					});
			// Starts empty so CompleteSearchFilter leaves this filter out until text is applied;
			// the predicate's string cast needs Tag to be a string.
			_allSearchFilter.Tag = "";

            _saveFileDialog = new SaveFileDialog
								 {
									 Filter = @"HTML Files (*.html)|*.html",
									 FilterIndex = 0,
									 FileName = "Report.html",
									 Title = @"Выберите файл для сохранения отчета",
									 InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
								 };

			// The JoinByAnd and InvertFilter setters sync the menu check marks even when the value
			// is unchanged, so these assignments set the initial check images.
			JoinByAnd = true;

			InvertFilter = false;

			// The field starts true, so assigning false passes the setter's change check and its
			// icon, caption and button-visibility updates run once.
			SearchInsteadOfFilter = false;

			InitializeEvents();
		}

		private void InitializeEvents()
		{
			// The visual style is applied on Load, once the control is in its parent, and not in
			// the constructor.
			Load += (s, e) => ZENDALOR.VisualStyle.Apply(this);

			// A letter or digit typed in the list replaces the search text with that character and
			// moves focus to the box with the caret at the end; the filter applies only on Enter
			// or Leave. Backspace clears a non-empty box and reapplies at once.
			_listView.KeyPress += (s, e) =>
									{
										if (char.IsLetterOrDigit(e.KeyChar))
										{
											_searchTSTB.Text = e.KeyChar.ToString();
											_searchTSTB.Select(_searchTSTB.TextLength, 0);
											_searchTSTB.Focus();
										}
										else if (e.KeyChar == (char)Keys.Back)
										{
											if (!string.IsNullOrEmpty(_searchTSTB.Text))
											{
												_searchTSTB.Text = "";
												UpdateAllSearchFilter();
											}
										}
									};

			// Cancelling a close caused by an item click keeps these menus open, so several
			// options can be toggled in one visit.
			_printCMS.Closing += (s, e) => e.Cancel = e.Cancel || e.CloseReason == ToolStripDropDownCloseReason.ItemClicked;
			_searchCMS.Closing += (s, e) => e.Cancel = e.Cancel || e.CloseReason == ToolStripDropDownCloseReason.ItemClicked;

			_searchCMS.ItemClicked += OnSearchContextMenuStripItemClicked;

			// The two join items act as a pair: each sets the flag, and the setter checks one item
			// and unchecks the other.
			_joinByAndTSMI.Click += (s, e) => JoinByAnd = true;
			_joinByOrTSMI.Click += (s, e) => JoinByAnd = false;

			_invertTSMI.Click += (s, e) => InvertFilter = !InvertFilter;

			_searchOrFilterTSMI.Click += (s, e) => SearchInsteadOfFilter = !SearchInsteadOfFilter;

			_clearTSB.Click += (s, e) => ClearFilters(false);

			_searchForward.Click += (s, e) =>
									{
										if (!ReferenceEquals(null, _listViewHandler)) _listViewHandler.SearchNext(true);
									};
			_searchBack.Click += (s, e) =>
									{
										if (!ReferenceEquals(null, _listViewHandler)) _listViewHandler.SearchNext(false);
									};

			// Both the button half and a right-click open the menu, so the split button acts as a
			// plain dropdown.
			_printTSSB.ButtonClick += (s, e) => _printTSSB.ShowDropDown();
			_printTSSB.MouseDown += (s, e) => {
									if (e.Button == MouseButtons.Right) _printTSSB.ShowDropDown();
									};

			_printFullTableTSMI.Click += (s, e) => ShowPrintSaveDialog(PrintVariants.FullTable, true);
			_printSelectedRowsTSMI.Click += (s, e) => ShowPrintSaveDialog(PrintVariants.SelectedRows, true);
			_printFullTableContentTSMI.Click += (s, e) => ShowPrintSaveDialog(PrintVariants.FullTableContent, true);
			_printSelectedRowsContentTSMI.Click += (s, e) => ShowPrintSaveDialog(PrintVariants.SelectedRowsContent, true);

			_saveTSSB.ButtonClick += (s, e) => _saveTSSB.ShowDropDown();
			_saveTSSB.MouseDown += (s, e) => {
									if (e.Button == MouseButtons.Right) _saveTSSB.ShowDropDown();
									};

			_saveFullTableTSMI.Click += (s, e) => ShowPrintSaveDialog(PrintVariants.FullTable, false);
			_saveSelectedRowsTSMI.Click += (s, e) => ShowPrintSaveDialog(PrintVariants.SelectedRows, false);
			_saveFullTableContentTSMI.Click += (s, e) => ShowPrintSaveDialog(PrintVariants.FullTableContent, false);
			_saveSelectedRowsContentTSMI.Click += (s, e) => ShowPrintSaveDialog(PrintVariants.SelectedRowsContent, false);

			// On the search button, the main half toggles the filter panel and a right-click opens
			// the options menu.
			_searchTSSB.ButtonClick += (s, e) => ShowSearchPanel = !ShowSearchPanel;
			_searchTSSB.MouseDown += (s, e) => {
									if (e.Button == MouseButtons.Right) _searchTSSB.ShowDropDown();
									};

			// Leaving the box reapplies only when its text differs from the applied text, which
			// avoids refreshing the list when nothing changed.
			_searchTSTB.Leave += (s, e) => {
									if (_searchTSTB.Text != (string)_allSearchFilter.Tag)
										UpdateAllSearchFilter();
									};
			_searchTSTB.KeyDown += (s, e) => {
									if (e.KeyCode == Keys.Return)
										UpdateAllSearchFilter();
									};

			_listView.PreviewKeyDown += (ss, ee) => { };
		}

		/// <summary>
		/// Copies the box text into the tag that the all-columns predicate reads, then rebuilds the
		/// combined filter and refreshes the list.
		/// </summary>
		void UpdateAllSearchFilter()
		{
			if (!ReferenceEquals(null, _allSearchFilter))
			{
				_allSearchFilter.Tag = _searchTSTB.Text;
				CompleteSearchFilter();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool JoinByAnd
		{
			get { return _searchFilter.JoinByAnd; }
			set
			{
				// The list is refreshed only on a real change, while the check marks and images
				// below are always brought in line with the stored flag.
				if (_searchFilter.JoinByAnd != value)
				{
					_searchFilter.JoinByAnd = value;

					if (!ReferenceEquals(null, _listViewHandler))
						_listViewHandler.UpdateList(null);
				}

				_joinByAndTSMI.Checked = _searchFilter.JoinByAnd;
				_joinByOrTSMI.Checked = !_searchFilter.JoinByAnd;

				_joinByAndTSMI.Image = _joinByAndTSMI.Checked ? ZENDALOR.Resources.CBChecked : ZENDALOR.Resources.CBUnchecked;
				_joinByOrTSMI.Image = _joinByOrTSMI.Checked ? ZENDALOR.Resources.CBChecked : ZENDALOR.Resources.CBUnchecked;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InvertFilter
		{
			get { return _searchFilter.Invert; }
			set
			{
				// Same pattern as JoinByAnd: refresh only on change, always sync the menu item.
				if (_searchFilter.Invert != value)
				{
					_searchFilter.Invert = value;

					if (!ReferenceEquals(null, _listViewHandler))
						_listViewHandler.UpdateList(null);
				}

				_invertTSMI.Checked = _searchFilter.Invert;

				_invertTSMI.Image = _invertTSMI.Checked ? ZENDALOR.Resources.CBChecked : ZENDALOR.Resources.CBUnchecked;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool SearchInsteadOfFilter
		{
			get { return _searchInsteadOfFilter; }
			set {
					// Forward and back buttons show only in search mode. CompleteSearchFilter
					// reruns so the list handler sees the new mode.
					if (_searchInsteadOfFilter != value)
					{
						_searchInsteadOfFilter = value;

						_searchTSSB.Image = _searchInsteadOfFilter ? ZENDALOR.Resources.AllImages["search.png"] : ZENDALOR.Resources.AllImages["filter.png"];

						_searchOrFilterTSMI.Image = _searchInsteadOfFilter ? ZENDALOR.Resources.AllImages["filter.png"] : ZENDALOR.Resources.AllImages["search.png"];
						_searchOrFilterTSMI.Text = _searchInsteadOfFilter ? "Фильтровать" : "Искать";

						_searchForward.Visible = _searchBack.Visible = _searchInsteadOfFilter;

						CompleteSearchFilter();
					}
				}
		}

		/// <summary>
		/// Combined filter passed to the list: CompleteSearchFilter rewrites its Filters list, and
		/// JoinByAnd and InvertFilter are stored on it.
		/// </summary>
		private readonly Filter<ListViewItem> _searchFilter = new Filter<ListViewItem>("", true, null);
		/// <summary>
		/// Per-column and user filters shown as panels; CompleteFiltersList rebuilds this list.
		/// </summary>
		private readonly List<Filter<ListViewItem>> _searchFilters = new List<Filter<ListViewItem>>();
		private bool _searchInsteadOfFilter = true;

		/// <summary>
		/// The default item content gives "" for null and ToString otherwise; line separators
		/// default to the platform newline.
		/// </summary>
		private ParamMethod<string, object> _printItemContent = (item) => ReferenceEquals(null, item) ? "" : item.ToString();
		private string _printItemContentSeparator = Environment.NewLine;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string PrintItemContentSeparator
		{
			get { return _printItemContentSeparator; }
			set { _printItemContentSeparator = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ParamMethod<string, object> PrintItemContent
		{
			get { return _printItemContent; }
			set { _printItemContent = value; }
		}

		private SpecialListViewReportMaker _reportMaker;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SpecialListViewReportMaker ReportMaker
		{
			get { return _reportMaker; }
			set { _reportMaker = value; }
		}

		private ListViewHandler _listViewHandler;

		private bool _showSearchPanel;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowSearchPanel
		{
			get { return _showSearchPanel; }
			set
			{
				// The field is set before the calls below because CompleteSearchFilter reads
				// ShowSearchPanel. Showing the panel rebuilds it, which also clears per-column
				// texts; hiding it drops panel filters from the combined filter.
				_showSearchPanel = value;

				if (ShowSearchPanel) UpdateFilters();
				else CompleteSearchFilter();

				_splitContainer.Panel1Collapsed = !_showSearchPanel;
			}
		}

		System.Collections.Generic.List<ColumnHeaderInfo> _columns;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ListViewHandler ListViewHandler
		{
			get { return _listViewHandler; }
			set
			{
				// Work runs only when a different handler is assigned: the column list is cached
				// from it, or set to null for no handler, then the menu and panels are rebuilt.
				if (!ReferenceEquals(_listViewHandler, value))
				{
					_listViewHandler = value;

					_columns = !ReferenceEquals(null, _listViewHandler) ? _listViewHandler.Columns : null;

					CompleteSearchCMS();

					UpdateFilters();
				}
			}
		}

		public T GetSelectedItem<T>()
		{
			// Returns the selected item's Tag cast to T only when exactly one row is selected;
			// with none or several it returns default(T). A Tag of another type makes the cast
			// throw.
			return _listView.SelectedItems.Count == 1 ? (T)_listView.SelectedItems[0].Tag : default(T);
		}

		public System.Collections.Generic.List<T> GetSelectedItems<T>()
		{
			System.Collections.Generic.List<T> res = new System.Collections.Generic.List<T>();

			// Tags are added in selection order, and an empty selection gives an empty list.
			foreach (ListViewItem lvi in _listView.SelectedItems)
			{
				res.Add((T)lvi.Tag);
			}

			return res;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Filter<ListViewItem> SearchFilter
		{
			get { return _searchFilter; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowToolStrip
		{
			get { return _toolStrip.Visible; }
			set { _toolStrip.Visible = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolStrip ToolStrip
		{
			get { return _toolStrip; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ListView ListView
		{
			get { return _listView; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolStripTextBox SearchTextBox
		{
			get { return _searchTSTB; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolStripSplitButton SearchSplitButton
		{
			get { return _searchTSSB; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolStripSplitButton SaveSplitButton
		{
			get { return _saveTSSB; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FlowLayoutPanel SearchPanel
		{
			get { return _flowLayoutPanel; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SplitContainer SplitContainer
		{
			get { return _splitContainer; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContextMenuStrip SearchContextMenuStrip
		{
			get { return _searchCMS; }
		}

		private void ShowPrintSaveDialog(PrintVariants variant, bool print)
		{
			// The variant must be set before GetHtmlReport, which builds the report from it.
			_reportMaker.PrintVariant = variant;

			string report = _reportMaker.GetHtmlReport();

			if (print)
				ReportService.Print(report, false, true, false);
			else if (_saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Any write failure, such as a locked file or a denied folder, is caught and
					// reported with a message box instead of being thrown.
					System.IO.File.WriteAllText(_saveFileDialog.FileName, report, System.Text.Encoding.UTF8);
				}
				catch (Exception)
				{
					MessageBoxWindow.Show("Не удалось сохранить файл с отчетом", "Сообщение", MessageBoxButtons.OK,
									  MessageBoxIcon.None);
				}
			}
		}

        public void CompleteSearchCMS()
		{
			// Clearing and re-adding the fixed items puts them first each time; the separators are
			// created anew because the old ones were dropped with Clear.
			_searchCMS.Items.Clear();

			_searchCMS.Items.Add(_searchOrFilterTSMI);

			_searchCMS.Items.Add(new ToolStripSeparator());

			_searchCMS.Items.Add(_invertTSMI);

			_searchCMS.Items.Add(_joinByAndTSMI);
			_searchCMS.Items.Add(_joinByOrTSMI);

			_searchCMS.Items.Add(new ToolStripSeparator());

			#region Columns

			if (!ReferenceEquals(null, _columns))
			{
				for (int i = 0; i < _columns.Count; i++)
				{
					ColumnHeaderInfo c = _columns[i];

					// Columns with empty header text get no menu item, the same rule
					// CompleteFiltersList uses for panels.
					if (string.IsNullOrEmpty(c.Text)) continue;

					ToolStripMenuItem cmsi = new ToolStripMenuItem(c.Text) { Checked = c.Visible };
					cmsi.Image = cmsi.Checked ? ZENDALOR.Resources.CBChecked : ZENDALOR.Resources.CBUnchecked;
					cmsi.Tag = c;

					_searchCMS.Items.Add(cmsi);
				}
			}

			#endregion
		}

		private void OnSearchContextMenuStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Only column items carry a ColumnHeaderInfo tag, so the fixed option items fall
			// through to their own Click handlers. Toggling a column changes its Visible flag, and
			// UpdateFilters then rebuilds the panels and the list columns.
			if (e.ClickedItem.Tag is ColumnHeaderInfo)
			{
				ToolStripMenuItem cmsi = (ToolStripMenuItem)e.ClickedItem;
				cmsi.Checked = !cmsi.Checked;

				cmsi.Image = cmsi.Checked ? ZENDALOR.Resources.CBChecked : ZENDALOR.Resources.CBUnchecked;

				(e.ClickedItem.Tag as ColumnHeaderInfo).Visible = cmsi.Checked;

				UpdateFilters();
			}
		}

		private void CompleteFiltersList()
		{
			_searchFilters.Clear();

			// _columns is non-null only while a handler is set, so UserFilters is not null past
			// this return.
			if (ReferenceEquals(null, _columns)) return;

			#region Columns

			for (int i = 0; i < _columns.Count; i++)
			{
				ColumnHeaderInfo column = _columns[i];

				if (string.IsNullOrEmpty(column.Text) || !column.Visible)
					continue;

				// A user filter named after the column takes that column's place; otherwise a
				// plain filter is made that matches the column's subitem text, and an empty or
				// whitespace text matches all.
				Filter<ListViewItem> filter = UserFilters.Find(f => f.Name == column.Name);

				if (ReferenceEquals(null, filter))
				{
					filter = new Filter<ListViewItem>(column.Text, (item, f) =>
																{
																	string text = ((string)f.Tag).Trim();
																	if (string.IsNullOrEmpty(text))
																		return true;

																	string itemText = item.SubItems[f.Parameters["ColumnHeaderName"].ToString()].Text;

																	return Utils.CheckText(text, itemText);
																});
				}

				if (!filter.Parameters.ContainsKey("ColumnHeaderName"))
					filter.Parameters.Add("ColumnHeaderName", column.Name);
				else
					filter.Parameters["ColumnHeaderName"] = column.Name;

				if (!filter.Parameters.ContainsKey("ColumnHeaderText"))
					filter.Parameters.Add("ColumnHeaderText", column.Text);
				else
					filter.Parameters["ColumnHeaderText"] = column.Text;

				// Rebuilding resets every column filter's text, so text typed in the panels is
				// lost each time UpdateFilters runs.
				filter.Tag = "";

				_searchFilters.Add(filter);
			}

			#endregion

			// User filters not already placed for a column are appended, so each appears once.
			_searchFilters.AddRange(UserFilters.FindAll(f => !_searchFilters.ContainsByRE(f)));
		}

		/// <summary>
		/// Layout height example: Width 400, each panel 156 wide and 26 tall with margins. The
		/// first panel sets h to 26 and the running widths 156, 312 and 468 follow; 468 reaches
		/// 400, so h becomes 52 and the width restarts at 156. The splitter then goes to 57.
		/// </summary>
		public void UpdateFilters()
		{
			CompleteFiltersList();

			_flowLayoutPanel.Controls.Clear();

			int targetWidth = Width;
			int currentWidth = 0;
			int h = 0;

			for (int i = 0; i < _searchFilters.Count; i++)
			{
				Filter<ListViewItem> filter = _searchFilters[i];

				if (!string.IsNullOrEmpty(filter.Name))
				{
					ColumnHeaderInfo chi = null;
					for (int j = 0; j < _listView.Columns.Count; j++)
						if (_listView.Columns[j].Text == filter.Name)
						{
							chi = _listView.Columns[j] as ColumnHeaderInfo;
							break;
						}

					// A filter whose name matches no ColumnHeaderInfo header, such as a custom
					// user filter, is always shown; one for a hidden column is left out.
					if (ReferenceEquals(null, chi) || chi.Visible)
					{
						FilterPanel fp = new FilterPanel();
						fp.Label = filter.Parameters.ContainsKey("ColumnHeaderText") ? filter.Parameters["ColumnHeaderText"].ToString() : filter.Name;
						fp.SpecialListView = this;
						fp.Filter = filter;

						if (h == 0) h = fp.Height + fp.Margin.Top + fp.Margin.Bottom;

						currentWidth += fp.Width + fp.Margin.Left + fp.Margin.Right;
						if (currentWidth >= targetWidth)
						{
							h += fp.Height + fp.Margin.Top + fp.Margin.Bottom;
							currentWidth = fp.Width + fp.Margin.Left + fp.Margin.Right;
						}

						_flowLayoutPanel.Controls.Add(fp);
					}
				}
			}

			try
			{
				// Any exception from setting the splitter distance, such as an out-of-range value
				// for the current size, is ignored so the rebuild still finishes.
				_splitContainer.SplitterDistance = h + 5;
			}
			catch
			{
			}

			if (!ReferenceEquals(null, _listViewHandler))
				_listViewHandler.UpdateListViewColumns();

			CompleteSearchFilter();
		}

		readonly Filter<ListViewItem> _allSearchFilter;

		/// <summary>
		/// Panel filters take part only while the panel is shown; the toolbar filter always does.
		/// </summary>
		public void CompleteSearchFilter()
		{
			_searchFilter.Filters.Clear();

			bool changed = false;
			string filterText = (string)_allSearchFilter.Tag;
			// Only empty text is tested here, so whitespace-only text still counts as active and
			// highlights the box, while the predicates treat it as empty.
			if (!string.IsNullOrEmpty(filterText))
			{
				changed = true;
				_searchFilter.Filters.Add(_allSearchFilter);
			}

			if (ShowSearchPanel)
				for (int i = 0; i < _searchFilters.Count; i++)
				{
					filterText = (string)_searchFilters[i].Tag;

					if (!string.IsNullOrEmpty(filterText))
					{
						changed = true;
						_searchFilter.Filters.Add(_searchFilters[i]);
					}
				}

			// The list is refreshed on every call, even when no filter changed.
			if (!ReferenceEquals(null, _listViewHandler))
				_listViewHandler.UpdateList(null);

			// A pink box with a border marks that at least one filter text is in effect.
			if (changed)
			{
				_searchTSTB.BackColor = Color.HotPink;
                _searchTSTB.BorderStyle = BorderStyle.FixedSingle;
			}
			else
			{
				_searchTSTB.BackColor = Color.White;
				_searchTSTB.BorderStyle = BorderStyle.None;
			}
		}

		#region IVisualStyle Members

		public virtual bool ItselfDefinesTheVisualStyle
		{
			get { return true; }
		}

		public virtual void ApplyVisualStyle()
		{
			// The panel colours are set after the shared style is applied so that it doesn't
			// overwrite them.
			ZENDALOR.VisualStyle.ApplyCurrentStyle(this, true);

			_splitContainer.Panel1.BackColor = SystemColors.Control;
			_splitContainer.Panel2.BackColor = SystemColors.Control;
		}

		#endregion

		/// <summary>
		/// Does in code what typing in the box and pressing Enter does.
		/// </summary>
		public void SetCommonFilter(string text)
		{
			_searchTSTB.Text = text;
			UpdateAllSearchFilter();
		}

		/// <summary>
		/// UpdateFilters only adds FilterPanel controls to the flow panel, so the cast holds.
		/// Clearing the panels first means the recompute below sees every text empty.
		/// </summary>
		public void ClearFilters(bool closeFiltersPanel)
		{
			_searchTSTB.Text = "";

			for (int i = 0; i < _flowLayoutPanel.Controls.Count; i++)
				(_flowLayoutPanel.Controls[i] as FilterPanel).ClearFilter(false);

			UpdateAllSearchFilter();

			if (closeFiltersPanel) ShowSearchPanel = !closeFiltersPanel;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Collections.Generic.List<Filter<ListViewItem>> UserFilters
		{
			get
			{
				// Null when no handler is attached.
				if (!ReferenceEquals(null, _listViewHandler)) return _listViewHandler.UserFilters;

				return null;
			}
		}

		/// <summary>
		/// One dialog instance is reused, so the file name chosen last is offered again on the next
		/// save.
		/// </summary>
		readonly SaveFileDialog _saveFileDialog;
    }
}

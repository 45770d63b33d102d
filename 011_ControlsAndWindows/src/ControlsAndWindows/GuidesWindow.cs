/*
 * Provides a tool window for browsing and editing reference lists (map points, volumes, airways,
 * routes, addresses, aircraft types, companies and others), and for merging them with a map loaded
 * from outside. A tree built by GuidesManager picks a GuidesNode, and CompleteList binds that
 * node's list, filter and ListViewHandler to the items list view. Selected rows feed the embedded
 * EditObjectWindow, the time-ranges list and the map chart selection. Loading a map starts
 * BeginMergeMode, which compares current and loaded lists and rebuilds the tree for side-by-side
 * merging. EndMergeMode either rebuilds the normal tree or stores merged guides in static fields
 * and closes the main form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BaseCommonLibrary;
using Visualization.OpenGL;
using ZENDALOR;
using ControlsAndWindows.Common;
using System.Threading;
using System.Text;
using System.Drawing;

namespace ControlsAndWindows
{
	/// <summary>
	/// Two constructors give two roles: the parameterless one builds the full browser, and the
	/// GuidesListEnum one reuses it as a check-box picker over a single list with OK and Cancel
	/// buttons.
	/// </summary>
	public class GuidesWindow : ToolWindow
	{
		/// <summary>
		/// Opens binary map files for LoadMapFromFile; the filter limits the choice to *.dat files.
		/// </summary>
		private OpenFileDialog _openMapFileDialog = null;
		/// <summary>
		/// Opens the CSV file for LoadFromCsv; the kind of content is given by the menu item that
		/// was clicked, not by the file.
		/// </summary>
		private OpenFileDialog _openCsvFileDialog = null;

		/// <summary>
		/// Kind of CSV that the current merge was loaded from; it is set back to None when the
		/// merge source is a binary file or the background import.
		/// </summary>
		private CsvFileType _csvFileType = CsvFileType.None;

		/// <summary>
		/// Builds tree nodes and list view handlers and holds the compare-result lists for each
		/// merged list; it is created in the constructor and replaced only through the
		/// GuidesManager property.
		/// </summary>
		private GuidesManager _guidesManager = null;		
		private ListView _itemsListView = null;
		
		/// <summary>
		/// Wraps the left (current) list view and raises SelectedIndexChanged for it; its Pause
		/// flag is used while the selection is mirrored from the right list.
		/// </summary>
		private ListViewSelectionManager _itemsLVSM = null;

		/// <summary>
		/// Right-hand list view, which shows the loaded side of each compare result; its panel is
		/// collapsed outside merge mode.
		/// </summary>
		private ListView _newItemsListView = null;
		private ListViewSelectionManager _newItemsLVSM = null;
		
		private ListView _timeRangesListView = null;

		/// <summary>
		/// List bound by the last CompleteList call; DeleteSelectedItems removes objects from it
		/// directly, so it must be the list the current handler displays.
		/// </summary>
		private IList _currentItemsList = null;
		/// <summary>
		/// Handler bound to the left list view; it is null after ClearListViews or EndMergeMode
		/// until a tree node is selected again.
		/// </summary>
		private ListViewHandler _currentLVH = null;
		/// <summary>
		/// Handler for the right list view; it is only non-null when the selected node has a merge
		/// handler, and it gets the same filter as _currentLVH.
		/// </summary>
		private ListViewHandler _currentLVH2 = null;

		/// <summary>
		/// Handlers keyed by id, filled from GuidesManager.CreateListViewHandlers; CompleteList and
		/// GetListViewHandlers index it with fixed keys, so a missing key raises
		/// KeyNotFoundException.
		/// </summary>
		private Dictionary<string, ListViewHandler> _listViewHandlers = new Dictionary<string,ListViewHandler>();

		private ContextMenuStrip _mapObjectContextMenu = null;
		/// <summary>
		/// Objects checked in CheckedMode, kept in the order they were checked; with
		/// AllowMultipleChecking off it holds at most one object.
		/// </summary>
		private List<object> _selectedItems = new List<object>();
		
		private bool _allowMultipleSelection = true;
		private bool _allowMultipleChecking = true;

		/// <summary>
		/// Shows the CRDiff rows of the single compare result selected in merge mode; it is emptied
		/// when zero or several results are selected.
		/// </summary>
		private ListViewHandler _diffLVH = null;
		private ListView _differencesListView = null;
		private ListViewHandler _timeRangesLVH = null;

		/// <summary>
		/// Selector passed to the last CompleteList call; GetFilterFromSelectorAndMergeFilter
		/// combines it with _mergeFilter.
		/// </summary>
		private IFilter _currentSelector = null;

		/// <summary>
		/// Coordinate whose AfterChanged event is subscribed so that its list row refreshes when it
		/// is edited; SelectCoordinate moves that subscription.
		/// </summary>
		private Coordinate _selectedCoordinate = null;

		/// <summary>
		/// Set when selecting a time range forced the time-range editor visible; the next focus on
		/// an items list hides the editor again and clears the flag.
		/// </summary>
		private bool _switchoffShowTimeRangeEditor = false;

		private ContextMenuStrip _differencesLVCMS = null;
		private ToolStripMenuItem _applyMergeToAllElementsTSMI = null;
		private ToolStripMenuItem _showRCDiffWindowTSMI = null;

		/// <summary>
		/// Result of the picker mode, set by the OK and Cancel buttons and exposed through the
		/// DialogResult property.
		/// </summary>
		private DialogResult _dialogResult = DialogResult.None;
		private bool _mergeMode = false;

		private List<ToolStripButton> _mergeButtons = new List<ToolStripButton>();
		private List<ToolStripButton> _mergeFiltersButtons = new List<ToolStripButton>();

		/// <summary>
		/// Compare results selected in merge mode, or null when none are selected; the merge
		/// decision buttons act on this list and are enabled from it.
		/// </summary>
		private List<ICompareResults> _currentCRs = null;

		/// <summary>
		/// Runs the map import off the UI thread; its completion handler starts merge mode with the
		/// imported map.
		/// </summary>
		private BackgroundWorker _importMapWorker = null;
		private ToolStripSeparator _mergeTSS;

		/// <summary>
		/// Objects this window has selected on the map chart, so it can unselect them later;
		/// multi-selection adds at most MaxCountOfSelectedObjects of them.
		/// </summary>
		private List<object> _lastObjects = new List<object>();

		/// <summary>
		/// Object added by CreateNewInstance that is waiting to be selected once the handler
		/// finishes refreshing after the add.
		/// </summary>
		private object _newElement = null;

		private EditObjectWindow _editWindow = null;

		/// <summary>
		/// Upper bound on how many objects a multi-row selection highlights on the map chart; later
		/// objects in the selection are skipped.
		/// </summary>
		public int MaxCountOfSelectedObjects = 30;
		/// <summary>
		/// Filter built from the pressed merge-filter buttons; it is null when none is pressed or
		/// when not in merge mode.
		/// </summary>
		private IFilter _mergeFilter;

		/// <summary>
		/// Object, or IList of objects, to select after the handler's first update in picker mode;
		/// it is cleared once used.
		/// </summary>
		private object _selectedObject = null;

		private IContainer components = null;
		private SplitContainer _mainSC;
		private TreeView _guidesTreeView;
		private SplitContainer _slvPgSC;
		private ToolStrip _toolStrip;
		private SplitContainer _oldNewItemsSC;
		private SpecialListView _specialListView;
		private SpecialListView _newSpecialListView;
		private Button _okButton;
		private Button _cancelButton;
		private ToolStripButton _endMergeModeTSB;
		private ToolStripButton _cancelMergeModeTSB;
		private ToolStripButton _createNewTSB;
		private ToolStripButton _deleteTSB;
		private ToolStripSplitButton _mergeTSSB;
		private ContextMenuStrip _mergeCMS;
		private ToolStripButton _validateAllMapTSB;
		private SplitContainer _differencesSC;
		private TableLayoutPanel _mainTableLayoutPanel;
		private TableLayoutPanel _buttonsTableLayoutPanel;
		private SpecialListView _differencesSLV;
		private SpecialListView _timeRangesSLV;
		private SplitContainer _guidesTreeViewSC;
		private SRichTextBox _richTextBox;
		
		/// <summary>
		/// Builds the window, wires its controls to handlers and fills the guides tree; the order
		/// matters because later steps use handlers and controls created earlier.
		/// </summary>
		public GuidesWindow()
		{
			InitializeComponent();

			// At design time only the designer layout exists; none of the runtime controls,
			// handlers or events are created.
			if (DesignMode) return;

			_editWindow = new EditObjectWindow();
			_slvPgSC.Panel2.Controls.Add(_editWindow);
			// Leaves the edit panel its minimum width plus 5 pixels; for example, a container 827
			// wide with a 300-wide minimum puts the splitter at 522.
			_slvPgSC.SplitterDistance = _slvPgSC.Size.Width - _editWindow.MinimumSize.Width - 5;
			_slvPgSC.Panel2MinSize = _editWindow.MinimumSize.Width;

			_editWindow.Dock = DockStyle.Fill;
			_editWindow.UseBeginEndEdit = false;
			_editWindow.ShowOkCancelButton = false;
			_editWindow.DontHideEditors = true;
			_editWindow.AutoSelectOnSetEditObject = true;
			_editWindow.ShowInGuidesButton.Visible = false;
			_editWindow.PropertyGridCover.PropertyGrid.PropertySort = PropertySort.Categorized;

			// The wrapped ListView is configured directly: full-row selection, selection that
			// stays visible without focus, tooltips and multi-select.
			_itemsListView = _specialListView.ListView;
			_itemsListView.FullRowSelect = true;
			_itemsListView.HideSelection = false;
			_itemsListView.ShowItemToolTips = true;
			_itemsListView.MultiSelect = true;
			
			_newItemsListView = _newSpecialListView.ListView;
			_newItemsListView.FullRowSelect = true;
			_newItemsListView.HideSelection = false;
			_newItemsListView.ShowItemToolTips = true;
			_newItemsListView.MultiSelect = true;
			
			// The decision buttons are added to _toolStrip here, before the filter buttons that
			// are appended further down.
			_mapObjectContextMenu = GuiUtils.GetNewContextMenuStrip(true);
			InitializeMergeButtons();

			// Builds the load drop-down: the import item, then the four CSV kinds, then the binary
			// file, with separators between the groups.
			_mergeCMS = GuiUtils.GetNewContextMenuStrip(true);
			_mergeCMS.Items.Add(_loadMapFromZentenorTSMI);
			_mergeCMS.Items.Add(new ToolStripSeparator());
			_mergeCMS.Items.Add(_loadZonesFromCsvTSMI);
			_mergeCMS.Items.Add(_loadTracesFromCsvTSMI);
			_mergeCMS.Items.Add(_loadPointsFromCsvTSMI);
			_mergeCMS.Items.Add(_loadRoutesFromCsvTSMI);
			_mergeCMS.Items.Add(new ToolStripSeparator());
			_mergeCMS.Items.Add(_loadMapFromFileTSMI);

			_mergeTSSB.DropDown = _mergeCMS;

			_openMapFileDialog = new OpenFileDialog();
			_openMapFileDialog.Filter = "Map Files (*.dat)|*.dat";
			_openMapFileDialog.FilterIndex = 0;
			_openMapFileDialog.InitialDirectory = Application.StartupPath;
			_openMapFileDialog.Multiselect = false;

			_openCsvFileDialog = new OpenFileDialog();
			_openCsvFileDialog.Filter = "CSV Files (*.csv)|*.csv";
			_openCsvFileDialog.FilterIndex = 0;
			_openCsvFileDialog.InitialDirectory = Application.StartupPath;
			_openCsvFileDialog.Multiselect = false;

			// specialListView tool strip
			_specialListView.ToolStrip.Items.Add(_createNewTSB);
			_specialListView.ToolStrip.Items.Add(_deleteTSB);
			_specialListView.ToolStrip.Items.Add(_mergeTSS = new ToolStripSeparator());
			_specialListView.ToolStrip.Items.Add(_mergeTSSB);
			_specialListView.ToolStrip.Items.Add(_validateAllMapTSB);

			// _importMapWorker
			_importMapWorker = new BackgroundWorker();
			// DoWork runs on a pool thread and RunWorkerCompleted runs back on the UI thread, so
			// merge mode is entered only from the completion handler.
			_importMapWorker.DoWork += new DoWorkEventHandler(OnImportMapWorkerDoWork);
			_importMapWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnImportMapWorkerRunWorkerCompleted);

			// Image keys for the guides tree, taken from the check-box resources.
			ImageList imageList = new ImageList();
			imageList.Images.Add("unselected", Resources.CBUnchecked);
			imageList.Images.Add("selected", Resources.CBMiddle);

			_guidesTreeView.ImageList = imageList;

			// The differences handler renders CRDiff rows through UpdateDiffListViewItem; the two
			// check-box columns choose which side's value the merge keeps.
			_diffLVH = new ListViewHandler("Differences", true);
			_diffLVH.SupportIconsInColumns = true;
			_diffLVH.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(CRDiff), new UpdateListViewItem(UpdateDiffListViewItem)));
			_diffLVH.Columns = new List<ColumnHeaderInfo>();
			_diffLVH.AddColumn("SelectionImage", "", 25, true, true, true);
			_diffLVH.AddColumn("Image", "", 25, true, true, true);
			_diffLVH.AddColumn("Property", "Свойство", 150, false, false, true);
			_diffLVH.AddColumn("OldValueCheckBox", "", 25, true, true, false);
			_diffLVH.AddColumn("OldValue", "Значение", 150, false, false, true);
			_diffLVH.AddColumn("NewValueCheckBox", "", 25, true, true, false);
			_diffLVH.AddColumn("NewValue", "Новое значение", 150, false, false, true);
			_diffLVH.SetColumnsDisplayIndexes();
			_diffLVH.SpecialListView = _differencesSLV;

			_differencesListView = _differencesSLV.ListView;
			_differencesListView.MultiSelect = true;

			_differencesLVCMS = ControlsAndWindows.Common.GuiUtils.GetNewContextMenuStrip(true);
			_differencesListView.ContextMenuStrip = _differencesLVCMS;

			_applyMergeToAllElementsTSMI = new ToolStripMenuItem("Применить ко всем элементам");
			_showRCDiffWindowTSMI = new ToolStripMenuItem("Показать окно сравнения");
			_differencesLVCMS.Items.Add(_applyMergeToAllElementsTSMI);
			_differencesLVCMS.Items.Add(_showRCDiffWindowTSMI);

			_differencesSLV.ShowToolStrip = false;

			_differencesSLV.Dock = DockStyle.Fill;
			
			// TimeRanges handler
			_timeRangesLVH = new ListViewHandler("GuidesTimeRanges", true);
			_timeRangesLVH.SupportIconsInColumns = true;
			_timeRangesLVH.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(Pair<object, TimeRange>), new UpdateListViewItem(UpdateTimeRangeListViewItem)));
			_timeRangesLVH.Columns = new List<ColumnHeaderInfo>();
			_timeRangesLVH.AddColumn("SelectionImage", "", 25, true, true, true);
			_timeRangesLVH.AddColumn("Image", "", 25, true, true, true);
			_timeRangesLVH.AddColumn("Restriction", "", 150, false, false, true);
			_timeRangesLVH.AddColumn("Kind", "Тип", 150, false, false, true);
			_timeRangesLVH.AddColumn("Begin", "Начало", 150, false, false, true);
			_timeRangesLVH.AddColumn("End", "Конец", 150, false, false, true);
			_timeRangesLVH.AddColumn("IntervalOfClosing", "Закр.", 40, false, true, true);
			_timeRangesLVH.AddColumn("IsShortTerm", "КО", 40, false, true, true);
			_timeRangesLVH.AddColumn("Bottom", "Мин.высота", 100, false, false, true);
			_timeRangesLVH.AddColumn("Top", "Макс.высота", 100, false, false, true);
			_timeRangesLVH.AddColumn("Comment", "Комментарий", 200, false, false, true);
			_timeRangesLVH.SetColumnsDisplayIndexes();
			_timeRangesLVH.SpecialListView = _timeRangesSLV;

			_timeRangesListView = _timeRangesSLV.ListView;
			// Single selection, because the selected row is loaded into the one TimeRangeEditor.
			_timeRangesListView.MultiSelect = false;
			
			_timeRangesSLV.Dock = DockStyle.Fill;
			_timeRangesSLV.BringToFront();

			// Builds one filter for each CompareResultsType value, so the user can choose which
			// kinds of compare result the merge lists show.
			List<Filter<ICompareResults>> mergeSelectors = new List<Filter<ICompareResults>>();
			mergeSelectors.Add(new Filter<ICompareResults>("Равные", new FilterMethod<ICompareResults>((ICompareResults cr, Filter<ICompareResults> f) => { return cr.Type == CompareResultsType.ExistInBothListAndEquals; })));
			mergeSelectors.Add(new Filter<ICompareResults>("Не равные", new FilterMethod<ICompareResults>((ICompareResults cr, Filter<ICompareResults> f) => { return cr.Type == CompareResultsType.ExistInBothListButNotEquals; })));
			mergeSelectors.Add(new Filter<ICompareResults>("Только во втором", new FilterMethod<ICompareResults>((ICompareResults cr, Filter<ICompareResults> f) => { return cr.Type == CompareResultsType.NotExistInFirstList; })));
			mergeSelectors.Add(new Filter<ICompareResults>("Только в первом", new FilterMethod<ICompareResults>((ICompareResults cr, Filter<ICompareResults> f) => { return cr.Type == CompareResultsType.NotExistInSecondList; })));

			foreach (Filter<ICompareResults> filter in mergeSelectors)
			{
				// Every button except the one for equal results starts pressed, so by default the
				// merge filter is built from the three non-equal filters.
				bool pressed = filter.Name != "Равные";
				ToolStripButton tsb = new ToolStripButton(filter.Name);
				tsb.Image = pressed ? Resources.CBChecked : Resources.CBUnchecked;
				tsb.Tag = new Pair<bool, IFilter>(pressed, filter); 
				
				// Each click flips the pressed flag in the button's Tag, swaps the check image and
				// rebuilds the merge filter for both lists.
				tsb.Click += delegate(object s, EventArgs e)
				{
					ToolStripButton sb = s as ToolStripButton;
					Pair<bool, IFilter> p = sb.Tag as Pair<bool, IFilter>;
					p.First = !p.First;
					sb.Image = p.First ? Resources.CBChecked : Resources.CBUnchecked;

					UpdateMergeFilter();
				};
				_mergeFiltersButtons.Add(tsb);
			}			

			_cancelMergeModeTSB.Image = Resources.AllImages["cross.png"];
			_endMergeModeTSB.Image = Resources.AllImages["disk.png"];

			_toolStrip.Items.Add(new ToolStripSeparator());
			_toolStrip.Items.AddRange(_mergeFiltersButtons.ToArray());

			// guidesManager
			_guidesManager = Arm.Current.CreateGuidesManager();

			_guidesManager.GuidesTreeView = _guidesTreeView;

			// InitializeListViewHandlers
			InitializeListViewHandlers();

			BuildGuidesTree(false);

			// Called with no objects to start from an empty edit window, empty time ranges and no
			// map selection.
			SetSelectedObjects();

			_richTextBox.ReadOnly = true;
			_richTextBox.BackColor = SystemColors.Window;

			// Puts the window in normal browsing state: no merge, tree visible and the rich text
			// box collapsed.
			this.MergeMode = false;
			this.CheckedMode = false;
			this.ShowRichTextBox = false;
			this.Header = "Справочники";
			this.ImageKey = "book_open.png";

			// Runs last because several handlers use fields set above, and it creates the
			// selection managers for both list views.
			InitializeEvents();
		}

		/// <summary>
		/// Picker mode: shows only the given list with check boxes and OK/Cancel, optionally
		/// filtered by selector, and selects selectedObject once the list has loaded.
		/// </summary>
		public GuidesWindow(GuidesListEnum list, BaseCommonLibrary.IFilter selector = null, object selectedObject = null)
			: this()
		{
			// Looks up the handler and loads the list's items into it, so the one-shot completion
			// handler below fires after that load.
			ListViewHandler handler = GetListViewHandlers(list);		

			if (!object.ReferenceEquals(null, selectedObject))
			{
				_selectedObject = selectedObject;
				handler.UpdateWorkerCompleted += new EventHandler<UpdateListViewArgs>(OnCurrentLVHUpdateWorkerCompleted);
			}

			// The differences and time-ranges pane is not needed when picking.
			_differencesSC.Panel2Collapsed = true;
			this.CheckedMode = true;

			// Binds the list read-only, which disables create and delete.
			CompleteList(list, selector);
		}

		/// <summary>
		/// Wires every control event; it runs once from the constructor, after the controls and
		/// handlers exist.
		/// </summary>
		private void InitializeEvents()
		{
			// this
			Load += delegate(object s, EventArgs e)
			{
				VisualStyle.Apply(this);

				// linux
				if (RunSettings.Linux)
				{
					try
					{
						UpdateNodesText(true);
						UpdateNodesText(false);
					}
					catch (Exception exc) { Utils.Log.Add(exc); }
				}
			};
			
			_mapObjectContextMenu.Opening += new CancelEventHandler(MapObjectContextMenuPopup);

			// OK and Cancel record the result and, when the window is hosted in a form, pass the
			// result to that form and close it.
			_okButton.Click += (object s, EventArgs e) =>
			{
				_dialogResult = DialogResult.OK;

				if (object.ReferenceEquals(null, _form)) return;

				_form.DialogResult = _dialogResult;
				_form.Close();
			};

			_cancelButton.Click += (object s, EventArgs e) =>
			{
				_dialogResult = DialogResult.Cancel;

				if (object.ReferenceEquals(null, _form)) return;

				_form.DialogResult = _dialogResult;
				_form.Close();
			};

			_createNewTSB.Click += (object s, EventArgs e) =>
			{
				CreateNewInstance();
			};

			_deleteTSB.Click += (object s, EventArgs e) =>
			{
				DeleteSelectedItems();
			};

			_validateAllMapTSB.Click += (object s, EventArgs e) =>
			{
				ValidateAllMap();
			};

			// Enter, Space and Delete reach OnItemsListViewPreviewKeyDown; a double click opens or
			// centres the selected item like Enter.
			_itemsListView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(OnItemSelectionChanged);
			_itemsListView.PreviewKeyDown += new PreviewKeyDownEventHandler(OnItemsListViewPreviewKeyDown);
			_itemsListView.MouseDoubleClick += (object s, MouseEventArgs e) =>
			{
				OnDoubleClickOrEnter(s as ListView);
			};

			_newItemsListView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(OnItemSelectionChanged);

			// Both selection managers route to one handler, which works out the side from the
			// sender and mirrors the selection to the other list in merge mode.
			_itemsLVSM = new ListViewSelectionManager(_itemsListView, "GuidesWindowItems");
			_newItemsLVSM = new ListViewSelectionManager(_newItemsListView, "GuidesWindowNewItems");
			_itemsLVSM.SelectedIndexChanged += new EventHandler(OnItemsListViewSelectedIndexChanged);
			_newItemsLVSM.SelectedIndexChanged += new EventHandler(OnItemsListViewSelectedIndexChanged);

			// Focus returning to either items list hides the time-range editor if only a
			// time-range selection had shown it.
			_itemsListView.GotFocus += (object s, EventArgs e) =>
			{
				SwitchoffShowTimeRangeEditor();
			};

			_newItemsListView.GotFocus += (object s, EventArgs e) =>
			{
				SwitchoffShowTimeRangeEditor();
			};

			// Clicking the main part of the split button opens the same drop-down as its arrow.
			_mergeTSSB.ButtonClick += new EventHandler((object s, EventArgs e) =>
			{
				_mergeTSSB.ShowDropDown();
			});

			_loadMapFromFileTSMI.Click += new EventHandler((object s, EventArgs e) =>
			{
				LoadMapFromFile();
			});
			
			_loadMapFromZentenorTSMI.Click += new EventHandler((object s, EventArgs e) =>
			{
				LoadMapFromZentenor();
			});

			_loadZonesFromCsvTSMI.Click += new EventHandler((object s, EventArgs e) =>
			{
				LoadFromCsv(CsvFileType.Zones);
			});

			_loadTracesFromCsvTSMI.Click += new EventHandler((object s, EventArgs e) =>
			{
				LoadFromCsv(CsvFileType.Traces);
			});

			_loadRoutesFromCsvTSMI.Click += new EventHandler((object s, EventArgs e) =>
			{
				LoadFromCsv(CsvFileType.Routes);
			});

			_loadPointsFromCsvTSMI.Click += new EventHandler((object s, EventArgs e) =>
			{
				LoadFromCsv(CsvFileType.Points);
			});

			_endMergeModeTSB.Click += (object s, EventArgs e) =>
			{
				EndMergeMode(false);
			};

			_cancelMergeModeTSB.Click += (object s, EventArgs e) =>
			{
				EndMergeMode(true);
			};

			_guidesTreeView.AfterSelect += new TreeViewEventHandler(OnGuidesTreeViewAfterSelect);
			_guidesTreeView.MouseDoubleClick += new MouseEventHandler(OnGuidesTreeViewMouseDoubleClick);
			
			_editWindow.PropertyGridCover.PropertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(OnPropertyGridPropertyValueChanged);
			_editWindow.EditCoordinatesListControl.AfterParse += new EventHandler(OnEditCoordinatesListControlAfterParse);

			_applyMergeToAllElementsTSMI.Click += (object s, EventArgs e) =>
			{
				ApplyMergeToAllElements();
			};

			_showRCDiffWindowTSMI.Click += (object s, EventArgs e) =>
			{
				this.ShowRCDiffWindow(); 
			};

			_differencesListView.MouseDoubleClick += (object s, MouseEventArgs e) =>
			{
				this.ShowRCDiffWindow();
			};

			// Clicking a check-box column header sets every difference in the list to that side:
			// the OldValue header makes all rows keep the first value, and the NewValue header
			// makes all keep the second.
			_differencesListView.ColumnClick += (object s, ColumnClickEventArgs e) =>
			{
				if (object.ReferenceEquals(null, _diffLVH.Items)) return;

				string name = _differencesListView.Columns[e.Column].Name;
				if (name == "OldValueCheckBox")
				{
					for (int i = 0; i < _diffLVH.Items.Count; i++)
					{
						CRDiff difference = _diffLVH.Items[i] as CRDiff;
						difference.UseFirstValue = true;
					}

					_diffLVH.UpdateList();
				}
				else if (name == "NewValueCheckBox")
				{
					for (int i = 0; i < _diffLVH.Items.Count; i++)
					{
						CRDiff difference = _diffLVH.Items[i] as CRDiff;
						difference.UseFirstValue = false;
					}

					_diffLVH.UpdateList();
				}
			};

			// A click is hit-tested against the two check-box columns; a click on either sets
			// UseFirstValue for that one row and redraws only that item.
			_differencesListView.MouseClick += (object s, MouseEventArgs e) =>
			{
				ListViewItem lvi = _differencesListView.GetItemAt(e.Location.X, e.Location.Y);
				if (object.ReferenceEquals(null, lvi)) return;

				CRDiff difference = lvi.Tag as CRDiff;
				if (object.ReferenceEquals(null, difference)) return;

				if (GuiUtils.IfClickOnColumn(_differencesListView, "OldValueCheckBox", e.Location))
				{
					difference.UseFirstValue = true;
					_diffLVH.UpdateItem(difference);
				}
				else if (GuiUtils.IfClickOnColumn(_differencesListView, "NewValueCheckBox", e.Location))
				{
					difference.UseFirstValue = false;
					_diffLVH.UpdateItem(difference);
				}

				return;
			};

			// The menu opens only when a row is selected and its CRDiff belongs to a compare
			// result whose decision is Merge, because choosing a side only matters for merged
			// objects.
			_differencesLVCMS.Opening += (object s, CancelEventArgs e) =>
			{
				if (_differencesListView.SelectedItems.Count == 0)
				{
					e.Cancel = true;
					return;
				}

				CRDiff difference = _differencesListView.SelectedItems[0].Tag as CRDiff;
				if (object.ReferenceEquals(null, difference) || object.ReferenceEquals(null, difference.Owner) || difference.Owner.Decision != CompareDecisionType.Merge)
				{
					e.Cancel = true;
					return;
				}
			};
			
			// While the edit window is in edit mode, the tree and all lists are disabled so the
			// edited object cannot change underneath it.
			_editWindow.EditModeChanged += new EventHandler<EditModeChangedArgs>(OnEditWindowEditModeChanged);

			_timeRangesListView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(OnItemSelectionChanged);
			_timeRangesListView.SelectedIndexChanged += new EventHandler(OnTimeRangesListViewSelectedIndexChanged);
			_timeRangesListView.MouseDoubleClick += new MouseEventHandler(OnTimeRangesListViewMouseDoubleClick);
		}

		/// <summary>
		/// Opens a comparison dialog for the first selected difference; nothing happens when no
		/// CRDiff row is selected.
		/// </summary>
		private void ShowRCDiffWindow()
		{
			CRDiff selectedCrDiff = _differencesListView.SelectedItems.Count == 0 ? null : _differencesListView.SelectedItems[0].Tag as CRDiff;
			if (object.ReferenceEquals(null, selectedCrDiff)) return;

			ShowCRDiffWindow window = new ShowCRDiffWindow();
			window.CRDiff = selectedCrDiff;
			window.ShowDialogForm(null, null, false, false, true, FormBorderStyle.SizableToolWindow, this, "ShowCRDiffWindow");
		}

		/// <summary>
		/// Copies the side chosen in each selected difference onto the same-named property of every
		/// compare result in the current list whose decision is Merge. For example, if the selected
		/// row for property P keeps the second value, every merged result's P difference is set to
		/// keep the second value.
		/// </summary>
		private void ApplyMergeToAllElements()
		{
			if (object.ReferenceEquals(null, _currentLVH) || object.ReferenceEquals(null, _currentLVH.Items) || _differencesListView.SelectedItems.Count == 0) return;

			List<CRDiff> diffDefaults = new List<CRDiff>();
			for (int i = 0; i < _differencesListView.SelectedItems.Count; i++)
				diffDefaults.Add(_differencesListView.SelectedItems[i].Tag as CRDiff);

			// Drops rows without a CRDiff tag or owner, so the loop below reads only valid
			// defaults.
			diffDefaults.RemoveAll(d => object.ReferenceEquals(null, d) || object.ReferenceEquals(null, d.Owner));

			IList items = _currentLVH.Items;
			for (int i = 0; i < items.Count; i++)
			{
				ICompareResults cr = items[i] as ICompareResults;
				
				if (!object.ReferenceEquals(null, cr) && cr.Decision == CompareDecisionType.Merge)
				{
					foreach (CRDiff diffDefault in diffDefaults)
					{
						// Differences are matched by Property name; results without that property
						// are left unchanged.
						CRDiff difference = cr.Differences.Find(d => d.Property == diffDefault.Property);
						if (!object.ReferenceEquals(null, difference))
							difference.UseFirstValue = diffDefault.UseFirstValue;
					}
				}
			}
		}

		/// <summary>
		/// Wraps the whole-map validation in BeginUpdate and EndUpdate of the current handler, so
		/// its list is refreshed once at the end instead of per element.
		/// </summary>
		private void ValidateAllMap()
		{
			ListViewHandler handler = _currentLVH;
			if (!object.ReferenceEquals(null, handler)) handler.BeginUpdate();

			Map.Current.ValidateAllElements();
			
			if (!object.ReferenceEquals(null, handler)) handler.EndUpdate();
		}

		/// <summary>
		/// Changing this also switches MultiSelect on the left list view at once.
		/// </summary>
		public bool AllowMultipleSelection
		{
			get { return _allowMultipleSelection; }
			set 
			{
				_allowMultipleSelection = value;
				_itemsListView.MultiSelect = _allowMultipleSelection;
			}
		}

		public bool AllowMultipleChecking
		{
			get { return _allowMultipleChecking; }
			set { _allowMultipleChecking = value; }
		}
		
		public DialogResult DialogResult
		{
			get { return _dialogResult; }
			set { _dialogResult = value; }
		}

		/// <summary>
		/// Switches the whole layout between browsing and merging and rebuilds the list filter;
		/// BuildGuidesTree sets it after rebuilding the tree.
		/// </summary>
		public bool MergeMode
		{
			get { return _mergeMode; }
			set
			{
				_mergeMode = value;

				if (!object.ReferenceEquals(null, _guidesManager))
				{
					_guidesManager.MergeMode = _mergeMode;
					_guidesManager.UpdateImageColumnsVisibleInListViewHandlers(_mergeMode, this.CheckedMode);
				}

				foreach (string id in _listViewHandlers.Keys)
				{
					// Sorting is reset and disabled in merge mode, so both lists keep the
					// compare-result order (non-equal results first, from SortCompareResults) and
					// their rows stay aligned.
					_listViewHandlers[id].SortParameters = null;
					_listViewHandlers[id].SupportSorting = !_mergeMode;
				}

				// Each target of this chained assignment gets !_mergeMode: during a merge the
				// right list shows, and the list tool strips and the create, delete and validate
				// buttons are hidden.
				_oldNewItemsSC.Panel2Collapsed = _specialListView.ShowToolStrip = _newSpecialListView.ShowToolStrip = _createNewTSB.Visible = _deleteTSB.Visible = 
                    _validateAllMapTSB.Visible = !_mergeMode;

				// The differences and time-ranges lists share one panel; BringToFront picks which
				// one is visible.
				if (_mergeMode) _differencesSLV.BringToFront();
				else _timeRangesSLV.BringToFront();

				_toolStrip.Visible = _mergeMode;

				UpdateMergeFilter();
			}
		}

		public bool ShowRichTextBox
		{
			get { return !_guidesTreeViewSC.Panel2Collapsed; }
			set { _guidesTreeViewSC.Panel2Collapsed = !value; }
		}

		public RichTextBox RichTextBox
		{
			get { return _richTextBox; }
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public bool CheckedMode
		{
			get { return _mainSC.Panel1Collapsed; }
			set 
			{ 
				_mainSC.Panel1Collapsed = _slvPgSC.Panel2Collapsed = _buttonsTableLayoutPanel.Visible = _itemsListView.CheckBoxes = value;

                _createNewTSB.Visible = _deleteTSB.Visible = _mergeTSSB.Visible = _mergeTSS.Visible = _validateAllMapTSB.Visible = !value;

				if (!object.ReferenceEquals(null, _guidesManager)) _guidesManager.UpdateImageColumnsVisibleInListViewHandlers(_mergeMode, value);

				// ItemChecked is only handled while check boxes are shown; leaving the mode
				// detaches the handler.
				if (value) _itemsListView.ItemChecked += new ItemCheckedEventHandler(OnItemsListViewItemChecked);
				else _itemsListView.ItemChecked -= new ItemCheckedEventHandler(OnItemsListViewItemChecked);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public List<object> SelectedItems
		{
			get { return _selectedItems; }
		}

		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EditCoordinatesListControl EditCoordinatesListControl
		{
			get { return _editWindow.EditCoordinatesListControl; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public ContextMenuStrip MapObjectContextMenu
		{
			get { return _mapObjectContextMenu; }
			set { _mapObjectContextMenu = value; }
		}

		public GuidesManager GuidesManager
		{
			get { return _guidesManager; }
			set { _guidesManager = value; }
		}

		#region Methods
		
		/// <summary>
		/// Rebuilds the handler map from the manager; duplicate ids from CreateListViewHandlers
		/// would make Add throw.
		/// </summary>
		private void InitializeListViewHandlers()
		{
			_listViewHandlers.Clear();

			foreach (KeyValuePair<string, ListViewHandler> pair in _guidesManager.CreateListViewHandlers())
			{
				_listViewHandlers.Add(pair.Key, pair.Value);
			}
		}

		/// <summary>
		/// Outside merge mode the selection icon follows the row's selected state; in merge mode
		/// the handlers draw their own image columns.
		/// </summary>
		private void OnItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			if (!_mergeMode && e.Item.SubItems.ContainsKey("SelectionImage"))
				e.Item.SubItems["SelectionImage"].Tag = e.IsSelected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
		}

		/// <summary>
		/// Clears the edited object.
		/// </summary>
		public void UnselectAll()
		{	
			_editWindow.EditObject = null;
		}

		/// <summary>
		/// Fills one differences row. The check-box icons are blank unless the owner's decision is
		/// Merge, and then exactly one of the two is checked according to UseFirstValue.
		/// </summary>
		private void UpdateDiffListViewItem(ListViewItem listViewItem, object item)
		{
			CRDiff difference = (CRDiff)item;

			string imageKey = "email.png";
			if (listViewItem.SubItems.ContainsKey("Image")) listViewItem.SubItems["Image"].Tag = imageKey;
			if (listViewItem.SubItems.ContainsKey("SelectionImage")) listViewItem.SubItems["SelectionImage"].Tag = listViewItem.Selected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
			if (listViewItem.SubItems.ContainsKey("Property")) listViewItem.SubItems["Property"].Text = difference.PropertyDisplayName.RP();

			if (listViewItem.SubItems.ContainsKey("OldValueCheckBox"))
			{
				imageKey = difference.Owner.Decision != CompareDecisionType.Merge ? "" : difference.UseFirstValue ? "CheckBoxChecked.png" : "CheckBoxUnchecked.png";
				listViewItem.SubItems["OldValueCheckBox"].Tag = imageKey;
			}

			if (listViewItem.SubItems.ContainsKey("NewValueCheckBox"))
			{
				imageKey = difference.Owner.Decision != CompareDecisionType.Merge ? "" : !difference.UseFirstValue ? "CheckBoxChecked.png" : "CheckBoxUnchecked.png";
				listViewItem.SubItems["NewValueCheckBox"].Tag = imageKey;
			}

			if (listViewItem.SubItems.ContainsKey("OldValue")) listViewItem.SubItems["OldValue"].Text = difference.First.RP().ReplaceNewLinesAndTabs();
			if (listViewItem.SubItems.ContainsKey("NewValue")) listViewItem.SubItems["NewValue"].Text = difference.Second.RP().ReplaceNewLinesAndTabs();
			// Icons come from image keys in sub-item tags, so the row is redrawn to show them once
			// they change.
			if (!object.ReferenceEquals(null, listViewItem.ListView)) listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
		}

		/// <summary>
		/// Fills one time-range row. Owner null gives no icon and "-", a Restriction owner gives
		/// the lock icon and its Id, and any other owner gives the date icon and a fixed label.
		/// </summary>
		private void UpdateTimeRangeListViewItem(ListViewItem listViewItem, object item)
		{
			Pair<object, TimeRange> pair = (Pair<object, TimeRange>)item;
			TimeRange timeRange = pair.Second;

			string imageKey = "";
			if (!object.ReferenceEquals(null, pair.First))
			{
				if (pair.First is Restriction) imageKey = "lock_edit.png";
				else imageKey = "date_edit.png";
			}
			if (listViewItem.SubItems.ContainsKey("Image")) listViewItem.SubItems["Image"].Tag = imageKey;
			if (listViewItem.SubItems.ContainsKey("SelectionImage")) listViewItem.SubItems["SelectionImage"].Tag = listViewItem.Selected ? "CheckBoxMiddle.png" : "CheckBoxUnchecked.png";
			if (listViewItem.SubItems.ContainsKey("Restriction"))
			{
				if (object.ReferenceEquals(null, pair.First)) listViewItem.SubItems["Restriction"].Text = "-";
				else if (pair.First is Restriction) listViewItem.SubItems["Restriction"].Text = (pair.First as Restriction).Id.RP();
				else listViewItem.SubItems["Restriction"].Text = "Регламент работы".ReplaceNewLinesAndTabs().RP();
			}
			
			if (listViewItem.SubItems.ContainsKey("Kind")) listViewItem.SubItems["Kind"].Text = timeRange.Kind.GetEnumDescription().RP();

			if (listViewItem.SubItems.ContainsKey("Begin")) listViewItem.SubItems["Begin"].Text = timeRange.Begin.ToString();
			if (listViewItem.SubItems.ContainsKey("End")) listViewItem.SubItems["End"].Text = timeRange.End.ToString();
			if (listViewItem.SubItems.ContainsKey("IntervalOfClosing")) listViewItem.SubItems["IntervalOfClosing"].Tag = timeRange.IntervalOfClosing ? "CheckBoxChecked.png" : "CheckBoxUnchecked.png";
			// Short-term flag and height limits exist only on RestrictionTimeRange; other ranges
			// get no icon or "-".
			if (listViewItem.SubItems.ContainsKey("IsShortTerm"))
			{
				if (timeRange is RestrictionTimeRange)
					listViewItem.SubItems["IsShortTerm"].Tag = (timeRange as RestrictionTimeRange).IsShortTerm ? "CheckBoxChecked.png" : "CheckBoxUnchecked.png";
				else
					listViewItem.SubItems["IsShortTerm"].Tag = null;
			}
			if (listViewItem.SubItems.ContainsKey("Bottom"))
			{
				if (timeRange is RestrictionTimeRange)
					listViewItem.SubItems["Bottom"].Text = (timeRange as RestrictionTimeRange).Bottom.ToString();
				else
					listViewItem.SubItems["Bottom"].Text = "-";
			}
			if (listViewItem.SubItems.ContainsKey("Top"))
			{
				if(timeRange is RestrictionTimeRange)
					listViewItem.SubItems["Top"].Text = (timeRange as RestrictionTimeRange).Top.ToString();
				else
					listViewItem.SubItems["Top"].Text = "-";
			}
			if (listViewItem.SubItems.ContainsKey("Comment")) listViewItem.SubItems["Comment"].Text = timeRange.Comment.ReplaceNewLinesAndTabs();
			if (!object.ReferenceEquals(null, listViewItem.ListView)) listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
		}

		/// <summary>
		/// Creates one right-aligned button for each CompareDecisionType value, with text from the
		/// enum attachment and the decision in Tag; OnMergeButtonClick reads it back from Tag.
		/// </summary>
		private void InitializeMergeButtons()
		{
			List<object> decisions = EnumHandler.GetEnumValues(typeof(CompareDecisionType));

			foreach(CompareDecisionType decision in decisions) 
			{
				ToolStripButton tsb = new ToolStripButton()
				{
					Alignment = ToolStripItemAlignment.Right,
					DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
					ImageTransparentColor = Color.Magenta,
					Text = EnumHandler.GetEnumAttachment(decision) as string,
					TextAlign = ContentAlignment.MiddleRight,
					Tag = decision
				};
				VisualStyle.Current.ApplyToToolStripButton(tsb);
				tsb.Click += new EventHandler(OnMergeButtonClick);

				_mergeButtons.Add(tsb);
			}

			for (int i = 0; i < _mergeButtons.Count; i++)
				_toolStrip.Items.Add(_mergeButtons[i]);
		}

		/// <summary>
		/// Applies the clicked decision to every selected compare result, then refreshes the rows,
		/// the differences list and the button states.
		/// </summary>
		private void OnMergeButtonClick(object sender, EventArgs e)
		{
			if (object.ReferenceEquals(null, _currentCRs)) return;

			CompareDecisionType decision = (CompareDecisionType)((ToolStripButton)sender).Tag;
			// Below 5 results each one is refreshed in both lists; with 5 or more each list is
			// refreshed once. For example, 3 results cost 6 item updates, while 10 cost 2 list
			// updates.
			bool updateItems = _currentCRs.Count < 5;

			for (int i = 0; i < _currentCRs.Count; i++)
			{
				_currentCRs[i].Decision = decision;

				if (updateItems)
				{
					if (!object.ReferenceEquals(null, _currentLVH)) _currentLVH.UpdateItem(_currentCRs[i], null, false, false);
					if (!object.ReferenceEquals(null, _currentLVH2)) _currentLVH2.UpdateItem(_currentCRs[i], null, false, false);
				}
			}

			if (!updateItems)
			{
				if (!object.ReferenceEquals(null, _currentLVH)) _currentLVH.UpdateList();
				if (!object.ReferenceEquals(null, _currentLVH2)) _currentLVH2.UpdateList();
			}

			_diffLVH.UpdateList();
			UpdateMergeButtonsState();
		}

		/// <summary>
		/// Enables only the decisions that every selected result supports and does not already
		/// have; with no selection all buttons are disabled.
		/// </summary>
		private void UpdateMergeButtonsState()
		{
			if (object.ReferenceEquals(null, _currentCRs))
			{
				for (int i = 0; i < _mergeButtons.Count; i++)
					_mergeButtons[i].Enabled = false;
				return;
			}

			List<CompareDecisionType> commonDecisions = new List<CompareDecisionType>();
			for (int i = 0; i < _currentCRs.Count; i++)
			{
				// Works as an intersection. For example, if A supports {D1, D2, D3} with D1
				// current, it leaves {D2, D3}; if B supports {D1, D3} with D3 current, it leaves
				// {D1}; the intersection is empty, the loop stops early and every button is
				// disabled.
				List<CompareDecisionType> decisions = CompareHandler.GetSupportedDecisions(_currentCRs[i].Type);
				decisions.Remove(_currentCRs[i].Decision);

				if (i == 0) commonDecisions.AddRange(decisions);
				else commonDecisions.RemoveAll(d => !decisions.Contains(d));

				if (commonDecisions.Count == 0) break;
			}

			for (int i = 0; i < _mergeButtons.Count; i++)
				_mergeButtons[i].Enabled = commonDecisions.Contains((CompareDecisionType)_mergeButtons[i].Tag);
		}

		/// <summary>
		/// Moves all non-equal results to the front while keeping their relative order. For
		/// example, [E, N1, E, N2]: N1 and N2 are removed as found, leaving [E, E], then they are
		/// inserted at 0 and 1, giving [N1, N2, E, E].
		/// </summary>
		private static void SortCompareResults(IList crList)
		{
			List<object> notEqualResults = new List<object>();

			int i = 0;
			while (i < crList.Count)
			{
				if (((ICompareResults)crList[i]).Type != CompareResultsType.ExistInBothListAndEquals)
				{
					notEqualResults.Add(crList[i]);
					crList.RemoveAt(i);
				}
				else i++;
			}

			for (int k = 0; k < notEqualResults.Count; k++)
				crList.Insert(k, notEqualResults[k]);
		}

		/// <summary>
		/// Rebuilds _mergeFilter from the pressed buttons (none outside merge mode) and gives the
		/// combined filter to both current handlers.
		/// </summary>
		private void UpdateMergeFilter()
		{
			List<Filter<ICompareResults>> filters = new List<Filter<ICompareResults>>();
			if (_mergeMode)
			{
				for (int i = 0; i < _mergeFiltersButtons.Count; i++)
				{
					Pair<bool, IFilter> p = _mergeFiltersButtons[i].Tag as Pair<bool, IFilter>;
					if (p.First) filters.Add(p.Second as Filter<ICompareResults>);
				}
			}
			
			_mergeFilter = filters.Count == 0 ? null : new Filter<ICompareResults>("Merge", false, filters);

			IFilter filter = GetFilterFromSelectorAndMergeFilter();			

			if (!object.ReferenceEquals(null, _currentLVH)) _currentLVH.Filter = filter;
			if (!object.ReferenceEquals(null, _currentLVH2)) _currentLVH2.Filter = filter;
		}

		/// <summary>
		/// After a save the edited object's row is refreshed in the current list.
		/// </summary>
		private void OnEditWindowEditModeChanged(object sender, EditModeChangedArgs e)
		{
			_guidesTreeView.Enabled = _specialListView.Enabled = _newSpecialListView.Enabled = _timeRangesSLV.Enabled = _differencesSLV.Enabled = !_editWindow.EditMode;

			if (e.Action == EditModeChangeAction.EndAndSaveChanges)
			{
				if (!object.ReferenceEquals(null, _currentLVH)) _currentLVH.UpdateItem(_editWindow.EditObject, null, true, true);
			}
		}

		/// <summary>
		/// Centers the map on the given object.
		/// </summary>
		protected void SetMapObjectToCenter(object obj = null)
		{
			if (object.ReferenceEquals(null, obj)) return;
			MapChartManager chartManager = App.Current.GetElement<MapChartManager>("MapChartManager");
			if (object.ReferenceEquals(null, chartManager)) return;

			chartManager.CenterByObject(obj);
		}

		/// <summary>
		/// One-shot completion handler for picker mode: it detaches itself, selects the stored
		/// object or each element of a stored list, and clears the field.
		/// </summary>
		private void OnCurrentLVHUpdateWorkerCompleted(object sender, EventArgs e)
		{
			ListViewHandler listViewHandler = sender as ListViewHandler;
			listViewHandler.UpdateWorkerCompleted -= OnCurrentLVHUpdateWorkerCompleted;

			if (!object.ReferenceEquals(null, _selectedObject))
			{
				if (_selectedObject is System.Collections.IList)
				{
					foreach (object o in _selectedObject as System.Collections.IList)
						listViewHandler.SelectItem(o, true);
				}
				else listViewHandler.SelectItem(_selectedObject, true);

				_selectedObject = null;
			}
		}

		/// <summary>
		/// Lets the menu open only over a list item whose focused row holds an AirspaceVolume; a
		/// missing source control or focused item throws and also cancels.
		/// </summary>
		private void MapObjectContextMenuPopup(object sender, CancelEventArgs e)
		{
			try
			{
				object obj = ((ListView)_mapObjectContextMenu.SourceControl).FocusedItem.Tag;

				if (!(obj is AirspaceVolume))
					e.Cancel = true;
			}
			catch (Exception)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Complete correspondence list by list.
		/// </summary>
		private void CompleteList(IList list, IFilter selector, ListViewHandler currentLVH, ListViewHandler currentLVH2 = null, bool readOnly = false)
		{
			// The right-hand list is used only in merge mode and when the node has a merge
			// handler.
			bool twoside = _mergeMode && !object.ReferenceEquals(null, currentLVH2);

			_currentItemsList = list;
			_currentLVH = currentLVH;
			_currentLVH2 = currentLVH2;

			_currentLVH.BeginUpdate();
			if (twoside)
			{
				currentLVH2.BeginUpdate();
				currentLVH2.UnselectAll();
			}
			_currentLVH.UnselectAll();
			
			_currentSelector = selector;

			IFilter filter = GetFilterFromSelectorAndMergeFilter();			
			
			if (!object.ReferenceEquals(null, _currentLVH)) _currentLVH.Filter = filter;
			if (!object.ReferenceEquals(null, _currentLVH2)) _currentLVH2.Filter = filter;

			// The items list view's Tag records the bound handler. When a different handler is
			// chosen, every handler is first detached from its list view, and then the new one
			// gets its columns, items and list view.
			if (!object.ReferenceEquals(_itemsListView.Tag, _currentLVH))
			{				
				foreach (KeyValuePair<string, ListViewHandler> pair in _listViewHandlers)
					pair.Value.SetSpecialListView(null, false);

				_itemsListView.Tag = _currentLVH;
				_currentLVH.UpdateListViewColumns();
				_currentLVH.SetItems(list, null);
				_currentLVH.SetSpecialListView(_specialListView, false);
			
				if (twoside)
				{
					_newItemsListView.Tag = currentLVH2;
					currentLVH2.UpdateListViewColumns();
					currentLVH2.SetItems(list, null);
				
					try
					{
						currentLVH2.SetSpecialListView(_newSpecialListView, false);
					}
					catch (Exception) { }
				}
			}
			else if (object.ReferenceEquals(_currentLVH, _listViewHandlers["AirwaySegments"]))
			{
				_currentLVH.SetItems(list, null);
				if (twoside) currentLVH2.SetItems(list, null);
			}

			_currentLVH.EndUpdate();
			if (twoside) currentLVH2.EndUpdate();

			// Read-only lists disable create and delete; the handlers of those buttons also check
			// the node's ReadOnly flag.
			_createNewTSB.Enabled = _deleteTSB.Enabled = !readOnly;
		}

		/// <summary>
		/// Returns the selector alone, the merge filter alone when there is no selector, or a named
		/// filter built from both. Outside merge mode, or with no merge buttons pressed, the
		/// selector is returned as is.
		/// </summary>
		private IFilter GetFilterFromSelectorAndMergeFilter()
		{
			IFilter filter = _currentSelector;
			if (_mergeMode && !object.ReferenceEquals(null, _mergeFilter))
			{
				if (object.ReferenceEquals(null, _currentSelector))
				{
					filter = _mergeFilter;
				}
				else
				{
					filter = new Filter<ICompareResults>("Selector + Merge", true, new List<IFilter>() { _currentSelector, _mergeFilter });
				}
			}

			return filter;
		}

		/// <summary>
		/// Complete correspondence list by keyword.
		/// </summary>
		public void CompleteList(GuidesListEnum list, IFilter selector)
		{
			switch (list)
			{
				case GuidesListEnum.AIP:
					CompleteList(Manager.Map.AllElements, selector, _listViewHandlers["MapAllElements"], null, true);
					break;

				case GuidesListEnum.MapPoint:
					CompleteList(Manager.Map.Points, selector, _listViewHandlers["MapPoints"], null, true);
					break;

				case GuidesListEnum.AirspaceVolume:
					CompleteList(Manager.Map.Volumes, selector, _listViewHandlers["MapVolumes"], null, true);
					break;

				case GuidesListEnum.Airways:
					CompleteList(Manager.Map.Airways, selector, _listViewHandlers["MapAirways"], null, true);
					break;

				case GuidesListEnum.FlightRoutes:
					CompleteList(Manager.Map.Routes, selector, _listViewHandlers["MapRoutes"], null, true);
					break;

				case GuidesListEnum.Addresses:
					CompleteList(AftnAddress.Addresses, selector, _listViewHandlers["MapAftnAddress"], null, true);
					break;

				case GuidesListEnum.AircraftTypes:
					CompleteList(AircraftType.Types, selector, _listViewHandlers["MapAircraftTypes"], null, true);
					break;

				case GuidesListEnum.DayLightStateTimes:
					CompleteList(DayLightStateTimes.Times, selector, _listViewHandlers["MapDayLightStateTimes"], null, true);
					break;

				case GuidesListEnum.Companies:
					CompleteList(Company.Companies, selector, _listViewHandlers["MapCompanies"], null, true);
					break;

				case GuidesListEnum.Literas:
					CompleteList(Litera.Literas, selector, _listViewHandlers["MapLiteras"], null, true);
					break;

				case GuidesListEnum.EMailContacts:
					CompleteList(EMailContact.Contacts, selector, _listViewHandlers["MapEMailContacts"], null, true);
					break;

				case GuidesListEnum.Fleet:
					CompleteList(AircraftType.Fleet, selector, _listViewHandlers["AircraftTypesFleet"], null, true);
					break;

				case GuidesListEnum.AircraftCategories:
					break;
			}
		}

		/// <summary>
		/// Returns the handler for the list kind after loading that list's items into it; kinds
		/// without a case return null.
		/// </summary>
		public ListViewHandler GetListViewHandlers(GuidesListEnum list)
		{
			ListViewHandler handler = null;

			switch (list)
			{
				case GuidesListEnum.AIP: 
					handler = _listViewHandlers["MapAllElements"];
					handler.SetItems(Map.Current.AllElements);
					break;

				case GuidesListEnum.MapPoint:
					handler = _listViewHandlers["MapPoints"];
					handler.SetItems(Map.Current.Points);
					break;

				case GuidesListEnum.AirspaceVolume:
					handler = _listViewHandlers["MapVolumes"];
					handler.SetItems(Map.Current.Volumes);
					break;

				case GuidesListEnum.Airways:
					handler = _listViewHandlers["MapAirways"];
					handler.SetItems(Map.Current.Airways);
					break;

				case GuidesListEnum.FlightRoutes:
					handler = _listViewHandlers["MapRoutes"];
					handler.SetItems(Map.Current.Routes);
					break;

				case GuidesListEnum.Addresses:
					handler = _listViewHandlers["MapAftnAddress"];
					handler.SetItems(AftnAddress.Addresses);
					break;

				case GuidesListEnum.AircraftTypes:
					handler = _listViewHandlers["MapAircraftTypes"];
					handler.SetItems(AircraftType.Types);
					break;

				case GuidesListEnum.DayLightStateTimes:
					handler = _listViewHandlers["MapDayLightStateTimes"];
					handler.SetItems(DayLightStateTimes.Times);
					break;

				case GuidesListEnum.Companies:
					handler = _listViewHandlers["MapCompanies"];
					handler.SetItems(Company.Companies);
					break;

				case GuidesListEnum.Literas:
					handler = _listViewHandlers["MapLiteras"];
					handler.SetItems(Litera.Literas);
					break;

				case GuidesListEnum.EMailContacts:
					handler = _listViewHandlers["MapEMailContacts"];
					handler.SetItems(EMailContact.Contacts);
					break;

				case GuidesListEnum.Fleet:
					handler = _listViewHandlers["AircraftTypesFleet"];
					handler.SetItems(AircraftType.Fleet);
					break;
			}

			return handler;
		}

		/// <summary>
		/// Tree selection binds the node's list, filter, handlers and read-only flag; nodes marked
		/// NotDisplay or without a list are ignored.
		/// </summary>
		private void OnGuidesTreeViewAfterSelect(object sender, TreeViewEventArgs e)
		{
			if (object.ReferenceEquals(null, e.Node) || object.ReferenceEquals(null, e.Node.Tag)) return;

			TreeNode selectedNode = e.Node;
			GuidesNode guidesNode = (GuidesNode)selectedNode.Tag;
			if (guidesNode.NotDisplay || object.ReferenceEquals(null, guidesNode.ItemsList)) return;

			CompleteList(guidesNode.ItemsList, guidesNode.Filter, guidesNode.Handler, guidesNode.MergeHandler, guidesNode.ReadOnly);
		}

		/// <summary>
		/// A double click on an airway node centres the map on that airway; other nodes do nothing.
		/// </summary>
		private void OnGuidesTreeViewMouseDoubleClick(object sender, MouseEventArgs e)
		{
			TreeNode tn = _guidesTreeView.GetNodeAt(e.Location);
			if (object.ReferenceEquals(null, tn) || object.ReferenceEquals(null, tn.Tag)) return;

			GuidesNode guidesNode = (GuidesNode)tn.Tag;

			if (guidesNode.Attachment is Airway)
				SetMapObjectToCenter(guidesNode.Attachment);
		}

		/// <summary>
		/// Enter, Space or a double click. A SpecialWord opens its own editor dialog; any other
		/// selection centres the map on the first selected object, using FirstObject on the left
		/// and SecondObject on the right for compare results.
		/// </summary>
		private void OnDoubleClickOrEnter(ListView listView)
		{
            try
            {
                if (object.ReferenceEquals(null, _currentLVH)) return;

                object obj = _currentLVH.GetSelectedItem();
                if (object.ReferenceEquals(null, obj)) return;

                bool leftSide = object.ReferenceEquals(listView, _itemsListView);

                if (obj is SpecialWord)
                {
                    SpecialWord sw = obj as SpecialWord;
                    if (sw.Type == SpecialWordType.ReplacementTemplate)
                    {
                        AddReplacementTemplateWindow window = new AddReplacementTemplateWindow();
                        window.SearchText = sw.SearchText;
                        window.ReplaceVariants = sw.ReplaceVariants;
                        // The callback runs when the dialog closes; on OK it copies the edited
                        // values back, refreshes the row and resets EditObject to null and back so
                        // the property grid reloads.
                        window.ShowDialogForm(
                            (() =>
                            {
                                try
                                {
                                    if (window.Form.DialogResult == DialogResult.OK)
                                    {
                                        sw.SearchText = window.SearchText;
                                        sw.ReplaceVariants = window.ReplaceVariants;

                                        _listViewHandlers["SpecialWords"].UpdateItem(sw);
                                        _editWindow.EditObject = null;
                                        _editWindow.EditObject = sw;
                                    }
                                }
                                catch (Exception exc) { Utils.Log.Add(exc); }
                            }), null, false, false, true, FormBorderStyle.SizableToolWindow, this, "AddReplacementTemplateWindow", null, true);
                    }
                    else
                    {
                        AddSpecialWordWindow window = new AddSpecialWordWindow();
                        window.Type = sw.Type;
                        window.SearchText = sw.SearchText;
                        window.ShowDialogForm(
                            (() =>
                            {
                                try
                                {
                                    if (window.Form.DialogResult == DialogResult.OK)
                                    {
                                        sw.SearchText = window.SearchText;
                                        sw.Type = window.Type;

                                        _listViewHandlers["SpecialWords"].UpdateItem(sw);

                                        // When the word was linked to a map point, its search text
                                        // is added to the point's names unless it is already
                                        // there.
                                        if (!object.ReferenceEquals(null, window.LinkedObject) && window.LinkedObject is MapPoint)
                                        {
                                            MapPoint mapPoint = window.LinkedObject as MapPoint;
                                            if (!mapPoint.Names.Contains(sw.SearchText)) mapPoint.Names.Add(sw.SearchText);
                                        }

                                        _editWindow.EditObject = null;
                                        _editWindow.EditObject = sw;
                                    }
                                }
                                catch (Exception exc) { Utils.Log.Add(exc); }
                            }), null, false, false, true, FormBorderStyle.SizableToolWindow, this, "AddSpecialWordWindow", null, true);
                    }

                    return;
                }

                if (listView.SelectedItems.Count > 0)
                {
                    List<object> objList = new List<object>();

                    foreach (ListViewItem lvi in listView.SelectedItems)
                    {
                        if (lvi.Tag is ICompareResults)
                        {
                            ICompareResults cr = lvi.Tag as ICompareResults;
                            objList.Add(leftSide ? cr.FirstObject : cr.SecondObject);
                        }
                        else objList.Add(lvi.Tag);
                    }

                    objList.RemoveAll(o => object.ReferenceEquals(null, o));

                    SetMapObjectToCenter(objList.Count > 0 ? objList[0] : null);
                }
            }
            catch (Exception e) { Utils.Log.Add(e); }
		}

		/// <summary>
		/// Occurs when ListView item changed checked state.
		/// </summary>
		private void OnItemsListViewItemChecked(object sender, ItemCheckedEventArgs e)
		{
			object obj = e.Item.Tag;
			if (e.Item.SubItems.ContainsKey("CheckBoxes")) e.Item.SubItems["CheckBoxes"].Tag = e.Item.Checked ? "CheckBoxChecked.png" : "CheckBoxUnchecked.png";

			if (!e.Item.Checked)
			{
				_selectedItems.Remove(obj);
				return;
			}
			
			if (!_allowMultipleChecking)
			{
				List<ListViewItem> lviOfCheckedIndices = new List<ListViewItem>();
				for (int i = 0; i < _itemsListView.CheckedIndices.Count; i++)
					lviOfCheckedIndices.Add(_itemsListView.Items[_itemsListView.CheckedIndices[i]]);
				lviOfCheckedIndices.Remove(e.Item);

				// The handler is detached while the other rows are unchecked, so those changes do
				// not re-enter it and edit _selectedItems.
				_itemsListView.ItemChecked -= new ItemCheckedEventHandler(OnItemsListViewItemChecked);
				foreach (ListViewItem item in lviOfCheckedIndices)
				{
					item.Checked = false;
					if (item.SubItems.ContainsKey("CheckBoxes")) item.SubItems["CheckBoxes"].Tag = "CheckBoxUnchecked.png";
				}
				_itemsListView.ItemChecked += new ItemCheckedEventHandler(OnItemsListViewItemChecked);

				_selectedItems.Clear();				
			}
			
			if(!_selectedItems.ContainsByRE(obj)) _selectedItems.Add(obj);
		}

		/// <summary>
		/// Handles a selection change in either list. In merge mode it keeps the other list
		/// scrolled and selected to match, and sets the compare results for the buttons and
		/// differences; in every mode it passes the selected objects to SetSelectedObjects.
		/// </summary>
		private void OnItemsListViewSelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
                ListView myListView = (ListView)sender;

                bool leftSide = object.ReferenceEquals(sender, _itemsListView);
                ListView otherListView = leftSide ? _newItemsListView : _itemsListView;
                ListViewHandler otherListViewHandler = leftSide ? _currentLVH2 : _currentLVH;
                ListViewSelectionManager otherLVSM = leftSide ? _newItemsLVSM : _itemsLVSM;

                if (_mergeMode)
                {
                    // The row holding the same tag becomes the other list's top row; the list is
                    // first scrolled to its last item and then TopItem is set, keeping the two
                    // lists' top rows aligned.
                    ListViewItem topListViewItem = otherListViewHandler.FindListViewItem(myListView.TopItem.Tag);
                    if (!object.ReferenceEquals(otherListView.TopItem, topListViewItem))
                    {
                        if (otherListView.Items.Count > 0) otherListView.Items[otherListView.Items.Count - 1].EnsureVisible();
                        otherListView.TopItem = topListViewItem;
                    }

                    if (myListView.SelectedItems.Count > 0)
                    {
                        topListViewItem = otherListViewHandler.FindListViewItem(myListView.SelectedItems[0].Tag);
                        if (!object.ReferenceEquals(null, topListViewItem))
                        {
                            // The mirrored selection is made with the other manager paused and its
                            // handler detached, so it does not bounce back into this method.
                            otherLVSM.SelectedIndexChanged -= new EventHandler(OnItemsListViewSelectedIndexChanged);
                            otherLVSM.Pause = true;
                            otherListView.SelectedItems.Clear();
                            topListViewItem.Selected = true;
                            otherLVSM.Pause = false;
                            otherLVSM.SelectedIndexChanged += new EventHandler(OnItemsListViewSelectedIndexChanged);
                        }
                    }

                    if (myListView.SelectedItems.Count == 0) _currentCRs = null;
                    else
                    {
                        List<ICompareResults> crs = new List<ICompareResults>();
                        for (int i = 0; i < myListView.SelectedItems.Count; i++)
                        {
                            // In merge mode every row's tag is treated as an ICompareResults.
                            crs.Add((ICompareResults)myListView.SelectedItems[i].Tag);
                        }

                        _currentCRs = crs;
                    }

                    // Per-property differences are shown only for a single selected result;
                    // otherwise the list is emptied.
                    if (!object.ReferenceEquals(null, _currentCRs) && _currentCRs.Count == 1)
                    {
                        _diffLVH.SetItems(_currentCRs[0].Differences);
                    }
                    else
                    {
                        _diffLVH.SetItems(null);
                        _diffLVH.ListView.Items.Clear();
                    }
                    UpdateMergeButtonsState();
                }

                List<object> objs = new List<object>();
                foreach (ListViewItem lvi in myListView.SelectedItems)
                {
                    if (lvi.Tag is ICompareResults)
                    {
                        ICompareResults cr = lvi.Tag as ICompareResults;
                        objs.Add(leftSide ? cr.FirstObject : cr.SecondObject);
                    }
                    else objs.Add(lvi.Tag);
                }

                objs.RemoveAll(o => object.ReferenceEquals(null, o));

                SetSelectedObjects(objs);
            }
			catch (Exception exc) { Utils.Log.Add(exc); }
		}

		/// <summary>
		/// Enter and Space open or centre the selection, and Delete deletes it. Ctrl+C with exactly
		/// one volume selected copies its centre to the clipboard in the Telegram15sp coordinate
		/// format.
		/// </summary>
		private void OnItemsListViewPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			ListView lv = (ListView)sender;

			// Enter keyCode
			if(e.KeyCode == Keys.Return)
				OnDoubleClickOrEnter(lv);

			// Space keyCode
			else if (e.KeyCode == Keys.Space)
				OnDoubleClickOrEnter(lv);
			
			// Delete keyCode
			else if (e.KeyCode == Keys.Delete)
				DeleteSelectedItems();


            if (e.Control && e.KeyCode == Keys.C && _itemsListView.SelectedItems.Count == 1)
			{
				AirspaceVolume vol = _itemsListView.SelectedItems[0].Tag as AirspaceVolume;
				if (object.ReferenceEquals(null, vol)) return;

				Coordinate c = vol.GetCenter();
                Clipboard.SetText(CoordinateFormat.Telegram15sp.ToString(c));
			}
		}

		/// <summary>
		/// Pushes the selection into the edit window, coordinate tracking, map chart and time
		/// ranges. It has three cases: nothing selected, one object, or several objects.
		/// </summary>
		private void SetSelectedObjects(List<object> objects = null)
		{
			MapChartManager manager = App.Current.GetElement<MapChartManager>("MapChartManager");

			// No selection clears the editor, coordinate and time ranges and unselects everything
			// this window highlighted on the map.
			if (object.ReferenceEquals(null, objects) || objects.Count == 0)
			{
				_editWindow.EditObject = null;
				SelectCoordinate(null);
				
				_timeRangesLVH.SetItems();
				_timeRangesLVH.ListView.Items.Clear();

				if (!object.ReferenceEquals(null, manager))
				{
					for (int i = 0; i < _lastObjects.Count; i++)
						manager.UnSelectObject(_lastObjects[i], this);

					_lastObjects.Clear();
				}

				return;
			}

			// The edit window gets the single object, or the whole list for a multi-object edit;
			// only a single object takes part in coordinate tracking.
			object obj = objects.Count == 1 ? objects[0] : objects;
			_editWindow.EditObject = obj;

			obj = objects.Count == 1 ? objects[0] : null;
			SelectCoordinateByObject(obj);
			
			List<Pair<object, TimeRange>> timeRangesList = null;

			if (!object.ReferenceEquals(null, obj))
			{
				// For a single object the previous map highlights are removed and none is added.
				if (!object.ReferenceEquals(null, manager))
				{
					for (int i = 0; i < _lastObjects.Count; i++)
						manager.UnSelectObject(_lastObjects[i], this);

					_lastObjects.Clear();
				}

				// TimeRanges
				timeRangesList = new List<Pair<object, TimeRange>>();
				
				TimeRange timeRange = null;

				if (obj is AirspaceVolume) timeRange = (obj as AirspaceVolume).WorkingTimeRange;
				else if (obj is Airport) timeRange = (obj as Airport).WorkingTimeRange;
				else if (obj is AirwaySegment) timeRange = (obj as AirwaySegment).WorkingTimeRange;

				if (!object.ReferenceEquals(null, timeRange)) timeRangesList.Add(new Pair<object, TimeRange>(obj, timeRange));

				List<Restriction> restrictions = new List<Restriction>(RestrictionsManager.Restrictions);
				restrictions.RemoveAll(r => !(r.Elements as EventedList<object>).ContainsByRE(obj));

				foreach (Restriction restriction in restrictions)
				{
					List<RestrictionTimeRange> restrictionTimeRanges = restriction.GetTimeRanges(obj);

					foreach (TimeRange tr in restrictionTimeRanges)
						timeRangesList.Add(new Pair<object, TimeRange>(restriction, tr));
				}
			}
			else
			{
				if (!object.ReferenceEquals(null, manager))
				{
					// unselect
					if (!object.ReferenceEquals(null, _lastObjects))
					{
						List<object> list = _lastObjects.FindAll(o => !objects.ContainsByRE(o));
						for (int i = 0; i < list.Count; i++)
						{
							manager.UnSelectObject(list[i], this);
							_lastObjects.Remove(list[i]);
						}
					}

					// select 
					for (int i = 0; i < objects.Count; i++)
					{
						if (!_lastObjects.ContainsByRE(objects[i]))
						{
							if (_lastObjects.Count >= MaxCountOfSelectedObjects) break;

							_lastObjects.Add(objects[i]);
							manager.SelectObject(objects[i], this, false);
						}
					}
				}
			}

			// update timeRangesList
			_timeRangesLVH.SetItems(timeRangesList, delegate(UpdateListViewArgs args)
			{
				if (!_editWindow.ShowTimeRangeEditor) return;

				if(!object.ReferenceEquals(null, timeRangesList) && timeRangesList.Count > 0)
					_timeRangesLVH.SelectItem(timeRangesList[0]);
			});

			// Several selected objects have no time-range list, so the rows are cleared.
			if(object.ReferenceEquals(null, timeRangesList))
				_timeRangesLVH.ListView.Items.Clear();
		}

		/// <summary>
		/// Picks the coordinate to track: the centre for circle, ellipse and sector volumes, none
		/// for polygons, the top-left corner for a grid cell, and a Coordinate itself.
		/// </summary>
		private void SelectCoordinateByObject(object obj)
		{
			if (obj is AirspaceVolume)
			{
				AirspaceVolume volume = obj as AirspaceVolume;
				switch (volume.ShapeType)
				{
					case VolumeShapeType.Polygon: 
						SelectCoordinate(null);
						break;
					case VolumeShapeType.Ellipse: 
					case VolumeShapeType.SectorOfCircle: 
					case VolumeShapeType.Circle: 
						SelectCoordinate(volume.Center);
						break;
				}
			}
			else if (obj is MeteoGridCell) SelectCoordinate((obj as MeteoGridCell).LeftUpCorner);
			else if (obj is Coordinate) SelectCoordinate(obj as Coordinate);
			else SelectCoordinate(null);
		}

		/// <summary>
		/// Moves the AfterChanged subscription from the old coordinate to the new one, so at most
		/// one coordinate is watched; the cast assumes each Coordinate derives from
		/// BaseBeginEndUpdateClass.
		/// </summary>
		private void SelectCoordinate(Coordinate coordinate)
		{
			if (!object.ReferenceEquals(null, _selectedCoordinate))
				((BaseBeginEndUpdateClass)_selectedCoordinate).AfterChanged -= OnSelectedCoordinateAfterChanged;

			_selectedCoordinate = coordinate;

			if (!object.ReferenceEquals(null, _selectedCoordinate))
				((BaseBeginEndUpdateClass)_selectedCoordinate).AfterChanged += OnSelectedCoordinateAfterChanged;
		}

		/// <summary>
		/// Refreshes the changed coordinate's row, but only while the points list or the
		/// all-elements list is shown.
		/// </summary>
		private void OnSelectedCoordinateAfterChanged(object sender, EventArgs e)
		{
			if (_currentLVH.Id == "MapPoints" || _currentLVH.Id == "MapAllElements") _currentLVH.UpdateItem(sender, null, true, true);
		}

		/// <summary>
		/// Handles "_editWindow" PropertyValueChanged event.
		/// </summary>
		private void OnPropertyGridPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			object[] selectedObjects = _editWindow.PropertyGridCover.PropertyGrid.SelectedObjects;
			if (selectedObjects.Length == 0) return;

			foreach (object o in selectedObjects)
			{
				if (o is IValidate) (o as IValidate).Validate();
				if (o is ILocalChange)
				{
					(o as ILocalChange).LocalChange = true;
					(o as ILocalChange).LastUpdate = DateTime.UtcNow;
				}
			}

			if (!object.ReferenceEquals(null, _currentLVH))
			{
				foreach (object o in selectedObjects) 
					_currentLVH.UpdateItem(o, null, true, true);				
				// In a multi-object edit the edit object is the list itself, so its row is
				// refreshed as well.
				if (!selectedObjects.ContainsByRE(_editWindow.EditObject))
					_currentLVH.UpdateItem(_editWindow.EditObject, null, true, true);		
				
				List<TreeNode> nodes = this.GetNodesByList(_currentLVH.Items);
				for (int i = 0; i < nodes.Count; i++) UpdateNodeText(nodes[i], true, false);
			}

			object obj = selectedObjects[0];
			// An empty begin/end update on the address list makes it raise its change notification
			// for the edited address.
			if (obj is AftnAddress)
			{
				AftnAddress.Addresses.BeginUpdate();
				AftnAddress.Addresses.EndUpdate(true);
			}
			
			// A changed Type moves the object to another filtered node, such as "MapVolumes-X" for
			// new type X; that node's handler is told to select the object after its next update.
			if (!object.ReferenceEquals(null, e.ChangedItem.PropertyDescriptor) && e.ChangedItem.PropertyDescriptor.Name == "Type")
			{
				// find tree
				string id = "";
				if (obj is MapPoint) id = "MapPoints";
				else if (obj is AirspaceVolume) id = "MapVolumes";

				if (!String.IsNullOrEmpty(id))
				{
					TreeNode node = GetNodeWithFilterName(id + "-" + e.ChangedItem.Value);
					if (!object.ReferenceEquals(null, node))
					{
						GuidesNode guidesNode = node.Tag as GuidesNode;
						guidesNode.Handler.UpdateWorkerCompleted += new EventHandler<UpdateListViewArgs>(OnHandlerUpdateWorkerCompleted);
						guidesNode.Handler.Tag = obj;
					}
				}
			}
			
			// Changing a volume's shape changes which coordinate is tracked, for example from none
			// for a polygon to the centre for a circle.
			if (obj is AirspaceVolume && !object.ReferenceEquals(null, e.ChangedItem.PropertyDescriptor) && e.ChangedItem.PropertyDescriptor.Name == "ShapeType")
			{
				SelectCoordinateByObject(obj);
			}
		}

		/// <summary>
		/// One-shot handler: it selects the object stored in the handler's Tag, scrolls to it and
		/// arms a one-shot EditObjectChanged handler that restarts editing.
		/// </summary>
		private void OnHandlerUpdateWorkerCompleted(object sender, UpdateListViewArgs e)
		{			
			ListViewHandler lvh = sender as ListViewHandler;
			lvh.UpdateWorkerCompleted -= OnHandlerUpdateWorkerCompleted;

			_editWindow.EditObjectChanged += new EventHandler(OnEditWindowEditObjectChanged);
			lvh.SelectItem(lvh.Tag, false);
			ListViewItem lvi = lvh.FindListViewItem(lvh.Tag);
			if (!object.ReferenceEquals(null, lvi)) lvi.EnsureVisible();
		}

		/// <summary>
		/// Detaches itself first, so editing restarts only for the first edit-object change after
		/// the reselection.
		/// </summary>
		private void OnEditWindowEditObjectChanged(object sender, EventArgs e)
		{
			_editWindow.EditObjectChanged -= OnEditWindowEditObjectChanged;
			_editWindow.BeginEditObject();
		}


		/// <summary>
		/// Depth-first search of the tree for the first node whose filter has the given name; a
		/// node is checked before its children.
		/// </summary>
		private TreeNode GetNodeWithFilterName(string filtertName, TreeNode node = null)
		{
			TreeNode foundNode = null;

			if (object.ReferenceEquals(null, node))
			{
				for (int i = 0; i < _guidesTreeView.Nodes.Count; i++)
				{
					if (!object.ReferenceEquals(null, (foundNode = GetNodeWithFilterName(filtertName, _guidesTreeView.Nodes[i])))) break;
				}

				return foundNode;
			}

			if (!object.ReferenceEquals(null, node.Tag) && !object.ReferenceEquals(null, (node.Tag as GuidesNode).Filter) && (node.Tag as GuidesNode).Filter.Name == filtertName)
			{
				return node;
			}

			for (int i = 0; i < node.Nodes.Count; i++)
			{
				if (!object.ReferenceEquals(null, (foundNode = GetNodeWithFilterName(filtertName, node.Nodes[i])))) break;
			}

			return foundNode;
		}

		/// <summary>
		/// After coordinate text is parsed, the selected objects are validated, marked as changed,
		/// refreshed in the list and counted again in the tree, like a property grid edit.
		/// </summary>
		private void OnEditCoordinatesListControlAfterParse(object sender, EventArgs e)
		{
			object[] selectedObjects = _editWindow.PropertyGridCover.PropertyGrid.SelectedObjects;
			if (selectedObjects.Length == 0) return;

			foreach (object o in selectedObjects)
			{
				if (o is IValidate) (o as IValidate).Validate();
				if (o is ILocalChange)
				{
					(o as ILocalChange).LocalChange = true;
					(o as ILocalChange).LastUpdate = DateTime.UtcNow;
				}
			}

			if (object.ReferenceEquals(null, _currentLVH)) return;

			foreach (object o in selectedObjects)
				_currentLVH.UpdateItem(o, null, true, true);			

			{
				List<TreeNode> nodes = this.GetNodesByList(_currentLVH.Items);
				for (int i = 0; i < nodes.Count; i++) UpdateNodeText(nodes[i], true, false);
			}
		}

		/// <summary>
		/// List change events may arrive off the UI thread, so the tree update is posted to this
		/// control with BeginInvoke.
		/// </summary>
		private void OnListAfterChanged(object sender, ListEventArgs e)
		{
			ControlsAndWindows.Common.GuiUtils.BeginInvoke<object>(this, ExecuteOnListAfterChanged, sender, true);
		}

		/// <summary>
		/// Refreshes the text of every node showing the changed list; a change to the airway list
		/// also rebuilds the airway nodes.
		/// </summary>
		private void ExecuteOnListAfterChanged(object sender)
		{
			List<TreeNode> nodes = this.GetNodesByList(sender);
			for (int i = 0; i < nodes.Count; i++) UpdateNodeText(nodes[i], false, false);

			if (object.ReferenceEquals(sender, Manager.Map.Airways))
				_guidesManager.CompleteAirwayTreeNodes();
		}
		
		/// <summary>
		/// Refreshes each root node and its descendants; reset is passed through to the manager.
		/// </summary>
		public void UpdateNodesText(bool reset = false)
		{
			for (int i = 0; i < _guidesTreeView.Nodes.Count; i++)
				UpdateNodeText(_guidesTreeView.Nodes[i], true, reset);
		}

		/// <summary>
		/// Updates nodes texts by nodes tags.
		/// </summary>
		private void UpdateNodeText(TreeNode node, bool rec, bool reset)
		{
			_guidesManager.UpdateNodeText(node, rec, reset);
		}


		/// <summary>
		/// Deletes selected list view items after confirming.
		/// </summary>
		private void DeleteSelectedItems()
		{
			if (object.ReferenceEquals(null, _guidesTreeView.SelectedNode) || object.ReferenceEquals(null, _currentItemsList) || _itemsListView.SelectedItems.Count == 0) return;
			GuidesNode listGuidesNode = (GuidesNode)_guidesTreeView.SelectedNode.Tag;
			if (listGuidesNode.ReadOnly)
			{
				BaseCommonLibrary.MessageBoxWindow.Show("Удаление объектов заблокировано", "Удаление", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			List<object> objectsToRemove = new List<object>();

			foreach (ListViewItem lvi in _itemsListView.SelectedItems) objectsToRemove.Add(lvi.Tag);

			StringBuilder sb = new StringBuilder();
			sb.AppendLine("Отмена удаления невозможна. Продолжить?\r\n");
			sb.AppendLine("Вы собираетесь удалить следующие объекты:");

			// Long lists are shortened: above 20 objects only the first 16, "..." and the last one
			// are listed. For example, 25 objects show 01 to 16, "..." and 25, while 20 objects
			// show all 20.
			for (int i = 0; i < objectsToRemove.Count; i++)
			{
				object o = objectsToRemove[i];

				if (objectsToRemove.Count > 20 && i == 16)
				{
					sb.AppendLine("...");
					i = objectsToRemove.Count - 1;
					o = objectsToRemove[i];

					sb.AppendLine((i + 1).ToString("00") + ": " + o.ToString().ReplaceNewLinesAndTabs());
					break;
				}
				else
					sb.AppendLine((i + 1).ToString("00") + ": " + o.ToString().ReplaceNewLinesAndTabs());
			}

			if (BaseCommonLibrary.MessageBoxWindow.Show(sb.ToString(), "Подтверждение удаления", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Cancel)
				return;

			_currentLVH.BeginUpdate();
			if (_currentItemsList is IEventedList) (_currentItemsList as IEventedList).BeginUpdate();

			foreach (object o in objectsToRemove)
			{
				_currentItemsList.Remove(o);
				Utils.Log.Add("Объект справочника удален диспетчером.", o, LogRecordType.Event);
			}

			if (_currentItemsList is IEventedList) (_currentItemsList as IEventedList).EndUpdate(true);
			_currentLVH.EndUpdate();

			// The deleted objects may still be in the editor or on the map, so the selection is
			// cleared.
			SetSelectedObjects();
		}

		/// <summary>
		/// Create new object of type which corresponds to selected node.
		/// </summary>
		private void CreateNewInstance()
		{
			if (object.ReferenceEquals(null, _guidesTreeView.SelectedNode)) return;

			GuidesNode nodeCase1 = (GuidesNode)_guidesTreeView.SelectedNode.Tag;

			if (nodeCase1.ReadOnly)
			{
				BaseCommonLibrary.MessageBoxWindow.Show("Добавление объектов заблокировано", "Добавление", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			object obj = nodeCase1.CreateNewInstance();

			if (object.ReferenceEquals(null, obj)) return;

			bool lockTaken = false;
			System.Collections.IList items = null;
			try
			{
				System.Threading.Monitor.Enter(items = nodeCase1.ItemsList, ref lockTaken);
				
				_currentLVH.UnselectAll();

				// Subscribed before the add, so the refresh the add causes ends with the new
				// object selected.
				_currentLVH.UpdateWorkerCompleted += new EventHandler<UpdateListViewArgs>(AddNewElementLVHUpdateWorkerCompleted);
				_newElement = obj;
				nodeCase1.ItemsList.Add(obj);
				
				Utils.Log.Add("Диспетчером добавлен новый объект справочника.", obj, LogRecordType.Event);
			}
			finally 
			{ 
				if (lockTaken) System.Threading.Monitor.Exit(items); 
			}
		}

		/// <summary>
		/// One-shot: it detaches itself, selects the pending new element and forgets it.
		/// </summary>
		private void AddNewElementLVHUpdateWorkerCompleted(object sender, UpdateListViewArgs e)
		{
			(sender as ListViewHandler).UpdateWorkerCompleted -= AddNewElementLVHUpdateWorkerCompleted;

			if (!object.ReferenceEquals(null, _currentLVH)) _currentLVH.SelectItem(_newElement, false);
			_newElement = null;
		}

		/// <summary>
		/// Brings the window forward and shows the element in the deepest tree node whose list
		/// contains it. It returns false when there is no such node or when something fails.
		/// </summary>
		public bool ShowElement(object element)
		{
			Activate();

			try
			{
				TreeNode treeNode = GetNodeForElement(element);
				if (object.ReferenceEquals(null, treeNode)) return false;

				// Selecting another node reloads its list, so the element is kept in the handler's
				// Tag and selected by OnUpdateWorkerCompleted once that load finishes; when the
				// node is already current it is selected at once.
				if (!object.ReferenceEquals(_guidesTreeView.SelectedNode, treeNode))
				{
					GuidesNode gn = treeNode.Tag as GuidesNode;

					gn.Handler.Tag = element;
					gn.Handler.UpdateWorkerCompleted += new EventHandler<UpdateListViewArgs>(OnUpdateWorkerCompleted);

					_guidesTreeView.SelectedNode = treeNode;
				}
				else
				{
					_currentLVH.UnselectAll();
					_currentLVH.SelectItem(element);
				}

				return true;
			}
			catch (Exception exc) { Utils.Log.Add(exc); return false; }
		}

		/// <summary>
		/// One-shot: it takes the element from the handler's Tag, clears the Tag and makes that
		/// element the only selection.
		/// </summary>
		private void OnUpdateWorkerCompleted(object sender, UpdateListViewArgs e)
		{
			ListViewHandler lvh = sender as ListViewHandler;
			lvh.UpdateWorkerCompleted -= OnUpdateWorkerCompleted;

			object o = lvh.Tag;
			lvh.Tag = null;

			lvh.UnselectAll();
			lvh.SelectItem(o);
		}

		/// <summary>
		/// Children are searched before the node itself, so the most specific node wins. A node
		/// matches when it is displayed, its list contains the element by reference and its filter,
		/// if any, accepts it.
		/// </summary>
		public TreeNode GetNodeForElement(object element, TreeNode node = null)
		{
			TreeNode foundNode = null;

			if (object.ReferenceEquals(null, node))
			{
				for (int i = 0; i < _guidesTreeView.Nodes.Count; i++)
				{
					foundNode = GetNodeForElement(element, _guidesTreeView.Nodes[i]);
					if (!object.ReferenceEquals(null, foundNode)) return foundNode;
				}

				return null;
			}
			
			for (int i = 0; i < node.Nodes.Count; i++)
			{
				foundNode = GetNodeForElement(element, node.Nodes[i]);
				if (!object.ReferenceEquals(null, foundNode)) return foundNode;
			}

			GuidesNode gn = node.Tag as GuidesNode;
			if (object.ReferenceEquals(null, gn) || gn.NotDisplay || !gn.ItemsList.ContainsByRE(element)) return null;

			if (!object.ReferenceEquals(null, gn.Filter) && !gn.Filter.Match(element)) return null;
			
			return node;
		}

		/// <summary>
		/// Gets the TreeNodes whose items list is the given list.
		/// </summary>
		private List<TreeNode> GetNodesByList(object list)
		{
			List<TreeNode> nodes = new List<TreeNode>();

			for (int i = 0; i < _guidesTreeView.Nodes.Count; i++)
			{
				GetNodesByList(_guidesTreeView.Nodes[i], list, nodes);
			}

			return nodes;
		}

		private static void GetNodesByList(TreeNode node, object list, List<TreeNode> nodes)
		{
			if (object.ReferenceEquals(null, node)) return;

			if (!object.ReferenceEquals(null, node.Tag) && object.ReferenceEquals(list, (node.Tag as GuidesNode).ItemsList))
			{
				nodes.Add(node);
			}

			for (int i = 0; i < node.Nodes.Count; i++)
			{
				GetNodesByList(node.Nodes[i], list, nodes);
			}
		}

		/// <summary>
		/// Double-clicking a restriction's time range selects that restriction in the restrictions
		/// window, if that window exists; rows owned by the object itself do nothing.
		/// </summary>
		private void OnTimeRangesListViewMouseDoubleClick(object sender, MouseEventArgs e)
		{
			Pair<object, TimeRange> pair = _timeRangesLVH.GetSelectedItem() as Pair<object, TimeRange>;
			if (object.ReferenceEquals(null, pair) || !(pair.First is Restriction)) return;

			Restriction restriction = pair.First as Restriction;

			RestrictionsListWindow window = Arm.Current.GetElement<RestrictionsListWindow>("RestrictionsListWindow");
			if (!object.ReferenceEquals(null, window))
			{
				window.RestrictionsHandler.SelectItem(restriction, false);
				window.Activate();
			}
		}

		/// <summary>
		/// Loads the selected range and its owner into the editor, or null for none, and shows the
		/// editor. If the editor was hidden, the flag makes the next list focus hide it again.
		/// </summary>
		private void OnTimeRangesListViewSelectedIndexChanged(object sender, EventArgs e)
		{
			Pair<object, TimeRange> pair = _timeRangesListView.SelectedItems.Count != 1 ? null : _timeRangesListView.SelectedItems[0].Tag as Pair<object, TimeRange>;
			_editWindow.TimeRangeEditor.TimeRange = object.ReferenceEquals(null, pair) ? null : pair.Second;
			_editWindow.TimeRangeEditor.Owner = object.ReferenceEquals(null, pair) ? null : pair.First;
            
			if (!_editWindow.ShowTimeRangeEditor) _switchoffShowTimeRangeEditor = true;
			_editWindow.ShowTimeRangeEditor = true;
		}

		private void SwitchoffShowTimeRangeEditor()
		{
			if (!_switchoffShowTimeRangeEditor) return;

			_editWindow.ShowTimeRangeEditor = false;
			_switchoffShowTimeRangeEditor = false;
		}

		#region Loading maps

		/// <summary>
		/// Menu items of the load drop-down, created by InitializeComponent and added to _mergeCMS
		/// in the constructor.
		/// </summary>
		private ToolStripMenuItem _loadMapFromFileTSMI;
		private ToolStripMenuItem _loadMapFromZentenorTSMI;
		private ToolStripMenuItem _loadZonesFromCsvTSMI;
		private ToolStripMenuItem _loadTracesFromCsvTSMI;
		private ToolStripMenuItem _loadRoutesFromCsvTSMI;
		private ToolStripMenuItem _loadPointsFromCsvTSMI;

		/// <summary>
		/// Reads a binary map file and starts merge mode with it; cancelling the dialog does
		/// nothing, and failures are only logged.
		/// </summary>
		private void LoadMapFromFile()
		{
			try
			{
				if (_openMapFileDialog.ShowDialog() != DialogResult.OK) return;

				Map map = StaticSerializer.DeserializeFromBinary<Map>(_openMapFileDialog.FileName);

				_csvFileType = CsvFileType.None;

				Guides anotherGuides = new Guides() { Map = map };
				BeginMergeMode(anotherGuides);
			}
			catch (Exception e) { Utils.Log.Add(e); }
		}

		/// <summary>
		/// A click while an import is still running is ignored, so only one import runs at a time.
		/// </summary>
		private void LoadMapFromZentenor()
		{
			if(!_importMapWorker.IsBusy)
			{
				_importMapWorker.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Loads one kind of object from CSV into a new map and starts merge mode; a null map from
		/// the loader stops here.
		/// </summary>
		private void LoadFromCsv(CsvFileType csvFileType)
		{
			if (_openCsvFileDialog.ShowDialog() != DialogResult.OK) return;

			Map map = Map.LoadFromCsv(_openCsvFileDialog.FileName, csvFileType);
			if (object.ReferenceEquals(null, map)) return;

			_csvFileType = csvFileType;

			Guides anotherGuides = new Guides() { Map = map };
			BeginMergeMode(anotherGuides);
		}

		/// <summary>
		/// Runs on the worker thread. It builds a new map with the current view and control areas
		/// and loads the airspace structure into it for the current UTC time.
		/// </summary>
		private void OnImportMapWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			Zentenor.Navigation.ZentenorAirspaceStructureLoader zentenorLoader = new Zentenor.Navigation.ZentenorAirspaceStructureLoader();
			Map map = new Map();
			map.ViewArea = Map.Current.ViewArea;
			map.ControlArea = Map.Current.ControlArea;

			zentenorLoader.LoadAirspaceStructure(map, Manager.CurrentUTCTime);

			e.Result = map;
		}

		/// <summary>
		/// Runs on the UI thread. On error it only logs; otherwise it saves the imported map to the
		/// local data folder and starts merge mode with it.
		/// </summary>
		private void OnImportMapWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (!object.ReferenceEquals(null, e.Error))
			{
				Utils.Log.Add(e.Error);
				return;
			}

			Map map = (Map)e.Result;
			map.SaveMap(Utils.ExtendPathToLocalData("Zentenor.dat"));

			_csvFileType = CsvFileType.None;

			Guides anotherGuides = new Guides() { Map = map };
			BeginMergeMode(anotherGuides);
		}
		#endregion

		#region Merge Mode

		/// <summary>
		/// Compares each list present in the other guides with the current one, storing the sorted
		/// compare results in the manager, then rebuilds the tree in merge mode. Map lists are
		/// compared only when a map is present.
		/// </summary>
		public void BeginMergeMode(Guides anotherGuides)
		{
			ClearListViews();
				
			if (!object.ReferenceEquals(null, anotherGuides.Map))
			{
				Map currentMap = Map.Current;
				Map anotherMap = anotherGuides.Map;
                
				_guidesManager.MapPointsCRList = CompareHandler.CompareObjects(currentMap.Points.List, anotherMap.Points.List);
				SortCompareResults(_guidesManager.MapPointsCRList);
				
				_guidesManager.MapVolumesCRList = CompareHandler.CompareObjects(currentMap.Volumes.List, anotherMap.Volumes.List);
				SortCompareResults(_guidesManager.MapVolumesCRList);

				_guidesManager.MapAirwaysCRList = CompareHandler.CompareObjects(currentMap.Airways.List, anotherMap.Airways.List);
				SortCompareResults(_guidesManager.MapAirwaysCRList);
				
				_guidesManager.MapRoutesCRList = CompareHandler.CompareObjects(currentMap.Routes.List, anotherMap.Routes.List);
				SortCompareResults(_guidesManager.MapRoutesCRList);
			}

			if (!object.ReferenceEquals(null, anotherGuides.CompaniesList))
			{
				_guidesManager.CompaniesCRList = CompareHandler.CompareObjects(Company.Companies.List, anotherGuides.CompaniesList);
				SortCompareResults(_guidesManager.CompaniesCRList);
			}

			if (!object.ReferenceEquals(null, anotherGuides.FleetList))
			{
				_guidesManager.FleetCRList = CompareHandler.CompareObjects(AircraftType.Fleet.List, anotherGuides.FleetList);
				SortCompareResults(_guidesManager.FleetCRList);
			}

			if (!object.ReferenceEquals(null, anotherGuides.TypesList))
			{
				_guidesManager.TypesCRList = CompareHandler.CompareObjects(AircraftType.Types.List, anotherGuides.TypesList);
				SortCompareResults(_guidesManager.TypesCRList);
			}
			
			BuildGuidesTree(true);
		}

		/// <summary>
		/// Leaves merge mode. Cancel rebuilds the normal tree; accept, after a Yes confirmation,
		/// stores the merged guides in static fields and closes the main form.
		/// </summary>
		public void EndMergeMode(bool cancel)
		{
			if (!cancel && BaseCommonLibrary.MessageBoxWindow.Show("Для слияния даных потребуется выполнить перезагрузку программы.\r\nПродолжить?",
				"Выполнение слияния данных", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
				return;

			// Every handler is emptied and detached before either path, so no list view keeps
			// showing compare results.
			foreach (string key in _listViewHandlers.Keys)
			{
				_listViewHandlers[key].SetItems();
				_listViewHandlers[key].SpecialListView = null;
			}
			_currentLVH = _currentLVH2 = null;

			_itemsListView.Tag = _newItemsListView.Tag = null;

			if (!cancel)
			{
				List<MapPoint> mpds,
					mphs,
					mpns;
				List<AirspaceVolume> avds,
					avhs,
					avns;
				List<Airway> awds,
					awhs,
					awns;
				List<FlightRoute> rtds,
					rths,
					rtns;
				List<Company> cads,
					cahs,
					cans;
				List<Fleet> flds,
					flhs,
					flns;
				List<AircraftType> tyds,
					tyhs,
					tyns;

				Guides merged = new Guides();
				mpds = new List<MapPoint>();
				mphs = new List<MapPoint>();
				// GetResultList returns the merged list for each kind and fills the two lists
				// passed to it; only the returned lists are put into the merged guides.
				mpns = CompareHandler.GetResultList(_guidesManager.MapPointsCRList, mpds, mphs);
				avds = new List<AirspaceVolume>();
				avhs = new List<AirspaceVolume>();
				avns = CompareHandler.GetResultList(_guidesManager.MapVolumesCRList, avds, avhs);
				awds = new List<Airway>();
				awhs = new List<Airway>();
				awns = CompareHandler.GetResultList(_guidesManager.MapAirwaysCRList, awds, awhs);
				rtds = new List<FlightRoute>();
				rths = new List<FlightRoute>();
				rtns = CompareHandler.GetResultList(_guidesManager.MapRoutesCRList, rtds, rths);
				cads = new List<Company>();
				cahs = new List<Company>();
				cans = CompareHandler.GetResultList(_guidesManager.CompaniesCRList, cads, cahs);
				flds = new List<Fleet>();
				flhs = new List<Fleet>();
				flns = CompareHandler.GetResultList(_guidesManager.FleetCRList, flds, flhs);
				tyds = new List<AircraftType>();
				tyhs = new List<AircraftType>();
				tyns = CompareHandler.GetResultList(_guidesManager.TypesCRList, tyds, tyhs);
				List<object> objAdds = new List<object>(),
					objHams = new List<object>();
				objAdds.AddRange(mpds);
				objAdds.AddRange(avds);
				objAdds.AddRange(awds);
				objAdds.AddRange(rtds);
				objAdds.AddRange(cads);
				objAdds.AddRange(flds);
				objAdds.AddRange(tyds);
				objHams.AddRange(mphs);
				objHams.AddRange(avhs);
				objHams.AddRange(awhs);
				objHams.AddRange(rths);
				objHams.AddRange(cahs);
				objHams.AddRange(flhs);
				objHams.AddRange(tyhs);

				Map merge = new Map();
				merge.Points.List.AddRange(mpns);
				merge.Volumes.List.AddRange(avns);
				merge.Airways.List.AddRange(awns);
				merge.Routes.List.AddRange(rtns);

				// The merged map and guides are kept in static fields, where they stay after the
				// main form closes.
				Map.MergedMap = merge;

				merged.Map = merge;
				merged.CompaniesList = cans;
				merged.FleetList = flns;
				merged.TypesList = tyns;

				Guides.MergedGuides = merged;

				Arm.Current.MainForm.Close();
			}
			else
			{
				BuildGuidesTree(false);
			}
		}

		/// <summary>
		/// Empties and detaches every handler, clears both list views and their filters, and
		/// forgets the current handlers; CompleteList later sees an untagged list view and binds
		/// fresh.
		/// </summary>
		private void ClearListViews()
		{
			foreach (string key in _listViewHandlers.Keys)
			{
				_listViewHandlers[key].SetItems();
				_listViewHandlers[key].SpecialListView = null;
			}
			_currentLVH = _currentLVH2 = null;

			_itemsListView.Tag = _newItemsListView.Tag = null;
			_itemsListView.Clear();
			_newItemsListView.Clear();

			_specialListView.ClearFilters(true);
			_newSpecialListView.ClearFilters(true);
		}

		/// <summary>
		/// Replaces the tree with the manager's nodes for the given mode and resubscribes the list
		/// change events. Failures inside are swallowed, but MergeMode is still set.
		/// </summary>
		private void BuildGuidesTree(bool mergeMode)
		{
			try
			{
				ClearListViews();
				
				#region Unsubscribe

				// Airways held by the current airway nodes are unsubscribed before those nodes are
				// replaced.
				for (int k = 0; k < _guidesManager.AirwaysTreeNodes.Count; k++)
					for (int i = 0; i < _guidesManager.AirwaysTreeNodes[k].Nodes.Count; i++)
						_guidesManager.UnsubscribeAirway((_guidesManager.AirwaysTreeNodes[k].Nodes[i].Tag as GuidesNode).Attachment as Airway);

				// Each event is removed before it is added again below, so repeated rebuilds leave
				// one subscription per list.
				Manager.Map.AllElements.AfterChanged -= OnListAfterChanged;
				Manager.Map.Points.AfterChanged -= OnListAfterChanged;
				Manager.Map.Volumes.AfterChanged -= OnListAfterChanged;
				Manager.Map.Airways.AfterChanged -= OnListAfterChanged;
				Manager.Map.Routes.AfterChanged -= OnListAfterChanged;
				
				AftnAddress.Addresses.AfterChanged -= OnListAfterChanged;
				AircraftType.Types.AfterChanged -= OnListAfterChanged;
				AircraftType.Categories.AfterChanged -= OnListAfterChanged;
				DayLightStateTimes.Times.AfterChanged -= OnListAfterChanged;
				Company.Companies.AfterChanged -= OnListAfterChanged;
				Litera.Literas.AfterChanged -= OnListAfterChanged;
				EMailContact.Contacts.AfterChanged -= OnListAfterChanged;

				#endregion

				_guidesManager.MergeMode = mergeMode;
				List<GuidesNode> gnNodes = _guidesManager.GetGuidesNodes(mergeMode);
				List<TreeNode> nodes = gnNodes.ConvertAll(n => { return n.GetTreeNode(); });

				// The first root node starts expanded.
				if (nodes.Count > 0) nodes[0].Expand();

				_guidesTreeView.BeginUpdate();
				_guidesTreeView.Nodes.Clear();
				_guidesTreeView.Nodes.AddRange(nodes.ToArray());
				UpdateNodesText();
				_guidesTreeView.EndUpdate();

				#region Subscribe

				Manager.Map.AllElements.AfterChanged += OnListAfterChanged;
				Manager.Map.Points.AfterChanged += OnListAfterChanged;
				Manager.Map.Volumes.AfterChanged += OnListAfterChanged;
				Manager.Map.Airways.AfterChanged += OnListAfterChanged;
				Manager.Map.Routes.AfterChanged += OnListAfterChanged;

				AftnAddress.Addresses.AfterChanged += OnListAfterChanged;
				AircraftType.Types.AfterChanged += OnListAfterChanged;
				AircraftType.Categories.AfterChanged += OnListAfterChanged;
				DayLightStateTimes.Times.AfterChanged += OnListAfterChanged;
				Company.Companies.AfterChanged += OnListAfterChanged;
				Litera.Literas.AfterChanged += OnListAfterChanged;
				EMailContact.Contacts.AfterChanged += OnListAfterChanged;
				#endregion
			}
			catch (Exception) { }

			// Set after the rebuild, so layout, handler sorting and filters match the new tree.
			MergeMode = mergeMode;
		}

		#endregion

		#endregion

		/// <summary>
		/// Disposes the designer component container in addition to the base disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer layout: the tree and rich text box sit left, the old and new lists sit over the
		/// differences and time-ranges panel, the edit panel sits right, and the merge tool strip
		/// and OK/Cancel buttons sit above and below.
		/// </summary>
		private void InitializeComponent()
		{
			this._mainSC = new System.Windows.Forms.SplitContainer();
			this._guidesTreeView = new System.Windows.Forms.TreeView();
			this._slvPgSC = new System.Windows.Forms.SplitContainer();
			this._differencesSC = new System.Windows.Forms.SplitContainer();
			this._oldNewItemsSC = new System.Windows.Forms.SplitContainer();
			this._specialListView = new ControlsAndWindows.SpecialListView();
			this._newSpecialListView = new ControlsAndWindows.SpecialListView();
			this._timeRangesSLV = new ControlsAndWindows.SpecialListView();
			this._differencesSLV = new ControlsAndWindows.SpecialListView();
			this._toolStrip = new System.Windows.Forms.ToolStrip();
			this._cancelMergeModeTSB = new System.Windows.Forms.ToolStripButton();
			this._endMergeModeTSB = new System.Windows.Forms.ToolStripButton();
			this._cancelButton = new System.Windows.Forms.Button();
			this._okButton = new System.Windows.Forms.Button();
			this._createNewTSB = new System.Windows.Forms.ToolStripButton();
			this._deleteTSB = new System.Windows.Forms.ToolStripButton();
			this._mergeTSSB = new System.Windows.Forms.ToolStripSplitButton();
			this._loadMapFromFileTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._loadMapFromZentenorTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._loadZonesFromCsvTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._loadTracesFromCsvTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._loadRoutesFromCsvTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._loadPointsFromCsvTSMI = new System.Windows.Forms.ToolStripMenuItem();
			this._validateAllMapTSB = new System.Windows.Forms.ToolStripButton();
			this._mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._buttonsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._guidesTreeViewSC = new System.Windows.Forms.SplitContainer();
			this._richTextBox = new ControlsAndWindows.SRichTextBox();
			this._mainSC.Panel1.SuspendLayout();
			this._mainSC.Panel2.SuspendLayout();
			this._mainSC.SuspendLayout();
			this._slvPgSC.Panel1.SuspendLayout();
			this._slvPgSC.SuspendLayout();
			this._differencesSC.Panel1.SuspendLayout();
			this._differencesSC.Panel2.SuspendLayout();
			this._differencesSC.SuspendLayout();
			this._oldNewItemsSC.Panel1.SuspendLayout();
			this._oldNewItemsSC.Panel2.SuspendLayout();
			this._oldNewItemsSC.SuspendLayout();
			this._toolStrip.SuspendLayout();
			this._mainTableLayoutPanel.SuspendLayout();
			this._buttonsTableLayoutPanel.SuspendLayout();
			this._guidesTreeViewSC.Panel1.SuspendLayout();
			this._guidesTreeViewSC.Panel2.SuspendLayout();
			this._guidesTreeViewSC.SuspendLayout();
			this.SuspendLayout();
			// 
			// _mainSC
			// 
			this._mainSC.Dock = System.Windows.Forms.DockStyle.Fill;
			this._mainSC.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this._mainSC.Location = new System.Drawing.Point(0, 25);
			this._mainSC.Margin = new System.Windows.Forms.Padding(0);
			this._mainSC.Name = "_mainSC";
			// 
			// _mainSC.Panel1
			// 
			this._mainSC.Panel1.Controls.Add(this._guidesTreeViewSC);
			this._mainSC.Panel1MinSize = 180;
			// 
			// _mainSC.Panel2
			// 
			this._mainSC.Panel2.Controls.Add(this._slvPgSC);
			this._mainSC.Size = new System.Drawing.Size(1141, 486);
			this._mainSC.SplitterDistance = 310;
			this._mainSC.TabIndex = 7;
			// 
			// _guidesTreeView
			// 
			this._guidesTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._guidesTreeView.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._guidesTreeView.FullRowSelect = true;
			this._guidesTreeView.HideSelection = false;
			this._guidesTreeView.Location = new System.Drawing.Point(0, 0);
			this._guidesTreeView.Margin = new System.Windows.Forms.Padding(0);
			this._guidesTreeView.Name = "_guidesTreeView";
			this._guidesTreeView.Size = new System.Drawing.Size(310, 286);
			this._guidesTreeView.TabIndex = 4;
			// 
			// _slvPgSC
			// 
			this._slvPgSC.Dock = System.Windows.Forms.DockStyle.Fill;
			this._slvPgSC.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this._slvPgSC.Location = new System.Drawing.Point(0, 0);
			this._slvPgSC.Margin = new System.Windows.Forms.Padding(0);
			this._slvPgSC.Name = "_slvPgSC";
			// 
			// _slvPgSC.Panel1
			// 
			this._slvPgSC.Panel1.Controls.Add(this._differencesSC);
			this._slvPgSC.Size = new System.Drawing.Size(827, 486);
			this._slvPgSC.SplitterDistance = 520;
			this._slvPgSC.TabIndex = 0;
			// 
			// _differencesSC
			// 
			this._differencesSC.Dock = System.Windows.Forms.DockStyle.Fill;
			this._differencesSC.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this._differencesSC.Location = new System.Drawing.Point(0, 0);
			this._differencesSC.Margin = new System.Windows.Forms.Padding(0);
			this._differencesSC.Name = "_differencesSC";
			this._differencesSC.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// _differencesSC.Panel1
			// 
			this._differencesSC.Panel1.Controls.Add(this._oldNewItemsSC);
			// 
			// _differencesSC.Panel2
			// 
			this._differencesSC.Panel2.Controls.Add(this._timeRangesSLV);
			this._differencesSC.Panel2.Controls.Add(this._differencesSLV);
			this._differencesSC.Size = new System.Drawing.Size(520, 486);
			this._differencesSC.SplitterDistance = 285;
			this._differencesSC.TabIndex = 3;
			// 
			// _oldNewItemsSC
			// 
			this._oldNewItemsSC.Dock = System.Windows.Forms.DockStyle.Fill;
			this._oldNewItemsSC.Location = new System.Drawing.Point(0, 0);
			this._oldNewItemsSC.Margin = new System.Windows.Forms.Padding(0);
			this._oldNewItemsSC.Name = "_oldNewItemsSC";
			// 
			// _oldNewItemsSC.Panel1
			// 
			this._oldNewItemsSC.Panel1.Controls.Add(this._specialListView);
			// 
			// _oldNewItemsSC.Panel2
			// 
			this._oldNewItemsSC.Panel2.Controls.Add(this._newSpecialListView);
			this._oldNewItemsSC.Size = new System.Drawing.Size(520, 285);
			this._oldNewItemsSC.SplitterDistance = 256;
			this._oldNewItemsSC.TabIndex = 1;
			// 
			// _specialListView
			// 
			this._specialListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._specialListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._specialListView.Location = new System.Drawing.Point(0, 0);
			this._specialListView.Margin = new System.Windows.Forms.Padding(0);
			this._specialListView.Name = "_specialListView";
			this._specialListView.Size = new System.Drawing.Size(256, 285);
			this._specialListView.TabIndex = 0;
			// 
			// _newSpecialListView
			// 
			this._newSpecialListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._newSpecialListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._newSpecialListView.Location = new System.Drawing.Point(0, 0);
			this._newSpecialListView.Margin = new System.Windows.Forms.Padding(0);
			this._newSpecialListView.Name = "_newSpecialListView";
			this._newSpecialListView.Size = new System.Drawing.Size(260, 285);
			this._newSpecialListView.TabIndex = 0;
			// 
			// _timeRangesSLV
			// 
			this._timeRangesSLV.Location = new System.Drawing.Point(223, 10);
			this._timeRangesSLV.Margin = new System.Windows.Forms.Padding(0);
			this._timeRangesSLV.Name = "_timeRangesSLV";
			this._timeRangesSLV.Size = new System.Drawing.Size(200, 150);
			this._timeRangesSLV.TabIndex = 1;
			// 
			// _differencesSLV
			// 
			this._differencesSLV.Location = new System.Drawing.Point(0, 10);
			this._differencesSLV.Margin = new System.Windows.Forms.Padding(0);
			this._differencesSLV.Name = "_differencesSLV";
			this._differencesSLV.Size = new System.Drawing.Size(200, 150);
			this._differencesSLV.TabIndex = 0;
			// 
			// _toolStrip
			// 
			this._toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
			this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._cancelMergeModeTSB,
            this._endMergeModeTSB});
			this._toolStrip.Location = new System.Drawing.Point(0, 0);
			this._toolStrip.Name = "_toolStrip";
			this._toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this._toolStrip.Size = new System.Drawing.Size(1141, 25);
			this._toolStrip.TabIndex = 0;
			this._toolStrip.Text = "_toolStrip";
			// 
			// _cancelMergeModeTSB
			// 
			this._cancelMergeModeTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._cancelMergeModeTSB.Name = "_cancelMergeModeTSB";
			this._cancelMergeModeTSB.Size = new System.Drawing.Size(114, 22);
			this._cancelMergeModeTSB.Text = "Отменить слияние";
			// 
			// _endMergeModeTSB
			// 
			this._endMergeModeTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._endMergeModeTSB.Name = "_endMergeModeTSB";
			this._endMergeModeTSB.Size = new System.Drawing.Size(121, 22);
			this._endMergeModeTSB.Text = "Завершить слияние";
			// 
			// _cancelButton
			// 
			this._cancelButton.AutoSize = true;
			this._cancelButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._cancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this._cancelButton.Location = new System.Drawing.Point(94, 3);
			this._cancelButton.MinimumSize = new System.Drawing.Size(85, 25);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(85, 25);
			this._cancelButton.TabIndex = 1;
			this._cancelButton.Text = "Отмена";
			this._cancelButton.UseVisualStyleBackColor = true;
			// 
			// _okButton
			// 
			this._okButton.AutoSize = true;
			this._okButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._okButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this._okButton.Location = new System.Drawing.Point(3, 3);
			this._okButton.MinimumSize = new System.Drawing.Size(85, 25);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(85, 25);
			this._okButton.TabIndex = 2;
			this._okButton.Text = "Ok";
			this._okButton.UseVisualStyleBackColor = true;
			// 
			// _createNewTSB
			// 
			this._createNewTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._createNewTSB.Name = "_createNewTSB";
			this._createNewTSB.Size = new System.Drawing.Size(70, 22);
			this._createNewTSB.Text = "Создать";
			// 
			// _deleteTSB
			// 
			this._deleteTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._deleteTSB.Name = "_deleteTSB";
			this._deleteTSB.Size = new System.Drawing.Size(71, 22);
			this._deleteTSB.Text = "Удалить";
			// 
			// _mergeTSSB
			// 
			this._mergeTSSB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._mergeTSSB.Name = "_mergeTSSB";
			this._mergeTSSB.Size = new System.Drawing.Size(100, 22);
			this._mergeTSSB.Text = "Загрузить";
			this._mergeTSSB.ToolTipText = "Загрузить новую карту и выполнить слияние";
			// 
			// _loadMapFromFileTSMI
			// 
			this._loadMapFromFileTSMI.Name = "_loadMapFromFileTSMI";
			this._loadMapFromFileTSMI.Size = new System.Drawing.Size(32, 19);
			this._loadMapFromFileTSMI.Text = "Загрузить карту из файла *.dat";
			// 
			// _loadMapFromZentenorTSMI
			// 
			this._loadMapFromZentenorTSMI.Name = "_loadMapFromZentenorTSMI";
			this._loadMapFromZentenorTSMI.Size = new System.Drawing.Size(32, 19);
			this._loadMapFromZentenorTSMI.Text = "Загрузить карту из ZENTENOR";
			// 
			// _loadZonesFromCsvTSMI
			// 
			this._loadZonesFromCsvTSMI.Name = "_loadZonesFromCsvTSMI";
			this._loadZonesFromCsvTSMI.Size = new System.Drawing.Size(32, 19);
			this._loadZonesFromCsvTSMI.Text = "Загрузить зоны из csv";
			// 
			// _loadTracesFromCsvTSMI
			// 
			this._loadTracesFromCsvTSMI.Name = "_loadTracesFromCsvTSMI";
			this._loadTracesFromCsvTSMI.Size = new System.Drawing.Size(32, 19);
			this._loadTracesFromCsvTSMI.Text = "Загрузить трассы из csv";
			// 
			// _loadRoutesFromCsvTSMI
			// 
			this._loadRoutesFromCsvTSMI.Name = "_loadRoutesFromCsvTSMI";
			this._loadRoutesFromCsvTSMI.Size = new System.Drawing.Size(32, 19);
			this._loadRoutesFromCsvTSMI.Text = "Загрузить маршруты из csv";
			// 
			// _loadPointsFromCsvTSMI
			// 
			this._loadPointsFromCsvTSMI.Name = "_loadPointsFromCsvTSMI";
			this._loadPointsFromCsvTSMI.Size = new System.Drawing.Size(32, 19);
			this._loadPointsFromCsvTSMI.Text = "Загрузить точки из csv";
			// 
			// _validateAllMapTSB
			// 
			this._validateAllMapTSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this._validateAllMapTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._validateAllMapTSB.Name = "_validateAllMapTSB";
			this._validateAllMapTSB.Size = new System.Drawing.Size(71, 22);
			this._validateAllMapTSB.Text = "Проверка справочников";
			// 
			// _mainTableLayoutPanel
			// 
			this._mainTableLayoutPanel.ColumnCount = 1;
			this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._mainTableLayoutPanel.Controls.Add(this._toolStrip, 0, 0);
			this._mainTableLayoutPanel.Controls.Add(this._mainSC, 0, 1);
			this._mainTableLayoutPanel.Controls.Add(this._buttonsTableLayoutPanel, 0, 2);
			this._mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this._mainTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this._mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
			this._mainTableLayoutPanel.RowCount = 3;
			this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._mainTableLayoutPanel.Size = new System.Drawing.Size(1141, 542);
			this._mainTableLayoutPanel.TabIndex = 8;
			// 
			// _buttonsTableLayoutPanel
			// 
			this._buttonsTableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._buttonsTableLayoutPanel.AutoSize = true;
			this._buttonsTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._buttonsTableLayoutPanel.ColumnCount = 2;
			this._buttonsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._buttonsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._buttonsTableLayoutPanel.Controls.Add(this._okButton, 0, 0);
			this._buttonsTableLayoutPanel.Controls.Add(this._cancelButton, 1, 0);
			this._buttonsTableLayoutPanel.Location = new System.Drawing.Point(959, 511);
			this._buttonsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this._buttonsTableLayoutPanel.Name = "_buttonsTableLayoutPanel";
			this._buttonsTableLayoutPanel.RowCount = 1;
			this._buttonsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._buttonsTableLayoutPanel.Size = new System.Drawing.Size(182, 31);
			this._buttonsTableLayoutPanel.TabIndex = 0;
			// 
			// _guidesTreeViewSC
			// 
			this._guidesTreeViewSC.Dock = System.Windows.Forms.DockStyle.Fill;
			this._guidesTreeViewSC.Location = new System.Drawing.Point(0, 0);
			this._guidesTreeViewSC.Margin = new System.Windows.Forms.Padding(0);
			this._guidesTreeViewSC.Name = "_guidesTreeViewSC";
			this._guidesTreeViewSC.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// _guidesTreeViewSC.Panel1
			// 
			this._guidesTreeViewSC.Panel1.Controls.Add(this._guidesTreeView);
			// 
			// _guidesTreeViewSC.Panel2
			// 
			this._guidesTreeViewSC.Panel2.Controls.Add(this._richTextBox);
			this._guidesTreeViewSC.Size = new System.Drawing.Size(310, 486);
			this._guidesTreeViewSC.SplitterDistance = 286;
			this._guidesTreeViewSC.TabIndex = 5;
			// 
			// _richTextBox
			// 
			this._richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._richTextBox.Location = new System.Drawing.Point(0, 0);
			this._richTextBox.Margin = new System.Windows.Forms.Padding(0);
			this._richTextBox.Name = "_richTextBox";
			this._richTextBox.Size = new System.Drawing.Size(310, 196);
			this._richTextBox.TabIndex = 0;
			this._richTextBox.Text = "";
			// 
			// GuidesWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._mainTableLayoutPanel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "GuidesWindow";
			this.Size = new System.Drawing.Size(1141, 542);
			this._mainSC.Panel1.ResumeLayout(false);
			this._mainSC.Panel2.ResumeLayout(false);
			this._mainSC.ResumeLayout(false);
			this._slvPgSC.Panel1.ResumeLayout(false);
			this._slvPgSC.ResumeLayout(false);
			this._differencesSC.Panel1.ResumeLayout(false);
			this._differencesSC.Panel2.ResumeLayout(false);
			this._differencesSC.ResumeLayout(false);
			this._oldNewItemsSC.Panel1.ResumeLayout(false);
			this._oldNewItemsSC.Panel2.ResumeLayout(false);
			this._oldNewItemsSC.ResumeLayout(false);
			this._toolStrip.ResumeLayout(false);
			this._toolStrip.PerformLayout();
			this._mainTableLayoutPanel.ResumeLayout(false);
			this._mainTableLayoutPanel.PerformLayout();
			this._buttonsTableLayoutPanel.ResumeLayout(false);
			this._buttonsTableLayoutPanel.PerformLayout();
			this._guidesTreeViewSC.Panel1.ResumeLayout(false);
			this._guidesTreeViewSC.Panel2.ResumeLayout(false);
			this._guidesTreeViewSC.ResumeLayout(false);
			this.ResumeLayout(false);
		}

	}
}

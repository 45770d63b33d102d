/*
 * Builds and drives the map window: an OpenGL chart hosted under a toolbar, with menus for layer
 * schemes, display settings, vector length, notes, zones, weather icons, simulated playback and a
 * search box. The constructor creates the chart first. The Complete methods then fill menus and
 * the layer tree from enums and run settings, and InitializeEvents wires handlers last; the
 * MapChartManager is only created in the Shown handler. Chart mouse events are routed by the
 * EditState field: a toolbar choice sets AddVector, AddNote or AddZone, and the next left press or
 * click resets it to None and uses it. Layer visibility lives in the chart's named groups, which
 * the layer tree, layer schemes and the meteo, radio-frequency and route-caption buttons all read
 * and write, while a search index of map elements is rebuilt on a ParallelManager task and swapped
 * in whole.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BaseCommonLibrary;
using Chart.OpenGL;
using Meteo;
using ZENDALOR;
using Visualization.OpenGL;
using Timer = System.Threading.Timer;

namespace ControlsAndWindows
{
/// <summary>
/// Implements IVisualStyle through the two virtual members near the end of the class; everything
/// else is form logic around the chart.
/// </summary>
public class MapWindow : Form, ZENDALOR.IVisualStyle
{
#region Fields
    /// <summary>
    /// Upper bound for the vector length menu: CompleteVectorLengthsTSDDB makes one item for each
    /// value from 0 up to this one, so 10 gives eleven entries, the first meaning off.
    /// </summary>
    private int _maxVectorLength = 10;
    private OpenGLChart _chart;
    private MapChartManager _mapChartManager;
    private ContextMenu _meteoMenu;
    private ContextMenu _pointsMenu;
    private ContextMenu _flightContextMenu;
    /// <summary>
    /// Every node created by AddLayer, each with a chart group name as its Tag; OnLayersTreeApply
    /// and ApplyLayersScheme walk this flat list rather than the tree, so a layer must be added
    /// through AddLayer to take part.
    /// </summary>
    private List<CheckableTreeNode> _visibleNodes = new List<CheckableTreeNode>();
	/// <summary>
	/// The zone being drawn, its edit form and its preview visualizer exist only while AddZone's
	/// dialog is open; a non-null visualizer is what makes a repeated AddZone call return at once.
	/// </summary>
	private AirspaceVolume _editVolume;
	private EditObjectWindow _editVolumeForm;
    private AirspaceVolumeVisualizer _editVolumeVisualizer;
    private MapChartEditState _editState;
    private CheckableTree _layersTree;
    private ContextMenuStrip _layersCMS;
    private ToolStripMenuItem _showLayersSchemes;
    /// <summary>
    /// Weather images keyed as Utils.LoadImages returns them; each key becomes a weather menu
    /// item's text and later the texts of the note created from that item.
    /// </summary>
    private Dictionary<string, Image> _weatherImages;
    /// <summary>
    /// Weather menu text waiting for the next note; AddNote uses it for the note's texts when it is
    /// non-empty and clears it once the note exists.
    /// </summary>
    private string _imageKey;
    /// <summary>
    /// Volume type and note type chosen from the zones, notes or weather menus, read when the
    /// following click creates the zone or note.
    /// </summary>
    private VolumeType _volumeType;
    private NoteType _noteType;
    private readonly ContextMenuStrip _weatherCMS;
    private readonly ContextMenuStrip _zonesCMS;
    private readonly ContextMenuStrip _notesCMS; 
    private readonly ContextMenuStrip _settingsCMS;
    private readonly ContextMenu _chooseElementsCMS;
    private ToolStripButton _lprTSB;
    private ToolStripButton _frequencysTSB;
    private ToolStripButton _routeCaptionsTSB;
    private ToolStripTextBox _searchToolStripTextBox;
    private ToolStripButton _clearSearchTSTB;
    /// <summary>
    /// Search index from display string to the elements that match it.
    /// ExecuteCompleteSearchToolStripTextBox replaces it as a whole, so readers copy the reference
    /// once and work on that copy.
    /// </summary>
    private Dictionary<string, List<AirspaceElement>> _elements = new Dictionary<string, List<AirspaceElement>>();
    private ToolStripTextBox _toolStripTextBox;
    private ToolStripButton _copyToClipboardTSB;
    private ToolStripButton _clearTextBoxTSB;
    private ToolStripButton _playTSB;
    private ToolStripSplitButton _playSpeedTSSB;
    private ContextMenuStrip _playSpeedCMS;
    private readonly ToolStripButton _cellsTSB;
    private readonly ToolStripButton _pelengatorTSB;
    private readonly Random _random = new Random();
	private ToolStripButton _lastMeteoTelegramTSB;
    private ToolStripMenuItem _showHintsTSMI;
    private ToolStripMenuItem _toStringMapPointByCodeTSMI;
    private ToolStripMenuItem _showPointNameTSMI;
    private ToolStripMenuItem _showAirwaySegmentLevelsTSMI;
    /// <summary>
    /// Window state saved on Shown and before a user close minimizes the form;
    /// ExecuteActivateWindow restores it.
    /// </summary>
    private FormWindowState _lastWindowState;
    private SelectElementsWindow _lprSEW;
    private ListViewHandler _lprLVH;
    /// <summary>
    /// Pending LPR choices: each pair holds a volume and the visibility picked in the dialog. The
    /// list is refilled from ShowOnChart each time the dialog opens and written back to the volumes
    /// only on OK.
    /// </summary>
    private List<Pair<AirspaceVolume, bool>> _lprShowOnChart = new List<Pair<AirspaceVolume, bool>>();
    /// <summary>
    /// Set on the first FormShown of the LPR window, so the ItemChecked handler is attached once;
    /// UpdateLPRListViewItem also reads it to know whether that handler is attached and must be
    /// detached around its own Checked changes.
    /// </summary>
    private bool _lprFormShown;
    private IFilter _lprFilter;
    private ToolStripSeparator _playSpeedTSS;
    private Color _lastMeteoTelegramTSBForeColor;
    /// <summary>
    /// Marker drawn by ShowPointFromBottomToolStripTextBox at a typed coordinate; any change of the
    /// bottom text box removes it and sets this back to null.
    /// </summary>
    private PointVisualizer _centerPointVisualizer;
    private object _selectedObject;
    /// <summary>
    /// Flags behind ShowMeteoLayersScheme and ShowFrequencysScheme; turning one on in its setter
    /// clears the other, so at most one is true after either setter runs.
    /// </summary>
    private bool _showMeteoLayersScheme;
    private bool _showFrequencysScheme;
    #endregion
    public MapWindow()
    {
        InitializeComponent();
        // When DesignMode is true the form keeps only the controls from InitializeComponent and
        // none of the chart, menus or handlers below are created.
        if (DesignMode)
        {
            return;
        }
        // The chart is created before every Complete method because CompleteSettingsCMS reads
        // ShowHints, CompleteLayers reads and writes Groups, and CompleteBottomTextBoxesPanel puts
        // controls on StatusToolStrip.
        _chart = new OpenGLChart();
        _chart.BackColor = Color.White;
        // Cell (0, 1) is the second row of the one-column layout; the toolbar holds row 0 at its
        // auto size and this row takes the remaining 100 percent of the height.
        _tableLayoutPanel.Controls.Add(_chart, 0, 1);
        _chart.Dock = DockStyle.Fill;
        _chart.Location = new Point(0, 25);
        _chart.Margin = new Padding(0);
        _chart.Name = "_chart";
        _chart.Size = new Size(834, 468);
        _chart.TabIndex = 5;
        // Zoom steps are pushed into the chart here, before the chart's Initialize call in the
        // Shown handler.
        UpdateZoomValues();

        _topMostTSB.Image = Resources.CBUnchecked;
        _settingsTSSB.Image = Resources.AllImages["cog.png"];
        _layersTSSB.Image = Resources.AllImages["map.png"];
        _meteoTSB.Image = Resources.CBUnchecked;
        _vectorLengthTSB.Image = Resources.AllImages["vector.png"];
        _vectorsTSB.Image = Resources.AllImages["vector.png"];
        _notesTSSB.Image = Resources.AllImages["note.png"];
        _zonesTSSB.Image = Resources.AllImages["shape_handles.png"];
        _weatherTSSB.Image = Resources.AllImages["weather_cloudy.png"];
        // These readonly strips can only be assigned in the constructor, and they have to exist
        // before CompleteSettingsCMS, CompleteWeatherCMS, CompleteZonesCMS and CompleteNotesCMS
        // fill them below.
        _weatherCMS = Common.GuiUtils.GetNewContextMenuStrip();
        _zonesCMS = Common.GuiUtils.GetNewContextMenuStrip();
        _notesCMS = Common.GuiUtils.GetNewContextMenuStrip();
        _settingsCMS = Common.GuiUtils.GetNewContextMenuStrip();
        _chooseElementsCMS = new ContextMenu();
        _layersTree = new CheckableTree();
        _layersTree.Id = "ChartLayersTree";
        _layersTree.Header = "Схемы слоев карты";
        // The tree's Apply event writes the checked states of its nodes back to the chart groups
        // through OnLayersTreeApply.
        _layersTree.Apply += (s, e) => OnLayersTreeApply();
        _layersCMS = Common.GuiUtils.GetNewContextMenuStrip(false);
        _layersTSSB.DropDown = _layersCMS;
        _showLayersSchemes = new ToolStripMenuItem("Схемы слоев");
        _lprTSB = new ToolStripButton("ЛПР");
        _frequencysTSB = new ToolStripButton("Радиочастоты");
        _routeCaptionsTSB = new ToolStripButton("Подписи к маршрутам");
        _lprTSB.Image = Resources.CBChecked;
        _frequencysTSB.Image = Resources.CBChecked;
        _routeCaptionsTSB.Image = Resources.CBChecked;
        // Order matters: the play panel appends its separator and buttons to the toolbar before
        // CompleteBottomTextBoxesPanel appends the search controls, and the settings items must
        // exist before InitializeEvents attaches their handlers.
        CompletePlayPanel();
        CompleteSettingsCMS();
        CompleteLayers();
        CompleteVectorLengthsTSDDB();
        CompleteWeatherCMS();
        CompleteZonesCMS();
        CompleteNotesCMS();

        // Takes the top-most toggle off the toolbar; InitializeEvents still attaches its
        // CheckedChanged handler and sets it unchecked.
        _toolStrip.Items.Remove(_topMostTSB);
        // The meteo telegram button exists only with an OBREREN telegram manager. Code touching
        // _lastMeteoTelegramTSB must check for null.
        if (TelegramManager.Current is TelegramManagerOBREREN)
        {
            _toolStrip.Items.Add(_lastMeteoTelegramTSB = new ToolStripButton("Метео данные"));
            _lastMeteoTelegramTSBForeColor = _lastMeteoTelegramTSB.ForeColor;
            _lastMeteoTelegramTSB.Image = Resources.AllImages["email.png"];
        }
        // _meteoTSB
        var meteoTSBIndex = _toolStrip.Items.IndexOf(_meteoTSB);
        // The three buttons go right after the meteo button, in the order frequencies, route
        // captions, LPR; all three indexes come from the single IndexOf result taken before any
        // insert.
        _toolStrip.Items.Insert(meteoTSBIndex + 1, _frequencysTSB);
        _toolStrip.Items.Insert(meteoTSBIndex + 2, _routeCaptionsTSB);
        _toolStrip.Items.Insert(meteoTSBIndex + 3, _lprTSB);
        CompleteBottomTextBoxesPanel();
        // Each optional toolbar item, with its separator where it has one, is shown or hidden by a
        // run setting; hidden items still get their handlers in InitializeEvents.
        _vectorLengthTSB.Visible = _vectorLengthTSS.Visible = RunSettings.Settings.MapWindowVectorLength;
        _vectorsTSB.Visible = _vectorsTSS.Visible = RunSettings.Settings.MapWindowVectors;
        _notesTSSB.Visible = RunSettings.Settings.MapWindowNotes;
        _weatherTSSB.Visible = RunSettings.Settings.MapWindowWeather;
        _meteoTSSB.Visible = RunSettings.Settings.MapWindowMeteoTSSB;
        _playTSB.Visible = _playSpeedTSSB.Visible = _playSpeedTSS.Visible = RunSettings.Settings.MapWindowPlay;
        _meteoTSB.Visible = RunSettings.Settings.SupportKhabMeteoLayer;
        _frequencysTSB.Visible = RunSettings.Settings.MapWindowFrequencysTSB;
        _routeCaptionsTSB.Visible = RunSettings.Settings.MapWindowRouteCaptionsTSB;
        _lprTSB.Visible = RunSettings.Settings.MapWindowLprTSB;
        if (!ReferenceEquals(null, _lastMeteoTelegramTSB))
        {
            // The telegram button follows the same setting as the meteo layer button.
            _lastMeteoTelegramTSB.Visible = RunSettings.Settings.SupportKhabMeteoLayer;
        }

        // Handlers are attached last, after every menu item and button they reference has been
        // created above.
        InitializeEvents();
    }

    #region Properties
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public OpenGLChart Chart
    {
        get { return _chart; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public MapChartEditState EditState
    {
        get { return _editState; }
        set
        {
			// Assigning the value already held does nothing; only a real change re-runs
			// ApplyEditState.
			if (_editState != value)
			{
                _editState = value;
                ApplyEditState();
			}
		}
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MapChartManager MapChartManager
    {
        // Null until CreateMapChartManager runs from the Shown handler.
        get { return _mapChartManager; }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Показать диалог выбора отображаемых ЛПР.
    /// </summary>
    void ShowChooseLPRWindow()
    {
        // The selection window and its list handler are built on the first call only and reused
        // afterwards, since HideOnClose keeps the form alive between openings.
        if (ReferenceEquals(null, _lprSEW))
        {
            _lprSEW = new SelectElementsWindow();
            _lprSEW.Header = "Отображать ЛПР";
            _lprSEW.HideOnClose = true;
            _lprSEW.OkCancelButtonsVisible = true;
            // FormShown can fire on every opening; the flag makes the ItemChecked subscription
            // happen only once, at the first showing when the list view exists.
            _lprSEW.FormShown += (s, e) =>
                {
                    if (_lprFormShown)
                    {
                        return;
                    }
                    _lprFormShown = true;
                    _lprLVH.ListView.ItemChecked += OnLPRListViewItemChecked;
                };
            _lprLVH = new ListViewHandler("LPR", true)
            {
                SupportIconsInColumns = true
            };
            // Registers UpdateLPRListViewItem as the row painter for AirspaceVolume items, so
            // every UpdateList or UpdateItem call on this handler goes through it.
            _lprLVH.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(
                typeof(AirspaceVolume), UpdateLPRListViewItem));
            _lprLVH.Columns = new List<ColumnHeaderInfo>();
            // Two columns: a 25-pixel icon column whose subitem Tag names a checkbox image, and a
            // 200-pixel name column.
            _lprLVH.AddColumn("Image", "", 25, true, true, false);
            _lprLVH.AddColumn("Name", "Название", 200, false, false, true);
            _lprLVH.SetColumnsDisplayIndexes();
            _lprSEW.ListViewHandler = _lprLVH;
            _lprLVH.SpecialListView.ShowToolStrip = true;
            _lprLVH.ListView.MultiSelect = false;
            _lprLVH.ListView.CheckBoxes = true;
            // The handler's own toolbar buttons are hidden and replaced by select-all and
            // clear-all entries, which change only the pending pairs and repaint the list; volumes
            // are not touched until OK.
            foreach (ToolStripItem tsi in _lprLVH.SpecialListView.ToolStrip.Items)
            {
                tsi.Visible = false;
            }
            _lprLVH.SpecialListView.ToolStrip.Items.Add(new ToolStripMenuItem("Выделить",
                Resources.CBChecked, (s, e) =>
                {
                    _lprShowOnChart.ForEach(p => p.Second = true);
                    _lprLVH.UpdateList();
                }));
            _lprLVH.SpecialListView.ToolStrip.Items.Add(new ToolStripMenuItem("Снять",
                Resources.CBUnchecked, (s, e) =>
                {
                    _lprShowOnChart.ForEach(p => p.Second = false);
                    _lprLVH.UpdateList();
                }));
            // Only MapPointSet volumes whose text starts with the prefix ЛПР, compared ignoring
            // case, pass the filter.
            _lprFilter = new Filter<AirspaceVolume>("ЛПР", (v, f) => 
                    v.Type == VolumeType.MapPointSet && v.ToString().StartsWith("ЛПР", StringComparison.OrdinalIgnoreCase));
            _lprLVH.Filter = _lprFilter;
            // The handler receives the full volume list and narrows it with the filter set above.
            _lprLVH.SetItems(ZENDALOR.Map.Current.Volumes);
            // Enter toggles the checkbox of the single selected row, which raises ItemChecked and
            // updates that row's pending pair.
            _lprLVH.ListView.PreviewKeyDown += (s, e) =>
                {
                    if (e.KeyCode != Keys.Return || _lprLVH.ListView.SelectedItems.Count != 1)
                    {
                        return;
                    }
                    _lprLVH.ListView.SelectedItems[0].Checked = !_lprLVH.ListView.SelectedItems[0].Checked;
                };
            // Double-click centers the chart on the row's volume; before the map chart manager
            // exists it does nothing.
            _lprLVH.ListView.MouseDoubleClick += (s, e) => 
                {
                    if (_lprLVH.ListView.SelectedItems.Count != 1 || ReferenceEquals(null, _mapChartManager))
                    {
                        return;
                    }
                    _mapChartManager.CenterByObject(_lprLVH.ListView.SelectedItems[0].Tag as AirspaceVolume);
                };
        }
        // Each opening re-reads the filtered volumes and snapshots their current ShowOnChart, so
        // choices from a cancelled earlier opening are discarded.
        var lpr = _lprFilter.GetSubList(ZENDALOR.Map.Current.Volumes.ConvertAll<object>(v => v));
        _lprShowOnChart.Clear();
        foreach (AirspaceVolume v in lpr)
        {
            _lprShowOnChart.Add(new Pair<AirspaceVolume, bool>(v, v.ShowOnChart));
        }
        _lprLVH.UpdateList();
        // The callback runs when the dialog closes; any result other than OK leaves every volume
        // unchanged.
        _lprSEW.ShowDialogForm(() =>
            {
                if (_lprSEW.Form.DialogResult != DialogResult.OK)
                {
                    return;
                }
                var update = false;
                // Looks for any pair whose choice differs from the volume's current flag; if none
                // differs, the chart is not touched at all.
                for (int i = 0; i < _lprShowOnChart.Count; i++)
                {
                    if (_lprShowOnChart[i].First.ShowOnChart != _lprShowOnChart[i].Second)
                    {
                        update = true;
                        break;
                    }
                }
                if (!update)
                {
                    return;
                }
                // The changes run on a ParallelManager task between BeginUpdate and EndUpdate, so
                // the chart is not rebuilt once per volume, and a single background redraw
                // follows.
                ParallelManager.ExecuteAsync(null, () =>
                    {
                        _chart.BeginUpdate();
                        for (int i = 0; i < _lprShowOnChart.Count; i++)
                        {
                            var v = _lprShowOnChart[i].First;
                            var sc = _lprShowOnChart[i].Second;
                            if (v.ShowOnChart != sc)
                            {
                                v.ShowOnChart = sc;
                            }
                        }
                        _chart.EndUpdate(false);
                        if (update)
                        {
                            _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
                        }
                    }, "UpdateLPR");
            }, null, false, false, true, FormBorderStyle.SizableToolWindow, this, "LPRSelectElementsWindow",
            new Size(200, 550), true);
    }
    /// <summary>
    /// Обработчик переключения элемента списка ЛПР.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void OnLPRListViewItemChecked(object sender, ItemCheckedEventArgs e)
    {
        // Tag carries the volume; its pending pair is found by reference, and a row without a pair
        // is only repainted.
        var lpr = e.Item.Tag as AirspaceVolume;
        var fc = _lprShowOnChart.Find(i => ReferenceEquals(i.First, lpr));
        if (!ReferenceEquals(null, fc))
        {
            fc.Second = e.Item.Checked;
        }
        // UpdateItem repaints the row so its icon follows the new checkbox state.
        _lprLVH.UpdateItem(lpr);
    }
    void UpdateLPRListViewItem(ListViewItem listViewItem, object item)
    {
        // Called by the list handler for each AirspaceVolume row, so the item is cast without a
        // check.
        var lpr = (AirspaceVolume)item;
        // Setting Checked below raises ItemChecked, which would call OnLPRListViewItemChecked back
        // and repaint again; when that handler is attached it is detached for the assignment and
        // reattached after it.
        if (_lprFormShown)
        {
            _lprLVH.ListView.ItemChecked -= OnLPRListViewItemChecked;
        }
        var fc = _lprShowOnChart.Find(i => ReferenceEquals(i.First, lpr));
        // A volume that has no pending pair is shown unchecked.
        listViewItem.Checked = !ReferenceEquals(null, fc) ? fc.Second : false;
        if (_lprFormShown)
        {
            _lprLVH.ListView.ItemChecked += OnLPRListViewItemChecked;
        }
        if (listViewItem.SubItems.ContainsKey("Image"))
        {
            // With SupportIconsInColumns on, the subitem Tag is an image name; the icon repeats
            // the checkbox state.
            listViewItem.SubItems["Image"].Tag = listViewItem.Checked ? "CheckBoxChecked.png" : "CheckBoxUnchecked.png";
        }
        if (listViewItem.SubItems.ContainsKey("Name"))
        {
            listViewItem.SubItems["Name"].Text = Utils.RP(lpr.ToString());
        }
        if (!ReferenceEquals(null, listViewItem.ListView))
        {
            // Redraws only this row; an item that is not yet in a list view has nothing to redraw.
            listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
        }
    }
    public void PostARMCreatedInitialize()
    {
        // Fetches the shared flight context menu from the App elements; OnChartMouseClick shows it
        // on right clicks over flight spots, so this must be called before such clicks.
        _flightContextMenu = App.Current.GetElement<ContextMenu>("FlightContextMenu");
    }
    private void UpdateZoomValues()
    {
        // Works on a copy of the configured zoom steps.
        var zoomValues = new List<double>(Utils.Settings.ChartZoomValues);
        // With no configured steps, one of two built-in lists is chosen by IsGC and then written
        // into the settings, so later calls use those values without entering this branch.
        if (zoomValues.Count == 0)
        {
            if (RunSettings.Settings.IsGC)
            {
                zoomValues.AddRange(new double[] { 0.1, 0.15, 0.2, 0.25, 0.5,
                    1, 1.25, 1.5, 1.75, 2, 3, 4, 5, 6, 7, 8, 9, 10, 12, 15, 20,
                    25, 30, 35, 40, 45, 50,} );
            }
            else
            {
                zoomValues.AddRange(new double[] { 0.5, 1, 1.25, 1.5, 1.75, 2,
                    2.5, 5, 10, 15, 20, 30, 40, 50, 60, 70, 80, 90, 100,} );
            }
            Utils.Settings.ChartZoomValues.AddRange(zoomValues);
        }
        // Clear and AddRange between BeginUpdate and EndUpdate replace the chart's zoom list as
        // one change.
        _chart.ZoomValues.BeginUpdate();
        _chart.ZoomValues.Clear();
        _chart.ZoomValues.AddRange(zoomValues);
        _chart.ZoomValues.EndUpdate();
    }
    private void CompletePlayPanel()
    {
        // The play button starts or stops playback in OnPlayClick; clicking the speed button's
        // main part only opens its drop-down.
        _playTSB = new ToolStripButton("Моделирование", Resources.AllImages["control_play_blue.png"],
            OnPlayClick);
        _playSpeedTSSB = new ToolStripSplitButton("Скорость", Resources.AllImages["time.png"],
            (s, e) =>
            {
                _playSpeedTSSB.ShowDropDown();
            });
        _playTSB.ToolTipText = _playTSB.Text;
        _playTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
        _toolStrip.Items.Add(_playSpeedTSS = new ToolStripSeparator());
        _toolStrip.Items.Add(_playTSB);
        // The speed button text stays empty until playback runs; OnPlaySpeedClick and
        // OnManagerPlayModeChanged fill it.
        _playSpeedTSSB.ToolTipText = _playSpeedTSSB.Text = "";
        _playSpeedTSSB.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        _toolStrip.Items.Add(_playSpeedTSSB);
        _playSpeedCMS = Common.GuiUtils.GetNewContextMenuStrip();
        _playSpeedTSSB.DropDown = _playSpeedCMS;
        // Speed multipliers, stored in each item's Tag and passed to Manager.SetPlaySpeed.
        var speeds = new int[] { 5, 10, 50, 100 };
        foreach (var s in speeds)
        {
            var mi = new ToolStripMenuItem("x" + s, null, OnPlaySpeedClick);
            mi.Tag = s;
            // Count is read before the item is added, so it equals 1 only for the second item: x10
            // starts checked and x5, x50 and x100 start unchecked.
            mi.Checked = _playSpeedCMS.Items.Count == 1;
            mi.Image = mi.Checked ? Resources.CBChecked : Resources.CBUnchecked;
            _playSpeedCMS.Items.Add(mi);
        }
    }
    private void CompleteSettingsCMS()
    {
        _settingsCMS.ShowCheckMargin = false;
        _showHintsTSMI = new ToolStripMenuItem("Отображать подсказки");
        // Initial checks come from the chart and the user settings; the click handlers are
        // attached in InitializeEvents.
        _showHintsTSMI.Checked = _chart.ShowHints;
        _settingsCMS.Items.Add(_showHintsTSMI);
        _settingsCMS.Items.Add(new ToolStripSeparator());
        _toStringMapPointByCodeTSMI = new ToolStripMenuItem("Отображать коды точек");
        _toStringMapPointByCodeTSMI.Checked = Utils.Settings.UserSettings.ToStringMapPointByCode;
        _settingsCMS.Items.Add(_toStringMapPointByCodeTSMI);
        // The code and name items show one flag in opposite senses, so exactly one of the two is
        // checked.
        _showPointNameTSMI = new ToolStripMenuItem("Отображать названия точек");
        _showPointNameTSMI.Checked = !Utils.Settings.UserSettings.ToStringMapPointByCode;
        _settingsCMS.Items.Add(_showPointNameTSMI);
        _showAirwaySegmentLevelsTSMI = new ToolStripMenuItem("Отображать диапазоны высот для маршрутов");
        _showAirwaySegmentLevelsTSMI.Checked = Utils.Settings.UserSettings.ShowAirwaySegmentLevelsOnMap;
        _settingsCMS.Items.Add(_showAirwaySegmentLevelsTSMI);

        // With the check margin hidden, the checkbox look comes from the CBChecked or CBUnchecked
        // image, which is reset everywhere Checked changes.
        _showHintsTSMI.Image = _showHintsTSMI.Checked ? Resources.CBChecked : Resources.CBUnchecked;
        _toStringMapPointByCodeTSMI.Image = _toStringMapPointByCodeTSMI.Checked ? Resources.CBChecked : Resources.CBUnchecked;
        _showPointNameTSMI.Image = _showPointNameTSMI.Checked ? Resources.CBChecked : Resources.CBUnchecked;
        _showAirwaySegmentLevelsTSMI.Image = _showAirwaySegmentLevelsTSMI.Checked ? Resources.CBChecked : Resources.CBUnchecked;
        _settingsTSSB.DropDown = _settingsCMS;
        _settingsTSSB.DropDownDirection = ToolStripDropDownDirection.BelowLeft;
    }
    private void CompleteLayers()
    {
        CheckableTreeNode l1Node;
        CheckableTreeNode l2Node;
        CheckableTreeNode l1Branch;
        CheckableTreeNode pointsNodes;
        CheckableTreeNode pointsBranch;
        CheckableTreeNode airwaysNodes;
        CheckableTreeNode airwaysBranch;
        CheckableTreeNode volumesNodes;
        CheckableTreeNode volumesBranch;
        CheckableTreeNode noteZonesNodes;
        CheckableTreeNode noteZonesBranch;
        // Checked null marks a branch whose state is later derived from its children by
        // UpdateLayersNodesCheckedStates; l1Node holds object layers, l2Node their caption layers
        // and l1Branch the geographic backdrop.
        l1Node = new CheckableTreeNode() { Text = "Структура ВП", Checked = null };
        l2Node = new CheckableTreeNode() { Text = "Подписи", Checked = null };
        l1Branch = new CheckableTreeNode() { Text = "Географическая подложка", Checked = null };
        pointsNodes = new CheckableTreeNode() { Text = "Точки", Checked = null };
        pointsBranch = new CheckableTreeNode() { Text = "Точки", Checked = null };
        airwaysNodes = new CheckableTreeNode() { Text = "Трассы", Checked = null };
        airwaysBranch = new CheckableTreeNode() { Text = "Трассы", Checked = null };
        volumesNodes = new CheckableTreeNode() { Text = "Зоны", Checked = null };
        volumesBranch = new CheckableTreeNode() { Text = "Зоны", Checked = null };
        noteZonesNodes = new CheckableTreeNode() { Text = "Ограничения", Checked = null };
        noteZonesBranch = new CheckableTreeNode() { Text = "Ограничения", Checked = null };
        l1Node.AddChild(pointsNodes);
        l1Node.AddChild(airwaysNodes);
        l1Node.AddChild(volumesNodes);
        l1Node.AddChild(noteZonesNodes);
        l2Node.AddChild(pointsBranch);
        l2Node.AddChild(airwaysBranch);
        l2Node.AddChild(volumesBranch);
        l2Node.AddChild(noteZonesBranch);

        // types is an IList reused for each enum list below. Every object layer has a caption twin
        // whose group name adds a suffix, for example VORDME and VORDME[Caption].
        IList types = (List<object>)BaseCommonLibrary.EnumHandler.GetEnumValues(typeof(FacilityType));
        foreach (FacilityType fType in types)
        {
            // Coordinate facilities get no layer in either branch.
            if (fType != FacilityType.Coordinate)
            {
                // VOR/DME and OPRS get two layers each, one plain and one with the "-IsMvl" suffix.
                if (fType == FacilityType.VORDME || fType == FacilityType.OPRS)
                {
                    // visible is null in these calls, so they only add tree nodes and register no
                    // chart group.
                    AddLayer(pointsNodes, null, fType.ToString(), EnumHandler.GetEnumDescription(fType) + " - РЦ");
                    AddLayer(pointsNodes, null, fType + "-IsMvl", EnumHandler.GetEnumDescription(fType) + " - МВЛ");
                }
                else
                {
                    AddLayer(pointsNodes, null, fType.ToString(), EnumHandler.GetEnumDescription(fType));
                }
            }
        }
        foreach (FacilityType fType in types)
        {
            if (fType != FacilityType.Coordinate)
            {
                if (fType == FacilityType.VORDME || fType == FacilityType.OPRS)
                {
                    AddLayer(pointsBranch, null, fType + "[Caption]", EnumHandler.GetEnumDescription(fType) + " - РЦ");
                    AddLayer(pointsBranch, null, fType + "[Caption]-IsMvl", EnumHandler.GetEnumDescription(fType) + " - МВЛ");
                }
                else
                {
                    AddLayer(pointsBranch, null, fType + "[Caption]", EnumHandler.GetEnumDescription(fType));
                }
            }
        }
        // The airway layer list depends on IsGC: seven types in one case, three in the other, each
        // used for both object and caption layers.
        types = RunSettings.Settings.IsGC
            ? new List<AirwayType> { AirwayType.International, AirwayType.Inner, AirwayType.DownAirwayPoint,
                AirwayType.None, AirwayType.ApproachCommunicationPoint, AirwayType.AdditionalLowLevel, AirwayType.MilitaryLowLevel }
            : new List<AirwayType> { AirwayType.ApproachCommunicationPoint, AirwayType.DownAirwayPoint, AirwayType.None };
        foreach (var aType in types)
        {
            AddLayer(airwaysNodes, null, aType.ToString(), EnumHandler.GetEnumDescription(aType));
        }
        foreach (var aType in types)
        {
            AddLayer(airwaysBranch, null, aType + "[Caption]", EnumHandler.GetEnumDescription(aType));
        }
        // Volume types come from the enum without Default, unless the OBREREN list below replaces
        // them with eight fixed types.
        types = (List<object>)EnumHandler.GetEnumValues(typeof (VolumeType));
        types.Remove(VolumeType.Default);
        types.Remove(VolumeType.Default);
        // OBREREN runs replace the full volume type list with this fixed one.
        if (RunSettings.Settings.IsOBREREN)
        {
            types = new List<VolumeType>
            {
                VolumeType.RAR, VolumeType.CarrierAircraft, VolumeType.MapPointSet, VolumeType.HoldingArea,
				VolumeType.Notification, VolumeType.MilitarySpace, VolumeType.DangerousZone, VolumeType.GCA
            };
        }
        // Restriction types are left out here; the restrictions node gets its types from Arm's
        // guide list instead.
        foreach (VolumeType vType in types)
        {
            if (!AirspaceVolume.IsRestrictionType(vType))
            {
                AddLayer(volumesNodes, null, vType.ToString(), EnumHandler.GetEnumDescription(vType));
            }
        }
        foreach (VolumeType vType in types)
        {
            if (!AirspaceVolume.IsRestrictionType(vType))
            {
                AddLayer(volumesBranch, null, vType + "[Caption]", EnumHandler.GetEnumDescription(vType));
            }
        }
        types = Arm.Current.GetVolumeListForGuides().FindAll(vt => AirspaceVolume.IsRestrictionType(vt));
        foreach (VolumeType vType in types)
        {
            AddLayer(noteZonesNodes, null, vType.ToString(), EnumHandler.GetEnumDescription(vType));
        }
        foreach (VolumeType vType in types)
        {
            AddLayer(noteZonesBranch, null, vType + "[Caption]", EnumHandler.GetEnumDescription(vType));
        }
        // These calls pass a visibility, so each group is added to the chart with that default
        // when missing: route captions start hidden, the geographic grid and its captions visible,
        // and settlement captions and the boundary line visible only in OBREREN runs.
        AddLayer(l2Node, false, "Route[Captions]", "Подписи к маршруту");
        AddLayer(l1Branch, RunSettings.Settings.IsOBREREN, "Settlement[Captions]", "Подписи");
        AddLayer(l1Node, true, "GeographicBoundary", "Географическая сетка");
        AddLayer(l1Node, true, "GeographicBoundary[Captions]", "Подписи географической сетки");
        AddLayer(l1Node, RunSettings.Settings.IsOBREREN, "Госграница", "Линия госграницы");
        types = (List<object>)EnumHandler.GetEnumValues(typeof(GisMapObjectType));
        types.Remove(GisMapObjectType.None);
        var attachments = new List<string>();
        // Each distinct non-empty attachment of a GIS object type becomes one visible backdrop
        // layer named by that attachment; types sharing an attachment share the layer.
        foreach (object t in types)
        {
            var a = EnumHandler.GetEnumAttachment(t).ToString();
            if (!string.IsNullOrEmpty(a) && !attachments.Contains(a))
            {
                attachments.Add(a);
                AddLayer(l1Branch, true, a, a);
            }
        }
        // The meteo grid node has no parent and becomes a fourth root only when the meteo layer is
        // supported.
        CheckableTreeNode meteoNode = null;
        var nodes = new List<CheckableTreeNode> { l1Node, l1Branch, l2Node };
        if (RunSettings.Settings.SupportKhabMeteoLayer)
        {
            nodes.Add(meteoNode = AddLayer(null, false, "Метеосетка[Captions]", "Метеосетка"));
        }
        _layersTree.Nodes = nodes;
        if (RunSettings.Settings.IsGC)
        {
            _meteoMenu = new ContextMenu();
            _meteoMenu.MenuItems.Add(new ImageMenuItem("Загрузить климат", (s, e) =>
                MeteoStorage.MeteoClimStorage.LoadData(new Zentenor.Navigation.MeteoDataConnection())));
            _meteoMenu.MenuItems.Add(new ImageMenuItem("Загрузить метео", (s, e) =>
                MeteoStorage.MeteoDataStorage.LoadData(new Zentenor.Navigation.MeteoDataConnection())));
            // The right-click menu is attached only if the node already sits in a tree view at
            // this point; otherwise no handler is added.
            if (!ReferenceEquals(null, meteoNode) && !ReferenceEquals(null, meteoNode.TreeNode) &&
                !ReferenceEquals(null, meteoNode.TreeNode.TreeView))
            {
                meteoNode.TreeNode.TreeView.NodeMouseClick += (s, e) =>
                {
                    if (ReferenceEquals(meteoNode.TreeNode, e.Node) && e.Button == MouseButtons.Right)
                    {
                        _meteoMenu.Show(s as Control, e.Location);
                    }
                };
            }
        }
        // The same right-click pattern, for the points node, in OBREREN runs.
        if (RunSettings.Settings.IsOBREREN)
        {
            _pointsMenu = new ContextMenu();
            _pointsMenu.MenuItems.Add(new ImageMenuItem("Определить точки по МВЛ", (s, e) => ZENDALOR.Map.Current.DetermineMVLPoints()));
            if (!ReferenceEquals(null, pointsNodes.TreeNode) && !ReferenceEquals(null, pointsNodes.TreeNode.TreeView))
            {
                pointsNodes.TreeNode.TreeView.NodeMouseClick += (s, e) =>
                {
                    if (ReferenceEquals(pointsNodes.TreeNode, e.Node) && e.Button == MouseButtons.Right)
                    {
                        _pointsMenu.Show(s as Control, e.Location);
                    }
                };
            }
        }
        // Applying the current scheme makes tree checks and chart groups agree from the start.
        ApplyLayersScheme(MapLayersScheme.Current);
    }
    /// <summary>
    /// Создает новый дочерний узел группы объектов карты и добавляет его к заданному узлу дерева.
    /// </summary>
    /// <param name="parent">Родительский узел.</param>
    /// <param name="visible">Если задано, то в диспетчер отображения карты будет добавлена
    /// группа с заданным именем и указанным видимым.</param>
    /// <param name="groupName">Название группы объектов карты.</param>
    /// <param name="header">Название узла дерева.</param>
    /// <returns></returns>
    private CheckableTreeNode AddLayer(CheckableTreeNode parent, bool? visible, string groupName, string header)
    {
        // A group already registered keeps its visibility; visible only seeds a group that is not
        // yet in the chart.
        if (visible.HasValue && !_chart.Groups.ContainsKey(groupName))
        {
            _chart.Groups[groupName] = visible.Value;
        }
        // The node's check mirrors the chart's current visibility for the group.
        var node = new CheckableTreeNode() { Text = header, Tag = groupName, Checked = _chart.GetGroupVisible(groupName) };
        // Every node made here, root or child, is tracked in _visibleNodes.
        _visibleNodes.Add(node);
        if (!ReferenceEquals(null, parent))
        {
            parent.AddChild(node);
        }
        return node;
    }
    private void CompleteVectorLengthsTSDDB()
    {
        for (var i = 0; i <= _maxVectorLength; i++)
        {
            var caption = i == 0 ? "Выкл." : i.ToString() + " мин";
            var tsmi = new ToolStripMenuItem(caption, null, SetVectorLength);
            tsmi.Tag = i;
            tsmi.CheckOnClick = true;
            // TotalMinutes is truncated, so a 3.5-minute vector checks the 3 min item, and a
            // length above ten minutes checks none.
            tsmi.Checked = (int)(FlightManager.VectorLength.TotalMinutes) == i;
            _vectorLengthTSB.DropDownItems.Add(tsmi);
            tsmi.Image = tsmi.Checked ? Resources.CBChecked : Resources.CBUnchecked;
        }
    }
    private void CompleteWeatherCMS()
    {
        var startupPath = Utils.GetStartupPath();
        // Without a startup path the weather menu stays unset and _weatherImages stays null.
        if (string.IsNullOrEmpty(startupPath))
        {
            return;
        }
        // Images are read from the WeatherImages folder inside the Images folder under the startup
        // path.
        var imagesPath = Path.Combine(startupPath, "Images");
        imagesPath = Path.Combine(imagesPath, "WeatherImages");
        _weatherImages = Utils.LoadImages(imagesPath);
        _weatherCMS.ShowCheckMargin = false;
        foreach (var kvp in _weatherImages)
        {
            // The key is both the menu text and, through _imageKey, the texts of the note created
            // from it.
            _weatherCMS.Items.Add(new ToolStripMenuItem(kvp.Key, kvp.Value));
        }
        _weatherTSSB.DropDown = _weatherCMS;
    }
    private void CompleteZonesCMS()
    {
        _zonesCMS.ShowCheckMargin = false;
        _zonesCMS.ShowImageMargin = false;
        // Arm supplies which volume types may be created from this menu; each item's Tag holds its
        // type for the ItemClicked handler.
        var types = Arm.Current.GetVolumeTypesListForCreateNewVolumeFromMenuOnMapWindow();
        foreach (VolumeType vType in types)
        {
            _zonesCMS.Items.Add(new ToolStripMenuItem(EnumHandler.GetEnumDescription(vType)) { Tag = vType });
        }
        _zonesTSSB.DropDown = _zonesCMS;
    }
    private void CompleteNotesCMS()
    {
        _notesCMS.ShowCheckMargin = false;
        _notesCMS.ShowImageMargin = false;
        foreach (NoteType nType in EnumHandler.GetEnumValues(typeof(NoteType)) as List<object>)
        {
            // Note types whose attachment is -1 are not offered.
            if ((int)EnumHandler.GetEnumAttachment(nType) != -1)
            {
                var mi = new ToolStripMenuItem(EnumHandler.GetEnumDescription(nType));
                mi.Tag = nType;
                _notesCMS.Items.Add(mi);
            }
        }
        _notesTSSB.DropDown = _notesCMS;
    }
    private void CompleteBottomTextBoxesPanel()
    {
        _searchToolStripTextBox = new ToolStripTextBox();
        _searchToolStripTextBox.Text = "";
        _searchToolStripTextBox.AutoSize = false;
        _searchToolStripTextBox.Width = 250;
        // Suggest mode with a custom source; the source is filled later by
        // ExecuteCompleteSearchToolStripTextBox.
        _searchToolStripTextBox.AutoCompleteMode = AutoCompleteMode.Suggest;
        _searchToolStripTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
        _toolStripTextBox = new ToolStripTextBox();
        _toolStripTextBox.AutoSize = false;
        _toolStripTextBox.Width = 250;
        _copyToClipboardTSB = new ToolStripButton("Копировать");
        _copyToClipboardTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
        _clearTextBoxTSB = new ToolStripButton("Очистить");
        _clearTextBoxTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
        _clearSearchTSTB = new ToolStripButton("Очистить");
        _clearSearchTSTB.DisplayStyle = ToolStripItemDisplayStyle.Image;
        _clearSearchTSTB.Alignment = ToolStripItemAlignment.Right;
        _copyToClipboardTSB.Image = Resources.AllImages["clipboard.png"];
        _clearTextBoxTSB.Image = Resources.AllImages["cross.png"];
        _clearSearchTSTB.Image = Resources.AllImages["cross.png"];
        var searchTSL = new ToolStripLabel("Поиск:");
        // The coordinate text box and its two buttons go on the chart's status strip, the search
        // controls on the main toolbar.
        ToolStrip statusToolStrip = _chart.StatusToolStrip;
        statusToolStrip.Items.Add(_toolStripTextBox);
        statusToolStrip.Items.Add(_clearTextBoxTSB);
        statusToolStrip.Items.Add(_copyToClipboardTSB);
        // Right-aligned ToolStrip items are placed from the right edge in collection order, so
        // these follow the right-aligned settings button leftward.
        _toolStrip.Items.Add(new ToolStripSeparator() { Alignment = ToolStripItemAlignment.Right });
        _toolStrip.Items.Add(_searchToolStripTextBox);
        _toolStrip.Items.Add(_clearSearchTSTB);
        _toolStrip.Items.Add(searchTSL);
        _copyToClipboardTSB.Alignment = ToolStripItemAlignment.Right;
        _clearTextBoxTSB.Alignment = ToolStripItemAlignment.Right;
        _toolStripTextBox.Alignment = ToolStripItemAlignment.Right;
        _searchToolStripTextBox.Alignment = ToolStripItemAlignment.Right;
        searchTSL.Alignment = ToolStripItemAlignment.Right;
        // Starts the first background build of the search index.
        CompleteSearchToolStripTextBox();
    }
    #region Events
    private void InitializeEvents()
    {
        // Load applies the shared visual style and enables the meteo and frequency buttons only if
        // their schemes exist.
        Load += (s, e) =>
        {
            ZENDALOR.VisualStyle.Apply(this);
            UpdateEnableForSpecialLayersSchemes();
        };
        // Shown does the work that needs a live window, in order: chart Initialize, then the map
        // chart manager, then a fresh search index.
        Shown += (s, e) =>
        {
            _lastWindowState = WindowState;
            if (!ReferenceEquals(null, _chart))
            {
                _chart.Initialize();
            }
            CreateMapChartManager();
            CompleteSearchToolStripTextBox();
        };
        // A user close only minimizes the window, keeping the form and chart alive; other close
        // reasons proceed.
        FormClosing += (s, e) =>
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                _lastWindowState = WindowState;
                WindowState = FormWindowState.Minimized;
            }
        };
        // Any change to the map's elements rebuilds the search index.
        Manager.Map.AllElements.AfterChanged += (s, e) =>
        {
            CompleteSearchToolStripTextBox();
        };
        // PlayModeChanged is handed to the UI thread with BeginInvoke before
        // OnManagerPlayModeChanged touches toolbar items.
        Manager.PlayModeChanged += (s, e) =>
        {
            Common.GuiUtils.BeginInvoke(this, OnManagerPlayModeChanged);
        };
        MapLayersScheme.Schemes.AfterChanged += (s, e) => UpdateEnableForSpecialLayersSchemes();
        // Typing a letter or digit on the chart starts a new search holding just that character
        // and moves focus to the search box; Backspace clears it.
        _chart.ChartKeyPress += (s, e) =>
        {
            if (char.IsLetterOrDigit(e.KeyChar))
            {
                _searchToolStripTextBox.Text = e.KeyChar + string.Empty;
                // The caret goes after the typed character so further typing appends to it.
                _searchToolStripTextBox.Select(_searchToolStripTextBox.TextLength, 0);
                _searchToolStripTextBox.Focus();
            }
            else if (e.KeyChar == (char)Keys.Back)
            {
                _searchToolStripTextBox.Text = "";
            }
        };
        _chart.ChartMouseMove += OnChartMouseMove;
		_chart.ChartMouseDown += OnChartMouseDown;
        _chart.ChartMouseDoubleClick += OnChartMouseDoubleClick;
        _settingsTSSB.ButtonClick += (s, e) =>
        {
            _settingsTSSB.ShowDropDown();
        };
        // Toggles hints and sets the item's check and image from the chart's resulting value.
        _showHintsTSMI.Click += (s, e) =>
        {
            _chart.ShowHints = !_chart.ShowHints;
            ((ToolStripMenuItem)s).Checked = _chart.ShowHints;
            ((ToolStripMenuItem)s).Image = ((ToolStripMenuItem)s).Checked ? Resources.CBChecked : Resources.CBUnchecked;
        };
        // The code and the name items both invert the same setting, resync all three settings
        // items, then refresh every MapPointVisualizer in one chart update followed by a
        // background redraw.
        _toStringMapPointByCodeTSMI.Click += (s, e) => 
        {
            Utils.Settings.UserSettings.ToStringMapPointByCode = !Utils.Settings.UserSettings.ToStringMapPointByCode;
            UpdateToStringMapPointByCodeTSMI();
            _chart.BeginUpdate();
            for (var i = 0; i < _chart.Visualizers.Count; i++)
            {
                if (_chart.Visualizers[i] is MapPointVisualizer)
                {
                    (_chart.Visualizers[i] as MapPointVisualizer).Refresh(false, true, true, true);
                }
            }
            _chart.EndUpdate(false);
            _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
        };
        _showPointNameTSMI.Click += (s, e) =>
        {
            Utils.Settings.UserSettings.ToStringMapPointByCode = !Utils.Settings.UserSettings.ToStringMapPointByCode;
            UpdateToStringMapPointByCodeTSMI();
            _chart.BeginUpdate();
            for (var i = 0; i < _chart.Visualizers.Count; i++)
            {
                if (_chart.Visualizers[i] is MapPointVisualizer)
                {
                    (_chart.Visualizers[i] as MapPointVisualizer).Refresh(false, true, true, true);
                }
            }
            _chart.EndUpdate(false);
            _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
        };
        // Inverts the airway level setting; UpdateToStringMapPointByCodeTSMI also resyncs this
        // item, and only AirwayVisualizer instances are refreshed.
        _showAirwaySegmentLevelsTSMI.Click += (s, e) =>
            {
                Utils.Settings.UserSettings.ShowAirwaySegmentLevelsOnMap = !Utils.Settings.UserSettings.ShowAirwaySegmentLevelsOnMap;
                UpdateToStringMapPointByCodeTSMI();
                _chart.BeginUpdate();
                for (var i = 0; i < _chart.Visualizers.Count; i++)
                {
                    if (_chart.Visualizers[i] is AirwayVisualizer)
                    {
                        (_chart.Visualizers[i] as AirwayVisualizer).Refresh(false, true, true, true);
                    }
                }
                _chart.EndUpdate(false);
                _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
            };
        _layersTSSB.ButtonClick += (s, e) =>
        {
            _layersTSSB.ShowDropDown();
        };
        // The scheme menu is rebuilt each time it opens, so added, renamed or reactivated schemes
        // appear with current state.
        _layersTSSB.DropDownOpening += (s, e) =>
        {
            CompleteLayersCMS();
        };
        _showLayersSchemes.Click += (s, e) =>
        {
            ShowLayersSchemesWindow();
        };
        // The meteo and frequency buttons flip their properties, whose setters keep the two
        // exclusive and apply the matching scheme.
        _meteoTSB.Click += (s, e) =>
        {
            ShowMeteoLayersScheme = !ShowMeteoLayersScheme;
        };
        _lprTSB.Click += (s, e) =>
        {
            ShowChooseLPRWindow();
        };
        _frequencysTSB.Click += (s, e) =>
        {
            ShowFrequencysScheme = !ShowFrequencysScheme;
        };
        // true makes UpdateRouteCaptionsVisibility toggle the route caption group before it
        // resyncs the image.
        _routeCaptionsTSB.Click += (s, e) =>
        {
            UpdateRouteCaptionsVisibility(true);
        };
        // Vector mode starts only from no edit state; while the chart already waits for other
        // input the message in InputAction is shown instead, and otherwise InputAction is set to
        // the message later refusals will show.
        _vectorsTSB.Click += (s, e) =>
        {
            if (_editState == MapChartEditState.None)
            {
                if (Chart.InInputMode)
                {
                    MessageBoxWindow.Show(Chart.InputAction, "Сообщение");
                    return;
                }
                EditState = MapChartEditState.AddVector;
                Chart.InputAction = "Необходимо закончить ввод вектора";
            }
        };
        _topMostTSB.CheckedChanged += (s, e) =>
        {
            TopMost = _topMostTSB.Checked;
            _topMostTSB.Image = _topMostTSB.Checked ? Resources.CBChecked : Resources.CBUnchecked;
        };
        _topMostTSB.Checked = false;
        _weatherTSSB.ButtonClick += (s, e) =>
        {
            _weatherTSSB.ShowDropDown();
        };
        // Picking a weather icon enters note mode with the icon's text as _imageKey and the meteo
        // note type; the next left click goes to AddNote.
        _weatherCMS.ItemClicked += (s, e) =>
        {
            if (_editState == MapChartEditState.None)
            {
                if (Chart.InInputMode)
                {
                    MessageBoxWindow.Show(Chart.InputAction, "Сообщение");
                    return;
                }
                EditState = MapChartEditState.AddNote;
                Chart.InputAction = "Необходимо закончить ввод метео-формуляра";
                _imageKey = e.ClickedItem.Text;
                _noteType = NoteType.Meteo;
            }
        };
        // Meteo data are loaded before the layer picker opens.
        _meteoTSSB.ButtonClick += (s, e) =>
        {
            MeteoStorage.MeteoDataStorage.LoadData(new Zentenor.Navigation.MeteoDataConnection());
            var window = new SelectMeteoLayerWindow();
            window.ShowDialogForm(null, null, false, false, true, FormBorderStyle.FixedToolWindow, this, null, null, true);
        };
		if (TelegramManager.Current is TelegramManagerOBREREN)
		{
			var manager = TelegramManager.Current as TelegramManagerOBREREN;
			// При добавлении нового метео-сообщения надо сделать кнопку рыжей.
			manager.LastMeteoTelegramChanged += (s, e) =>
		    {
                UpdateLastMeteoTelegramTSB();
		    };
		    // При нажитии на кнопку сделать ее обычной и показать метео-сообщение.
			_lastMeteoTelegramTSB.Click += (s, e) =>
			{
				_lastMeteoTelegramTSB.ForeColor = _lastMeteoTelegramTSBForeColor;
                _lastMeteoTelegramTSB.Font = new Font(_lastMeteoTelegramTSB.Font, FontStyle.Regular);
				// The telegram is read when the button is clicked and handed to the editor on
				// FormShown, so the editor shows that telegram even if a newer one arrives
				// meanwhile.
				var window = new TelegramEditor();
				var telegram = (TelegramManager.Current as TelegramManagerOBREREN).LastMeteoTelegram;
				window.ReadOnly = true;
				window.EditMode = false;
				window.FormShown += (ss, ee) =>
				{
				    window.Telegram = telegram;
				};
				window.DockOutToForm(null, false, false, true, FormBorderStyle.SizableToolWindow, this, "MeteoTelegramEditor",
				    new Size(700, 700), true);
			};
		}
		_zonesTSSB.ButtonClick += (s, e) =>
        {
            _zonesTSSB.ShowDropDown();
        };
        // Same entry pattern for zones: the item's volume type is kept for AddZone, which the next
        // left click calls.
        _zonesCMS.ItemClicked += (s, e) =>
        {
            if (_editState == MapChartEditState.None)
            {
                if (Chart.InInputMode)
                {
                    MessageBoxWindow.Show(Chart.InputAction, "Сообщение");
                    return;
                }
                EditState = MapChartEditState.AddZone;
                Chart.InputAction = "Необходимо закончить ввод зоны";
                _volumeType = (VolumeType)(int)e.ClickedItem.Tag;
            }
        };
        _notesTSSB.ButtonClick += (s, e) =>
        {
            _notesTSSB.ShowDropDown();
        };
        // Same pattern for notes; the note type comes from the item Tag and _imageKey is not set
        // here.
        _notesCMS.ItemClicked += (s, e) =>
        {
            if (_editState == MapChartEditState.None)
            {
                if (Chart.InInputMode)
                {
                    MessageBoxWindow.Show(Chart.InputAction, "Сообщение");
                    return;
                }
                EditState = MapChartEditState.AddNote;
                Chart.InputAction = "Необходимо закончить ввод формуляра";
                _noteType = (NoteType)(int)e.ClickedItem.Tag;
            }
        };
        // Bottom text box: Enter shows the typed coordinate, and any text change removes the
        // previous marker.
        _toolStripTextBox.TextBox.PreviewKeyDown += OnToolStripTextBoxPreviewKeyDown;
        _toolStripTextBox.TextBox.TextChanged += OnToolStripTextBoxTextChanged;
        // Clipboard errors are logged and otherwise ignored; an empty box copies nothing.
        _copyToClipboardTSB.Click += (s, e) =>
            {
                try
                {
                    if (!string.IsNullOrEmpty(_toolStripTextBox.Text))
                    {
                        // Для потоков стиля STA (определяемый атрибутом STAThread при запуске программы) вызывает метод Clipboard.
                        try
                        {
                            Clipboard.SetText(_toolStripTextBox.Text);
                        }
                        catch (Exception ex)
                        {
                            Utils.Log.Add(ex);
                        }
                    }
                }
                catch(Exception ex)
                {
                    Utils.Log.Add(ex);
                }
            };
        _clearTextBoxTSB.Click += (s, e) =>
            {
                _toolStripTextBox.Text = "";
                ActiveControl = _chart;
            };
        // Clearing the search also drops all selections through the manager found under the
        // MapChartManager key that CreateMapChartManager registers.
        _clearSearchTSTB.Click += (s, e) =>
        {
            _searchToolStripTextBox.Text = "";
            ActiveControl = _chart;
            var mapChartManager = App.Current.GetElement<MapChartManager>("MapChartManager");
            if (!ReferenceEquals(null, mapChartManager))
            {
                mapChartManager.UnselectAllObjects();
            }
        };
        _searchToolStripTextBox.TextChanged += OnSearchToolStripTextBoxTextChanged;
        _chart.ChartMouseClick += OnChartMouseClick;
        // Sector load updates redraw sector volumes only when ShowChart is set; the subscription
        // is decided once, here.
        if (RunSettings.Settings.ShowChart)
        {
            AirspaceLoadsManager.SectorLoadsUpdateFinished += (s, e) =>
            {
            UpdateChartBackground();
            };
        }
    }

    /// <summary>
    /// Отображает предупреждение о том, что есть новые необработанные метеосведения.
    /// </summary>
    public void UpdateLastMeteoTelegramTSB()
    {
        // Red bold marks an unread telegram; the button's click handler restores the saved fore
        // color and a regular font.
        _lastMeteoTelegramTSB.ForeColor = Color.Red;
        _lastMeteoTelegramTSB.Font = new Font(_lastMeteoTelegramTSB.Font, FontStyle.Bold);
    }

    /// <summary>
    /// Обработчик изменения текста нижнего тестового поля.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnToolStripTextBoxTextChanged(object sender, EventArgs e)
    {
        // Detaches the marker from the chart and forgets it, so the next
        // ShowPointFromBottomToolStripTextBox call draws a fresh one at the new point.
        if (ReferenceEquals(null, _centerPointVisualizer))
        {
            return;
        }
        _centerPointVisualizer.SetChart(null, true);
        _centerPointVisualizer = null;
    }

    private void OnToolStripTextBoxPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        // Only Enter triggers the lookup.
        if (e.KeyCode != Keys.Return)
        {
            return;
        }
        ShowPointFromBottomToolStripTextBox();
    }

    /// <summary>
    /// Показать указанную букваной точку в виде маленького кружка на макте.
    /// </summary>
    public void ShowPointFromBottomToolStripTextBox()
    {
        try
        {
            var text = _toolStripTextBox.Text;
            // Parses the whole text as a coordinate field; a null field or coordinate means the
            // text holds no coordinate and nothing happens.
            var field = Field.Parse<CoordinateField>(null, text, 0, text.Length);
            if (ReferenceEquals(null, field) || ReferenceEquals(null, field.Coordinate))
            {
                return;
            }
            double x = field.Coordinate.X;
            double y = field.Coordinate.Y;
            // Points outside the chart's source bounds are ignored and the view stays as it is.
            if (!_chart.SourceBounds.InBounds(x, y))
            {
                return;
            }
            var point = new ChartPoint(ChartUnit.Source, x, y, 1, 0, 0);
            // Centers the view on the parsed point.
            _chart.SetViewArea(point, ChangeShowBoundsReason.Manual, true, false);
            // An existing marker is left where it is; since every edit of the text box removes it,
            // it exists here only when the same text is shown again.
            if (!ReferenceEquals(null, _centerPointVisualizer))
            {
                return;
            }
            _centerPointVisualizer = new PointVisualizer()
            {
                IsBackground = false,
                Size = new SizeF(12, 12),
                Shape = PointShapeType.Circle,
                Style = new PointStyle(int.MaxValue, new PenInfo(Color.Black, 4),
                    new BrushInfo(Color.Red), 0, double.MaxValue), 
                Point = point
            };
            _centerPointVisualizer.SetChart(_chart, true);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Устанавливает текст в нижнем тестовом поле на карте.
    /// </summary>
    /// <param name="text">Новый текст.</param>
    public void SetBottomToolStripTextBox(string text)
    {
        // Setting Text fires the change handler, which removes any marker before the new one is
        // drawn.
        _toolStripTextBox.Text = text;
        ShowPointFromBottomToolStripTextBox();
    }
    /// <summary>
    /// Устанавливает текст в тестовом поле поиска на карте.
    /// </summary>
    /// <param name="text">Новый текст.</param>
    public void SetSearchToolStripTextBox(string text)
    {
        // Fires the search handler, which selects and centers on the matches for an exact key.
        _searchToolStripTextBox.Text = text;
    }

    /// <summary>
    /// Resyncs the three settings items and their images from the user settings after any one of
    /// them flips a value.
    /// </summary>
    private void UpdateToStringMapPointByCodeTSMI()
    {
        _toStringMapPointByCodeTSMI.Checked = Utils.Settings.UserSettings.ToStringMapPointByCode;
        _showPointNameTSMI.Checked = !Utils.Settings.UserSettings.ToStringMapPointByCode;
        _showAirwaySegmentLevelsTSMI.Checked = Utils.Settings.UserSettings.ShowAirwaySegmentLevelsOnMap;
        _toStringMapPointByCodeTSMI.Image = _toStringMapPointByCodeTSMI.Checked ? Resources.CBChecked : Resources.CBUnchecked;
        _showPointNameTSMI.Image = _showPointNameTSMI.Checked ? Resources.CBChecked : Resources.CBUnchecked;
        _showAirwaySegmentLevelsTSMI.Image = _showAirwaySegmentLevelsTSMI.Checked ? Resources.CBChecked : Resources.CBUnchecked;
    }

    private void UpdateChartBackground()
    {
        // Hands the refresh to the UI thread through GuiUtils.Invoke.
        Common.GuiUtils.Invoke(this, ExecuteUpdateChartBackground);
    }

    private void ExecuteUpdateChartBackground()
    {
        _chart.BeginUpdate();
        for (var i = 0; i < _chart.Visualizers.Count; i++)
        {
            // Only volume visualizers whose volume is a Sector are refreshed, inside one chart
            // update followed by a background redraw.
            if (_chart.Visualizers[i] is AirspaceVolumeVisualizer &&
                (_chart.Visualizers[i] as AirspaceVolumeVisualizer).AirspaceVolume is Sector)
            {
                (_chart.Visualizers[i] as AirspaceVolumeVisualizer).Refresh(false, true, true, true);
            }
        }
        _chart.EndUpdate(false);
        _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
    }

    public void ActivateWindow()
    {
        // Queues the activation on the UI thread with BeginInvoke.
        Common.GuiUtils.BeginInvoke(this, ExecuteActivateWindow);
    }

    public void ExecuteActivateWindow()
    {
        if (WindowState == FormWindowState.Minimized)
        {
            // A minimized window returns to the saved state, except that a saved Minimized opens
            // maximized: a saved Normal gives Normal, a saved Minimized gives Maximized.
            WindowState = _lastWindowState == FormWindowState.Minimized ? FormWindowState.Maximized : _lastWindowState;
        }
        Show();
        Activate();
    }

    /// <summary>
    /// Заполняет поисковую панель точками.
    /// </summary>
    public void CompleteSearchToolStripTextBox()
    {
        // Runs the index build on a ParallelManager task; calls can overlap, and the last build to
        // finish sets _elements.
        ParallelManager.ExecuteAsync(null, ExecuteCompleteSearchToolStripTextBox, "MapWindow.ExecuteCompleteSearchToolStripTextBox");
    }

    /// <summary>
    /// Заполняет поисковую панель точками.
    /// </summary>
    public void ExecuteCompleteSearchToolStripTextBox()
    {
        // Without a map there is nothing to index and the previous index stays.
        if (ReferenceEquals(null, Manager.Map))
        {
            return;
        }
        // Built in a local dictionary and published only when complete, so readers never see a
        // half-filled index.
        var elements = new Dictionary<string, List<AirspaceElement>>();
        for (var i = 0; i < Manager.Map.AllElements.Count; i++)
        {
            try
            {
                var element = Manager.Map.AllElements[i];
                string type;
                // The bracketed type label comes from an enum attachment: attachment 2 for map
                // points, the first attachment for volumes and airways; flight routes use a fixed
                // label and other elements none.
                if (element is MapPoint)
                {
                    type = EnumHandler.GetEnumAttachment2((element as MapPoint).Type).ToString();
                }
                else if (element is AirspaceVolume)
                {
                    type = EnumHandler.GetEnumAttachment((element as AirspaceVolume).Type).ToString();
                }
                else if (element is Airway)
                {
                    type = EnumHandler.GetEnumAttachment((element as Airway).Type).ToString();
                }
                else if (element is FlightRoute)
                {
                    type = "Маршрут";
                }
                else
                {
                    type = "";
                }
                // Each element can be found by code, latin code and name; an empty value yields an
                // empty key, which AddElement drops.
                AddElement(element, elements, GetSearchString(element.Code, type));
                AddElement(element, elements, GetSearchString(element.CodeLat, type));
                AddElement(element, elements, GetSearchString(element.Name, type));
            }
            catch
            {
            }
        }
        // GIS objects are keyed by caption plus their type's description, meteo cells by code plus
        // a fixed label.
        foreach (var element in Manager.GisMap.Objects)
        {
            AddElement(element, elements, GetSearchString(element.GetCaption(), EnumHandler.GetEnumDescription(element.Type)));
        }
        foreach (var cell in MeteoGridCell.Cells)
        {
            AddElement(cell, elements, GetSearchString(cell.Code, "Ячейка метеосетки"));
        }
        // The autocomplete collection is built off the UI thread and only assigned to the box on
        // it through BeginInvoke.
        var list = new List<string>(elements.Keys);
		var autoComplete = new AutoCompleteStringCollection();
        autoComplete.AddRange(list.ToArray());
        // Publishing the index is a single reference assignment.
        _elements = elements;
        Common.GuiUtils.BeginInvoke(this, () =>
            {
                try
                {
                    _searchToolStripTextBox.AutoCompleteCustomSource = autoComplete;
                }
                catch(Exception ex)
                {
                    Utils.Log.Add(ex);
                }
            }
        );
    }

    private void AddElement(AirspaceElement element, Dictionary<string, List<AirspaceElement>> elements, string key)
    {
        // Empty keys are skipped; several elements may share one key, for example two points with
        // equal code and type, and ContainsByRE keeps each element once per key.
        if (string.IsNullOrEmpty(key))
        {
            return;
        }
        if (elements.ContainsKey(key))
        {
            var list = elements[key];
            if (!list.ContainsByRE(element))
            {
                list.Add(element);
            }
        }
        else
        {
            elements.Add(key, new List<AirspaceElement> { element });
        }
    }

    /// <summary>
    /// Builds "code [type]": ABC with VOR gives "ABC [VOR]", ABC with an empty type gives "ABC",
    /// and an empty code gives an empty string whatever the type.
    /// </summary>
    private static string GetSearchString(string codeName, string type)
    {
        if (string.IsNullOrEmpty(codeName))
        {
            return "";
        }
        if (string.IsNullOrEmpty(type))
        {
            return codeName;
        }
        return string.Format("{0} [{1}]", codeName, type);
    }

    /// <summary>
    /// Reverse lookup: returns the first key, in dictionary enumeration order, whose list holds the
    /// object by ContainsByRE; non-elements and unindexed objects give an empty string.
    /// </summary>
    public string GetSearchTextForObject(object obj)
    {
        if (!(obj is AirspaceElement))
        {
            return "";
        }
        var elements = _elements;
        var element = obj as AirspaceElement;
        foreach (var pair in elements)
        {
            if (pair.Value.ContainsByRE(element))
            {
                return pair.Key;
            }
        }
        return "";
    }

    /// <summary>
    /// При изменении текста в поисковой панели заполняем список всех элементов карты с такой же строкой
    /// и выделяем эти элементы.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void OnSearchToolStripTextBoxTextChanged(object sender, EventArgs e)
    {
        // Only an exact key match, under the dictionary's default string comparison, selects
        // anything; any other text just clears this window's selections.
        var text = _searchToolStripTextBox.Text;
        var elements = _elements; 
        if (elements.ContainsKey(text))
        {
            // Так как выделить можно не все элементы, снимаем выделение со всех элементов для мапчартменеджера,
            // чтобы выделенные элементы после изменения строки выделенными не оставались.
            _mapChartManager.UnselectAllObjectsForSpecifiedAppender(this);
            var list = elements[text];
            foreach (var v in list)
            {
                // Passing this window as appender is what lets
                // UnselectAllObjectsForSpecifiedAppender clear these selections later without
                // touching others.
                _mapChartManager.SelectObject(v, this, false);
            }
            // Centers on the first element of the key's list.
            _mapChartManager.CenterByObject(list[0]);
        }
        else
        {
            _mapChartManager.UnselectAllObjectsForSpecifiedAppender(this);
        }
    }
    void OnPlayClick(object sender, EventArgs e)
    {
        if (!Manager.PlayingMode)
        {
            // When idle, asks for a range from the current UTC time to the manager's maximum
            // playing time and starts playback on OK.
            var chooseTRControl = new ChooseTimeRangeControl();
            chooseTRControl.ShowOkCancelButton = true;
            chooseTRControl.From = Manager.CurrentUTCTime;
            chooseTRControl.To = Manager.GetMaximumPlayingTime();
            chooseTRControl.Header = "Диапазон моделирования";
            chooseTRControl.ShowDialogForm(() =>
                {
                    if (chooseTRControl.Form.DialogResult == DialogResult.OK)
                    {
                        Manager.PlayModeStart(chooseTRControl.From, chooseTRControl.To);
                        // The image follows Manager.PlayingMode after the call, so a start that
                        // does not take keeps the play icon.
                        _playTSB.Image = Manager.PlayingMode ? Resources.AllImages["control_stop_blue.png"] :
                            Resources.AllImages["control_play_blue.png"];
                    }
                }, null, false, false, true, FormBorderStyle.FixedToolWindow, this, null, null, true);
        }
        else
        {
            // While playing, a click stops playback.
            Manager.PlayModeStop();
            _playTSB.Image = Manager.PlayingMode ? Resources.AllImages["control_stop_blue.png"] :
                Resources.AllImages["control_play_blue.png"];
        }
    }
    void OnPlaySpeedClick(object sender, EventArgs e)
    {
        var sp = (ToolStripMenuItem)sender;
        // Clicking the already checked speed does nothing; otherwise every item is unchecked and
        // the clicked one checked, so the menu acts as a radio group.
        if (!sp.Checked)
        {
            foreach (ToolStripMenuItem item in _playSpeedCMS.Items)
            {
                item.Checked = false;
                item.Image = Resources.CBUnchecked;
            }
            sp.Checked = true;
            sp.Image = Resources.CBChecked;
            // The speed text appears on the split button only during playback.
            if (Manager.PlayingMode)
            {
                _playSpeedTSSB.ToolTipText = _playSpeedTSSB.Text = sp.Text;
            }
            // The multiplier comes from the item Tag set in CompletePlayPanel.
            Manager.SetPlaySpeed((int)sp.Tag);
        }
    }
    void OnManagerPlayModeChanged()
    {
        // On start the stop icon is shown and the checked speed's text is copied to the split
        // button.
        if (Manager.PlayingMode)
        {
            _playTSB.Image = Resources.AllImages["control_stop_blue.png"];
            for (int i = 0; i < _playSpeedCMS.Items.Count; i++)
            {
                if ((_playSpeedCMS.Items[i] as ToolStripMenuItem).Checked)
                {
                    _playSpeedTSSB.ToolTipText = _playSpeedTSSB.Text = _playSpeedCMS.Items[i].Text;
                    return;
                }
            }
        }
        else
        {
            // On stop, clicking item 1, x10, restores the default speed; if x10 is already checked
            // OnPlaySpeedClick does nothing. The speed text is then cleared.
            _playSpeedCMS.Items[1].PerformClick();
            _playTSB.Image = Resources.AllImages["control_play_blue.png"];
            _playSpeedTSSB.ToolTipText = _playSpeedTSSB.Text = "";
        }
    }
    /// <summary>
    /// Устанавливает доступность элементов на панели карты.
    /// </summary>
    private void ApplyEditState()
    {
        // Each of the four listed states enables every toolbar item that exists; the null checks
        // skip items that were never created. Any other state leaves Enabled as it is.
        switch (_editState)
        {
            case MapChartEditState.None:
                if (!ReferenceEquals(null, _layersTSSB))
                {
                    _layersTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _vectorLengthTSB))
                {
                    _vectorLengthTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _vectorsTSB))
                {
                    _vectorsTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _notesTSSB))
                {
                    _notesTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _zonesTSSB))
                {
                    _zonesTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _weatherTSSB))
                {
                    _weatherTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _playTSB))
                {
                    _playTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _playSpeedTSSB))
                {
                    _playSpeedTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _cellsTSB))
                {
                    _cellsTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _pelengatorTSB))
                {
                    _pelengatorTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _settingsTSSB))
                {
                    _settingsTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _topMostTSB))
                {
                    _topMostTSB.Enabled = true;
                }
                break;
            case MapChartEditState.AddNote:
                if (!ReferenceEquals(null, _layersTSSB))
                {
                    _layersTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _vectorLengthTSB))
                {
                    _vectorLengthTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _vectorsTSB))
                {
                    _vectorsTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _notesTSSB))
                {
                    _notesTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _zonesTSSB))
                {
                    _zonesTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _weatherTSSB))
                {
                    _weatherTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _playTSB))
                {
                    _playTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _playSpeedTSSB))
                {
                    _playSpeedTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _cellsTSB))
                {
                    _cellsTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _pelengatorTSB))
                {
                    _pelengatorTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _settingsTSSB))
                {
                    _settingsTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _topMostTSB))
                {
                    _topMostTSB.Enabled = true;
                }
                break;
            case MapChartEditState.AddVector:
                if (!ReferenceEquals(null, _layersTSSB))
                {
                    _layersTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _vectorLengthTSB))
                {
                    _vectorLengthTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _vectorsTSB))
                {
                    _vectorsTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _notesTSSB))
                {
                    _notesTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _zonesTSSB))
                {
                    _zonesTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _weatherTSSB))
                {
                    _weatherTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _playTSB))
                {
                    _playTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _playSpeedTSSB))
                {
                    _playSpeedTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _cellsTSB))
                {
                    _cellsTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _pelengatorTSB))
                {
                    _pelengatorTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _settingsTSSB))
                {
                    _settingsTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _topMostTSB))
                {
                    _topMostTSB.Enabled = true;
                }
                break;
            case MapChartEditState.AddZone:
                if (!ReferenceEquals(null, _layersTSSB))
                {
                    _layersTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _vectorLengthTSB))
                {
                    _vectorLengthTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _vectorsTSB))
                {
                    _vectorsTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _notesTSSB))
                {
                    _notesTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _zonesTSSB))
                {
                    _zonesTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _weatherTSSB))
                {
                    _weatherTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _playTSB))
                {
                    _playTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _playSpeedTSSB))
                {
                    _playSpeedTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _cellsTSB))
                {
                    _cellsTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _pelengatorTSB))
                {
                    _pelengatorTSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _settingsTSSB))
                {
                    _settingsTSSB.Enabled = true;
                }
                if (!ReferenceEquals(null, _topMostTSB))
                {
                    _topMostTSB.Enabled = true;
                }
                break;
        }
    }
	
    public void CreateAllMapChartStyleFonts()
    {
        // The fonts required by the map style are created in the chart before the manager draws
        // anything.
        var fonts = MapChartStyle.MapChart.GetRequiredFonts();
        _chart.CreateAllFonts(fonts);
    }

    public void CreateMapChartManager()
    {
        // Fonts first, then the manager is registered under the MapChartManager key other code
        // uses to find it, wired to the chart, map and GIS map, and drawn.
        CreateAllMapChartStyleFonts();
        _mapChartManager = new MapChartManager();
        App.Current.Elements.Add("MapChartManager", _mapChartManager);
        _mapChartManager.Chart = _chart;
        _mapChartManager.Map = Manager.Map;
        _mapChartManager.GisMap = Manager.GisMap;
        _mapChartManager.UpdateChart(true);
        MapLayersScheme.Current = MapLayersScheme.Current;
    }
    void OnPelengatorTSBClick(object sender, EventArgs e)
    {
        _mapChartManager.UpdatePelengator();
        Pelengator.Current.BeginUpdate();
        Pelengator.Current.Azimuth = _random.Next(0, 361);
        Pelengator.Current.PelengState = PelengState.Relevant;
        Pelengator.Current.Code = _random.Next(0, 8);
        Pelengator.Current.EndUpdate();
    }
    void OnChartMouseMove(object sender, ChartMouseEventArgs e)
    {
        // While the chart scrolls the status text is cleared.
        if (_chart.InScrollMode)
        {
            _chart.StatusText = "";
        }
        else
        {
            // Status is the cursor coordinate in lower-case Telegram15sp followed by "; ", then
            // the visualizers under the cursor separated by ", ".
            if (e.Visualizers.Count == 0)
            {
                _chart.StatusText = string.Format("{0}; ",
                    CoordinateFormat.Telegram15sp.ToString(new Coordinate(e.XOnSource, e.YOnSource)).ToLower());
            }
            else
            {
                var sb = new StringBuilder();
                sb.Append(string.Format("{0}; ",
                    CoordinateFormat.Telegram15sp.ToString(new Coordinate(e.XOnSource, e.YOnSource)).ToLower()));
                foreach (var v in e.Visualizers)
                {
                    sb.Append(v + ", ");
                }
                // Drops the final ", " left by the loop; the list is non-empty here, so at least
                // two characters were appended.
                sb.Remove(sb.Length - 2, 2);
                _chart.StatusText = sb.ToString();
            }
            // With the left button down the bottom text box follows the cursor: a map point under
            // it gives "point/coordinate", otherwise just the coordinate; this change also removes
            // the center marker.
            if (e.ChartMouseButtons == ChartMouseButtons.Left)
            {
                var s = "";
                var visualizer = e.Visualizers.Find(v => v.TargetObject is MapPoint);
                if (ReferenceEquals(null, visualizer))
                {
                    s = CoordinateFormat.Telegram15sp.ToString(new Coordinate(e.XOnSource, e.YOnSource));
                }
                else
                {
                    var p = (MapPoint)visualizer.TargetObject;
                    s = p + "/" + CoordinateFormat.Telegram15sp.ToString(p);
                }
                _toolStripTextBox.Text = s;
            }
        }
    }
    void OnChartMouseDown(object sender, ChartMouseEventArgs e)
    {
        if (e.ChartMouseButtons == ChartMouseButtons.Left)
        {
            // Every left press goes to ProcessCells first, whatever the edit state.
            _mapChartManager.ProcessCells(e);
            // In vector mode the press ends the mode and adds the vector.
            if (_editState == MapChartEditState.AddVector)
            {
                AddVector(e);
                return;
            }
            if (_editState == MapChartEditState.None)
            {
                if (_chart.InInputMode)
                {
                    return;
                }
                // Shift alone, with no other modifier, starts dragging a caption or note owned by
                // a point, airway or volume.
                if (ModifierKeys == Keys.Shift)
                {
                    var visualizer = e.Visualizers.Find(v => ((v is CaptionVisualizer || v is NoteVisualizer) && !ReferenceEquals(null, v.Owner) &&
                        (v.Owner.TargetObject is MapPoint || v.Owner.TargetObject is Airway || v.Owner.TargetObject is AirspaceVolume)));
                    if (!ReferenceEquals(null, visualizer))
                    {
                        // A background visualizer is moved to the foreground and the active list
                        // for the drag, and the end callback puts it back in the background and
                        // redraws; a foreground one gets no callback.
                        var background = visualizer.IsBackground;
                        if (background)
                        {
                            visualizer.SetIsBackground(false, false);
                            _chart.ActiveVisualizers.Add(visualizer);
                        }
                        _chart.StartDrag(visualizer, background ? v =>
                        {
                            if (!ReferenceEquals(null, v))
                            {
                                _chart.ActiveVisualizers.Remove(v);
                                v.SetIsBackground(true, false);
                            }
                            _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
                        } : (Action<Visualizer>)null);
                        return;
                    }
                }
                // Beyond this point only a double press acts.
                if ((e.SourceEventArgs as MouseEventArgs).Clicks != 2)
                {
                    return;
                }
                // A double press on empty map, or on background objects only, adds a vector
                // without entering vector mode.
                if (e.Visualizers.FindAll(v => !v.IsBackground).Count == 0)
                {
                    AddVector(e);
                    return;
                }
                // Otherwise the first vector hit, directly or through a part it owns, is removed
                // from the chart and released.
                var vs = new List<Visualizer>();
                for (var i = 0; i < e.Visualizers.Count; i++)
                {
                    if (e.Visualizers[i] is VectorVisualizer)
                    {
                        vs.Add(e.Visualizers[i]);
                    }
                    else if (e.Visualizers[i].Owner is VectorVisualizer)
                    {
                        vs.Add(e.Visualizers[i].Owner);
                    }
                }
                if (vs.Count > 0)
                {
                    Visualizer v = vs[0];
                    v.SetChart(null, true);
                    v.ResetTargetObject();
                }
            }
        }
    }
    private void OnChartMouseClick(object sender, ChartMouseEventArgs e)
    {
        // Left clicks in note or zone mode are consumed by AddNote or AddZone.
        if (e.ChartMouseButtons == ChartMouseButtons.Left)
        {
            switch (_editState)
            {
                case MapChartEditState.AddNote:
                    AddNote(e);
                    return;
                case MapChartEditState.AddZone:
                    AddZone(e);
                    return;
            }
        }
        // A flight spot under the cursor takes priority: right click opens the flight menu with
        // the flight in its Tag, left click toggles the flight's selection.
        var fv = e.Visualizers.Find(v => v is FlightSpotsVisualizer);
        if (!ReferenceEquals(null, fv))
        {
            var fsv = (FlightSpotsVisualizer)fv;
            if (e.ChartMouseButtons == ChartMouseButtons.Right)
            {
                _flightContextMenu.Tag = fsv.Flight;
                _flightContextMenu.Show(this, e.LocationOnChartControl);
            }
            else if (e.ChartMouseButtons == ChartMouseButtons.Left)
            {
                if (FlightManager.IsFlightSelected(fsv.Flight))
                {
                    FlightManager.SelectedFlights.Remove(fsv.Flight);
                }
                else
                {
                    FlightManager.SelectedFlights.Add(fsv.Flight);
                }
            }
            return;
        }
        // The element menu opens only on a right click with no edit mode and no pending input.
        if (_editState != MapChartEditState.None || e.ChartMouseButtons != ChartMouseButtons.Right || _chart.InInputMode)
        {
            return;
        }
        var visualizers = new List<Visualizer>();
        var acceptVolumeTypes = Arm.Current.GetVolumeTypesListForSelectOnMapWindow();
        foreach (var e2 in e.Visualizers)
        {
            // Captions stand for their owner, so a caption hit and its owner's hit collapse into
            // one visualizer.
            var v = !(e2 is CaptionVisualizer) ? e2 : e2.Owner;
            // Vector visualizers are kept even without a target object.
            if (v is VectorVisualizer)
            {
                visualizers.Add(v);
            }
            if (!ReferenceEquals(null, v) && !ReferenceEquals(null, v.TargetObject))
            {
                // Point, airway and note visualizers with a target are always offered; volumes
                // only when their type is in Arm's selectable list.
                if (v is PointVisualizer)
                {
                    visualizers.Add(v);
                }
                else if (v is AirspaceVolumeVisualizer && acceptVolumeTypes.Contains(((AirspaceVolume)v.TargetObject).Type))
                {
                    visualizers.Add(v);
                }
                else if (v is AirwayVisualizer)
                {
                    visualizers.Add(v);
                }
                else if (v is NoteVisualizer)
                {
                    visualizers.Add(v);
                }
            }
        }
        // RemoveEquals drops the duplicates left by the caption-to-owner mapping.
        visualizers.RemoveEquals();
        // Добавление в контекстное меню точек из списка показанных на карте и их значков.
        var elements = new List<object>();
        foreach (var v in visualizers)
        {
            // Conflict visualizers give no entries.
            if (v is ZoneConflictVisualizer || v is FlightConflictVisualizer)
            {
                continue;
            }
            if (v is NoteVisualizer)
            {
                var note = ((NoteVisualizer)v).Note;
                // Zone caption and flight notes are skipped; other notes get an edit entry and a
                // delete entry, each a Pair whose Tag image becomes the menu icon.
                if (note.Type != NoteType.ZoneCaption && note.Type != NoteType.Flight)
                {
                    var caption = note.Type == NoteType.Meteo ? "Редактировать метео-формуляр" :
                        string.Format("Редактировать формуляр \"{0}\"", note.ToString());
                    elements.Add(new Pair<string, Note>(caption, note, true)
                        { Tag = Resources.AllImages["note_edit.png"] });
                    caption = note.Type == NoteType.Meteo ? "Удалить метео-формуляр" :
                        string.Format("Удалить формуляр \"{0}\"", note.ToString());
                    elements.Add(new Pair<string, NoteVisualizer>(caption, (NoteVisualizer)v, true)
                        { Tag = Resources.AllImages["note_delete.png"] });
                }
            }
            else if (v is VectorVisualizer)
            {
                elements.Add(new Pair<string, VectorVisualizer>("Удалить вектор", (VectorVisualizer)v, true)
                    { Tag = Resources.AllImages["cross.png"] });
            }
            else if (v.TargetObject is MapPoint)
            {
                var mp = v.TargetObject as MapPoint;
                // Map points use their GetHint2 text as the menu label through a Pair.
                elements.Add(new Pair<string, MapPoint>(mp.GetHint2(), mp, true));
            }
            else
            {
                // Other targets are added as they are and labelled by ToString.
                elements.Add(v.TargetObject);
                if (v is AirwayVisualizer)
                {
                    var airwayVisualizer = (AirwayVisualizer)v;
                    var index = -1;
                    // Finds the first airway segment whose X and Y ranges hold the click, as
                    // ValueBetween tests them; the segment from Points[i-1] to Points[i] maps to
                    // Parts[i-1], so a hit between the second and third point adds Parts[1].
                    for (int i = 1; i < airwayVisualizer.Points.Count; i++)
                    {
                        if (e.XOnSource.ValueBetween(airwayVisualizer.Points[i - 1].X, airwayVisualizer.Points[i].X))
                        {
                            if (e.YOnSource.ValueBetween(airwayVisualizer.Points[i - 1].Y, airwayVisualizer.Points[i].Y))
                            {
                                index = i - 1;
                                break;
                            }
                        }
                    }
                    if (index > -1)
                    {
                        elements.Add(airwayVisualizer.Airway.Parts[index]);
                    }
                }
            }
        }
        // A meteo grid cell under the cursor is added last.
        var meteoGridCellVisualizer = (MeteoGridCellVisualizer)e.Visualizers.Find(v => v.TargetObject is MeteoGridCell);
        if (!ReferenceEquals(null, meteoGridCellVisualizer))
        {
            elements.Add(meteoGridCellVisualizer.MeteoCell);
        }
        if (elements.Count > 0)
        {
            var p = e.LocationOnScreen;
            // Dispatches on the chosen item's Tag: delete-note pairs remove the note from
            // Note.Notes and log it, edit-note pairs open the editor, vector pairs hide and
            // release the vector, and anything else, with a map point unwrapped from its pair,
            // opens the property editor.
            ParamMethod<MenuItem> parameterMethod = menuItem =>
            {
                var tag = menuItem.Tag;
                if (tag is Pair<string, NoteVisualizer>)
                {
                    var nv = (tag as Pair<string, NoteVisualizer>).Second;
                    var note = nv.Note;
                    Note.Notes.Remove(note);
                    Utils.Log.Add(@"Диспетчер удалил формуляр.", note, BaseCommonLibrary.LogRecordType.Event);
                }
                else if (tag is Pair<string, Note>)
                {
                    ShowEditNoteForm((tag as Pair<string, Note>).Second);
                }
                else if (tag is Pair<string, VectorVisualizer>)
                {
                    var vv = (tag as Pair<string, VectorVisualizer>).Second;
                    vv.Visible = false;
                    vv.SetChart(null, true);
                    vv.ResetTargetObject();
                }
                else
                {
                    if (tag is Pair<string, MapPoint>)
                    {
                        tag = (tag as Pair<string, MapPoint>).Second;
                    }
                    ShowPropertyEditorWindow(tag);
                }
            };
            ShowChooseElementsContextMenuStrip(p, elements, parameterMethod);
        }
    }
    void OnChartMouseDoubleClick(object sender, ChartMouseEventArgs e)
    {
        // Acts only when the first visualizer hit is a note: left toggles its collapse, right
        // opens the editor if the note allows user edits and is free-standing or belongs to a
        // volume.
        if (e.Visualizers.Count > 0 && e.Visualizers[0] is NoteVisualizer)
        {
            var noteVisualizer = (NoteVisualizer)e.Visualizers[0];
            if (e.ChartMouseButtons == ChartMouseButtons.Left)
            {
                noteVisualizer.Note.IsCollapse = !noteVisualizer.Note.IsCollapse;
            }
            else if (e.ChartMouseButtons == ChartMouseButtons.Right && noteVisualizer.Note.AllowUserEdit)
            {
                if (ReferenceEquals(null, noteVisualizer.Owner) || noteVisualizer.Owner is AirspaceVolumeVisualizer)
                {
                    ShowEditNoteForm(noteVisualizer.Note);
                }
            }
        }
    }
	
	/// <summary>
    /// Показывает контекстное меню выбора одного из заданных элементов.
    /// </summary>
    /// <param name="screenLocation">Место на экране.</param>
    /// <param name="elements">Список элементов.</param>
    /// <param name="callAfterSelect">Метод, применяемый к элементу меню.</param>
    public void ShowChooseElementsContextMenuStrip(Point screenLocation, IList elements,
        ParamMethod<MenuItem> callAfterSelect)
    {
        // The one context menu is reused: old items lose their handler and are cleared before new
        // ones are added.
        for (int i = 0; i < _chooseElementsCMS.MenuItems.Count; i++)
        {
            _chooseElementsCMS.MenuItems[i].Click -= OnMenuItemClick;
        }
        _chooseElementsCMS.MenuItems.Clear();
        for (var i = 0; i < elements.Count; i++)
        {
            var element = elements[i];
            // Null entries are skipped.
            if (ReferenceEquals(null, element))
            {
                continue;
            }
            var mi = new ImageMenuItem() { Text = element.ToString(), Tag = element };
            // Reflection looks for a public Tag property typed object; if its value is an Image it
            // becomes the item icon, which is how the note and vector Pairs get theirs.
            var pi = element.GetType().GetProperty("Tag", typeof(object));
            if (!ReferenceEquals(null, pi))
            {
                var value = pi.GetValue(element, null);
                if (!ReferenceEquals(null, value) && value is Image)
                {
                    mi.Image = value as Image;
                }
            }
            mi.Click += OnMenuItemClick;
            _chooseElementsCMS.MenuItems.Add(mi);
        }
        // Only one callback is kept, in the menu's Tag; each call replaces the previous one.
        _chooseElementsCMS.Tag = callAfterSelect;
        // Show takes client coordinates, so the screen point is converted first.
        var p = PointToClient(screenLocation);
        _chooseElementsCMS.Show(this, p);
    }

    void OnMenuItemClick(object sender, EventArgs e)
    {
        // Passes the clicked item, whose Tag is its element, to the stored callback.
        var parameterMethod = _chooseElementsCMS.Tag as ParamMethod<MenuItem>;
        if (!ReferenceEquals(null, parameterMethod))
        {
            parameterMethod((MenuItem)sender);
        }
    }

    /// <summary>
    /// Создание нового формуляра.
    /// </summary>
    /// <param name="e"></param>
    void AddNote(ChartMouseEventArgs e)
    {
        // Отменить добавление.
        EditState = MapChartEditState.None;
        Chart.InputAction = null;

        // A click that hits no visualizer ends note mode without a menu.
        if (e.Visualizers.Count > 0)
        {
            var objects = Visualizer.GetTargetObjects(e.Visualizers);
            // Candidates are map points and volumes of six listed types; the clicked coordinate
            // always heads the list, and a hit meteo grid cell is appended last.
            var list = objects.FindAll(o => o is MapPoint ||
			    o is AirspaceVolume && ((o as AirspaceVolume).Type == VolumeType.CarrierAircraft ||
				    (o as AirspaceVolume).Type == VolumeType.OutStream || (o as AirspaceVolume).Type == VolumeType.MapPointSet ||
					(o as AirspaceVolume).Type == VolumeType.RestrictedZone || (o as AirspaceVolume).Type == VolumeType.IncomingStream ||
					(o as AirspaceVolume).Type == VolumeType.AirZonePZPR));
            var coordinate = new Coordinate(e.XOnSource, e.YOnSource);
            list.Insert(0, coordinate);
            var cell = (MeteoGridCell)objects.Find(o => o is MeteoGridCell);
            if (!ReferenceEquals(null, cell))
            {
                list.Add(cell);
            }
            if (list.Count == 0)
            {
                MessageBoxWindow.Show("Необходимо указать точку или район.", "Создание формуляра",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Runs when an entry is picked; a Tag that is not an AirspaceElement ends it without a
            // note.
            var chooseTSI = new ParamMethod<MenuItem>((menuItem) =>
                {
                    AirspaceElement element = null;
                    if (menuItem.Tag is AirspaceElement)
                    {
                        element = menuItem.Tag as AirspaceElement;
                    }
                    else
                    {
                        return;
                    }
                    var x = e.XOnSource;
                    var y = e.YOnSource;
                    Coordinate center = null;
                    // Anchor point: a volume's or cell's center, the picked coordinate itself, or,
                    // for a map point, the click position. A volume centered at (40, 50) clicked
                    // at (42, 47) gets its note at (40, 50).
                    if (element is AirspaceVolume)
                    {
                        center = (element as AirspaceVolume).GetCenter();
                    }
                    if (element is MeteoGridCell)
                    {
                        center = (element as MeteoGridCell).GetCenter();
                    }
                    if (element is Coordinate)
                    {
                        center = element as Coordinate;
                    }
                    if (!ReferenceEquals(null, center))
                    {
                        x = center.X;
                        y = center.Y;
                    }
                    // A weather pick uses its image key for all three texts; otherwise default
                    // header and content texts are used.
                    var note = string.IsNullOrEmpty(_imageKey)
                                   ? new Note("Заголовок", "Содержание", "Заголовок", "")
                                   : new Note(_imageKey, _imageKey, _imageKey, "");
                    note.BindingElement = element;
                    note.Point = new ChartPoint(ChartUnit.Source, x, y, 1, 0, 0);
                    note.Type = _noteType;
                    note.SeverityLevel = SeverityLevel.None;
                    // After the note joins Note.Notes, the editor opens only if a visualizer for
                    // it is found in NotesVisualizers.
                    Note.Notes.Add(note);
                    Utils.Log.Add(@"Диспетчером добавлен новый формуляр.", note, BaseCommonLibrary.LogRecordType.Event);
                    var noteVisualizer = MapChartManager.NotesVisualizers.Find(nv => ReferenceEquals(note, nv.Note));
                    if (!ReferenceEquals(null, noteVisualizer))
                    {
                        ShowEditNoteForm(noteVisualizer.Note);
                    }
                    // Clears the weather key so the next plain note uses default texts.
                    _imageKey = "";
                });
            ShowChooseElementsContextMenuStrip(e.LocationOnScreen, list, chooseTSI);
        }
    }
    void ShowEditNoteForm(Note note)
    {
        // Opens the note editor as a dialog form owned by this window.
        var window = new EditNoteWindow();
        window.Note = note;
        window.ShowDialogForm(null, null, false, false, true, FormBorderStyle.SizableToolWindow, this, "EditNoteWindow", null, true);
    }
    void AddVector(ChartMouseEventArgs e)
    {
        EditState = MapChartEditState.None; // Отменить добавление.
        // The manager builds the vector from the mouse event.
        _mapChartManager.AddVector(e);
    }
    void AddZone(ChartMouseEventArgs e)
    {
        if (!ReferenceEquals(null, _editVolumeVisualizer))
        {
			// Почему-то происходит несколько вызовов метода.
            return;
        }
        // The mouse position is read before the dialog opens and used to place it.
        var screenLocation = MousePosition;
        EditState = MapChartEditState.None; // Отменить добавление.
        Chart.InputAction = null;
        _editVolume = new AirspaceVolume();
        _editVolume.Type = _volumeType;
        // Stream and PZPR zones start with a daily working time range that is not a closing
        // interval.
        switch (_volumeType)
        {
            case VolumeType.OutStream:
            case VolumeType.IncomingStream:
            case VolumeType.AirZonePZPR:
                _editVolume.WorkingTimeRange = new TimeRange { Kind = TimeRangeKind.Daily, IntervalOfClosing = false };
                break;
        }
        // Control held makes a circle of radius 50 centered on the click; otherwise a polygon
        // starts with the click as its first vertex.
        if (((int)ModifierKeys & (int)Keys.Control) > 0)
        {
            _editVolume.ShapeType = VolumeShapeType.Circle;
            _editVolume.Center = new Coordinate(e.XOnSource, e.YOnSource);
            _editVolume.Radius = 50;
        }
        else
        {
            _editVolume.ShapeType = VolumeShapeType.Polygon;
            _editVolume.Border.Add(new Coordinate(e.XOnSource, e.YOnSource));
        }
        // A selected-state visualizer previews the zone while the form edits it, and the form's
        // coordinate list may append points clicked on the chart.
        _editVolumeVisualizer = _mapChartManager.CreateVolumeVisualizer(_editVolume, false, true);
        _editVolumeVisualizer.SetShowState(VisualizerShowState.Select, false);
        _editVolumeVisualizer.SetChart(_chart, true);
        _editVolumeForm = new EditObjectWindow();
        _editVolumeForm.ShowBeginCancelSaveEditButton = false;
        _editVolumeForm.ShowCancelButton = true;
        _editVolumeForm.ReadOnly = false;
        _editVolumeForm.EditObject = _editVolume;
        _editVolumeForm.EditCoordinatesListControl.AllowAppendFromMapChart = true;
        _editVolumeForm.EditCoordinatesListControl.Chart = _chart;
        // On close, appending from the chart is turned off, and on OK the volume is added to the
        // map under a lock on Volumes; in every case the preview is removed and the fields are
        // nulled, which lets the next AddZone run.
        _editVolumeForm.ShowDialogForm(() =>
            {
                _editVolumeForm.EditCoordinatesListControl.AllowAppendFromMapChart = false;
                _editVolumeForm.EditCoordinatesListControl.Chart = null;
                if (_editVolumeForm.Form.DialogResult == DialogResult.OK)
                {
                    lock (Manager.Map.Volumes)
                    {
                        Manager.Map.Volumes.Add(_editVolumeForm.EditObject as AirspaceVolume);
                    }
                }
                _editVolumeForm.EditObject = null;
                _editVolumeVisualizer.Visible = false;
                _editVolumeVisualizer.SetChart(null, false);
                _editVolumeVisualizer.ResetTargetObject();
                _editVolumeVisualizer = null;
                _editVolumeForm = null;
                _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
            }, null, false, false, true, FormBorderStyle.SizableToolWindow, this, "EditObjectWindow", null, true);
        LocateEditObjectWindow(screenLocation, _editVolumeForm);
    }
    
    private void LocateEditObjectWindow(Point location, EditObjectWindow window)
    {
        var isFormShowX = false;
        var x = location.X;
        var y = location.Y;
        var dx = 10; // Расстояние от левого края формы до курсора.
        // workspacePassed means a second 1920-pixel screen lies to the right of the first: on
        // Linux a primary working area wider than 1920 counts, elsewhere exactly two screens.
        var workspacePassed = RunSettings.Linux ?
		    Screen.PrimaryScreen.WorkingArea.Width > 1920 :
			Screen.AllScreens.Length == 2;
        int width1 = 1920;
        int width2 = 1920;
        // A cursor on the left half of a screen puts the form at that screen's right edge, on the
        // right half at its left edge. With a 400-pixel form, x 500 gives 1920 - 10 - 400 = 1510,
        // x 1500 gives 10, and x 2500 on two screens gives 3430.
        if (x < width1)
        {
            isFormShowX = x < width1 / 2;
        }
        else if (workspacePassed)
        {
            isFormShowX = x < width1 + width2 / 2;
        }
        // Вычисление левой координаты.
        if (isFormShowX)
        {
            if (x < width1)
            {
                x = width1 - dx - window.Form.Width;
            }
            else
            {
                x = width1 + width2 - dx - window.Form.Width;
            }
        }
        else
        {
            x = dx + (!workspacePassed || x < width1 ? 0 : width1);
        }
        // Вычисление верхней координаты.
        if (y > Screen.PrimaryScreen.WorkingArea.Height - window.Form.Height)
        {
            // The top is raised so the form ends inside the primary working area, but never above
            // 0: height 400 in a 1040 area moves y from 900 to 640.
            y = Math.Max(0, Screen.PrimaryScreen.WorkingArea.Height - window.Form.Height);
        }
        window.Form.Location = new Point(x, y);
    }
    void SetVectorLength(object sender, EventArgs e)
    {
        // Acts as a radio group: all items unchecked, the clicked one checked, images resynced;
        // FlightManager.VectorLength gets the Tag in minutes, 0 meaning off.
        foreach (ToolStripMenuItem item in _vectorLengthTSB.DropDownItems)
        {
            item.Checked = false;
        }
        var tsmi = (ToolStripMenuItem)sender;
        FlightManager.VectorLength = TimeSpan.FromMinutes((int)tsmi.Tag);
        tsmi.Checked = true;
        foreach (ToolStripMenuItem item in _vectorLengthTSB.DropDownItems)
        {
            item.Image = item.Checked ? Resources.CBChecked : Resources.CBUnchecked;
        }
    }
    private void ShowChooseLayersTree()
    {
        // Tree checks are refreshed from the chart groups before the form appears, so changes made
        // by schemes or buttons show.
        UpdateLayersNodesCheckedStates();
        _layersTree.DockOutToForm(null, false, false, true, FormBorderStyle.SizableToolWindow, this,
            "MapLayersSchemesLayersTree", null, false);
        if (!ReferenceEquals(null, _layersTree.Form))
        {
            // Placed 20 and 60 pixels from this window's corner and kept on top.
            _layersTree.Form.Location = new Point(Location.X + 20, Location.Y + 60);
            _layersTree.Form.TopMost = true;
        }
    }

    /// <summary>
    /// Устанавливает видимость всех групп из заданного дерева слоев карты.
    /// Значение "Все включено" соответствует состоянию всех вершин дерева.
    /// Если вершина не имеет детей, то ей соответствует группа, чье имя является тегом(Tag) вершины.
    /// Состояние вершины устанавливается совпадающим со состоянием видимости группы.
    /// Если у вершины есть дети, то сначала устанавливается состояние для всех детей (рекурсивно),
    /// а потом видимость вершины устанавливается в зависимости от состояния всех ее детей:
    /// если все дети видимы, то видима и вершина, если нет, то вершина имеет смешанное состояние видимости.
    /// </summary>
    private void UpdateLayersNodesCheckedStates()
    {
        // Iterates a copy of the root list.
        var nodes = new List<CheckableTreeNode>(_layersTree.Nodes);
        for (int i = 0; i < nodes.Count; i++)
        {
            UpdateLayersNodesCheckedStates(nodes[i]);
        }
    }

    private void UpdateLayersNodesCheckedStates(CheckableTreeNode node)
    {
        if (node.Childs.Count > 0)
        {
            for (int i = 0; i < node.Childs.Count; i++)
            {
                UpdateLayersNodesCheckedStates(node.Childs[i]);
            }
            node.SetChecked(node.GetCheckedByChilds(), false);
        }
        else if (!ReferenceEquals(null, node.Tag))
        {
            var tag = node.Tag as string;
            node.SetChecked(_chart.GetGroupVisible(tag), false);
        }
    }

    private void OnLayersTreeApply()
    {
        // Writes every tracked node into the chart's groups, adding missing ones, with a mixed
        // (null) check counted as visible; then all group visibility is applied and the route
        // caption image resynced without a toggle.
        for (int i = 0; i < _visibleNodes.Count; i++)
        {
            var vn = _visibleNodes[i];
            var groupName = vn.Tag as string;
            _chart.Groups[groupName] = vn.Checked == null || vn.Checked.Value;
        }
        _chart.ApplyAllGroupsVisibility(true);
        UpdateRouteCaptionsVisibility(false);
    }

    /// <summary>
    /// Устанавливает видимость слоев карты по представленной схеме.
    /// </summary>
    public void ApplyLayersScheme(MapLayersScheme scheme)
    {
        // Groups named in the scheme take its value; registered groups it omits, and unregistered
        // ones, are all checked. A scheme listing only GeographicBoundary as false hides that
        // group and shows every other layer.
        for (int i = 0; i < _visibleNodes.Count; i++)
        {
            var vn = _visibleNodes[i];
            var groupName = vn.Tag as string;
            if (_chart.Groups.ContainsKey(groupName))
            {
                var pair = scheme.Layers.Find(p => p.First == groupName);
                if (!ReferenceEquals(null, pair))
                {
                    vn.Checked = pair.Second;
                }
                else
                {
                    vn.Checked = true;
                }
            }
            else
            {
                vn.Checked = true;
            }
        }
        // Applying through OnLayersTreeApply also registers the groups AddLayer left out of the
        // chart.
        OnLayersTreeApply();
    }

    /// <summary>
    /// Создает новые пункты меню схем слоев карты.
    /// </summary>
    private void CompleteLayersCMS()
    {
        // Nothing to fill before the menu exists.
        if (ReferenceEquals(null, _layersCMS))
        {
            return;
        }
        var items = new List<ToolStripItem>();
        for (int i = 0; i < MapLayersScheme.Schemes.Count; i++)
        {
            var scheme = MapLayersScheme.Schemes[i];
            var item = new ToolStripMenuItem(scheme.Name);
            item.Click += OnSelectLayersSchemeItemClick;
            item.Tag = scheme;
            // Active schemes get the checked image; the default scheme is drawn bold and
            // underlined.
            item.Image = scheme.IsActive ? Resources.CBChecked : Resources.CBUnchecked;
            ZENDALOR.VisualStyle.Current.ApplyToToolStripMenuItem(item);
            if (scheme.IsDefault)
            {
                item.Font = new Font(item.Font, FontStyle.Bold | FontStyle.Underline);
            }
            items.Add(item);
        }
        // The scheme settings item is reused and appended after a separator.
        if (!ReferenceEquals(null, _showLayersSchemes))
        {
            items.Add(new ToolStripSeparator());
            items.Add(_showLayersSchemes);
        }
        // Handlers are removed from the old items before clearing, so discarded items no longer
        // call OnSelectLayersSchemeItemClick.
        for (int i = 0; i < _layersCMS.Items.Count; i++)
        {
            _layersCMS.Items[i].Click -= OnSelectLayersSchemeItemClick;
        }
        _layersCMS.Items.Clear();
        _layersCMS.Items.AddRange(items.ToArray());
    }

    /// <summary>
    /// Обработчик выбора схемы слоев карты из главного меню.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSelectLayersSchemeItemClick(object sender, EventArgs e)
    {
        // Items without a scheme Tag return early; a scheme item only assigns
        // MapLayersScheme.Current.
        var scheme = (sender as ToolStripMenuItem).Tag as MapLayersScheme;
        if (ReferenceEquals(null, scheme))
        {
            return;
        }
        MapLayersScheme.Current = scheme;
    }

    /// <summary>
    /// Отображает окно настроек схемы слоев карты.
    /// </summary>
    private void ShowLayersSchemesWindow()
    {
        ShowChooseLayersTree();
    }
    #endregion
    /// <summary>
    /// IVisualStyle members: this form reports false and has an empty ApplyVisualStyle; both are
    /// virtual so derived forms can override them.
    /// </summary>
    public virtual bool ItselfDefinesTheVisualStyle { get { return false; } }
    public virtual void ApplyVisualStyle() { }
    public void ShowPropertyEditorWindow(object p)
    {
        // Each call makes a new editor window for the object, placed near the mouse by
        // LocateEditObjectWindow and disposed when closed; its coordinate list is tied to the
        // chart only while it is open.
        var screenLocation = MousePosition;
        var window = new EditObjectWindow();
        window.ShowCancelButton = false;
        window.AutoSelectOnSetEditObject = true;
        window.EditCoordinatesListControl.Chart = _chart;
        window.EditObject = p;
        window.HideOnClose = false;
        window.ShowDialogForm(() =>
            {
                window.EditCoordinatesListControl.AllowAppendFromMapChart = false;
                window.EditCoordinatesListControl.Chart = null;
                window.EditObject = null;
                window.Dispose();
            }, null, false, false, true, FormBorderStyle.SizableToolWindow, this, "EditObjectWindow", null, true);
        LocateEditObjectWindow(screenLocation, window);
    }
	
    /// <summary>
    /// Кнопка со слоями метео, определяет значимость кнопки.
    /// </summary>
    public bool ShowMeteoLayersScheme
    {
        get
        {
            return _showMeteoLayersScheme;
        }
        set
        {
            // Turning meteo on clears the frequency flag without re-applying anything for it; both
            // images are refreshed either way.
            _showMeteoLayersScheme = value;
            if (_showMeteoLayersScheme)
            {
                _showFrequencysScheme = false;
            }
            _meteoTSB.Image = _showMeteoLayersScheme ? Resources.CBChecked : Resources.CBUnchecked;
            _frequencysTSB.Image = _showFrequencysScheme ? Resources.CBChecked : Resources.CBUnchecked;
            // The scheme is found by name ignoring case; without one only the images change.
            var scheme = MapLayersScheme.Schemes.Find(ss =>
                String.Compare(ss.Name, "Метео", true) == 0);
            if (ReferenceEquals(null, scheme))
            {
                return;
            }
            // On applies the meteo scheme; off re-applies the scheme whose IsActive is set, if
            // there is one.
            if (_showMeteoLayersScheme)
            {
                scheme.Apply();
            }
            else
            {
                var activeScheme = MapLayersScheme.Schemes.Find(s => s.IsActive);
                if (!ReferenceEquals(null, activeScheme))
                {
                    activeScheme.Apply();
                }
            }
        }
    }
	
    public bool ShowFrequencysScheme
    {
        get { return _showFrequencysScheme; }
        set
        {
            // Mirror of the meteo setter: turning frequencies on clears the meteo flag, and off
            // re-applies the active scheme.
            _showFrequencysScheme = value;
            if (_showFrequencysScheme)
            {
                _showMeteoLayersScheme = false;
            }
            _meteoTSB.Image = _showMeteoLayersScheme ? Resources.CBChecked : Resources.CBUnchecked;
            _frequencysTSB.Image = _showFrequencysScheme ? Resources.CBChecked : Resources.CBUnchecked;
            // The radio-frequency scheme is likewise found by name ignoring case; without it only
            // the images change.
            var scheme = MapLayersScheme.Schemes.Find(ss =>
                String.Compare(ss.Name, "Радиочастоты", true) == 0);
            if (ReferenceEquals(null, scheme))
            {
                return;
            }
            if (_showFrequencysScheme)
            {
                scheme.Apply();
            }
            else
            {
                var activeScheme = MapLayersScheme.Schemes.Find(s => s.IsActive);
                if (!ReferenceEquals(null, activeScheme))
                {
                    activeScheme.Apply();
                }
            }
        }
    }

    private void UpdateRouteCaptionsVisibility(bool change)
    {
        if (change)
        {
            _chart.ToggleGroupVisible("Route[Captions]");
        }
        // The image always follows the group's current visibility, whether or not it was toggled.
        _routeCaptionsTSB.Image = _chart.GetGroupVisible("Route[Captions]") ? Resources.CBChecked : Resources.CBUnchecked;
    }

    /// <summary>
    /// Делает доступными кнопки включения схем слоев карты для метео или радиочастот в случае,
    /// если такие схемы существуют.
    /// </summary>
    private void UpdateEnableForSpecialLayersSchemes()
    {
        // Runs on Load and whenever the scheme list changes.
        _meteoTSB.Enabled = !ReferenceEquals(null, MapLayersScheme.Schemes.Find(ss =>
            String.Compare(ss.Name, "Метео", true) == 0));
        _frequencysTSB.Enabled = !ReferenceEquals(null, MapLayersScheme.Schemes.Find(ss =>
            String.Compare(ss.Name, "Радиочастоты", true) == 0));
    }
    #endregion
    #region Designer code
    /// <summary>
    /// Controls created by InitializeComponent; the toolbar sits in row 0 of _tableLayoutPanel, and
    /// the constructor adds the chart to row 1.
    /// </summary>
    private ToolStrip _toolStrip;
    private ToolStripSplitButton _layersTSSB;
    private ToolStripButton _meteoTSB;
    private ToolTip _toolTip;
    private ToolStripSeparator _vectorLengthTSS;
    private ToolStripDropDownButton _vectorLengthTSB;
    private TableLayoutPanel _tableLayoutPanel;
    private ToolStripSplitButton _notesTSSB;
    private ToolStripSplitButton _zonesTSSB;
    private ToolStripButton _topMostTSB;
    private ToolStripSplitButton _weatherTSSB;
    private ToolStripSeparator _vectorsTSS;
    private ToolStripButton _vectorsTSB;
    private ToolStripSplitButton _settingsTSSB;
    private ToolStripSplitButton _meteoTSSB;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // Disposes the designer components, such as the tool tip, before the base form.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._topMostTSB = new System.Windows.Forms.ToolStripButton();
            this._settingsTSSB = new System.Windows.Forms.ToolStripSplitButton();
            this._layersTSSB = new System.Windows.Forms.ToolStripSplitButton();
            this._meteoTSB = new System.Windows.Forms.ToolStripButton();
            this._vectorLengthTSS = new System.Windows.Forms.ToolStripSeparator();
            this._vectorLengthTSB = new System.Windows.Forms.ToolStripDropDownButton();
            this._vectorsTSS = new System.Windows.Forms.ToolStripSeparator();
            this._vectorsTSB = new System.Windows.Forms.ToolStripButton();
            this._notesTSSB = new System.Windows.Forms.ToolStripSplitButton();
            this._zonesTSSB = new System.Windows.Forms.ToolStripSplitButton();
            this._weatherTSSB = new System.Windows.Forms.ToolStripSplitButton();
            this._meteoTSSB = new System.Windows.Forms.ToolStripSplitButton();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._toolStrip.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _toolStrip
            // 
            this._toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._topMostTSB,
            this._settingsTSSB,
            this._layersTSSB,
            this._meteoTSB,
            this._vectorLengthTSS,
            this._vectorLengthTSB,
            this._vectorsTSS,
            this._vectorsTSB,
            this._notesTSSB,
            this._zonesTSSB,
            this._weatherTSSB,
            this._meteoTSSB});
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this._toolStrip.Size = new System.Drawing.Size(834, 25);
            this._toolStrip.TabIndex = 2;
            this._toolStrip.Text = "toolStrip2";
            // 
            // _topMostTSB
            // 
            this._topMostTSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._topMostTSB.CheckOnClick = true;
            this._topMostTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._topMostTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._topMostTSB.Name = "_topMostTSB";
            this._topMostTSB.Size = new System.Drawing.Size(23, 22);
            this._topMostTSB.Text = "Поверх остальных окон";
            // 
            // _settingsTSSB
            // 
            this._settingsTSSB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._settingsTSSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._settingsTSSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._settingsTSSB.Name = "_settingsTSSB";
            this._settingsTSSB.Size = new System.Drawing.Size(32, 22);
            this._settingsTSSB.Text = "Настройки";
            // 
            // _layersTSSB
            // 
            this._layersTSSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._layersTSSB.Name = "_layersTSB";
            this._layersTSSB.Size = new System.Drawing.Size(85, 22);
            this._layersTSSB.Text = "Объекты";
            // 
            // _meteoTSB
            // 
            this._meteoTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._meteoTSB.Name = "_meteoTSB";
            this._meteoTSB.Size = new System.Drawing.Size(85, 22);
            this._meteoTSB.Text = "Метео";
            // 
            // _vectorLengthTSS
            // 
            this._vectorLengthTSS.Name = "toolStripSeparator1";
            this._vectorLengthTSS.Size = new System.Drawing.Size(6, 25);
            // 
            // _vectorLengthTSB
            // 
            this._vectorLengthTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._vectorLengthTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._vectorLengthTSB.Name = "_vectorLengthTSB";
            this._vectorLengthTSB.Size = new System.Drawing.Size(58, 22);
            this._vectorLengthTSB.Text = "Вектор";
            // 
            // _vectorsTSS
            // 
            this._vectorsTSS.Name = "toolStripSeparator4";
            this._vectorsTSS.Size = new System.Drawing.Size(6, 25);
            // 
            // _vectorsTSB
            // 
            this._vectorsTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._vectorsTSB.Name = "_vectorsTSB";
            this._vectorsTSB.Size = new System.Drawing.Size(94, 22);
            this._vectorsTSB.Text = "Измеритель";
            // 
            // _notesTSSB
            // 
            this._notesTSSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._notesTSSB.Name = "_notesTSSB";
            this._notesTSSB.Size = new System.Drawing.Size(106, 22);
            this._notesTSSB.Text = "Формуляры";
            this._notesTSSB.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            // 
            // _zonesTSSB
            // 
            this._zonesTSSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._zonesTSSB.Name = "_zonesTSSB";
            this._zonesTSSB.Size = new System.Drawing.Size(125, 22);
            this._zonesTSSB.Text = "Зоны и районы";
            // 
            // _weatherTSSB
            // 
            this._weatherTSSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._weatherTSSB.Name = "_weatherTSSB";
            this._weatherTSSB.Size = new System.Drawing.Size(79, 22);
            this._weatherTSSB.Text = "Погода";
            // 
            // _meteoTSSB
            // 
            this._meteoTSSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._meteoTSSB.Name = "_meteoTSSB";
            this._meteoTSSB.Size = new System.Drawing.Size(79, 22);
            this._meteoTSSB.Text = "Метео";
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Controls.Add(this._toolStrip, 0, 0);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 2;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(834, 493);
            this._tableLayoutPanel.TabIndex = 6;
            // 
            // MapWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 493);
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "MapWindow";
            this.Text = "Карта";
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion
    #endregion
}
}

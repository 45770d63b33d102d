/*
 * Shows one flight's plan as a grid, with one row per plan point and one extra empty row at the
 * bottom, and writes cell edits back into those points. Each row's Tag holds its FlightPoint, and
 * every handler reads the point back from there. After most changes the plan is recalculated, rows
 * are redrawn by UpdateView or UpdateFromIndex, and the flight's route visualizer on the map is
 * refreshed. Toolbar buttons add, delete, move and locate points. A chart click mode replaces the
 * selected point with a clicked coordinate, map point or zone. An autocomplete list is built from
 * map points, volumes and routes and is rebuilt whenever the map's elements change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Chart.OpenGL;
using ControlsAndWindows.Common;
using BaseCommonLibrary;
using ZENDALOR;

namespace ControlsAndWindows
{
    /// <summary>
    /// Dockable tool window for the route table; the Flight property drives everything shown, and
    /// the Chart property is needed before points can be taken from the map.
    /// </summary>
    public class FlightRouteTableWindow : ToolWindow
    {
        /// <summary>
        /// Builds the designer controls, then sets icons, headers and event hooks. Last, it builds
        /// the three per-column style lists. These lists read each column's DefaultCellStyle, so
        /// they must be built after InitializeComponent has created the columns.
        /// </summary>
        public FlightRouteTableWindow()
        {
            InitializeComponent();

            // In design mode the resource lookups, map subscriptions and event hooks below are
            // skipped.
            if (DesignMode)
            {
                return;
            }

            // Icons are looked up by file name in the shared image set.
            _addButton.Image = Resources.AllImages["add.png"];
            _deleteButton.Image = Resources.AllImages["cross.png"];
            _upButton.Image = Resources.AllImages["arrow_up.png"];
            _downButton.Image = Resources.AllImages["arrow_down.png"];
            _showPointOnMapButton.Image = Resources.AllImages["map_magnify.png"];
            _appendFromMapButton.Image = Resources.AllImages["map.png"];

            // The flat buttons start with no border; the append-from-map button's border is later
            // set to 1 to mark it as toggled on.
            _addButton.FlatAppearance.BorderSize = _deleteButton.FlatAppearance.BorderSize = _upButton.FlatAppearance.BorderSize = _downButton.FlatAppearance.BorderSize = 0;

            _showPointOnMapButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            _appendFromMapButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            _appendFromMapButton.FlatAppearance.BorderSize = _showPointOnMapButton.FlatAppearance.BorderSize = _lprButton.FlatAppearance.BorderSize = 0;

            // The LPR button is shown only when the run setting enables it.
            _lprButton.Visible = RunSettings.Settings.MapWindowLprTSB;
            _lprButton.Text = Utils.RPNLT("ЛПР");

            _dgv.ShowCellToolTips = true;

            // Columns keep the fixed order set in InitializeComponent, because column indices are
            // compared directly throughout the edit logic.
            _dgv.AllowUserToOrderColumns = false;
            _dgv.AllowUserToResizeRows = false;

            // These replace the designer's English abbreviations with Russian planned/actual
            // labels for departure, landing and overpass.
            ETDColumn.HeaderText = "П.Выл";
            ATDColumn.HeaderText = "Ф.Выл";
            ETAColumn.HeaderText = "П.Пос";
            ATAColumn.HeaderText = "Ф.Пос";
            ETOColumn.HeaderText = "П.Прол";
            ATOColumn.HeaderText = "Ф.Прол";

            Header = "Маршрут полета";

            InitializeEvents();

            // Index i in each list matches grid column i. _normal holds the columns' own default
            // styles, while _disabled and _awaiting hold clones with grey and pink backgrounds.
            // UpdateRowByFlightPoint picks from _normal or _disabled per cell.
            _normal = new List<DataGridViewCellStyle>(_dgv.Columns.Count);
            _disabled = new List<DataGridViewCellStyle>(_dgv.Columns.Count);
            _awaiting = new List<DataGridViewCellStyle>(_dgv.Columns.Count);

            DataGridViewCellStyle cs, csDisabled, csAwaiting;
            for (int i = 0; i < _dgv.Columns.Count; i++)
            {
                _normal.Add(cs = _dgv.Columns[i].DefaultCellStyle);

                _disabled.Add(csDisabled = cs.Clone());
                csDisabled.BackColor = Color.LightGray;

                _awaiting.Add(csAwaiting = cs.Clone());
                csAwaiting.BackColor = Color.LightPink;
            }
        }

        /// <summary>
        /// Wires the window, map, grid and toolbar events once; the constructor calls it.
        /// </summary>
        private void InitializeEvents()
        {
            // The autocomplete source is first built when the window loads, after the visual style
            // is applied.
            Load += (s, e) =>
                        {
                            VisualStyle.Apply(this);
                            CompletePointsACSC();
                        };

            // Any change to the map's elements rebuilds the autocomplete source, so new or removed
            // points, zones and routes appear in suggestions.
            Map.Current.AllElements.AfterChanged += (s, e) => CompletePointsACSC();

            // dgv
            _dgv.SelectionChanged += OnDgvSelectionChanged;
            _dgv.CellValueChanged += OnDgvCellValueChanged;
            // Makes checkbox clicks commit at once so OnDgvCellValueChanged runs on the click
            // itself.
            _dgv.CurrentCellDirtyStateChanged += OnDgvCurrentCellDirtyStateChanged;
            _dgv.CellDoubleClick += OnDgvCellDoubleClick;
            _dgv.CellBeginEdit += OnDgvCellBeginEdit;
            _dgv.CellEndEdit += OnDgvCellEndEdit;
            // Suppresses the grid's own handling of formatting and commit errors.
            _dgv.DataError += OnDgvDataError;

            // On Linux the autocomplete for the Point column is attached through the
            // editing-control event and also by a delayed task in OnDgvCellBeginEdit.
            if (RunSettings.Linux)
            {
                _dgv.EditingControlShowing += OnDgvEditingControlShowing;
            }

            _addButton.Click += (s, e) => AddFlightPoint();

            // The delete button opens a menu with two choices: delete only the selected point, or
            // delete it and every point after it.
            _deleteCMS = GuiUtils.GetNewContextMenuStrip(true);
            var deleteCurrentMenuItem = new ToolStripMenuItem("Удалить текущую точку");
            var deleteCurrentAndNextMenuItem = new ToolStripMenuItem("Удалить текущую точку и следующие за ней");

            deleteCurrentMenuItem.Click += (s, e) => DeleteFlightPoint();
            deleteCurrentAndNextMenuItem.Click += (s,e) => DeleteFlightPoint(true);

            _deleteCMS.Items.Add(deleteCurrentMenuItem);
            _deleteCMS.Items.Add(deleteCurrentAndNextMenuItem);
            
            // The menu opens just below the button's lower-left corner.
            _deleteButton.Click += (s, e) => _deleteCMS.Show(_deleteButton, new Point(0, _deleteButton.Height));

            _upButton.Click += (s, e) => MoveUpFlightPoint();
            _downButton.Click += (s, e) => MoveDownFlightPoint();
            _showPointOnMapButton.Click += (s, e) => ShowFlightPointOnMap();

            _lprButton.Click += (s, e) => ChooseLpr();
            _appendFromMapButton.Click += (s, e) => InputFromMap();
        }

        #region Map

        /// <summary>
        /// Chart the map clicks come from; its ChartMouseClick subscription is handled only by
        /// AllowAppendFromMapChart.
        /// </summary>
        private Chart.OpenGL.OpenGLChart _chart;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Chart.OpenGL.OpenGLChart Chart
        {
            get { return _chart; }
            // When the chart changes, the old chart loses this window's click handler and its
            // input prompt. The new chart is not subscribed here. The append button is enabled
            // only while a chart is set, and this is rechecked on every assignment.
            set
            {
                if (_chart != value)
                {
                    if (ReferenceEquals(null, _chart) == false)
                    {
                        _chart.ChartMouseClick -= OnChartMouseClick;
                        _chart.InputAction = null;
                    }

                    _chart = value;
                }
                _appendFromMapButton.Enabled = !ReferenceEquals(null, _chart);
            }
        }

        /// <summary>
        /// True while map clicks are being used to fill the selected route point.
        /// </summary>
        private bool _allowAppendFromMapChart;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowAppendFromMapChart
        {
            get { return _allowAppendFromMapChart; }
            // Does nothing when the value is unchanged or no chart is set. The handler is removed
            // before it may be added again, so it is never attached twice. While active, the chart
            // shows an input prompt naming the flight, when one is set. The button border shows
            // the current state.
            set
            {
                if (_allowAppendFromMapChart != value && ReferenceEquals(null, _chart) == false)
                {
                    _allowAppendFromMapChart = value;

                    _chart.ChartMouseClick -= OnChartMouseClick;

                    if (_allowAppendFromMapChart)
                    {
                        _chart.ChartMouseClick += OnChartMouseClick;
                        _chart.InputAction = "Необходимо закончить добавление точки/зоны в маршрут" + (ReferenceEquals(null, _flight) ? "" : " " + _flight.NumberWithReg);
                    }
                    else
                    {
                        _chart.InputAction = null;
                    }

                    _appendFromMapButton.FlatAppearance.BorderSize = _allowAppendFromMapChart ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// The "input from map" button switches click mode on and off.
        /// </summary>
        private void InputFromMap()
        {
            AllowAppendFromMapChart = !AllowAppendFromMapChart;
        }

        /// <summary>
        /// Handles a chart click while append mode is on. It builds a candidate list that starts
        /// with the clicked coordinate, followed by map points and allowed volumes under the
        /// cursor. It then asks the map window to show a chooser menu, and the chosen element goes
        /// to AppendNew.
        /// </summary>
        private void OnChartMouseClick(object sender, ChartMouseEventArgs e)
        {
            // Only single left clicks count, so a double click does not pick an element. Events
            // whose source is not a MouseEventArgs pass this check.
            if ((e.SourceEventArgs as MouseEventArgs) != null && (e.SourceEventArgs as MouseEventArgs).Clicks != 1)
            {
                return;
            }

            if (e.ChartMouseButtons != ChartMouseButtons.Left)
            {
                return;
            }

            try
            {
                var resultList = new List<object>();
                resultList.Add(new Coordinate(e.XOnSource, e.YOnSource));

                // Objects behind the visualizers hit by the click; the list is empty when nothing
                // was hit.
                var osList = e.Visualizers.Count > 0 ? Visualizer.GetTargetObjects(e.Visualizers) : new List<object>();

                resultList.AddRange(osList.FindAll(o => o is MapPoint).ConvertAll(o => o as MapPoint));

                // The same three volume types are accepted in CompletePointsACSC; keep both lists
                // in step.
                var allowedTypes = new List<VolumeType>(new[] { VolumeType.Polygon, VolumeType.Default, VolumeType.MapPointSet });

                resultList.AddRange(osList.FindAll(o => o is AirspaceVolume && allowedTypes.Contains((o as AirspaceVolume).Type)).ConvertAll(o => o as AirspaceVolume));

                if (resultList.Count == 0)
                {
                    return;
                }

                // The chooser menu belongs to the map window found under this element name;
                // without it the click is ignored.
                var mapWindow = App.Current.GetElement<MapWindow>("MapChartWindow");
                if (ReferenceEquals(null, mapWindow))
                {
                    return;
                }

                // The callback gets the chosen menu item, whose Tag carries the element that was
                // picked.
                mapWindow.ShowChooseElementsContextMenuStrip(e.LocationOnScreen, resultList, new ParamMethod<MenuItem>(
                    (MenuItem chooseTSI) =>
                    {
                        object obj = chooseTSI.Tag;
                        if (obj is AirspaceVolume)
                        {
                            AppendNew(obj as AirspaceVolume);
                        }
                        else if (obj is Coordinate)
                        {
                            var coord = obj as Coordinate;
                            // A bare coordinate is cloned so the route point gets its own
                            // instance. A MapPoint is kept by reference so the route refers to the
                            // map's object.
                            if ((coord is MapPoint) == false)
                            {
                                coord = (Coordinate)coord.Clone();
                            }
                            AppendNew(coord);
                        }
                    }));
            }
            catch (Exception exc)
            {
                // Errors are logged, not rethrown, so a failed pick does not break the chart's
                // event handling.
                Utils.Log.Add(exc);
            }
        }

        /// <summary>
        /// Replaces the location or zone of the selected point; it does not add a row. With no
        /// single selected cell nothing changes and append mode stays on, but the grid and
        /// visualizer are still refreshed.
        /// </summary>
        private void AppendNew(object obj)
        {
            bool changed = false;

            var fp = GetSelectedFlightPoint();
            if (!ReferenceEquals(null, fp))
            {
                if (obj is Coordinate)
                {
                    // For a work point, OffTime is set equal to Time before the location is
                    // replaced.
                    if (fp.IsWorkPoint)
                    {
                        fp.OffTime = fp.Time;
                    }

                    fp.Point = obj as Coordinate;

                    // A coordinate that is not a known map point marks the route point as
                    // Inserted.
                    if ((fp.Point is MapPoint) == false)
                    {
                        fp.Purpose = SpecialPointPurpose.Inserted;
                    }
                }
                else if (obj is AirspaceVolume)
                {
                    fp.Zone = obj as AirspaceVolume;
                    // A zone gets a 30-minute stay: Time 10:00 gives OffTime 10:30.
                    // OnDgvCellEndEdit uses the same rule for zones typed into the Point column.
                    fp.OffTime = fp.Time + TimeSpan.FromHours(0.5);
                }

                // A failed recalculation is ignored, and the point change made above stays in
                // place.
                try
                {
                    _flight.FlightPlan.Calculate();
                }
                catch { }
                changed = true;
            }

            if (changed)
            {
                // Append mode ends after one successful pick, so each pick needs a fresh button
                // press.
                AllowAppendFromMapChart = false;
            }

            UpdateFlightRouteVisualizer();
            // Rows are redrawn from the selected row down, or from the top when nothing is
            // selected.
            UpdateFromIndex(_dgv.SelectedCells.Count > 0 ? _dgv.SelectedCells[0].RowIndex : 0);
        }

        /// <summary>
        /// Finds the map visualizer whose Flight is this window's flight by reference. It searches
        /// the selected route visualizers first, then all route visualizers, and fully refreshes
        /// the one it finds. Nothing happens if there is no map manager or no matching visualizer.
        /// </summary>
        private void UpdateFlightRouteVisualizer()
        {
            var mapManager = App.Current.GetElement<Visualization.OpenGL.MapChartManager>("MapChartManager");
            if (ReferenceEquals(null, mapManager) == false)
            {
                var visualizer = mapManager.SelectedFlightRouteVisualizers.Find(v => ReferenceEquals(_flight, v.Flight));
                if (ReferenceEquals(null, visualizer))
                {
                    visualizer = mapManager.FlightsRoutesVisualizers.Find(v => ReferenceEquals(_flight, v.Flight));
                }
                if (ReferenceEquals(null, visualizer) == false)
                {
                    visualizer.Refresh(true, true, true, true);
                }
            }
        }

        #endregion

        /// <summary>
        /// Flight whose plan is shown; every edit handler reads and changes its FlightPlan.
        /// </summary>
        private Flight _flight;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Flight Flight
        {
            get
            {
                return _flight;
            }
            // Append mode is switched off before the flight is replaced, so the chart prompt and
            // click handler do not stay tied to the previous flight.
            set
            {
                AllowAppendFromMapChart = false;

                _flight = value;
                UpdateView();
            }
        }

        /// <summary>
        /// Removes every row, including the trailing empty row.
        /// </summary>
        public void ClearView()
        {
            if (_dgv.Rows.Count > 0)
            {
                _dgv.Rows.Clear();
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch with one row per plan point plus one spare. For example,
        /// 3 points give 4 rows. Rows 0–2 get their points in Tag, and row 3 keeps a null Tag, so
        /// GetFlightPoint returns null for it.
        /// </summary>
        public void UpdateView()
        {
            ClearView();

            if (ReferenceEquals(null, _flight))
            {
                return;
            }

            _dgv.Rows.Add(_flight.FlightPlan.Points.Count + 1);
            for (int i = 0; i < _flight.FlightPlan.Points.Count; i++)
            {
                UpdateRowByFlightPoint(i, _flight.FlightPlan.Points[i]);
            }
        }

        /// <summary>
        /// Brings the row count to points + 1 by adding or trimming rows at the end, then redraws
        /// rows from fromtIndex onward; earlier rows keep their content. For example, with 5 points
        /// and 4 rows, 2 rows are added, giving 6. Any exception is logged and falls back to a full
        /// UpdateView.
        /// </summary>
        public void UpdateFromIndex(int fromtIndex)
        {
            try
            {
                if (_dgv.Rows.Count < _flight.FlightPlan.Points.Count + 1)
                {
                    _dgv.Rows.Add(_flight.FlightPlan.Points.Count + 1 - _dgv.Rows.Count);
                }
                while (_dgv.Rows.Count > _flight.FlightPlan.Points.Count + 1)
                {
                    _dgv.Rows.RemoveAt(_dgv.Rows.Count - 1);
                }

                for (int i = fromtIndex; i < _flight.FlightPlan.Points.Count; i++)
                {
                    UpdateRowByFlightPoint(i, _flight.FlightPlan.Points[i]);
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
                UpdateView();
            }
        }

        /// <summary>
        /// Writes one point into a row. CellValueChanged is detached while the values are written,
        /// so these writes do not flow back into the point as user edits; the finally block
        /// reattaches it even after an early return or an error. A null point leaves the row blank
        /// with a null Tag.
        /// </summary>
        public void UpdateRowByFlightPoint(int rowIndex, FlightPoint point)
        {
            _dgv.CellValueChanged -= OnDgvCellValueChanged;

            try
            {
                _dgv.Rows[rowIndex].Tag = point;

                bool reported = ReferenceEquals(null, point) == false && point.Reported;
                // Reported rows are painted grey. A row that is not reported is reset to white
                // only if it was grey, so any other row colour is kept.
                if (reported)
                {
                    _dgv.Rows[rowIndex].DefaultCellStyle.BackColor = Color.LightGray;
                }
                else if (_dgv.Rows[rowIndex].DefaultCellStyle.BackColor == Color.LightGray)
                {
                    _dgv.Rows[rowIndex].DefaultCellStyle.BackColor = Color.White;
                }

                // Pink cell style for in/out flags that the plan reports as incorrect; the plan's
                // message becomes the cell's tooltip.
                var normalCS = _dgv.Rows[rowIndex].DefaultCellStyle;
                var awaitCS = normalCS.Clone();
                awaitCS.BackColor = Color.LightPink;

                for (int i = 0; i < _dgv.Columns.Count; i++)
                {
                    // Every cell is reset first, with false for checkbox columns and empty text
                    // elsewhere, so nothing from a previous point remains.
                    _dgv[i, rowIndex].Value = _dgv.Columns[i] is DataGridViewCheckBoxColumn ? (object)false : "";
                    _dgv[i, rowIndex].ToolTipText = "";
                }

                if (ReferenceEquals(null, point))
                {
                    return;
                }

                _dgv[ReportColumn.Index, rowIndex].Value = point.ShouldReport;

                _dgv[IsPointInColumn.Index, rowIndex].Value = point.IsPointIn;
                _dgv[IsPointInColumn.Index, rowIndex].Style = normalCS;
                if (point.IsPointIn)
                {
                    string s = _flight.FlightPlan.GetIsPointInIncorrect(point);
                    if (!string.IsNullOrEmpty(s))
                    {
                        _dgv[IsPointInColumn.Index, rowIndex].ToolTipText = s;
                        _dgv[IsPointInColumn.Index, rowIndex].Style = awaitCS;
                    }
                }

                _dgv[IsPointOutColumn.Index, rowIndex].Value = point.IsPointOut;
                _dgv[IsPointOutColumn.Index, rowIndex].Style = normalCS;
                if (point.IsPointOut)
                {
                    string s = _flight.FlightPlan.GetIsPointOutIncorrect(point);

                    if (!string.IsNullOrEmpty(s))
                    {
                        _dgv[IsPointOutColumn.Index, rowIndex].ToolTipText = s;
                        _dgv[IsPointOutColumn.Index, rowIndex].Style = awaitCS;
                    }
                }

                // The Point column shows the point's own text. Coordinates use the Telegram15sp
                // format in lower case, or stay empty when the point has no location.
                _dgv[PointColumn.Index, rowIndex].Value = point.ToString();
                _dgv[CoordinatesColumn.Index, rowIndex].Value = ReferenceEquals(null, point.Point) ? "" : CoordinateFormat.Telegram15sp.ToString(point.Point).ToLower();
                // "F00" prints no decimals, so a speed of 245.6 shows as "246".
                _dgv[SpeedColumn.Index, rowIndex].Value = point.Speed.ToString("F00");
                _dgv[AltitudeColumn.Index, rowIndex].Value = point.Altitude.ToString("F00");

                _dgv[ETDColumn.Index, rowIndex].Value = "";
                _dgv[ATDColumn.Index, rowIndex].Value = "";
                _dgv[ETAColumn.Index, rowIndex].Value = "";
                _dgv[ATAColumn.Index, rowIndex].Value = "";
                _dgv[ETOColumn.Index, rowIndex].Value = "";
                _dgv[ATOColumn.Index, rowIndex].Value = "";
                _dgv[LandingTimeColumn.Index, rowIndex].Value = "";

                // The plan's pass style decides which planned/actual column pair gets the times.
                // HHmm prints 24-hour time, so 14:05 shows as "1405", and the full value goes into
                // the tooltip. An actual time is shown only when it is not DateTime.MinValue.
                switch (_flight.FlightPlan.GetPointPassStyle(point))
                {
                    case PointPassStyle.Overpass:
                        _dgv[ETOColumn.Index, rowIndex].Value = point.Time.ToString("HHmm");
                        _dgv[ETOColumn.Index, rowIndex].ToolTipText = point.Time.ToString();
                        if (point.TimeActual != DateTime.MinValue)
                        {
                            _dgv[ATOColumn.Index, rowIndex].Value = point.TimeActual.ToString("HHmm");
                            _dgv[ATOColumn.Index, rowIndex].ToolTipText = point.TimeActual.ToString();
                        }
                        break;
                    case PointPassStyle.Departure:
                        _dgv[ETDColumn.Index, rowIndex].Value = point.Time.ToString("HHmm");
                        _dgv[ETDColumn.Index, rowIndex].ToolTipText = point.Time.ToString();
                        if (point.TimeActual != DateTime.MinValue)
                        {
                            _dgv[ATDColumn.Index, rowIndex].Value = point.TimeActual.ToString("HHmm");
                            _dgv[ATDColumn.Index, rowIndex].ToolTipText = point.TimeActual.ToString();
                        }
                        break;
                    case PointPassStyle.Arrivial:
                        _dgv[ETAColumn.Index, rowIndex].Value = point.Time.ToString("HHmm");
                        _dgv[ETAColumn.Index, rowIndex].ToolTipText = point.Time.ToString();
                        if (point.TimeActual != DateTime.MinValue)
                        {
                            _dgv[ATAColumn.Index, rowIndex].Value = point.TimeActual.ToString("HHmm");
                            _dgv[ATAColumn.Index, rowIndex].ToolTipText = point.TimeActual.ToString();
                        }
                        break;
                    // A landing or work point fills both pairs: arrival from Time and departure
                    // from OffTime, plus the time on the ground.
                    case PointPassStyle.LandOrWork:
                        _dgv[ETAColumn.Index, rowIndex].Value = point.Time.ToString("HHmm");
                        _dgv[ETAColumn.Index, rowIndex].ToolTipText = point.Time.ToString();
                        if (point.TimeActual != DateTime.MinValue)
                        {
                            _dgv[ATAColumn.Index, rowIndex].Value = point.TimeActual.ToString("HHmm");
                            _dgv[ATAColumn.Index, rowIndex].ToolTipText = point.TimeActual.ToString();
                        }
                        _dgv[ETDColumn.Index, rowIndex].Value = point.OffTime.ToString("HHmm");
                        _dgv[ETDColumn.Index, rowIndex].ToolTipText = point.OffTime.ToString();
                        if (point.OffTimeActual != DateTime.MinValue)
                        {
                            _dgv[ATDColumn.Index, rowIndex].Value = point.OffTimeActual.ToString("HHmm");
                            _dgv[ATDColumn.Index, rowIndex].ToolTipText = point.OffTimeActual.ToString();
                        }
                        _dgv[LandingTimeColumn.Index, rowIndex].Value = point.TimeOnLand.ToString("hhmm");
                        break;
                }

                _dgv[IsLandingColumn.Index, rowIndex].Value = point.IsLandOrWorkPoint;

                // Sets each cell's style to normal or grey from GetCanEdit. The in/out columns are
                // skipped so the warning style set above stays. Each cell has its own try, so one
                // failure does not stop the remaining cells.
                for (int i = 0; i < _dgv.Columns.Count; i++)
                {
                    try
                    {
                        if (i == IsPointInColumn.Index || i == IsPointOutColumn.Index)
                        {
                            // всегда разрешены, чтобы можно было редактировать признак LPR: входная/выходная
                            continue;
                        }

                        // For example, a reported point in the middle of the route that is only
                        // passed over keeps the normal style only in the ATO and Altitude columns;
                        // all other cells turn grey.
                        _dgv[i, rowIndex].Style = (GetCanEdit(i, rowIndex, point) ? _normal : _disabled)[i];
                    }
                    catch (Exception exc)
                    {
                        Utils.Log.Add(exc);
                    }
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
            }
            finally
            {
                _dgv.CellValueChanged += OnDgvCellValueChanged;
            }
        }

        /// <summary>
        /// _elementsACSC feeds the Point column's suggestions, and _elementsDictionary maps each
        /// code to its map element for OnDgvCellEndEdit. Both are replaced as whole objects by
        /// CompletePointsACSC.
        /// </summary>
        private AutoCompleteStringCollection _elementsACSC;
        private List<Pair<string, object>> _elementsDictionary = new List<Pair<string, object>>();

        /// <summary>
        /// Rebuilds the code suggestions and the lookup list from the current map. Each map
        /// collection is copied under its own lock, and the copies are then read without holding
        /// any lock. A code is kept only the first time it is seen, checked in this order: points,
        /// then allowed volumes, then routes. So if a point and a zone share a code, the point
        /// wins.
        /// </summary>
        public void CompletePointsACSC()
        {
            var acsc = new AutoCompleteStringCollection();
            var elements = new SortedList<string, object>();
            string code;

            List<MapPoint> points;
            lock (Map.Current.Points)
            {
                points = new List<MapPoint>(Map.Current.Points);
            }

            List<AirspaceVolume> volumes;
            lock (Map.Current.Volumes)
            {
                volumes = new List<AirspaceVolume>(Map.Current.Volumes);
            }

            List<FlightRoute> routes;
            lock (Map.Current.Routes)
            {
                routes = new List<FlightRoute>(Map.Current.Routes);
            }

            foreach (var mapPoint in points)
            {
                code = mapPoint.Code;
                if (!elements.ContainsKey(code))
                {
                    acsc.Add(code);
                    elements.Add(code, mapPoint);
                }
            }

            // Only polygon, default and point-set volumes can be chosen by code, matching the
            // types accepted from chart clicks.
            var allowedTypes = new List<VolumeType>(new[] { VolumeType.Polygon, VolumeType.Default, VolumeType.MapPointSet });
            volumes = volumes.FindAll(v => allowedTypes.Contains(v.Type));

            foreach (var volume in volumes)
            {
                code = volume.Code;
                if (!elements.ContainsKey(code))
                {
                    acsc.Add(code);
                    elements.Add(code, volume);
                }
            }

            foreach (var route in routes)
            {
                code = route.Code;
                if (!elements.ContainsKey(code))
                {
                    acsc.Add(code);
                    elements.Add(code, route);
                }
            }

            // The new objects are assigned only after they are complete, so the editor never sees
            // a half-built list.
            _elementsACSC = acsc;

            var dictionary = new List<Pair<string, object>>();
            // Pairs come out in the SortedList's key order. Keys that differ only in case are both
            // kept, and the case-insensitive lookup in OnDgvCellEndEdit takes the first one in
            // this order.
            foreach (var pair in elements)
            {
                dictionary.Add(new Pair<string, object>(pair.Key, pair.Value));
            }
            _elementsDictionary = dictionary;
        }

        #region ЛПР
        /// <summary>
        /// Selection window and list handler for LPR zones; both are created on first use and
        /// reused afterwards.
        /// </summary>
        private SelectElementsWindow _lprSEW;
        private ListViewHandler _lprLVH;

        /// <summary>
        /// Collects the LPR zones in the plan, creates the selection window the first time, loads
        /// the zones into it and shows it as a dialog owned by this window, 200×450 by default. The
        /// callback runs after the dialog closes.
        /// </summary>
        private void ChooseLpr()
        {
            var list = GetLprFromFlight();
            if (ReferenceEquals(null, _lprSEW))
            {
                CreateChooseLprWindow();
            }

            _lprLVH.SetItems(list);

            _lprSEW.ShowDialogForm(() =>
            {
                // Cancel or close does nothing; only OK continues.
                if (_lprSEW.Form.DialogResult != DialogResult.OK) return;

                _lprLVH.GetSelectedItems<AirspaceVolume>();
            },
                                   owner: this,
                                   sizeKey: "LPR_SEW_FRTB",
                                   size: new Size(200, 450));
        }

        /// <summary>
        /// The window hides instead of closing, so FormShown fires on every showing. This flag
        /// makes the ItemChecked handler attach only once.
        /// </summary>
        private bool _lprFormShown;

        /// <summary>
        /// Builds the LPR selection window: one checkbox list with an icon column and a name
        /// column. The built-in tool strip is replaced by "check all" and "uncheck all" items, and
        /// Enter toggles the selected item.
        /// </summary>
        private void CreateChooseLprWindow()
        {
            _lprSEW = new SelectElementsWindow();
            _lprSEW.Header = "Отображать ЛПР";
            _lprSEW.HideOnClose = true;
            _lprSEW.OkCancelButtonsVisible = true;

            _lprSEW.FormShown += (s, e) =>
                {
                    if (_lprFormShown == false)
                    {
                        _lprFormShown = true;
                        // The handler is attached on first show, after the list view exists inside
                        // the shown window.
                        _lprLVH.ListView.ItemChecked += OnLPRListViewItemChecked;
                    }
                };

            _lprLVH = new ListViewHandler("LPR", true) { SupportIconsInColumns = true };

            // Items of type AirspaceVolume are drawn by UpdateLPRListViewItem.
            _lprLVH.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(AirspaceVolume), UpdateLPRListViewItem));

            _lprLVH.Columns = new List<ColumnHeaderInfo>();
            _lprLVH.AddColumn("Image", "", 25, true, true, false);
            _lprLVH.AddColumn("Name", "Название", 200, false, false, true);
            _lprLVH.SetColumnsDisplayIndexes();

            _lprSEW.ListViewHandler = _lprLVH;

            _lprLVH.SpecialListView.ShowToolStrip = true;
            _lprLVH.ListView.MultiSelect = false;
            _lprLVH.ListView.CheckBoxes = true;

            // All built-in tool strip items are hidden before the two custom items are added.
            foreach (ToolStripItem item in _lprLVH.SpecialListView.ToolStrip.Items)
            {
                item.Visible = false;
            }

            var selectAllToolStripMenuItem = new ToolStripMenuItem("Выделить", null,
                                                                    new EventHandler((s, e) =>
                                                                    {
                                                                        // The per-item handler is detached during the bulk
                                                                        // change so the items are not refreshed one by one.
                                                                        // A single UpdateList call then redraws them all.
                                                                        _lprLVH.ListView.ItemChecked -= OnLPRListViewItemChecked;
                                                                        for (int i = 0; i < _lprLVH.ListView.Items.Count; i++)
                                                                        {
                                                                            _lprLVH.ListView.Items[i].Checked = true;
                                                                        }                                                                        
                                                                        _lprLVH.ListView.ItemChecked += OnLPRListViewItemChecked;
                                                                        _lprLVH.UpdateList(null);
                                                                    }));

            var unselectAllToolStripMenuItem = new ToolStripMenuItem("Снять", null,
                                                                      new EventHandler((s, e) =>
                                                                      {
                                                                          _lprLVH.ListView.ItemChecked -= OnLPRListViewItemChecked;
                                                                          for (int i = 0; i < _lprLVH.ListView.Items.Count; i++)
                                                                          {
                                                                              _lprLVH.ListView.Items[i].Checked = false;
                                                                          }
                                                                          _lprLVH.ListView.ItemChecked += OnLPRListViewItemChecked;
                                                                          _lprLVH.UpdateList(null);
                                                                      }));

            selectAllToolStripMenuItem.Image = Resources.CBChecked;
            unselectAllToolStripMenuItem.Image = Resources.CBUnchecked;

            _lprLVH.SpecialListView.ToolStrip.Items.AddRange(new ToolStripItem[] { selectAllToolStripMenuItem, unselectAllToolStripMenuItem });

            // Enter toggles the check of the one selected item; with no selection or more than
            // one, Enter does nothing.
            _lprLVH.ListView.PreviewKeyDown += (s, e) =>
                                                   {
                                                       if (e.KeyCode != Keys.Return)
                                                       {
                                                           return;
                                                       }

                                                       if (_lprLVH.ListView.SelectedItems.Count != 1)
                                                       {
                                                           return;
                                                       }

                                                       _lprLVH.ListView.SelectedItems[0].Checked = !_lprLVH.ListView.SelectedItems[0].Checked;
                                                   };
        }

        /// <summary>
        /// Redraws the item whose check changed so its checkbox image follows the new state.
        /// </summary>
        void OnLPRListViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            _lprLVH.UpdateItem(e.Item.Tag as AirspaceVolume);
        }

        /// <summary>
        /// Fills an LPR list row. The Image subitem's Tag gets a checked or unchecked image name
        /// from the item's state, and the Name subitem gets the zone text. Only this row is
        /// redrawn, and only when the item already belongs to a list view.
        /// </summary>
        private void UpdateLPRListViewItem(ListViewItem listViewItem, object item)
        {
            var lpr = (AirspaceVolume)item;

            if (listViewItem.SubItems.ContainsKey("Image"))
            {
                listViewItem.SubItems["Image"].Tag = listViewItem.Checked ? @"CheckBoxChecked.png" : @"CheckBoxUnchecked.png";
            }

            if (listViewItem.SubItems.ContainsKey("Name"))
            {
                listViewItem.SubItems["Name"].Text = Utils.RP(lpr.ToString());
            }

            if (!ReferenceEquals(null, listViewItem.ListView))
            {
                listViewItem.ListView.RedrawItems(listViewItem.Index, listViewItem.Index, false);
            }
        }
        
        /// <summary>
        /// Returns the distinct zones of plan points whose code starts with "ЛПР", ignoring case.
        /// Without a flight or plan the list is empty. CanShowChooseLprWindow uses its count to
        /// enable the LPR button.
        /// </summary>
        private List<AirspaceVolume> GetLprFromFlight()
        {
            var airspaceLprList = new List<AirspaceVolume>();

            if (!ReferenceEquals(null, _flight) && !ReferenceEquals(null, _flight.FlightPlan))
            {
                airspaceLprList = _flight.FlightPlan.Points.FindAll(p => p.Zone != null && p.Zone.Code.StartsWith("ЛПР", StringComparison.OrdinalIgnoreCase)).ConvertAll(p => p.Zone);
                ListHandler.RemoveEquals(airspaceLprList);
            }
            return airspaceLprList;
        }

        #endregion

        /// <summary>
        /// Returning true tells the host that this window applies its own style; styling is done in
        /// the Load handler through VisualStyle.Apply.
        /// </summary>
        public override bool ItselfDefinesTheVisualStyle
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Left empty because styling happens in the Load handler.
        /// </summary>
        public override void ApplyVisualStyle()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region InitializeComponent

        private IContainer components;
        private TableLayoutPanel _tableLayoutPanel;
        private TableLayoutPanel _topButtonsTLP;
        private Button _addButton;
        private Button _deleteButton;
        private Button _upButton;
        private Button _downButton;
        private SDataGridView _dgv;
        private Button _showPointOnMapButton;
        private DataGridViewCheckBoxColumn ReportColumn;
        private DataGridViewCheckBoxColumn IsPointInColumn;
        private DataGridViewCheckBoxColumn IsPointOutColumn;
        private DataGridViewTextBoxColumn PointColumn;
        private DataGridViewTextBoxColumn CoordinatesColumn;
        private DataGridViewTextBoxColumn SpeedColumn;
        private DataGridViewTextBoxColumn AltitudeColumn;
        private DataGridViewTextBoxColumn ETDColumn;
        private DataGridViewTextBoxColumn ATDColumn;
        private DataGridViewTextBoxColumn ETAColumn;
        private DataGridViewTextBoxColumn ATAColumn;
        private DataGridViewTextBoxColumn ETOColumn;
        private DataGridViewTextBoxColumn ATOColumn;
        private DataGridViewCheckBoxColumn IsLandingColumn;
        private DataGridViewTextBoxColumn LandingTimeColumn;
        private Button _lprButton;
        private Button _appendFromMapButton;

        /// <summary>
        /// Designer layout. A one-column table holds an auto-sized row of buttons and the grid,
        /// which fills the rest. The button strip has 8 columns and only the last one stretches.
        /// The grid columns are added in a fixed order: report, in, out, point, coordinates, speed,
        /// altitude, ETD, ATD, ETA, ATA, ETO, ATO, landing, landing time.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            _topButtonsTLP = new System.Windows.Forms.TableLayoutPanel();
            _addButton = new System.Windows.Forms.Button();
            _deleteButton = new System.Windows.Forms.Button();
            _upButton = new System.Windows.Forms.Button();
            _downButton = new System.Windows.Forms.Button();
            _showPointOnMapButton = new System.Windows.Forms.Button();
            _lprButton = new System.Windows.Forms.Button();
            _dgv = new ControlsAndWindows.SDataGridView();
            ReportColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            IsPointInColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            IsPointOutColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            PointColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            CoordinatesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SpeedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            AltitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ETDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ATDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ETAColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ATAColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ETOColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ATOColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            IsLandingColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            LandingTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            _toolTip = new System.Windows.Forms.ToolTip(components);
            _appendFromMapButton = new System.Windows.Forms.Button();
            _tableLayoutPanel.SuspendLayout();
            _topButtonsTLP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_dgv)).BeginInit();
            SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            _tableLayoutPanel.ColumnCount = 1;
            _tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableLayoutPanel.Controls.Add(_topButtonsTLP, 0, 0);
            _tableLayoutPanel.Controls.Add(_dgv, 0, 1);
            _tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            _tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            _tableLayoutPanel.RowCount = 2;
            _tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableLayoutPanel.Size = new System.Drawing.Size(984, 386);
            _tableLayoutPanel.TabIndex = 0;
            // 
            // _topButtonsTLP
            // 
            _topButtonsTLP.AutoSize = true;
            _topButtonsTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _topButtonsTLP.ColumnCount = 8;
            _topButtonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _topButtonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _topButtonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _topButtonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _topButtonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _topButtonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _topButtonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _topButtonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _topButtonsTLP.Controls.Add(_addButton, 0, 0);
            _topButtonsTLP.Controls.Add(_deleteButton, 1, 0);
            _topButtonsTLP.Controls.Add(_upButton, 2, 0);
            _topButtonsTLP.Controls.Add(_downButton, 3, 0);
            _topButtonsTLP.Controls.Add(_showPointOnMapButton, 6, 0);
            _topButtonsTLP.Controls.Add(_lprButton, 4, 0);
            _topButtonsTLP.Controls.Add(_appendFromMapButton, 5, 0);
            _topButtonsTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            _topButtonsTLP.Location = new System.Drawing.Point(0, 0);
            _topButtonsTLP.Margin = new System.Windows.Forms.Padding(0);
            _topButtonsTLP.Name = "_topButtonsTLP";
            _topButtonsTLP.RowCount = 1;
            _topButtonsTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _topButtonsTLP.Size = new System.Drawing.Size(984, 31);
            _topButtonsTLP.TabIndex = 0;
            // 
            // _addButton
            // 
            _addButton.AutoSize = true;
            _addButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _addButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _addButton.Location = new System.Drawing.Point(3, 3);
            _addButton.MinimumSize = new System.Drawing.Size(23, 23);
            _addButton.Name = "_addButton";
            _addButton.Size = new System.Drawing.Size(23, 23);
            _addButton.TabIndex = 0;
            _addButton.UseVisualStyleBackColor = true;
            // 
            // _deleteButton
            // 
            _deleteButton.AutoSize = true;
            _deleteButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _deleteButton.Location = new System.Drawing.Point(32, 3);
            _deleteButton.MinimumSize = new System.Drawing.Size(23, 23);
            _deleteButton.Name = "_deleteButton";
            _deleteButton.Size = new System.Drawing.Size(23, 23);
            _deleteButton.TabIndex = 0;
            _deleteButton.UseVisualStyleBackColor = true;
            // 
            // _upButton
            // 
            _upButton.AutoSize = true;
            _upButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _upButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _upButton.Location = new System.Drawing.Point(61, 3);
            _upButton.MinimumSize = new System.Drawing.Size(23, 23);
            _upButton.Name = "_upButton";
            _upButton.Size = new System.Drawing.Size(23, 23);
            _upButton.TabIndex = 0;
            _upButton.UseVisualStyleBackColor = true;
            // 
            // _downButton
            // 
            _downButton.AutoSize = true;
            _downButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _downButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _downButton.Location = new System.Drawing.Point(90, 3);
            _downButton.MinimumSize = new System.Drawing.Size(23, 23);
            _downButton.Name = "_downButton";
            _downButton.Size = new System.Drawing.Size(23, 23);
            _downButton.TabIndex = 0;
            _downButton.UseVisualStyleBackColor = true;
            // 
            // _showPointOnMapButton
            // 
            _showPointOnMapButton.AutoSize = true;
            _showPointOnMapButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _showPointOnMapButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _showPointOnMapButton.Location = new System.Drawing.Point(260, 3);
            _showPointOnMapButton.MinimumSize = new System.Drawing.Size(23, 23);
            _showPointOnMapButton.Name = "_showPointOnMapButton";
            _showPointOnMapButton.Size = new System.Drawing.Size(145, 25);
            _showPointOnMapButton.TabIndex = 0;
            _showPointOnMapButton.Text = "Показать точку на карте";
            _showPointOnMapButton.UseVisualStyleBackColor = true;
            // 
            // _lprButton
            // 
            _lprButton.AutoSize = true;
            _lprButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _lprButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _lprButton.Location = new System.Drawing.Point(119, 3);
            _lprButton.MinimumSize = new System.Drawing.Size(23, 23);
            _lprButton.Name = "_lprButton";
            _lprButton.Size = new System.Drawing.Size(42, 25);
            _lprButton.TabIndex = 0;
            _lprButton.Text = "ЛПР";
            _toolTip.SetToolTip(_lprButton, "Выбрать ЛПР-ы из плана в которых будет осуществляться работа");
            _lprButton.UseVisualStyleBackColor = true;
            // 
            // _dgv
            // 
            _dgv.AllowUserToAddRows = false;
            _dgv.AllowUserToDeleteRows = false;
            _dgv.AllowUserToResizeRows = false;
            _dgv.BackgroundColor = System.Drawing.SystemColors.Window;
            _dgv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            _dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            ReportColumn,
            IsPointInColumn,
            IsPointOutColumn,
            PointColumn,
            CoordinatesColumn,
            SpeedColumn,
            AltitudeColumn,
            ETDColumn,
            ATDColumn,
            ETAColumn,
            ATAColumn,
            ETOColumn,
            ATOColumn,
            IsLandingColumn,
            LandingTimeColumn});
            _dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            _dgv.Location = new System.Drawing.Point(0, 31);
            _dgv.Margin = new System.Windows.Forms.Padding(0);
            _dgv.MultiSelect = false;
            _dgv.Name = "_dgv";
            _dgv.RowHeadersVisible = false;
            _dgv.RowHeadersWidth = 40;
            _dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            _dgv.Size = new System.Drawing.Size(984, 355);
            _dgv.TabIndex = 1;
            // 
            // ReportColumn
            // 
            ReportColumn.Frozen = true;
            ReportColumn.HeaderText = "ПОД";
            ReportColumn.MinimumWidth = 30;
            ReportColumn.Name = "ReportColumn";
            ReportColumn.ToolTipText = "Требуется доклад экипажа";
            ReportColumn.Width = 40;
            // 
            // IsPointInColumn
            // 
            IsPointInColumn.Frozen = true;
            IsPointInColumn.HeaderText = "Вх";
            IsPointInColumn.MinimumWidth = 30;
            IsPointInColumn.Name = "IsPointInColumn";
            IsPointInColumn.ToolTipText = "Точка входа";
            IsPointInColumn.Width = 40;
            // 
            // IsPointOutColumn
            // 
            IsPointOutColumn.Frozen = true;
            IsPointOutColumn.HeaderText = "Вых";
            IsPointOutColumn.MinimumWidth = 30;
            IsPointOutColumn.Name = "IsPointOutColumn";
            IsPointOutColumn.ToolTipText = "Точка выхода";
            IsPointOutColumn.Width = 40;
            // 
            // PointColumn
            // 
            PointColumn.Frozen = true;
            PointColumn.HeaderText = "Точка";
            PointColumn.MinimumWidth = 100;
            PointColumn.Name = "PointColumn";
            PointColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            PointColumn.ToolTipText = "Точка маршрута";
            PointColumn.Width = 150;
            // 
            // CoordinatesColumn
            // 
            CoordinatesColumn.HeaderText = "Координаты";
            CoordinatesColumn.MinimumWidth = 150;
            CoordinatesColumn.Name = "CoordinatesColumn";
            CoordinatesColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            CoordinatesColumn.ToolTipText = "Географические координаты точки маршрута";
            CoordinatesColumn.Width = 150;
            // 
            // SpeedColumn
            // 
            SpeedColumn.HeaderText = "Скорость";
            SpeedColumn.MinimumWidth = 50;
            SpeedColumn.Name = "SpeedColumn";
            SpeedColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            SpeedColumn.ToolTipText = "Скорость полета";
            SpeedColumn.Width = 70;
            // 
            // AltitudeColumn
            // 
            AltitudeColumn.HeaderText = "Высота";
            AltitudeColumn.MinimumWidth = 50;
            AltitudeColumn.Name = "AltitudeColumn";
            AltitudeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            AltitudeColumn.ToolTipText = "Высота полета";
            AltitudeColumn.Width = 70;
            // 
            // ETDColumn
            // 
            ETDColumn.HeaderText = "ETD";
            ETDColumn.MaxInputLength = 4;
            ETDColumn.MinimumWidth = 50;
            ETDColumn.Name = "ETDColumn";
            ETDColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ETDColumn.ToolTipText = "Расчетное время вылета";
            ETDColumn.Width = 60;
            // 
            // ATDColumn
            // 
            ATDColumn.HeaderText = "ATD";
            ATDColumn.MaxInputLength = 4;
            ATDColumn.MinimumWidth = 50;
            ATDColumn.Name = "ATDColumn";
            ATDColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ATDColumn.ToolTipText = "Фактическое время вылета";
            ATDColumn.Width = 60;
            // 
            // ETAColumn
            // 
            ETAColumn.HeaderText = "ETA";
            ETAColumn.MaxInputLength = 4;
            ETAColumn.MinimumWidth = 50;
            ETAColumn.Name = "ETAColumn";
            ETAColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ETAColumn.ToolTipText = "Расчетное время посадки";
            ETAColumn.Width = 60;
            // 
            // ATAColumn
            // 
            ATAColumn.HeaderText = "ATA";
            ATAColumn.MaxInputLength = 4;
            ATAColumn.MinimumWidth = 50;
            ATAColumn.Name = "ATAColumn";
            ATAColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ATAColumn.ToolTipText = "Фактическое время посадки";
            ATAColumn.Width = 60;
            // 
            // ETOColumn
            // 
            ETOColumn.HeaderText = "ETO";
            ETOColumn.MaxInputLength = 4;
            ETOColumn.MinimumWidth = 50;
            ETOColumn.Name = "ETOColumn";
            ETOColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ETOColumn.ToolTipText = "Расчетное время пролета";
            ETOColumn.Width = 60;
            // 
            // ATOColumn
            // 
            ATOColumn.HeaderText = "ATO";
            ATOColumn.MaxInputLength = 4;
            ATOColumn.MinimumWidth = 50;
            ATOColumn.Name = "ATOColumn";
            ATOColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ATOColumn.ToolTipText = "Фактическое время пролета";
            ATOColumn.Width = 60;
            // 
            // IsLandingColumn
            // 
            IsLandingColumn.HeaderText = "Посадка";
            IsLandingColumn.MinimumWidth = 50;
            IsLandingColumn.Name = "IsLandingColumn";
            IsLandingColumn.Width = 60;
            // 
            // LandingTimeColumn
            // 
            LandingTimeColumn.HeaderText = "/ Работа";
            LandingTimeColumn.MinimumWidth = 50;
            LandingTimeColumn.Name = "LandingTimeColumn";
            LandingTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            LandingTimeColumn.ToolTipText = "Продолжительность работы в районе, либо стоянки в точке";
            LandingTimeColumn.Width = 60;
            // 
            // _appendFromMapButton
            // 
            _appendFromMapButton.AutoSize = true;
            _appendFromMapButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _appendFromMapButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _appendFromMapButton.Location = new System.Drawing.Point(167, 3);
            _appendFromMapButton.MinimumSize = new System.Drawing.Size(23, 23);
            _appendFromMapButton.Name = "_appendFromMapButton";
            _appendFromMapButton.Size = new System.Drawing.Size(87, 25);
            _appendFromMapButton.TabIndex = 0;
            _appendFromMapButton.Text = "Ввод с карты";
            _toolTip.SetToolTip(_appendFromMapButton, "Ввести точку/зону с карты");
            _appendFromMapButton.UseVisualStyleBackColor = true;
            // 
            // FlightRouteTableWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_tableLayoutPanel);
            Name = "FlightRouteTableWindow";
            Size = new System.Drawing.Size(984, 386);
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            _topButtonsTLP.ResumeLayout(false);
            _topButtonsTLP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_dgv)).EndInit();
            ResumeLayout(false);

        }

        #endregion

        #region dgv

        /// <summary>
        /// Cancels the operation that failed, so the grid raises no exception and shows no error
        /// dialog for a bad value.
        /// </summary>
        private void OnDgvDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Recomputes which toolbar buttons are enabled for the newly selected point. On the
        /// trailing empty row the point is null: only Add stays enabled, provided a flight and plan
        /// exist. The LPR button depends on the plan's contents, not on the selection.
        /// </summary>
        private void OnDgvSelectionChanged(object sender, EventArgs e)
        {
            var fp = GetSelectedFlightPoint();

            _addButton.Enabled = CanAddFlightPoint(fp);
            _deleteButton.Enabled = CanDeleteFlightPoint(fp);
            _upButton.Enabled = CanMoveUpFlightPoint(fp);
            _downButton.Enabled = CanMoveDownFlightPoint(fp);
            _showPointOnMapButton.Enabled = CanShowFlightPointOnMap(fp);

            _lprButton.Enabled = CanShowChooseLprWindow();
        }

        /// <summary>
        /// Commits a checkbox change as soon as it is clicked, so OnDgvCellValueChanged runs at
        /// once instead of when the cell loses focus. Text columns and rows without a point are
        /// left to the normal edit flow.
        /// </summary>
        private void OnDgvCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // для выполнения OnDgvCellValueChanged по нажатию чекбокса
            if (ReferenceEquals(null, _dgv.CurrentCell))
            {
                return;
            }

            if ((_dgv.CurrentCell.OwningColumn as DataGridViewCheckBoxColumn) == null)
            {
                return;
            }

            var point = GetFlightPoint(_dgv.CurrentCell.RowIndex);
            if (ReferenceEquals(null, point))
            {
                return;
            }

            _dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Handles only the four checkbox columns. Text columns are applied in OnDgvCellEndEdit.
        /// UpdateRowByFlightPoint detaches this handler, so only user clicks reach it.
        /// </summary>
        private void OnDgvCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // В безусловные условия можно добавлять только ячейки с чекбоксами, без остальных ячеек
            if (e.ColumnIndex != ReportColumn.Index && e.ColumnIndex != IsPointInColumn.Index && e.ColumnIndex != IsPointOutColumn.Index && e.ColumnIndex != IsLandingColumn.Index)
            {
                return;
            }

            var flightPoint = GetFlightPoint(e.RowIndex);
            if (ReferenceEquals(null, flightPoint))
            {
                return;
            }

            if (e.ColumnIndex == ReportColumn.Index)
            {
                // The cell holds a bool once the click has been committed, so the cast reads the
                // new check state. The second flag records that the user chose this value by hand.
                flightPoint.ShouldReport = (bool)_dgv[e.ColumnIndex, e.RowIndex].Value;
                flightPoint.ShouldReportSetByUser = true;
            }
            if (e.ColumnIndex == IsPointInColumn.Index)
            {
                // One point's in/out flag can change the warnings shown on other rows, so every
                // row is redrawn from the top.
                flightPoint.IsPointIn = (bool)_dgv[e.ColumnIndex, e.RowIndex].Value;
                UpdateFromIndex(0);
            }
            if (e.ColumnIndex == IsPointOutColumn.Index)
            {
                flightPoint.IsPointOut = (bool)_dgv[e.ColumnIndex, e.RowIndex].Value;
                UpdateFromIndex(0);
            }
            if (e.ColumnIndex == IsLandingColumn.Index)
            {
                // Uses the point's current land/work state, not the new checkbox value. A point
                // that is already land/work gets its off time set equal to its arrival time.
                // Otherwise the off time becomes arrival + 30 minutes, so Time 12:00 gives 12:30.
                // Rows from this one down are then redrawn.
                if (flightPoint.IsLandOrWorkPoint)
                {
                    _flight.FlightPlan.ChangeOffPointTime(flightPoint, flightPoint.Time);
                }
                else
                {
                    _flight.FlightPlan.ChangeOffPointTime(flightPoint, flightPoint.Time + TimeSpan.FromMinutes(30));
                }
                UpdateFromIndex(e.RowIndex);
            }
        }

        private void OnDgvCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double click starts editing with the cell's whole text selected.
            _dgv.BeginEdit(true);
        }

        /// <summary>
        /// Linux only: when a Point cell's text editor appears, it gets the map-element
        /// suggestions. Other columns and checkbox editors are left alone.
        /// </summary>
        private void OnDgvEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var tbec = e.Control as DataGridViewTextBoxEditingControl;
            if (ReferenceEquals(null, tbec))
            {
                return;
            }

            if (_dgv.CurrentCell.ColumnIndex != PointColumn.Index)
            {
                return;
            }

            tbec.AutoCompleteMode = AutoCompleteMode.Suggest;
            tbec.AutoCompleteSource = AutoCompleteSource.CustomSource;
            tbec.AutoCompleteCustomSource = _elementsACSC;
        }

        /// <summary>
        /// The point captured when editing begins. OnDgvCellEndEdit applies the edit only if its
        /// row still holds this same point, and clears the field afterwards.
        /// </summary>
        private FlightPoint _editingPoint;
        private object _valueBeforEdit;

        /// <summary>
        /// Cancels editing when there is no flight or plan, when the row has no point (the trailing
        /// row), when the point is no longer in the plan by reference, or when GetCanEdit forbids
        /// this column. Otherwise it records the point and the old value.
        /// </summary>
        private void OnDgvCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (ReferenceEquals(null, _flight) || ReferenceEquals(null, _flight.FlightPlan))
            {
                e.Cancel = true;
                return;
            }

            var point = GetFlightPoint(e.RowIndex);
            if (ReferenceEquals(null, point))
            {
                e.Cancel = true;
                return;
            }

            int i = Utils.GetIndexByRE(_flight.FlightPlan.Points, point);
            if (i == -1)
            {
                e.Cancel = true;
                return;
            }

            bool cancreateOrdelete = GetCanEdit(e.ColumnIndex, e.RowIndex, point);
            if (!cancreateOrdelete)
            {
                e.Cancel = true;
                return;
            }

            _editingPoint = point;
            _valueBeforEdit = _dgv[e.ColumnIndex, e.RowIndex].Value;

            if (e.ColumnIndex != PointColumn.Index)
            {
                return;
            }

            // On Linux the suggestions are also attached by a task run 200 ms later on the UI
            // thread. The task checks the editor and column again, because editing may have ended
            // or moved to another cell in the meantime.
            if (RunSettings.Linux)
            {
                ZENDALOR.Manager.ScheduleHandler.AddTask(new ScheduleTask(() =>
                {
                    GuiUtils.Invoke(this, () =>
                    {
                        var tbec = _dgv.EditingControl as DataGridViewTextBoxEditingControl;
                        if (ReferenceEquals(null, tbec))
                        {
                            return;
                        }

                        if (_dgv.CurrentCell.ColumnIndex != PointColumn.Index)
                        {
                            return;
                        }

                        tbec.AutoCompleteMode = AutoCompleteMode.Suggest;
                        tbec.AutoCompleteSource = AutoCompleteSource.CustomSource;
                        tbec.AutoCompleteCustomSource = _elementsACSC;
                    });

                }, DateTime.Now.AddMilliseconds(200)));
            }
        }

        /// <summary>
        /// Decides whether a cell may be edited. The rowIndex must equal the point's index in the
        /// plan, as UpdateView lays out the rows. In/out columns are always editable. A reported
        /// point allows only the actual-time column for its position, plus altitude. A point that
        /// is not reported blocks the time columns that do not apply to its position. With one
        /// point, row 0 counts as first, so the first-row rules apply.
        /// </summary>
        private bool GetCanEdit(int columnIndex, int rowIndex, FlightPoint point)
        {
            bool canEdit = true;

            if (columnIndex == IsPointInColumn.Index || columnIndex == IsPointOutColumn.Index)
            {
                canEdit = true;
                return canEdit;
            }

            if (point.Reported)
            {
                // For a reported first point, only its actual departure (or actual overpass, if it
                // cannot land or work) stays editable.
                if (rowIndex == 0)
                {
                    if (point.CanLandOrWork)
                    {
                        canEdit = columnIndex == ATDColumn.Index;
                    }
                    else
                    {
                        canEdit = columnIndex == ATOColumn.Index;
                    }
                }
                else if (rowIndex == _flight.FlightPlan.Points.Count - 1)
                {
                    if (point.CanLandOrWork)
                    {
                        canEdit = columnIndex == ATAColumn.Index;
                    }
                    else
                    {
                        canEdit = columnIndex == ATOColumn.Index;
                    }
                }
                else if (point.IsLandOrWorkPoint)
                {
                    canEdit = columnIndex == ATDColumn.Index || columnIndex == ATAColumn.Index;
                }
                else
                {
                    canEdit = columnIndex == ATOColumn.Index;
                }
                canEdit |= columnIndex == AltitudeColumn.Index;
            }
            else
            {
                bool firstOrLast = rowIndex == 0 || rowIndex == _flight.FlightPlan.Points.Count - 1;

                // For a land or work point in the middle, the set of editable columns depends on
                // whether an arrival report is expected.
                if (point.IsLandOrWorkPoint && firstOrLast == false)
                {
                    if (point.ShouldReportLandingOrDeparture == FlightChangedItem.ARR)
                    {
                        canEdit = columnIndex != ATDColumn.Index && columnIndex != ETOColumn.Index && columnIndex != ATOColumn.Index;
                    }
                    else
                    {
                        canEdit = columnIndex != AltitudeColumn.Index && columnIndex != SpeedColumn.Index && columnIndex != IsLandingColumn.Index && columnIndex != ETDColumn.Index && columnIndex != ETOColumn.Index && columnIndex != ATOColumn.Index;
                    }
                }
                else if (rowIndex == 0)
                {
                    // For an unreported first point that can land or work, the departure pair,
                    // point, coordinates, speed, altitude and report flag stay editable; overpass,
                    // arrival, landing and landing-time columns are blocked.
                    if (point.CanLandOrWork)
                    {
                        canEdit = columnIndex != ETOColumn.Index && columnIndex != ATOColumn.Index && columnIndex != ETAColumn.Index && columnIndex != ATAColumn.Index && columnIndex != IsLandingColumn.Index && columnIndex != LandingTimeColumn.Index;
                    }
                    else
                    {
                        canEdit = columnIndex != ETDColumn.Index && columnIndex != ATDColumn.Index && columnIndex != ETAColumn.Index && columnIndex != ATAColumn.Index && columnIndex != IsLandingColumn.Index && columnIndex != LandingTimeColumn.Index;
                    }
                }
                else if (rowIndex == _flight.FlightPlan.Points.Count - 1)
                {
                    if (point.CanLandOrWork)
                    {
                        canEdit = columnIndex != ETOColumn.Index && columnIndex != ATOColumn.Index && columnIndex != ETDColumn.Index && columnIndex != ATDColumn.Index && columnIndex != IsLandingColumn.Index && columnIndex != LandingTimeColumn.Index;
                    }
                    else
                    {
                        canEdit = columnIndex != ETDColumn.Index && columnIndex != ATDColumn.Index && columnIndex != ETOColumn.Index && columnIndex != ATOColumn.Index && columnIndex != IsLandingColumn.Index && columnIndex != LandingTimeColumn.Index;
                    }
                }
                else
                {
                    // For an unreported overpass point in the middle, departure, arrival and
                    // landing-time columns are blocked; overpass times and the landing checkbox
                    // stay editable.
                    canEdit = columnIndex != ETDColumn.Index && columnIndex != ATDColumn.Index && columnIndex != ETAColumn.Index && columnIndex != ATAColumn.Index && columnIndex != LandingTimeColumn.Index;
                }
            }

            return canEdit;
        }

        /// <summary>
        /// Applies a finished text edit to the point captured at begin-edit, and ignores it if the
        /// row now holds another point. Input that does not parse changes nothing, and the redraw
        /// at the end restores the old text. The update flag chooses between a full UpdateView and
        /// a redraw from the edited row down, and the map visualizer is refreshed either way.
        /// </summary>
        private void OnDgvCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var point = GetFlightPoint(e.RowIndex);
            if (ReferenceEquals(null, _editingPoint) || ReferenceEquals(point, _editingPoint) == false)
            {
                return;
            }

            bool update = false;
            int rowIndex = e.RowIndex;

            // For checkbox columns the value is a bool, so newValue is null; none of the branches
            // below handle those columns.
            string newValue = _dgv[e.ColumnIndex, e.RowIndex].Value as string;                       
            try
            {
                if (e.ColumnIndex == PointColumn.Index)
                {
                    #region point
                    // Point column: the text must exactly match a known code, ignoring case. A map
                    // point replaces the location only if it is a different object. A zone sets
                    // Zone and a 30-minute stay. A route only causes a full redraw.
                    object o = null;

                    // ReSharper disable AccessToModifiedClosure
                    var pair = _elementsDictionary.Find(p => string.Compare(p.First, newValue, true) == 0);
                    // ReSharper restore AccessToModifiedClosure

                    if (!ReferenceEquals(null, pair))
                    {
                        o = pair.Second;
                    }
                    else
                    {
                        Map.Current.FindPoints(newValue);
                    }

                    if (!ReferenceEquals(null, o))
                    {
                        if (o is MapPoint)
                        {
                            var mapPoint = o as MapPoint;
                            if (ReferenceEquals(point.Point, mapPoint) == false)
                            {
                                point.Point = mapPoint;
                                _flight.FlightPlan.Calculate();
                                update = true;
                            }
                        }
                        else if (o is AirspaceVolume)
                        {
                            var airspace = o as AirspaceVolume;

                            point.Zone = airspace;
                            point.OffTime = point.Time + TimeSpan.FromHours(0.5);

                            _flight.FlightPlan.Calculate();
                            update = true;
                            rowIndex = e.RowIndex;
                        }
                        else if (o is FlightRoute)
                        {
                            update = true;
                        }
                    }
                    #endregion
                }
                if (e.ColumnIndex == CoordinatesColumn.Index)
                {
                    #region coordinate
                    // Coordinates column: the whole text is parsed as a coordinate field. If an
                    // existing map point sits exactly at that coordinate (tolerance 0), the map
                    // point is used instead of the bare coordinate. The plan is recalculated only
                    // when the location really changes.
                    var cf = Field.Parse<CoordinateField>(null, newValue, 0, newValue.Length);
                    var coordinate = ReferenceEquals(null, cf) ? null : cf.Coordinate;

                    bool s = !ReferenceEquals(null, coordinate);
                    if (s)
                    {
                        var mapPoint = ZENDALOR.Manager.Map.FindPoint(coordinate, 0d);
                        var c = ReferenceEquals(null, mapPoint) ? coordinate : mapPoint;

                        if (Coordinate.Equals(c, point.Point) == false)
                        {
                            point.Point = c;
                            _flight.FlightPlan.Calculate();
                            update = true;
                        }
                    }
                    #endregion
                }
                if (e.ColumnIndex == SpeedColumn.Index)
                {
                    #region speed
                    int value;
                    bool s = Int32.TryParse(newValue, out value);

                    if (s)
                    {
                        // Speed must be a whole number from 1 to just under 1.2 × the aircraft
                        // type's Vk. For example, Vk 300 accepts 1 to 359.
                        s = s && (value > 0 && value < _flight.AircraftType.Vk * 1.2d);
                    }
                    if (s)
                    {
                        point.Speed = value;
                        _flight.FlightPlan.Calculate();
                    }
                    #endregion
                }
                if (e.ColumnIndex == AltitudeColumn.Index)
                {
                    #region altitude
                    int value;
                    bool s = Int32.TryParse(newValue, out value);

                    if (s)
                    {
                        // Altitude must be a whole number from 1 to 16099; it is stored without
                        // recalculating the plan.
                        s = s && (value > 0 && value < 16100);
                    }
                    if (s)
                    {
                        point.Altitude = value;
                        update = false;
                    }
                    #endregion
                }
                if (e.ColumnIndex == ETDColumn.Index)
                {
                    #region ETD
                    // The text is parsed as a time span and turned into a full date-time for this
                    // point by the flight's GetNearTime. The plan then moves the point's off time.
                    TimeSpan? span = FlightPlan.SafeParseSpan(newValue);

                    bool s = span != null;
                    if (s)
                    {
                        var newTime = _flight.GetNearTime(point, span.Value);
                        _flight.FlightPlan.ChangeOffPointTime(point, newTime);
                    }
                    #endregion
                }
                if (e.ColumnIndex == ATDColumn.Index)
                {
                    #region ATD
                    TimeSpan? span = FlightPlan.SafeParseSpan(newValue);

                    bool s = span != null;
                    if (s)
                    {
                        var factDateTime = _flight.GetNearTime(point, span.Value);
                        // A reported point takes the actual departure directly. Otherwise the plan
                        // records it through ChangeOffFactTime and the flight is marked
                        // Departured.
                        if (point.Reported)
                        {
                            point.OffTimeActual = factDateTime;
                        }
                        else
                        {
                            _flight.FlightPlan.ChangeOffFactTime(point, factDateTime);
                            _flight.ExecuteState = FlightExecuteState.Departured;
                        }
                        update = true;
                    }
                    #endregion
                }
                if (e.ColumnIndex == ETAColumn.Index)
                {
                    #region ETA
                    TimeSpan? span = FlightPlan.SafeParseSpan(newValue);

                    bool s = span != null;
                    if (s)
                    {
                        var pointDateTime = _flight.GetNearTime(point, span.Value);
                        _flight.FlightPlan.ChangePointTime(point, pointDateTime);
                    }
                    #endregion
                }
                if (e.ColumnIndex == ATAColumn.Index)
                {
                    #region ATA
                    TimeSpan? span = FlightPlan.SafeParseSpan(newValue);

                    bool s = span != null;
                    if (s)
                    {
                        var factDateTime = _flight.GetNearTime(point, span.Value);
                        // A reported point takes the actual arrival directly. Otherwise the plan
                        // records it and the flight is marked Executed.
                        if (point.Reported)
                        {
                            point.TimeActual = factDateTime;
                        }
                        else
                        {
                            _flight.FlightPlan.ChangeFactTime(point, factDateTime);
                            _flight.ExecuteState = FlightExecuteState.Executed;
                        }
                        update = true;
                    }
                    #endregion
                }
                if (e.ColumnIndex == ETOColumn.Index)
                {
                    #region ETO
                    TimeSpan? span = FlightPlan.SafeParseSpan(newValue);

                    bool s = span != null;
                    if (s)
                    {
                        var factDateTime = _flight.GetNearTime(point, span.Value);
                        _flight.FlightPlan.ChangePointTime(point, factDateTime);
                    }
                    #endregion
                }
                if (e.ColumnIndex == ATOColumn.Index)
                {
                    #region ATO
                    TimeSpan? span = FlightPlan.SafeParseSpan(newValue);

                    bool s = span != null;
                    if (s)
                    {
                        var factDateTime = _flight.GetNearTime(point, span.Value);
                        // A reported point takes the actual overpass directly. Otherwise the plan
                        // records it and the flight is marked Departured.
                        if (point.Reported)
                        {
                            point.TimeActual = factDateTime;
                        }
                        else
                        {
                            _flight.FlightPlan.ChangeFactTime(point, factDateTime);
                            _flight.ExecuteState = FlightExecuteState.Departured;
                        }
                        update = true;
                    }
                    #endregion
                }
                if (e.ColumnIndex == LandingTimeColumn.Index)
                {
                    #region LandingTime
                    TimeSpan? span = FlightPlan.SafeParseSpan(newValue);

                    bool s = span != null;
                    if (s)
                    {
                        // The landing column holds a duration: the new off time is AccurateTime
                        // plus the entered span. For example, 10:00 plus a 1h30m span gives 11:30.
                        _flight.FlightPlan.ChangeOffPointTime(point, point.AccurateTime + span.Value);
                    }
                    #endregion
                }
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
            }

            // The capture is cleared before the redraw, so a later end-edit without a new
            // begin-edit is ignored.
            _editingPoint = null;
            _valueBeforEdit = null;
            
            try
            {
                if (update)
                {
                    UpdateView();
                }
                else
                {
                    UpdateFromIndex(rowIndex);
                }

                UpdateFlightRouteVisualizer();
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);            
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Returns the point of the single selected cell. MultiSelect is off, so any other count
        /// gives null.
        /// </summary>
        private FlightPoint GetSelectedFlightPoint()
        {
            if (_dgv.SelectedCells.Count == 1)
            {
                return GetFlightPoint(_dgv.SelectedCells[0].RowIndex);

            }

            return null;
        }

        /// <summary>
        /// Reads the point stored in the row's Tag. Rows past the end, and rows without a Tag such
        /// as the trailing row, give null.
        /// </summary>
        private FlightPoint GetFlightPoint(int rowIndex)
        {
            if (_dgv.Rows.Count > rowIndex)
            {
                return _dgv.Rows[rowIndex].Tag as FlightPoint;
            }

            return null;
        }

        /// <summary>
        /// With no point selected, a point can be appended at the end. A selected point must still
        /// be in the plan by reference and must not be reported.
        /// </summary>
        private bool CanAddFlightPoint(FlightPoint point)
        {
            if (ReferenceEquals(null, _flight) || ReferenceEquals(null, _flight.FlightPlan))
            {
                return false;
            }

            if (ReferenceEquals(null, point))
            {
                return true;
            }

            int i = Utils.GetIndexByRE(_flight.FlightPlan.Points, point);
            if (i == -1)
            {
                return false;
            }

            if (point.Reported)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deleting needs a selected point that is still in the plan and not reported.
        /// </summary>
        private bool CanDeleteFlightPoint(FlightPoint point)
        {
            if (ReferenceEquals(null, point) || ReferenceEquals(null, _flight))
            {
                return false;
            }

            int i = Utils.GetIndexByRE(_flight.FlightPlan.Points, point);
            if (i == -1)
            {
                return false;
            }

            if (point.Reported)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moving up is blocked for the first point, for a reported point and when the point above
        /// is reported, so reported points are never reordered.
        /// </summary>
        private bool CanMoveUpFlightPoint(FlightPoint point)
        {
            if (ReferenceEquals(null, point) || ReferenceEquals(null, _flight) || ReferenceEquals(null, _flight.FlightPlan))
            {
                return false;
            }

            int i = Utils.GetIndexByRE(_flight.FlightPlan.Points, point);
            if (i == -1)
            {
                return false;
            }

            if (point.Reported || i == 0 || _flight.FlightPlan.Points[i - 1].Reported)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moving down is blocked for the last point and for a reported point.
        /// </summary>
        private bool CanMoveDownFlightPoint(FlightPoint point)
        {
            if (ReferenceEquals(null, point) || ReferenceEquals(null, _flight) || ReferenceEquals(null, _flight.FlightPlan))
            {
                return false;
            }

            int i = Utils.GetIndexByRE(_flight.FlightPlan.Points, point);
            if (i == -1)
            {
                return false;
            }

            if (point.Reported || i == _flight.FlightPlan.Points.Count - 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Showing on the map only needs a selected point that is still in the plan.
        /// </summary>
        private bool CanShowFlightPointOnMap(FlightPoint point)
        {
            if (ReferenceEquals(null, point) || ReferenceEquals(null, _flight) || ReferenceEquals(null, _flight.FlightPlan))
            {
                return false;
            }

            int i = Utils.GetIndexByRE(_flight.FlightPlan.Points, point);
            if (i == -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The LPR button is enabled only when the plan contains at least one LPR zone.
        /// </summary>
        private bool CanShowChooseLprWindow()
        {
            return GetLprFromFlight().Count > 0;
        }

        /// <summary>
        /// Inserts an empty FlightPoint before the selected point, or appends it when the trailing
        /// row or nothing is selected. For example, with 5 points and row 2 selected, the new point
        /// becomes index 2 and the old one moves to index 3.
        /// </summary>
        private void AddFlightPoint()
        {
            FlightPoint point = GetSelectedFlightPoint();
            if (!CanAddFlightPoint(point))
            {
                return;
            }

            int index = -1;
            if (ReferenceEquals(null, point))
            {
                index = _flight.FlightPlan.Points.Count;
            }
            else
            {
                index = Utils.GetIndexByRE(_flight.FlightPlan.Points, point);
            }
            if (index == -1)
            {
                return;
            }

            if (index == _flight.FlightPlan.Points.Count)
            {
                _flight.FlightPlan.Points.Add(new FlightPoint());
            }
            else
            {
                _flight.FlightPlan.Points.Insert(index, new FlightPoint());
            }

            UpdateView();
        }

        /// <summary>
        /// Removes the selected point, or, when fromCurrent is set, that point and every point
        /// after it. For example, 6 points with index 2 selected leave 2 points. The plan is then
        /// recalculated and fully redrawn.
        /// </summary>
        private void DeleteFlightPoint(bool fromCurrent = false)
        {
            FlightPoint point = GetSelectedFlightPoint();
            if (ReferenceEquals(null, point) || CanDeleteFlightPoint(point) == false)
            {
                return;
            }

            if (!fromCurrent)
            {
                _flight.FlightPlan.Points.Remove(point);
            }
            else
            {
                var i = _flight.FlightPlan.Points.IndexOf(point);
                if (i < 0)
                {
                    return;
                }

                _flight.FlightPlan.Points.RemoveRange(i, _flight.FlightPlan.Points.Count - i);
            }

            _flight.FlightPlan.Calculate();

            UpdateView();
        }


        /// <summary>
        /// Swaps the point with the one above it by removing it and inserting it one index earlier;
        /// CanMoveUpFlightPoint has already ensured the index is at least 1.
        /// </summary>
        private void MoveUpFlightPoint()
        {
            FlightPoint point = GetSelectedFlightPoint();
            if (ReferenceEquals(null, point) || CanMoveUpFlightPoint(point) == false)
            {
                return;
            }

            int index = Utils.GetIndexByRE(_flight.FlightPlan.Points, point);
            _flight.FlightPlan.Points.Remove(point);
            _flight.FlightPlan.Points.Insert(--index, point);

            _flight.FlightPlan.Calculate();

            UpdateView();
        }

        /// <summary>
        /// After Remove the list is one shorter, so index i + 1 is the slot just after the former
        /// next point. For example, moving index 2 of 4: after removal 3 points remain, i becomes
        /// 3, which equals the count, so the point is appended and ends up last.
        /// </summary>
        private void MoveDownFlightPoint()
        {
            FlightPoint point = GetSelectedFlightPoint();
            if (ReferenceEquals(null, point) || CanMoveDownFlightPoint(point) == false)
            {
                return;
            }

            int i = Utils.GetIndexByRE(_flight.FlightPlan.Points, point);
            _flight.FlightPlan.Points.Remove(point);

            i++;
            if (i == _flight.FlightPlan.Points.Count)
            {
                _flight.FlightPlan.Points.Add(point);
            }
            else
            {
                _flight.FlightPlan.Points.Insert(i, point);
            }

            _flight.FlightPlan.Calculate();

            UpdateView();
        }

        /// <summary>
        /// Locates the selected point on the map, using its zone when it has one and otherwise its
        /// location. If the map window can build search text for the object, that text goes into
        /// its search box. Otherwise the coordinate, or the zone's centre, is written in the
        /// Telegram11a format into the map's bottom text box.
        /// </summary>
        private void ShowFlightPointOnMap()
        {
            FlightPoint point = GetSelectedFlightPoint();
            if (ReferenceEquals(null, point) || CanShowFlightPointOnMap(point) == false)
            {
                return;
            }

            var mapWindow = App.Current.GetElement<MapWindow>("MapChartWindow");
            if (ReferenceEquals(null, mapWindow))
            {
                return;
            }

            object o = ReferenceEquals(null, point.Zone) ? (object)point.Point : (object)point.Zone;
            if (ReferenceEquals(null, o))
            {
                return;
            }

            var s = mapWindow.GetSearchTextForObject(o);
            if (!string.IsNullOrEmpty(s))
            {
                mapWindow.SetSearchToolStripTextBox(s);
                return;
            }

            if (o is AirspaceVolume)
            {
                o = (o as AirspaceVolume).GetCenter();
            }

            mapWindow.SetBottomToolStripTextBox(CoordinateFormat.Telegram11a.ToString(o as Coordinate));
        }
        #endregion

        #region ToolTip
        private ToolTip _toolTip;
        #endregion

        /// <summary>
        /// Per-column styles built in the constructor, indexed by column index.
        /// </summary>
        private List<DataGridViewCellStyle> _normal, _disabled, _awaiting;
        /// <summary>
        /// Menu offering single-point or tail deletion, opened by the delete button.
        /// </summary>
        private ContextMenuStrip _deleteCMS;
    }
}

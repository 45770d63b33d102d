/*
 * Builds, owns and keeps current the OpenGLChart visualizers for a map: GIS background objects,
 * points, airways, airspace volumes, a degree grid with captions, state border lines, notes,
 * flights, conflicts, meteo cells and a pelengator. UpdateChart drops the static visualizers, sets
 * chart bounds from the map and runs the creation step either on a BackgroundWorker or inline; the
 * completion step adds the result to the chart in one batch, syncs flights and conflicts, hooks
 * the global events once and schedules per-minute restriction updates. After that, change events
 * from the map collections, FlightManager, Note.Notes and the conflict list patch the matching
 * visualizer lists, matching visualizers to their objects by reference. Chart, Map and GisMap must
 * be assigned before UpdateChart, which locks _map and reads _gisMap.Objects without null checks.
 * A selection part tracks, per selected object, the callers that asked for it and the highlight
 * visualizers drawn on top.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using BaseCommonLibrary;
using Chart.OpenGL;
using Meteo;
using ZENDALOR;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace Visualization.OpenGL
{
    /// <summary>
    /// Handlers added in InitializeEvents go to static sources (FlightManager, Pelengator.Current,
    /// MeteoGridCell.Cells, Manager), and several are lambdas whose references are not kept, so
    /// this class never detaches them once added.
    /// </summary>
    public class MapChartManager
    {
        /// <summary>
        /// Most members dereference this field without checking it; only UpdateChart and the end of
        /// OnSelectedFlightsAfterChanged test it for null.
        /// </summary>
        private OpenGLChart _chart;
        /// <summary>
        /// Locked while bounds are set up in UpdateChart and during the whole
        /// points-to-border-volumes stage of creation, so other code that locks the same map waits
        /// for those steps.
        /// </summary>
        private ZENDALOR.Map _map;
        /// <summary>
        /// Source of the background GIS objects; it is locked while their visualizers are built and
        /// is never checked for null.
        /// </summary>
        private GisMap _gisMap;

        /// <summary>
        /// Used only by UpdateChart(true); its progress texts are shown in the chart status line
        /// and its result goes to the completion handler.
        /// </summary>
        private readonly BackgroundWorker _createChartVisualizersBW;
        /// <summary>
        /// Created on the first UpdatePelengator call and kept from then on.
        /// </summary>
        private PelengatorVisualizer _pelengatorVisualizer;
        /// <summary>
        /// Guards InitializeEvents, which runs at the end of every chart build but must subscribe
        /// the global handlers only once.
        /// </summary>
        private bool _eventsInitialized;

        /// <summary>
        /// Set when creation starts and read by the completion handler, so the reported time covers
        /// both creation and the batch add to the chart.
        /// </summary>
        private DateTime _startCreateChartVisualizers;

        /// <summary>
        /// The single pending per-minute restriction task; it is removed from the scheduler before
        /// a new one is queued so that at most one is pending.
        /// </summary>
        private ScheduleTask _updateRestrictionsTask;

        #region Visualizers-а

        /// <summary>
        /// One spots visualizer per flight in FlightManager.Flights, kept in step by
        /// OnFlightsAfterChanged.
        /// </summary>
        private readonly List<FlightSpotsVisualizer> _flightSpotsVisualizers = new List<FlightSpotsVisualizer>();
        /// <summary>
        /// Route visualizers for the currently selected flights, in selection order; only the
        /// visible ones are counted when a route colour is chosen.
        /// </summary>
        private readonly List<FlightRouteVisualizer> _selectedFlightRouteVisualizers = new List<FlightRouteVisualizer>();
        /// <summary>
        /// Route visualizers of flights that are no longer selected but still exist; they are kept
        /// hidden and reused if the flight is selected again.
        /// </summary>
        private readonly List<FlightRouteVisualizer> _flightsRoutesVisualizers = new List<FlightRouteVisualizer>();
        private readonly List<AirwayVisualizer> _airwaysVisualizers = new List<AirwayVisualizer>();
        private readonly List<MapPointVisualizer> _mapPointsVisualizers = new List<MapPointVisualizer>();
        private readonly List<AirspaceVolumeVisualizer> _volumesVisualizers = new List<AirspaceVolumeVisualizer>();
        /// <summary>
        /// Filled from the map's A/C space volumes; kept apart from _volumesVisualizers so that
        /// each watched map collection maps to one list in OnMapObjectsChanged. Border-space
        /// volumes are put into _volumesVisualizers instead.
        /// </summary>
        private readonly List<AirspaceVolumeVisualizer> _acgSpaceVolumesVisualizers = new List<AirspaceVolumeVisualizer>();
        private readonly List<MapObjectVisualizer> _mapObjectVisualizers = new List<MapObjectVisualizer>();
        private readonly List<NoteVisualizer> _notesVisualizers = new List<NoteVisualizer>();
        /// <summary>
        /// Replaced or patched by OnConflictsChanged according to the list operation reported by
        /// FlightManager.Conflicts.
        /// </summary>
        private readonly List<Visualizer> _conflictsVisualizers = new List<Visualizer>();
        /// <summary>
        /// Lines and captions from CreateGridVisualizers; the same caption objects are also in the
        /// two caption lists below.
        /// </summary>
        private readonly List<Visualizer> _grid = new List<Visualizer>();
        /// <summary>
        /// Longitude captions, told apart from latitude captions by TopCenter or BottomCenter
        /// alignment; UpdateLatLongCaptionsPositions moves them to the visible edges.
        /// </summary>
        private readonly List<CaptionVisualizer> _longitudesCaptions = new List<CaptionVisualizer>();
        private readonly List<CaptionVisualizer> _latitudesCaptions = new List<CaptionVisualizer>();
        private readonly List<MeteoGridCellVisualizer> _meteoGridCellsVisualizers = new List<MeteoGridCellVisualizer>();
        private readonly List<MeteoCellDataVisualizer> _meteoCellDataVisualizers = new List<MeteoCellDataVisualizer>();
        /// <summary>
        /// Sub-cells per whole degree in the cell editor: CreateCells uses them as step divisors
        /// and FillMeteoGridCells as cell width and height (1/2° by 1/3°).
        /// </summary>
        private int _longitudeSubCellsCount = 2;
        private int _latitudeSubCellsCount = 3;
        /// <summary>
        /// Polygons of an open cell-editing session; a non-empty list is what makes the next
        /// CreateCells call commit instead of build.
        /// </summary>
        private readonly List<Visualizer> _cellsVisualizers = new List<Visualizer>();

        #endregion

        #region Свойства

        /// <summary>
        /// A plain setter: assigning another chart does not move visualizers that are already
        /// attached to the old one.
        /// </summary>
        public OpenGLChart Chart
        {
            get { return _chart; }
            set { _chart = value; }
        }

        /// <summary>
        /// Only Volumes, ACSpacesVolumes, Points and Airways are watched; changes to
        /// BorderSpacesVolumes or StateBorder show up only after the next UpdateChart.
        /// </summary>
        public ZENDALOR.Map Map
        {
            get { return _map; }
            set
            {
                if (_map != value)
                {
                    // The old map is null on the first assignment, so detaching is skipped then;
                    // detaching first keeps a handler from being attached twice to collections
                    // that stay in use.
                    if (!ReferenceEquals(null, _map))
                    {
                        _map.Volumes.Changed -= OnMapObjectsChanged;
                        _map.ACSpacesVolumes.Changed -= OnMapObjectsChanged;
                        _map.Points.Changed -= OnMapObjectsChanged;
                        _map.Airways.Changed -= OnMapObjectsChanged;
                    }

                    _map = value;

                    if (!ReferenceEquals(null, _map))
                    {
                        _map.Volumes.Changed += OnMapObjectsChanged;
                        _map.ACSpacesVolumes.Changed += OnMapObjectsChanged;
                        _map.Points.Changed += OnMapObjectsChanged;
                        _map.Airways.Changed += OnMapObjectsChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Only stored; GIS object changes are not watched and appear after the next UpdateChart.
        /// </summary>
        public GisMap GisMap
        {
            get { return _gisMap; }
            set
            {
                if (!ReferenceEquals(_gisMap, value))
                {
                    _gisMap = value;
                }
            }
        }

        /// <summary>
        /// These getters return the live lists, not copies, so callers that change them change what
        /// this class later resets, updates and matches against.
        /// </summary>
        public List<AirwayVisualizer> AirwaysVisualizer
        {
            get { return _airwaysVisualizers; }
        }

        public List<MapPointVisualizer> MapPointsVisualizer
        {
            get { return _mapPointsVisualizers; }
        }

        public List<AirspaceVolumeVisualizer> VolumesVisualizer
        {
            get { return _volumesVisualizers; }
        }

        public List<AirspaceVolumeVisualizer> AcgSpaeVolumesVisualizers
        {
            get { return _acgSpaceVolumesVisualizers; }
        }

        public List<NoteVisualizer> NotesVisualizers
        {
            get { return _notesVisualizers; }
        }

        public List<FlightSpotsVisualizer> FlightSpotsVisualizers
        {
            get { return _flightSpotsVisualizers; }
        }

        public List<FlightRouteVisualizer> FlightsRoutesVisualizers
        {
            get { return _flightsRoutesVisualizers; }
        }

        public List<FlightRouteVisualizer> SelectedFlightRouteVisualizers
        {
            get { return _selectedFlightRouteVisualizers; }
        }

        /// <summary>
        /// Picks the colour for a selected flight's route. A literal flight gets the literal route
        /// colour. Otherwise each colour in the default route colour plus FlightRouteColors gets a
        /// count of visible selected routes drawn in it, and the colour with the lowest count wins.
        /// Example: palette [Blue, Green], default Red, visible selected routes in Red and Blue:
        /// counts Red 1, Blue 1, Green 0, so Green. A colour listed twice in FlightRouteColors
        /// makes the dictionary Add throw.
        /// </summary>
        private Color GetFlightRouteColor(Flight flight = null)
        {
            if (!ReferenceEquals(null, flight))
            {
                if (flight.IsLiteral)
                {
                    return MapChartStyle.MapChart.Flights.LiterRoute.BorderPen.Color;
                }
            }

            // With an empty palette every non-literal route gets the default colour.
            if (MapChartStyle.MapChart.Flights.FlightRouteColors.Count == 0)
            {
                return MapChartStyle.MapChart.Flights.Route.BorderPen.Color;
            }

            // The palette is copied so the style's list is not changed, and the default colour is
            // moved to the front so it is counted once and checked first.
            List<Color> colors = new List<Color>(MapChartStyle.MapChart.Flights.FlightRouteColors);
            if (colors.Contains(MapChartStyle.MapChart.Flights.Route.BorderPen.Color))
            {
                colors.Remove(MapChartStyle.MapChart.Flights.Route.BorderPen.Color);
            }

            colors.Insert(0, MapChartStyle.MapChart.Flights.Route.BorderPen.Color);

            Dictionary<Color, int> colorsCount = new Dictionary<Color, int>();
            for (int i = 0; i < colors.Count; i++)
            {
                // During OnSelectedFlightsAfterChanged this list has just been cleared and is
                // refilled flight by flight, so only routes already given a colour in that pass
                // are counted and colours spread out in selection order.
                colorsCount.Add(colors[i], _selectedFlightRouteVisualizers.FindAll(v => v.Visible && (v.Style.BorderPen.Color == colors[i])).Count);
            }

            // Because the test is strictly less-than, an equal count never replaces a colour that
            // was found first.
            int min = int.MaxValue;
            Color color = MapChartStyle.MapChart.Flights.Route.BorderPen.Color;
            foreach (KeyValuePair<Color, int> pair in colorsCount)
            {
                if (pair.Value < min)
                {
                    color = pair.Key;
                    min = pair.Value;
                }
            }

            return color;
        }

        /// <summary>
        /// Rebuilds the selected-route list from FlightManager.SelectedFlights. Every current
        /// selected visualizer goes into the hidden pool first; then each selected flight takes its
        /// visualizer back from the pool (recoloured, shown and refreshed) or gets a new one
        /// attached to the chart. What is left in the pool is either dropped, if its flight is gone
        /// from FlightManager.Flights, or hidden. Both arguments are ignored, so it is also called
        /// with nulls to resync.
        /// </summary>
        private void OnSelectedFlightsAfterChanged(object sender, ListEventArgs e)
        {
            // Moving everything to the pool first lets a flight that stays selected keep the same
            // visualizer while its colour is chosen again.
            _flightsRoutesVisualizers.AddRange(_selectedFlightRouteVisualizers);
            _selectedFlightRouteVisualizers.Clear();

            for (int i = 0; i < FlightManager.SelectedFlights.Count; i++)
            {
                // A failure for one flight only skips that flight; the others are still processed.
                try
                {
                    Flight flight = FlightManager.SelectedFlights[i];

                    // Pool visualizers are matched to the flight by reference, not by equality.
                    FlightRouteVisualizer frv = _flightsRoutesVisualizers.Find(delegate(FlightRouteVisualizer fv) { return ReferenceEquals(flight, fv.Flight); });
                    if (ReferenceEquals(null, frv))
                    {
                        frv = CreateFlightRouteVisualizer(flight);
                        frv.Style.BorderPen.Color = GetFlightRouteColor(flight);
                        frv.SetChart(_chart, false);
                    }
                    else
                    {
                        frv.Style.BorderPen.Color = GetFlightRouteColor(flight);
                        frv.SetVisible(true, false);
                        frv.Refresh();
                        _flightsRoutesVisualizers.Remove(frv);
                    }

                    _selectedFlightRouteVisualizers.Add(frv);
                }
                catch
                {
                }
            }

            // The index moves only in the else branch, because RemoveAt shifts the next visualizer
            // into position i.
            for (int i = 0; i < _flightsRoutesVisualizers.Count;)
            {
                try
                {
                    Flight flight = _flightsRoutesVisualizers[i].Flight;
                    // A flight counts as gone when no entry in FlightManager.Flights is the same
                    // object.
                    if (ReferenceEquals(null, FlightManager.Flights.Find(delegate(Flight f) { return ReferenceEquals(f, flight); })))
                    {
                        _flightsRoutesVisualizers[i].SetChart(null, false);
                        _flightsRoutesVisualizers[i].ResetTargetObject();
                        _flightsRoutesVisualizers.RemoveAt(i);
                    }
                    else
                    {
                        _flightsRoutesVisualizers[i].SetVisible(false, false);
                        i++;
                    }
                }
                catch
                {
                }
            }

            // The null test guards only the final region update; the loops above already passed
            // _chart to SetChart.
            if (ReferenceEquals(null, _chart)) return;
            _chart.UpdateRegions();
        }

        /// <summary>
        /// Keeps one spots visualizer per flight inside one BeginUpdate/EndUpdate pair. First it
        /// drops spots visualizers whose flight is gone from FlightManager.Flights, together with
        /// every active chart visualizer whose Owner is that spots visualizer. Then it creates and
        /// attaches a spots visualizer for each flight that lacks one. Matching is by reference and
        /// each pass scans the other list, so the cost grows with flights times visualizers.
        /// </summary>
        private void OnFlightsAfterChanged(object sender, ListEventArgs e)
        {
            _chart.BeginUpdate();

            for (int i = 0; i < _flightSpotsVisualizers.Count;)
            {
                FlightSpotsVisualizer spotsVisualizer = _flightSpotsVisualizers[i];

                Flight flight = spotsVisualizer.Flight;
                if (ReferenceEquals(null, FlightManager.Flights.Find(delegate(Flight f) { return ReferenceEquals(f, flight); })))
                {
                    try
                    {
                        // The entry is removed before detaching, so the loop still moves on if
                        // detaching throws and the exception is only logged.
                        _flightSpotsVisualizers.RemoveAt(i);

                        // Children are collected from ActiveVisualizers by their Owner before the
                        // owner is detached, and each of them is then detached and reset.
                        List<Visualizer> removeChilds = new List<Visualizer>();
                        List<Visualizer> visualizers = _chart.ActiveVisualizers;
                        for (int j = 0; j < visualizers.Count; j++)
                        {
                            if (ReferenceEquals(spotsVisualizer, visualizers[j].Owner))
                            {
                                removeChilds.Add(visualizers[j]);
                            }
                        }

                        spotsVisualizer.SetChart(null, false);
                        spotsVisualizer.ResetTargetObject();

                        for (int j = 0; j < removeChilds.Count; j++)
                        {
                            removeChilds[j].SetChart(null, true);
                            removeChilds[j].ResetTargetObject();
                        }
                    }
                    catch (Exception exc)
                    {
                        Utils.Log.Add(exc);
                    }
                }
                else
                {
                    i++;
                }
            }

            // A flight whose visualizer fails to be created gets no entry, so the next call tries
            // again.
            for (int i = 0; i < FlightManager.Flights.Count; i++)
            {
                Flight flight = FlightManager.Flights[i];
                if (ReferenceEquals(null, _flightSpotsVisualizers.Find(delegate(FlightSpotsVisualizer v) { return ReferenceEquals(flight, v.Flight); })))
                {
                    try
                    {
                        FlightSpotsVisualizer spotsVisualizer = CreateFlightSpotsVisualizer(flight);
                        spotsVisualizer.SetChart(_chart, false);

                        _flightSpotsVisualizers.Add(spotsVisualizer);
                    }
                    catch (Exception exc)
                    {
                        Utils.Log.Add(exc);
                    }
                }
            }

            _chart.EndUpdate();
        }

        #endregion

        /// <summary>
        /// Only wires the worker; no chart, map or events are set up here.
        /// </summary>
        public MapChartManager()
        {
            _createChartVisualizersBW = new BackgroundWorker();
            // Needed because DoWork calls ReportProgress, which BackgroundWorker rejects when
            // progress reporting is off.
            _createChartVisualizersBW.WorkerReportsProgress = true;
            _createChartVisualizersBW.DoWork += OnCreateChartVisualizersBWDoWork;
            _createChartVisualizersBW.ProgressChanged += OnCreateChartVisualizersBWProgressChanged;
            _createChartVisualizersBW.RunWorkerCompleted += OnCreateChartVisualizersBWRunWorkerCompleted;
        }

        /// <summary>
        /// Runs at the end of each chart build but subscribes only once. Meteo cell changes rebuild
        /// the cell labels and add them to the chart, pelengator changes go to UpdatePelengator,
        /// and conflict, flight and selection changes go to their handlers. While Manager reports
        /// bulk data processing, the flight and selection handlers are detached; at the end they
        /// are attached again and both run once to catch up.
        /// </summary>
        private void InitializeEvents()
        {
            if (_eventsInitialized)
            {
                return;
            }

            // The label rebuild passes true, so new labels are refreshed and added to the chart at
            // once.
            MeteoGridCell.Cells.AfterChanged += (s, e) => { CreateMeteoGridCellsLabels(true); };

            FlightManager.Conflicts.Changed += OnConflictsChanged;

            // Both list changes and property changes of the current pelengator lead to the same
            // call.
            Pelengator.Current.AfterChanged += (s, e) => { UpdatePelengator(); };
            Pelengator.Current.PropertyChanged += (s, e) => { UpdatePelengator(); };

            FlightManager.Flights.AfterChanged += OnFlightsAfterChanged;
            FlightManager.SelectedFlights.AfterChanged += OnSelectedFlightsAfterChanged;

            // Removing a handler that is not attached leaves the event unchanged, so repeated
            // start notices do no harm.
            Manager.StartProcessingLargeAmountsOfData += (s1, e1) =>
            {
                FlightManager.Flights.AfterChanged -= OnFlightsAfterChanged;
                FlightManager.SelectedFlights.AfterChanged -= OnSelectedFlightsAfterChanged;
            };

            // After reattaching, spots are synced before selected routes; the completion handler
            // runs the two in the opposite order.
            Manager.EndOfProcessingLargeAmountsOfData += (s1, e1) =>
            {
                FlightManager.Flights.AfterChanged += OnFlightsAfterChanged;
                FlightManager.SelectedFlights.AfterChanged += OnSelectedFlightsAfterChanged;
                OnFlightsAfterChanged(null, null);
                OnSelectedFlightsAfterChanged(null, null);
            };

            _eventsInitialized = true;
        }

        /// <summary>
        /// Rebuilds the chart content. It clears the chart, resets and empties the static
        /// visualizer lists, sets source and chart bounds under the map lock, and then creates
        /// visualizers. BeginUpdate here is closed by EndUpdate(false) in the completion handler,
        /// so in async mode the chart stays in update mode until the worker ends. A second
        /// UpdateChart(true) before the worker finishes makes RunWorkerAsync throw, because
        /// BackgroundWorker rejects a start while busy.
        /// </summary>
        public void UpdateChart(bool async = false)
        {
            if (ReferenceEquals(null, _chart))
            {
                return;
            }

            // The second null test always passes here, because the method returned above when the
            // chart was null.
            if (_chart != null) _chart.BackColor = Color.LightGray;

            _chart.BeginUpdate();
            // After the chart is emptied, each static list entry is reset and the lists are
            // cleared; flight, conflict and note lists are resynced later in the build instead.
            _chart.RemoveAllVisualizers(true, true);

            for (int i = 0; i < _airwaysVisualizers.Count; i++)
            {
                _airwaysVisualizers[i].ResetTargetObject();
            }
            _airwaysVisualizers.Clear();

            for (int i = 0; i < _mapPointsVisualizers.Count; i++)
            {
                _mapPointsVisualizers[i].ResetTargetObject();
            }
            _mapPointsVisualizers.Clear();

            for (int i = 0; i < _volumesVisualizers.Count; i++)
            {
                _volumesVisualizers[i].ResetTargetObject();
            }
            _volumesVisualizers.Clear();

            for (int i = 0; i < _acgSpaceVolumesVisualizers.Count; i++)
            {
                _acgSpaceVolumesVisualizers[i].ResetTargetObject();
            }
            _acgSpaceVolumesVisualizers.Clear();

            for (int i = 0; i < _grid.Count; i++)
            {
                _grid[i].ResetTargetObject();
            }
            _grid.Clear();

            for (int i = 0; i < _latitudesCaptions.Count; i++)
            {
                _latitudesCaptions[i].ResetTargetObject();
            }
            _latitudesCaptions.Clear();

            for (int i = 0; i < _longitudesCaptions.Count; i++)
            {
                _longitudesCaptions[i].ResetTargetObject();
            }
            _longitudesCaptions.Clear();

            for (int i = 0; i < _mapObjectVisualizers.Count; i++)
            {
                _mapObjectVisualizers[i].ResetTargetObject();
            }
            _mapObjectVisualizers.Clear();

            GC.Collect();

            // Bounds and the centre point are read under the map lock so they come from one
            // consistent state of the map.
            lock (_map)
            {
                _map.UpdateBounds();
                Bounds bounds = _map.GetDimensions();

                // The first entry of the comma-separated ControlArea setting names the point that
                // the chart centres on. If the point is not found, the projection zero point is
                // used (taken by latitude and longitude: the zero point object keeps the X and Y
                // it had in the projection before it became the zero).
                Coordinate center = Map.FindPoint(Utils.Settings.ControlArea.Split(',')[0]);
                // If the ControlArea point is not on the map, the centre falls back to the
                // projection zero point.
                if (ReferenceEquals(null, center))
                {
                    center = Coordinate.FromGeographical(Coordinate.ZeroPoint.Latitude, Coordinate.ZeroPoint.Longitude);
                }

                ChartPoint centerPoint;
                if (ReferenceEquals(null, center))
                {
                    centerPoint = null;
                }
                else
                {
                    centerPoint = new ChartPoint(ChartUnit.Source, center.X, center.Y);
                }

                // Source bounds are the map extent; chart bounds have the same size with their
                // corner at the origin. Example: map X 1000..5000 and Y 200..1200 give chart
                // bounds 0..4000 by 0..1000.
                Bounds sourceBounds = new Bounds(bounds.MinX, bounds.MinY, bounds.MaxX, bounds.MaxY);
                Bounds chartBounds = new Bounds(0, 0, bounds.Width, bounds.Height);

                _chart.SetSourceAndChartBounds(sourceBounds, chartBounds, centerPoint);

                // A stored longitude of exactly 0 means no position yet, so both settings are set
                // to the middle of the axis value ranges. Example: X values 20..60 give 40. The
                // values are written into the settings, so later builds keep them.
                if (Utils.Settings.PelengatorLocationLongitude.Equals(0))
                {
                    Utils.Settings.PelengatorLocationLongitude = (_chart.AxisX.IntervalOfValues.Start + _chart.AxisX.IntervalOfValues.End)/2;
                    Utils.Settings.PelengatorLocationLatitude = (_chart.AxisY.IntervalOfValues.Start + _chart.AxisY.IntervalOfValues.End) / 2;
                }
            }

            // In async mode DoWork runs on a pool thread; BackgroundWorker raises the progress and
            // completion handlers through the synchronization context of the thread that started
            // it.
            if (async)
            {
                _createChartVisualizersBW.RunWorkerAsync();
            }
            else
            {
                // The inline path calls both handlers directly with a null sender and forwards
                // DoWork's result; any exception in DoWork then goes to the caller instead of the
                // completion handler.
                DoWorkEventArgs doWorkArgs = new DoWorkEventArgs(null);
                OnCreateChartVisualizersBWDoWork(null, doWorkArgs);
                OnCreateChartVisualizersBWRunWorkerCompleted(null, new RunWorkerCompletedEventArgs(doWorkArgs.Result, null, false));
            }
        }

        /// <summary>
        /// Builds every static visualizer while the chart is told not to take new ones: GIS
        /// objects, then, under the map lock, points, airways, volumes, A/C space volumes and
        /// border volumes, then grid, state border and notes. All of them get the chart through
        /// SetChart, meteo cell labels are added in OBREREN mode, and the list is sorted, refreshed
        /// in parallel and returned in e.Result. The completion handler adds the list to the chart
        /// in one batch.
        /// </summary>
        private void OnCreateChartVisualizersBWDoWork(object sender, DoWorkEventArgs e)
        {
            DateTime start = _startCreateChartVisualizers = DateTime.Now;

            // Only an initial capacity; the list grows past it if needed.
            List<Visualizer> allVisualizers = new List<Visualizer>(30000);

            _chart.DontAddVisualizers = true;

            // parallelRun is always true, so only the count chooses the path: under 80 objects
            // ParallelManager.For runs one delegate per object; 80 or more go to For2 in index
            // ranges, each range built in a local list and appended under one lock. Example: 50
            // points take the first path and 500 the second.
            bool parallelRun = true;
            const int minObjectsCountForParallelRun = 80;

            _createChartVisualizersBW.ReportProgress(0, "Загрузка географической подложки...");

            // The list was emptied in UpdateChart, so setting the capacity to the object count
            // only preallocates.
            _mapObjectVisualizers.Capacity = _gisMap.Objects.Count;

            lock (_gisMap)
            {
                if (!parallelRun || _gisMap.Objects.Count < minObjectsCountForParallelRun)
                {
                    ParallelManager.For(delegate(GisMapObject gisMapObject)
                        {
                            MapObjectVisualizer visualizer = CreateMapObjectVisualizer(gisMapObject, true, false);

                            // The list is locked because the delegates may run at the same time on
                            // several threads.
                            lock (_mapObjectVisualizers)
                            {
                                _mapObjectVisualizers.Add(visualizer);
                            }
                        }, _gisMap.Objects, "MapChartManager.CreateMapObjectVisualizers");
                }
                else
                {
                    int start2 = 0;
                    int end = _gisMap.Objects.Count;
                    ParallelManager.For2(start2, end, delegate(Tuple<int, int> t)
                        {
                            List<MapObjectVisualizer> visualizers = new List<MapObjectVisualizer>(t.Item2 - t.Item1);
                            for (int i = t.Item1; i < t.Item2; i++)
                            {
                                visualizers.Add(CreateMapObjectVisualizer(_gisMap.Objects[i], true, false));
                            }

                            lock (_mapObjectVisualizers)
                            {
                                _mapObjectVisualizers.AddRange(visualizers);
                            }
                        }, "MapChartManager.CreateMapObjectVisualizers");
                }
            }

            // The GIS visualizers go first into the combined list; order within it is settled
            // later by SortVisualizers.
            allVisualizers.AddRange(_mapObjectVisualizers);

            // The map lock is taken first and each collection lock inside it, so these locks are
            // always taken in the order map, then collection.
            lock (_map)
            {
                _createChartVisualizersBW.ReportProgress(0, "Загрузка точек...");

                // Capacity is taken from the count before the collection lock is held; the
                // collection is only read under its own lock below.
                _mapPointsVisualizers.Capacity = _map.Points.Count;

                lock (_map.Points)
                {
                    if (!parallelRun || _map.Points.Count < minObjectsCountForParallelRun)
                    {
                        ParallelManager.For(delegate(MapPoint mapPoint)
                            {
                                MapPointVisualizer visualizer = CreatePointVisualizer(mapPoint, true, false);

                                lock (_mapPointsVisualizers)
                                {
                                    _mapPointsVisualizers.Add(visualizer);
                                }
                            }, _map.Points, "MapChartManager.CreatePointVisualizers");
                    }
                    else
                    {
                        int start2 = 0;
                        int end = _map.Points.Count;
                        ParallelManager.For2(start2, end, delegate(Tuple<int, int> t)
                            {
                                List<MapPointVisualizer> visualizers = new List<MapPointVisualizer>(t.Item2 - t.Item1);
                                for (int i = t.Item1; i < t.Item2; i++)
                                {
                                    visualizers.Add(CreatePointVisualizer(_map.Points[i], true, false));
                                }

                                lock (_mapPointsVisualizers)
                                {
                                    _mapPointsVisualizers.AddRange(visualizers);
                                }
                            }, "MapChartManager.CreatePointVisualizers");
                    }
                }

                _createChartVisualizersBW.ReportProgress(0, "Загрузка трасс...");

                _airwaysVisualizers.Capacity = _map.Airways.Count;

                lock (_map.Airways)
                {
                    if (!parallelRun || _map.Airways.Count < minObjectsCountForParallelRun)
                    {
                        ParallelManager.For(delegate (Airway airway)
                            {
                                AirwayVisualizer visualizer = CreateAirwayVisualizer(airway, true, false);

                                lock (_airwaysVisualizers)
                                {
                                    _airwaysVisualizers.Add(visualizer);
                                }
                            }, _map.Airways, "MapChartManager.CreateAirwayVisualizers");
                    }
                    else
                    {
                        int start2 = 0;
                        int end = _map.Airways.Count;
                        ParallelManager.For2(start2, end, delegate(Tuple<int, int> t)
                            {
                                List<AirwayVisualizer> visualizers = new List<AirwayVisualizer>(t.Item2 - t.Item1);
                                for (int i = t.Item1; i < t.Item2; i++)
                                {
                                    visualizers.Add(CreateAirwayVisualizer(_map.Airways[i], true, false));
                                }

                                lock (_airwaysVisualizers)
                                {
                                    _airwaysVisualizers.AddRange(visualizers);
                                }
                            }, "MapChartManager.CreateAirwayVisualizers");
                    }
                }

                _createChartVisualizersBW.ReportProgress(0, "Загрузка зон...");

                _volumesVisualizers.Capacity = _map.Volumes.Count;

                lock (_map.Volumes)
                {
                    if (!parallelRun || _map.Volumes.Count < minObjectsCountForParallelRun)
                    {
                        ParallelManager.For(delegate (AirspaceVolume airspaceVolume)
                            {
                                AirspaceVolumeVisualizer visualizer = CreateVolumeVisualizer(airspaceVolume, true, false);

                                lock (_volumesVisualizers)
                                {
                                    _volumesVisualizers.Add(visualizer);
                                }
                            }, _map.Volumes, "MapChartManager.CreateVolumeVisualizers");
                    }
                    else
                    {
                        int start2 = 0;
                        int end = _map.Volumes.Count;
                        ParallelManager.For2(start2, end, delegate(Tuple<int, int> t)
                            {
                                List<AirspaceVolumeVisualizer> visualizers = new List<AirspaceVolumeVisualizer>(t.Item2 - t.Item1);
                                for (int i = t.Item1; i < t.Item2; i++)
                                {
                                    visualizers.Add(CreateVolumeVisualizer(_map.Volumes[i], true, false));
                                }

                                lock (_volumesVisualizers)
                                {
                                    _volumesVisualizers.AddRange(visualizers);
                                }
                            }, "MapChartManager.CreateVolumeVisualizers");
                    }
                }

                _createChartVisualizersBW.ReportProgress(0, "Загрузка пространства A/C...");

                _acgSpaceVolumesVisualizers.Capacity = _map.ACSpacesVolumes.Count;

                lock (_map.ACSpacesVolumes)
                {
                    if (!parallelRun || _map.ACSpacesVolumes.Count < minObjectsCountForParallelRun)
                    {
                        ParallelManager.For(delegate (AirspaceVolume airspaceVolume)
                            {
                                AirspaceVolumeVisualizer visualizer = CreateVolumeVisualizer(airspaceVolume, true, false);

                                lock (_acgSpaceVolumesVisualizers)
                                {
                                    _acgSpaceVolumesVisualizers.Add(visualizer);
                                }
                            }, _map.ACSpacesVolumes, "MapChartManager.CreateACSpacesVolumeVisualizers");
                    }
                    else
                    {
                        int start2 = 0;
                        int end = _map.ACSpacesVolumes.Count;
                        ParallelManager.For2(start2, end, delegate(Tuple<int, int> t)
                            {
                                List<AirspaceVolumeVisualizer> visualizers = new List<AirspaceVolumeVisualizer>(t.Item2 - t.Item1);
                                for (int i = t.Item1; i < t.Item2; i++)
                                {
                                    visualizers.Add(CreateVolumeVisualizer(_map.ACSpacesVolumes[i], true, false));
                                }

                                lock (_acgSpaceVolumesVisualizers)
                                {
                                    _acgSpaceVolumesVisualizers.AddRange(visualizers);
                                }
                            }, "MapChartManager.CreateACSpacesVolumeVisualizers");
                    }
                }

                // Border-space volume visualizers go into _volumesVisualizers, so they take part
                // in restriction updates and are counted with the ordinary volumes.
                _createChartVisualizersBW.ReportProgress(0, "Загрузка пространства приграничной полосы...");

                lock (_map.BorderSpacesVolumes)
                {
                    if (!parallelRun || _map.BorderSpacesVolumes.Count < minObjectsCountForParallelRun)
                    {
                        ParallelManager.For(delegate (AirspaceVolume airspaceVolume)
                            {
                                AirspaceVolumeVisualizer visualizer = CreateVolumeVisualizer(airspaceVolume, true, false);

                                lock (_volumesVisualizers)
                                {
                                    _volumesVisualizers.Add(visualizer);
                                }
                            }, _map.BorderSpacesVolumes, "MapChartManager.BorderSpacesVolumesVisualizers");
                    }
                    else
                    {
                        int start2 = 0;
                        int end = _map.BorderSpacesVolumes.Count;
                        ParallelManager.For2(start2, end, delegate(Tuple<int, int> t)
                            {
                                List<AirspaceVolumeVisualizer> visualizers = new List<AirspaceVolumeVisualizer>(t.Item2 - t.Item1);
                                for (int i = t.Item1; i < t.Item2; i++)
                                {
                                    visualizers.Add(CreateVolumeVisualizer(_map.BorderSpacesVolumes[i], true, false));
                                }

                                lock (_volumesVisualizers)
                                {
                                    _volumesVisualizers.AddRange(visualizers);
                                }
                            }, "MapChartManager.BorderSpacesVolumesVisualizers");
                    }
                }
            }

            // These lists are read after the parallel stages have finished, so no more additions
            // race with the copy.
            allVisualizers.AddRange(_mapPointsVisualizers);
            allVisualizers.AddRange(_airwaysVisualizers);
            allVisualizers.AddRange(_volumesVisualizers);
            lock (_acgSpaceVolumesVisualizers)
            {
                allVisualizers.AddRange(_acgSpaceVolumesVisualizers);
            }

            _createChartVisualizersBW.ReportProgress(0, "Создание географической сетки...");
            // Besides lines, this fills the latitude and longitude caption lists that
            // UpdateLatLongCaptionsPositions works on.
            CreateGridVisualizers(_grid, _latitudesCaptions, _longitudesCaptions);
            allVisualizers.AddRange(_grid);

            _createChartVisualizersBW.ReportProgress(0, "Загрузка участков госграницы...");
            allVisualizers.AddRange(CreateStateBorderVisualizers());

            _createChartVisualizersBW.ReportProgress(0, "Загрузка формуляров...");
            // The note handler is detached while the note list is rebuilt and attached again
            // after, which also leaves exactly one subscription however often the chart is
            // rebuilt.
            Note.Notes.AfterChanged -= OnNotesAfterChanged;
            _notesVisualizers.Clear();
            for (int i = 0; i < Note.Notes.Count; i++)
            {
                _notesVisualizers.Add(CreateNoteVisualizer(Note.Notes[i], false));
            }
            allVisualizers.AddRange(_notesVisualizers);
            Note.Notes.AfterChanged += OnNotesAfterChanged;

            _createChartVisualizersBW.ReportProgress(0, "Проставление Chart-а...");
            // Every visualizer gets the chart with all four flags false; the actual add to the
            // chart happens in the completion handler through AddRange.
            for (int i = 0; i < allVisualizers.Count; i++)
            {
                allVisualizers[i].SetChart(_chart, false, false, false, false);
            }

            // Meteo labels come after this loop because CreateMeteoGridCellsLabels calls SetChart
            // itself; with false it neither refreshes them nor adds them to the chart.
            if (RunSettings.Settings.IsOBREREN)
            {
                _createChartVisualizersBW.ReportProgress(0, "Загрузка метео-сетки...");
                allVisualizers.AddRange(CreateMeteoGridCellsLabels(false));
            }

            _createChartVisualizersBW.ReportProgress(0, "Сортировка объектов...");
            // Sorting happens before refresh, so the refresh pass and the later batch add both see
            // the sorted order.
            Visualizer.SortVisualizers(allVisualizers, false);

            DateTime now = DateTime.Now;
            string text = string.Format("Создание объектов выполнено за {0} мс.", (now - start).TotalMilliseconds);
            _createChartVisualizersBW.ReportProgress(0, text);
            Console.WriteLine("\r\n####### " + text);

            start = DateTime.Now;
            _createChartVisualizersBW.ReportProgress(0, "Refresh объектов..." + allVisualizers.Count);

            // Refresh runs over the whole sorted list through ParallelManager, after every
            // visualizer has its chart.
            ParallelManager.For<Visualizer>(delegate (Visualizer v)
                {
                    v.Refresh();
                }, allVisualizers, "MapChartManager.VisualizersRefresh");
            
            now = DateTime.Now;
            text = string.Format("Refresh объектов выполнен за {0} мс.", (now - start).TotalMilliseconds);
            _createChartVisualizersBW.ReportProgress(0, text);
            Console.WriteLine("####### " + text);

            // The completion handler reads this list; on the inline path UpdateChart forwards it
            // directly.
            e.Result = allVisualizers;
        }

        /// <summary>
        /// Every ReportProgress call in DoWork passes a string, so UserState is never null here.
        /// </summary>
        private void OnCreateChartVisualizersBWProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            _chart.StatusText = e.UserState.ToString();
        }

        /// <summary>
        /// Finishes a build. It adds the created visualizers in one batch, applies layer
        /// visibility, zooms, syncs selected routes, flight spots and conflicts, and closes the
        /// update begun in UpdateChart. Any failure there is logged, and the remaining steps still
        /// run: events are hooked, the restriction task is queued, the map-initialized event is
        /// raised and two delayed background updates are scheduled. If DoWork threw in async mode,
        /// reading e.Result rethrows its error wrapped in a TargetInvocationException, which is
        /// caught and logged.
        /// </summary>
        private void OnCreateChartVisualizersBWRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                List<Visualizer> visualizers = e.Result as List<Visualizer>;
                _chart.StatusText = "Добавление объектов на карту..." + visualizers.Count;
                // The flag set in DoWork is cleared before the batch add of the visualizers it
                // held back.
                _chart.DontAddVisualizers = false;
                _chart.AddRange(visualizers, false);
                _chart.StatusText = "Применение текущих параметров отображения слоев объектов...";
                _chart.ApplyAllGroupsVisibility(false);
                TimeSpan ts = DateTime.Now - _startCreateChartVisualizers;
                _chart.StatusText = "Инициализация карты завершена за " + ts.TotalSeconds.ToString("0.0");
                string text = string.Format("Инициализация карты завершена за {0} мс.", ts.TotalMilliseconds);
                Console.WriteLine("####### " + text + "\r\n\r\n");

                // In OBREREN mode a first zoom step below 1 means that Fit would zoom out past 1:1, so
                // the zoom is pinned to 1 instead.
                if (RunSettings.Settings.IsOBREREN && _chart.ZoomValues.Count > 0 && _chart.ZoomValues[0] < 1)
                {
                    _chart.Zoom = 1;
                }
                else
                {
                    _chart.Fit();
                }

                // Selected routes are synced before spots; conflicts are then rebuilt from the
                // current conflict list.
                OnSelectedFlightsAfterChanged(null, null);
                OnFlightsAfterChanged(null, null);
                // ListOperation.SyncRequired with the conflict list as sender makes the handler replace
                // every conflict visualizer.
                OnConflictsChanged(FlightManager.Conflicts, new ListEventArgs(ListOperation.SyncRequired, null, -1));

                // This closes the BeginUpdate made in UpdateChart.
                _chart.EndUpdate(false);
            }
            catch (Exception exc)
            {
                Utils.Log.Add(exc);
            }

            // Event hooks come after the first full sync, so handlers only ever patch a chart that
            // is already complete.
            InitializeEvents();

            // With true, only the next minute's task is queued; restrictions are not computed now.
            UpdateRestrictions(true);
            Manager.RaiseMapWindowInitializedEvent();
            // About 50 ms later, on the chart's thread through ChartGuiUtils.Invoke, a background
            // update starts and the view scrolls to its default; a second task about 50 ms after
            // that starts one more background update.
            Manager.ScheduleHandler.AddTask(new Action(() =>
                {
                    ChartGuiUtils.Invoke(_chart, new Action(() =>
                        {
                            _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
                            _chart.ScrollToDefault();
                            Manager.ScheduleHandler.AddTask(new Action(() =>
                                {
                                    ChartGuiUtils.Invoke(_chart, new Action(() =>
                                        {
                                            _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
                                        }), false);
                                }), DateTime.Now.Add(TimeSpan.FromMilliseconds(50)));
                        }), false);
                }), DateTime.Now.Add(TimeSpan.FromMilliseconds(50)));
        }

        /// <summary>
        /// Collects caption and note visualizers from the given list and, recursively, from all
        /// their descendants through Childs. Each level's matches come before those of the next
        /// level, and the recursion ends at a level with no children.
        /// </summary>
        private List<Visualizer> GetCaptionsAndNotes(List<Visualizer> visualizers)
        {
            List<Visualizer> allCaptionsAndNotes = new List<Visualizer>();

            allCaptionsAndNotes.AddRange(visualizers.FindAll(v => (v is CaptionVisualizer) || (v is NoteVisualizer)));

            // Children of the whole level are gathered into one list, so the next call handles one
            // full level at a time.
            List<Visualizer> childs = new List<Visualizer>();
            for (int i = 0; i < visualizers.Count; i++)
            {
                childs.AddRange(visualizers[i].Childs);
            }

            if (childs.Count > 0)
            {
                allCaptionsAndNotes.AddRange(GetCaptionsAndNotes(childs));
            }

            return allCaptionsAndNotes;
        }

        /// <summary>
        /// The parameterless form is the scheduled callback: it updates restrictions now and queues
        /// the next run.
        /// </summary>
        private void UpdateRestrictions()
        {
            UpdateRestrictions(false);
        }

        /// <summary>
        /// Cancels the pending task, optionally updates now, and queues the next run at the start
        /// of the next minute. Example: at 10:15:42.3, one minute later is 10:16:42.3, cut to
        /// 10:16:00, so runs line up on whole minutes.
        /// </summary>
        private void UpdateRestrictions(bool onlyAddTask)
        {
            Manager.ScheduleHandler.RemoveTask(_updateRestrictionsTask);

            if (!onlyAddTask)
            {
                // true asks for a chart update only if something changed; null means every
                // visualizer is checked.
                UpdateRestrictions(true, null);
            }

            DateTime showUpdateTime = DateTime.Now.Add(TimeSpan.FromMinutes(1));
            // Rebuilding from the date, hour and minute drops both seconds and milliseconds.
            showUpdateTime = (showUpdateTime.Date + new TimeSpan(showUpdateTime.Hour, showUpdateTime.Minute, 0));

            Manager.ScheduleHandler.AddTask(_updateRestrictionsTask = new ScheduleTask(UpdateRestrictions, showUpdateTime));
        }

        /// <summary>
        /// Re-evaluates time-based restrictions at Manager.CurrentUTCTime. A null list means all
        /// objects; otherwise only visualizers whose target is in the list by reference. Volume,
        /// airway and point visualizers report whether anything changed; then every active chart
        /// visualizer of those three kinds with a matching target is refreshed. A background update
        /// starts only when updateChart is true and some restriction changed.
        /// </summary>
        public void UpdateRestrictions(bool updateChart, System.Collections.IList list)
        {
            DateTime currentTime = Manager.CurrentUTCTime;
            bool needUpdateChart = false;

            lock (_volumesVisualizers)
            {
                for (int i = 0; i < _volumesVisualizers.Count; i++)
                {
                    try
                    {
                        // Each visualizer is handled in its own try, so one failure is logged and
                        // the rest still update.
                        if (ReferenceEquals(null, list) || Utils.ContainsByRE(list, _volumesVisualizers[i].AirspaceVolume))
                        {
                            // The call comes before the || so it runs for every visualizer, even
                            // after a change has already been found.
                            needUpdateChart = _volumesVisualizers[i].UpdateRestriction(currentTime) || needUpdateChart;
                        }
                    }
                    catch (Exception e)
                    {
                        Utils.Log.Add("UpdateRestriction для _volumesVisualizers", e);
                    }
                }
            }

            lock (_airwaysVisualizers)
            {
                for (int i = 0; i < _airwaysVisualizers.Count; i++)
                {
                    try
                    {
                        if (ReferenceEquals(null, list) || Utils.ContainsByRE(list, _airwaysVisualizers[i].Airway))
                        {
                            needUpdateChart = _airwaysVisualizers[i].UpdateRestriction(currentTime) || needUpdateChart;
                        }
                    }
                    catch (Exception e)
                    {
                        Utils.Log.Add("UpdateRestriction для _airwaysVisualizers", e);
                    }
                }
            }

            lock (_mapPointsVisualizers)
            {
                for (int i = 0; i < _mapPointsVisualizers.Count; i++)
                {
                    try
                    {
                        if (ReferenceEquals(null, list) || Utils.ContainsByRE(list, _mapPointsVisualizers[i].MapPoint))
                        {
                            needUpdateChart = _mapPointsVisualizers[i].UpdateRestriction(currentTime) || needUpdateChart;
                        }
                    }
                    catch (Exception e)
                    {
                        Utils.Log.Add("UpdateRestriction для _mapPointsVisualizers", e);
                    }
                }
            }

            // This pass covers everything on the chart, not only this class's lists, so other
            // instances of these types with a matching target are refreshed too.
            lock (_chart.ActiveVisualizers)
            {
                for (int i = 0; i < _chart.ActiveVisualizers.Count; i++)
                {
                    var visualizer = _chart.ActiveVisualizers[i];
                    // With a list given, visualizers whose target is not in it are skipped before
                    // any type test.
                    if (!ReferenceEquals(null, list) && !Utils.ContainsByRE(list, (visualizer.TargetObject)))
                    {
                        continue;
                    }

                    try
                    {
                        if (visualizer is MapPointVisualizer)
                        {
                            visualizer.Refresh(true);
                        }
                        if (visualizer is AirwayVisualizer)
                        {
                            visualizer.Refresh(true);
                        }
                        if (visualizer is AirspaceVolumeVisualizer)
                        {
                            visualizer.Refresh(true);
                        }
                    }
                    catch (Exception e)
                    {
                        Utils.Log.Add("UpdateRestriction для _chart.ActiveVisualizers", e);
                    }
                }
            }

            // Restriction changes made with updateChart false are left on the chart until some
            // later update draws them.
            if (updateChart)
            {
                if (needUpdateChart)
                {
                    _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
                }
            }
        }

        /// <summary>
        /// Mirrors a change of the conflict list in _conflictsVisualizers. Add attaches one new
        /// visualizer. AddRange, RemoveRange, Clearance and SyncRequired wrap their work in one
        /// BeginUpdate/EndUpdate when more than two visualizers take part, and then pass false as
        /// SetChart's second argument instead of true. Example: AddRange of 3 conflicts is batched;
        /// 2 are attached one by one.
        /// </summary>
        private void OnConflictsChanged(object sender, ListEventArgs e)
        {
            System.Collections.IList conflicts;
            bool canBeginUpdatedChart = false;
            Visualizer visualizer;
            switch (e.Operation)
            {
                case ListOperation.Add:
                    // e.Target must be a Conflict; CreateConflictVisualizer picks the flight or
                    // zone visualizer.
                    visualizer = CreateConflictVisualizer(e.Target as Conflict);
                    visualizer.SetChart(_chart, true);
                    _conflictsVisualizers.Add(visualizer);
                    break;
                case ListOperation.AddRange:
                    conflicts = e.Target as System.Collections.IList;
                    // e.Target must be an IList for the range cases; anything else gives a null
                    // list here.
                    canBeginUpdatedChart = conflicts.Count > 2;
                    if (canBeginUpdatedChart)
                    {
                        _chart.BeginUpdate();
                    }
                    foreach (Conflict conflict in conflicts)
                    {
                        visualizer = CreateConflictVisualizer(conflict);
                        visualizer.SetChart(_chart, !canBeginUpdatedChart);
                        _conflictsVisualizers.Add(visualizer);
                    }
                    if (canBeginUpdatedChart)
                    {
                        _chart.EndUpdate();
                    }
                    break;
                case ListOperation.Remove:
                    // Remove requires the lists to be in step: a conflict with no visualizer makes
                    // the handler throw InvalidOperationException.
                    Visualizer existsVisualizer = _conflictsVisualizers.Find(v => v.TargetObject == e.Target);
                    if (ReferenceEquals(null, existsVisualizer))
                    {
                        throw new InvalidOperationException("Conflict Visualizers not syncronized");
                    }

                    // canBeginUpdatedChart is still false in this case, so true is always passed.
                    existsVisualizer.SetChart(null, !canBeginUpdatedChart);
                    existsVisualizer.ResetTargetObject();
                    _conflictsVisualizers.Remove(existsVisualizer);
                    break;
                case ListOperation.RemoveRange:
                    conflicts = e.Target as System.Collections.IList;
                    // Unlike Remove, RemoveRange skips conflicts that have no visualizer.
                    canBeginUpdatedChart = conflicts.Count > 2;
                    if (canBeginUpdatedChart)
                    {
                        _chart.BeginUpdate();
                    }
                    foreach (Conflict conflict in (e.Target as System.Collections.IList))
                    {
                        existsVisualizer = _conflictsVisualizers.Find(v => v.TargetObject == conflict);
                        if (ReferenceEquals(null, existsVisualizer)) continue;

                        existsVisualizer.SetChart(null, !canBeginUpdatedChart);
                        existsVisualizer.ResetTargetObject();
                        _conflictsVisualizers.Remove(existsVisualizer);
                    }
                    if (canBeginUpdatedChart)
                    {
                        _chart.EndUpdate();
                    }
                    break;
                // The threshold counts the visualizers being removed.
                case ListOperation.Clearance:
                    canBeginUpdatedChart = _conflictsVisualizers.Count > 2;
                    if (canBeginUpdatedChart)
                    {
                        _chart.BeginUpdate();
                    }
                    foreach (Visualizer v in _conflictsVisualizers)
                    {
                        v.SetChart(null, !canBeginUpdatedChart);
                        v.ResetTargetObject();
                    }
                    _conflictsVisualizers.Clear();
                    if (canBeginUpdatedChart)
                    {
                        _chart.EndUpdate();
                    }
                    break;
                // The new content is read from the sender, which must be the conflict list itself.
                case ListOperation.SyncRequired:
                    // For ListOperation.SyncRequired the new contents come from the sender, not from
                    // e.Target; the initial call in the completion handler depends on this.
                    conflicts = sender as System.Collections.IList;
                    // The threshold counts removals and additions together. Example: 1 old
                    // visualizer plus 2 new conflicts makes 3, so the work is batched.
                    canBeginUpdatedChart = _conflictsVisualizers.Count + conflicts.Count > 2;
                    if (canBeginUpdatedChart)
                    {
                        _chart.BeginUpdate();
                    }
                    foreach (Visualizer v in _conflictsVisualizers)
                    {
                        v.SetChart(null, !canBeginUpdatedChart);
                        v.ResetTargetObject();
                    }
                    _conflictsVisualizers.Clear();
                    foreach (Conflict conflict in conflicts)
                    {
                        visualizer = CreateConflictVisualizer(conflict);
                        visualizer.SetChart(_chart, !canBeginUpdatedChart);
                        _conflictsVisualizers.Add(visualizer);
                    }
                    if (canBeginUpdatedChart)
                    {
                        _chart.EndUpdate();
                    }
                    break;
            }
        }

        /// <summary>
        /// Mirrors a change in one watched map collection in its visualizer list. The sender is
        /// matched by reference to Volumes, ACSpacesVolumes, Points or Airways; an unknown sender
        /// changes no list. A background chart update is started after every call, matched or not.
        /// </summary>
        private void OnMapObjectsChanged(object sender, ListEventArgs e)
        {
            System.Collections.IList visualizers = null;
            // A match on Volumes is kept because the else-if chain below tests only the other
            // three collections.
            if (ReferenceEquals(sender, _map.Volumes))
            {
                visualizers = _volumesVisualizers;
            }

            if (ReferenceEquals(sender, _map.ACSpacesVolumes))
            {
                visualizers = _acgSpaceVolumesVisualizers;
            }
            else if (ReferenceEquals(sender, _map.Points))
            {
                visualizers = _mapPointsVisualizers;
            }
            else if (ReferenceEquals(sender, _map.Airways))
            {
                visualizers = _airwaysVisualizers;
            }

            if (!ReferenceEquals(null, visualizers))
            {
                switch (e.Operation)
                {
                    // A single added object gets a visualizer built with refresh and attached at
                    // once.
                    case ListOperation.Add:
                        {
                            Visualizer visualizer = CreateVisualizer(e.Target, true, true);
                            visualizer.SetChart(_chart, true);
                            visualizers.Add(visualizer);
                        }
                        break;
                    // Range additions are built without refresh, given the chart with all flags
                    // false, refreshed, and then added to the chart in one AddRange.
                    case ListOperation.AddRange:
                        {
                            List<Visualizer> tmp = new List<Visualizer>();
                            foreach (object o in (e.Target as System.Collections.IList))
                            {
                                Visualizer visualizer = CreateVisualizer(o, true, false);
                                visualizer.SetChart(_chart, false, false, false, false);
                                tmp.Add(visualizer);
                                visualizers.Add(visualizer);
                            }
                            tmp.ForEach(vv=>vv.Refresh());
                            _chart.AddRange(tmp, true);
                        }
                        break;
                    // Only the first visualizer with the same target is removed; the break stops
                    // the scan there.
                    case ListOperation.Remove:
                        for (int i = 0; i < visualizers.Count; i++)
                        {
                            Visualizer v = (Visualizer) visualizers[i];
                            if (ReferenceEquals(e.Target, v.TargetObject))
                            {
                                v.SetChart(null, true);
                                v.ResetTargetObject();
                                visualizers.RemoveAt(i);
                                break;
                            }
                        }
                        break;
                    // For each removed object one matching visualizer is dropped; objects with
                    // none are passed over.
                    case ListOperation.RemoveRange:
                        foreach (object o in (e.Target as System.Collections.IList))
                        {
                            for (int i = 0; i < visualizers.Count; i++)
                            {
                                Visualizer v = (Visualizer) visualizers[i];
                                if (ReferenceEquals(o, v.TargetObject))
                                {
                                    v.SetChart(null, true);
                                    v.ResetTargetObject();
                                    visualizers.RemoveAt(i);
                                    break;
                                }
                            }
                        }
                        break;
                    // The visualizer goes to e.Index when that is inside the list, otherwise to
                    // the end. Example: with 5 entries, index 3 inserts and index 7 appends.
                    case ListOperation.Insert:
                        {
                            Visualizer visualizer = CreateVisualizer(e.Target, true, true);
                            visualizer.SetChart(_chart, true);

                            if (e.Index < visualizers.Count)
                            {
                                visualizers.Insert(e.Index, visualizer);
                            }
                            else
                            {
                                visualizers.Add(visualizer);
                            }
                        }
                        break;
                    // Every visualizer of the list is detached and reset before the list is
                    // emptied.
                    case ListOperation.Clearance:
                        foreach (Visualizer v in visualizers)
                        {
                            v.SetChart(null, true);
                            v.ResetTargetObject();
                        }
                        visualizers.Clear();
                        break;
                    // Reconciles the list with the sender's full content: visualizers whose target
                    // is gone are dropped, existing ones are reused, missing ones are created, and
                    // the list is rebuilt in the sender's order. Example: sender [A, B] with list
                    // [vB, vC] drops vC, creates vA and leaves [vA, vB]. An object listed twice in
                    // the sender gets the same visualizer twice.
                    case ListOperation.SyncRequired:
                        _chart.BeginUpdate();

                        // The sender must be the IList that changed.
                        System.Collections.IList list = (System.Collections.IList) sender;
                        List<Visualizer> removedVisualizers = new List<Visualizer>();
                        List<Visualizer> addedVisualizers = new List<Visualizer>();
                        for (int i = 0; i < visualizers.Count; i++)
                        {
                            Visualizer visualizer = (Visualizer) visualizers[i];
                            object o = visualizer.TargetObject;
                            bool exists = false;
                            for (int j = 0; j < list.Count; j++)
                            {
                                if (ReferenceEquals(o, list[j]))
                                {
                                    exists = true;
                                    break;
                                }
                            }
                            if (!exists)
                            {
                                removedVisualizers.Add(visualizer);
                            }
                        }
                        List<Visualizer> tmpVisualizers = new List<Visualizer>();
                        for (int i = 0; i < list.Count; i++)
                        {
                            object o = list[i];
                            Visualizer visualizer = null;
                            for (int j = 0; j < visualizers.Count; j++)
                            {
                                if (ReferenceEquals(o, ((Visualizer)visualizers[j]).TargetObject))
                                {
                                    visualizer = (Visualizer) visualizers[j];
                                    break;
                                }
                            }

                            // New visualizers are created without refresh and are refreshed
                            // together below, before the batch add.
                            if (ReferenceEquals(null, visualizer))
                            {
                                visualizer = CreateVisualizer(o, true, false);
                                visualizer.SetChart(_chart, false, false, false, false);
                                addedVisualizers.Add(visualizer);
                            }

                            tmpVisualizers.Add(visualizer);
                        }

                        // Dropped visualizers are detached before the new ones are added, all
                        // inside the same update.
                        foreach (Visualizer v in removedVisualizers)
                        {
                            v.SetChart(null, false);
                            v.ResetTargetObject();
                        }
                        addedVisualizers.ForEach(vv => vv.Refresh());
                        _chart.AddRange(addedVisualizers, false);

                        // The list is emptied and refilled in place because it is the same
                        // instance that the public getters hand out.
                        visualizers.Clear();
                        foreach (Visualizer v in tmpVisualizers)
                        {
                            visualizers.Add(v);
                        }

                        _chart.EndUpdate(false);
                        break;
                }
            }
            // Runs even when no list matched the sender.
            _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
        }

        /// <summary>
        /// Mirrors Note.Notes changes in _notesVisualizers. e.Target is read both as one Note and
        /// as a List&lt;Note&gt;; each case uses the form it expects. New note visualizers are
        /// created with the default flag, so each is attached to the chart when made. Removed ones
        /// are hidden, detached, reset and dropped.
        /// </summary>
        private void OnNotesAfterChanged(object sender, ListEventArgs e)
        {
            Note note = e.Target as Note;
            List<Note> notes = e.Target as List<Note>;
            switch (e.Operation)
            {
                // Only one of note and notes can be non-null for a given Target.
                case ListOperation.Add:
                    _notesVisualizers.Add(CreateNoteVisualizer(note));
                    break;
                // The range must be exactly a List<Note>, since the as cast gives null for any
                // other list type.
                case ListOperation.AddRange:
                    foreach (Note n in notes)
                    {
                        _notesVisualizers.Add(CreateNoteVisualizer(n));
                    }
                    break;
                // A note with no visualizer is ignored.
                case ListOperation.Remove:
                    {
                        NoteVisualizer existsVisualizer = _notesVisualizers.Find(nv => ReferenceEquals(nv.Note, note));
                        if (ReferenceEquals(null, existsVisualizer)) break;

                        existsVisualizer.Visible = false;
                        existsVisualizer.SetChart(null, true);
                        existsVisualizer.ResetTargetObject();
                        _notesVisualizers.Remove(existsVisualizer);
                    }
                    break;
                case ListOperation.RemoveRange:
                    foreach (Note n in (e.Target as List<Note>))
                    {
                        NoteVisualizer existsVisualizer = _notesVisualizers.Find(nv => ReferenceEquals(nv.Note, n));
                        if (ReferenceEquals(null, existsVisualizer)) continue;

                        existsVisualizer.Visible = false;
                        existsVisualizer.SetChart(null, true);
                        existsVisualizer.ResetTargetObject();
                        _notesVisualizers.Remove(existsVisualizer);
                    }
                    break;
                // Inserted notes are appended; the insert position is not kept in the visualizer
                // list.
                case ListOperation.Insert:
                    // A count of zero or less means e.Target is one Note; otherwise it is the list
                    // of inserted notes.
                    if (e.Count <= 0)
                    {
                        _notesVisualizers.Add(CreateNoteVisualizer(note));
                        break;
                    }
                    foreach (Note n in notes)
                    {
                        _notesVisualizers.Add(CreateNoteVisualizer(n));
                    }
                    break;
                case ListOperation.Clearance:
                    for (int i = 0; i < _notesVisualizers.Count; i++)
                    {
                        _notesVisualizers[i].Visible = false;
                        _notesVisualizers[i].SetChart(null, true);
                        _notesVisualizers[i].ResetTargetObject();
                    }
                    _notesVisualizers.Clear();
                    break;
                // Everything is dropped and rebuilt from Note.Notes, whatever e carries.
                case ListOperation.SyncRequired:
                    for (int i = 0; i < _notesVisualizers.Count; i++)
                    {
                        _notesVisualizers[i].Visible = false;
                        _notesVisualizers[i].SetChart(null, true);
                        _notesVisualizers[i].ResetTargetObject();
                    }
                    _notesVisualizers.Clear();
                    for (int i = 0; i < Note.Notes.Count; i++)
                    {
                        _notesVisualizers.Add(CreateNoteVisualizer(Note.Notes[i]));
                    }
                    break;
            }
        }

        /// <summary>
        /// Rebuilds one label visualizer per MeteoGridCell.Cells entry; with the meteo layer off it
        /// returns an empty list and leaves old labels alone. Old labels are detached, reset and
        /// dropped first. With addToChart they are refreshed, added to the chart in one batch and a
        /// background update starts; without it, as in the chart build, the caller refreshes and
        /// adds them.
        /// </summary>
        public List<Visualizer> CreateMeteoGridCellsLabels(bool addToChart)
        {
            if (!RunSettings.Settings.SupportKhabMeteoLayer)
            {
                return new List<Visualizer>();
            }

            for (int i = 0; i < _meteoGridCellsVisualizers.Count; i++)
            {
                _meteoGridCellsVisualizers[i].SetChart(null, false);
                _meteoGridCellsVisualizers[i].ResetTargetObject();
            }
            _meteoGridCellsVisualizers.Clear();

            List<MeteoGridCellVisualizer> visualizers = new List<MeteoGridCellVisualizer>();
            for (int i = 0; i < MeteoGridCell.Cells.Count; i++)
            {
                MeteoGridCellVisualizer visualizer = CreateMeteoGridCellVisualizer(MeteoGridCell.Cells[i]);
                // Unlike most SetChart calls here, the last flag is true for these labels.
                visualizer.SetChart(_chart, false, false, false, true);
                visualizers.Add(visualizer);
            }
            _meteoGridCellsVisualizers.AddRange(visualizers);

            if (addToChart)
            {
                visualizers.ForEach(v => v.Refresh());
                _chart.AddRange(visualizers.ConvertAll<Visualizer>(v => v), false);
                _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
            }

            // ConvertAll makes a new list, so changes to the returned list do not touch
            // _meteoGridCellsVisualizers.
            return visualizers.ConvertAll(v => (Visualizer)v);
        }

        /// <summary>
        /// Refreshes every meteo cell label; a redraw starts only when some label's caption is
        /// visible. Each cell is handled in its own try, so one failure is logged and the rest
        /// continue.
        /// </summary>
        public void UpdateMeteoGridCells()
        {
            if (!RunSettings.Settings.SupportKhabMeteoLayer)
            {
                return;
            }

            bool needUpdateChart = false;
            for (int i = 0; i < _meteoGridCellsVisualizers.Count; i++)
            {
                try
                {
                    _meteoGridCellsVisualizers[i].Refresh();
                    if (!ReferenceEquals(null, _meteoGridCellsVisualizers[i].CaptionVisualizer))
                    {
                        // Once true, the || short-circuits and Visible is no longer read, but
                        // Refresh above still runs for every cell.
                        needUpdateChart = needUpdateChart || _meteoGridCellsVisualizers[i].CaptionVisualizer.Visible;
                    }
                }
                catch (Exception e)
                {
                    Utils.Log.Add(e);
                }
            }

            if (needUpdateChart)
            {
                _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
            }
        }

        /// <summary>
        /// Starts drawing a vector at the mouse point: the pending input action is cleared, a
        /// zero-length vector is attached with both ends at the clicked source point, and the chart
        /// begins dragging its second end. The method returns while the drag is still going on.
        /// </summary>
        public VectorVisualizer AddVector(ChartMouseEventArgs e)
        {
            Chart.InputAction = null;

            VectorVisualizer visualizer = CreateVectorVisualizer();
            // Both ends are the same point, so the vector gets its length from the drag that
            // follows.
            visualizer.SetPoint1Point2(new ChartPoint(ChartUnit.Source, e.XOnSource, e.YOnSource), new ChartPoint(ChartUnit.Source, e.XOnSource, e.YOnSource), false);
            visualizer.SetChart(_chart, true);

            // The drag moves visualizer.Second, the end set as Point2 here.
            _chart.StartDrag(visualizer.Second, null);

            return visualizer;
        }

        /// <summary>
        /// Replaces the meteo data layer for one height and forecast. The old data visualizers are
        /// detached and reset inside their own update, the new layer is read from MeteoStorage, one
        /// visualizer per entry is created and given the chart, refreshed in parallel while the
        /// chart holds back new visualizers, then added in one batch before a background update.
        /// Any failure is logged.
        /// </summary>
        public void ShowMeteoLayer(int height, int forecast)
        {
            try
            {
                _chart.BeginUpdate();

                for (int i = 0; i < _meteoCellDataVisualizers.Count; i++)
                {
                    _meteoCellDataVisualizers[i].SetChart(null, false);
                    _meteoCellDataVisualizers[i].ResetTargetObject();
                }
                _meteoCellDataVisualizers.Clear();

                _chart.EndUpdate(false);

                // Each entry pairs a coordinate with its meteo cell; the visualizer takes the
                // whole tuple.
                List<Tuple<Coordinate, BaseMeteoCell>> triplets = MeteoStorage.MeteoDataStorage.GetLayer(height, forecast);

                List<Visualizer> visualizers = new List<Visualizer>();
                for (int i = 0; i < triplets.Count; i++)
                {
                    MeteoCellDataVisualizer meteoCellDataVisualizer = CreateMeteoCellDataVisualizer(triplets[i]);
                    // These data visualizers get the chart with the last two flags true.
                    meteoCellDataVisualizer.SetChart(_chart, false, false, true, true);
                    visualizers.Add(meteoCellDataVisualizer);

                    _meteoCellDataVisualizers.Add(meteoCellDataVisualizer);
                }

                // The chart holds back new visualizers during the parallel refresh; the flag is
                // cleared right before the batch add.
                _chart.DontAddVisualizers = true;

                // One processor is left free, with at least one thread. Example: 8 processors give
                // 7 threads, 1 processor gives 1.
                int threadsCount = Math.Max(1, Environment.ProcessorCount - 1);
                ParallelManager.For(threadsCount, delegate (Visualizer visualizer)
                    {
                        visualizer.Refresh();
                    }, visualizers, "MapChartManager.ShowMeteoLayer.VisualizersRefresh");

                _chart.DontAddVisualizers = false;
                _chart.AddRange(visualizers, true);

                _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
            }
            catch (Exception e)
            {
                Utils.Log.Add(e);
            }
        }

        /// <summary>
        /// Only the first call does anything: it binds a new visualizer to the Pelengator.Current
        /// of that moment and attaches it. Later calls, including every pelengator event, leave it
        /// as it is.
        /// </summary>
        public void UpdatePelengator()
        {
            if (ReferenceEquals(null, _pelengatorVisualizer))
            {
                _pelengatorVisualizer = CreatePelengatorVisualizer(Pelengator.Current);
                _pelengatorVisualizer.SetChart(_chart, true);
            }
        }

        /// <summary>
        /// Converts flight points to drawing points from each point's X and Y; a null list throws
        /// ArgumentNullException and an empty list gives an empty one.
        /// </summary>
        public static List<PointF> FlightPointsToPoints(List<FlightPoint> flightPoints)
        {
            if (ReferenceEquals(null, flightPoints)) throw new ArgumentNullException("flightPoints");

            // double to float keeps about 7 significant digits, so very large coordinates lose
            // their lower digits.
            return flightPoints.ConvertAll(p => new PointF((float)p.Point.X, (float)p.Point.Y));
        }

        #region Create Visualizers

        /// <summary>
        /// Chooses a factory by the runtime type of the target, testing in the fixed order shown;
        /// the first match wins, which matters only if one listed type derives from another.
        /// isBackground and refresh are used only for points, airways, volumes and GIS objects.
        /// </summary>
        public Visualizer CreateVisualizer(object targetObject, bool isBackground, bool refresh)
        {
            MapPoint mapPoint = targetObject as MapPoint;
            if (!ReferenceEquals(null, mapPoint))
            {
                return CreatePointVisualizer(mapPoint, isBackground, refresh);
            }

            Airway airway = targetObject as Airway;
            if (!ReferenceEquals(null, airway))
            {
                return CreateAirwayVisualizer(airway, isBackground, refresh);
            }

            AirspaceVolume airspaceVolume = targetObject as AirspaceVolume;
            if (!ReferenceEquals(null, airspaceVolume))
            {
                return CreateVolumeVisualizer(airspaceVolume, isBackground, refresh);
            }

            GisMapObject gisMapObject = targetObject as GisMapObject;
            if (!ReferenceEquals(null, gisMapObject))
            {
                return CreateMapObjectVisualizer(gisMapObject, isBackground, refresh);
            }

            Flight flight = targetObject as Flight;
            if (!ReferenceEquals(null, flight))
            {
                return CreateFlightRouteVisualizer(flight);
            }

            FlightRoute flightRoute = targetObject as FlightRoute;
            if (!ReferenceEquals(null, flightRoute))
            {
                return CreateRouteVisualizer(flightRoute);
            }

            Conflict conflict = targetObject as Conflict;
            if (!ReferenceEquals(null, conflict))
            {
                return CreateConflictVisualizer(conflict);
            }

            MeteoGridCell meteoCell = targetObject as MeteoGridCell;
            if (!ReferenceEquals(null, meteoCell))
            {
                return CreateMeteoGridCellVisualizer(meteoCell);
            }

            Tuple<Coordinate, BaseMeteoCell> t = targetObject as Tuple<Coordinate, BaseMeteoCell>;
            if (!ReferenceEquals(null, t))
            {
                return CreateMeteoCellDataVisualizer(t);
            }

            Note note = targetObject as Note;
            if (!ReferenceEquals(null, note))
            {
                return CreateNoteVisualizer(note);
            }

            // Any other type, and a null target, gives null.
            return null;
        }

        /// <summary>
        /// The point is assigned in the initializer and again after the background flag is set:
        /// through the property when refresh is true, through SetMapPoint with false otherwise.
        /// </summary>
        public MapPointVisualizer CreatePointVisualizer(MapPoint point, bool isBackground, bool refresh)
        {
            MapPointVisualizer mapPointVisualizer = new MapPointVisualizer { MapPoint = point };
            mapPointVisualizer.SetIsBackground(isBackground, false);
            if (refresh)
            {
                mapPointVisualizer.MapPoint = point;
            }
            else
            {
                mapPointVisualizer.SetMapPoint(point, false);
            }

            return mapPointVisualizer;
        }

        public AirwayVisualizer CreateAirwayVisualizer(Airway airway, bool isBackground, bool refresh)
        {
            AirwayVisualizer airwayVisualizer = new AirwayVisualizer { Airway = airway };
            airwayVisualizer.SetIsBackground(isBackground, false);
            if (refresh)
            {
                airwayVisualizer.Airway = airway;
            }
            else
            {
                airwayVisualizer.SetAirway(airway, false);
            }

            return airwayVisualizer;
        }

        /// <summary>
        /// Unlike the point and airway factories, the volume is assigned only once, after the
        /// background flag is set.
        /// </summary>
        public AirspaceVolumeVisualizer CreateVolumeVisualizer(AirspaceVolume volume, bool isBackground, bool refresh)
        {
            AirspaceVolumeVisualizer volumeVisualizer = new AirspaceVolumeVisualizer();
            volumeVisualizer.SetIsBackground(isBackground, false);

            if (refresh)
            {
                volumeVisualizer.AirspaceVolume = volume;
            }
            else
            {
                volumeVisualizer.SetAirspaceVolume(volume, false);
            }

            return volumeVisualizer;
        }

        public MapObjectVisualizer CreateMapObjectVisualizer(GisMapObject mapObject, bool isBackground, bool refresh)
        {
            MapObjectVisualizer mapObjectVisualizer = new MapObjectVisualizer { MapObject = mapObject };
            mapObjectVisualizer.SetIsBackground(isBackground, false);
            if (refresh)
            {
                mapObjectVisualizer.SetMapObject(mapObject, false);
            }
            else
            {
                mapObjectVisualizer.MapObject = mapObject;
            }

            return mapObjectVisualizer;
        }

        /// <summary>
        /// These factories only construct and bind; the caller attaches the result with SetChart.
        /// </summary>
        public FlightRouteVisualizer CreateFlightRouteVisualizer(Flight flight)
        {
            return new FlightRouteVisualizer { Flight = flight };
        }
        
        public RouteVisualizer CreateRouteVisualizer(FlightRoute flightRoute)
        {
            return new RouteVisualizer { FlightRoute = flightRoute };
        }

        public FlightSpotsVisualizer CreateFlightSpotsVisualizer(Flight flight)
        {
            return new FlightSpotsVisualizer { Flight = flight };
        }

        /// <summary>
        /// FlightConflict gets a flight visualizer; any other conflict is cast to ZoneConflict with
        /// as, so a conflict of some other subtype passes null to the zone visualizer.
        /// </summary>
        public Visualizer CreateConflictVisualizer(Conflict conflict)
        {
            Visualizer conflictVisualizer;
            if (conflict is FlightConflict)
            {
                conflictVisualizer = new FlightConflictVisualizer(conflict as FlightConflict);
            }
            else
            {
                conflictVisualizer = new ZoneConflictVisualizer(conflict as ZoneConflict);
            }

            return conflictVisualizer;
        }

        public MeteoGridCellVisualizer CreateMeteoGridCellVisualizer(MeteoGridCell meteoCell)
        {
            return new MeteoGridCellVisualizer { MeteoCell = meteoCell };
        }

        public VectorVisualizer CreateVectorVisualizer()
        {
            return new VectorVisualizer();
        }

        public PelengatorVisualizer CreatePelengatorVisualizer(Pelengator pelengator)
        {
            return new PelengatorVisualizer {Pelengator = pelengator};
        }

        public MeteoCellDataVisualizer CreateMeteoCellDataVisualizer(Tuple<Coordinate, BaseMeteoCell> meteoCell)
        {
            return new MeteoCellDataVisualizer {MeteoCell = meteoCell};
        }

        /// <summary>
        /// Picks the visualizer class from the note type; a null note or an unlisted type gives
        /// null. Setup runs between BeginUpdate and EndUpdate; the "Notes" group name lets group
        /// visibility switch all notes together. With setChartAndUpdate false, as in the chart
        /// build, the chart is not set here and the same false goes to EndUpdate.
        /// </summary>
        public NoteVisualizer CreateNoteVisualizer(Note note, bool setChartAndUpdate=true)
        {
            if (ReferenceEquals(null, note))
            {
                return null;
            }

            NoteVisualizer noteVisualizer = null;

            switch (note.Type)
            {
                case NoteType.Default:
                    noteVisualizer = new DefaultNoteVisualizer();
                    break;
                case NoteType.ZoneCaption:
                    noteVisualizer = new ZoneCaptionNoteVisualizer();
                    break;
                case NoteType.Meteo:
                    noteVisualizer = new MeteoNoteVisualizer();
                    break;
                case NoteType.Flight:
                    noteVisualizer = new FlightNoteVisualizer();
                    break;
            }
            if (!ReferenceEquals(null, noteVisualizer))
            {
                noteVisualizer.BeginUpdate();
                noteVisualizer.Note = note;
                noteVisualizer.GroupName = "Notes";
                if (setChartAndUpdate)
                {
                    noteVisualizer.SetChart(_chart, false);
                }
                noteVisualizer.EndUpdate(setChartAndUpdate);
            }

            return noteVisualizer;
        }

        /// <summary>
        /// Builds the graticule lines and degree captions over the map extent rounded outward to
        /// whole degrees; for example, 43.2°..51.7° becomes 43°..52°. In OBREREN mode the extent is
        /// taken from the FirKorBorder1 volumes only.
        /// </summary>
        public List<Visualizer> CreateGridVisualizers(List<Visualizer> grid, List<CaptionVisualizer> latitudesCaptions, List<CaptionVisualizer> longitudesCaptions)
        {
            // The map's geographic extent is the default; in OBREREN mode it is replaced by the
            // extent of the FIR-type volumes.
            Bounds geo = _map.GetGeographicDimensions(false);

            List<AirspaceVolume> volumes;
            if (RunSettings.Settings.IsOBREREN)
            {
                volumes = _map.Volumes.FindAll(v => v.Type == VolumeType.FIR);
                geo = ZENDALOR.Map.GetGeoDimensions(volumes);
            }

            // Rounding outward keeps every grid line on a whole degree plus a multiple of the
            // step.
            geo.MinX = Math.Floor(geo.MinX);
            geo.MaxX = Math.Ceiling(geo.MaxX);
            geo.MinY = Math.Floor(geo.MinY);
            geo.MaxY = Math.Ceiling(geo.MaxY);

            // Both steps come from settings and must be positive, or the loops below never end.
            double latStep = RunSettings.Settings.GridLatitudeStep;
            double lonStep = RunSettings.Settings.GridLongitudeStep;

            List<List<PointF>> grids = new List<List<PointF>>();
            List<List<PointF>> lonParts = new List<List<PointF>>();
            List<List<PointF>> latParts = new List<List<PointF>>();

            List<Tuple<double, double, string, System.Drawing.ContentAlignment>> captions = new List<Tuple<double, double, string, System.Drawing.ContentAlignment>>();
            List<Tuple<double, double, string, System.Drawing.ContentAlignment>> lonCaptionsList = new List<Tuple<double, double, string, System.Drawing.ContentAlignment>>();
            List<Tuple<double, double, string, System.Drawing.ContentAlignment>> latCaptionsList = new List<Tuple<double, double, string, System.Drawing.ContentAlignment>>();

            // The two delegates each write only their own lists, meridians in one and parallels in
            // the other, so they need no lock; the merge below relies on Execute returning after
            // both have finished.
            ParallelManager.Execute("GeographicBoundaryParts",
                delegate
                    {
                        // One meridian per lonStep from MinX to MaxX; each runs from MinY up to
                        // MaxY + latStep. Example: 43°..52° with a 1° step gives 11 points per
                        // meridian, ending at 53°.
                        for (double geoLongitude = geo.MinX; geoLongitude <= geo.MaxX; geoLongitude += lonStep)
                        {
                            List<PointF> lonPart = new List<PointF>();

                            for (double geoLatitude = geo.MinY; geoLatitude <= geo.MaxY + latStep; geoLatitude += latStep)
                            {
                                Coordinate c = Coordinate.FromGeographical(geoLatitude, geoLongitude);
                                lonPart.Add(new PointF((float) c.X, (float) c.Y));
                            }

                            lonParts.Add(lonPart);
                        }

                        // Longitude captions come at every whole degree, not every lonStep, up to
                        // MaxX + lonStep: one at MinY aligned TopCenter and one at MaxY aligned
                        // BottomCenter. Example: 30°..40° with lonStep 2 gives 13 longitudes and
                        // 26 captions.
                        for (double geoLongitude = geo.MinX; geoLongitude <= geo.MaxX + lonStep; geoLongitude += 1)
                        {
                            Coordinate c = Coordinate.FromGeographical(geo.MinY, geoLongitude);
                            // "00" formatting pads one-digit degrees, so 7 prints as 07°.
                            lonCaptionsList.Add(new Tuple<double, double, string, System.Drawing.ContentAlignment>(c.X, c.Y, c.Longitude.ToString("00") + "°",  System.Drawing.ContentAlignment.TopCenter));
                            c = Coordinate.FromGeographical(geo.MaxY, geoLongitude);
                            lonCaptionsList.Add(new Tuple<double, double, string, System.Drawing.ContentAlignment>(c.X, c.Y, c.Longitude.ToString("00") + "°", System.Drawing.ContentAlignment.BottomCenter));
                        }
                    },
                delegate
                    {
                        // One parallel per latStep from MinY to MaxY; each runs from MinX to MaxX
                        // + lonStep so it reaches the right caption column.
                        for (double geoLatitude = geo.MinY; geoLatitude <= geo.MaxY; geoLatitude += latStep)
                        {
                            List<PointF> latPart = new List<PointF>();

                            for (double geoLongitude = geo.MinX; geoLongitude <= geo.MaxX + lonStep; geoLongitude += lonStep)
                            {
                                Coordinate c = Coordinate.FromGeographical(geoLatitude, geoLongitude);
                                latPart.Add(new PointF((float) c.X, (float) c.Y));
                            }

                            latParts.Add(latPart);
                        }
                        // Latitude captions are placed at every whole degree: one at MinX aligned
                        // MiddleRight and one at MaxX + lonStep aligned MiddleLeft.
                        for (double geoLatitude = geo.MinY; geoLatitude <= geo.MaxY + latStep; geoLatitude += 1)
                        {
                            Coordinate c = Coordinate.FromGeographical(geoLatitude, geo.MinX);
                            latCaptionsList.Add(new Tuple<double, double, string, System.Drawing.ContentAlignment>(c.X, c.Y, c.Latitude.ToString("00") + "°", System.Drawing.ContentAlignment.MiddleRight));
                            c = Coordinate.FromGeographical(geoLatitude, geo.MaxX + lonStep);
                            latCaptionsList.Add(new Tuple<double, double, string, System.Drawing.ContentAlignment>(c.X, c.Y, c.Latitude.ToString("00") + "°", System.Drawing.ContentAlignment.MiddleLeft));
                        }
                    });

            grids.AddRange(lonParts);
            grids.AddRange(latParts);
            captions.AddRange(lonCaptionsList);
            captions.AddRange(latCaptionsList);

            // All grid captions share this one style object: dark blue text in a 12 pt font of the
            // style's own family.
            CaptionStyle captionStyle = new CaptionStyle(int.MaxValue, null, new BrushInfo(Color.DarkBlue), null, null, 0, double.MaxValue);
            captionStyle.Font.Font = new Font(captionStyle.Font.Font.FontFamily, 12.0f);

            List<Visualizer> visualizers = new List<Visualizer>();

            // Captions and lines are added to the shared list under a lock, because the delegates
            // run in parallel; each caption also goes to the latitude or longitude caption list.
            ParallelManager.For(delegate(Tuple<double, double, string, System.Drawing.ContentAlignment> tuple)
                {
                    CaptionVisualizer visualizer = new CaptionVisualizer
                        {
                            IsBackground = true,
                            CanSelect = false,
                            Text = tuple.Item3,
                            Point = new ChartPoint(ChartUnit.Source, tuple.Item1, tuple.Item2),
                            Style = captionStyle,
                            Alignment = tuple.Item4,
                            GroupName = "GeographicBoundary[Captions]"
                        };

                    lock (visualizers)
                    {
                        visualizers.Add(visualizer);
                        // Alignment alone decides the list: TopCenter and BottomCenter are
                        // longitudes, every other alignment is a latitude;
                        // UpdateLatLongCaptionsPositions relies on the same split.
                        if (tuple.Item4 == System.Drawing.ContentAlignment.TopCenter || tuple.Item4 == System.Drawing.ContentAlignment.BottomCenter)
                            longitudesCaptions.Add(visualizer);
                        else
                            latitudesCaptions.Add(visualizer);
                    }
                }, captions, "MapChartManager.CreateGridCaptionsVisualizers");

            // One PolylineStyle built from the geographic boundary line style is shared by every
            // grid line.
            LineStyle lineStyle = MapChartStyle.MapChart.Another.GeographicBoundary;
            PolylineStyle style = new PolylineStyle(lineStyle.ZIndex, lineStyle.Pen, null, 0, double.MaxValue);
            ParallelManager.For(delegate(List<PointF> part)
                {
                    PolylineVisualizer visualizer = new PolylineVisualizer
                        {
                            ZoomIndependent = true,
                            IsBackground = true,
                            CanSelect = false,
                            ZIndex = lineStyle.ZIndex,
                            GroupName = "GeographicBoundary",
                            Style = style
                        };
                    // Each polyline gets the points of one meridian or parallel as computed above.
                    visualizer.Points.AddRange(part);

                    lock (visualizers)
                    {
                        visualizers.Add(visualizer);
                    }
                }, grids, "MapChartManager.CreateGridVisualizers");

            // Lines and captions are appended to the caller's grid list and also returned; the
            // caption lists are appended to, not cleared, here.
            grid.AddRange(visualizers);

            return visualizers;
        }

        /// <summary>
        /// Moves grid captions to the edges of the visible area. The view area is taken in zoomed
        /// chart units, shrunk by 40 on each side and converted to source units. Each longitude
        /// caption is moved to the latitude of the top or bottom edge at its own longitude, and
        /// each latitude caption to the longitude of the left or right edge at its own latitude.
        /// Regions are then rebuilt inside one chart update.
        /// </summary>
        public void UpdateLatLongCaptionsPositions()
        {
            // Nothing is moved before the chart is initialized or while either caption list is
            // empty.
            if (!_chart.Initialized || _longitudesCaptions.Count == 0 || _latitudesCaptions.Count == 0)
            {
                return;
            }

            // Insetting in screen-scale units keeps captions 40 units inside the visible edge at
            // any zoom. Example: a view 0..800 wide becomes 40..760.
            ChartRectangle screenChartRectangle = _chart.Convert(ChartUnit.ZoomedChart, _chart.GetViewArea());
            screenChartRectangle.Min.X += (40);
            screenChartRectangle.Min.Y += (40);
            screenChartRectangle.Max.X -= (40);
            screenChartRectangle.Max.Y -= (40);

            ChartRectangle chartRectangle = _chart.Convert(ChartUnit.Source, screenChartRectangle);

            Coordinate p;
            Coordinate coordinate;
            // Edge points are built on the projection zero's X or Y, so the latitude or longitude
            // read from them is that of the edge on the central axis.
            Coordinate axes = Coordinate.Projection.Zero;

            _chart.BeginUpdate();

            for (int i = 0; i < _longitudesCaptions.Count; i++)
            {
                CaptionVisualizer captionVisualizer = _longitudesCaptions[i];
                p = new Coordinate(captionVisualizer.Point.X, captionVisualizer.Point.Y);
                // TopCenter captions go to the rectangle's Min.Y edge and BottomCenter captions to
                // Max.Y.
                if (captionVisualizer.Alignment == System.Drawing.ContentAlignment.TopCenter)
                {
                    coordinate = new Coordinate(axes.X, chartRectangle.Min.Y);
                    coordinate = Coordinate.FromGeographical(coordinate.Latitude, p.Longitude);
                    captionVisualizer.SetPoint(new ChartPoint(ChartUnit.Source, coordinate.X, coordinate.Y), false);
                    continue;
                }
                coordinate = new Coordinate(axes.X, chartRectangle.Max.Y);
                coordinate = Coordinate.FromGeographical(coordinate.Latitude, p.Longitude);
                captionVisualizer.SetPoint(new ChartPoint(ChartUnit.Source, coordinate.X, coordinate.Y), false);
            }

            for (int i = 0; i < _latitudesCaptions.Count; i++)
            {
                CaptionVisualizer captionVisualizer = _latitudesCaptions[i];
                p = new Coordinate(captionVisualizer.Point.X, captionVisualizer.Point.Y);
                // MiddleRight captions go to the Min.X edge and MiddleLeft captions to Max.X.
                if (captionVisualizer.Alignment == System.Drawing.ContentAlignment.MiddleRight)
                {
                    coordinate = new Coordinate(chartRectangle.Min.X, axes.Y);
                    coordinate = Coordinate.FromGeographical(p.Latitude, coordinate.Longitude);
                    captionVisualizer.SetPoint(new ChartPoint(ChartUnit.Source, coordinate.X, coordinate.Y), false);
                    continue;
                }
                coordinate = new Coordinate(chartRectangle.Max.X, axes.Y);
                coordinate = Coordinate.FromGeographical(p.Latitude, coordinate.Longitude);
                captionVisualizer.SetPoint(new ChartPoint(ChartUnit.Source, coordinate.X, coordinate.Y), false);
            }

            // Regions are rebuilt after all captions have moved, and EndUpdate then applies the
            // whole change once.
            _latitudesCaptions.ForEach(v=>v.GetRegions(true));
            _longitudesCaptions.ForEach(v => v.GetRegions(true));

            _chart.EndUpdate();
        }

        /// <summary>
        /// Builds one red dash-dot polyline, 2 wide at z-index 200, per state border ring of the
        /// map. The result is not kept in any field here, so these lines leave the chart only when
        /// UpdateChart clears it.
        /// </summary>
        public List<PolylineVisualizer> CreateStateBorderVisualizers()
        {
            List<PolylineVisualizer> visualizers = new List<PolylineVisualizer>();
            for (int i = 0; i < _map.StateBorder.Count; i++)
            {
                PolylineVisualizer polylineVisualizer = new PolylineVisualizer
                {
                    Style = new PolylineStyle(0, new PenInfo(Color.Red, 2, 0x0001, 0xF18F, System.Drawing.Drawing2D.DashStyle.DashDot), null, 0, double.MaxValue),
                    IsBackground = true,
                    GroupName = "Госграница",
                    ZIndex = 200
                };

                // Coordinates are converted to drawing points by
                // ZENDALOR.Map.CoordinatesToPointsF.
                polylineVisualizer.Points.List.AddRange(ZENDALOR.Map.CoordinatesToPointsF(_map.StateBorder[i]));

                visualizers.Add(polylineVisualizer);
            }

            return visualizers;
        }

        /// <summary>
        /// Works as a toggle for editing meteo cells. With a session open it commits it through
        /// FillMeteoGridCells. Otherwise it takes the bounds of the FIR volume with the given code,
        /// rounded out to whole degrees, and lays a selectable polygon over every 1/2° by 1/3°
        /// sub-cell, top row first and left to right, then adds them in one batch. Any exception,
        /// such as no matching volume, is swallowed and leaves no session.
        /// </summary>
        public void CreateCells()
        {
            if (_cellsVisualizers.Count > 0)
            {
                FillMeteoGridCells();
                return;
            }

            try
            {
                AirspaceVolume kabAirspace;
                // The volume list is locked during the search because other code locks the same
                // list while changing it.
                lock (ZENDALOR.Manager.Map.Volumes)
                {
                    kabAirspace = ZENDALOR.Manager.Map.Volumes.Find(v => (v.Type == VolumeType.FIR) && (v.Code == "УХХХ"));
                }

                Bounds geo = ZENDALOR.Map.GetGeoDimensions(new[] { kabAirspace });

                geo.MinX = Math.Floor(geo.MinX);
                geo.MaxX = Math.Ceiling(geo.MaxX);
                geo.MinY = Math.Floor(geo.MinY);
                geo.MaxY = Math.Ceiling(geo.MaxY);

                // The sub-cell counts are reset here, so FillMeteoGridCells always sees the values
                // the cells were built with.
                _longitudeSubCellsCount = 2;
                _latitudeSubCellsCount = 3;

                // Each whole degree holds 2 columns and 3 rows, six sub-cells in all.
                double longStep = 1D / _longitudeSubCellsCount;
                double latStep = 1D / _latitudeSubCellsCount;

                MeteoGridCellStyle cellStyle = MapChartStyle.MapChart.Volumes.Cell;
                cellStyle.GetBorderPen(true);

                // i counts rows and j columns within a degree, wrapping at 3 and 2; starting from
                // whole-degree bounds, row 0 is the top of each degree and column 0 its west edge.
                int i = -1;
                int j = 0;
                // Rows run from the top latitude down; after rounding, MaxY is a whole degree, so
                // each group of three rows fills one degree.
                for (double geoLatitude = geo.MaxY; geoLatitude >= geo.MinY; geoLatitude -= latStep)
                {
                    i++;
                    if (i == _latitudeSubCellsCount)
                    {
                        i = 0;
                    }

                    j = -1;
                    for (double geoLongitude = geo.MinX; geoLongitude <= geo.MaxX; geoLongitude += longStep)
                    {
                        j++;
                        if (j == _longitudeSubCellsCount)
                        {
                            j = 0;
                        }

                        // index = i * 2 + j spans 0..5 and picks one letter from the six-letter
                        // string. Example: third row, second column gives 2 * 2 + 1 = 5.
                        int index = i * _longitudeSubCellsCount + j;
                        // The 0.1 makes the three rows of one degree share the latitude number:
                        // rows at 50.0, 49.67 and 49.33 all truncate to 49 and give 82 - 49 = 33.
                        // Columns at 130.0 and 130.5 both give 193 - 130 = 63, so such a cell's
                        // code starts with 33063.
                        string code = (82 - (int)(geoLatitude - 0.1)).ToString("00") + "0" + (193 - (int)geoLongitude).ToString("00") + "[" + "АБВГДЕ"[index] + "]";

                        // Each cell becomes a new Cell-type volume that belongs to no map
                        // collection; it lives only in the polygon's Tag.
                        AirspaceVolume volume = new AirspaceVolume { Type = VolumeType.Cell };
                        ((AirspaceElement)volume).Code = code;
                        // The variable that held the FIR volume is reused for the cell; the FIR is
                        // no longer needed once bounds are known.
                        kabAirspace = volume;
                        // The ring runs top-left, bottom-left, bottom-right, top-right and back to
                        // top-left, so Border[0] is the top-left corner that FillMeteoGridCells
                        // reads.
                        kabAirspace.Border.AddRange(new[]
                                                {
                                                    Coordinate.FromGeographical(geoLatitude, geoLongitude),
                                                    Coordinate.FromGeographical(geoLatitude - latStep, geoLongitude),
                                                    Coordinate.FromGeographical(geoLatitude - latStep, geoLongitude + longStep),
                                                    Coordinate.FromGeographical(geoLatitude, geoLongitude + longStep),
                                                    Coordinate.FromGeographical(geoLatitude, geoLongitude)});

                        // The group name marks cell polygons for ProcessCells; Tag carries the
                        // cell volume for FillMeteoGridCells.
                        PolylineVisualizer cellVisualizer = new PolylineVisualizer
                        {
                            GroupName = "Метеосетка",
                            CanBePolygon = true,
                            IsBackground = false,
                            CanSelect = true,
                            ZIndex = 1000,
                            Tag = kabAirspace
                        };
                        cellVisualizer.Points.List.AddRange(ZENDALOR.Map.CoordinatesToPointsF(kabAirspace.Border.List));
                        // Each cell gets the chart with the last two flags true; they are added in
                        // one batch after the loop.
                        cellVisualizer.SetChart(_chart, false, false, true, true);
                        _cellsVisualizers.Add(cellVisualizer);
                    }
                }

                _chart.AddRange(_cellsVisualizers, true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Commits the editing session: every cell polygon whose border colour equals the cell
        /// style's pen colour becomes a MeteoGridCell with the cell's code, top-left corner and
        /// 1/2° by 1/3° size. All polygons are then removed, which ends the session, and
        /// MeteoGridCell.Cells is replaced inside BeginUpdate/EndUpdate.
        /// </summary>
        public void FillMeteoGridCells()
        {
            MeteoGridCellStyle meteoCellStyle = MapChartStyle.MapChart.Volumes.Cell;
            PenInfo pen = meteoCellStyle.GetBorderPen(true);

            List<MeteoGridCell> cells = new List<MeteoGridCell>();
            // ProcessCells switches a cell's colour between the pen colour and Transparent, so the
            // pen colour marks the chosen cells.
            foreach (PolylineVisualizer visualizer in _cellsVisualizers)
            {
                if(visualizer.Style.BorderPen.Color == pen.Color)
                {
                    cells.Add(new MeteoGridCell { Code = (visualizer.Tag as AirspaceVolume).Code, LeftUpCorner = (visualizer.Tag as AirspaceVolume).Border[0], Width = 1D / _longitudeSubCellsCount, Height = 1D / _latitudeSubCellsCount });
                }
            }

            for (int i = 0; i < _cellsVisualizers.Count; i++)
            {
                _cellsVisualizers[i].SetChart(null, false);
                _cellsVisualizers[i].ResetTargetObject();
            }
            _cellsVisualizers.Clear();

            // Clear and AddRange run between BeginUpdate and EndUpdate on the cell list.
            MeteoGridCell.Cells.BeginUpdate();
            MeteoGridCell.Cells.Clear();
            MeteoGridCell.Cells.AddRange(cells);
            MeteoGridCell.Cells.EndUpdate();
        }

        /// <summary>
        /// Toggles the cells under the mouse between chosen and not chosen. Nothing happens without
        /// an open session or when no hit visualizer is in the cell group; otherwise each hit
        /// cell's border colour flips between the pen colour and Transparent and chart regions are
        /// updated.
        /// </summary>
        public void ProcessCells(ChartMouseEventArgs e)
        {
            if (_cellsVisualizers.Count == 0)
            {
                return;
            }

            // The group name set in CreateCells separates cell polygons from other hit
            // visualizers.
            List<Visualizer> cellVisualizers = e.Visualizers.FindAll(v => v.GroupName == "Метеосетка");
            if (cellVisualizers.Count == 0)
            {
                return;
            }

            MeteoGridCellStyle meteoCellStyle = MapChartStyle.MapChart.Volumes.Cell;
            PenInfo pen = meteoCellStyle.GetBorderPen(true);
            foreach (PolylineVisualizer v in cellVisualizers)
            {
                // Example: a transparent cell becomes the pen colour, and clicking it again makes
                // it transparent.
                v.Style.BorderPen.Color = v.Style.BorderPen.Color == pen.Color ? Color.Transparent : pen.Color;
            }

            _chart.UpdateRegions();
        }

        #endregion

        #region Выделение и парение объектов

        /// <summary>
        /// One entry per selected object, matched by reference; each entry lists the callers
        /// (appenders) that asked for the selection, and the object stays selected until the last
        /// of them releases it.
        /// </summary>
        private EventedList<SelectObjectinfo> _selectionList = new EventedList<SelectObjectinfo>();
        public EventedList<SelectObjectinfo> SelectionList
        {
            get { return _selectionList; }
            set { _selectionList = value; }
        }

        /// <summary>
        /// Scrolls the view to an object. A flight uses its spots visualizer, or its route
        /// visualizer when the spots one is missing or hidden; a hidden spots visualizer is still
        /// used if no route is found. Airway segments, flight points and coordinates give a source
        /// point directly. Anything else uses the centre of the first visualizer's bounds; null, no
        /// visualizer or empty bounds leave the view unchanged.
        /// </summary>
        public void CenterByObject(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return;
            }

            ChartPoint point = null;

            List<Visualizer> visualizers = _chart.GetVisualizersByTargetObject(obj);
            Visualizer first = visualizers.Count > 0 ? visualizers[0] : null;

            // For flights the visualizer found by target is replaced by a search of the active
            // visualizers.
            if (obj is Flight)
            {
                List<Visualizer> allVisualizers = _chart.ActiveVisualizers;
                for (int i = 0; i < allVisualizers.Count; i++)
                {
                    Visualizer tmpVisualizer = allVisualizers[i];
                    if ((tmpVisualizer is FlightSpotsVisualizer) && ReferenceEquals(obj, tmpVisualizer.TargetObject))
                    {
                        first = tmpVisualizer;
                        break;
                    }
                }

                if (ReferenceEquals(null, first) || !first.Visible)
                {
                    for (int i = 0; i < allVisualizers.Count; i++)
                    {
                        Visualizer tmpVisualizer = allVisualizers[i];
                        if ((tmpVisualizer is FlightRouteVisualizer) && ReferenceEquals(obj, tmpVisualizer.TargetObject))
                        {
                            first = tmpVisualizer;
                            break;
                        }
                    }
                }
            }
            else if (obj is AirwaySegment)
            {
                // Segment midpoint example: Begin (100, 200) and End (300, 600) give (200, 400).
                AirwaySegment segment = obj as AirwaySegment;
                point = new ChartPoint(ChartUnit.Source, (segment.Begin.X + segment.End.X)/2, (segment.Begin.Y + segment.End.Y)/2);
            }
            else if (obj is FlightPoint)
            {
                FlightPoint flightPoint = obj as FlightPoint;
                point = new ChartPoint(ChartUnit.Source, flightPoint.Point.X, flightPoint.Point.Y);
            }
            else if (obj is Coordinate)
            {
                Coordinate coord = obj as Coordinate;
                point = new ChartPoint(ChartUnit.Source, coord.X, coord.Y);
            }

            // Without a direct point the centre comes from visualizer bounds, which need a
            // visualizer and non-empty bounds.
            if (ReferenceEquals(null, point))
            {
                if (ReferenceEquals(null, first))
                {
                    return;
                }

                RectangleF rect = first.Bounds;
                if (rect.IsEmpty)
                {
                    return;
                }

                // Visualizer bounds are in chart units, not user units, so the point is created in
                // ChartUnit.Chart100.
                point = new ChartPoint(ChartUnit.Chart100, (rect.Left + rect.Right)/2, (rect.Top + rect.Bottom)/2);
            }

            // Both centring paths end in the same manual view-area change.
            _chart.SetViewArea(point, ChangeShowBoundsReason.Manual, true, false);
        }

        /// <summary>
        /// Marks an object as selected for a caller. A repeat for an object already selected only
        /// records the caller again, and the same caller may be recorded more than once. A first
        /// selection records the chart's visualizers for the object, split by IsBackground, and for
        /// some types draws a highlight copy in Select state on top. With setToCenter the view then
        /// scrolls to a visualizer chosen by the object's type.
        /// </summary>
        public SelectObjectinfo SelectObject(object obj, object appender, bool setToCenter)
        {
            // Lookup is by reference, so an equal but different object starts its own selection.
            SelectObjectinfo selectObjectinfo = _selectionList.Find(si => ReferenceEquals(si.Object, obj));
            if (!ReferenceEquals(null, selectObjectinfo))
            {
                // Each Add here needs its own UnSelectObject call before the selection ends.
                selectObjectinfo.Appenders.Add(appender);
            }
            else
            {
                // Background and non-background visualizers of the object are passed separately to
                // SelectObjectinfo.
                List<Visualizer> visualizers = _chart.GetVisualizersByTargetObject(obj);
                selectObjectinfo = new SelectObjectinfo(obj, appender,
                                                               visualizers.FindAll(vv => vv.IsBackground),
                                                               visualizers.FindAll(vv => !vv.IsBackground));

                _selectionList.Add(selectObjectinfo);

                Visualizer visualizer = null;
                if (obj is AirwaySegment)
                {
                    AirwaySegment segment = obj as AirwaySegment;
                    visualizer = new LineVisualizer
                                     {
                                         Style = new LineStyle(1000, new PenInfo(Color.Red, 3, 0x0001, 0xFFFF, System.Drawing.Drawing2D.DashStyle.Solid), 0, double.MaxValue),
                                         Point1 = new ChartPoint(ChartUnit.Source, segment.Begin.X, segment.Begin.Y),
                                         Point2 = new ChartPoint(ChartUnit.Source, segment.End.X, segment.End.Y)
                                     };

                }
                else if (obj is FlightRoute)
                {
                    visualizer = CreateRouteVisualizer(obj as FlightRoute);
                }
                else if (obj is MeteoGridCell)
                {
                    visualizer = CreateMeteoGridCellVisualizer(obj as MeteoGridCell);
                }
                else if (obj is AirspaceVolume)
                {
                    visualizer = CreateVolumeVisualizer(obj as AirspaceVolume, false, true);
                }
                else if (obj is MapPoint)
                {
                    visualizer = CreatePointVisualizer(obj as MapPoint, false, true);
                }
                else if (obj is Airway)
                {
                    visualizer = CreateAirwayVisualizer(obj as Airway, false, true);
                }
                else if (obj is GisMapObject)
                {
                    visualizer = CreateMapObjectVisualizer(obj as GisMapObject, false, true);
                }

                // The copy is made non-background and non-selectable, so it draws above the map
                // and clicks pass through it.
                if (!ReferenceEquals(null, visualizer))
                {
                    visualizer.SetIsBackground(false, false);
                    visualizer.SetCanSelect(false, false);
                    visualizer.SetShowState(VisualizerShowState.Select, false);
                    visualizer.SetChart(_chart, true, true, false, false);
                    selectObjectinfo.AppendedVisualizers.Add(visualizer);
                }
            }
            
            // Without a highlight copy, the existing active visualizers are switched to Select
            // state instead; this runs on repeat selections too.
            if (selectObjectinfo.AppendedVisualizers.Count == 0)
            {
                for (int i = 0; i < selectObjectinfo.ActiveVisualizers.Count; i++)
                {
                    selectObjectinfo.ActiveVisualizers[i].ShowState = VisualizerShowState.Select;
                }
            }
            
            // Without centring, the method ends here.
            if (!setToCenter) return selectObjectinfo;

            Visualizer center = null;
            // Flights and both conflict kinds centre on their own visualizer type; other objects
            // use the first highlight copy, then the first active visualizer.
            if (selectObjectinfo.Object is Flight)
            {
                for (int i = 0; i < selectObjectinfo.ActiveVisualizers.Count; i++)
                {
                    if (selectObjectinfo.ActiveVisualizers[i] is FlightSpotsVisualizer
                        && ReferenceEquals(selectObjectinfo.Object, selectObjectinfo.ActiveVisualizers[i].TargetObject))
                    {
                        center = selectObjectinfo.ActiveVisualizers[i];
                        break;
                    }
                }
            }
            else if (selectObjectinfo.Object is ZoneConflict)
            {
                for (int i = 0; i < selectObjectinfo.ActiveVisualizers.Count; i++)
                {
                    if (selectObjectinfo.ActiveVisualizers[i] is ZoneConflictVisualizer
                        && ReferenceEquals(selectObjectinfo.Object, selectObjectinfo.ActiveVisualizers[i].TargetObject))
                    {
                        center = selectObjectinfo.ActiveVisualizers[i];
                        break;
                    }
                }
            }
            else if (selectObjectinfo.Object is FlightConflict)
            {
                for (int i = 0; i < selectObjectinfo.ActiveVisualizers.Count; i++)
                {
                    if (selectObjectinfo.ActiveVisualizers[i] is FlightConflictVisualizer
                        && ReferenceEquals(selectObjectinfo.Object, selectObjectinfo.ActiveVisualizers[i].TargetObject))
                    {
                        center = selectObjectinfo.ActiveVisualizers[i];
                        break;
                    }
                }
            }
            else if (selectObjectinfo.AppendedVisualizers.Count > 0)
            {
                center = selectObjectinfo.AppendedVisualizers[0];
            }
            else if (selectObjectinfo.ActiveVisualizers.Count > 0)
            {
                center = selectObjectinfo.ActiveVisualizers[0];
            }

            // Centring failures are swallowed, and empty bounds leave the view as it was.
            if (!ReferenceEquals(null, center))
            {
                try
                {
                    RectangleF bounds = center.Bounds;
                    if (!bounds.IsEmpty)
                    {
                        ChartPoint point = new ChartPoint(ChartUnit.Chart100, (bounds.Left + bounds.Right)/2,(bounds.Top + bounds.Bottom)/2);
                        _chart.SetViewArea(point, ChangeShowBoundsReason.Manual, true, false);
                    }
                }
                catch
                {
                }
            }

            return selectObjectinfo;
        }

        /// <summary>
        /// Releases one caller's selection of an object. An object that is not selected gives null.
        /// While other callers remain, the entry is returned unchanged; when the last one goes,
        /// highlight copies are removed from the chart, active visualizers go back to Normal, the
        /// entry is dropped and null is returned.
        /// </summary>
        public SelectObjectinfo UnSelectObject(object obj, object appender)
        {
            SelectObjectinfo selectObjectinfo = _selectionList.Find(si => ReferenceEquals(si.Object, obj));
            if (ReferenceEquals(null, selectObjectinfo))
            {
                return null;
            }

            // Only one recorded occurrence of this caller is removed per call.
            selectObjectinfo.Appenders.Remove(appender);
            if (selectObjectinfo.Appenders.Count > 0)
            {
                return selectObjectinfo;
            }

            for (int i = 0; i < selectObjectinfo.AppendedVisualizers.Count; i++)
            {
                selectObjectinfo.AppendedVisualizers[i].SetChart(null, true);
                selectObjectinfo.AppendedVisualizers[i].ResetTargetObject();
            }
            for (int i = 0; i < selectObjectinfo.ActiveVisualizers.Count; i++)
            {
                selectObjectinfo.ActiveVisualizers[i].ShowState = VisualizerShowState.Normal;
            }

            // null here means the object is no longer selected.
            _selectionList.Remove(selectObjectinfo);
            return null;
        }

        /// <summary>
        /// Releases every selection by calling UnSelectObject for the first entry's first caller
        /// until none remain; the last release removes the entry from the list, which ends the
        /// outer loop.
        /// </summary>
        public void UnselectAllObjects()
        {
            bool needUpdateChart = false;
            while (_selectionList.Count > 0)
            {
                SelectObjectinfo selectObjectinfo = _selectionList[0];
                while (selectObjectinfo.Appenders.Count > 0)
                {
                    UnSelectObject(selectObjectinfo.Object, selectObjectinfo.Appenders[0]);
                }

                // This runs on the entry after it has left the list; any entry that reports shown
                // background visualizers leads to one background update at the end.
                if (selectObjectinfo.ShowBackgroundObjectVisualizers())
                {
                    needUpdateChart = true;
                }
            }

            if (needUpdateChart)
            {
                _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
            }
        }

        /// <summary>
        /// Releases every selection made by one caller while keeping those held by other callers.
        /// </summary>
        public void UnselectAllObjectsForSpecifiedAppender(object appender)
        {
            bool needUpdateChart = false;
            int index = 0;
            while (index < _selectionList.Count)
            {
                SelectObjectinfo selectObjectinfo = _selectionList[index];

                // The inner loop runs until the caller no longer appears, because one caller may
                // be recorded several times.
                while (selectObjectinfo.Appenders.ContainsByRE(appender))
                {
                    UnSelectObject(selectObjectinfo.Object, appender);
                }

                // The index moves on only if the entry is still in the list, since removing it
                // shifts the next entry into this position. Example: in [X, Y] where X had only
                // this caller, X is removed and Y is checked at index 0.
                if (_selectionList.Contains(selectObjectinfo))
                {
                    index++;
                }

                // Every entry visited, released or kept, is asked about background visualizers,
                // and any true result leads to one background update.
                if (selectObjectinfo.ShowBackgroundObjectVisualizers())
                {
                    needUpdateChart = true;
                }
            }

            if (needUpdateChart)
            {
                _chart.StartBackgroundUpdate(UpdateBackgroundReason.Change);
            }
        }

        #endregion
    } 
}

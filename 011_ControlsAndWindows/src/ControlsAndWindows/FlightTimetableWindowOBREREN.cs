/*
 * A WinForms user control that shows and edits one flight plan: the upper grid holds the plan's
 * fields, and the tab strip below switches between a read-only route table, a route editor, an
 * errors list and a hidden routes list. SetFlight swaps the bound flight, moving the change
 * subscriptions from the old flight to the new one; those events funnel into OnFlightChanged,
 * which refreshes single fields, while ShowProperties queues a full refresh through
 * ExecuteShowProperties. The route button toggles SetEditRouteMode, which rebuilds the tab set
 * and, on leaving, copies the route's end points back into the flight. Saving copies the controls
 * into a FlightInfo, runs FlightManager's checks, writes the result back, records each changed
 * property as a warning and adds a new flight to the global lists. Right-clicks on several fields
 * open GuidesWindow dialogs whose callbacks write the chosen item back into the flight or the
 * field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseCommonLibrary;
using Chart.OpenGL;
using ZENDALOR;
using ZENDALOR.NHibernateModel;
using Telegram = ZENDALOR.Telegram;
using ControlsAndWindows.Common;
using System.Collections.Generic;

namespace ControlsAndWindows
{
  /// <summary>
  /// Flight-plan editor built on FlightTimetableWindowParent, which supplies _flight, _chart and
  /// _allowEdit; every refresh path reads those fields, so the bound flight must be changed through
  /// SetFlight.
  /// </summary>
  public class FlightTimetableWindowOBREREN : FlightTimetableWindowParent
  {
    #region Fields
    /// <summary>
    /// Tab page created in code to host _flightRouteTableWindow; SetEditRouteMode swaps it with
    /// _editRouteTP at tab index 0.
    /// </summary>
    private TabPage _timetableTP;
    /// <summary>
    /// Declared but never set up here; only _routesHandler is configured in the constructor.
    /// </summary>
    protected ListViewHandler _pointsHandler;
    protected ListViewHandler _routesHandler;
    /// <summary>
    /// Read-only route table for the current flight; it is refreshed after most flight changes and
    /// cleared while the route editor is active.
    /// </summary>
    protected FlightRouteTableWindow _flightRouteTableWindow;

    /// <summary>
    /// Backing field for EditRouteMode; SetEditRouteMode writes it before rebuilding the tabs, so
    /// the tab code reads the new mode.
    /// </summary>
    protected bool _editRouteMode;
    #endregion

    #region Constructors
    public FlightTimetableWindowOBREREN()
    {
      InitializeComponent();

      // Stops here in the designer, where the runtime managers and map data used below are not set
      // up.
      if (DesignMode)
        return;

      // Starts the departure date at today's date from the program's UTC clock until a flight
      // supplies its own.
      _date.Value = ZENDALOR.Manager.CurrentUTCTime.Date;
      _note.ScrollBars = ScrollBars.Vertical;
      _note.WordWrap = true;

      // Column setup for the routes list, whose row callback handles SchedRplRoute items; the
      // list's tab page is taken out of the tab control right after, so the list is not shown.
      _routesHandler = new ListViewHandler();
      _routesHandler.GetItemGroupMethod = delegate(Object p) { return "Routes"; };
      _routesHandler.UpdateListViewItemMethods.Add(new Tuple<Type, UpdateListViewItem>(typeof(SchedRplRoute), UpdateRoutesListViewItem));
      _routesHandler.ListView = _lsvRoutes;
      _routesHandler.Columns = new List<ColumnHeaderInfo>();
      _routesHandler.AddColumn("Num", "№", 20, false, false, true);
      _routesHandler.AddColumn("Valid", "Действ.", 60, false, false, true);
      _routesHandler.AddColumn("IsMain", "Г/А", 30, false, false, true);
      _routesHandler.AddColumn("RouteMsg", "Маршрут", 400, false, false, true);
      _routesHandler.SetColumnsDisplayIndexes();
      _routesHandler.UpdateListViewColumns();
      _tcPlanRoutes.TabPages.Remove(_lsvRoutesTP);

      _editRouteTP.ImageKey = "map_edit.png";
      _lsvRoutesTP.ImageKey = "map_edit.png";

      // Builds the route-table tab in code, so it can be inserted and removed as a unit when the
      // edit mode changes.
      _timetableTP = new TabPage("Маршрут");
      _flightRouteTableWindow = new FlightRouteTableWindow();
      _timetableTP.Controls.Add(_flightRouteTableWindow);
      _flightRouteTableWindow.Dock = DockStyle.Fill;
      _flightRouteTableWindow.OwnerTabPage = _timetableTP;
      _tcPlanRoutes.ImageList = Resources.ImageList;

      // The first order of the tabs; SetEditRouteMode then reorders them and removes the unused
      // ones.
      _tcPlanRoutes.Controls.Add(_timetableTP);
      _tcPlanRoutes.Controls.Add(_editRouteTP);
      _tcPlanRoutes.Controls.Add(_errorsTP);
      _tcPlanRoutes.Controls.Add(_lsvRoutesTP);
      
      _litera.CharacterCasing = CharacterCasing.Upper;
      _flightNumber.CharacterCasing = CharacterCasing.Upper;
      _editRouteMode = true;
      // Going through the setter runs SetEditRouteMode(false), which puts the route-table tab
      // first and drops the editor tab; with no flight bound yet, the end-point copy is skipped.
      EditRouteMode = false;
      // Shows the "no plan" message until SetFlight binds a flight.
      ClearView();
      Header = "План полета";
      ImageKey = "table_link.png";
      InitializeEvents();      
    }
    #endregion

    #region Methods
    /// <summary>
    /// Several controls share one handler; the MouseDown handlers return early for the left button,
    /// so the guide dialogs open only on other buttons.
    /// </summary>
    private void InitializeEvents()
    {
      _saveButton.Click += OnSaveButtonClick;
      _routeButton.Click += OnRouteButtonClick;
      _flightNumber.MouseDown += OnFlightNumberClick;
      _company.MouseDown += OnFlightNumberClick;
      _companyName.MouseDown += OnFlightNumberClick;
      _typeVS.MouseDown += OnTypeVsClick;
      _litera.MouseDown += OnLiteraClick;
      _adFrom.MouseDown += OnAdFromClick;
      _adTo.MouseDown += OnAdFromClick;
      _pointIn.MouseDown += OnPointInClick;
      _pointOut.MouseDown += OnPointInClick;
      _route2guideButton.Click += OnRoute2GuideClick;
      // The button click is turned into a left-button MouseEventArgs; OnPointInClick lets it
      // through because it checks for this button as sender before checking the mouse button.
      _routeFromGuideButton.Click += delegate(Object s, EventArgs e) { OnPointInClick(s, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0)); };
      _checkRouteButton.Click += OnCheckRouteButtonClick;
      // The combo-box lists are filled on Load rather than in the constructor, from the telegram,
      // aircraft-type and map-point collections of that moment.
      Load += delegate(Object s, EventArgs ea)
      {
        VisualStyle.Apply(this);
        //выгрузка кодов РПЛ
        _flightPermission.Items.Clear();
        // Only FPL and RPL telegrams are offered as permissions; ExecuteShowProperties later
        // selects one by exact text.
        _flightPermission.Items.AddRange(TelegramManager.Telegrams.FindAll(
          delegate(Telegram t) { return t.Type == TelegramType.FPL || t.Type == TelegramType.RPL; }).ToArray());

        _typeVS.Items.Clear();
        _typeVS.Items.AddRange(AircraftType.Types.ToArray());

        var allPoints = new List<MapPoint>();
        // The map's point list is copied while holding its lock, and the filtering and list
        // filling below then work on the copy outside the lock.
        lock (ZENDALOR.Manager.Map.Points)
        {
          allPoints = new List<MapPoint>(ZENDALOR.Manager.Map.Points);
        }
        // Only points with CanLand are offered as departure and arrival airports, while entry and
        // exit points may be any map point.
        var airports = new List<MapPoint>(allPoints.FindAll(delegate(MapPoint p) { return p.CanLand; }));
        _adFrom.Items.Clear();
        _adFrom.Items.AddRange(airports.ToArray());
        _adTo.Items.Clear();
        _adTo.Items.AddRange(airports.ToArray());
        _pointIn.Items.Clear();
        _pointIn.Items.AddRange(allPoints.ToArray());
        _pointOut.Items.Clear();
        _pointOut.Items.AddRange(allPoints.ToArray());

        // Called directly instead of through ShowProperties, since Load already runs on the UI
        // thread.
        ExecuteShowProperties();
      };
    }
    #endregion

    #region Properties
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
    System.ComponentModel.Browsable(false)]
    public override OpenGLChart Chart
    {
      get { return base.Chart; }
      set
      {
        base.Chart = value;
        _editRouteECLC.Chart = value;
        _flightRouteTableWindow.Chart = value;
      }
    }

    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
    System.ComponentModel.Browsable(false)]
    public override Button CloseButton
    {
      get { return _closeButton; }
    }
    
    public EditCoordinatesListControl RouteEditor
    {
      get { return _editRouteECLC; }
    }

    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
    System.ComponentModel.Browsable(false)]
    public Boolean EditRouteMode
    {
      get { return _editRouteMode; }
      set { SetEditRouteMode(value); }
    }

    /// <summary>
    /// Returning true, with ApplyVisualStyle left empty, keeps the style that VisualStyle.Apply
    /// sets on Load.
    /// </summary>
    public override Boolean ItselfDefinesTheVisualStyle
    {
      get { return true; }
    }

    public override void ApplyVisualStyle()
    {
    }
    #endregion

    #region Events
    #region SetFlight
    /// <summary>
    /// When the same flight object is passed in again, the window only refreshes; otherwise the
    /// handlers come off the old flight first, so a released flight no longer updates this window.
    /// </summary>
    protected override void SetFlight(Flight value)
    {
      if (Object.ReferenceEquals(value, _flight))
      {
        ShowProperties();
        _flightRouteTableWindow.UpdateView();
        return;
      }
      if (!Object.ReferenceEquals(null, _flight))
      {
        _flight.Changed -= OnFlightChanged;
        _flight.PropertyChanged -= OnFlightChanged;
        if (!Object.ReferenceEquals(null, _flight.FlightPlan))
          _flight.FlightPlan.AfterChanged -= OnFlightChanged;
      }
      _flight = value;
      // The route table gets the new value even when it is null, so it never keeps showing the
      // previous flight.
      _flightRouteTableWindow.Flight = _flight;
      if (Object.ReferenceEquals(null, _flight))
      {
        ClearView();
        return;
      }
      _messageLabel.SendToBack();
      _upperPanel.Visible = true;
      Header = "План полета " + value.NumberWithReg;
      // RPL flights show the weekday and date-range fields and hide the single date, state and
      // permission fields; other flights get the opposite set. The ID, flight type and transit
      // fields depend only on the IsGC setting.
      var isRPL = _flight is RPLFlight;
      _date.Visible = _labelDate.Visible = _flightState.Visible = _labelState.Visible = _flightPermission.Visible = _labelPerm.Visible = !isRPL;
      _days.Visible = _labelDays.Visible = _dateFrom.Visible = _labelDateFrom.Visible = _dateTo.Visible = _labelTo.Visible = isRPL;
      _ID.Visible = _IDLabel.Visible = _flightType.Visible = _flightTypeLabel.Visible = _isTransit.Visible = RunSettings.Settings.IsGC;
      ShowProperties();
      // Subscribing after the first refresh avoids running field updates while the controls still
      // show the previous flight. The plan's AfterChanged is subscribed only when the flight has a
      // plan.
      _flight.Changed += OnFlightChanged;
      _flight.PropertyChanged += OnFlightChanged;
      if (!Object.ReferenceEquals(null, _flight.FlightPlan))
        _flight.FlightPlan.AfterChanged += OnFlightChanged;
    }
    #endregion

    #region FlightChanged
    /// <summary>
    /// One handler for Changed, PropertyChanged and FlightPlan.AfterChanged; only PropertyChanged
    /// carries a name, so the other events match no case and just refresh the route table.
    /// </summary>
    protected void OnFlightChanged(Object sender, EventArgs e)
    {
      Object property = e is System.ComponentModel.PropertyChangedEventArgs ? (e as System.ComponentModel.PropertyChangedEventArgs).PropertyName : null;
      switch (property as string)
      {
        // A route or points change can change the end states the enable rules read, so those rules
        // are applied again before the table redraws.
        case "Points":
        case "Route":
          UpdateControlsVisibility();
          UpdateControlsEnabled();
          _flightRouteTableWindow.UpdateView();
          break;
        case "Liter": _litera.Text = _flight.Liter; break;
        // The company is read through AirspaceElement, so its Code and Name are the ones defined
        // on that type.
        case "Company": _company.Text = (_flight.AirCompany as AirspaceElement).Code; _companyName.Text = (_flight.AirCompany as AirspaceElement).Name; break;
        case "Number": _flightNumber.Text = _flight.Number; break;
        case "Permission": _flightPermission.Text = _flight.Permission;; break;
        case "DepartureAirport": _adFrom.Text = _flight.DepartureAirport; break;
        case "ArrivialAirport": _adTo.Text = _flight.ArrivialAirport; break;
        case "AircraftType": _typeVS.Text = _flight.AircraftType.Code; break;
        case "DepartureTime": _departureTime.Text = _flight.DepartureTime.ToString("HHmm"); break;
        case "ArrivialTime": _arrTime.Text = _flight.ArrivialTime.ToString("HHmm"); break;
        case "Note": _note.Text = _flight.Remark; break;
      }
      _flightRouteTableWindow.UpdateView();
    }
    #endregion

    #region EditRouteModeChanged
    /// <summary>
    /// Entering edit mode puts the editor tab first, binds the editor to the chart and flight and
    /// clears the route table; leaving reverses this and redraws the table. Both paths take out the
    /// routes-list tab and select the tab of the new mode.
    /// </summary>
    protected void SetEditRouteMode(Boolean value)
    {
      _editRouteMode = value;
      // Tab pages are inserted and removed between SuspendLayout and ResumeLayout, so the tab
      // control lays out once after all changes.
      _tcPlanRoutes.SuspendLayout();
      if (_editRouteMode)
      {
        if (!_tcPlanRoutes.TabPages.Contains(_editRouteTP))
          _tcPlanRoutes.TabPages.Insert(0, _editRouteTP);
        _tcPlanRoutes.TabPages.Remove(_timetableTP);
        _editRouteECLC.Chart = _chart;
        _editRouteECLC.EditObject = _flight;
        _editRouteECLC.AllowAppendFromMapChart = true;
        _flightRouteTableWindow.ClearView();
      }
      else
      {
        if (!_tcPlanRoutes.TabPages.Contains(_timetableTP))
          _tcPlanRoutes.TabPages.Insert(0, _timetableTP);
        _tcPlanRoutes.TabPages.Remove(_editRouteTP);
        _editRouteECLC.EditObject = null;
        _editRouteECLC.Chart = null;
        _flightRouteTableWindow.UpdateView();
      }
      _tcPlanRoutes.TabPages.Remove(_lsvRoutesTP);
      _tcPlanRoutes.ResumeLayout(false);
      _tcPlanRoutes.PerformLayout();
      //да, судя по всему это приколы адовые, но так или иначе без этого кода работает только каждая вторая смена закладки. Как-то так.
      for (Int32 i = 0; i < _tcPlanRoutes.TabPages.Count; i++)
        _tcPlanRoutes.SelectedTab = _tcPlanRoutes.TabPages[i];
      _tcPlanRoutes.SelectedTab = _editRouteMode ? _editRouteTP : _timetableTP;
      _routeButton.Text = "Маршрут";
      // The button keeps one caption, and its image shows the current mode: the save icon while
      // editing, the map-edit icon otherwise.
      _routeButton.Image = _editRouteMode ? Resources.AllImages["saveHS.png"] : Resources.AllImages["map_edit.png"];

      
      if (_editRouteMode)
      {
        // While editing, this flight becomes the only entry in FlightManager.SelectedFlights.
        FlightManager.SelectedFlights.Clear();
        FlightManager.SelectedFlights.Add(_flight);
      }
      else
      {
        // Needs at least two points. The first point becomes PointIn, and also DepartureAirport
        // when it is a landable MapPoint; the last becomes PointOut and, if landable,
        // ArrivialAirport. For a plan A, X, B with A and B landable: PointIn = DepartureAirport =
        // "A", PointOut = ArrivialAirport = "B".
        if (_flight != null && _flight.FlightPlan.Points.Count > 1)
        {
          Coordinate from = _flight.FlightPlan.Last.Point;
          Coordinate to = _flight.FlightPlan.First.Point;
          _flight.PointIn = to.ToString();
          _flight.PointOut = from.ToString();
          if (to is MapPoint && (to as MapPoint).CanLand)
          {
            _flight.DepartureAirport = to.ToString();
          }
          if (from is MapPoint && (from as MapPoint).CanLand)
          {
            _flight.ArrivialAirport = from.ToString();
          }
        }
        ShowProperties();
      }
    }
    #endregion
    #endregion

    #region Methods
    #region View
    /// <summary>
    /// Hides the field grid and brings the message label forward, the state for a window with no
    /// flight.
    /// </summary>
    protected void ClearView()
    {
      _upperPanel.Visible = false;
      _messageLabel.BringToFront();
      _flightRouteTableWindow.ClearView();
      Header = "План полета отсутствует";
    }

    /// <summary>
    /// Queues ExecuteShowProperties on the control's UI thread through GuiUtils.BeginInvoke, so
    /// flight events raised on other threads can ask for a refresh.
    /// </summary>
    protected void ShowProperties()
    {
      GuiUtils.BeginInvoke(this, new Action(ExecuteShowProperties), false);
    }

    /// <summary>
    /// Edit rights and enable states are applied before the null check, so with no flight the
    /// controls are still locked; all later steps need a flight.
    /// </summary>
    protected void ExecuteShowProperties()
    {
      UpdateAllowEditMode();
      UpdateControlsVisibility();
      UpdateControlsEnabled();
      if (Object.ReferenceEquals(null, _flight))
        return;
      // An Id of 0 shows as an empty box.
      _ID.Text = _flight.Id == 0 ? String.Empty : _flight.Id.ToString();
      _flightNumber.Text = _flight.Number;
      _reg.Text = _flight.RegNumber;
      _fioTextBox.Text = _flight.FioKVS;
      _minTextBox.Text = _flight.MeteoMinimum;
      _flightState.Text = EnumHandler.GetEnumDescription(_flight.TelegramState);
      _typeVS.SelectedItem = _flight.AircraftType;
      // Shows "/" followed by the turbulence category character, or just "/" when the flight has
      // no aircraft type.
      _turbulenceCat.Text = "/" + (Object.ReferenceEquals(null, _flight.AircraftType) ? String.Empty : new String(_flight.AircraftType.TurbulenceCategory, 1));
      _adFrom.Text = _flight.DepartureAirport;
      _departureTime.Text = _flight.DepartureTime.ToString("HHmm");
      _arrTime.Text = _flight.ArrivialTime.ToString("HHmm");
      _adTo.Text = _flight.ArrivialAirport;
      var flyTime = _flight.FlightPlan.GetFlyTime();
      // The fly time is shown only when it is positive; otherwise the box is cleared and a
      // FlyTimeError record is added to the flight's diagnostics.
      if (flyTime.TotalMinutes > 0)
        _flyTime.Text = Utils.TimeSpanToString(flyTime, "HHmm");
      else
      {
        _flyTime.Text = String.Empty;
        _flight.Diagnostics.Add(DiagnosticType.Error, DiagnosticRecordContent.FlyTimeError, null, "");
      }
      try
      {
        // DateTime.MinValue stands for no departure time, and the picker then shows today's UTC
        // date. The try block catches what the picker throws for a date outside its allowed range,
        // so one bad date only gets logged.
        _date.Value = _flight.DepartureTime == DateTime.MinValue ? DateTime.UtcNow.Date : _flight.DepartureTime.Date;
      }
      catch (Exception ex)
      {
        Utils.Log.Add(ex);
      }
      _litera.Text = _flight.Liter;
      // FindStringExact returns -1 when the permission text is not in the list, which leaves
      // nothing selected.
      _flightPermission.SelectedIndex = _flightPermission.FindStringExact(_flight.Permission);
      _company.Text = Object.ReferenceEquals(_flight.AirCompany, null) ? String.Empty : _flight.AirCompany.Code;
      _companyName.Text = Object.ReferenceEquals(_flight.AirCompany, null) ? String.Empty : _flight.AirCompany.Name;
      if (_flight is RPLFlight)
      {
        // Each RPL date gets its own try block, so a bad start date does not stop the end date and
        // weekdays from being shown.
        try
        {
          _dateFrom.Value = _flight.BeginDate;
        }
        catch (Exception ex)
        {
          Utils.Log.Add(ex);
        }
        try
        {
          _dateTo.Value = _flight.EndDate;
        }
        catch (Exception ex)
        {
          Utils.Log.Add(ex);
        }
        _days.Text = ((RPLFlight)_flight).WeekDays;
      }
      _note.Text = Flight.Remark;
      // An empty plan clears both end points. Otherwise the entry point is left empty for an
      // outgoing plan and the exit point for an incoming one, and each point shows its name and
      // time as HHmm.
      if (_flight.FlightPlan.Points.Count == 0)
      {
        _pointIn.Text = String.Empty;
        _timeIn.Text = String.Empty;
        _pointOut.Text = String.Empty;
        _timeOut.Text = String.Empty;
      }
      else
      {
        if (!_flight.FlightPlan.IsOutgoing())
        {
          _pointIn.Text = _flight.FlightPlan.First.ToString();
          _timeIn.Text = _flight.FlightPlan.First.Time.ToString("HHmm");
        }
        else
        {
          _pointIn.Text = String.Empty;
          _timeIn.Text = String.Empty;
        }
        if (!_flight.FlightPlan.IsIncoming())
        {
          _pointOut.Text = _flight.FlightPlan.Last.ToString();
          _timeOut.Text = _flight.FlightPlan.Last.Time.ToString("HHmm");
        }
        else
        {
          _pointOut.Text = String.Empty;
          _timeOut.Text = String.Empty;
        }
      }
      _route15.Text = _flight.RouteString;
    }

    /// <summary>
    /// _allowEdit comes from the base class and shows or hides all editing buttons, the close
    /// button included.
    /// </summary>
    protected void UpdateAllowEditMode()
    {
      _routeFromGuideButton.Visible = _allowEdit;
      _saveButton.Visible = _allowEdit;
      _routeButton.Visible = _allowEdit;
      _route2guideButton.Visible = _allowEdit;
      _closeButton.Visible = _allowEdit;
    }

    protected void UpdateControlsVisibility()
    {
    }

    /// <summary>
    /// Departure-side fields lock once the flight is Departured or Executed, arrival-side fields
    /// only once it is Executed. _routeButton is assigned again at the end, so only the Executed
    /// rule applies to it.
    /// </summary>
    protected void UpdateControlsEnabled()
    {
      var hasFlight = !Object.ReferenceEquals(null, _flight);
      _typeVS.Enabled = _timeIn.Enabled = _routeButton.Enabled = _reg.Enabled = _pointIn.Enabled = _departureTime.Enabled = _adFrom.Enabled = _litera.Enabled =
        hasFlight && _flight.ExecuteState != FlightExecuteState.Departured && _flight.ExecuteState != FlightExecuteState.Executed;
      _adTo.Enabled = _arrTime.Enabled = _pointOut.Enabled = hasFlight && _flight.ExecuteState != FlightExecuteState.Executed;
      _routeButton.Enabled = hasFlight && _flight.ExecuteState != FlightExecuteState.Executed;
    }

    /// <summary>
    /// The diagnostics view is refreshed only here, which is called after a successful save.
    /// </summary>
    protected void UpdateErrorsList()
    {
      _diagnosticsWindow.Diagnostics = Object.ReferenceEquals(null, _flight) ? null : _flight.Diagnostics;
    }

    protected void UpdateRoutesListViewItem(ListViewItem listViewItem, Object item)
    {
      var route = (SchedRplRoute)item;
    }
    #endregion

    #region OnSaveButtonClicked
    /// <summary>
    /// Any exception in the try block, whether a failed check or one of the messages thrown here,
    /// is shown in a message box and ends the method before the refresh at the bottom. Requires a
    /// route of at least two points and, for non-RPL flights, a REG.
    /// </summary>
    protected void OnSaveButtonClick(Object sender, EventArgs e)
    {
      var info = new FlightInfo();
      var isRPL = _flight is RPLFlight;
      try
      {
        if (_flight.FlightPlan.Points.Count < 2) 
          throw new Exception("Не указан маршрут");
        //чистим ошибки и проверяем рейс вручную
        _flight.Diagnostics.Records.RemoveAll(delegate(DiagnosticRecord r) { return r.Type != DiagnosticType.Warning; });
        FillFlightInfo(info);
        // For an outgoing plan the entry time from the form is replaced by "0000" before the
        // check.
        if (_flight.FlightPlan.IsOutgoing())
          info.TimeIn = "0000";
        FlightManager.InitialCheckFlightInfo(info);
        if (String.IsNullOrEmpty(info.REG) && !isRPL)
          throw new Exception("Не указан номер борта (РЕГ)");
        // Speed and altitude are taken from the info after InitialCheckFlightInfo, so they hold
        // whatever that check produced.
        _flight.Info = info;
        _flight.FlightPlan.Speed = info.Speed;
        _flight.FlightPlan.Altitude = info.Altitude;
        FlightManager.UpdateFlight(_flight);
        // Each changed property becomes a warning showing its old value -> new value, so a save
        // leaves a record of what changed.
        foreach (var key in _flight.ChangedPropertiesAndValues.Keys)
        {
          var value = _flight.ChangedPropertiesAndValues[key];
          _flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.FlightEdit, value,
            String.Format("Изменение {0} -> {1}", value.First, value.Second));
        }
        _flight.EndUpdate(true);
        var criticals = _flight.Diagnostics.Records.FindAll(delegate(DiagnosticRecord r)
        { return r.Type == DiagnosticType.Error || r.Type == DiagnosticType.Error; });
        // Errors found by the check are shown in one message, but the save still goes on: the
        // flight stays updated and is added to the lists below.
        if (criticals.Count > 0)
        {
          var sb = new System.Text.StringBuilder();
          criticals.ForEach(delegate(DiagnosticRecord f) { sb.Append(f.ToString() + "\r\n"); });
          MessageBoxWindow.Show(String.Format("При анализе рейса {0} были обнаружены следующие ошибки: \r\n {1}", _flight.Number, sb),
            "Подтверждение", MessageBoxButtons.OK, MessageBoxIcon.Question);
        }
        // A flight is added to RPLFlights or Flights only when that exact object is not already in
        // the list, so a new flight is added and logged once while later saves only update it.
        if (info.IsRPL)
        {
          if (object.ReferenceEquals(null, ZENDALOR.FlightManager.RPLFlights.Find(delegate(RPLFlight f)
          { return object.ReferenceEquals(f, _flight); })))
          {
            ZENDALOR.FlightManager.RPLFlights.Add(_flight as RPLFlight);
            Utils.Log.Add(new LogRecord() { Type = LogRecordType.FlightUpdate, Text = "Создан вручную", Attachment = _flight, Time = Manager.CurrentUTCTime }, true);
          }
        }
        else
        {
          if (object.ReferenceEquals(null, FlightManager.Flights.Find(delegate (Flight f) { return object.ReferenceEquals(f, _flight); })))
          {
            FlightManager.Flights.Add(_flight);
            Utils.Log.Add(new LogRecord() { Type = LogRecordType.FlightUpdate, Text = "Создан вручную", Attachment = _flight, Time = Manager.CurrentUTCTime }, true);
          }
        }
      }
      catch (Exception ex)
      {
        MessageBoxWindow.Show(ex.Message, "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
        return;
      }
      UpdateErrorsList();
      ShowProperties();
      _flightRouteTableWindow.UpdateView();
    }
    #endregion

    #region FillFlightInfo
    /// <summary>
    /// Fields with no control on this form (equipment, flight rule, RALT, RTF and the like) are
    /// copied from the flight as they are, so saving does not clear them.
    /// </summary>
    protected void FillFlightInfo(FlightInfo info)
    {
      info.MIN = _minTextBox.Text;
      info.FIO = _fioTextBox.Text;
      info.Equipment = _flight.Equipment;
      info.FlightRule = _flight.FlightRule;
      info.RALT = _flight.RAlt;
      info.RTF = _flight.Rtf;
      info.RTG = _flight.Rtg;
      info.TRE = _flight.Tre;
      info.TYP = _flight.Typ;
      info.LCE = _flight.LCE;
      info.EET = _flight.EET;
      info.DepartureAirport = _adFrom.Text;
      info.ArrivialAirport = _adTo.Text;
      info.DOF = _date.Value;
      info.DepartureTime = _departureTime.Text;
      info.DateIn = info.DOF;//время входа всегда = дате вылета
      info.FlightNumber = _flightNumber.Text;
      info.STS = _litera.Text;
      info.PointIn = _pointIn.Text;
      info.PointOut = _pointOut.Text;
      info.REG = _reg.Text;
      info.RAZR = _flightPermission.SelectedItem == null ? String.Empty : _flightPermission.SelectedItem.ToString();
      info.RMK = _note.Text;
      Int32 dummyInt;
      // A blank REG is filled from the flight number when that number parses as an Int32: number
      // "1234" with an empty REG gives REG "1234", while "ABC123" leaves REG empty.
      if (String.IsNullOrEmpty(info.REG) && Int32.TryParse(_flightNumber.Text, out dummyInt))
        info.REG = _flightNumber.Text;//для rpl-интерфейса
      info.FlyTime = _flyTime.Text;
      info.TimeIn = _timeIn.Text;
      info.AircraftTypeCode = _typeVS.Text;
      info.RPLDays = _days.Text;
      info.RPLStart = _dateFrom.Value;
      info.RPLEnd = _dateTo.Value;
      // IsRPL here is the same test that chooses which list the save adds the flight to.
      info.IsRPL = _flight is RPLFlight;

      //параметры, которые очищаются при работе программы, но потом всё-равно идут в сообщения.
      info.Route = null;
      info.SpeedStr = "К0200";
      info.RelativeTimeIn = false;
      info.AltitudeStr = "M0020";
      info.FlightType = 'Н';
      info.PlanState = 'Ф';
      info.UpdateDate = ZENDALOR.Manager.CurrentUTCTime;
    }
    #endregion

    #region OnCheckRouteButtonClick
    /// <summary>
    /// Runs FlightManager's check on the flight without saving; with no flight it does nothing.
    /// </summary>
    protected void OnCheckRouteButtonClick(Object sender, EventArgs e)
    {
      if (_flight != null)
        FlightManager.CheckFlight(_flight);
    }
    #endregion

    #region OnRouteButtonClick
    /// <summary>
    /// The mode cannot change while the editor is rerouting. On leaving edit mode the route string
    /// is rebuilt, and a RouteEdit warning records the old and new text if it changed.
    /// </summary>
    protected void OnRouteButtonClick(Object sender, EventArgs e)
    {
      if (_flight == null)
        return;
      if (_editRouteECLC.IsRerouting)
      {
        MessageBoxWindow.Show("Необходимо закончить редактирование маршрута", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
        return;
      }
      EditRouteMode = !EditRouteMode;
      if (!EditRouteMode)
      {
        var oldString = _flight.RouteString;
        _flight.UpdateRouteString();
        if (oldString != _flight.RouteString)
          _flight.Diagnostics.Add(DiagnosticType.Warning, DiagnosticRecordContent.RouteEdit, null,
            String.Format("Изменение {0} -> {1}", oldString, _flight.RouteString));
      }
    }
    #endregion

    #region CompanyOrFlightNumber MouseDown
    /// <summary>
    /// Shared by the flight number, company code and company name; only non-left buttons open the
    /// companies guide. A company missing from Company.Companies by Code is added to that list, and
    /// nothing is preselected in that case because comp stays null.
    /// </summary>
    protected void OnFlightNumberClick(Object sender, MouseEventArgs e)
    {
      if (_flight == null || e.Button == MouseButtons.Left)
        return;
      var comp = default(Company);
      if (!Object.ReferenceEquals(_flight.AirCompany, null))
      {
        comp = Company.Companies.Find(delegate(Company c) { return c.Code == _flight.AirCompany.Code; });
        if (Object.ReferenceEquals(comp, null))
          Company.Companies.Add(_flight.AirCompany);
      }
      GuidesWindow guide = new GuidesWindow(GuidesListEnum.Companies, null, comp);
      guide.AllowMultipleChecking = false;
      // The callback checks the dialog result and disposes the guide itself, so each closed dialog
      // is released whichever way it ends.
      guide.ShowDialogForm(() =>
      {
        if (guide.DialogResult == DialogResult.OK && guide.SelectedItems.Count > 0)
          _flight.AirCompany = guide.SelectedItems[0] as Company;
        guide.UnselectAll();
        guide.Dispose();
      }, null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.Companies", new Size(700, 350), true);
    }
    #endregion

    #region OnTypeVsMouseDown
    /// <summary>
    /// The chosen type is written into the combo box that raised the event, not into the flight; it
    /// reaches the flight on save through FillFlightInfo.
    /// </summary>
    protected void OnTypeVsClick(Object sender, MouseEventArgs e)
    {
      if (_flight == null || e.Button == MouseButtons.Left)
        return;
      GuidesWindow guide = new GuidesWindow(GuidesListEnum.AircraftTypes, null, GuiUtils.GetSelectedItemFromComboBox(sender as ComboBox));
      guide.AllowMultipleChecking = false;
      guide.ShowDialogForm(() =>
      {
        if (guide.DialogResult == DialogResult.OK && guide.SelectedItems.Count > 0)
          (sender as ComboBox).SelectedItem = guide.SelectedItems[0];
        guide.UnselectAll();
        guide.Dispose();
      }, null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.AircraftTypes", new Size(700, 350), true);
    }
    #endregion

    #region OnLiteraClick
    /// <summary>
    /// Allows several letters; the current one is found by matching the whole Liter string and is
    /// preselected.
    /// </summary>
    protected void OnLiteraClick(Object sender, MouseEventArgs e)
    {
      if (_flight == null || e.Button == MouseButtons.Left)
        return;
      GuidesWindow guide = new GuidesWindow(GuidesListEnum.Literas, null,
        Litera.Literas.Find(delegate(Litera l) { return l.Value == _flight.Liter; }));
      guide.AllowMultipleChecking = true;
      var litera = Litera.Literas.Find(delegate(Litera li) { return li.Value == _flight.Liter; });
      if (!Object.ReferenceEquals(litera, null))
        guide.SelectedItems.Add(litera);
      guide.ShowDialogForm(() =>
      {
        if (guide.DialogResult == DialogResult.OK)
        {
          // Joins the chosen values with "/" and drops the trailing slash: picks "A" and "B" give
          // "A/B". An empty result leaves the field as it was.
          var s = String.Empty;
          foreach (Litera li in guide.SelectedItems)
          {
            if (guide.SelectedItems.Count > 0)
              s = s + li.Value + "/";
          }
          if (!String.IsNullOrEmpty(s))
            _litera.Text = s.Remove(s.Length - 1);
        }           
        guide.UnselectAll();
        guide.Dispose();
      }, null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.Literas", new Size(700, 350), true);
    }
    #endregion

    #region OnAdFromClick
    /// <summary>
    /// Shared by the departure and arrival boxes; the guide lists only landable map points and
    /// writes the choice into the box that raised the event.
    /// </summary>
    protected void OnAdFromClick(Object sender, MouseEventArgs e)
    {
      if (_flight == null || e.Button == MouseButtons.Left)
        return;
      GuidesWindow guide = new GuidesWindow(GuidesListEnum.MapPoint,
        new Filter<Object>("", delegate(Object p, Filter<Object> f) { return ((MapPoint)p).CanLand; }),
        GuiUtils.GetSelectedItemFromComboBox(sender as ComboBox));
      guide.AllowMultipleChecking = false;
      guide.ShowDialogForm(() =>
      {
        if (guide.DialogResult == DialogResult.OK && guide.SelectedItems.Count > 0)
          (sender as ComboBox).SelectedItem = guide.SelectedItems[0];
        guide.UnselectAll();
        guide.Dispose();
      }, null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.MapPoint", new Size(700, 350), true);
    }
    #endregion

    #region OnPointInClick
    /// <summary>
    /// Shared by the entry and exit boxes and the catalogue button. A chosen route replaces the
    /// whole flight route, not just one point; for the button the mouse-button and null-flight
    /// checks are skipped.
    /// </summary>
    protected void OnPointInClick(Object sender, MouseEventArgs e)
    {
      if (!ReferenceEquals(_routeFromGuideButton, sender) && (e.Button == MouseButtons.Left || _flight == null))
        return;
      GuidesWindow guide = new GuidesWindow(GuidesListEnum.FlightRoutes, null, null);
      guide.AllowMultipleChecking = false;
      guide.ShowDialogForm(() =>
      {
        if (guide.DialogResult == DialogResult.OK && guide.SelectedItems.Count > 0)
          _flight.Route = guide.SelectedItems[0] as FlightRoute;
        guide.UnselectAll();
        guide.Dispose();
      }, null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.FlightRoutes", new Size(700, 350), true);
    }
    #endregion

    #region OnRoute2GuideClick
    /// <summary>
    /// Adds the flight's route to the map's route list. With IsGC set, a route whose Id is already
    /// in the list is not added again; otherwise it is always added.
    /// </summary>
    protected void OnRoute2GuideClick(Object sender, EventArgs e)
    {
      var route = _flight.Route;
      if (route != null)
      {
        if (!RunSettings.Settings.IsGC ||
          Object.ReferenceEquals(null, ZENDALOR.Manager.Map.Routes.Find(delegate(FlightRoute r) { return r.Id == route.Id; })))
          ZENDALOR.Manager.Map.Routes.Add(route);
      }
    }
    #endregion
    #endregion

    #region Component Designer generated code
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Disposes the designer container, then lets the base class dispose the child controls.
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
    /// Builds the layout: a two-row table with the field grid on top and the tab control filling
    /// the rest, plus the "no plan" label that shares the top panel with the grid. Sample texts set
    /// here are replaced once a flight is shown.
    /// </summary>
    private void InitializeComponent()
    {
      this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this._mainPanel = new System.Windows.Forms.Panel();
      this._upperPanel = new System.Windows.Forms.TableLayoutPanel();
      this._closeButton = new System.Windows.Forms.Button();
      this._IDLabel = new System.Windows.Forms.Label();
      this._ID = new System.Windows.Forms.TextBox();
      this._note = new System.Windows.Forms.TextBox();
      this.label8 = new System.Windows.Forms.Label();
      this._route15 = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this._saveButton = new System.Windows.Forms.Button();
      this._isTransit = new System.Windows.Forms.CheckBox();
      this._arrTime = new System.Windows.Forms.TextBox();
      this._dateFrom = new System.Windows.Forms.DateTimePicker();
      this._labelDateFrom = new System.Windows.Forms.Label();
      this._dateTo = new System.Windows.Forms.DateTimePicker();
      this._labelPerm = new System.Windows.Forms.Label();
      this._flightPermission = new System.Windows.Forms.ComboBox();
      this._labelTo = new System.Windows.Forms.Label();
      this._days = new System.Windows.Forms.MaskedTextBox();
      this._labelState = new System.Windows.Forms.Label();
      this._flightState = new System.Windows.Forms.ComboBox();
      this._labelDays = new System.Windows.Forms.Label();
      this._companyName = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this._company = new System.Windows.Forms.TextBox();
      this._companyLabel = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this._flightNumber = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this._turbulenceCat = new System.Windows.Forms.Label();
      this._typeVS = new System.Windows.Forms.ComboBox();
      this.label26 = new System.Windows.Forms.Label();
      this._adFrom = new System.Windows.Forms.ComboBox();
      this._flightType = new System.Windows.Forms.TextBox();
      this._flightTypeLabel = new System.Windows.Forms.Label();
      this.label27 = new System.Windows.Forms.Label();
      this._adTo = new System.Windows.Forms.ComboBox();
      this._flyTime = new System.Windows.Forms.TextBox();
      this._labelDate = new System.Windows.Forms.Label();
      this._date = new System.Windows.Forms.DateTimePicker();
      this.label7 = new System.Windows.Forms.Label();
      this._timeOut = new System.Windows.Forms.TextBox();
      this._litera = new System.Windows.Forms.TextBox();
      this._timeIn = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.label25 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label35 = new System.Windows.Forms.Label();
      this._reg = new System.Windows.Forms.TextBox();
      this.label23 = new System.Windows.Forms.Label();
      this._departureTime = new System.Windows.Forms.TextBox();
      this.label21 = new System.Windows.Forms.Label();
      this._pointIn = new System.Windows.Forms.ComboBox();
      this.label22 = new System.Windows.Forms.Label();
      this._pointOut = new System.Windows.Forms.ComboBox();
      this.label9 = new System.Windows.Forms.Label();
      this._fioTextBox = new System.Windows.Forms.TextBox();
      this.label10 = new System.Windows.Forms.Label();
      this._minTextBox = new System.Windows.Forms.TextBox();
      this._routeButtonsTLP = new System.Windows.Forms.TableLayoutPanel();
      this._checkRouteButton = new System.Windows.Forms.Button();
      this._routeFromGuideButton = new System.Windows.Forms.Button();
      this._route2guideButton = new System.Windows.Forms.Button();
      this._routeButton = new System.Windows.Forms.Button();
      this._messageLabel = new System.Windows.Forms.Label();
      this._tcPlanRoutes = new System.Windows.Forms.TabControl();
      this._editRouteTP = new System.Windows.Forms.TabPage();
      this._editRouteECLC = new ControlsAndWindows.EditCoordinatesListControl();
      this._errorsTP = new System.Windows.Forms.TabPage();
      this._diagnosticsWindow = new ControlsAndWindows.DiagnosticsWindow();
      this._lsvRoutesTP = new System.Windows.Forms.TabPage();
      this._lsvRoutes = new System.Windows.Forms.ListView();
      this._tableLayoutPanel.SuspendLayout();
      this._mainPanel.SuspendLayout();
      this._upperPanel.SuspendLayout();
      this._routeButtonsTLP.SuspendLayout();
      this._editRouteTP.SuspendLayout();
      this._errorsTP.SuspendLayout();
      this._lsvRoutesTP.SuspendLayout();
      this.SuspendLayout();
      // 
      // _tableLayoutPanel
      // 
      this._tableLayoutPanel.ColumnCount = 1;
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanel.Controls.Add(this._mainPanel, 0, 0);
      this._tableLayoutPanel.Controls.Add(this._tcPlanRoutes, 0, 1);
      this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this._tableLayoutPanel.Name = "_tableLayoutPanel";
      this._tableLayoutPanel.RowCount = 2;
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanel.Size = new System.Drawing.Size(836, 595);
      this._tableLayoutPanel.TabIndex = 0;
      // 
      // _mainPanel
      // 
      this._mainPanel.AutoSize = true;
      this._mainPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._mainPanel.Controls.Add(this._upperPanel);
      this._mainPanel.Controls.Add(this._messageLabel);
      this._mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._mainPanel.Location = new System.Drawing.Point(0, 0);
      this._mainPanel.Margin = new System.Windows.Forms.Padding(0);
      this._mainPanel.Name = "_mainPanel";
      this._mainPanel.Size = new System.Drawing.Size(836, 324);
      this._mainPanel.TabIndex = 1;
      // 
      // _upperPanel
      // 
      this._upperPanel.AutoSize = true;
      this._upperPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._upperPanel.ColumnCount = 10;
      this._upperPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._upperPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._upperPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._upperPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._upperPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._upperPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._upperPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._upperPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._upperPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._upperPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._upperPanel.Controls.Add(this._closeButton, 8, 1);
      this._upperPanel.Controls.Add(this._IDLabel, 0, 0);
      this._upperPanel.Controls.Add(this._ID, 1, 0);
      this._upperPanel.Controls.Add(this._note, 6, 5);
      this._upperPanel.Controls.Add(this.label8, 6, 4);
      this._upperPanel.Controls.Add(this._route15, 0, 10);
      this._upperPanel.Controls.Add(this.label5, 0, 9);
      this._upperPanel.Controls.Add(this._saveButton, 8, 0);
      this._upperPanel.Controls.Add(this._isTransit, 6, 0);
      this._upperPanel.Controls.Add(this._arrTime, 3, 4);
      this._upperPanel.Controls.Add(this._dateFrom, 5, 6);
      this._upperPanel.Controls.Add(this._labelDateFrom, 4, 6);
      this._upperPanel.Controls.Add(this._dateTo, 5, 7);
      this._upperPanel.Controls.Add(this._labelPerm, 6, 3);
      this._upperPanel.Controls.Add(this._flightPermission, 7, 3);
      this._upperPanel.Controls.Add(this._labelTo, 4, 7);
      this._upperPanel.Controls.Add(this._days, 5, 5);
      this._upperPanel.Controls.Add(this._labelState, 6, 2);
      this._upperPanel.Controls.Add(this._flightState, 7, 2);
      this._upperPanel.Controls.Add(this._labelDays, 4, 5);
      this._upperPanel.Controls.Add(this._companyName, 6, 1);
      this._upperPanel.Controls.Add(this.label11, 2, 4);
      this._upperPanel.Controls.Add(this._company, 5, 1);
      this._upperPanel.Controls.Add(this._companyLabel, 4, 1);
      this._upperPanel.Controls.Add(this.label3, 0, 1);
      this._upperPanel.Controls.Add(this._flightNumber, 1, 1);
      this._upperPanel.Controls.Add(this.label4, 0, 2);
      this._upperPanel.Controls.Add(this._turbulenceCat, 2, 2);
      this._upperPanel.Controls.Add(this._typeVS, 1, 2);
      this._upperPanel.Controls.Add(this.label26, 0, 3);
      this._upperPanel.Controls.Add(this._adFrom, 1, 3);
      this._upperPanel.Controls.Add(this._flightType, 3, 0);
      this._upperPanel.Controls.Add(this._flightTypeLabel, 2, 0);
      this._upperPanel.Controls.Add(this.label27, 0, 4);
      this._upperPanel.Controls.Add(this._adTo, 1, 4);
      this._upperPanel.Controls.Add(this._flyTime, 3, 5);
      this._upperPanel.Controls.Add(this._labelDate, 0, 5);
      this._upperPanel.Controls.Add(this._date, 1, 5);
      this._upperPanel.Controls.Add(this.label7, 2, 7);
      this._upperPanel.Controls.Add(this._timeOut, 3, 7);
      this._upperPanel.Controls.Add(this._litera, 5, 0);
      this._upperPanel.Controls.Add(this._timeIn, 3, 6);
      this._upperPanel.Controls.Add(this.label6, 2, 6);
      this._upperPanel.Controls.Add(this.label25, 2, 5);
      this._upperPanel.Controls.Add(this.label2, 2, 1);
      this._upperPanel.Controls.Add(this.label35, 4, 0);
      this._upperPanel.Controls.Add(this._reg, 3, 1);
      this._upperPanel.Controls.Add(this.label23, 2, 3);
      this._upperPanel.Controls.Add(this._departureTime, 3, 3);
      this._upperPanel.Controls.Add(this.label21, 0, 6);
      this._upperPanel.Controls.Add(this._pointIn, 1, 6);
      this._upperPanel.Controls.Add(this.label22, 0, 7);
      this._upperPanel.Controls.Add(this._pointOut, 1, 7);
      this._upperPanel.Controls.Add(this.label9, 4, 2);
      this._upperPanel.Controls.Add(this._fioTextBox, 5, 2);
      this._upperPanel.Controls.Add(this.label10, 4, 3);
      this._upperPanel.Controls.Add(this._minTextBox, 5, 3);
      this._upperPanel.Controls.Add(this._routeButtonsTLP, 5, 9);
      this._upperPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._upperPanel.Location = new System.Drawing.Point(0, 0);
      this._upperPanel.Name = "_upperPanel";
      this._upperPanel.RowCount = 11;
      this._upperPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._upperPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._upperPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._upperPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._upperPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._upperPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._upperPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._upperPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._upperPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this._upperPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._upperPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._upperPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this._upperPanel.Size = new System.Drawing.Size(836, 324);
      this._upperPanel.TabIndex = 47;
      // 
      // _closeButton
      // 
      this._closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._closeButton.Location = new System.Drawing.Point(720, 32);
      this._closeButton.Name = "_closeButton";
      this._closeButton.Size = new System.Drawing.Size(84, 23);
      this._closeButton.TabIndex = 41;
      this._closeButton.Text = "Закрыть";
      this._closeButton.UseVisualStyleBackColor = true;
      // 
      // _IDLabel
      // 
      this._IDLabel.AutoSize = true;
      this._IDLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._IDLabel.Location = new System.Drawing.Point(3, 0);
      this._IDLabel.Name = "_IDLabel";
      this._IDLabel.Size = new System.Drawing.Size(77, 29);
      this._IDLabel.TabIndex = 35;
      this._IDLabel.Text = "ID";
      this._IDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _ID
      // 
      this._ID.Dock = System.Windows.Forms.DockStyle.Fill;
      this._ID.Location = new System.Drawing.Point(86, 3);
      this._ID.Name = "_ID";
      this._ID.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._ID.Size = new System.Drawing.Size(94, 20);
      this._ID.TabIndex = 34;
      this._ID.Text = "523";
      // 
      // _note
      // 
      this._upperPanel.SetColumnSpan(this._note, 3);
      this._note.Dock = System.Windows.Forms.DockStyle.Fill;
      this._note.Location = new System.Drawing.Point(504, 142);
      this._note.Multiline = true;
      this._note.Name = "_note";
      this._note.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._upperPanel.SetRowSpan(this._note, 3);
      this._note.Size = new System.Drawing.Size(300, 74);
      this._note.TabIndex = 0;
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label8.Location = new System.Drawing.Point(504, 112);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(70, 27);
      this.label8.TabIndex = 12;
      this.label8.Text = "Примечание";
      this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _route15
      // 
      this._upperPanel.SetColumnSpan(this._route15, 9);
      this._route15.Dock = System.Windows.Forms.DockStyle.Fill;
      this._route15.Location = new System.Drawing.Point(3, 271);
      this._route15.Multiline = true;
      this._route15.Name = "_route15";
      this._route15.ReadOnly = true;
      this._route15.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._route15.Size = new System.Drawing.Size(801, 50);
      this._route15.TabIndex = 26;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label5.Location = new System.Drawing.Point(3, 239);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(77, 29);
      this.label5.TabIndex = 27;
      this.label5.Text = "Маршрут";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _saveButton
      // 
      this._saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._saveButton.Location = new System.Drawing.Point(720, 3);
      this._saveButton.Name = "_saveButton";
      this._saveButton.Size = new System.Drawing.Size(84, 23);
      this._saveButton.TabIndex = 17;
      this._saveButton.Text = "Сохранить";
      this._saveButton.UseVisualStyleBackColor = true;
      // 
      // _isTransit
      // 
      this._isTransit.AutoSize = true;
      this._isTransit.Dock = System.Windows.Forms.DockStyle.Fill;
      this._isTransit.Enabled = false;
      this._isTransit.Location = new System.Drawing.Point(504, 3);
      this._isTransit.Name = "_isTransit";
      this._isTransit.Size = new System.Drawing.Size(70, 23);
      this._isTransit.TabIndex = 33;
      this._isTransit.Text = "Транзит";
      this._isTransit.UseVisualStyleBackColor = true;
      // 
      // _arrTime
      // 
      this._arrTime.Dock = System.Windows.Forms.DockStyle.Fill;
      this._arrTime.Location = new System.Drawing.Point(256, 115);
      this._arrTime.Name = "_arrTime";
      this._arrTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._arrTime.Size = new System.Drawing.Size(47, 20);
      this._arrTime.TabIndex = 38;
      // 
      // _dateFrom
      // 
      this._dateFrom.Dock = System.Windows.Forms.DockStyle.Fill;
      this._dateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this._dateFrom.Location = new System.Drawing.Point(404, 168);
      this._dateFrom.MaximumSize = new System.Drawing.Size(94, 20);
      this._dateFrom.MinimumSize = new System.Drawing.Size(94, 20);
      this._dateFrom.Name = "_dateFrom";
      this._dateFrom.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._dateFrom.Size = new System.Drawing.Size(94, 20);
      this._dateFrom.TabIndex = 21;
      this._dateFrom.Visible = false;
      // 
      // _labelDateFrom
      // 
      this._labelDateFrom.AutoSize = true;
      this._labelDateFrom.Dock = System.Windows.Forms.DockStyle.Fill;
      this._labelDateFrom.Location = new System.Drawing.Point(309, 165);
      this._labelDateFrom.Name = "_labelDateFrom";
      this._labelDateFrom.Size = new System.Drawing.Size(89, 27);
      this._labelDateFrom.TabIndex = 20;
      this._labelDateFrom.Text = "Дата начала";
      this._labelDateFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this._labelDateFrom.Visible = false;
      // 
      // _dateTo
      // 
      this._dateTo.Dock = System.Windows.Forms.DockStyle.Fill;
      this._dateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this._dateTo.Location = new System.Drawing.Point(404, 195);
      this._dateTo.MaximumSize = new System.Drawing.Size(94, 20);
      this._dateTo.MinimumSize = new System.Drawing.Size(94, 20);
      this._dateTo.Name = "_dateTo";
      this._dateTo.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._dateTo.Size = new System.Drawing.Size(94, 20);
      this._dateTo.TabIndex = 23;
      this._dateTo.Visible = false;
      // 
      // _labelPerm
      // 
      this._labelPerm.AutoSize = true;
      this._labelPerm.Dock = System.Windows.Forms.DockStyle.Fill;
      this._labelPerm.Location = new System.Drawing.Point(504, 85);
      this._labelPerm.Name = "_labelPerm";
      this._labelPerm.Size = new System.Drawing.Size(70, 27);
      this._labelPerm.TabIndex = 12;
      this._labelPerm.Text = "Разр ИВП";
      this._labelPerm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _flightPermission
      // 
      this._flightPermission.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this._flightPermission.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this._upperPanel.SetColumnSpan(this._flightPermission, 2);
      this._flightPermission.Dock = System.Windows.Forms.DockStyle.Fill;
      this._flightPermission.FormattingEnabled = true;
      this._flightPermission.Location = new System.Drawing.Point(580, 88);
      this._flightPermission.Name = "_flightPermission";
      this._flightPermission.Size = new System.Drawing.Size(224, 21);
      this._flightPermission.TabIndex = 2;
      // 
      // _labelTo
      // 
      this._labelTo.AutoSize = true;
      this._labelTo.Dock = System.Windows.Forms.DockStyle.Fill;
      this._labelTo.Location = new System.Drawing.Point(309, 192);
      this._labelTo.Name = "_labelTo";
      this._labelTo.Size = new System.Drawing.Size(89, 27);
      this._labelTo.TabIndex = 22;
      this._labelTo.Text = "Дата окончания";
      this._labelTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this._labelTo.Visible = false;
      // 
      // _days
      // 
      this._days.Dock = System.Windows.Forms.DockStyle.Fill;
      this._days.Location = new System.Drawing.Point(404, 142);
      this._days.Mask = "0000000";
      this._days.Name = "_days";
      this._days.PromptChar = '0';
      this._days.ResetOnPrompt = false;
      this._days.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._days.Size = new System.Drawing.Size(94, 20);
      this._days.TabIndex = 24;
      this._days.ValidatingType = typeof(int);
      this._days.Visible = false;
      // 
      // _labelState
      // 
      this._labelState.AutoSize = true;
      this._labelState.Dock = System.Windows.Forms.DockStyle.Fill;
      this._labelState.Location = new System.Drawing.Point(504, 58);
      this._labelState.Name = "_labelState";
      this._labelState.Size = new System.Drawing.Size(70, 27);
      this._labelState.TabIndex = 12;
      this._labelState.Text = "Состояние";
      this._labelState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _flightState
      // 
      this._flightState.Dock = System.Windows.Forms.DockStyle.Fill;
      this._flightState.Enabled = false;
      this._flightState.FormattingEnabled = true;
      this._flightState.Items.AddRange(new object[] {
            "ППЛ",
            "ПЛС",
            "ФПЛ",
            "ПЛН",
            "ДЕП",
            "ДЛА",
            "АРР",
            "РСП"});
      this._flightState.Location = new System.Drawing.Point(580, 61);
      this._flightState.Name = "_flightState";
      this._flightState.Size = new System.Drawing.Size(53, 21);
      this._flightState.TabIndex = 2;
      this._flightState.Text = "ППЛ";
      // 
      // _labelDays
      // 
      this._labelDays.AutoSize = true;
      this._labelDays.Dock = System.Windows.Forms.DockStyle.Fill;
      this._labelDays.Location = new System.Drawing.Point(309, 139);
      this._labelDays.Name = "_labelDays";
      this._labelDays.Size = new System.Drawing.Size(89, 26);
      this._labelDays.TabIndex = 25;
      this._labelDays.Text = "Дни полета";
      this._labelDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this._labelDays.Visible = false;
      // 
      // _companyName
      // 
      this._companyName.AutoSize = true;
      this._upperPanel.SetColumnSpan(this._companyName, 2);
      this._companyName.Dock = System.Windows.Forms.DockStyle.Fill;
      this._companyName.Location = new System.Drawing.Point(504, 29);
      this._companyName.Name = "_companyName";
      this._companyName.Size = new System.Drawing.Size(129, 29);
      this._companyName.TabIndex = 32;
      this._companyName.Text = "Компания";
      this._companyName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label11.Location = new System.Drawing.Point(186, 112);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(64, 27);
      this.label11.TabIndex = 39;
      this.label11.Text = "Вр.пос.";
      this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _company
      // 
      this._company.Dock = System.Windows.Forms.DockStyle.Fill;
      this._company.Location = new System.Drawing.Point(404, 32);
      this._company.Name = "_company";
      this._company.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._company.Size = new System.Drawing.Size(94, 20);
      this._company.TabIndex = 28;
      // 
      // _companyLabel
      // 
      this._companyLabel.AutoSize = true;
      this._companyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._companyLabel.Location = new System.Drawing.Point(309, 29);
      this._companyLabel.Name = "_companyLabel";
      this._companyLabel.Size = new System.Drawing.Size(89, 29);
      this._companyLabel.TabIndex = 29;
      this._companyLabel.Text = "А/К";
      this._companyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label3.Location = new System.Drawing.Point(3, 29);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(77, 29);
      this.label3.TabIndex = 1;
      this.label3.Text = "Рейс";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _flightNumber
      // 
      this._flightNumber.Dock = System.Windows.Forms.DockStyle.Fill;
      this._flightNumber.Location = new System.Drawing.Point(86, 32);
      this._flightNumber.Name = "_flightNumber";
      this._flightNumber.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._flightNumber.Size = new System.Drawing.Size(94, 20);
      this._flightNumber.TabIndex = 0;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label4.Location = new System.Drawing.Point(3, 58);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(77, 27);
      this.label4.TabIndex = 13;
      this.label4.Text = "Тип ВС";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _turbulenceCat
      // 
      this._turbulenceCat.AutoSize = true;
      this._turbulenceCat.Dock = System.Windows.Forms.DockStyle.Fill;
      this._turbulenceCat.Location = new System.Drawing.Point(186, 58);
      this._turbulenceCat.Name = "_turbulenceCat";
      this._turbulenceCat.Size = new System.Drawing.Size(64, 27);
      this._turbulenceCat.TabIndex = 36;
      this._turbulenceCat.Text = "/A";
      this._turbulenceCat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _typeVS
      // 
      this._typeVS.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this._typeVS.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this._typeVS.Dock = System.Windows.Forms.DockStyle.Fill;
      this._typeVS.FormattingEnabled = true;
      this._typeVS.Location = new System.Drawing.Point(86, 61);
      this._typeVS.Name = "_typeVS";
      this._typeVS.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._typeVS.Size = new System.Drawing.Size(94, 21);
      this._typeVS.TabIndex = 3;
      // 
      // label26
      // 
      this.label26.AutoSize = true;
      this.label26.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label26.Location = new System.Drawing.Point(3, 85);
      this.label26.Name = "label26";
      this.label26.Size = new System.Drawing.Size(77, 27);
      this.label26.TabIndex = 9;
      this.label26.Text = "А/д вылета";
      this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _adFrom
      // 
      this._adFrom.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this._adFrom.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this._adFrom.Dock = System.Windows.Forms.DockStyle.Fill;
      this._adFrom.FormattingEnabled = true;
      this._adFrom.Location = new System.Drawing.Point(86, 88);
      this._adFrom.Name = "_adFrom";
      this._adFrom.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._adFrom.Size = new System.Drawing.Size(94, 21);
      this._adFrom.TabIndex = 4;
      this._adFrom.Tag = "1";
      // 
      // _flightType
      // 
      this._flightType.Dock = System.Windows.Forms.DockStyle.Fill;
      this._flightType.Location = new System.Drawing.Point(256, 3);
      this._flightType.Name = "_flightType";
      this._flightType.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._flightType.Size = new System.Drawing.Size(47, 20);
      this._flightType.TabIndex = 30;
      // 
      // _flightTypeLabel
      // 
      this._flightTypeLabel.AutoSize = true;
      this._flightTypeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._flightTypeLabel.Location = new System.Drawing.Point(186, 0);
      this._flightTypeLabel.Name = "_flightTypeLabel";
      this._flightTypeLabel.Size = new System.Drawing.Size(64, 29);
      this._flightTypeLabel.TabIndex = 31;
      this._flightTypeLabel.Text = "Тип полета";
      this._flightTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label27
      // 
      this.label27.AutoSize = true;
      this.label27.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label27.Location = new System.Drawing.Point(3, 112);
      this.label27.Name = "label27";
      this.label27.Size = new System.Drawing.Size(77, 27);
      this.label27.TabIndex = 10;
      this.label27.Text = "А/д посадки";
      this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _adTo
      // 
      this._adTo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this._adTo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this._adTo.Dock = System.Windows.Forms.DockStyle.Fill;
      this._adTo.FormattingEnabled = true;
      this._adTo.Location = new System.Drawing.Point(86, 115);
      this._adTo.Name = "_adTo";
      this._adTo.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._adTo.Size = new System.Drawing.Size(94, 21);
      this._adTo.TabIndex = 6;
      this._adTo.Tag = "1";
      // 
      // _flyTime
      // 
      this._flyTime.Dock = System.Windows.Forms.DockStyle.Fill;
      this._flyTime.Location = new System.Drawing.Point(256, 142);
      this._flyTime.Name = "_flyTime";
      this._flyTime.ReadOnly = true;
      this._flyTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._flyTime.Size = new System.Drawing.Size(47, 20);
      this._flyTime.TabIndex = 7;
      this._flyTime.Text = "0000";
      // 
      // _labelDate
      // 
      this._labelDate.AutoSize = true;
      this._labelDate.Dock = System.Windows.Forms.DockStyle.Fill;
      this._labelDate.Location = new System.Drawing.Point(3, 139);
      this._labelDate.Name = "_labelDate";
      this._labelDate.Size = new System.Drawing.Size(77, 26);
      this._labelDate.TabIndex = 7;
      this._labelDate.Text = "Дата вылета";
      this._labelDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _date
      // 
      this._date.Dock = System.Windows.Forms.DockStyle.Fill;
      this._date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this._date.Location = new System.Drawing.Point(86, 142);
      this._date.MaximumSize = new System.Drawing.Size(94, 20);
      this._date.MinimumSize = new System.Drawing.Size(94, 20);
      this._date.Name = "_date";
      this._date.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._date.Size = new System.Drawing.Size(94, 20);
      this._date.TabIndex = 8;
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label7.Location = new System.Drawing.Point(186, 192);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(64, 27);
      this.label7.TabIndex = 3;
      this.label7.Text = "Вр.Выхода";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _timeOut
      // 
      this._timeOut.Dock = System.Windows.Forms.DockStyle.Fill;
      this._timeOut.Enabled = false;
      this._timeOut.Location = new System.Drawing.Point(256, 195);
      this._timeOut.Name = "_timeOut";
      this._timeOut.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._timeOut.Size = new System.Drawing.Size(47, 20);
      this._timeOut.TabIndex = 13;
      this._timeOut.Text = "0000";
      // 
      // _litera
      // 
      this._litera.Dock = System.Windows.Forms.DockStyle.Fill;
      this._litera.Location = new System.Drawing.Point(404, 3);
      this._litera.Name = "_litera";
      this._litera.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._litera.Size = new System.Drawing.Size(94, 20);
      this._litera.TabIndex = 9;
      this._litera.Text = "08";
      // 
      // _timeIn
      // 
      this._timeIn.Dock = System.Windows.Forms.DockStyle.Fill;
      this._timeIn.Location = new System.Drawing.Point(256, 168);
      this._timeIn.Name = "_timeIn";
      this._timeIn.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._timeIn.Size = new System.Drawing.Size(47, 20);
      this._timeIn.TabIndex = 11;
      this._timeIn.Text = "0000";
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label6.Location = new System.Drawing.Point(186, 165);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(64, 27);
      this.label6.TabIndex = 3;
      this.label6.Text = "Вр.Входа";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label25
      // 
      this.label25.AutoEllipsis = true;
      this.label25.AutoSize = true;
      this.label25.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label25.Location = new System.Drawing.Point(186, 139);
      this.label25.Name = "label25";
      this.label25.Size = new System.Drawing.Size(64, 26);
      this.label25.TabIndex = 16;
      this.label25.Text = "Полет";
      this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label2.Location = new System.Drawing.Point(186, 29);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(64, 29);
      this.label2.TabIndex = 1;
      this.label2.Text = "РЕГ";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label35
      // 
      this.label35.AutoSize = true;
      this.label35.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label35.Location = new System.Drawing.Point(309, 0);
      this.label35.Name = "label35";
      this.label35.Size = new System.Drawing.Size(89, 29);
      this.label35.TabIndex = 14;
      this.label35.Text = "Литер";
      this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _reg
      // 
      this._reg.Dock = System.Windows.Forms.DockStyle.Fill;
      this._reg.Location = new System.Drawing.Point(256, 32);
      this._reg.Name = "_reg";
      this._reg.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._reg.Size = new System.Drawing.Size(47, 20);
      this._reg.TabIndex = 1;
      // 
      // label23
      // 
      this.label23.AutoSize = true;
      this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label23.Location = new System.Drawing.Point(186, 85);
      this.label23.Name = "label23";
      this.label23.Size = new System.Drawing.Size(64, 27);
      this.label23.TabIndex = 8;
      this.label23.Text = "Вр.выл.";
      this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _departureTime
      // 
      this._departureTime.Dock = System.Windows.Forms.DockStyle.Fill;
      this._departureTime.Location = new System.Drawing.Point(256, 88);
      this._departureTime.Name = "_departureTime";
      this._departureTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._departureTime.Size = new System.Drawing.Size(47, 20);
      this._departureTime.TabIndex = 5;
      // 
      // label21
      // 
      this.label21.AutoSize = true;
      this.label21.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label21.Location = new System.Drawing.Point(3, 165);
      this.label21.Name = "label21";
      this.label21.Size = new System.Drawing.Size(77, 27);
      this.label21.TabIndex = 4;
      this.label21.Text = "Точка входа";
      this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _pointIn
      // 
      this._pointIn.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this._pointIn.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this._pointIn.Dock = System.Windows.Forms.DockStyle.Fill;
      this._pointIn.FormattingEnabled = true;
      this._pointIn.Location = new System.Drawing.Point(86, 168);
      this._pointIn.Name = "_pointIn";
      this._pointIn.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._pointIn.Size = new System.Drawing.Size(94, 21);
      this._pointIn.TabIndex = 10;
      // 
      // label22
      // 
      this.label22.AutoSize = true;
      this.label22.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label22.Location = new System.Drawing.Point(3, 192);
      this.label22.Name = "label22";
      this.label22.Size = new System.Drawing.Size(77, 27);
      this.label22.TabIndex = 5;
      this.label22.Text = "Точка выхода";
      this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _pointOut
      // 
      this._pointOut.Dock = System.Windows.Forms.DockStyle.Fill;
      this._pointOut.FormattingEnabled = true;
      this._pointOut.Location = new System.Drawing.Point(86, 195);
      this._pointOut.Name = "_pointOut";
      this._pointOut.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._pointOut.Size = new System.Drawing.Size(94, 21);
      this._pointOut.TabIndex = 12;
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label9.Location = new System.Drawing.Point(309, 58);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(89, 27);
      this.label9.TabIndex = 29;
      this.label9.Text = "ФИО";
      this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _fioTextBox
      // 
      this._fioTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this._fioTextBox.Location = new System.Drawing.Point(404, 61);
      this._fioTextBox.Name = "_fioTextBox";
      this._fioTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._fioTextBox.Size = new System.Drawing.Size(94, 20);
      this._fioTextBox.TabIndex = 28;
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label10.Location = new System.Drawing.Point(309, 85);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(89, 27);
      this.label10.TabIndex = 29;
      this.label10.Text = "МИН";
      this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _minTextBox
      // 
      this._minTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this._minTextBox.Location = new System.Drawing.Point(404, 88);
      this._minTextBox.Name = "_minTextBox";
      this._minTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this._minTextBox.Size = new System.Drawing.Size(94, 20);
      this._minTextBox.TabIndex = 28;
      // 
      // _routeButtonsTLP
      // 
      this._routeButtonsTLP.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this._routeButtonsTLP.AutoSize = true;
      this._routeButtonsTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._routeButtonsTLP.ColumnCount = 4;
      this._upperPanel.SetColumnSpan(this._routeButtonsTLP, 4);
      this._routeButtonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this._routeButtonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this._routeButtonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this._routeButtonsTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this._routeButtonsTLP.Controls.Add(this._checkRouteButton, 0, 0);
      this._routeButtonsTLP.Controls.Add(this._routeFromGuideButton, 1, 0);
      this._routeButtonsTLP.Controls.Add(this._route2guideButton, 2, 0);
      this._routeButtonsTLP.Controls.Add(this._routeButton, 3, 0);
      this._routeButtonsTLP.Location = new System.Drawing.Point(463, 239);
      this._routeButtonsTLP.Margin = new System.Windows.Forms.Padding(0);
      this._routeButtonsTLP.Name = "_routeButtonsTLP";
      this._routeButtonsTLP.RowCount = 1;
      this._routeButtonsTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._routeButtonsTLP.Size = new System.Drawing.Size(344, 29);
      this._routeButtonsTLP.TabIndex = 19;
      // 
      // _checkRouteButton
      // 
      this._checkRouteButton.AutoSize = true;
      this._checkRouteButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._checkRouteButton.Dock = System.Windows.Forms.DockStyle.Fill;
      this._checkRouteButton.Location = new System.Drawing.Point(3, 3);
      this._checkRouteButton.Name = "_checkRouteButton";
      this._checkRouteButton.Size = new System.Drawing.Size(80, 23);
      this._checkRouteButton.TabIndex = 41;
      this._checkRouteButton.Text = "Проверка";
      this._checkRouteButton.UseVisualStyleBackColor = true;
      // 
      // _routeFromGuideButton
      // 
      this._routeFromGuideButton.AutoSize = true;
      this._routeFromGuideButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._routeFromGuideButton.Dock = System.Windows.Forms.DockStyle.Fill;
      this._routeFromGuideButton.Location = new System.Drawing.Point(89, 3);
      this._routeFromGuideButton.Name = "_routeFromGuideButton";
      this._routeFromGuideButton.Size = new System.Drawing.Size(80, 23);
      this._routeFromGuideButton.TabIndex = 40;
      this._routeFromGuideButton.Text = "Из каталога";
      this._routeFromGuideButton.UseVisualStyleBackColor = true;
      // 
      // _route2guideButton
      // 
      this._route2guideButton.AutoSize = true;
      this._route2guideButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._route2guideButton.Dock = System.Windows.Forms.DockStyle.Fill;
      this._route2guideButton.Location = new System.Drawing.Point(175, 3);
      this._route2guideButton.Name = "_route2guideButton";
      this._route2guideButton.Size = new System.Drawing.Size(80, 23);
      this._route2guideButton.TabIndex = 19;
      this._route2guideButton.Text = "В каталог";
      this._route2guideButton.UseVisualStyleBackColor = true;
      // 
      // _routeButton
      // 
      this._routeButton.AutoSize = true;
      this._routeButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._routeButton.Dock = System.Windows.Forms.DockStyle.Fill;
      this._routeButton.Location = new System.Drawing.Point(261, 3);
      this._routeButton.Name = "_routeButton";
      this._routeButton.Size = new System.Drawing.Size(80, 23);
      this._routeButton.TabIndex = 18;
      this._routeButton.Text = "Указать";
      this._routeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this._routeButton.UseVisualStyleBackColor = true;
      // 
      // _messageLabel
      // 
      this._messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._messageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this._messageLabel.Location = new System.Drawing.Point(0, 0);
      this._messageLabel.Name = "_messageLabel";
      this._messageLabel.Size = new System.Drawing.Size(836, 324);
      this._messageLabel.TabIndex = 45;
      this._messageLabel.Text = "План отсутствует";
      this._messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // _tcPlanRoutes
      // 
      this._tcPlanRoutes.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tcPlanRoutes.Location = new System.Drawing.Point(0, 324);
      this._tcPlanRoutes.Margin = new System.Windows.Forms.Padding(0);
      this._tcPlanRoutes.Name = "_tcPlanRoutes";
      this._tcPlanRoutes.SelectedIndex = 0;
      this._tcPlanRoutes.Size = new System.Drawing.Size(836, 271);
      this._tcPlanRoutes.TabIndex = 47;
      // 
      // _editRouteTP
      // 
      this._editRouteTP.Controls.Add(this._editRouteECLC);
      this._editRouteTP.Location = new System.Drawing.Point(4, 22);
      this._editRouteTP.Margin = new System.Windows.Forms.Padding(0);
      this._editRouteTP.Name = "_editRouteTP";
      this._editRouteTP.Size = new System.Drawing.Size(828, 245);
      this._editRouteTP.TabIndex = 0;
      this._editRouteTP.Text = "Редактирование";
      this._editRouteTP.UseVisualStyleBackColor = true;
      // 
      // _editRouteECLC
      // 
      this._editRouteECLC.AutoSize = true;
      this._editRouteECLC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._editRouteECLC.Dock = System.Windows.Forms.DockStyle.Fill;
      this._editRouteECLC.Location = new System.Drawing.Point(0, 0);
      this._editRouteECLC.Margin = new System.Windows.Forms.Padding(0);
      this._editRouteECLC.MinimumSize = new System.Drawing.Size(335, 150);
      this._editRouteECLC.Name = "_editRouteECLC";
      this._editRouteECLC.ShowOkCancelButton = false;
      this._editRouteECLC.Size = new System.Drawing.Size(828, 245);
      this._editRouteECLC.TabIndex = 0;
      // 
      // _errorsTP
      // 
      this._errorsTP.Controls.Add(this._diagnosticsWindow);
      this._errorsTP.Location = new System.Drawing.Point(4, 22);
      this._errorsTP.Margin = new System.Windows.Forms.Padding(0);
      this._errorsTP.Name = "_errorsTP";
      this._errorsTP.Size = new System.Drawing.Size(828, 245);
      this._errorsTP.TabIndex = 1;
      this._errorsTP.Text = "Ошибки";
      this._errorsTP.UseVisualStyleBackColor = true;
      // 
      // _diagnosticsWindow
      // 
      this._diagnosticsWindow.Dock = System.Windows.Forms.DockStyle.Fill;
      this._diagnosticsWindow.Location = new System.Drawing.Point(0, 0);
      this._diagnosticsWindow.Margin = new System.Windows.Forms.Padding(0);
      this._diagnosticsWindow.Name = "_diagnosticsWindow";
      this._diagnosticsWindow.Size = new System.Drawing.Size(828, 245);
      this._diagnosticsWindow.TabIndex = 20;
      // 
      // _lsvRoutesTP
      // 
      this._lsvRoutesTP.Controls.Add(this._lsvRoutes);
      this._lsvRoutesTP.Location = new System.Drawing.Point(4, 22);
      this._lsvRoutesTP.Margin = new System.Windows.Forms.Padding(0);
      this._lsvRoutesTP.Name = "_lsvRoutesTP";
      this._lsvRoutesTP.Size = new System.Drawing.Size(828, 245);
      this._lsvRoutesTP.TabIndex = 1;
      this._lsvRoutesTP.Text = "Маршруты";
      this._lsvRoutesTP.UseVisualStyleBackColor = true;
      // 
      // _lsvRoutes
      // 
      this._lsvRoutes.Dock = System.Windows.Forms.DockStyle.Fill;
      this._lsvRoutes.FullRowSelect = true;
      this._lsvRoutes.GridLines = true;
      this._lsvRoutes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this._lsvRoutes.HideSelection = false;
      this._lsvRoutes.Location = new System.Drawing.Point(0, 0);
      this._lsvRoutes.Margin = new System.Windows.Forms.Padding(0);
      this._lsvRoutes.MultiSelect = false;
      this._lsvRoutes.Name = "_lsvRoutes";
      this._lsvRoutes.Size = new System.Drawing.Size(828, 245);
      this._lsvRoutes.TabIndex = 20;
      this._lsvRoutes.UseCompatibleStateImageBehavior = false;
      this._lsvRoutes.View = System.Windows.Forms.View.Details;
      // 
      // FlightTimetableWindowOBREREN
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._tableLayoutPanel);
      this.Name = "FlightTimetableWindowOBREREN";
      this.Size = new System.Drawing.Size(836, 595);
      this._tableLayoutPanel.ResumeLayout(false);
      this._tableLayoutPanel.PerformLayout();
      this._mainPanel.ResumeLayout(false);
      this._mainPanel.PerformLayout();
      this._upperPanel.ResumeLayout(false);
      this._upperPanel.PerformLayout();
      this._routeButtonsTLP.ResumeLayout(false);
      this._routeButtonsTLP.PerformLayout();
      this._editRouteTP.ResumeLayout(false);
      this._editRouteTP.PerformLayout();
      this._errorsTP.ResumeLayout(false);
      this._lsvRoutesTP.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Controls created in InitializeComponent; the code above reaches them directly by these
    /// names.
    /// </summary>
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
    private System.Windows.Forms.Panel _mainPanel;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.TextBox _arrTime;
    private System.Windows.Forms.Label _turbulenceCat;
    private System.Windows.Forms.Label _IDLabel;
    private System.Windows.Forms.TextBox _ID;
    private System.Windows.Forms.CheckBox _isTransit;
    private System.Windows.Forms.Label _companyName;
    private System.Windows.Forms.Label _flightTypeLabel;
    private System.Windows.Forms.TextBox _flightType;
    private System.Windows.Forms.Label _companyLabel;
    private System.Windows.Forms.TextBox _company;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox _route15;
    private System.Windows.Forms.Label _labelDays;
    private System.Windows.Forms.Label _labelTo;
    /// <summary>
    /// Masked to seven digit positions with '0' as prompt; it shows the RPL flight's WeekDays and
    /// feeds RPLDays on save.
    /// </summary>
    private System.Windows.Forms.MaskedTextBox _days;
    private System.Windows.Forms.DateTimePicker _dateTo;
    private System.Windows.Forms.Label _labelDateFrom;
    private System.Windows.Forms.DateTimePicker _dateFrom;
    private System.Windows.Forms.Button _route2guideButton;
    private System.Windows.Forms.Button _routeButton;
    private System.Windows.Forms.Button _saveButton;
    private System.Windows.Forms.TextBox _flyTime;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label27;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label26;
    private System.Windows.Forms.Label _labelPerm;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label _labelState;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox _litera;
    private System.Windows.Forms.ComboBox _pointIn;
    private System.Windows.Forms.TextBox _reg;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label25;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox _timeIn;
    private System.Windows.Forms.ComboBox _flightPermission;
    private System.Windows.Forms.ComboBox _flightState;
    private System.Windows.Forms.TextBox _timeOut;
    private System.Windows.Forms.TextBox _note;
    private System.Windows.Forms.TextBox _flightNumber;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.ComboBox _typeVS;
    private System.Windows.Forms.ComboBox _adFrom;
    private System.Windows.Forms.Label _labelDate;
    private System.Windows.Forms.Label label22;
    private System.Windows.Forms.DateTimePicker _date;
    private System.Windows.Forms.TextBox _departureTime;
    private System.Windows.Forms.ComboBox _pointOut;
    private System.Windows.Forms.ComboBox _adTo;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Label label35;
    /// <summary>
    /// The tab control whose pages SetEditRouteMode inserts, removes and selects.
    /// </summary>
    private System.Windows.Forms.TabControl _tcPlanRoutes;
    private System.Windows.Forms.TabPage _editRouteTP;
    private EditCoordinatesListControl _editRouteECLC;
    /// <summary>
    /// Never shown as a tab: the constructor and SetEditRouteMode both remove it from the tab
    /// control.
    /// </summary>
    private System.Windows.Forms.TabPage _lsvRoutesTP;
    private System.Windows.Forms.ListView _lsvRoutes;
    private System.Windows.Forms.TabPage _errorsTP;
    private DiagnosticsWindow _diagnosticsWindow;
    private System.Windows.Forms.Label _messageLabel;
    /// <summary>
    /// Its click reaches OnPointInClick as a synthetic left click; that handler tells it apart by
    /// sender.
    /// </summary>
    private System.Windows.Forms.Button _routeFromGuideButton;
    private System.Windows.Forms.Button _closeButton;
    private System.Windows.Forms.TableLayoutPanel _upperPanel;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TextBox _fioTextBox;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox _minTextBox;
    private System.Windows.Forms.TableLayoutPanel _routeButtonsTLP;
    private System.Windows.Forms.Button _checkRouteButton;
    #endregion
  }
}

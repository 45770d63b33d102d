/*
 * A docked tool window that gathers route-search parameters into a SearchRouteInfo model, runs a
 * path search on a BackgroundWorker and lists the routes found. Data moves both ways:
 * RefreshSearchRouteInfo copies the model into the controls, and handlers wired in
 * InitializeEvents write each edit back, with point, company and aircraft-type fields chosen
 * through a right-click picker dialog rather than typed. The search button toggles between
 * starting and cancelling the worker. The worker builds at most one route from the model's
 * endpoints, with its summed orthodromic length, and the completion handler appends it to Routes,
 * which the upper list view shows through a ListViewHandler. CacheRoutes is shown in the lower
 * list view but is filled only by callers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ControlsAndWindows
{
  public class RouteMakerWindow : ToolWindow
  {
    #region Свойства

    /// <summary>
    /// The single model that every picker, checkbox handler, refresh and the worker read or write;
    /// the SearchRouteInfo property swaps it wholesale.
    /// </summary>
    private ZENDALOR.SearchRouteInfo _searchRouteInfo = new ZENDALOR.SearchRouteInfo();

    public RouteMakerWindow()
    {
      InitializeComponent();

      // In the designer the constructor stops here, so the handlers and worker stay null and no
      // events are wired.
      if (DesignMode)
        return;

      // The items go in before SelectedIndex is set, and no SelectedIndexChanged handler exists
      // yet, so choosing index 0 here does not write into the model.
      this._searchMethodCB.Items.Add(ZENDALOR.SearchRouteMethod.FromDatabase);
      this._searchMethodCB.Items.Add(ZENDALOR.SearchRouteMethod.Calc);
      this._searchMethodCB.SelectedIndex = 0;

      this._routesHandler = new ListViewHandler("Варианты маршрутов", true);
      this._routesHandler.GetItemGroupMethod = p => "Routes";
      // Registers UpdateRoutesListViewItem as the painter for RouteInfo items; every item lands in
      // one group named "Routes".
      this._routesHandler.UpdateListViewItemMethods.Add(new System.Tuple<Type, UpdateListViewItem>(typeof(ZENDALOR.RouteInfo), UpdateRoutesListViewItem));
      this._routesHandler.Columns = new List<ColumnHeaderInfo>();
      this._routesHandler.Columns.Add(new ColumnHeaderInfo() { Name = "Image", Text = "", DisplayIndex = 0, Width = 20 });
      this._routesHandler.Columns.Add(new ColumnHeaderInfo() { Name = "RoutePoints", Text = "Маршрут", DisplayIndex = 1, Width = 60 });
      this._routesHandler.Columns.Add(new ColumnHeaderInfo() { Name = "OrthodromicsLenght", Text = "Длина по ортодромии", DisplayIndex = 2, Width = 30 });
      this._routesHandler.SpecialListView = this._routesSLV;
      this._routesHandler.SetItems(_routes, null);
      // Cloned only after the routes handler is fully configured, then given its own Id, list view
      // and backing list.
      this._cacheRoutesHandler = (ListViewHandler)this._routesHandler.Clone();
      this._cacheRoutesHandler.Id = "Кэш маршрутов";
      this._cacheRoutesHandler.SpecialListView = this._cacheRoutesSLV;
      this._cacheRoutesHandler.SetItems(_cacheRoutes, null);

      this._worker = new BackgroundWorker();
      // CancelAsync in StartSearch needs this; without it BackgroundWorker throws
      // InvalidOperationException on cancel.
      this._worker.WorkerSupportsCancellation = true;
      this._worker.DoWork += OnWorkerDoWork;
      this._worker.RunWorkerCompleted += OnWorkerRunWorkerCompleted;

      // Filling the controls before InitializeEvents keeps this first refresh from echoing control
      // values back into the model; later refreshes do trigger the handlers.
      this.RefreshSearchRouteInfo();
      this.ShowAdvancedParameters = false;

      this.Header = "Подбор маршрута";
      this.ImageKey = "chart_line_add.png";
      InitializeEvents();
    }

    private void InitializeEvents()
    {
      this.Load += (s, e) => ZENDALOR.VisualStyle.Apply(this);

      // One button both starts and stops a search; StartSearch decides which from IsBusy.
      this._searchButton.Click += (s, e) => this.StartSearch();
      this._advancedParametersButton.Click += (s, e) => this.ShowAdvancedParameters = !ShowAdvancedParameters;
      #region Initialize routeInfo

      // Turning shortcuts off drops the built-in text box context menu, so a right-click reaches
      // the picker below; typed text is never read back, and the next refresh overwrites it.
      this._departureTB.ShortcutsEnabled = false;
      this._departureTB.MouseDown += (s, e) =>
      {
        // Any button other than the right one, or a null model, does nothing.
        if (e.Button != MouseButtons.Right || object.ReferenceEquals(null, _searchRouteInfo))
          return;

        // The picker is limited to airports and receives the current departure as its starting
        // value.
        GuidesWindow guide = new GuidesWindow(GuidesListEnum.MapPoint,
                                              new BaseCommonLibrary.Filter("Аэродромы", (p, f) => p is ZENDALOR.Airport),
                                              _searchRouteInfo.Departure);
        guide.AllowMultipleChecking = false;
        guide.ShowDialogForm
        (
          () =>
          {
            // Only OK with at least one checked item changes the model, and only the first item is
            // taken; cancelling or checking nothing keeps the old departure.
            if (guide.DialogResult == System.Windows.Forms.DialogResult.OK && guide.SelectedItems.Count > 0)
            {
              this._searchRouteInfo.Departure = (ZENDALOR.Airport)guide.SelectedItems[0];
              this.RefreshSearchRouteInfo();
            }
            // Runs on every outcome, so the dialog is cleared and released even after Cancel.
            guide.UnselectAll();
            guide.Dispose();
          },
          null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.MapPoint", new Size(700, 350), true
        );
      };

      // Same picker flow as departure, writing Destination.
      this._destinationTB.ShortcutsEnabled = false;
      this._destinationTB.MouseDown += (s, e) =>
      {
        if (e.Button != MouseButtons.Right || object.ReferenceEquals(null, _searchRouteInfo))
          return;

        GuidesWindow guide = new GuidesWindow(GuidesListEnum.MapPoint,
                                              new BaseCommonLibrary.Filter("Аэродромы", (p, f) => p is ZENDALOR.Airport),
                                              _searchRouteInfo.Destination);
        guide.AllowMultipleChecking = false;
        guide.ShowDialogForm
        (
          () =>
          {
            if (guide.DialogResult == System.Windows.Forms.DialogResult.OK && guide.SelectedItems.Count > 0)
            {
              this._searchRouteInfo.Destination = (ZENDALOR.Airport)guide.SelectedItems[0];
              this.RefreshSearchRouteInfo();
            }
            guide.UnselectAll();
            guide.Dispose();
          },
          null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.MapPoint", new Size(700, 350), true
        );
      };

      // Same picker flow, filtered to any map point, writing PointIn.
      this._pointInTB.ShortcutsEnabled = false;
      this._pointInTB.MouseDown += (s, e) =>
      {
        if (e.Button != MouseButtons.Right || object.ReferenceEquals(null, _searchRouteInfo))
          return;
        
        GuidesWindow guide = new GuidesWindow(GuidesListEnum.MapPoint,
                                              new BaseCommonLibrary.Filter("Точки", (p, f) => p is ZENDALOR.MapPoint),
                                              _searchRouteInfo.PointIn);
        guide.AllowMultipleChecking = false;
        guide.ShowDialogForm
        (
          () =>
          {
            if (guide.DialogResult == System.Windows.Forms.DialogResult.OK && guide.SelectedItems.Count > 0)
            {
              this._searchRouteInfo.PointIn = (ZENDALOR.MapPoint)guide.SelectedItems[0];
              this.RefreshSearchRouteInfo();
            }
            guide.UnselectAll();
            guide.Dispose();
          },
          null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.MapPoint", new Size(700, 350), true
        );
      };

      // Same picker flow, filtered to any map point, writing PointOut.
      this._pointOutTB.ShortcutsEnabled = false;
      this._pointOutTB.MouseDown += (s, e) =>
      {
        if (e.Button != MouseButtons.Right || object.ReferenceEquals(null, _searchRouteInfo))
          return;

        GuidesWindow guide = new GuidesWindow(GuidesListEnum.MapPoint,
                                              new BaseCommonLibrary.Filter("Точки", (p, f) => p is ZENDALOR.MapPoint),
                                              _searchRouteInfo.PointOut);
        guide.AllowMultipleChecking = false;
        guide.ShowDialogForm
        (
          () =>
          {
            if (guide.DialogResult == System.Windows.Forms.DialogResult.OK && guide.SelectedItems.Count > 0)
            {
              this._searchRouteInfo.PointOut = (ZENDALOR.MapPoint)guide.SelectedItems[0];
              this.RefreshSearchRouteInfo();
            }
            guide.UnselectAll();
            guide.Dispose();
          },
          null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.MapPoint", new Size(700, 350), true
        );
      };

      // Each date change goes straight into the model; a refresh that shows a null date as the
      // current time may therefore store that time here.
      this._minDateDTP.ValueChanged += (s, e) =>
        this._searchRouteInfo.MinDate = _minDateDTP.Value;

      this._maxDateDTP.ValueChanged += (s, e) =>
        this._searchRouteInfo.MaxDate = _maxDateDTP.Value;

      this._airCompanyTB.ShortcutsEnabled = false;
      this._airCompanyTB.MouseDown += (s, e) =>
      {
        if (e.Button != MouseButtons.Right || object.ReferenceEquals(null, _searchRouteInfo))
          return;

        // Companies are listed without a filter, and the chosen item is cast to Company.
        GuidesWindow guide = new GuidesWindow(GuidesListEnum.Companies, null, _searchRouteInfo.AirCompany);
        guide.AllowMultipleChecking = false;
        guide.ShowDialogForm
        (
          () =>
          {
            if (guide.DialogResult == System.Windows.Forms.DialogResult.OK && guide.SelectedItems.Count > 0)
            {
              this._searchRouteInfo.AirCompany = (ZENDALOR.Company)guide.SelectedItems[0];
              this.RefreshSearchRouteInfo();
            }
            guide.UnselectAll();
            guide.Dispose();
          },
          null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.Companies", new Size(700, 350), true
        );
      };

      this._aircraftTypeTB.ShortcutsEnabled = false;
      this._aircraftTypeTB.MouseDown += (s, e) =>
      {
        if (e.Button != MouseButtons.Right || object.ReferenceEquals(null, _searchRouteInfo))
          return;

        // Aircraft types are listed without a filter, and the chosen item is cast to AircraftType.
        GuidesWindow guide = new GuidesWindow(GuidesListEnum.AircraftTypes, null, _searchRouteInfo.AircraftType);
        guide.AllowMultipleChecking = false;
        guide.ShowDialogForm
        (
          () =>
          {
            if (guide.DialogResult == System.Windows.Forms.DialogResult.OK && guide.SelectedItems.Count > 0)
            {
              this._searchRouteInfo.AircraftType = (ZENDALOR.AircraftType)guide.SelectedItems[0];
              this.RefreshSearchRouteInfo();
            }
            guide.UnselectAll();
            guide.Dispose();
          },
          null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.AircraftTypes", new Size(700, 350), true
        );
      };

      this._middlePointsTB.ShortcutsEnabled = false;
      this._middlePointsTB.MouseDown += (s, e) =>
      {
        if (e.Button != MouseButtons.Right || object.ReferenceEquals(null, _searchRouteInfo))
          return;

        GuidesWindow guide = new GuidesWindow(GuidesListEnum.MapPoint,
                                              new BaseCommonLibrary.Filter("Точки", (p, f) => p is ZENDALOR.MapPoint),
                                              _searchRouteInfo.MiddlePoints);
        // This picker alone allows several checked points.
        guide.AllowMultipleChecking = true;
        guide.ShowDialogForm
        (
          () =>
          {
            if (guide.DialogResult == System.Windows.Forms.DialogResult.OK && guide.SelectedItems.Count > 0)
            {
              // The list is replaced, not merged: checking B and C over an existing A leaves B, C;
              // pressing OK with nothing checked keeps A.
              this._searchRouteInfo.MiddlePoints.Clear();
              this._searchRouteInfo.MiddlePoints.AddRange(guide.SelectedItems.ConvertAll(p => p as ZENDALOR.MapPoint));
              this.RefreshSearchRouteInfo();
            }
            guide.UnselectAll();
            guide.Dispose();
          },
          null, true, true, true, FormBorderStyle.Sizable, this, "GuidesWindow.MapPoint", new Size(700, 350), true
        );
      };

      this._useMeteoChB.CheckedChanged += (s, e) =>
        this._searchRouteInfo.UseMeteo = this._useMeteoChB.Checked;

      this._internationalChB.CheckedChanged += (s, e) =>
        this._searchRouteInfo.InternationalAirwaySegments = this._internationalChB.Checked;

      this._innerChB.CheckedChanged += (s, e) =>
        this._searchRouteInfo.InnerAirwaySegments = this._innerChB.Checked;

      this._byPermissionChB.CheckedChanged += (s, e) =>
        this._searchRouteInfo.AirwaySegmentsByPermission = this._byPermissionChB.Checked;

      // The decimal is truncated to int; with the designer's default of no decimal places it is
      // already whole.
      this._maxResultsCountNUD.ValueChanged += (s, e) =>
        this._searchRouteInfo.MaxResultsCount = (int)this._maxResultsCountNUD.Value;

      // If nothing is selected, the model gets FromDatabase, the same item the constructor selects
      // first.
      this._searchMethodCB.SelectedIndexChanged += (s, e) =>
        this._searchRouteInfo.SearchMethod =
          !object.ReferenceEquals(null, this._searchMethodCB.SelectedItem)
            ? (ZENDALOR.SearchRouteMethod)this._searchMethodCB.SelectedItem
            : ZENDALOR.SearchRouteMethod.FromDatabase;

      #endregion
    }

    /// <summary>
    /// The setter refreshes the controls at once, and that refresh reads the model's members
    /// directly, so a null value fails there.
    /// </summary>
    public ZENDALOR.SearchRouteInfo SearchRouteInfo
    {
      get { return this._searchRouteInfo; }
      set
      {
        this._searchRouteInfo = value;
        this.RefreshSearchRouteInfo();
      }
    }

    private bool _showAdvancedParameters = true;

    public bool ShowAdvancedParameters
    {
      get { return _showAdvancedParameters; }
      // Only toggles visibility of the advanced panel; the model values behind it stay in force
      // while hidden.
      set { this._showAdvancedParameters = value; this._advancedTLP.Visible = this._showAdvancedParameters; }
    }

    #endregion

    #region Отображение информации о маршрутах

    //Данный список не обновляется автоматически!
    private readonly EventedList<ZENDALOR.RouteInfo> _routes = new EventedList<ZENDALOR.RouteInfo>();

    /// <summary>
    /// Returns the live list bound to the upper list view, so adding to it from outside shows up
    /// there as well.
    /// </summary>
    public EventedList<ZENDALOR.RouteInfo> Routes
    {
      get { return this._routes; }
    }

    private readonly ListViewHandler _routesHandler;

    //Данный список не обновляется автоматически!
    private readonly EventedList<ZENDALOR.RouteInfo> _cacheRoutes = new EventedList<ZENDALOR.RouteInfo>();

    /// <summary>
    /// Bound to the lower list view; nothing in this window adds to it.
    /// </summary>
    public EventedList<ZENDALOR.RouteInfo> CacheRoutes
    {
      get { return this._cacheRoutes; }
    }

    private readonly ListViewHandler _cacheRoutesHandler;

    /// <summary>
    /// Fills only the sub-items the view actually has, found by column name. The length uses one
    /// decimal place, so 1234.56 shows as 1234.6 with the current culture's separator. Tag keeps
    /// the RouteInfo for later lookup.
    /// </summary>
    protected void UpdateRoutesListViewItem(ListViewItem listViewItem, object item)
    {
      ZENDALOR.RouteInfo route = (ZENDALOR.RouteInfo)item;
      if (listViewItem.SubItems.ContainsKey("RoutePoints"))
        listViewItem.SubItems["RoutePoints"].Text = Utils.ObjetcsListToString(route.RoutePoints);
      if (listViewItem.SubItems.ContainsKey("OrthodromicsLenght"))
        listViewItem.SubItems["OrthodromicsLenght"].Text = route.OrthodromicsLenght.ToString("0.0");

      listViewItem.Tag = item;
    }

    #endregion

    #region Методы

    /// <summary>
    /// Null references show as empty text; the middle points go through the same list-to-text
    /// helper as route points.
    /// </summary>
    public void RefreshSearchRouteInfo()
    {
      this._departureTB.Text = object.ReferenceEquals(null, _searchRouteInfo.Departure)
                                 ? ""
                                 : _searchRouteInfo.Departure.ToString();
      this._destinationTB.Text = object.ReferenceEquals(null, this._searchRouteInfo.Destination)
                                   ? ""
                                   : this._searchRouteInfo.Destination.ToString();

      this._pointInTB.Text = object.ReferenceEquals(null, _searchRouteInfo.PointIn)
                               ? ""
                               : _searchRouteInfo.PointIn.ToString();

      this._pointOutTB.Text = object.ReferenceEquals(null, _searchRouteInfo.PointOut)
                                ? ""
                                : _searchRouteInfo.PointOut.ToString();

      // A missing date is shown as the current UTC time rather than left blank.
      this._minDateDTP.Value = !this._searchRouteInfo.MinDate.HasValue 
                                 ? DateTime.UtcNow
                                 : this._searchRouteInfo.MinDate.Value;
      
      this._maxDateDTP.Value = !this._searchRouteInfo.MaxDate.HasValue
                                 ? DateTime.UtcNow
                                 : this._searchRouteInfo.MaxDate.Value;

      this._airCompanyTB.Text = object.ReferenceEquals(null, _searchRouteInfo.AirCompany)
                                  ? ""
                                  : _searchRouteInfo.AirCompany.ToString();

      this._aircraftTypeTB.Text = object.ReferenceEquals(null, _searchRouteInfo.AircraftType)
                                    ? ""
                                    : _searchRouteInfo.AircraftType.ToString();

      this._middlePointsTB.Text = Utils.ObjetcsListToString(_searchRouteInfo.MiddlePoints);

      this._useMeteoChB.Checked               = _searchRouteInfo.UseMeteo;
      this._internationalChB.Checked          = _searchRouteInfo.InternationalAirwaySegments;
      this._innerChB.Checked                  = _searchRouteInfo.InnerAirwaySegments;
      this._byPermissionChB.Checked           = _searchRouteInfo.AirwaySegmentsByPermission;

      this._searchMethodCB.SelectedItem       = this._searchRouteInfo.SearchMethod;
      // NumericUpDown throws if MaxResultsCount is outside its range, which the designer leaves at
      // the default 0 to 100.
      this._maxResultsCountNUD.Value          = this._searchRouteInfo.MaxResultsCount;
    }

    #region Поиск маршрутов

    private readonly BackgroundWorker _worker;

    private void StartSearch()
    {
      // A second click while the worker runs only requests cancellation; the button text goes back
      // in the completion handler.
      if (!this._worker.IsBusy)
      {
        this._searchButton.Text = "Остановить";
        this._worker.RunWorkerAsync();
        // Clearing after RunWorkerAsync is harmless because the worker never touches _routes;
        // results arrive only in the completion handler.
        this._routes.Clear();
      }
      else
        this._worker.CancelAsync();
    }

    /// <summary>
    /// Runs on a pool thread and returns the list through e.Result rather than touching any
    /// control.
    /// </summary>
    private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
    {
      List<ZENDALOR.RouteInfo> result = new List<ZENDALOR.RouteInfo>();

      // Passes To first and From second.
      var points = ZENDALOR.RouteManager.BuildPath(this._searchRouteInfo.To, this._searchRouteInfo.From);
      // This is the only cancellation check, so a cancel during BuildPath waits for it to finish
      // and then discards its result.
      if (this._worker.CancellationPending)
      {
        e.Cancel = true;
        return;
      }
      // A null path yields an empty result list, not an error.
      if (!object.ReferenceEquals(null, points))
      {
        ZENDALOR.RouteInfo route = new ZENDALOR.RouteInfo();
        // BuildPath gives the path from its end back to its start: shown from departure on.
        points.Reverse();
        route.RoutePoints.AddRange(points.ConvertAll(p => new ZENDALOR.FlightPoint(p)));
        // Sums the leg lengths: for points A, B, C the total is d(A,B) + d(B,C); a single point
        // gives 0.
        for (int i = 1; i < points.Count; i++)
          route.OrthodromicsLenght += ZENDALOR.Coordinate.OrthodromicDistanceBetween(points[i - 1], points[i]);
        result.Add(route);
      }

      e.Result = result;
    }

    /// <summary>
    /// Raised on the thread that started the worker, so the controls and _routes can be updated
    /// directly.
    /// </summary>
    private void OnWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      this._searchButton.Text = "Подобрать";
      // Reading e.Result after a cancel or an error would throw, so those cases return after
      // restoring the button text.
      if (e.Cancelled || !object.ReferenceEquals(null, e.Error))
        return;

      var routes = e.Result as List<ZENDALOR.RouteInfo>;
      // Appends rather than replaces; StartSearch already emptied the list when this search began.
      this._routes.AddRange(routes);
    } 

    #endregion

    #endregion

    #region Component Designer generated code

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Releases the designer component container before the base class disposes the controls.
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
    /// Builds the layout: a top grid of endpoint, date and company fields, the collapsible advanced
    /// panel, the method and count row, and tabs holding the two route list views. Placeholder
    /// texts set here are overwritten by the constructor's refresh.
    /// </summary>
    private void InitializeComponent()
    {
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this._destinationTB = new System.Windows.Forms.TextBox();
      this._departureTB = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this._pointOutTB = new System.Windows.Forms.TextBox();
      this._pointInTB = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this._minDateDTP = new System.Windows.Forms.DateTimePicker();
      this._maxDateDTP = new System.Windows.Forms.DateTimePicker();
      this.label8 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this._aircraftTypeTB = new System.Windows.Forms.TextBox();
      this._airCompanyTB = new System.Windows.Forms.TextBox();
      this.label11 = new System.Windows.Forms.Label();
      this._middlePointsTB = new System.Windows.Forms.TextBox();
      this._internationalChB = new System.Windows.Forms.CheckBox();
      this._innerChB = new System.Windows.Forms.CheckBox();
      this._byPermissionChB = new System.Windows.Forms.CheckBox();
      this._useMeteoChB = new System.Windows.Forms.CheckBox();
      this.label12 = new System.Windows.Forms.Label();
      this.label13 = new System.Windows.Forms.Label();
      this._searchMethodCB = new System.Windows.Forms.ComboBox();
      this.label14 = new System.Windows.Forms.Label();
      this._maxResultsCountNUD = new System.Windows.Forms.NumericUpDown();
      this._searchButton = new System.Windows.Forms.Button();
      this._tabControl = new System.Windows.Forms.TabControl();
      this._routesTabPage = new System.Windows.Forms.TabPage();
      this.splitContainer2 = new System.Windows.Forms.SplitContainer();
      this._routesSLV = new SpecialListView();
      this._routesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.label15 = new System.Windows.Forms.Label();
      this._cacheRoutesSLV = new SpecialListView();
      this._svpTabPage = new System.Windows.Forms.TabPage();
      this._advancedParametersButton = new System.Windows.Forms.Button();
      this._topTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this._advancedTLP = new System.Windows.Forms.TableLayoutPanel();
      this._middleTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this._maxResultsCountNUD)).BeginInit();
      this._tabControl.SuspendLayout();
      this._routesTabPage.SuspendLayout();
      this.splitContainer2.Panel1.SuspendLayout();
      this.splitContainer2.Panel2.SuspendLayout();
      this.splitContainer2.SuspendLayout();
      this._routesTableLayoutPanel.SuspendLayout();
      this._topTableLayoutPanel.SuspendLayout();
      this._tableLayoutPanel.SuspendLayout();
      this._advancedTLP.SuspendLayout();
      this._middleTableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label2.Location = new System.Drawing.Point(3, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(55, 26);
      this.label2.TabIndex = 1;
      this.label2.Text = "А/д выл.";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label3.Location = new System.Drawing.Point(3, 26);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(55, 26);
      this.label3.TabIndex = 1;
      this.label3.Text = "А/д назн.";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _destinationTB
      // 
      this._destinationTB.Dock = System.Windows.Forms.DockStyle.Fill;
      this._destinationTB.Location = new System.Drawing.Point(64, 29);
      this._destinationTB.Name = "_destinationTB";
      this._destinationTB.Size = new System.Drawing.Size(160, 20);
      this._destinationTB.TabIndex = 2;
      // 
      // _departureTB
      // 
      this._departureTB.Dock = System.Windows.Forms.DockStyle.Fill;
      this._departureTB.Location = new System.Drawing.Point(64, 3);
      this._departureTB.Name = "_departureTB";
      this._departureTB.Size = new System.Drawing.Size(160, 20);
      this._departureTB.TabIndex = 2;
      this._departureTB.Text = "УХХХ (Николаевск на Амуре)";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label4.Location = new System.Drawing.Point(230, 0);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(53, 26);
      this.label4.TabIndex = 1;
      this.label4.Text = "Тчк. вх.";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label5.Location = new System.Drawing.Point(230, 26);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(53, 26);
      this.label5.TabIndex = 1;
      this.label5.Text = "Тчк. вых.";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _pointOutTB
      // 
      this._pointOutTB.Dock = System.Windows.Forms.DockStyle.Fill;
      this._pointOutTB.Location = new System.Drawing.Point(289, 29);
      this._pointOutTB.Name = "_pointOutTB";
      this._pointOutTB.Size = new System.Drawing.Size(50, 20);
      this._pointOutTB.TabIndex = 2;
      // 
      // _pointInTB
      // 
      this._pointInTB.Dock = System.Windows.Forms.DockStyle.Fill;
      this._pointInTB.Location = new System.Drawing.Point(289, 3);
      this._pointInTB.Name = "_pointInTB";
      this._pointInTB.Size = new System.Drawing.Size(50, 20);
      this._pointInTB.TabIndex = 2;
      this._pointInTB.Text = "УХХХ";
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label6.Location = new System.Drawing.Point(345, 0);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(48, 26);
      this.label6.TabIndex = 1;
      this.label6.Text = "Дата от";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label7.Location = new System.Drawing.Point(345, 26);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(48, 26);
      this.label7.TabIndex = 1;
      this.label7.Text = "Дата до";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _minDateDTP
      // 
      this._minDateDTP.Dock = System.Windows.Forms.DockStyle.Fill;
      this._minDateDTP.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this._minDateDTP.Location = new System.Drawing.Point(399, 3);
      this._minDateDTP.Name = "_minDateDTP";
      this._minDateDTP.Size = new System.Drawing.Size(80, 20);
      this._minDateDTP.TabIndex = 3;
      // 
      // _maxDateDTP
      // 
      this._maxDateDTP.Dock = System.Windows.Forms.DockStyle.Fill;
      this._maxDateDTP.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this._maxDateDTP.Location = new System.Drawing.Point(399, 29);
      this._maxDateDTP.Name = "_maxDateDTP";
      this._maxDateDTP.Size = new System.Drawing.Size(80, 20);
      this._maxDateDTP.TabIndex = 3;
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label8.Location = new System.Drawing.Point(485, 0);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(61, 26);
      this.label8.TabIndex = 1;
      this.label8.Text = "Авиакомп.";
      this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label9.Location = new System.Drawing.Point(485, 26);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(61, 26);
      this.label9.TabIndex = 1;
      this.label9.Text = "Тип ВС";
      this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _aircraftTypeTB
      // 
      this._aircraftTypeTB.Dock = System.Windows.Forms.DockStyle.Fill;
      this._aircraftTypeTB.Location = new System.Drawing.Point(552, 29);
      this._aircraftTypeTB.Name = "_aircraftTypeTB";
      this._aircraftTypeTB.Size = new System.Drawing.Size(80, 20);
      this._aircraftTypeTB.TabIndex = 2;
      // 
      // _airCompanyTB
      // 
      this._airCompanyTB.Dock = System.Windows.Forms.DockStyle.Fill;
      this._airCompanyTB.Location = new System.Drawing.Point(552, 3);
      this._airCompanyTB.Name = "_airCompanyTB";
      this._airCompanyTB.Size = new System.Drawing.Size(80, 20);
      this._airCompanyTB.TabIndex = 2;
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label11.Location = new System.Drawing.Point(3, 0);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(177, 26);
      this.label11.TabIndex = 0;
      this.label11.Text = "Промежуточные точки маршрута:";
      this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _middlePointsTB
      // 
      this._middlePointsTB.Dock = System.Windows.Forms.DockStyle.Fill;
      this._middlePointsTB.Location = new System.Drawing.Point(186, 3);
      this._middlePointsTB.Name = "_middlePointsTB";
      this._middlePointsTB.Size = new System.Drawing.Size(684, 20);
      this._middlePointsTB.TabIndex = 2;
      // 
      // _internationalChB
      // 
      this._internationalChB.AutoSize = true;
      this._internationalChB.Dock = System.Windows.Forms.DockStyle.Fill;
      this._internationalChB.Location = new System.Drawing.Point(6, 45);
      this._internationalChB.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
      this._internationalChB.Name = "_internationalChB";
      this._internationalChB.Size = new System.Drawing.Size(177, 17);
      this._internationalChB.TabIndex = 4;
      this._internationalChB.Text = "Международные";
      this._internationalChB.UseVisualStyleBackColor = true;
      // 
      // _innerChB
      // 
      this._innerChB.AutoSize = true;
      this._innerChB.Dock = System.Windows.Forms.DockStyle.Fill;
      this._innerChB.Location = new System.Drawing.Point(6, 62);
      this._innerChB.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
      this._innerChB.Name = "_innerChB";
      this._innerChB.Size = new System.Drawing.Size(177, 17);
      this._innerChB.TabIndex = 4;
      this._innerChB.Text = "Внутренние";
      this._innerChB.UseVisualStyleBackColor = true;
      // 
      // _byPermissionChB
      // 
      this._byPermissionChB.AutoSize = true;
      this._byPermissionChB.Dock = System.Windows.Forms.DockStyle.Fill;
      this._byPermissionChB.Location = new System.Drawing.Point(6, 79);
      this._byPermissionChB.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
      this._byPermissionChB.Name = "_byPermissionChB";
      this._byPermissionChB.Size = new System.Drawing.Size(177, 17);
      this._byPermissionChB.TabIndex = 4;
      this._byPermissionChB.Text = "По разрешению";
      this._byPermissionChB.UseVisualStyleBackColor = true;
      // 
      // _useMeteoChB
      // 
      this._useMeteoChB.AutoSize = true;
      this._useMeteoChB.Dock = System.Windows.Forms.DockStyle.Fill;
      this._useMeteoChB.Location = new System.Drawing.Point(186, 45);
      this._useMeteoChB.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this._useMeteoChB.Name = "_useMeteoChB";
      this._useMeteoChB.Size = new System.Drawing.Size(687, 17);
      this._useMeteoChB.TabIndex = 4;
      this._useMeteoChB.Text = "Учитывать метео";
      this._useMeteoChB.UseVisualStyleBackColor = true;
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label12.Location = new System.Drawing.Point(3, 29);
      this.label12.Margin = new System.Windows.Forms.Padding(3);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(177, 13);
      this.label12.TabIndex = 0;
      this.label12.Text = "Использовать участки трасс:";
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label13.Location = new System.Drawing.Point(3, 0);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(78, 29);
      this.label13.TabIndex = 1;
      this.label13.Text = "Метод поиска";
      this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _searchMethodCB
      // 
      this._searchMethodCB.Anchor = System.Windows.Forms.AnchorStyles.None;
      this._searchMethodCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this._searchMethodCB.FormattingEnabled = true;
      this._searchMethodCB.Location = new System.Drawing.Point(87, 4);
      this._searchMethodCB.Name = "_searchMethodCB";
      this._searchMethodCB.Size = new System.Drawing.Size(121, 21);
      this._searchMethodCB.TabIndex = 5;
      // 
      // label14
      // 
      this.label14.AutoSize = true;
      this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label14.Location = new System.Drawing.Point(214, 0);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(78, 29);
      this.label14.TabIndex = 1;
      this.label14.Text = "Max. кол. рез.";
      this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _maxResultsCountNUD
      // 
      this._maxResultsCountNUD.Anchor = System.Windows.Forms.AnchorStyles.None;
      this._maxResultsCountNUD.AutoSize = true;
      this._maxResultsCountNUD.Location = new System.Drawing.Point(298, 5);
      this._maxResultsCountNUD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
      this._maxResultsCountNUD.MinimumSize = new System.Drawing.Size(50, 0);
      this._maxResultsCountNUD.Name = "_maxResultsCountNUD";
      this._maxResultsCountNUD.Size = new System.Drawing.Size(50, 20);
      this._maxResultsCountNUD.TabIndex = 6;
      // 
      // _searchButton
      // 
      this._searchButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this._searchButton.AutoSize = true;
      this._searchButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._searchButton.Location = new System.Drawing.Point(354, 3);
      this._searchButton.MinimumSize = new System.Drawing.Size(90, 0);
      this._searchButton.Name = "_searchButton";
      this._searchButton.Size = new System.Drawing.Size(90, 23);
      this._searchButton.TabIndex = 7;
      this._searchButton.Text = "Подобрать";
      this._searchButton.UseVisualStyleBackColor = true;
      // 
      // _tabControl
      // 
      this._tabControl.Controls.Add(this._routesTabPage);
      this._tabControl.Controls.Add(this._svpTabPage);
      this._tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tabControl.Location = new System.Drawing.Point(0, 177);
      this._tabControl.Margin = new System.Windows.Forms.Padding(0);
      this._tabControl.Name = "_tabControl";
      this._tabControl.SelectedIndex = 0;
      this._tabControl.Size = new System.Drawing.Size(873, 427);
      this._tabControl.TabIndex = 10;
      // 
      // _routesTabPage
      // 
      this._routesTabPage.Controls.Add(this.splitContainer2);
      this._routesTabPage.Location = new System.Drawing.Point(4, 22);
      this._routesTabPage.Margin = new System.Windows.Forms.Padding(0);
      this._routesTabPage.Name = "_routesTabPage";
      this._routesTabPage.Size = new System.Drawing.Size(865, 401);
      this._routesTabPage.TabIndex = 0;
      this._routesTabPage.Text = "Маршруты";
      this._routesTabPage.UseVisualStyleBackColor = true;
      // 
      // splitContainer2
      // 
      this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer2.Location = new System.Drawing.Point(0, 0);
      this.splitContainer2.Margin = new System.Windows.Forms.Padding(0);
      this.splitContainer2.Name = "splitContainer2";
      this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.splitContainer2.Panel1.Controls.Add(this._routesSLV);
      this.splitContainer2.Panel2.Controls.Add(this._routesTableLayoutPanel);
      this.splitContainer2.Size = new System.Drawing.Size(865, 401);
      this.splitContainer2.SplitterDistance = 202;
      this.splitContainer2.TabIndex = 9;
      // 
      // _routesSLV
      // 
      this._routesSLV.Dock = System.Windows.Forms.DockStyle.Fill;
      this._routesSLV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this._routesSLV.Location = new System.Drawing.Point(0, 0);
      this._routesSLV.Margin = new System.Windows.Forms.Padding(0);
      this._routesSLV.Name = "_routesSLV";
      this._routesSLV.Size = new System.Drawing.Size(865, 202);
      this._routesSLV.TabIndex = 8;
      // 
      // _routesTableLayoutPanel
      // 
      this._routesTableLayoutPanel.AutoSize = true;
      this._routesTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._routesTableLayoutPanel.ColumnCount = 1;
      this._routesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._routesTableLayoutPanel.Controls.Add(this.label15, 0, 0);
      this._routesTableLayoutPanel.Controls.Add(this._cacheRoutesSLV, 0, 1);
      this._routesTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._routesTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this._routesTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this._routesTableLayoutPanel.Name = "_routesTableLayoutPanel";
      this._routesTableLayoutPanel.RowCount = 2;
      this._routesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._routesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._routesTableLayoutPanel.Size = new System.Drawing.Size(865, 195);
      this._routesTableLayoutPanel.TabIndex = 9;
      // 
      // label15
      // 
      this.label15.AutoSize = true;
      this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label15.Location = new System.Drawing.Point(3, 3);
      this.label15.Margin = new System.Windows.Forms.Padding(3);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(859, 13);
      this.label15.TabIndex = 1;
      this.label15.Text = "Кэш маршрутов";
      this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _cacheRoutesSLV
      // 
      this._cacheRoutesSLV.Dock = System.Windows.Forms.DockStyle.Fill;
      this._cacheRoutesSLV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this._cacheRoutesSLV.Location = new System.Drawing.Point(0, 19);
      this._cacheRoutesSLV.Margin = new System.Windows.Forms.Padding(0);
      this._cacheRoutesSLV.Name = "_cacheRoutesSLV";
      this._cacheRoutesSLV.Size = new System.Drawing.Size(865, 176);
      this._cacheRoutesSLV.TabIndex = 8;
      // 
      // _svpTabPage
      // 
      this._svpTabPage.Location = new System.Drawing.Point(4, 22);
      this._svpTabPage.Margin = new System.Windows.Forms.Padding(0);
      this._svpTabPage.Name = "_svpTabPage";
      this._svpTabPage.Size = new System.Drawing.Size(865, 401);
      this._svpTabPage.TabIndex = 1;
      this._svpTabPage.Text = "Учитывать ограничения";
      this._svpTabPage.UseVisualStyleBackColor = true;
      // 
      // _advancedParametersButton
      // 
      this._advancedParametersButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this._advancedParametersButton.AutoSize = true;
      this._advancedParametersButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._advancedParametersButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this._advancedParametersButton.Location = new System.Drawing.Point(638, 24);
      this._advancedParametersButton.Name = "_advancedParametersButton";
      this._topTableLayoutPanel.SetRowSpan(this._advancedParametersButton, 2);
      this._advancedParametersButton.Size = new System.Drawing.Size(167, 25);
      this._advancedParametersButton.TabIndex = 10;
      this._advancedParametersButton.Text = "Дополнительные параметры";
      this._advancedParametersButton.UseVisualStyleBackColor = true;
      // 
      // _topTableLayoutPanel
      // 
      this._topTableLayoutPanel.AutoSize = true;
      this._topTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._topTableLayoutPanel.ColumnCount = 9;
      this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._topTableLayoutPanel.Controls.Add(this.label3, 0, 1);
      this._topTableLayoutPanel.Controls.Add(this._departureTB, 1, 0);
      this._topTableLayoutPanel.Controls.Add(this._aircraftTypeTB, 7, 1);
      this._topTableLayoutPanel.Controls.Add(this._airCompanyTB, 7, 0);
      this._topTableLayoutPanel.Controls.Add(this._maxDateDTP, 5, 1);
      this._topTableLayoutPanel.Controls.Add(this._destinationTB, 1, 1);
      this._topTableLayoutPanel.Controls.Add(this.label9, 6, 1);
      this._topTableLayoutPanel.Controls.Add(this._minDateDTP, 5, 0);
      this._topTableLayoutPanel.Controls.Add(this.label8, 6, 0);
      this._topTableLayoutPanel.Controls.Add(this.label4, 2, 0);
      this._topTableLayoutPanel.Controls.Add(this.label5, 2, 1);
      this._topTableLayoutPanel.Controls.Add(this._pointInTB, 3, 0);
      this._topTableLayoutPanel.Controls.Add(this.label7, 4, 1);
      this._topTableLayoutPanel.Controls.Add(this._pointOutTB, 3, 1);
      this._topTableLayoutPanel.Controls.Add(this.label6, 4, 0);
      this._topTableLayoutPanel.Controls.Add(this.label2, 0, 0);
      this._topTableLayoutPanel.Controls.Add(this._advancedParametersButton, 8, 0);
      this._topTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._topTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this._topTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this._topTableLayoutPanel.Name = "_topTableLayoutPanel";
      this._topTableLayoutPanel.RowCount = 2;
      this._topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._topTableLayoutPanel.Size = new System.Drawing.Size(873, 52);
      this._topTableLayoutPanel.TabIndex = 11;
      // 
      // _tableLayoutPanel
      // 
      this._tableLayoutPanel.AutoSize = true;
      this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._tableLayoutPanel.ColumnCount = 1;
      this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanel.Controls.Add(this._tabControl, 0, 3);
      this._tableLayoutPanel.Controls.Add(this._topTableLayoutPanel, 0, 0);
      this._tableLayoutPanel.Controls.Add(this._advancedTLP, 0, 1);
      this._tableLayoutPanel.Controls.Add(this._middleTableLayoutPanel, 0, 2);
      this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this._tableLayoutPanel.Name = "_tableLayoutPanel";
      this._tableLayoutPanel.RowCount = 4;
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanel.Size = new System.Drawing.Size(873, 604);
      this._tableLayoutPanel.TabIndex = 12;
      // 
      // _advancedTLP
      // 
      this._advancedTLP.AutoSize = true;
      this._advancedTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._advancedTLP.ColumnCount = 2;
      this._advancedTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._advancedTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._advancedTLP.Controls.Add(this._byPermissionChB, 0, 4);
      this._advancedTLP.Controls.Add(this.label11, 0, 0);
      this._advancedTLP.Controls.Add(this._innerChB, 0, 3);
      this._advancedTLP.Controls.Add(this._internationalChB, 0, 2);
      this._advancedTLP.Controls.Add(this._middlePointsTB, 1, 0);
      this._advancedTLP.Controls.Add(this._useMeteoChB, 1, 2);
      this._advancedTLP.Controls.Add(this.label12, 0, 1);
      this._advancedTLP.Dock = System.Windows.Forms.DockStyle.Fill;
      this._advancedTLP.Location = new System.Drawing.Point(0, 52);
      this._advancedTLP.Margin = new System.Windows.Forms.Padding(0);
      this._advancedTLP.Name = "_advancedTLP";
      this._advancedTLP.RowCount = 5;
      this._advancedTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._advancedTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._advancedTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._advancedTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._advancedTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._advancedTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this._advancedTLP.Size = new System.Drawing.Size(873, 96);
      this._advancedTLP.TabIndex = 12;
      // 
      // _middleTableLayoutPanel
      // 
      this._middleTableLayoutPanel.AutoSize = true;
      this._middleTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._middleTableLayoutPanel.ColumnCount = 5;
      this._middleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._middleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._middleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._middleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._middleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._middleTableLayoutPanel.Controls.Add(this._maxResultsCountNUD, 3, 0);
      this._middleTableLayoutPanel.Controls.Add(this._searchButton, 4, 0);
      this._middleTableLayoutPanel.Controls.Add(this.label13, 0, 0);
      this._middleTableLayoutPanel.Controls.Add(this._searchMethodCB, 1, 0);
      this._middleTableLayoutPanel.Controls.Add(this.label14, 2, 0);
      this._middleTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._middleTableLayoutPanel.Location = new System.Drawing.Point(0, 148);
      this._middleTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this._middleTableLayoutPanel.Name = "_middleTableLayoutPanel";
      this._middleTableLayoutPanel.RowCount = 1;
      this._middleTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._middleTableLayoutPanel.Size = new System.Drawing.Size(873, 29);
      this._middleTableLayoutPanel.TabIndex = 13;
      // 
      // RouteMakerWindow
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._tableLayoutPanel);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "RouteMakerWindow";
      this.Size = new System.Drawing.Size(873, 604);
      ((System.ComponentModel.ISupportInitialize)(this._maxResultsCountNUD)).EndInit();
      this._tabControl.ResumeLayout(false);
      this._routesTabPage.ResumeLayout(false);
      this.splitContainer2.Panel1.ResumeLayout(false);
      this.splitContainer2.Panel2.ResumeLayout(false);
      this.splitContainer2.Panel2.PerformLayout();
      this.splitContainer2.ResumeLayout(false);
      this._routesTableLayoutPanel.ResumeLayout(false);
      this._routesTableLayoutPanel.PerformLayout();
      this._topTableLayoutPanel.ResumeLayout(false);
      this._topTableLayoutPanel.PerformLayout();
      this._tableLayoutPanel.ResumeLayout(false);
      this._tableLayoutPanel.PerformLayout();
      this._advancedTLP.ResumeLayout(false);
      this._advancedTLP.PerformLayout();
      this._middleTableLayoutPanel.ResumeLayout(false);
      this._middleTableLayoutPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox _destinationTB;
    private System.Windows.Forms.TextBox _departureTB;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox _pointOutTB;
    private System.Windows.Forms.TextBox _pointInTB;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.DateTimePicker _minDateDTP;
    private System.Windows.Forms.DateTimePicker _maxDateDTP;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TextBox _aircraftTypeTB;
    private System.Windows.Forms.TextBox _airCompanyTB;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.TextBox _middlePointsTB;
    private System.Windows.Forms.CheckBox _internationalChB;
    private System.Windows.Forms.CheckBox _innerChB;
    private System.Windows.Forms.CheckBox _byPermissionChB;
    private System.Windows.Forms.CheckBox _useMeteoChB;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.ComboBox _searchMethodCB;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.NumericUpDown _maxResultsCountNUD;
    private System.Windows.Forms.Button _searchButton;
    /// <summary>
    /// Flips ShowAdvancedParameters on each click.
    /// </summary>
    private System.Windows.Forms.Button _advancedParametersButton;
    private System.Windows.Forms.TabControl _tabControl;
    private System.Windows.Forms.TabPage _routesTabPage;
    private System.Windows.Forms.SplitContainer splitContainer2;
    private SpecialListView _routesSLV;
    private System.Windows.Forms.Label label15;
    private SpecialListView _cacheRoutesSLV;
    /// <summary>
    /// Second tab; nothing is added to it.
    /// </summary>
    private System.Windows.Forms.TabPage _svpTabPage;
    private System.Windows.Forms.TableLayoutPanel _topTableLayoutPanel;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
    /// <summary>
    /// The panel hidden and shown by ShowAdvancedParameters; it holds the middle points box and the
    /// airway-segment and weather checkboxes.
    /// </summary>
    private System.Windows.Forms.TableLayoutPanel _advancedTLP;
    private System.Windows.Forms.TableLayoutPanel _middleTableLayoutPanel;
    private System.Windows.Forms.TableLayoutPanel _routesTableLayoutPanel;

    #endregion
  }
}
